using System;
using System.Data;
using System.IO;
using Robo2DB;
using Robo2DB.Roboocyte2DataSetTableAdapters;
using Xunit;

namespace Roboocyte2.Tests
{
	public class DatabaseTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "r2db" + Guid.NewGuid().ToString("N"));
		private readonly string dbFile;

		public DatabaseTests()
		{
			Directory.CreateDirectory(dir);
			dbFile = Path.Combine(dir, "Roboocyte2.accdb");
			File.WriteAllBytes(dbFile, new byte[0]);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		/// <summary>The adapters and DataSet as MainForm's designer sets them up.</summary>
		private static Robo2DBManager NewManager(out Roboocyte2DataSet ds)
		{
			ds = new Roboocyte2DataSet();
			var mgr = new TableAdapterManager
			{
				PlatesTableAdapter = new PlatesTableAdapter(), WellsTableAdapter = new WellsTableAdapter(),
				SampleTableAdapter = new SampleTableAdapter(), SampleInfosTableAdapter = new SampleInfosTableAdapter(),
				PlateRecordingsTableAdapter = new PlateRecordingsTableAdapter(), CorrectionROIsTableAdapter = new CorrectionROIsTableAdapter(),
				AnalysisROIsTableAdapter = new AnalysisROIsTableAdapter(), AppliedCompoundsTableAdapter = new AppliedCompoundsTableAdapter(),
				ROICompoundsTableAdapter = new ROICompoundsTableAdapter(), WellInfosTableAdapter = new WellInfosTableAdapter(),
				ValveLogTableAdapter = new ValveLogTableAdapter(), VersionHistoryTableAdapter = new VersionHistoryTableAdapter(),
				ResultsTableAdapter = null
			};
			return new Robo2DBManager(mgr, ds);
		}

		/// <summary>Startup as MainForm.InitDatabase runs it.</summary>
		private Robo2DBManager Open(out Roboocyte2DataSet ds)
		{
			Robo2DBManager dbMan = NewManager(out ds);
			DBVersionUpdater updater = new DBVersionUpdater();
			updater.CreateUpdateTableR2V2();
			Assert.True(updater.PerformDBUpdate(dbFile, dbMan, "2.1.0").Success);
			dbMan.InitDatabase(dbFile);
			return dbMan;
		}

		[Fact]
		public void StartUpdatesEmptyFileOnceAndLoadsIt()
		{
			Open(out _);
			Robo2DBManager dbMan = Open(out Roboocyte2DataSet ds);

			Assert.Single(ds.Tables["VersionHistory"].Rows);
			Assert.Equal("2.1.0", ds.Tables["VersionHistory"].Rows[0]["ProgramVersion"]);
			Assert.Equal("R2 V2.0", dbMan.GetLatestDBVersionString());
			Assert.Equal(dbFile, Robo2DBManager.CurrentDatabase);

			File.WriteAllText(dbFile, "This text file is not a database, it only looks like a file of that name.");
			DBVersionUpdater updater = new DBVersionUpdater();
			updater.CreateUpdateTableR2V2();
			DBUpdateResult result = updater.PerformDBUpdate(dbFile, dbMan, "2.1.0");
			Assert.False(result.Success);
			Assert.Contains(dbFile, result.Message);
		}
	}
}
