/*
 * Holds the start settings that callers pass as Param to CNrFitNet.FitIOCurve. The fields are
 * public and have no checks here.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Branelor.NrLib;

namespace NrLibNet
{
  /// <summary>
  /// Affects only code analysis for the named method and changes nothing at run time.
  /// </summary>
  [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "Branelor.NrlLib.CNrFitNet.WeightedLinearRegressionFitNet(System.Double[],System.Double[],System.Double[],System.Boolean@,System.Double@,System.Double@,System.Double@,System.Double@,System.Double@)"
    , Justification = "Keine echte GUI und keine echte Parallelität. /Reliability/")]
  public class CFitStartParametersNet
  {
    public Boolean AutoCalcSlope;
    public Int32 NumStartEndAverage;
    public Int32 FitWidthFraction;
  }
}
