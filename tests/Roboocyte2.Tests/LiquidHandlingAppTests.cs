/*
 * Runs the liquid handling program from its Main through Ui.Run, which plays one scripted step on
 * each form that comes on top, and checks the message texts it returns and the files it leaves
 * behind. Each test works in its own temp folder, and XDG_CONFIG_HOME points the program at the
 * user ini that WriteRobo2Ini writes there. Dispose puts the variable back and deletes the folder.
 * The valve and Gilson tests then load the saved configurations back through
 * LiquidConfigurationManager, so saving and reading are checked together, while AutoFill drives
 * the concentration dialog on its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Roboocyte2.LiquidSetup;
using Roboocyte2Tools.LiquidSetup;
using Xunit;

namespace Roboocyte2.Tests
{
	/// <summary>R2LiquidHandling.exe run from its Main, with Roboocyte2's user ini in a temp config home.</summary>
	public class LiquidHandlingAppTests : IDisposable
	{
		/// <summary>
		/// A new GUID on each instance; xUnit creates one instance per test, so no two tests share
		/// a folder.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "LiquidHandlingAppTests_" + Guid.NewGuid().ToString("N"));
		private readonly string liquids;
		/// <summary>
		/// Field initializers run before the constructor body, so this reads the value from before
		/// the test; if it was unset it is null, and restoring null removes the variable again.
		/// </summary>
		private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

		public LiquidHandlingAppTests()
		{
			liquids = Path.Combine(dir, "Liquids");
			Directory.CreateDirectory(liquids);
			// Set before any run, so the program reads and writes its user ini under
			// dir/config/Roboocyte2 rather than the real one.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
			Directory.Delete(dir, true);
		}

		private void WriteRobo2Ini(string liquidPath, string liquidHandling)
		{
			string userDir = Path.Combine(dir, "config", "Roboocyte2");
			Directory.CreateDirectory(userDir);
			// liquidHandling may hold several key lines joined by \n, as in
			// "GilsonUsed=true\nGilsonType=...".
			File.WriteAllText(Path.Combine(userDir, "Roboocyte2.ini"), "[Path]\nPathLiquidFiles=" + liquidPath + "\n[LiquidHandling]\n" + liquidHandling + "\n");
		}

		private static List<string> RunProgram(params Action<Form>[] steps)
		{
			// The returned list holds the texts of the message boxes the run showed, in order; the
			// tests compare it whole.
			return Ui.Run(LiquidSetup.Program.Main, steps);
		}

		[Fact]
		public void MissingIniOrLiquidFolderIsNamedAndEnds()
		{
			Form shown = null;
			// Without Roboocyte2's default ini next to the program no user copy can be made.
			string shippedIni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Roboocyte2.ini");
			// The ini is put back in finally, so later tests find it even when the assertion
			// fails.
			File.Move(shippedIni, shippedIni + ".away");
			try
			{
				Assert.Equal(new[] { "Could not find Roboocyte2 ini file" }, RunProgram(f => { shown = f; f.Close(); }));
			}
			finally
			{
				File.Move(shippedIni + ".away", shippedIni);
			}
			string missing = Path.Combine(dir, "missing");
			WriteRobo2Ini(missing, "GilsonUsed=false");
			Assert.Equal(new[] { "Path to liquid file does not exist: " + missing }, RunProgram(f => { shown = f; f.Close(); }));
			// shown is still null after both runs, so neither missing file nor missing folder let
			// any form reach its step.
			Assert.Null(shown);
		}

		[Fact]
		public void ValveConfigurationIsSavedListedAgainAndFoundAsRoboocyte2ReadsIt()
		{
			WriteRobo2Ini(liquids, "GilsonUsed=false");
			string path = null;
			// Starts true, so the later assertion proves the Gilson button was read as disabled
			// while GilsonUsed=false.
			bool gilsonEnabled = true;
			List<string> listed = null;
			// First run: the start dialog opens the valve editor, three compounds get names, auto
			// fill sets the unit to uM and the configuration is saved.
			RunProgram(
				dlg =>
				{
					path = Ui.Find<TextBox>(dlg, "textBoxLiquidPath").Text;
					gilsonEnabled = Ui.Find<Button>(dlg, "buttonGilsonLiquids").Enabled;
					Ui.Click(Ui.Find<Button>(dlg, "buttonValveLiquids"));
				},
				main =>
				{
					Ui.Find<TextBox>(main, "textBoxName").Text = "Nicotinic series";
					DataGridView grid = Ui.Find<DataGridView>(main, "gridCompounds");
					grid.Rows[0].Cells["Compound"].Value = "ACh";
					grid.Rows[1].Cells["Compound"].Value = "Nicotine";
					grid.Rows[2].Cells["Compound"].Value = "Choline";
					Ui.Click(Ui.Find<Button>(main, "buttonAutoFill"));
				},
				autoFill =>
				{
					Ui.Find<ComboBox>(autoFill, "cb1").SelectedIndex = (int)ConcentrationUnit.uM;
					Ui.Click(Ui.Find<Button>(autoFill, "buttonOK"));
				},
				main => { Ui.Click(Ui.Find<Button>(main, "buttonSave")); main.Close(); });
			Assert.Equal(liquids, path);
			Assert.False(gilsonEnabled);

			// A second run of the program must list the configuration the first run saved.
			RunProgram(
				dlg => Ui.Click(Ui.Find<Button>(dlg, "buttonValveLiquids")),
				main => { listed = Ui.Find<ListBox>(main, "listConfigurations").Items.Cast<string>().ToList(); main.Close(); });
			Assert.Equal(new[] { "Nicotinic series" }, listed);

			// As Roboocyte2's Tools > Select Liquid Configuration reads them (MainForm.LoadLiquidConfigurations).
			var manager = new LiquidConfigurationManager<ValveCompoundConfiguration>("Roboocyte2", "2.0", ValveCompoundConfiguration.DefinedFileExtension);
			manager.CompoundConfigurationFilePath = liquids;
			manager.ScanBackingStoreForCompoundConfigurations(null);
			Assert.Equal(new[] { "Nicotinic series" }, manager.GetAllCompoundConfigurationNames());
			ValveCompoundConfiguration config = manager["Nicotinic series"];
			// Only the unit was changed in auto fill, so the three valves carry the 1-2-5 series:
			// 1, 2 and 5 uM.
			Assert.Equal(new[] { "ACh 1 uM", "Nicotine 2 uM", "Choline 5 uM" },
				Enumerable.Range(1, 3).Select(v => config.GetConfigurationForValveNumber(v)).Select(c => c.Compound + " " + c.Concentration + " " + c.Unit));
			// Only three compounds were named, so valve 4 has no configuration.
			Assert.Null(config.GetConfigurationForValveNumber(4));
		}

		[Fact]
		public void GilsonConfigurationIsSavedAndFoundAsRoboocyte2ReadsIt()
		{
			// A unique type name gives a Gilson_<type>.cfg beside the program that no other file
			// uses; it is copied from the GX-271 one and deleted in finally.
			string gilsonType = "Test" + Guid.NewGuid().ToString("N");
			string cfg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gilson_" + gilsonType + ".cfg");
			File.Copy(ToolsTests.Shipped("Gilson_GX-271.cfg"), cfg);
			WriteRobo2Ini(liquids, "GilsonUsed=true\nGilsonType=" + gilsonType);
			try
			{
				RunProgram(
					dlg => Ui.Click(Ui.Find<Button>(dlg, "buttonGilsonLiquids")),
					main =>
					{
						Ui.Find<TextBox>(main, "textBoxName").Text = "ACh racks";
						Ui.Find<DataGridView>(main, "gridRacks").Rows[0].Cells["Rack"].Value = "Code 20";
						DataGridView grid = Ui.Find<DataGridView>(main, "gridCompounds");
						// Each row is slot, tube, compound, concentration, unit; the assertions
						// below show tubes 1 and 3 of slot 1 filled and "µM" read back as "uM".
						grid.Rows.Add(1, 1, "ACh", 10M, "µM");
						grid.Rows.Add(1, 3, "Nicotine", 2M, "mM");
						Ui.Click(Ui.Find<Button>(main, "buttonSave"));
						main.Close();
					});
			}
			finally
			{
				File.Delete(cfg);
			}

			var manager = new LiquidConfigurationManager<GilsonCompoundConfiguration>("Roboocyte2", "2.0", GilsonCompoundConfiguration.DefinedFileExtension);
			manager.CompoundConfigurationFilePath = liquids;
			manager.ScanBackingStoreForCompoundConfigurations(null);
			GilsonCompoundConfiguration config = manager["ACh racks"];
			// Five slots are returned; only the first was named, the rest read "N/A".
			Assert.Equal(new[] { "Code 20", "N/A", "N/A", "N/A", "N/A" }, config.GetRackNames());
			Assert.Equal(3, config[1].NumberOfTubes);
			Assert.Equal("ACh 10 uM", config[1].Tubes[0].Compound + " " + config[1].Tubes[0].Concentration + " " + config[1].Tubes[0].Unit);
			// Tube 2 was left empty, yet NumberOfTubes is 3 because tube 3 is filled.
			Assert.Null(config[1].Tubes[1]);
			Assert.Equal("Nicotine 2 mM", config[1].Tubes[2].Compound + " " + config[1].Tubes[2].Concentration + " " + config[1].Tubes[2].Unit);
		}

		/// <summary>The dialog's series (1: 1-2-5, 2: 1-3) of the given length in the given unit, as generated on OK.</summary>
		private static string AutoFill(int series, int rows, int unit)
		{
			DlgAutoFillConcentration dlg = new DlgAutoFillConcentration(rows);
			Ui.ShowDialog(dlg, () =>
			{
				Ui.Find<RadioButton>(dlg, "radioConcSeries" + series).Checked = true;
				Ui.Find<ComboBox>(dlg, "cb" + series).SelectedIndex = unit;
				Ui.Click(Ui.Find<Button>(dlg, "buttonOK"));
			});
			Assert.Equal(series, dlg.GetSelectedSeries());
			// Each value is joined to its unit without a space, as "1" + "mM" gives "1mM".
			return string.Join(" ", dlg.ConcentrationSeries.Select(c => c.Item1 + c.Item2.ToString()));
		}

		[Fact]
		public void AutoFillGivesThe13SeriesAndZeroAbove10000M()
		{
			// Six rows of 1-3 in mM stay below 1000, so no value changes unit.
			Assert.Equal("1mM 3mM 10mM 30mM 100mM 300mM", AutoFill(2, 6, (int)ConcentrationUnit.mM));
			// 1-3 in M: the series stops at the 10000 M cap and is padded with zeros.
			Assert.Equal("1M 3M 10M 30M 100M 300M 1000M 3000M 10000M 0M 0M", AutoFill(2, 11, (int)ConcentrationUnit.M));
			// 1-2-5 in µM (uM): each value moves to the next unit when it reaches 1000.
			Assert.Equal("1uM 2uM 5uM 10uM 20uM 50uM 100uM 200uM 500uM 1mM 2mM 5mM 10mM", AutoFill(1, 13, (int)ConcentrationUnit.uM));
		}
	}
}
