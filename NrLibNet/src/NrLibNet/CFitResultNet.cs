using System;
using System.Diagnostics.CodeAnalysis;

namespace NrLibNet
{
  /// <summary>
  /// Plain result container filled by the regression fit.
  /// </summary>
  [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "Branelor.NrlLib.CNrFitNet.WeightedLinearRegressionFitNet(System.Double[],System.Double[],System.Double[],System.Boolean@,System.Double@,System.Double@,System.Double@,System.Double@,System.Double@)"
    , Justification = "Keine echte GUI und keine echte Parallelität. /Reliability/")]
  public class CFitResultNet
  {
    /// <summary>
    /// Fit ordinate (y) - intersection with the y-axis.
    /// </summary>
    public Double Ordinate;

    /// <summary>
    /// Fit slope - derivative dy/dx.
    /// </summary>
    public Double Slope;

    /// <summary>
    /// Error of Ordinate
    /// </summary>
    public Double SigmaOrdinate;

    /// <summary>
    /// Error of Slope
    /// </summary>
    public Double SigmaSlope;

    /// <summary>
    /// Chi2 value.
    /// </summary>
    public Double Chi2;
  }
}
