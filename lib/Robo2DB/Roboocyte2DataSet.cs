/*
 * Builds the in-memory tables from one static list of table names and column definitions, which
 * DBVersionUpdater also turns into CREATE TABLE statements, so the DataSet and the database file
 * share one shape. The constructor gives each table an Int64 ID column, then adds each listed
 * column with the .NET type mapped from its SQL type word. Columns parses a definition string into
 * name/type pairs for both the constructor and CreateTableSql.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Robo2DB
{
	/// <summary>
	/// The program's database tables in memory. Every table has an "ID" key column plus the columns
	/// of <see cref="Schema"/>, which is also the schema DBVersionUpdater creates in the file.
	/// </summary>
	public class Roboocyte2DataSet : DataSet
	{
		/// <summary>Table name and its columns as SQL ("Name TYPE, ..."); types TEXT, INT, INTEGER, DOUBLE, BIT, DATETIME.</summary>
		internal static readonly KeyValuePair<string, string>[] Schema =
		{
			Table("Plates", "PlateID TEXT, PlateGuid TEXT, PlateDate DATETIME, Comment TEXT, R2Version TEXT, PlateType TEXT, PlateFileName TEXT"),
			Table("Wells", "PlateGuid TEXT, WellID INT, WellName TEXT"),
			Table("Sample", "PlateGuid TEXT, SampleID INT"),
			Table("SampleInfos", "PlateGuid TEXT, WellID INT, SampleID INT"),
			Table("PlateRecordings", "PlateGuid TEXT, PlateID TEXT, WellID INT, WellName TEXT, RecordingID INT, WellRecordingID INT, "
				+ "RecType TEXT, RecMode TEXT, RecTag TEXT, TimestampStart DATETIME, TimestampStop DATETIME, ScriptFileName TEXT, "
				+ "HWSampleRate INT, SampleRateUV INT, SampleRateUS INT, SampleRateUC INT, SampleRateIC INT, RelevantVoltage INT, "
				+ "IsIVCurve BIT, IVCurveID INT, IVRecordingIndex INT, IVProtocolName TEXT, DCOffsetUC INT, DCOffsetUV INT, "
				+ "Series INT, FirstLeakRecordingID INT"),
			Table("CorrectionROIs", "PlateGuid TEXT, PlateID TEXT, WellID INT, RecordingID INT, WellRecordingID INT, BaselineAverage INT"),
			Table("AnalysisROIs", "PlateGuid TEXT, PlateID TEXT, WellID INT, RecordingID INT, WellRecordingID INT, RoiIndex INT, "
				+ "ClampVoltage INT, Valve INT, GilsonSlot INT, GilsonTube INT, Minimum INT, Maximum INT, Average INT, "
				+ "PosMinimum INTEGER, PosMaximum INTEGER, Area DOUBLE"),
			Table("AppliedCompounds", CompoundColumns),
			Table("ROICompounds", CompoundColumns + ", RoiIndex INT"),
			Table("WellInfos", "PlateGuid TEXT, PlateID TEXT, WellID INT, Key TEXT, Value TEXT, Timestamp DATETIME"),
			Table("ValveLog", ""),
			Table("VersionHistory", "DBVersion TEXT, ProgramVersion TEXT, UpdateDate DATETIME"),
		};

		/// <summary>
		/// Shared by AppliedCompounds and ROICompounds, so one AppliedCompoundsTable object fills
		/// either table by property name; the extra RoiIndex of ROICompounds comes from the
		/// roiIndex argument of Robo2DBManager.Add.
		/// </summary>
		private const string CompoundColumns = "PlateGuid TEXT, PlateID TEXT, WellID INT, RecordingID INT, WellRecordingID INT, "
			+ "GilsonSlot INT, GilsonTube INT, RackName TEXT, Compound TEXT, Concentration DOUBLE, Unit TEXT, LiquidConfiguration TEXT";

		/// <summary>
		/// INT maps to Int32 and INTEGER to Int64 (PosMinimum, PosMaximum); a type word missing
		/// here makes the constructor throw KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<string, Type> SqlTypes = new Dictionary<string, Type>
		{
			{ "TEXT", typeof(string) }, { "INT", typeof(int) }, { "INTEGER", typeof(long) },
			{ "DOUBLE", typeof(double) }, { "BIT", typeof(bool) }, { "DATETIME", typeof(DateTime) },
		};

		private static KeyValuePair<string, string> Table(string name, string columns)
		{
			return new KeyValuePair<string, string>(name, columns);
		}

		/// <summary>Name and SQL type of each column of a schema entry (without ID).</summary>
		internal static IEnumerable<string[]> Columns(string columns)
		{
			// Empty entries are dropped, so "" (ValveLog) yields no columns and that table holds
			// only ID; "Concentration DOUBLE" becomes ["Concentration", "DOUBLE"], so names must
			// not contain spaces.
			foreach (string c in columns.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				yield return c.Trim().Split(' ');
		}

		public Roboocyte2DataSet()
		{
			foreach (var t in Schema)
			{
				DataTable table = Tables.Add(t.Key);
				// Int64 matches the key SQLite returns, which DBTableAdapter.Insert stores as long
				// and GetLatestDBVersionString casts back to long.
				table.Columns.Add("ID", typeof(long));
				foreach (string[] c in Columns(t.Value))
					table.Columns.Add(c[0], SqlTypes[c[1]]);
			}
		}
	}
}
