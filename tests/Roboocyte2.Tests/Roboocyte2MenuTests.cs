/*
 * Runs the main window through the first start, then clicks its menus and dialogs step by step as
 * a new user would. Afterwards it checks the files, the database and the user ini. Each test
 * starts from a fresh home folder. Each step acts on whichever form comes on top next, so the
 * order of steps must match the order in which the program opens its windows. File dialogs are
 * filled through private fields reached with Ui.Field.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Robo2DB;
using RoboGUI;
using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;
using Xunit;

namespace Roboocyte2.Tests
{
	/// <summary>
	/// Roboocyte2's menus as a new user clicks them after the first start.
	/// </summary>
	public class Roboocyte2MenuTests
	{
		/// <summary>
		/// Runs the main window after the first start's folder dialog (defaults taken); the only message box is the
		/// start's warning about the example scripts (they lie next to the program, not the test host).
		/// </summary>
		private static void Run(params Action<Form>[] steps)
		{
			// Fails the test if any message box other than the example-scripts warning appeared.
			var messages = Roboocyte2AppTests.RunFirstStart(steps);
			Assert.Equal(new[] { "Could not find example script files" }, messages);
		}

		public Roboocyte2MenuTests()
		{
			Roboocyte2AppTests.NewUser();
		}

		/// <summary>Types the file name into Mono's file dialog (the form on top) and accepts it.</summary>
		private static void ChooseFile(Form form, string file)
		{
			// The form on top keeps the FileDialog in a private field named owner. The dialog's
			// file name box and open/save button are then reached the same way.
			FileDialog dialog = Ui.Field<FileDialog>(form.GetType(), form, "owner");
			Ui.Field<ComboBox>(typeof(FileDialog), dialog, "fileNameComboBox").Text = file;
			Ui.Field<Button>(typeof(FileDialog), dialog, "openSaveButton").PerformClick();
		}

		private static string UserIni()
		{
			return File.ReadAllText(Roboocyte2AppTests.UserIniFile);
		}

		[Fact]
		public void NewPlateIsWrittenWellSelectionSavedOnCloseAndPlateLoadedFromFileAndDatabase()
		{
			// The plate folder that the first start sets up by default under the user's Roboocyte2
			// folder.
			string plate = Path.Combine(Roboocyte2AppTests.user, "Plates", "P1." + PlateSettings.FileExtension);
			// Reads the main window's private plateSettings to check the selection of well 0.
			Func<Form, PropWell> firstWell = main => Ui.Field<PlateSettings>(typeof(MainForm), main, "plateSettings").Wells.WellList[0];
			Action<Form, string> newPlateId = (dlg, id) => { ((DlgPlateInfo)dlg).textBoxPlateID.Text = id; Ui.Find<TextBox>(dlg, "textBoxComment").Text = "new"; Ui.Find<Button>(dlg, "btnOK").PerformClick(); };
			// p1 keeps P1's file text after the database load, so the end of the test can show
			// that the refused second P1 left the file unchanged.
			string p1 = null, p2 = Path.Combine(Path.GetDirectoryName(plate), "P2." + PlateSettings.FileExtension);
			var messages = Roboocyte2AppTests.RunFirstStart(
				main => Ui.Menu(main, "menuFileNewEmptyPlate"),
				Roboocyte2AppTests.NewPlate,
				main =>
				{
					// Creating the plate writes its file at once.
					Assert.True(File.Exists(plate));
					// A click on the first well's panel selects it for recording. Closing the
					// plate keeps that selection in the file, as the reload checks.
					Ui.MouseClick(Ui.Find<PlateControl>(main, "plateControl").Controls.OfType<WellControl>().First().WellPanel);
					Assert.True(firstWell(main).SelectedForRecording);
					Ui.Menu(main, "menuFileClosePlate");
					Assert.EndsWith(" - unknown", main.Text);
					// The empty plate view follows a resized window.
					main.Width -= 40;
					Ui.Menu(main, "menuFileLoadPlate");
				},
				open => ChooseFile(open, plate),
				main =>
				{
					Assert.EndsWith(" - P1", main.Text);
					Assert.True(firstWell(main).SelectedForRecording);
					Ui.Menu(main, "menuFileClosePlate");
					// P1 is also in the database, as the only plate listed there.
					Ui.Menu(main, "menuFileLoadPlateFromDatabase");
				},
				db =>
				{
					ListView list = Ui.Find<ListView>(db, "listViewDBPlates");
					Assert.Equal("P1", list.Items.Cast<ListViewItem>().Single().Text);
					list.Items[0].Selected = true;
					Ui.Find<Button>(db, "buttonLoad").PerformClick();
				},
				main => { Assert.EndsWith(" - P1", main.Text); p1 = File.ReadAllText(plate); Ui.Menu(main, "menuFileNewEmptyPlate"); },
				dlg => newPlateId(dlg, "P2"),
				main => Ui.Menu(main, "menuFileNewEmptyPlate"),
				// P1's file exists: refused, and the open plate P2 is saved into its own file on close.
				dlg => newPlateId(dlg, "P1"),
				main => { Ui.Menu(main, "menuFileClosePlate"); main.Close(); });
			// The last message is the refusal of a second P1. P1's file is untouched, and P2,
			// still open at that point, was saved to its own file on close.
			Assert.StartsWith("Plate file " + plate + " already exists", messages.Last());
			Assert.Equal(p1, File.ReadAllText(plate));
			Assert.Contains("<PlateID>P2</PlateID>", File.ReadAllText(p2));
		}

		[Fact]
		public void LoadedScriptIsShownAndSavedUnderAnotherName()
		{
			string script = Path.Combine(Roboocyte2AppTests.scripts, "Record.js"), copy = Path.Combine(Roboocyte2AppTests.scripts, "Copy.js");
			// Created ahead of the run, because the copy is made before the first start sets up
			// the user folders.
			Directory.CreateDirectory(Path.GetDirectoryName(script));
			File.Copy(ToolsTests.Shipped(Path.Combine("BRANELORExampleScripts", "RecordSelectedWells.js")), script);
			string shown = null;
			Run(
				main => Ui.Menu(main, "LoadScriptMenuItem"),
				open => ChooseFile(open, script),
				main =>
				{
					// Captures the shown file name and the editor text together, compared after
					// the run.
					shown = Ui.Find<TextBox>(main, "textBoxScriptFileName").Text + "|" + Ui.Find<Control>(main, "syntaxEditScript").Text;
					Ui.Menu(main, "SaveScriptAsMenuItem");
				},
				save => ChooseFile(save, copy),
				main => { Assert.Equal(copy, Ui.Find<TextBox>(main, "textBoxScriptFileName").Text); main.Close(); });
			Assert.Equal(script + "|" + File.ReadAllText(script), shown);
			Assert.Equal(File.ReadAllText(script), File.ReadAllText(copy));
		}

		[Fact]
		public void DirectoriesAndOptionsAreChangedAndSaved()
		{
			string plates = Path.Combine(Roboocyte2AppTests.user, "OtherPlates");
			Run(
				main => Ui.Menu(main, "menuSettingsDirectories"),
				dirs => { ((DlgSetDirectories)dirs).textBoxPlates.Text = plates; ((DlgSetDirectories)dirs).buttonOK.PerformClick(); },
				main => Ui.Menu(main, "menuSettingsOptions"),
				options =>
				{
					DlgOptions dlg = (DlgOptions)options;
					// Each value set on the options dialog is checked in the user ini after the
					// window closes.
					dlg.numericLiquidPosition.Value = 2500;
					dlg.numericOocytePosition.Value = 900;
					dlg.checkBoxGilsonUsed.Checked = true;
					// Fails if the Gilson check box is narrower than its text.
					Assert.True(dlg.checkBoxGilsonUsed.Width > TextRenderer.MeasureText(dlg.checkBoxGilsonUsed.Text, dlg.checkBoxGilsonUsed.Font).Width, "check box text cut");
					dlg.buttonOK.PerformClick();
				},
				main => main.Close());
			// The new plate folder exists after the directories dialog is accepted.
			Assert.True(Directory.Exists(plates));
			string ini = UserIni();
			foreach (string entry in new[] { "PathPlateFiles = " + plates, "ZAxisLiquidPosition = 2500", "ZAxisOocytePosition = 900", "GilsonUsed = True" })
				Assert.Contains(entry, ini);
		}

		[Fact]
		public void LiquidConfigurationIsChosenAndDatabaseSwitchedToANewOneAndBack()
		{
			string user = Roboocyte2AppTests.user, liquids = Path.Combine(user, "Liquids"), oldDb = Path.Combine(user, "Roboocyte2.accdb"), newDb = Path.Combine(user, "New.accdb");
			Directory.CreateDirectory(liquids);
			// Two valve configurations and one Gilson configuration are saved into the Liquids
			// folder before the run, for the selection dialog to list.
			var writer = new LiquidConfigurationManager<ValveCompoundConfiguration>("R2LiquidHandling", "1.0", ValveCompoundConfiguration.DefinedFileExtension) { CompoundConfigurationFilePath = liquids };
			writer.Save(new ValveCompoundConfiguration { Name = "Ringer" });
			writer.Save(new ValveCompoundConfiguration { Name = "KCl series" });
			new LiquidConfigurationManager<GilsonCompoundConfiguration>("R2LiquidHandling", "1.0", GilsonCompoundConfiguration.DefinedFileExtension) { CompoundConfigurationFilePath = liquids }.Save(new GilsonCompoundConfiguration { Name = "ACh" });
			Run(
				main => Ui.Menu(main, "menuToolsLiquidHandling"),
				select =>
				{
					ComboBox configs = Ui.Find<ComboBox>(select, "comboBoxLiquidConfigs");
					// The names are listed alphabetically, so index 1 is Ringer even though it was
					// saved first.
					Assert.Equal(new[] { "KCl series", "Ringer" }, configs.Items.Cast<string>());
					configs.SelectedIndex = 1;
					Ui.Find<Button>(select, "buttonOK").PerformClick();
				},
				main =>
				{
					Assert.Equal("Liquid config.: Ringer", Ui.Find<Label>(main, "labelLiquidInfo").Text);
					Ui.Menu(main, "menuSettingsOptions");
				},
				options => { ((DlgOptions)options).checkBoxGilsonUsed.Checked = true; ((DlgOptions)options).buttonOK.PerformClick(); },
				// Gilson in use, a valve configuration loaded and no Gilson one: none is preselected.
				main => Ui.Menu(main, "menuToolsLiquidHandling"),
				select =>
				{
					ComboBox configs = Ui.Find<ComboBox>(select, "comboBoxLiquidConfigs");
					// With the Gilson in use, only Gilson configurations are listed.
					Assert.Equal(new[] { "ACh" }, configs.Items.Cast<string>());
					Assert.Equal(-1, configs.SelectedIndex);
					Ui.Find<Button>(select, "buttonCancel").PerformClick();
				},
				main => Ui.Menu(main, "menuToolsDatabaseTool"),
				tool => { ((DlgDatabaseTool)tool).textBoxDatabase.Text = newDb; ((DlgDatabaseTool)tool).buttonNew.PerformClick(); },
				main =>
				{
					// buttonNew leaves the new database current and stores its path in the user
					// ini.
					Assert.Equal(newDb, Robo2DBManager.CurrentDatabase);
					Assert.Contains("DatabaseFile = " + newDb, UserIni());
					Ui.Menu(main, "menuToolsDatabaseTool");
				},
				tool => { ((DlgDatabaseTool)tool).textBoxDatabase.Text = oldDb; ((DlgDatabaseTool)tool).buttonSwitch.PerformClick(); },
				main => { Assert.Equal(oldDb, Robo2DBManager.CurrentDatabase); main.Close(); });
			// The new database file remains after switching back. The ini keeps the chosen liquid
			// configuration and the old database path.
			Assert.True(File.Exists(newDb));
			Assert.Contains("LiquidValveCompoundConfiguration = Ringer", UserIni());
			Assert.Contains("DatabaseFile = " + oldDb, UserIni());
		}

		[Fact]
		public void AboutShowsVersionsAndDiagnosticsAndExitSavesPlacementAndDisplays()
		{
			string about = null, diagnostics = null;
			Run(
				main =>
				{
					// Width 1000 and the Track Y max toggle are set here so that the exit can be
					// seen to store them.
					main.Width = 1000;
					Control display = Ui.Field<Control>(typeof(MainForm), main, "displayRecording");
					display.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(b => b.Text == "Track Y max").PerformClick();
					Ui.Menu(main, "aboutToolStripMenuItem");
				},
				dlg =>
				{
					// The About texts are joined into one string and compared after the run.
					about = Ui.Find<Label>(dlg, "labelSWVersion1").Text + "|" + Ui.Find<Label>(dlg, "labelDBVersionInfo").Text + "|" + string.Join(" ", Ui.Find<GroupBox>(dlg, "groupBoxHWInfo").Controls.OfType<Label>().Select(l => l.Text));
					Ui.Find<Button>(dlg, "buttonHWDiagnostics").PerformClick();
				},
				hw => { diagnostics = ((DlgHWDiagnostics)hw).textBoxDiagnostics.Text; hw.Close(); },
				dlg => dlg.Close(),
				main => Ui.Menu(main, "exitMenuItem"));
			Assert.Equal("Roboocyte2 Version 2.0.0.0|R2 V2.0|SIM0001 Serial Number: connected Status: USB: 1.0.0.0 Firmware: 1.0.0.0", about);
			Assert.StartsWith("Serial number: ", diagnostics);
			Assert.Contains("WindowWidth = 1000", UserIni());
			Assert.Contains("RecordingDisplayTrackYMax = True", UserIni());
		}
	}
}
