using System;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;
using Robo2DB.Roboocyte2DataSetTableAdapters;
using RoboDataReader;

namespace Robo2DB
{
	/// <summary>
	/// Loads the database file into the DataSet and writes new rows to the file and the DataSet
	/// through the form's table adapters.
	/// </summary>
	public class Robo2DBManager
	{
		private readonly TableAdapterManager adapters;
		private readonly Roboocyte2DataSet dataSet;

		/// <summary>The database file loaded last by InitDatabase.</summary>
		public static string CurrentDatabase { get; private set; }

		public Robo2DBManager(TableAdapterManager mgr, Roboocyte2DataSet ds)
		{
			adapters = mgr;
			dataSet = ds;
		}

		internal static string ConnectionString(string dbFile)
		{
			return new SqliteConnectionStringBuilder { DataSource = dbFile }.ConnectionString;
		}

		/// <summary>Points the adapters at the file and fills all DataSet tables from it.</summary>
		public void InitDatabase(string dbFile)
		{
			foreach (DBTableAdapter a in adapters.Adapters)
			{
				a.ConnectionString = ConnectionString(dbFile);
				a.Fill(dataSet.Tables[a.TableName]);
			}
			CurrentDatabase = dbFile;
		}

		/// <summary>
		/// Adds the plate with its wells and samples unless its GUID is stored already. False if the
		/// GUID is stored under another plate ID.
		/// </summary>
		public bool AddPlateToDBIfNecessary(RoboInjectPlateData plate, string plateGuid, string plateID, string plateFileName, string productVersion)
		{
			DataRow old = dataSet.Tables["Plates"].Rows.Cast<DataRow>().FirstOrDefault(r => (r["PlateGuid"] as string) == plateGuid);
			if (old != null)
				return (old["PlateID"] as string) == plateID;

			DataRow info = plate.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0];
			using (SqliteConnection con = adapters.PlatesTableAdapter.Open())
			using (SqliteTransaction tx = con.BeginTransaction())
			{
				Add(adapters.PlatesTableAdapter, con, name =>
					name == "PlateGuid" ? plateGuid : name == "PlateID" ? plateID : name == "R2Version" ? productVersion
					: name == "PlateFileName" ? plateFileName : info.Table.Columns.Contains(name) ? info[name] : null);
				foreach (DBTableAdapter a in new DBTableAdapter[] { adapters.WellsTableAdapter, adapters.SampleTableAdapter, adapters.SampleInfosTableAdapter })
					foreach (DataRow src in plate.RoboInjectPlateDS.Tables[a.TableName].Rows)
						Add(a, con, name => name == "PlateGuid" ? plateGuid : src[name]);
				tx.Commit();
			}
			return true;
		}

		public void AddPlateRecordingsInfoToDatabase(PlateRecordingsTable row)
		{
			Add(adapters.PlateRecordingsTableAdapter, row);
		}

		public void AddCorrectionROIsInfoToDatabase(CorrectionROIsTable row)
		{
			Add(adapters.CorrectionROIsTableAdapter, row);
		}

		public void AddAnalysisROIsInfoToDatabase(AnalysisROIsTable row)
		{
			Add(adapters.AnalysisROIsTableAdapter, row);
		}

		public void AddAppliedCompoundsToDatabase(AppliedCompoundsTable row)
		{
			Add(adapters.AppliedCompoundsTableAdapter, row);
		}

		/// <summary>Links a compound to the analysis ROI roiIndex of its recording.</summary>
		public void AddRoiCompoundInfoToDatabase(AppliedCompoundsTable compound, int roiIndex)
		{
			Add(adapters.ROICompoundsTableAdapter, compound, roiIndex);
		}

		public void AddWellInfoToDatabase(WellInfoTable row)
		{
			Add(adapters.WellInfosTableAdapter, row);
		}

		/// <summary>The version of the last update recorded in VersionHistory, "" if none.</summary>
		public string GetLatestDBVersionString()
		{
			DataRow last = dataSet.Tables["VersionHistory"].Rows.Cast<DataRow>().OrderBy(r => (long)r["ID"]).LastOrDefault();
			return last == null ? "" : (string)last["DBVersion"];
		}

		/// <summary>Inserts one row; each column takes the holder's property of the same name (RoiIndex: roiIndex if given).</summary>
		private void Add(DBTableAdapter adapter, object holder, int? roiIndex = null)
		{
			using (SqliteConnection con = adapter.Open())
				Add(adapter, con, name => name == "RoiIndex" && roiIndex.HasValue ? roiIndex
					: holder.GetType().GetProperty(name)?.GetValue(holder));
		}

		private void Add(DBTableAdapter adapter, SqliteConnection con, Func<string, object> value)
		{
			DataTable table = dataSet.Tables[adapter.TableName];
			DataRow row = table.NewRow();
			foreach (DataColumn c in table.Columns)
				if (c.ColumnName != "ID")
					row[c] = value(c.ColumnName) ?? DBNull.Value;
			adapter.Insert(row, con);
		}
	}
}
