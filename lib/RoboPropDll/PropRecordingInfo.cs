using System;
using System.Collections.Generic;
using System.Linq;
using PropRobo2Analyzer;

namespace RoboPropDll
{
	/// <summary>What is known about one recording (sample rates in Hz).</summary>
	public class PropRecordingInfo
	{
		public int WellID { get; set; }
		/// <summary>Plate-wide 0-based recording number.</summary>
		public int RecordingID { get; set; }
		/// <summary>0-based recording number within the well.</summary>
		public int WellRecordingID { get; set; }
		public DateTime TimestampStart { get; set; }
		public DateTime TimestampStop { get; set; }
		public enRecordingType RecType { get; set; }
		public enRecordingMode RecMode { get; set; }
		public enRecordingTag RecTag { get; set; }
		public string ScriptFileName { get; set; }
		public string IVProtocolName { get; set; }
		public int HWSampleRate { get; set; }
		public int SampleRateUV { get; set; }
		public int SampleRateUS { get; set; }
		public int SampleRateUC { get; set; }
		public int SampleRateIC { get; set; }
		public int RelevantVoltage { get; set; } = int.MaxValue;
		public bool IsIVCurve { get; set; }
		public int IVCurveID { get; set; } = -1;
		public int IVRecordingIndex { get; set; }
		public int DCOffset_UC { get; set; }
		public int DCOffset_UV { get; set; }
		public int Series { get; set; }
		public int FirstLeakRecordingID { get; set; }
		public LiquidHandlingInfos LiquidHandlingInfos { get; set; } = new LiquidHandlingInfos();
		/// <summary>Null when no leak subtraction applies.</summary>
		public LeakSubtractionInfo LeakSubtractionInfo { get; set; }
		public AnalysisROIs ROIs { get; set; } = new AnalysisROIs();
	}

	/// <summary>The recordings of a plate, per well.</summary>
	public class PropRecordingInfos
	{
		public List<PropRecordingInfo> Recordings { get; set; } = new List<PropRecordingInfo>();

		/// <summary>Called on every well change; recordings are found by well, so no entry is needed.</summary>
		public void AddNewWell(int wellID)
		{
		}

		public void AddRecording(int wellID, PropRecordingInfo info)
		{
			info.WellID = wellID;
			Recordings.Add(info);
		}

		/// <summary>The recording, or null.</summary>
		public PropRecordingInfo GetRecordingInfo(int wellID, int wellRecordingID)
		{
			return Recordings.Find(r => r.WellID == wellID && r.WellRecordingID == wellRecordingID);
		}

		/// <summary>Recordings on the whole plate, i.e. the next RecordingID.</summary>
		public int GetRecordingCount()
		{
			return Recordings.Count;
		}

		/// <summary>Recordings in the well, i.e. its next WellRecordingID.</summary>
		public int GetRecordingCountForWell(int wellID)
		{
			return Recordings.Count(r => r.WellID == wellID);
		}

		/// <summary>One more than the highest IV curve ID so far; 1 for the first curve.</summary>
		public int GetNextIVCurveID()
		{
			return Recordings.Select(r => r.IVCurveID).Concat(new[] { 0 }).Max() + 1;
		}
	}
}
