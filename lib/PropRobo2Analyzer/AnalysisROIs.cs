using System.Collections.Generic;
using RoboPropDll;

namespace PropRobo2Analyzer
{
	/// <summary>A time window of a recording, in µs from its start.</summary>
	public class ROI
	{
		public long Left { get; set; }
		public long Right { get; set; }
	}

	/// <summary>A time point of a recording, in µs from its start.</summary>
	public class LineCursor
	{
		public long Position { get; set; }
	}

	/// <summary>What was applied while an analysis ROI was recorded.</summary>
	public class ROIRecordingInfo
	{
		public int ClampVoltage { get; set; }
		/// <summary>0-based valve, or -1.</summary>
		public int Valve { get; set; } = LiquidHandlingInfos.INVALID_VALVE_ID;
		public int GilsonSlot { get; set; } = LiquidHandlingInfos.INVALID_SLOT_ID;
		public int GilsonTube { get; set; } = LiquidHandlingInfos.INVALID_TUBE_ID;
	}

	/// <summary>
	/// The ROI set of a recording: baseline ROI, drift cursors, the analysis ROI and up to
	/// MAX_ADDITIONAL_ROIS additional ROIs (1-based), each with its recording info.
	/// </summary>
	public class AnalysisROIs
	{
		public const int INVALID_ROI_INDEX = -1;
		/// <summary>Baseline and analysis ROI; additional ROI i has display ID i + this.</summary>
		public const int NUMBER_OF_STANDARD_ROIS = 2;
		public const int BASELINE_ROI_DISPLAY_ID = 0;
		public const int ANALYSIS_ROI_DISPLAY_ID = 1;
		public const int MAX_ADDITIONAL_ROIS = 8;

		public ROI BaselineROI { get; set; } = new ROI();
		public ROI AnalysisROI { get; set; } = new ROI();
		public LineCursor DriftCursorLeft { get; set; } = new LineCursor();
		public LineCursor DriftCursorRight { get; set; } = new LineCursor();
		public List<ROI> AdditionalROIs { get; set; } = new List<ROI>();
		public ROIRecordingInfo ROIRecordingInfo { get; set; } = new ROIRecordingInfo();
		/// <summary>One per possible additional ROI, so scripts may tag any index 1..8.</summary>
		public ROIRecordingInfo[] AdditionalROIRecordingInfos { get; set; } = NewInfos();

		private static ROIRecordingInfo[] NewInfos()
		{
			ROIRecordingInfo[] infos = new ROIRecordingInfo[MAX_ADDITIONAL_ROIS];
			for (int i = 0; i < infos.Length; i++)
				infos[i] = new ROIRecordingInfo();
			return infos;
		}

		public ROI GetAnalysisROI() { return AnalysisROI; }

		public ROI GetBaselineROI() { return BaselineROI; }

		public ROIRecordingInfo GetROIRecordingInfo() { return ROIRecordingInfo; }

		/// <param name="roiIndex">1..MAX_ADDITIONAL_ROIS</param>
		public ROIRecordingInfo GetAdditionalROIRecordingInfo(int roiIndex)
		{
			return AdditionalROIRecordingInfos[roiIndex - 1];
		}

		public int GetNumberOfAdditionalAnalysisROIs() { return AdditionalROIs.Count; }

		/// <summary>Copies all windows and infos into target.</summary>
		public void CloneTo(AnalysisROIs target)
		{
			target.BaselineROI = Copy(BaselineROI);
			target.AnalysisROI = Copy(AnalysisROI);
			target.DriftCursorLeft = new LineCursor { Position = DriftCursorLeft.Position };
			target.DriftCursorRight = new LineCursor { Position = DriftCursorRight.Position };
			target.AdditionalROIs = AdditionalROIs.ConvertAll(Copy);
			target.ROIRecordingInfo = Copy(ROIRecordingInfo);
			target.AdditionalROIRecordingInfos = System.Array.ConvertAll(AdditionalROIRecordingInfos, Copy);
		}

		private static ROI Copy(ROI r) { return new ROI { Left = r.Left, Right = r.Right }; }

		private static ROIRecordingInfo Copy(ROIRecordingInfo i)
		{
			return new ROIRecordingInfo { ClampVoltage = i.ClampVoltage, Valve = i.Valve, GilsonSlot = i.GilsonSlot, GilsonTube = i.GilsonTube };
		}

		/// <summary>The info of result index i (0: analysis ROI, i: additional ROI i).</summary>
		public ROIRecordingInfo GetInfo(int i)
		{
			return i == AnalyzerResult.STD_ANALYSIS_ROI ? ROIRecordingInfo : GetAdditionalROIRecordingInfo(i);
		}

		/// <summary>True when a valve was recorded for result index i.</summary>
		public bool IsValidValve(int i)
		{
			return GetInfo(i).Valve != LiquidHandlingInfos.INVALID_VALVE_ID;
		}

		/// <summary>True when a Gilson slot and tube were recorded for result index i.</summary>
		public bool IsValidGilsonTube(int i)
		{
			ROIRecordingInfo info = GetInfo(i);
			return info.GilsonSlot != LiquidHandlingInfos.INVALID_SLOT_ID && info.GilsonTube != LiquidHandlingInfos.INVALID_TUBE_ID;
		}
	}

	/// <summary>The analyzer settings: the ROIs in effect for new recordings.</summary>
	public class PropAnalyzer
	{
		public AnalysisROIs AllROIs { get; set; } = new AnalysisROIs();
	}
}
