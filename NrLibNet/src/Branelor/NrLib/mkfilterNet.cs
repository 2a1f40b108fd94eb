using System;

namespace Branelor.NrLib
{
  /// <summary>
  /// Static wrapper exposing native filter helpers to managed code.
  /// </summary>
  public partial class mkFilterNet
  {
    /// <summary>
    /// Calculate pole position frequency ("coefficient") for a high pass filter with pole at 1/2 sampling frequency.
    /// </summary>
    /// <param name="SamplesPerSecond">Sampling frequency [Hz]</param>
    /// <param name="Frequency">Pole position frequency [Hz].</param>
    /// <returns>Pole position frequency in range [0, 1).</returns>
    public static Double mkfilter_highpass_coeff(Int32 SamplesPerSecond, Double Frequency)
    {

      // Forwards unchanged to the native implementation.
      return NrLibNet.Module1.mkfilter_highpass_coeff(SamplesPerSecond, Frequency);
    }


  }

}
