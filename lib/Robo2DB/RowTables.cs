using System;
using System.Collections.Generic;
using System.Linq;
using PropRobo2Analyzer;
using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;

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

		protected void SetKeys(PropRecordingInfo rec, string plateGuid, string plateID)
		{
			PlateGuid = plateGuid;
			PlateID = plateID;
			WellID = rec.WellID;
			RecordingID = rec.RecordingID;
			WellRecordingID = rec.WellRecordingID;
		}

		protected void SetKeys(PropRecordingInfo rec, PlateSettings plate)
		{
			SetKeys(rec, plate.PlateInfo.guid.ToString(), plate.PlateInfo.PlateID);
		}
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

		/// <summary>The row of a finished recording; the amplifier adds nothing, the rates are in rec.</summary>
		public static PlateRecordingsTable CreatePlateRecordingsData(PropRecordingInfo rec, PropAmplifier amp, PlateSettings plate)
		{
			PlateRecordingsTable t = new PlateRecordingsTable
			{
				// Manual mode may record without a current well (-1).
				WellName = rec.WellID >= 0 && rec.WellID < plate.Config.NumRows * plate.Config.NumCols ? plate.Config.GetWellNameFromIndex(rec.WellID) : null,
				RecType = rec.RecType.ToString(), RecMode = rec.RecMode.ToString(), RecTag = rec.RecTag.ToString(),
				TimestampStart = rec.TimestampStart, TimestampStop = rec.TimestampStop, ScriptFileName = rec.ScriptFileName,
				HWSampleRate = rec.HWSampleRate, SampleRateUV = rec.SampleRateUV, SampleRateUS = rec.SampleRateUS,
				SampleRateUC = rec.SampleRateUC, SampleRateIC = rec.SampleRateIC, RelevantVoltage = rec.RelevantVoltage,
				IsIVCurve = rec.IsIVCurve, IVCurveID = rec.IVCurveID, IVRecordingIndex = rec.IVRecordingIndex,
				IVProtocolName = rec.IVProtocolName, DCOffsetUC = rec.DCOffset_UC, DCOffsetUV = rec.DCOffset_UV,
				Series = rec.Series, FirstLeakRecordingID = rec.FirstLeakRecordingID
			};
			t.SetKeys(rec, plate);
			return t;
		}
	}

	/// <summary>One CorrectionROIs row: the baseline of a recording's analysis.</summary>
	public class CorrectionROIsTable : RecordingRow
	{
		public int BaselineAverage { get; set; }

		public static CorrectionROIsTable CreateCorrectionROIsData(PropRecordingInfo rec, AnalyzerResult result, PlateSettings plate)
		{
			CorrectionROIsTable t = new CorrectionROIsTable { BaselineAverage = result.BaselineAverage };
			t.SetKeys(rec, plate);
			return t;
		}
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

		/// <summary>
		/// The row of result index (0 analysis ROI, i additional ROI i). The values stay null when
		/// the result holds no such index, as in manual mode's empty result.
		/// </summary>
		public static AnalysisROIsTable CreateAnalysisROIData(PropRecordingInfo rec, AnalyzerResult result, PlateSettings plate, int index)
		{
			ROIRecordingInfo info = rec.ROIs.GetInfo(index);
			bool hasGilsonTube = rec.ROIs.IsValidGilsonTube(index);
			AnalysisROIsTable t = new AnalysisROIsTable
			{
				RoiIndex = index,
				ClampVoltage = info.ClampVoltage,
				Valve = rec.ROIs.IsValidValve(index) ? info.Valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE : LiquidHandlingInfos.INVALID_VALVE_ID,
				GilsonSlot = hasGilsonTube ? info.GilsonSlot + LiquidHandlingInfos.VALVE_OFF_BY_ONE : LiquidHandlingInfos.INVALID_SLOT_ID,
				GilsonTube = hasGilsonTube ? info.GilsonTube + LiquidHandlingInfos.VALVE_OFF_BY_ONE : LiquidHandlingInfos.INVALID_TUBE_ID
			};
			if (index < result.GetNumResults())
			{
				t.Minimum = result.GetMinimum(index);
				t.Maximum = result.GetMaximum(index);
				t.Average = result.GetAverage(index);
				t.PosMinimum = result.GetPosMinimum(index);
				t.PosMaximum = result.GetPosMaximum(index);
				t.Area = result.GetArea(index);
			}
			t.SetKeys(rec, plate);
			return t;
		}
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

		/// <summary>
		/// A compound from a valve (valve set, slot and tube invalid) or from Gilson tube
		/// gilsonTube (1-based) of the rack in gilsonSlot (1-based; rack null for an empty slot).
		/// </summary>
		public AppliedCompoundsTable(PropRecordingInfo rec, ValveCompoundInfo valve, int gilsonSlot, int gilsonTube, RackCompoundInfo rack,
			string plateGuid, string plateID, string liquidConfigName)
		{
			SetKeys(rec, plateGuid, plateID);
			GilsonSlot = gilsonSlot;
			GilsonTube = gilsonTube;
			RackName = rack?.RackName;
			ValveCompoundInfo c = valve ?? (rack != null && gilsonTube >= 1 && gilsonTube <= rack.NumberOfTubes ? rack.Tubes[gilsonTube - 1] : null);
			Compound = c?.Compound;
			Concentration = c?.Concentration;
			Unit = c?.Unit.ToString();
			LiquidConfiguration = liquidConfigName;
		}

		/// <summary>
		/// The compounds of the valves opened and Gilson tubes visited during the recording, each
		/// once; valves or slots missing from their configuration (or no configuration) are left out.
		/// </summary>
		public static List<AppliedCompoundsTable> GetAppliedCompoundsEntries(PropRecordingInfo rec, ValveCompoundConfiguration valves,
			GilsonCompoundConfiguration gilson, string plateGuid, string plateID)
		{
			var list = new List<AppliedCompoundsTable>();
			LiquidHandlingInfos infos = rec.LiquidHandlingInfos;
			if (valves != null)
			{
				foreach (int v in infos.Valves.Where(e => e.RecordingID == rec.RecordingID).Select(e => e.Valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE).Distinct())
				{
					ValveCompoundInfo c = valves.GetConfigurationForValveNumber(v);
					if (c != null)
						list.Add(new AppliedCompoundsTable(rec, c, LiquidHandlingInfos.INVALID_SLOT_ID, LiquidHandlingInfos.INVALID_TUBE_ID, null, plateGuid, plateID, valves.Name));
				}
			}
			if (gilson != null)
			{
				foreach (var e in infos.GilsonTubes.Where(e => e.RecordingID == rec.RecordingID).Select(e => new { Slot = e.Slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE, Tube = e.Tube + LiquidHandlingInfos.VALVE_OFF_BY_ONE }).Distinct())
				{
					RackCompoundInfo rack = e.Slot <= gilson.NumberOfSlots ? gilson[e.Slot] : null;
					if (rack != null)
						list.Add(new AppliedCompoundsTable(rec, null, e.Slot, e.Tube, rack, plateGuid, plateID, gilson.Name));
				}
			}
			return list;
		}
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
