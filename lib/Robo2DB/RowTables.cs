using System;

namespace Robo2DB
{
	/// <summary>The keys shared by the rows of a recording: plate, well and recording.</summary>
	public abstract class RecordingRow
	{
		public string PlateGuid { get; set; }
		public string PlateID { get; set; }
		public int WellID { get; set; }
		public int RecordingID { get; set; }
		public int WellRecordingID { get; set; }
	}

	/// <summary>One PlateRecordings row: the metadata of a recording.</summary>
	public class PlateRecordingsTable : RecordingRow
	{
		public string WellName { get; set; }
		public string RecType { get; set; }
		public string RecMode { get; set; }
		public string RecTag { get; set; }
		public DateTime TimestampStart { get; set; }
		public DateTime TimestampStop { get; set; }
		public string ScriptFileName { get; set; }
		public int HWSampleRate { get; set; }
		public int SampleRateUV { get; set; }
		public int SampleRateUS { get; set; }
		public int SampleRateUC { get; set; }
		public int SampleRateIC { get; set; }
		public int RelevantVoltage { get; set; }
		public bool IsIVCurve { get; set; }
		public int IVCurveID { get; set; }
		public int IVRecordingIndex { get; set; }
		public string IVProtocolName { get; set; }
		public int DCOffsetUC { get; set; }
		public int DCOffsetUV { get; set; }
		public int Series { get; set; }
		public int FirstLeakRecordingID { get; set; }
	}

	/// <summary>One CorrectionROIs row: the baseline of a recording's analysis.</summary>
	public class CorrectionROIsTable : RecordingRow
	{
		public int BaselineAverage { get; set; }
	}

	/// <summary>
	/// One AnalysisROIs row: the result of one ROI (0 standard, 1..8 additional) with the voltage
	/// and liquid applied there. Valve, GilsonSlot and GilsonTube count from 1, -1 if none.
	/// </summary>
	public class AnalysisROIsTable : RecordingRow
	{
		public int RoiIndex { get; set; }
		public int ClampVoltage { get; set; }
		public int Valve { get; set; }
		public int GilsonSlot { get; set; }
		public int GilsonTube { get; set; }
		public int? Minimum { get; set; }
		public int? Maximum { get; set; }
		public int? Average { get; set; }
		public long? PosMinimum { get; set; }
		public long? PosMaximum { get; set; }
		public double? Area { get; set; }
	}

	/// <summary>One AppliedCompounds (or ROICompounds) row: a compound given during a recording.</summary>
	public class AppliedCompoundsTable : RecordingRow
	{
		public int GilsonSlot { get; set; }
		public int GilsonTube { get; set; }
		public string RackName { get; set; }
		public string Compound { get; set; }
		public decimal? Concentration { get; set; }
		public string Unit { get; set; }
		public string LiquidConfiguration { get; set; }
	}

	/// <summary>One WellInfos row: a key/value note on a well.</summary>
	public class WellInfoTable
	{
		public int WellID { get; set; }
		public string PlateGuid { get; set; }
		public string PlateID { get; set; }
		public string Key { get; set; }
		public string Value { get; set; }
		public DateTime Timestamp { get; set; }
	}
}
