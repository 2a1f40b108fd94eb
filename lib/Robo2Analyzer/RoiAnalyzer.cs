using System;
using System.Collections.Generic;
using PropRobo2Analyzer;

namespace Robo2Analyzer
{
	/// <summary>
	/// Collects the raw data of the current recording and analyses its ROIs. ROI changes are kept
	/// pending until ApplyROIs makes them the analyzer settings (PropAnalyzer.AllROIs). Times are
	/// in µs from the recording start; a window holds the samples from Left up to Right.
	/// </summary>
	public class RoiAnalyzer
	{
		private readonly PropAnalyzer prop;
		private AnalysisROIs pending = new AnalysisROIs();
		private readonly Dictionary<int, List<int>> data = new Dictionary<int, List<int>>();
		private int dataRecordingID = -1;

		public RoiAnalyzer(PropAnalyzer prop)
		{
			this.prop = prop;
		}

		#region ROI settings
		public void SetBaselineROI(long left, long right) { pending.BaselineROI = new ROI { Left = left, Right = right }; }

		public void SetAnalysisROI(long left, long right) { pending.AnalysisROI = new ROI { Left = left, Right = right }; }

		public void SetDriftCursors(long left, long right)
		{
			pending.DriftCursorLeft = new LineCursor { Position = left };
			pending.DriftCursorRight = new LineCursor { Position = right };
		}

		/// <summary>Adds an ROI; returns its 1-based index, or INVALID_ROI_INDEX when all are used.</summary>
		public int AddAdditionalAnalysisROI(long left, long right)
		{
			if (pending.AdditionalROIs.Count == AnalysisROIs.MAX_ADDITIONAL_ROIS)
				return AnalysisROIs.INVALID_ROI_INDEX;
			pending.AdditionalROIs.Add(new ROI { Left = left, Right = right });
			return pending.AdditionalROIs.Count;
		}

		/// <summary>Moves additional ROI id (1-based); false if there is none.</summary>
		public bool SetAdditionalAnalysisROI(int id, long left, long right)
		{
			if (id < 1 || id > pending.AdditionalROIs.Count)
				return false;
			pending.AdditionalROIs[id - 1] = new ROI { Left = left, Right = right };
			return true;
		}

		/// <summary>Removes the last additional ROI; false if there is none.</summary>
		public bool RemoveAdditionalAnalysisROI()
		{
			if (pending.AdditionalROIs.Count == 0)
				return false;
			pending.AdditionalROIs.RemoveAt(pending.AdditionalROIs.Count - 1);
			return true;
		}

		public int GetNumberOfAdditionalAnalysisROIs() { return pending.AdditionalROIs.Count; }

		/// <summary>Drops the additional ROIs.</summary>
		public void ResetToStandardROIs() { pending.AdditionalROIs.Clear(); }

		/// <summary>Drops all ROIs.</summary>
		public void ClearROIs() { pending = new AnalysisROIs(); }

		public void ApplyROIs() { pending.CloneTo(prop.AllROIs); }
		#endregion

		#region data
		/// <summary>Starts collecting for the recording, unless its data is already being collected.</summary>
		public void SetNewRecording(int recordingID, int wellID, long startTicks)
		{
			lock (data)
			{
				if (recordingID != dataRecordingID)
				{
					data.Clear();
					dataRecordingID = recordingID;
				}
			}
		}

		/// <summary>Appends a segment of the channel; a new recording ID starts new data.</summary>
		public void AddRawDataSegment(int chID, int recordingID, int[] segment, object extra)
		{
			lock (data)
			{
				SetNewRecording(recordingID, -1, 0);
				List<int> list;
				if (!data.TryGetValue(chID, out list))
					data[chID] = list = new List<int>();
				list.AddRange(segment);
			}
		}
		#endregion

		/// <summary>
		/// Analyses the channel of the recording: the baseline is the average of the baseline ROI,
		/// and the drift is the line from it to the average between the drift cursors (each placed
		/// at the mean time of its samples). Minimum, maximum, average and area of the analysis ROI and
		/// of each applied additional ROI are taken after subtracting that line.
		/// </summary>
		public void Analyze(int recordingID, int chID, int sampleRate, ROI analysis, ROI baseline, LineCursor driftLeft, LineCursor driftRight, AnalyzerResult result)
		{
			int[] y;
			lock (data)
			{
				List<int> list;
				y = recordingID == dataRecordingID && data.TryGetValue(chID, out list) ? list.ToArray() : new int[0];
			}
			double baseCenter, driftCenter;
			double baseAvg = Mean(y, sampleRate, baseline.Left, baseline.Right, out baseCenter);
			double driftAvg = Mean(y, sampleRate, driftLeft.Position, driftRight.Position, out driftCenter);
			double slope = 0;
			if (double.IsNaN(baseAvg))
				baseAvg = 0;
			else if (!double.IsNaN(driftAvg) && driftCenter != baseCenter)
				slope = (driftAvg - baseAvg) / (driftCenter - baseCenter);
			result.BaselineAverage = (int)Math.Round(baseAvg);

			List<ROI> rois = new List<ROI> { analysis };
			rois.AddRange(prop.AllROIs.AdditionalROIs);
			foreach (ROI roi in rois)
			{
				RoiResult r = new RoiResult();
				int first, end;
				Window(y.Length, sampleRate, roi.Left, roi.Right, out first, out end);
				double sum = 0;
				double min = double.MaxValue, max = double.MinValue;
				for (int k = first; k < end; k++)
				{
					long t = k * 1000000L / sampleRate;
					double v = y[k] - (baseAvg + slope * (t - baseCenter));
					sum += v;
					if (v < min) { min = v; r.PosMinimum = t; }
					if (v > max) { max = v; r.PosMaximum = t; }
				}
				if (end > first)
				{
					r.Minimum = (int)Math.Round(min);
					r.Maximum = (int)Math.Round(max);
					r.Average = (int)Math.Round(sum / (end - first));
					// raw 0.1 pA -> nA (/10000), times 1000/sampleRate ms per sample
					r.Area = sum / (10.0 * sampleRate);
				}
				result.Results.Add(r);
			}
		}

		private static void Window(int length, int sampleRate, long left, long right, out int first, out int end)
		{
			first = (int)Math.Max(0, Math.Min(length, left * sampleRate / 1000000));
			end = (int)Math.Max(first, Math.Min(length, right * sampleRate / 1000000));
		}

		/// <summary>Average of the window (NaN when it holds no samples) and the mean time of its samples.</summary>
		private static double Mean(int[] y, int sampleRate, long left, long right, out double center)
		{
			int first, end;
			Window(y.Length, sampleRate, left, right, out first, out end);
			center = (first + end - 1) / 2.0 * 1e6 / sampleRate;
			double sum = 0;
			for (int k = first; k < end; k++)
				sum += y[k];
			return end > first ? sum / (end - first) : double.NaN;
		}
	}
}
