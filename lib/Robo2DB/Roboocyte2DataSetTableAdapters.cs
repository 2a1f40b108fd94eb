/*
 * Each adapter ties one table name to a connection string: Robo2DBManager sets the string and
 * calls Fill to load the table, and calls Insert with a connection it opened, optionally inside a
 * transaction. The subclasses only fix the table name. TableAdapterManager holds one adapter per
 * table, and its Adapters array is the set and order InitDatabase fills.
 */
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;

namespace Robo2DB.Roboocyte2DataSetTableAdapters
{
	/// <summary>Reads and writes one table of the SQLite database file.</summary>
	public class DBTableAdapter
	{
		/// <summary>
		/// Used both as the SQL table name and as the DataSet table key, so it must equal a Schema
		/// key.
		/// </summary>
		public string TableName { get; private set; }

		/// <summary>Fill empties the table first when set.</summary>
		public bool ClearBeforeFill { get; set; }

		/// <summary>Connection string of the database file; set by Robo2DBManager.InitDatabase.</summary>
		public string ConnectionString { get; set; }

		protected DBTableAdapter(string tableName)
		{
			TableName = tableName;
			// True by default so that loading another file replaces the rows instead of adding
			// them to those of the previous file.
			ClearBeforeFill = true;
		}

		/// <summary>
		/// The caller owns and must dispose the returned connection; ConnectionString must be set
		/// before the first call.
		/// </summary>
		internal SqliteConnection Open()
		{
			SqliteConnection con = new SqliteConnection(ConnectionString);
			con.Open();
			return con;
		}

		/// <summary>Loads all rows of the file's table into the DataSet table.</summary>
		public int Fill(DataTable table)
		{
			using (SqliteConnection con = Open())
			using (SqliteDataAdapter da = new SqliteDataAdapter("SELECT * FROM [" + TableName + "]", con))
			{
				// When false, the file's rows are appended to those already in the table, since
				// the DataSet tables have no primary key to merge on.
				if (ClearBeforeFill)
					table.Clear();
				// Returns the number of rows loaded.
				return da.Fill(table);
			}
		}

		/// <summary>Inserts the row's values (all columns but ID) into the file, then adds the row with its new ID to its table.</summary>
		internal void Insert(DataRow row, SqliteConnection con)
		{
			// ID is left out so SQLite assigns the AUTOINCREMENT key.
			DataColumn[] cols = row.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "ID").ToArray();
			using (SqliteCommand cmd = con.CreateCommand())
			{
				// For Wells this gives "INSERT INTO [Wells] ([PlateGuid], [WellID], [WellName])
				// VALUES (@p0, @p1, @p2); SELECT last_insert_rowid();", so one call stores the row
				// and returns its new key.
				cmd.CommandText = "INSERT INTO [" + TableName + "] (" + string.Join(", ", cols.Select(c => "[" + c.ColumnName + "]"))
					+ ") VALUES (" + string.Join(", ", cols.Select((c, i) => "@p" + i)) + "); SELECT last_insert_rowid();";
				for (int i = 0; i < cols.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, row[cols[i]]);
				// DBNull values become SQL NULL; the scalar is cast to long to match the Int64 ID
				// column.
				row["ID"] = (long)cmd.ExecuteScalar();
			}
			// The row joins the DataSet only after the file insert succeeded, so a throwing insert
			// leaves the table unchanged.
			row.Table.Rows.Add(row);
			// Marks the row Unchanged, since it is already stored in the file.
			row.AcceptChanges();
		}
	}

	public class PlatesTableAdapter : DBTableAdapter { public PlatesTableAdapter() : base("Plates") { } }
	public class WellsTableAdapter : DBTableAdapter { public WellsTableAdapter() : base("Wells") { } }
	public class SampleTableAdapter : DBTableAdapter { public SampleTableAdapter() : base("Sample") { } }
	public class SampleInfosTableAdapter : DBTableAdapter { public SampleInfosTableAdapter() : base("SampleInfos") { } }
	public class PlateRecordingsTableAdapter : DBTableAdapter { public PlateRecordingsTableAdapter() : base("PlateRecordings") { } }
	public class CorrectionROIsTableAdapter : DBTableAdapter { public CorrectionROIsTableAdapter() : base("CorrectionROIs") { } }
	public class AnalysisROIsTableAdapter : DBTableAdapter { public AnalysisROIsTableAdapter() : base("AnalysisROIs") { } }
	public class AppliedCompoundsTableAdapter : DBTableAdapter { public AppliedCompoundsTableAdapter() : base("AppliedCompounds") { } }
	public class ROICompoundsTableAdapter : DBTableAdapter { public ROICompoundsTableAdapter() : base("ROICompounds") { } }
	public class WellInfosTableAdapter : DBTableAdapter { public WellInfosTableAdapter() : base("WellInfos") { } }
	public class ValveLogTableAdapter : DBTableAdapter { public ValveLogTableAdapter() : base("ValveLog") { } }
	public class VersionHistoryTableAdapter : DBTableAdapter { public VersionHistoryTableAdapter() : base("VersionHistory") { } }

	/// <summary>Results has no table in this database; the form sets this adapter to null.</summary>
	public class ResultsTableAdapter : DBTableAdapter { public ResultsTableAdapter() : base("Results") { } }

	/// <summary>Holds the form's table adapters.</summary>
	public class TableAdapterManager
	{
		public enum UpdateOrderOption { InsertUpdateDelete, UpdateInsertDelete }

		public UpdateOrderOption UpdateOrder { get; set; }
		public bool BackupDataSetBeforeUpdate { get; set; }

		public PlatesTableAdapter PlatesTableAdapter { get; set; }
		public WellsTableAdapter WellsTableAdapter { get; set; }
		public SampleTableAdapter SampleTableAdapter { get; set; }
		public SampleInfosTableAdapter SampleInfosTableAdapter { get; set; }
		public PlateRecordingsTableAdapter PlateRecordingsTableAdapter { get; set; }
		public CorrectionROIsTableAdapter CorrectionROIsTableAdapter { get; set; }
		public AnalysisROIsTableAdapter AnalysisROIsTableAdapter { get; set; }
		public AppliedCompoundsTableAdapter AppliedCompoundsTableAdapter { get; set; }
		public ROICompoundsTableAdapter ROICompoundsTableAdapter { get; set; }
		public WellInfosTableAdapter WellInfosTableAdapter { get; set; }
		public ValveLogTableAdapter ValveLogTableAdapter { get; set; }
		public VersionHistoryTableAdapter VersionHistoryTableAdapter { get; set; }
		public ResultsTableAdapter ResultsTableAdapter { get; set; }

		/// <summary>The adapters of the DataSet's tables.</summary>
		internal DBTableAdapter[] Adapters
		{
			get
			{
				// Same order as Schema; ResultsTableAdapter is left out because Results has no
				// table, and every listed adapter must be set or InitDatabase throws on it.
				return new DBTableAdapter[] { PlatesTableAdapter, WellsTableAdapter, SampleTableAdapter, SampleInfosTableAdapter,
					PlateRecordingsTableAdapter, CorrectionROIsTableAdapter, AnalysisROIsTableAdapter, AppliedCompoundsTableAdapter,
					ROICompoundsTableAdapter, WellInfosTableAdapter, ValveLogTableAdapter, VersionHistoryTableAdapter };
			}
		}
	}
}
