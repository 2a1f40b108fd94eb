using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Robo2DB
{
	/// <summary>Outcome of DBVersionUpdater.PerformDBUpdate.</summary>
	public class DBUpdateResult
	{
		public bool Success { get; private set; }
		public string Message { get; private set; }

		public DBUpdateResult(bool success, string message)
		{
			Success = success;
			Message = message;
		}
	}

	/// <summary>
	/// Brings a database file to the current schema: each registered update creates its missing
	/// tables and is recorded in VersionHistory, so it runs once per file.
	/// </summary>
	public class DBVersionUpdater
	{
		private readonly List<KeyValuePair<string, string[]>> updates = new List<KeyValuePair<string, string[]>>();

		/// <summary>Registers the update to the R2 V2 schema: all tables of Roboocyte2DataSet.</summary>
		public void CreateUpdateTableR2V2()
		{
			updates.Add(new KeyValuePair<string, string[]>("R2 V2.0", Roboocyte2DataSet.Schema.Select(t => t.Key).ToArray()));
		}

		internal static string CreateTableSql(string table)
		{
			string columns = Roboocyte2DataSet.Schema.First(t => t.Key == table).Value;
			return "CREATE TABLE IF NOT EXISTS [" + table + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT"
				+ string.Concat(Roboocyte2DataSet.Columns(columns).Select(c => ", [" + c[0] + "] " + c[1])) + ")";
		}

		/// <summary>
		/// Applies the registered updates that VersionHistory does not list yet. A file that is not
		/// a database gives Success false. dbMan is not needed: the file is updated before it is loaded.
		/// </summary>
		public DBUpdateResult PerformDBUpdate(string dbFile, Robo2DBManager dbMan, string productVersion)
		{
			try
			{
				using (SqliteConnection con = new SqliteConnection(Robo2DBManager.ConnectionString(dbFile)))
				{
					con.Open();
					Execute(con, CreateTableSql("VersionHistory"));
					var done = new HashSet<string>();
					using (SqliteCommand cmd = new SqliteCommand("SELECT DBVersion FROM VersionHistory", con))
					using (SqliteDataReader r = cmd.ExecuteReader())
						while (r.Read())
							done.Add(r.GetString(0));

					int applied = 0;
					foreach (var update in updates.Where(u => !done.Contains(u.Key)))
					{
						using (SqliteTransaction tx = con.BeginTransaction())
						{
							foreach (string table in update.Value)
								Execute(con, CreateTableSql(table));
							using (SqliteCommand cmd = new SqliteCommand("INSERT INTO VersionHistory (DBVersion, ProgramVersion, UpdateDate) VALUES (@v, @p, @d)", con))
							{
								cmd.Parameters.AddWithValue("@v", update.Key);
								cmd.Parameters.AddWithValue("@p", productVersion);
								cmd.Parameters.AddWithValue("@d", DateTime.Now);
								cmd.ExecuteNonQuery();
							}
							tx.Commit();
						}
						applied++;
					}
					return new DBUpdateResult(true, applied + " database update(s) applied");
				}
			}
			catch (SqliteException exc)
			{
				return new DBUpdateResult(false, "Database update failed: " + exc.Message + "\nDatabase: " + dbFile);
			}
		}

		private static void Execute(SqliteConnection con, string sql)
		{
			using (SqliteCommand cmd = new SqliteCommand(sql, con))
				cmd.ExecuteNonQuery();
		}
	}
}
