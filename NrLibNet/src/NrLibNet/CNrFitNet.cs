using System;
using System.Runtime.InteropServices;
using NrLibNet;
using System.Diagnostics;


namespace NrLibNet
{

  /// <summary>
  /// CNrFit bietet zwei Methoden für einen linearen Fit an.
  /// </summary>
  public partial class CNrFitNet
  {
    /// <summary>
    /// LinearRegressionFit passt die Gerade Y=mX+n unter Berücksichtigung der statistischen Fehler an den Datensatz (x[i], y[i]) an, wobei vorausgesetzt wird, daß die x-Werte einen vernachlässigbaren Fehler besitzen. 
    /// </summary>
    /// <param name="X">Datenwerte auf der X-Achse</param>
    /// <param name="Y">Datenwerte auf der Y-Achse</param>
    /// <returns>Ergebnis der LinearRegression als CFitResultNet</returns>
    public static CFitResultNet LinearRegressionFit(Double[] X, 
      Double[] Y, 
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean WithStat)
    {
      // Both arrays must pair up point by point and hold at least two points for a line to be
      // defined.
      Debug.Assert(X.Length == Y.Length);
      Debug.Assert(X.Length > 1);

      // Equal weights of 1.0 turn the weighted fit into an ordinary least-squares fit.
      Double[] wy = new Double[X.Length];
      for (int i = 0; i < wy.Length; ++i)
        wy[i] = 1.0;

      return WeightedLinearRegressionFitNet(X, Y, wy, WithStat);
    }

    /// <summary>
    /// Fitting an IO curve into the given data. Default maxloop = 50.
    /// </summary>
    /// <param name="X">x-values</param>
    /// <param name="Y">y-values</param>
    /// <param name="FF">fitfunction logistic/boltzmann</param>
    /// <param name="Param">e.g. FitNrStartEnd</param>
    /// <param name="FFParam">returns fit-parameter</param>
    /// <param name="Chisq">returns the chi2 of the fitted parameter</param>
    /// <returns>true if fit was successfull</returns>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static Boolean FitIOCurve(Double[] X, 
      Double[] Y, 
      EnFitFunctionNet FF, CFitStartParametersNet Param, 
      ref Double[] FFParam, ref Double Chisq)
    {
      // Uses 50 as the loop limit.
      return FitIOCurve(X, Y, FF, Param, ref FFParam, ref Chisq, 50);
    }

  }
}
