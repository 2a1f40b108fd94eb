using System;

namespace NrLibNet
{
  /// <summary>
  /// The fits behind CNrFitNet: weighted straight line and IO curves (Levenberg-Marquardt).
  /// </summary>
  public partial class CNrFitNet
  {
    /// <summary>
    /// Fits Y = Slope*X + Ordinate, each point weighted by wy[i] (all 1.0: ordinary least squares).
    /// With WithStat the errors of both parameters and chi2 are filled too.
    /// </summary>
    public static CFitResultNet WeightedLinearRegressionFitNet(Double[] X, Double[] Y, Double[] wy, Boolean WithStat)
    {
      double s = 0, sx = 0, sy = 0, sxx = 0, sxy = 0;
      for (int i = 0; i < X.Length; ++i)
      {
        s += wy[i];
        sx += wy[i] * X[i];
        sy += wy[i] * Y[i];
        sxx += wy[i] * X[i] * X[i];
        sxy += wy[i] * X[i] * Y[i];
      }
      double delta = s * sxx - sx * sx;
      CFitResultNet result = new CFitResultNet();
      result.Slope = (s * sxy - sx * sy) / delta;
      result.Ordinate = (sxx * sy - sx * sxy) / delta;
      if (WithStat)
      {
        result.SigmaOrdinate = Math.Sqrt(sxx / delta);
        result.SigmaSlope = Math.Sqrt(s / delta);
        for (int i = 0; i < X.Length; ++i)
        {
          double d = Y[i] - result.Ordinate - result.Slope * X[i];
          result.Chi2 += wy[i] * d * d;
        }
      }
      return result;
    }

    /// <summary>
    /// Fits an IO curve. Parameters in FFParam: [0] A1 (value at the start), [1] A2 (value at the end),
    /// [2] x0 (half point), [3] slope (boltzmann: y = A2 + (A1-A2)/(1+exp((x-x0)/dx)), logistic:
    /// y = A2 + (A1-A2)/(1+(x/x0)^p)). A1 and A2 start as the averages of the first and last
    /// NumStartEndAverage points, x0 where the data cross their middle; the slope starts as the
    /// x range divided by FitWidthFraction (boltzmann) or 1 (logistic) with AutoCalcSlope, else as given.
    /// </summary>
    /// <returns>true if the fit converged within maxLoop iterations</returns>
    public static Boolean FitIOCurve(Double[] X, Double[] Y, EnFitFunctionNet FF, CFitStartParametersNet Param,
      ref Double[] FFParam, ref Double Chisq, Int32 maxLoop)
    {
      int n = X.Length;
      int avg = Math.Max(1, Math.Min(Param.NumStartEndAverage, n / 2));
      double[] p = new double[4];
      for (int i = 0; i < avg; ++i)
      {
        p[0] += Y[i] / avg;
        p[1] += Y[n - 1 - i] / avg;
      }
      p[2] = X[n / 2];
      double mid = (p[0] + p[1]) / 2;
      for (int i = 1; i < n; ++i)
        if ((Y[i - 1] - mid) * (Y[i] - mid) <= 0)
        {
          p[2] = (X[i - 1] + X[i]) / 2;
          break;
        }
      if (!Param.AutoCalcSlope && FFParam != null && FFParam.Length > 3)
        p[3] = FFParam[3];
      else if (FF == EnFitFunctionNet.boltzmann)
        p[3] = (X[n - 1] - X[0]) / Math.Max(1, Param.FitWidthFraction);
      else
        p[3] = 1.0;

      Func<double[], double, double> f = (q, x) => FF == EnFitFunctionNet.boltzmann
        ? q[1] + (q[0] - q[1]) / (1 + Math.Exp((x - q[2]) / q[3]))
        : q[1] + (q[0] - q[1]) / (1 + Math.Pow(x / q[2], q[3]));
      double chi2 = Chi2(f, p, X, Y);
      double lambda = 1e-3;
      bool converged = false;
      for (int loop = 0; loop < maxLoop && !converged; ++loop)
      {
        // Normal equations of the linearised model with numeric derivatives.
        double[,] alpha = new double[4, 4];
        double[] beta = new double[4];
        double[] dyda = new double[4];
        for (int i = 0; i < n; ++i)
        {
          for (int k = 0; k < 4; ++k)
          {
            double h = 1e-6 * Math.Max(Math.Abs(p[k]), 1e-3);
            double[] q = (double[])p.Clone();
            q[k] += h;
            double up = f(q, X[i]);
            q[k] -= 2 * h;
            dyda[k] = (up - f(q, X[i])) / (2 * h);
          }
          double dy = Y[i] - f(p, X[i]);
          for (int k = 0; k < 4; ++k)
          {
            beta[k] += dy * dyda[k];
            for (int l = 0; l < 4; ++l)
              alpha[k, l] += dyda[k] * dyda[l];
          }
        }
        // Levenberg-Marquardt: raise lambda until a step lowers chi2.
        while (true)
        {
          double[,] a = (double[,])alpha.Clone();
          for (int k = 0; k < 4; ++k)
            a[k, k] *= 1 + lambda;
          double[] step = Solve(a, (double[])beta.Clone());
          double[] trial = new double[4];
          for (int k = 0; k < 4; ++k)
            trial[k] = p[k] + (step == null ? 0 : step[k]);
          double trialChi2 = Chi2(f, trial, X, Y);
          if (step != null && trialChi2 <= chi2)
          {
            converged = chi2 - trialChi2 <= 1e-10 * Math.Max(chi2, 1e-30);
            p = trial;
            chi2 = trialChi2;
            lambda /= 10;
            break;
          }
          lambda *= 10;
          if (lambda > 1e12)
          {
            converged = true;
            break;
          }
        }
      }
      FFParam = p;
      Chisq = chi2;
      return converged && !double.IsNaN(chi2);
    }

    private static double Chi2(Func<double[], double, double> f, double[] p, double[] X, double[] Y)
    {
      double chi2 = 0;
      for (int i = 0; i < X.Length; ++i)
      {
        double d = Y[i] - f(p, X[i]);
        chi2 += d * d;
      }
      return double.IsNaN(chi2) ? double.PositiveInfinity : chi2;
    }

    /// <summary>
    /// Gauss elimination with partial pivoting; null if the matrix is singular.
    /// </summary>
    private static double[] Solve(double[,] a, double[] b)
    {
      int n = b.Length;
      for (int c = 0; c < n; ++c)
      {
        int pivot = c;
        for (int r = c + 1; r < n; ++r)
          if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
            pivot = r;
        if (a[pivot, c] == 0)
          return null;
        for (int k = 0; k < n; ++k)
        {
          double t = a[c, k]; a[c, k] = a[pivot, k]; a[pivot, k] = t;
        }
        double tb = b[c]; b[c] = b[pivot]; b[pivot] = tb;
        for (int r = c + 1; r < n; ++r)
        {
          double m = a[r, c] / a[c, c];
          for (int k = c; k < n; ++k)
            a[r, k] -= m * a[c, k];
          b[r] -= m * b[c];
        }
      }
      double[] x = new double[n];
      for (int r = n - 1; r >= 0; --r)
      {
        double s = b[r];
        for (int k = r + 1; k < n; ++k)
          s -= a[r, k] * x[k];
        x[r] = s / a[r, r];
      }
      return x;
    }
  }
}
