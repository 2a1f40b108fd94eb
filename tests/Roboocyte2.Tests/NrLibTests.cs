/*
 * Checks NrLibNet's fitting and filter routines on inputs with known answers: a straight-line fit
 * of exact and of scattered points, a Boltzmann fit of a noise-free curve, and a 4th-order
 * Butterworth filter's gain on sines well inside and well outside its band.
 */
using System;
using System.Linq;
using Branelor.NrLib;
using NrLibNet;
using Xunit;

namespace Roboocyte2.Tests
{
	public class NrLibTests
	{
		[Fact]
		public void LinearRegressionFindsKnownLine()
		{
			double[] x = { 0, 1, 2, 3, 4 };
			double[] y = x.Select(v => 2.5 * v - 1).ToArray();
			CFitResultNet fit = CNrFitNet.LinearRegressionFit(x, y, false);
			Assert.Equal(2.5, fit.Slope, 9);
			Assert.Equal(-1, fit.Ordinate, 9);

			// Scattered points: chi2 is the sum of squared residuals, sigmas from the normal equations.
			fit = CNrFitNet.LinearRegressionFit(new double[] { 0, 1, 2 }, new double[] { 0, 2, 1 }, true);
			// Traced: the means of x and y are 1, Sxy = 1 and Sxx = 2, so the slope is 0.5 and the
			// ordinate is 1 − 0.5 = 0.5; the residuals −0.5, 1 and −0.5 square to 1.5. With unit
			// weights the slope sigma² is 1/Sxx = 0.5 and the ordinate sigma² is (1 + 3²/(3·2))/3
			// = 5/6.
			Assert.Equal(0.5, fit.Slope, 9);
			Assert.Equal(0.5, fit.Ordinate, 9);
			Assert.Equal(1.5, fit.Chi2, 9);
			Assert.Equal(Math.Sqrt(5.0 / 6), fit.SigmaOrdinate, 9);
			Assert.Equal(Math.Sqrt(0.5), fit.SigmaSlope, 9);
		}

		[Fact]
		public void FitIOCurveRecoversBoltzmannParameters()
		{
			double[] x = Enumerable.Range(0, 41).Select(i => -100.0 + 5 * i).ToArray();
			// Noise-free curve from −8 to 2 with midpoint −20 and slope 12, sampled every 5 from
			// −100 to 100; p returns them in that order.
			double[] y = x.Select(v => 2.0 + (-8.0 - 2.0) / (1 + Math.Exp((v + 20) / 12.0))).ToArray();
			double[] p = null;
			// Starts at −1 so the final check proves the call wrote chisq.
			double chisq = -1;
			CFitStartParametersNet start = new CFitStartParametersNet { AutoCalcSlope = true, NumStartEndAverage = 3, FitWidthFraction = 10 };

			Assert.True(CNrFitNet.FitIOCurve(x, y, EnFitFunctionNet.boltzmann, start, ref p, ref chisq));

			Assert.Equal(-8.0, p[0], 4);
			Assert.Equal(2.0, p[1], 4);
			Assert.Equal(-20.0, p[2], 3);
			Assert.Equal(12.0, p[3], 3);
			Assert.True(chisq < 1e-8);
		}

		private static double Amplitude(CMkFilterNet filter, double frequency)
		{
			// 2000 samples at 1 kHz. 5 Hz and 250 Hz both fit whole periods into the last 1000,
			// and the RMS of a sine is its amplitude over √2.
			double[] sine = Enumerable.Range(0, 2000).Select(i => Math.Sin(2 * Math.PI * frequency * i / 1000.0)).ToArray();
			// Amplitude from the RMS of the settled second half (whole periods).
			return Math.Sqrt(2 * filter.Apply(sine).Skip(1000).Average(v => v * v));
		}

		[Fact]
		public void ButterworthLowAndHighPass()
		{
			CMkFilterNet filter = new CMkFilterNet();
			filter.SetLowPass(EnFilterTypeNet.Butterworth, 4, 0, 50, 1000);
			Assert.InRange(Amplitude(filter, 5), 0.95, 1.01);
			// Clears the state left by the previous signal, so it does not carry into the next
			// one.
			filter.Reset();
			Assert.True(Amplitude(filter, 250) < 0.01);

			filter.SetHighPass(EnFilterTypeNet.Butterworth, 4, 0, 50, 1000);
			Assert.True(Amplitude(filter, 5) < 0.01);
			filter.Reset();
			Assert.InRange(Amplitude(filter, 250), 0.95, 1.01);
		}
	}
}
