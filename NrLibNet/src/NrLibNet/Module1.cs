using System;
using System.Numerics;

namespace NrLibNet
{
  /// <summary>
  /// The filter design functions that mkFilterNet hands on to.
  /// </summary>
  internal static class Module1
  {
    /// <summary>
    /// Pole of the first order Butterworth high pass with corner Frequency at SamplesPerSecond.
    /// </summary>
    internal static double mkfilter_highpass_coeff(int SamplesPerSecond, double Frequency)
    {
      double[] a, b;
      mkfilter("Bu", 0.0, "Hp", 1, Frequency / SamplesPerSecond, 0.0, out a, out b);
      return -b[1];
    }

    /// <summary>
    /// See Branelor.NrLib.mkFilterNet.mkfilter.
    /// </summary>
    internal static void mkfilter(string filterType, double ripple_dB, string passType, int order, double alpha1, double alpha2,
      out double[] aCoeff, out double[] bCoeff)
    {
      // Analog prototype poles, corner at 1 rad/s.
      Complex[] poles = new Complex[order];
      for (int k = 0; k < order; ++k)
        poles[k] = Complex.FromPolarCoordinates(1.0, Math.PI * (2 * k + order + 1) / (2 * order));
      if (filterType == "Ch")
      {
        double eps = Math.Sqrt(Math.Pow(10, Math.Abs(ripple_dB) / 10) - 1);
        double y = Asinh(1 / eps) / order;
        for (int k = 0; k < order; ++k)
          poles[k] = new Complex(poles[k].Real * Math.Sinh(y), poles[k].Imaginary * Math.Cosh(y));
      }
      else if (filterType == "Be")
        poles = BesselPoles(order);
      else if (filterType != "Bu")
        throw new ArgumentException("Unsupported filter type for a low or high pass: " + filterType);

      // Prewarped corner, low pass or high pass transform, then the bilinear transform z = (1+s)/(1-s).
      bool highPass = passType == "Hp";
      double w = Math.Tan(Math.PI * alpha1);
      Complex[] zPoles = new Complex[order];
      Complex[] zZeros = new Complex[order];
      for (int k = 0; k < order; ++k)
      {
        Complex s = highPass ? w / poles[k] : w * poles[k];
        zPoles[k] = (1 + s) / (1 - s);
        zZeros[k] = highPass ? 1 : -1;
      }
      Complex[] num = Expand(zZeros);
      Complex[] den = Expand(zPoles);

      // Unity gain at DC (low pass) or at half the sample rate (high pass).
      Complex z = highPass ? -1 : 1;
      Complex gain = Evaluate(num, z) / Evaluate(den, z);
      aCoeff = new double[order + 1];
      bCoeff = new double[order + 1];
      for (int k = 0; k <= order; ++k)
      {
        aCoeff[k] = (num[k] / gain).Real;
        bCoeff[k] = den[k].Real;
      }
    }

    private static double Asinh(double x)
    {
      return Math.Log(x + Math.Sqrt(x * x + 1));
    }

    /// <summary>
    /// Coefficients of prod(1 - r*z^-1), in powers of z^-1.
    /// </summary>
    private static Complex[] Expand(Complex[] roots)
    {
      Complex[] c = new Complex[roots.Length + 1];
      c[0] = 1;
      for (int i = 0; i < roots.Length; ++i)
        for (int k = i + 1; k > 0; --k)
          c[k] -= roots[i] * c[k - 1];
      return c;
    }

    private static Complex Evaluate(Complex[] c, Complex z)
    {
      Complex sum = 0;
      for (int k = 0; k < c.Length; ++k)
        sum += c[k] * Complex.Pow(z, -k);
      return sum;
    }

    /// <summary>
    /// Roots of the reverse Bessel polynomial, scaled to -3 dB at 1 rad/s.
    /// </summary>
    private static Complex[] BesselPoles(int order)
    {
      double[] c = new double[order + 1];
      for (int k = 0; k <= order; ++k)
        c[k] = Factorial(2 * order - k) / (Math.Pow(2, order - k) * Factorial(k) * Factorial(order - k));
      // Durand-Kerner iteration on the monic polynomial.
      Complex[] r = new Complex[order];
      for (int i = 0; i < order; ++i)
        r[i] = Complex.Pow(new Complex(0.4, 0.9), i);
      for (int iter = 0; iter < 500; ++iter)
        for (int i = 0; i < order; ++i)
        {
          Complex p = 0;
          for (int k = order; k >= 0; --k)
            p = p * r[i] + c[k] / c[order];
          Complex q = 1;
          for (int j = 0; j < order; ++j)
            if (j != i)
              q *= r[i] - r[j];
          r[i] -= p / q;
        }
      // Bisection for the -3 dB frequency of H(s) = c0 / theta(s).
      double lo = 0, hi = 10;
      for (int iter = 0; iter < 100; ++iter)
      {
        double mid = (lo + hi) / 2;
        Complex h = 1;
        for (int i = 0; i < order; ++i)
          h *= -r[i] / (new Complex(0, mid) - r[i]);
        if (h.Magnitude > Math.Sqrt(0.5))
          lo = mid;
        else
          hi = mid;
      }
      for (int i = 0; i < order; ++i)
        r[i] /= lo;
      return r;
    }

    private static double Factorial(int n)
    {
      double f = 1;
      for (int i = 2; i <= n; ++i)
        f *= i;
      return f;
    }
  }
}
