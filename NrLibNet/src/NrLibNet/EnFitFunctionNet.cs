/*
 * Names the two fit functions that FitIOCurve takes: boltzmann and logistic.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NrLibNet
{
  [SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName", Justification = "Enum wirde direkt so interpretiert,es entstehen keine Probleme.")]
  public enum EnFitFunctionNet { boltzmann, logistic };
}
