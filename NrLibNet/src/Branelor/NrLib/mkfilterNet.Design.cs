using System;

namespace Branelor.NrLib
{
  public partial class mkFilterNet
  {
    /// <summary>
    /// Designs an IIR filter by the bilinear transform.
    /// </summary>
    /// <param name="filterType">"Be" Bessel, "Bu" Butterworth, "Ch" Chebyshev</param>
    /// <param name="ripple_dB">Pass band ripple of a Chebyshev filter [dB]</param>
    /// <param name="passType">"Hp" high pass, "Lp" low pass</param>
    /// <param name="order">Filter order</param>
    /// <param name="alpha1">Corner frequency as a fraction of the sample rate</param>
    /// <param name="alpha2">Second corner (band filters only)</param>
    /// <param name="aCoeff">Feed-forward coefficients [order+1]</param>
    /// <param name="bCoeff">Feedback coefficients [order+1], bCoeff[0] = 1</param>
    public static void mkfilter(string filterType, double ripple_dB, string passType, int order, double alpha1, double alpha2,
      out double[] aCoeff, out double[] bCoeff)
    {
      // Forwards unchanged to the native implementation.
      NrLibNet.Module1.mkfilter(filterType, ripple_dB, passType, order, alpha1, alpha2, out aCoeff, out bCoeff);
    }
  }
}
