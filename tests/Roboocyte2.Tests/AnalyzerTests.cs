/*
 * Runs RoiAnalyzer end to end on a synthetic trace and checks its ROI bookkeeping. The first test
 * sets ROIs, applies them into PropAnalyzer.AllROIs, copies them out, streams one recording and
 * compares Analyze's results with values worked out by hand. The second checks the limit on
 * additional ROIs, that edits wait for ApplyROIs, that a CloneTo copy is independent, and when a
 * ROI counts as having a valve or Gilson tube.
 */
using System.Linq;
using PropRobo2Analyzer;
using Robo2Analyzer;
using RoboPropDll;
using Xunit;

namespace Roboocyte2.Tests
{
	public class AnalyzerTests
	{
		[Fact]
		public void AnalyzeCorrectsBaselineAndDriftAndMeasuresEachRoi()
		{
			// 1000 Hz, 4 s: a drift of 1000 + 2 per sample, with a step of -5000 at 2100..2199 ms
			// (-6000 at 2150 ms) and a spike of +3000 at 2300 ms.
			int[] y = new int[4000];
			for (int k = 0; k < y.Length; k++)
				y[k] = 1000 + 2 * k + (k >= 2100 && k < 2200 ? (k == 2150 ? -6000 : -5000) : 0) + (k == 2300 ? 3000 : 0);

			PropAnalyzer prop = new PropAnalyzer();
			RoiAnalyzer analyzer = new RoiAnalyzer(prop);
			// ROI bounds are in µs. At 1000 Hz, 500000..1000000 covers samples 500..999, and the
			// drift cursors 3000..3199 ms lie where the trace is only the ramp.
			analyzer.SetBaselineROI(500000, 1000000);
			analyzer.SetDriftCursors(3000000, 3200000);
			analyzer.SetAnalysisROI(2000000, 2500000);
			// 1 is the index of the first additional ROI, and GetNumResults below counts it beside
			// the standard ROI.
			Assert.Equal(1, analyzer.AddAdditionalAnalysisROI(2290000, 2310000));
			analyzer.ApplyROIs();
			AnalysisROIs rois = new AnalysisROIs();
			// Analyze takes its ROIs as arguments, so they are copied out of AllROIs once
			// ApplyROIs has committed them.
			prop.AllROIs.CloneTo(rois);
			analyzer.SetNewRecording(7, 0, 0);
			// The 4000 samples go in as 20 segments of 200.
			for (int s = 0; s < y.Length; s += 200)
				analyzer.AddRawDataSegment(PropAmplifier.CHID_IC, 7, y.Skip(s).Take(200).ToArray(), null);

			AnalyzerResult result = new AnalyzerResult();
			analyzer.Analyze(7, PropAmplifier.CHID_IC, 1000, rois.GetAnalysisROI(), rois.GetBaselineROI(), rois.DriftCursorLeft, rois.DriftCursorRight, result);

			// Baseline 500..999 ms: mean of 1000 + 2k = 2499; the drift line 1000 + 2k is removed.
			Assert.Equal(2499, result.BaselineAverage);
			Assert.Equal(2, result.GetNumResults());
			int std = AnalyzerResult.STD_ANALYSIS_ROI;
			Assert.Equal(-6000, result.GetMinimum(std));
			Assert.Equal(2150000, result.GetPosMinimum(std));
			Assert.Equal(3000, result.GetMaximum(std));
			Assert.Equal(2300000, result.GetPosMaximum(std));
			// (99 * -5000 - 6000 + 3000) / 500 samples; area in nA*ms: sum / 10000 * 1 ms.
			Assert.Equal(-996, result.GetAverage(std));
			Assert.Equal(-49.8, result.GetArea(std), 6);
			// Additional ROI 2290..2309 ms holds only the spike.
			Assert.Equal(0, result.GetMinimum(1));
			Assert.Equal(3000, result.GetMaximum(1));
			Assert.Equal(2300000, result.GetPosMaximum(1));
			Assert.Equal(150, result.GetAverage(1));
			Assert.Equal(0.3, result.GetArea(1), 6);

			// Data of another recording is not this recording's: nothing to analyse.
			analyzer.AddRawDataSegment(PropAmplifier.CHID_IC, 8, new int[] { 5 }, null);
			AnalyzerResult none = new AnalyzerResult();
			analyzer.Analyze(7, PropAmplifier.CHID_IC, 1000, rois.GetAnalysisROI(), rois.GetBaselineROI(), rois.DriftCursorLeft, rois.DriftCursorRight, none);
			Assert.Equal(0, none.GetMinimum(std) + none.GetMaximum(std) + none.BaselineAverage);
		}

		[Fact]
		public void RoisAreLimitedClonedAndCheckedForLiquids()
		{
			PropAnalyzer prop = new PropAnalyzer();
			RoiAnalyzer analyzer = new RoiAnalyzer(prop);
			Assert.False(analyzer.RemoveAdditionalAnalysisROI());
			Assert.False(analyzer.SetAdditionalAnalysisROI(1, 0, 10));
			for (int i = 1; i <= AnalysisROIs.MAX_ADDITIONAL_ROIS; i++)
				Assert.Equal(i, analyzer.AddAdditionalAnalysisROI(i, i + 10));
			Assert.Equal(AnalysisROIs.INVALID_ROI_INDEX, analyzer.AddAdditionalAnalysisROI(0, 10));
			Assert.True(analyzer.SetAdditionalAnalysisROI(2, 100, 200));
			Assert.True(analyzer.RemoveAdditionalAnalysisROI());
			// Pending until applied.
			Assert.Equal(0, prop.AllROIs.GetNumberOfAdditionalAnalysisROIs());
			analyzer.ApplyROIs();
			// Seven after one removal means MAX_ADDITIONAL_ROIS must be 8 for this test to pass.
			Assert.Equal(7, prop.AllROIs.GetNumberOfAdditionalAnalysisROIs());

			PropRecordingInfo info = new PropRecordingInfo();
			prop.AllROIs.CloneTo(info.ROIs);
			prop.AllROIs.AdditionalROIs[1].Left = 5;
			prop.AllROIs.GetROIRecordingInfo().Valve = 9;
			// Additional ROI 2, set above to 100..200, sits at AdditionalROIs[1], one below the
			// analyzer's numbering. The clone keeps its Left of 100.
			Assert.Equal(100, info.ROIs.AdditionalROIs[1].Left);

			// An unset valve is not valid, but valve 0 is valid once it is set.
			Assert.False(info.ROIs.IsValidValve(0));
			info.ROIs.GetROIRecordingInfo().Valve = 0;
			Assert.True(info.ROIs.IsValidValve(0));
			info.ROIs.GetAdditionalROIRecordingInfo(3).GilsonSlot = 1;
			// A slot alone is not enough; the tube must be set too.
			Assert.False(info.ROIs.IsValidGilsonTube(3));
			info.ROIs.GetAdditionalROIRecordingInfo(3).GilsonTube = 4;
			Assert.True(info.ROIs.IsValidGilsonTube(3));

			analyzer.ResetToStandardROIs();
			Assert.Equal(0, analyzer.GetNumberOfAdditionalAnalysisROIs());
		}
	}
}
