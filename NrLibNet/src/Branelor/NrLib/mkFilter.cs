using System;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace Branelor.NrLib
{
  public enum EnFilterTypeNet { Bessel, Butterworth, Chebyshev, Resonator };
  public enum EnFilterPassTypeNet { HighPass, LowPass };


  /// <summary>
  /// CMkFilterNET ist eine Implementation FIR/IIR Filter nach /6/.
  /// </summary>
  public class CMkFilterNet
  {
    /// <summary>
    /// Feed-forward coefficients; Apply reads indices 0 to filterOrder.
    /// </summary>
    private double[] aCoeff;    // [NZEROS+1];
    /// <summary>
    /// Feedback coefficients; index 0 divides every output sample.
    /// </summary>
    private double[] bCoeff;    // [NPOLES+1];
    private int filterOrder;    // filter order

    //  working buffers
    private double[] oldValue;
    /// <summary>
    /// Previous inputs, newest at index 0; same length as oldValue.
    /// </summary>
    private double[] lastInData;

    /// <summary>
    /// Initialisiert eine neue Instanz des CMkFilterNet Klasse
    /// </summary>
    public CMkFilterNet()
    {
    }

    /// <summary>
    /// Setzt den gesamten Filter zurück, der Filter wird auf Initialzustand gestetzt.
    /// </summary>
    public void Reset()
    {
      // Throws if neither SetHighPass nor SetLowPass has been called, since the buffers are still
      // null.
      System.Array.Clear(oldValue, 0, oldValue.Length);
      System.Array.Clear(lastInData, 0, lastInData.Length);
    }

    /// <summary>
    ///  setzt den Filter neu auf
    /// </summary>
    /// <param name="ft">die Art des Filtertyps</param>
    /// <param name="order">die Ordnung des Filters</param>
    /// <param name="ripple_dB">Filterwelligkeit in dB</param>
    /// <param name="cornerFrequency">Eckfrequenz des Filters</param>
    /// <param name="sampleRate">die Samplerate</param>
    public void SetHighPass(EnFilterTypeNet ft, int order, double ripple_dB, double cornerFrequency, int sampleRate)
    {
      filterOrder = order;
      string ftChar = null;
      switch (ft)
      {
      case EnFilterTypeNet.Bessel :
        ftChar = "Be";
        break;
      case EnFilterTypeNet.Butterworth :
        ftChar = "Bu";
        break;
      case EnFilterTypeNet.Chebyshev :
        ftChar = "Ch";
        break;
      case EnFilterTypeNet.Resonator :
        ftChar = "Re";
        break;
      default :
        Debug.Assert(false);
        break;
      }
      // Corner frequency is passed as a fraction of the sample rate, e.g. 50 Hz at 1000 samples/s
      // gives 0.05.
      mkFilterNet.mkfilter(ftChar, ripple_dB, "Hp", order, cornerFrequency/sampleRate, 0.0, out aCoeff, out bCoeff);
      int dynSize = filterOrder;
      // History buffers hold one entry per order; a new setup discards any previous filter state.
      oldValue = new double[dynSize];
      lastInData = new double[dynSize];
    }

    /// <summary>
    /// Same as SetHighPass but builds a low-pass filter.
    /// </summary>
    public void SetLowPass(EnFilterTypeNet ft, int order, double ripple_dB, double cornerFrequency, int sampleRate)
    {
      filterOrder = order;
      string ftChar = null;
      switch (ft)
      {
      case EnFilterTypeNet.Bessel :
        ftChar = "Be";
        break;
      case EnFilterTypeNet.Butterworth :
        ftChar = "Bu";
        break;
      case EnFilterTypeNet.Chebyshev :
        ftChar = "Ch";
        break;
      case EnFilterTypeNet.Resonator :
        ftChar = "Re";
        break;
      default :
        Debug.Assert(false);
        break;
      }
      // Corner frequency normalised to the sample rate, as in SetHighPass.
      mkFilterNet.mkfilter(ftChar, ripple_dB, "Lp", order, cornerFrequency/sampleRate, 0.0, out aCoeff, out bCoeff);
      int dynSize = filterOrder;
      oldValue = new double[dynSize];
      lastInData = new double[dynSize];
    }

    /// <summary>
    /// Stellt die Filterfunktion bereit.
    /// Basierend auf dem in SetLowPass oder SetHighPass ausgewähltem Filter wird die Filterfunktion bereitgestellt.
    /// </summary>
    /// <param name="data">das zu filternde Array.</param>
    /// <returns>Array mit den gefilterten Werten</returns>
    public int[] Apply([System.Runtime.InteropServices.In] int[] data)
    {
      // Applied the Infinite Impulse Response Filter
      int nrSamples = data.Length;
      // State carries over between calls, so consecutive arrays are filtered as one continuous
      // signal until Reset.
      int[] resultData = new int[nrSamples];
      for (int n = 0; n < data.Length; ++n)
      {
        double outdat = data[n]*aCoeff[0];
        for (int i = 0; i < filterOrder; ++i)
        {
          // Difference equation: weighted past inputs minus weighted past outputs.
          outdat += aCoeff[i+1]*lastInData[i] - bCoeff[i+1]*oldValue[i];
        }
        outdat = outdat/bCoeff[0];
        {
          // Shift history one step older, starting at the end so no value is overwritten before it
          // is copied.
          for (int i = filterOrder-1; i > 0; --i)
          {
            lastInData[i] = lastInData[i-1];
            oldValue[i] = oldValue[i-1];
          }
        }
        // Store the raw input and the unrounded output so rounding never feeds back into the
        // filter.
        lastInData[0] = data[n];
        oldValue[0] = outdat;
        // Cast truncates toward zero and is unchecked, so values outside the int range wrap.
        resultData[n] = (int) outdat;
      }
      return resultData;
    }

    /// <summary>
    /// Stellt die Filterfunktion bereit.
    /// Basierend auf dem in SetLowPass oder SetHighPass ausgewähltem Filter wird die Filterfunktion bereitgestellt.
    /// </summary>
    /// <param name="data">das zu filternde Array.</param>
    /// <returns>Array mit den gefilterten Werten</returns>
    public Double[] Apply([System.Runtime.InteropServices.In] Double[] data)
    {
      // Applied the Infinite Impulse Response Filter
      int nrSamples = data.Length;
      // Same recursion as the int overload without rounding; state is shared between both
      // overloads.
      Double[] resultData = new Double[nrSamples];
      for (int n = 0; n < data.Length; ++n)
      {
        double outdat = data[n]*aCoeff[0];
        for (int i = 0; i < filterOrder; ++i)
        {
          outdat += aCoeff[i+1]*lastInData[i] - bCoeff[i+1]*oldValue[i];
        }
        outdat = outdat/bCoeff[0];
        {
          for (int i = filterOrder-1; i > 0; --i)
          {
            lastInData[i] = lastInData[i-1];
            oldValue[i] = oldValue[i-1];
          }
        }
        lastInData[0] = data[n];
        oldValue[0] = outdat;
        resultData[n] = outdat;
      }
      return resultData;
    }

    /// <summary>
    /// Maps the filter type to the two-letter code mkfilter expects; an unknown value yields null.
    /// </summary>
    private string ConvertFilterType(EnFilterTypeNet i)
    {
      string ftChar = null;
      switch (i)
      {
      case EnFilterTypeNet.Bessel :
        ftChar = "Be";
        break;
      case EnFilterTypeNet.Butterworth :
        ftChar = "Bu";
        break;
      case EnFilterTypeNet.Chebyshev :
        ftChar = "Ch";
        break;
      case EnFilterTypeNet.Resonator :
        ftChar = "Re";
        break;
      default :
        Debug.Assert(false);
        break;
      }
      return ftChar;
    }

  }
}
