/*
 * Runs the Robo2DB layer against a real database file, following the calls MainForm and its parts
 * make. It builds the table adapters, updates the schema with DBVersionUpdater, then calls
 * InitDatabase to load the DataSet. Each test writes through Robo2DBManager and then opens the
 * file again, so every check is on data loaded from the file, not on the objects that wrote it.
 * Each test instance gets its own temporary folder with a zero-byte database file, which Dispose
 * deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PropRobo2Analyzer;
using Robo2DB;
using Robo2DB.Roboocyte2DataSetTableAdapters;
using RoboGUI;
using RoboDataReader;
using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;
using Xunit;

namespace Roboocyte2.Tests
{
	public class DatabaseTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own folder named by a
		/// fresh GUID.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "r2db" + Guid.NewGuid().ToString("N"));
		private readonly string dbFile;

		public DatabaseTests()
		{
			Directory.CreateDirectory(dir);
			dbFile = Path.Combine(dir, "Roboocyte2.accdb");
			// The file starts with zero bytes, and Open expects PerformDBUpdate to turn it into a
			// database.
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
			// The DataSet's tables get an adapter each, except ResultsTableAdapter, which is left
			// null.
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
			// The update table is built first, then applied to the file under program version
			// 2.1.0, which VersionHistory records.
			updater.CreateUpdateTableR2V2();
			Assert.True(updater.PerformDBUpdate(dbFile, dbMan, "2.1.0").Success);
			// InitDatabase runs after the update and fills the DataSet passed to NewManager. The
			// static Robo2DBManager.CurrentDatabase is expected to name this file afterwards.
			dbMan.InitDatabase(dbFile);
			return dbMan;
		}

		[Fact]
		public void StartUpdatesEmptyFileOnceAndLoadsIt()
		{
			// Opening twice runs the update twice; the single VersionHistory row shows the second
			// run adds nothing.
			Open(out _);
			Robo2DBManager dbMan = Open(out Roboocyte2DataSet ds);

			Assert.Single(ds.Tables["VersionHistory"].Rows);
			Assert.Equal("2.1.0", ds.Tables["VersionHistory"].Rows[0]["ProgramVersion"]);
			Assert.Equal("R2 V2.0", dbMan.GetLatestDBVersionString());
			Assert.Equal(dbFile, Robo2DBManager.CurrentDatabase);

			// Overwriting the file with text makes the next update fail, with the path in its
			// message.
			File.WriteAllText(dbFile, "This text file is not a database, it only looks like a file of that name.");
			DBVersionUpdater updater = new DBVersionUpdater();
			updater.CreateUpdateTableR2V2();
			DBUpdateResult result = updater.PerformDBUpdate(dbFile, dbMan, "2.1.0");
			Assert.False(result.Success);
			Assert.Contains(dbFile, result.Message);
		}
	
		/// <summary>A 2x3 plate with samples 1 and 2, sample 1 in well 0.</summary>
		private PlateSettings NewPlate()
		{
			string ini = Path.Combine(dir, "Plate.ini");
			// One INI section with 2 rows and 3 columns gives the 6 wells counted below.
			File.WriteAllText(ini, "[Test 2x3]\nNumRows=2\nNumCols=3\n");
			PlateSettings plate = new PlateSettings();
			Assert.True(plate.Config.ReadFromIni("Test 2x3", ini));
			plate.PlateInfo.PlateID = "P-7";
			plate.PlateInfo.PlateType = "Test 2x3";
			plate.PlateInfo.Comment = "first plate";
			plate.PlateInfo.guid = Guid.NewGuid();
			plate.PlateInfo.Date = new DateTime(2024, 5, 6, 7, 8, 9);
			// There are two samples, but only sample 1 is placed, in well 0, which gives one
			// SampleInfos row.
			plate.InitializeSampleList(2);
			plate.WellSampleInfos.WellSampleInfos[new WellSampleInfosKey(0, 1)] = new PropWellSampleInfo { WellID = 0, SampleID = 1 };
			return plate;
		}

		/// <summary>Plate loading as MainFormGUI.UpdateInjectionPlateDBInfo does it.</summary>
		private static RoboInjectPlateData AddPlate(Robo2DBManager dbMan, PlateSettings plate, out string guid, out string plateID, out bool added)
		{
			RoboInjectPlateData data = new RoboInjectPlateData();
			data.Load("P-7.rpf", plate);
			// The ID and GUID are taken from the loaded plate data with as, which gives null for a
			// value that is not a string.
			plateID = data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0]["PlateID"] as string;
			guid = data.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0]["PlateGUID"] as string;
			added = dbMan.AddPlateToDBIfNecessary(data, guid, plateID, "P-7.rpf", "2.1.0");
			return data;
		}

		[Fact]
		public void DbPlatesDialogFindsPlateFileOfListedPlate()
		{
			Robo2DBManager dbMan = Open(out _);
			PlateSettings plate = NewPlate();
			AddPlate(dbMan, plate, out _, out _, out _);
			string platesDir = Directory.CreateDirectory(Path.Combine(dir, "Plates")).FullName;
			// The plate file is saved under Plates with the extension PlateSettings uses, and the
			// dialog is expected to find it there.
			string file = Path.Combine(platesDir, "P-7." + PlateSettings.FileExtension);
			Assert.True(plate.SaveForRoboocyte2(file).IsOK());
			// Opening again loads a fresh DataSet that holds the plate added above.
			Open(out Roboocyte2DataSet ds);

			// dir/none is never created, so only platesDir holds the saved file.
			using (DlgDBPlates dlg = new DlgDBPlates(ds, dbFile, Path.Combine(dir, "none"), platesDir))
			{
				ListView list = Ui.Find<ListView>(dlg, "listViewDBPlates");
				Button load = Ui.Find<Button>(dlg, "buttonLoad");
				// The first action clicks Load before any plate is selected. The second checks
				// that the listed plate is P-7, selects it and clicks Load again.
				int boxes = Ui.ShowDialog(dlg,
					() => load.PerformClick(),
					() => { Assert.Equal("P-7", list.Items[0].Text); list.Items[0].Selected = true; load.PerformClick(); });
				Assert.Equal(1, boxes);
				Assert.Equal(DialogResult.OK, dlg.DialogResult);
				// SelectedPlate is expected to be the full path of the file saved above.
				Assert.Equal(file, dlg.SelectedPlate);
			}
		}

		[Fact]
		public void PlateGoesInOnceAndIsListed()
		{
			Robo2DBManager dbMan = Open(out _);
			PlateSettings plate = NewPlate();
			RoboInjectPlateData data = AddPlate(dbMan, plate, out string guid, out string plateID, out bool added);
			Assert.True(added);
			// Adding the same plate again is still expected to report true, yet the file keeps one
			// plate. The same GUID under ID P-8 reports false.
			AddPlate(dbMan, plate, out _, out _, out added);
			Assert.True(added);
			Assert.False(dbMan.AddPlateToDBIfNecessary(data, guid, "P-8", "P-8.rpf", "2.1.0"));

			Open(out Roboocyte2DataSet ds);
			DBPlateInfo info = Assert.Single(DBQueryHelper.GetPlateInfo(ds));
			Assert.Equal("P-7", info.PlateID);
			Assert.Equal(plate.PlateInfo.Date, info.PlateDate);
			Assert.Equal("first plate", info.Comment);
			Assert.Equal("2.1.0", info.R2Version);
			Assert.Equal(plate.PlateInfo.guid.ToString(), info.PlateGuid);
			// The file holds 6 wells from 2 x 3, 2 samples from InitializeSampleList(2), and one
			// SampleInfos row for sample 1 in well 0.
			Assert.Equal(6, ds.Tables["Wells"].Rows.Count);
			Assert.Equal(2, ds.Tables["Sample"].Rows.Count);
			DataRow s = Assert.Single(ds.Tables["SampleInfos"].Rows.Cast<DataRow>());
			Assert.Equal(guid, s["PlateGuid"]);
			Assert.Equal(1, s["SampleID"]);
		}

		[Fact]
		public void ResultsGoInAndReadBack()
		{
			Robo2DBManager dbMan = Open(out _);
			PlateSettings plate = NewPlate();
			AddPlate(dbMan, plate, out string guid, out string plateID, out _);

			// Recording 0 in well B2 (index 4): valve 2 and Gilson slot 1 tube 3 (0-based 1, 0, 2) tagged on ROIs 0 and 1.
			PropRecordingInfo rec = new PropRecordingInfo { WellID = 4, RecordingID = 0, RecType = enRecordingType.Normal, TimestampStart = new DateTime(2024, 5, 6, 10, 0, 0) };
			rec.LiquidHandlingInfos.Add(1, 0);
			rec.LiquidHandlingInfos.Add(3, -1);
			rec.LiquidHandlingInfos.AddGilsonTube(0, 2, 0);
			rec.ROIs.GetROIRecordingInfo().Valve = 1;
			rec.ROIs.GetAdditionalROIRecordingInfo(1).GilsonSlot = 0;
			rec.ROIs.GetAdditionalROIRecordingInfo(1).GilsonTube = 2;
			var valves = new ValveCompoundConfiguration { Name = "valves" };
			valves.Valves[1] = new ValveCompoundInfo { Compound = "ACh", Concentration = 10, Unit = ConcentrationUnit.mM };
			valves.Valves[3] = new ValveCompoundInfo { Compound = "Ringer", Concentration = 1, Unit = ConcentrationUnit.M };
			var gilson = new GilsonCompoundConfiguration { Name = "racks" };
			gilson.Slots[0] = new RackCompoundInfo("Rack A", 4);
			gilson.Slots[0].Tubes[2] = new ValveCompoundInfo { Compound = "5-HT", Concentration = 2, Unit = ConcentrationUnit.mM };
			AnalyzerResult result = new AnalyzerResult { BaselineAverage = -120 };
			result.Results.Add(new RoiResult { Minimum = -5000, Area = 1.5 });
			result.Results.Add(new RoiResult { Maximum = 300 });

			// As MainFormScriptControl.HandleRecordingFinished, HandleNewResult and OnScriptControl_EvtNewWellInfos.
			dbMan.AddPlateRecordingsInfoToDatabase(PlateRecordingsTable.CreatePlateRecordingsData(rec, new PropAmplifier(), plate));
			// Only ACh and 5-HT are expected back from these entries; valve 3's Ringer is
			// configured but not among them.
			foreach (AppliedCompoundsTable c in AppliedCompoundsTable.GetAppliedCompoundsEntries(rec, valves, gilson, guid, plateID))
				dbMan.AddAppliedCompoundsToDatabase(c);
			dbMan.AddCorrectionROIsInfoToDatabase(CorrectionROIsTable.CreateCorrectionROIsData(rec, result, plate));
			// Each result gives one AnalysisROIs row, then a ROICompounds row for each ROI with a
			// valid valve or Gilson tube, keyed by t.RoiIndex.
			for (int i = 0; i < result.GetNumResults(); i++)
			{
				AnalysisROIsTable t = AnalysisROIsTable.CreateAnalysisROIData(rec, result, plate, i);
				dbMan.AddAnalysisROIsInfoToDatabase(t);
				if (rec.ROIs.IsValidValve(i))
					dbMan.AddRoiCompoundInfoToDatabase(new AppliedCompoundsTable(rec, valves.GetConfigurationForValveNumber(t.Valve), LiquidHandlingInfos.INVALID_SLOT_ID,
						LiquidHandlingInfos.INVALID_TUBE_ID, null, guid, plateID, valves.Name), t.RoiIndex);
				if (rec.ROIs.IsValidGilsonTube(i))
					dbMan.AddRoiCompoundInfoToDatabase(new AppliedCompoundsTable(rec, null, t.GilsonSlot, t.GilsonTube, gilson[t.GilsonSlot], guid, plateID, gilson.Name), t.RoiIndex);
			}
			// Manual mode: an empty result, index 0.
			dbMan.AddAnalysisROIsInfoToDatabase(AnalysisROIsTable.CreateAnalysisROIData(rec, new AnalyzerResult(), plate, 0));
			dbMan.AddWellInfoToDatabase(new WellInfoTable { WellID = 4, PlateGuid = guid, PlateID = plateID, Key = "Oocyte", Value = "good", Timestamp = new DateTime(2024, 5, 6, 11, 0, 0) });

			Open(out Roboocyte2DataSet ds);
			DataRow r = Assert.Single(ds.Tables["PlateRecordings"].Rows.Cast<DataRow>());
			// RelevantVoltage comes back as int.MaxValue for a new PropAmplifier.
			Assert.Equal(new object[] { guid, "P-7", "B2", "Normal", new DateTime(2024, 5, 6, 10, 0, 0), int.MaxValue },
				new[] { r["PlateGuid"], r["PlateID"], r["WellName"], r["RecType"], r["TimestampStart"], r["RelevantVoltage"] });
			// GilsonTube is -1 for the valve entry, and 3, one above the 0-based tube 2, for the
			// rack entry.
			Assert.Equal(new[] { "ACh/-1/10", "5-HT/3/2" }, Rows(ds, "AppliedCompounds").Select(c => c["Compound"] + "/" + c["GilsonTube"] + "/" + c["Concentration"]));
			Assert.Equal(-120, Assert.Single(Rows(ds, "CorrectionROIs"))["BaselineAverage"]);
			DataRow[] rois = Rows(ds, "AnalysisROIs");
			// ROI 0 stores valve 2 and slot -1. ROI 1 stores slot 1 and tube 3, one above their
			// 0-based 0 and 2, and valve -1.
			Assert.Equal(new object[] { 0, 2, -1, -5000, 1.5 }, new[] { rois[0]["RoiIndex"], rois[0]["Valve"], rois[0]["GilsonSlot"], rois[0]["Minimum"], rois[0]["Area"] });
			Assert.Equal(new object[] { 1, -1, 1, 3, 300 }, new[] { rois[1]["RoiIndex"], rois[1]["Valve"], rois[1]["GilsonSlot"], rois[1]["GilsonTube"], rois[1]["Maximum"] });
			// The manual-mode row, third by ID, has no Minimum, so the column holds DBNull.
			Assert.Equal(DBNull.Value, rois[2]["Minimum"]);
			// LiquidConfiguration holds the Name of the configuration the compound came from.
			Assert.Equal(new[] { "0 ACh valves", "1 5-HT racks" }, Rows(ds, "ROICompounds").Select(c => c["RoiIndex"] + " " + c["Compound"] + " " + c["LiquidConfiguration"]));
			DataRow w = Assert.Single(Rows(ds, "WellInfos"));
			Assert.Equal(new object[] { 4, "Oocyte", "good", new DateTime(2024, 5, 6, 11, 0, 0) }, new[] { w["WellID"], w["Key"], w["Value"], w["Timestamp"] });
		}

		/// <summary>
		/// Rows are ordered by ID so tests can index them in that order; the unboxing cast needs ID
		/// to hold Int64 values.
		/// </summary>
		private static DataRow[] Rows(DataSet ds, string table)
		{
			return ds.Tables[table].Rows.Cast<DataRow>().OrderBy(r => (long)r["ID"]).ToArray();
		}
	}
}
