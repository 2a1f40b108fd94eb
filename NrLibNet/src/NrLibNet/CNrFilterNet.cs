/*
 * Declares CNrFilterNet, whose only member, Dummy, has an empty body.
 */
using System.Diagnostics.CodeAnalysis;
using NrLibNet;

namespace NrLibNet
{
  public class CNrFilterNet
  {
    public void Dummy(){}
  }
}
