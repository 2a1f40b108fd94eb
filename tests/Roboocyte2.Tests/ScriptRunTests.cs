/*
 * Runs scripts end to end in the full Roboocyte2 main window against the simulated robot.
 * RunOnPlate builds the chain of UI steps for Roboocyte2AppTests.RunFirstStart: write and load the
 * script, create plate P1, click the chosen wells, run the test's action, close the window, then
 * the dialog handlers. Private MainForm members are reached by reflection through Call, Field and
 * Settings, and WaitForScript pumps messages until the form's progress flags clear. Results are
 * checked in the log control, the editor's line styles, files under the user's Plates folder and
 * the Access database read through Rows. The constructor resets the user, and xUnit builds a new
 * instance for each test, so every test starts clean.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using Robo2DataDisplay;
using Robo2DB.Roboocyte2DataSetTableAdapters;
using Robo2FileIO;
using RoboGUI;
using RoboPropDll;
using RoboScript;
using Roboocyte2Tools.LiquidSetup;
using YAXLib;
using Xunit;

namespace Roboocyte2.Tests
{
	/// <summary>
	/// Runs scripts on the simulated robot from Roboocyte2's main window, on a new plate with selected wells.
	/// </summary>
	public class ScriptRunTests
	{
		/// <summary>
		/// Paths shared with Roboocyte2AppTests: user holds Plates, Liquids and Roboocyte2.accdb,
		/// and scripts is the folder the scripts are written into.
		/// </summary>
		private static readonly string user = Roboocyte2AppTests.user, scripts = Roboocyte2AppTests.scripts;

		public ScriptRunTests()
		{
			Roboocyte2AppTests.NewUser();
		}

		/// <summary>
		/// Starts Roboocyte2 for a new user, writes the script into the script folder and loads it, opens a new
		/// plate "P1" with the given wells selected, then runs act on the main window and closes it; dialogs
		/// that act opens get the further steps. Returns the texts of the message boxes.
		/// </summary>
		private static List<string> RunOnPlate(string script, int[] wells, Action<Form> act, params Action<Form>[] dialogs)
		{
			// The steps run in array order: the script step, Roboocyte2AppTests.NewPlate for the
			// plate dialog, the well and action step, then each of the extra dialog handlers.
			return Roboocyte2AppTests.RunFirstStart(new Action<Form>[] {
				main =>
				{
					string file = Path.Combine(scripts, "Test.js");
					File.WriteAllText(file, script);
					Call(main, "LoadScript", file);
					Ui.Menu(main, "menuFileNewEmptyPlate");
				},
				Roboocyte2AppTests.NewPlate,
				main =>
				{
					PlateControl plateControl = Ui.Find<PlateControl>(main, "plateControl");
					foreach (int w in wells)
						Ui.MouseClick(Ui.All<WellControl>(plateControl).Single(c => c.Well.Index == w).Controls[0]);
					act(main);
					main.Close();
				} }.Concat(dialogs).ToArray());
		}

		/// <summary>
		/// Invokes a non-public MainForm instance method by name. An unknown name makes GetMethod
		/// return null, so Invoke throws; an exception inside the method comes back wrapped in
		/// TargetInvocationException.
		/// </summary>
		internal static object Call(Form main, string method, params object[] args)
		{
			return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, args);
		}

		/// <summary>
		/// Reads a private MainForm field by name through Ui.Field.
		/// </summary>
		private static T Field<T>(Form main, string name)
		{
			return Ui.Field<T>(typeof(MainForm), main, name);
		}

		private static ApplicationSettings Settings(Form main)
		{
			// Reads the non-public AppSettings property. The tests set values on the returned
			// settings and then call LoadLiquidConfig so the form loads the chosen configuration.
			return (ApplicationSettings)typeof(MainForm).GetProperty("AppSettings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
		}

		/// <summary>Pumps messages until the running script or batch has finished (at most 30 s), calling poll meanwhile.</summary>
		private static void WaitForScript(Form main, Action poll = null)
		{
			Ui.Pump(30000, () =>
			{
				// Waiting ends only when both flags are false, so a batch run is awaited as a
				// whole and not just its current script.
				if (!Field<bool>(main, "isScriptInProgress") && !Field<bool>(main, "batchTestInProgress"))
					return true;
				poll?.Invoke();
				return false;
			});
		}

		private static string Log(Form main)
		{
			// The run log is the text of the control named syntaxEditLog.
			return Ui.Find<Control>(main, "syntaxEditLog").Text;
		}

		[Fact]
		public void ExampleScriptRecordsSelectedWell()
		{
			string log = null;
			// Well index 13 is the one selected here, and its recording row carries the name B2.
			RunOnPlate(File.ReadAllText(ToolsTests.Shipped("BRANELORExampleScripts/RecordSelectedWells.js")), new[] { 13 }, main =>
			{
				Ui.Menu(main, "menuRoboocyteStart");
				WaitForScript(main);
				log = Log(main);
			});
			Assert.True(log.Contains("Script finished: OK"), log);
			// The shipped example records the selected well B2.
			Assert.Equal(new object[] { "B2" }, Rows("PlateRecordings").Select(r => r["WellName"]));
		}

		[Fact]
		public void RecordingScriptFillsPlotsRawFileAndDatabase()
		{
			// Two wells. The first is impaled with Impalement and the second with Impale. In each
			// well the script sets the baseline, analysis and drift ROIs plus one added ROI,
			// records 1.2 s with valve 3 open, logs the analysis values and stores well info 'B' +
			// i.
			string script = @"RecDisplay.SetMode(DISP_OVERLAY);
ControlDisplay.SetXAxis(0, 60);
for (var i = 0; i < Robo2.SelectedWells.Count; i++) {
	Robo2.MoveToWell(Robo2.SelectedWells[i]);
	Robo2.ZMoveToOocyte();
	Robo2.StartControlRecording();
	if (!(i == 0 ? Robo2.Impalement(5, 3, 3, 10, 0) : Robo2.Impale(5, 3, 10, 0)))
		Robo2.Log('not impaled');
	Robo2.StopControlRecording();
	Robo2.SetHoldingVoltage(-60);
	Robo2.SetBaselineROIMilliSec(0, 200);
	Robo2.SetAnalysisROIMilliSec(400, 800);
	Robo2.SetDriftCorrectionROIMilliSec(1000, 1100);
	var roi = Robo2.AddROI(0, 1);
	Robo2.SetROIMilliSec(roi, 400, 800);
	Robo2.StartRecording();
	Robo2.TransmitVoltage(-60);
	Robo2.TransmitCompoundValve(3);
	Robo2.TransmitCompoundValve(3, roi);
	Robo2.OpenValve(3);
	Robo2.WaitMilliSec(1200);
	Robo2.CloseAllValves();
	Robo2.StopRecording();
	Robo2.Log('MIN ' + Robo2.MINIMUM + ' AVG ' + Robo2.AVERAGE + ' ROI ' + [Robo2.MINIMUM, Robo2.POS_MINIMUM, Robo2.MAXIMUM, Robo2.POS_MAXIMUM]
		+ ' ROI1 ' + [Robo2.MINIMUM1, Robo2.POS_MINIMUM1, Robo2.MAXIMUM1, Robo2.POS_MAXIMUM1]);
	Robo2.RemoveROI();
	Robo2.SetWellInfo('Batch', 'B' + i);
	Robo2.ZMoveToLiquid();
}
";
			string log = null;
			HashSet<int> highlighted = new HashSet<int>();
			List<string> messages = RunOnPlate(script, new[] { 0, 1 }, main =>
			{
				// A valve configuration named Ringer is saved in the user's Liquids folder.
				// Valves[2] carries KCl, and the script applies valve 3, which the KCl rows in
				// AppliedCompounds bear out: the valve index here is one less than the valve
				// number.
				LiquidConfigurationManager<ValveCompoundConfiguration> valves = new LiquidConfigurationManager<ValveCompoundConfiguration>("Roboocyte2", "2", ValveCompoundConfiguration.DefinedFileExtension);
				valves.CompoundConfigurationFilePath = Path.Combine(user, "Liquids");
				ValveCompoundConfiguration ringer = new ValveCompoundConfiguration { Name = "Ringer" };
				ringer.Valves[2] = new ValveCompoundInfo { Compound = "KCl", Concentration = 2, Unit = ConcentrationUnit.mM };
				valves.Save(ringer);
				// Naming the configuration in the settings is not enough by itself;
				// LoadLiquidConfig makes the form load it before the run.
				Settings(main).LiquidValveCompoundConfiguration = "Ringer";
				Call(main, "LoadLiquidConfig");

				Ui.Menu(main, "toolStripButtonStart");
				QWhale.Editor.SyntaxEdit editor = Ui.Find<QWhale.Editor.SyntaxEdit>(main, "syntaxEditScript");
				// The union gathers every line that carried a style at any poll during the run.
				WaitForScript(main, () => highlighted.UnionWith(LineStyles(editor).Keys));
				log = Log(main);
				Assert.Equal(PanelIOCMode.enDisplayMode.Overlay, Field<PanelIOCModeRecording>(main, "displayRecording").DisplayMode);
				// In overlay mode each of the two wells leaves its own curve with more than 1000
				// points.
				Assert.Equal(2, Ui.Pane(Field<Control>(main, "displayRecording")).CurveList.Count(c => c.NPts > 1000));
				Assert.Contains(Ui.Pane(Field<Control>(main, "displayLongTerm")).CurveList, c => c.NPts > 100);
				Assert.True(Field<PlateSettings>(main, "plateSettings").Wells.WellList[1].Recorded);
			});
			Assert.True(log.Contains("Script finished: OK"), log);
			// The only message box is about the missing example script files; any other box would
			// make this list differ.
			Assert.Equal(new[] { "Could not find example script files" }, messages);
			// Line 21 (0-based 20) waits 1.2 s in each well.
			Assert.Contains(20, highlighted);
			Assert.Contains("MIN 0 AVG 0", log);
			// The added ROI equals the analysis ROI (400-800 ms): same values in the same units.
			Assert.Equal(2, Regex.Matches(log, @"ROI (-?\d+,[4-7]\d\d,-?\d+,[4-7]\d\d) ROI1 \1\b").Count);
			string plates = Path.Combine(user, "Plates");
			// The plate log keeps the script's source text.
			Assert.Contains("Robo2.SetWellInfo('Batch', 'B' + i);", File.ReadAllText(Path.Combine(plates, "P1.log")));
			Assert.Contains("<Recorded>true</Recorded>", File.ReadAllText(Path.Combine(plates, "P1.rpf")));
			string raw = Path.Combine(plates, "P1.r2raw");
			// The raw file's header names the plate, and the file text holds the first recording
			// as XML.
			Assert.Equal("P1", new RawDataReader().GetFileHeader(raw).PlateID);
			Assert.Contains("<RecordingID>1</RecordingID>", File.ReadAllText(raw));

			// Rows are read from the database file, so they show what the application saved: one
			// recording per well, with well IDs 0 and 1.
			Assert.Equal(new object[] { 0, 1 }, Rows("PlateRecordings").Select(r => r["WellID"]));
			Assert.Equal(2, Rows("CorrectionROIs").Count);
			// Four analysis ROIs, the analysis ROI and the added ROI in each of two wells, all
			// tied to valve 3.
			Assert.Equal(new object[] { 3, 3, 3, 3 }, Rows("AnalysisROIs").Select(r => r["Valve"]));
			Assert.Equal(new object[] { "KCl", "KCl" }, Rows("AppliedCompounds").Select(r => r["Compound"]));
			// RoiIndex runs 0, 1 in each well, which matches AddROI's ROI following the first one.
			Assert.Equal(new object[] { 0, 1, 0, 1 }, Rows("ROICompounds").Select(r => r["RoiIndex"]));
			// Well info values come from 'B' + i for i = 0 and 1.
			Assert.Equal(new object[] { "B0", "B1" }, Rows("WellInfos").Select(r => r["Value"]));
		}

		[Fact]
		public void StopEndsRunningScriptAndTurnsRobotOff()
		{
			string log = null;
			Position carrier = null;
			RunOnPlate("Robo2.MoveToWell(Robo2.SelectedWells[0]);\nRobo2.ZMoveToOocyte();\nRobo2.StartRecording();\nRobo2.Wait(20);\nRobo2.StopRecording();\nRobo2.Log('not reached');\n", new[] { 5 }, main =>
			{
				Ui.Menu(main, "toolStripButtonStart");
				QWhale.Editor.SyntaxEdit editor = Ui.Find<QWhale.Editor.SyntaxEdit>(main, "syntaxEditScript");
				bool stopped = false;
				WaitForScript(main, () =>
				{
					// Line style key 3 marks the fourth script line, the Wait call. The stopped
					// flag makes sure Stop is clicked only once.
					if (!stopped && LineStyles(editor).ContainsKey(3))
					{
						stopped = true;
						Ui.Menu(main, "toolStripButtonStop");
					}
				});
				log = Log(main);
				carrier = Field<RoboCtl.ControlR2>(main, "ctlR2").PlateCarrier.CurrentPosition;
			});
			Assert.Contains("Script aborted", log);
			Assert.DoesNotContain("not reached", log);
			// After the stop the plate carrier stands at 0,0.
			Assert.Equal(new[] { 0, 0 }, new[] { carrier.X, carrier.Y });
		}

		[Fact]
		public void RuntimeErrorMarksLineAndSyntaxErrorIsRefused()
		{
			string log = null;
			Dictionary<int, int> styles = null;
			// MoveToWell(200) on the third line fails at run time, so the log stops after 'moved'
			// and only style key 2 is left on the editor.
			List<string> messages = RunOnPlate("Robo2.MoveToWell(Robo2.SelectedWells[0]);\nRobo2.Log('moved');\nRobo2.MoveToWell(200);\nRobo2.Log('not reached');\n", new[] { 5 }, main =>
			{
				Ui.Menu(main, "menuRoboocyteStart");
				WaitForScript(main);
				log = Log(main);
				styles = new Dictionary<int, int>(LineStyles(Ui.Find<QWhale.Editor.SyntaxEdit>(main, "syntaxEditScript")));
				// The editor's text is replaced directly, and Start checks this text. It refuses
				// the broken script with a "Syntax error: " message box and leaves
				// isScriptInProgress false.
				Ui.Find<QWhale.Editor.SyntaxEdit>(main, "syntaxEditScript").Text = "Robo2.MoveToWell(;";
				Ui.Menu(main, "menuRoboocyteStart");
				Assert.False(Field<bool>(main, "isScriptInProgress"));
			});
			Assert.Contains("moved", log);
			Assert.Contains("Script aborted: Error: ", log);
			Assert.DoesNotContain("not reached", log);
			Assert.Equal(new[] { 2 }, styles.Keys);
			Assert.StartsWith("Syntax error: ", messages.Last());
		}

		[Fact]
		public void ParkAndHomeFromMenuAndToolbar()
		{
			List<string> positions = new List<string>();
			Roboocyte2AppTests.RunFirstStart(
				main =>
				{
					RoboCtl.ModulPlateCarrier carrier = Field<RoboCtl.ControlR2>(main, "ctlR2").PlateCarrier;
					// Park and home are each triggered once from the menu and once from the
					// toolbar, and the carrier position is read right after each click.
					foreach (string item in new[] { "menuRoboocyteMoveToParkingPosition", "menuRoboocyteMoveToHomePosition", "toolStripButtonMoveToParkPos", "toolStripButtonMoveToHomePos" })
					{
						Ui.Menu(main, item);
						positions.Add(carrier.CurrentPosition.X + "," + carrier.CurrentPosition.Y);
					}
					main.Close();
				});
			// The park position lies relative to the alignment position of the plate.
			Assert.Equal(new[] { "107000,10850", "0,0", "107000,10850", "0,0" }, positions);
		}

		[Fact]
		public void ScriptAsksForDialogVariables()
		{
			string log = null;
			// SetDialogVariable takes a name, a value and an optional unit. ShowDialog opens the
			// VariableDialog that the appended step handles, and its grid lists the variables in
			// the order they were set.
			RunOnPlate("Robo2.SetDialogVariable('REPEATS', 1);\nRobo2.SetDialogVariable('DELAY', '5', 'ms');\nRobo2.ShowDialog();\nRobo2.Log('REPEATS ' + REPEATS + ' DELAY ' + DELAY);\n", new int[0], main =>
			{
				Ui.Menu(main, "menuRoboocyteStart");
				WaitForScript(main);
				log = Log(main);
			},
			dialog =>
			{
				DataGridView grid = ((VariableDialog)dialog).gvVariables;
				Assert.Equal("DELAY|5|ms", string.Join("|", grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
				// Changing row 0 (REPEATS) in column 1 to "3" before OK is why the script logs
				// REPEATS 3. DELAY keeps 5, and the log shows it without its unit.
				grid.Rows[0].Cells[1].Value = "3";
				((Button)dialog.AcceptButton).PerformClick();
			});
			Assert.Contains("REPEATS 3 DELAY 5", log);
		}

		[Fact]
		public void IVProtocolWithLeakSubtractionAndGilsonCompound()
		{
			// The protocol has three 100-wait steps and standard leak subtraction with two sweeps
			// at -120 mV; ROI 0 is narrowed on the right to 300.
			VoltageStepProtocol protocol = new VoltageStepProtocol { ProtocolName = "IV1", SampleRate = 1000, PCoefficient = 10, ICoefficient = 10 };
			foreach (int v in new[] { -60, -20, -60 })
				protocol.VoltageSteps.Add(new VoltageStepProtocol.VoltageStep { Voltage = v, Wait = 100 });
			protocol.LeakSubtraction = new LeakSubtractionInfo { Enabled = true, HoldingVoltage = -120, LeakSweeps = 2, Type = enLeakType.Standard };
			protocol.ROIs[0].Right = 300;
			string log = null;
			List<string> messages = RunOnPlate(@"Robo2.MoveToWell(Robo2.SelectedWells[0]);
Robo2.ZMoveToOocyte();
Robo2.SetVoltageClamp();
Robo2.RecordIVProtocol('IV1');
Robo2.StartRecording();
Robo2.TransmitCompoundGilson(2, 5);
Gilson.MoveToTube(2, 5);
Robo2.WaitMilliSec(300);
Robo2.StopRecording();
Robo2.ZMoveToLiquid();
Robo2.WashCycleGilsonPortAll(0, 1, 1);
", new[] { 3 }, main =>
			{
				// The protocol is serialized with YAXLib into IV1.r2sf in the scripts folder,
				// where RecordIVProtocol('IV1') finds it by name.
				using (XmlWriter writer = XmlWriter.Create(Path.Combine(scripts, "IV1.r2sf")))
					new YAXSerializer(typeof(VoltageStepProtocol)).Serialize(protocol, writer);
				LiquidConfigurationManager<GilsonCompoundConfiguration> gilson = new LiquidConfigurationManager<GilsonCompoundConfiguration>("Roboocyte2", "2", GilsonCompoundConfiguration.DefinedFileExtension);
				gilson.CompoundConfigurationFilePath = Path.Combine(user, "Liquids");
				GilsonCompoundConfiguration ach = new GilsonCompoundConfiguration { Name = "ACh" };
				// Slots[1] with Tubes[4] is what the script addresses as slot 2, tube 5, matching
				// TransmitCompoundGilson(2, 5) and the "2|5" row checked below.
				ach.Slots[1] = new RackCompoundInfo("Code 20", 60);
				ach.Slots[1].Tubes[4] = new ValveCompoundInfo { Compound = "ACh", Concentration = 10, Unit = ConcentrationUnit.uM };
				gilson.Save(ach);
				ApplicationSettings settings = Settings(main);
				// GilsonUsed is switched on together with the configuration name, and
				// LoadLiquidConfig then loads both.
				settings.GilsonUsed = true;
				settings.GilsonCompoundConfiguration = "ACh";
				Call(main, "LoadLiquidConfig");

				Ui.Menu(main, "menuRoboocyteStart");
				WaitForScript(main);
				log = Log(main);
			});
			Assert.True(log.Contains("Script finished: OK"), log);
			Assert.Equal(new[] { "Could not find example script files" }, messages);
			// Two scaled leak sweeps, then the protocol sweep with leak subtraction, then the normal recording.
			Assert.Equal(new object[] { "LeakSubtractionOnly|IV1", "LeakSubtractionOnly|IV1", "LeakRecording|IV1", "Normal|" },
				Rows("PlateRecordings").Select(r => r["RecType"] + "|" + r["IVProtocolName"]));
			// The last analysis ROI belongs to the normal recording made with the Gilson compound.
			DataRow result = Rows("AnalysisROIs").Last();
			Assert.Equal("2|5", result["GilsonSlot"] + "|" + result["GilsonTube"]);
			Assert.Equal(new object[] { "ACh" }, Rows("AppliedCompounds").Select(r => r["Compound"]));
			Assert.Equal(new object[] { "ACh" }, Rows("ROICompounds").Select(r => r["Compound"]));
		}

		[Fact]
		public void ScriptRecordsIVProtocolOnSimulatedAmplifier()
		{
			string log = null, recordings = null;
			int[] results = null;
			RunOnPlate("Robo2.MoveToWell(Robo2.SelectedWells[0]);\nRobo2.ZMoveToOocyte();\nRobo2.SetVoltageClamp();\nRobo2.RecordIVProtocol('Old');\n", new[] { 0 }, main =>
			{
				// The protocol file is built from VoltageStepProtocolTests.Required, with every
				// "<Repeat>1" turned into "<Repeat>2" and every "<Enabled>False" into True.
				File.WriteAllText(Path.Combine(scripts, "Old.r2sf"), "<VoltageStepProtocol>" + VoltageStepProtocolTests.Required.Replace("<Repeat>1", "<Repeat>2").Replace("<Enabled>False", "<Enabled>True") + "</VoltageStepProtocol>");
				Ui.Menu(main, "menuRoboocyteStart");
				WaitForScript(main);
				log = Log(main);
				var ds = Field<Robo2DB.Roboocyte2DataSet>(main, "roboocyte2DataSet");
				// Reads the form's in-memory data set rather than the database file.
				recordings = string.Join(" ", ds.Tables["PlateRecordings"].Rows.Cast<DataRow>().Select(r => r["IVProtocolName"] + ":" + r["RecType"] + ":" + r["IVRecordingIndex"]));
				// Collects the RecordingID of each analysis row whose average is non-zero.
				results = ds.Tables["AnalysisROIs"].Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["Average"]) != 0).Select(r => Convert.ToInt32(r["RecordingID"])).ToArray();
			});
			Assert.Contains("Script finished: OK", log);
			// Each repeat is one table: four leak pulses, then the sweep (analysed in the protocol's ROI).
			string leak = string.Concat(Enumerable.Repeat("Old:LeakSubtractionOnly:{0} ", 4)) + "Old:LeakRecording:{0}";
			Assert.Equal(string.Format(leak, 0) + " " + string.Format(leak, 1), recordings);
			// Each repeat makes five recordings, four leak pulses and one sweep. With IDs counted
			// from 0 the sweeps are 4 and 9, and only those have a non-zero average.
			Assert.Equal(new[] { 4, 9 }, results);
		}

		[Fact]
		public void BatchTestRunsScriptsAndStops()
		{
			string tests = Path.Combine(scripts, "TestScripts");
			string plateLog = Path.Combine(user, "Plates", "P1.log");
			List<string> counts = new List<string>();
			List<string> messages = RunOnPlate("", new[] { 2 }, main =>
			{
				Directory.CreateDirectory(tests);
				foreach (string name in new[] { "A", "B", "C" })
					File.WriteAllText(Path.Combine(tests, name + ".js"), "Robo2.Log('ran " + name + "');\nRobo2.Wait(1);\nRobo2.Log('end " + name + "');\n");
				foreach (string stop in new[] { null, "batchStopAfterCurrentScriptToolStripMenuItem", "batchStopToolStripMenuItem" })
				{
					Ui.Menu(main, "batchTestToolStripMenuItem");
					WaitForScript(main, () =>
					{
						// Once the log shows that a script has started, the stop item is clicked
						// on every later poll.
						if (stop != null && Log(main).Contains("ran "))
							Ui.Menu(main, stop);
					});
					string text = File.ReadAllText(plateLog);
					// The counts are cumulative over the same plate log, as all/ends. A full run
					// gives 6/3, the stop after the current script adds one 'ran' and one 'end'
					// for 8/4, and the immediate stop adds only a 'ran' for 9/4.
					counts.Add(Regex.Matches(text, "\n(ran|end) ").Count + "/" + Regex.Matches(text, "\nend ").Count);
				}
				foreach (string name in new[] { "A", "B", "C" })
					File.WriteAllText(Path.Combine(tests, name + ".js"), "Robo2.Log(;");
				Ui.Menu(main, "batchTestToolStripMenuItem");
				string manual = Path.Combine(scripts, "Manual.js");
				File.WriteAllText(manual, "Robo2.Log('manual');\n");
				Call(main, "LoadScript", manual);
				Ui.Menu(main, "menuRoboocyteStart");
				WaitForScript(main);
			});
			// All three scripts; then only the running one, to its end; then the running one stopped at once.
			Assert.Equal(new[] { "6/3", "8/4", "9/4" }, counts);
			// A refused script ends the batch: the script run by hand afterwards runs alone.
			Assert.Single(messages, m => m.StartsWith("Syntax error: "));
			Assert.Contains("\nmanual", File.ReadAllText(plateLog));
		}

		[Fact]
		public void EditScriptSavesAndChecksWithoutRobot()
		{
			// Opens the script editor dialog, checks the script there without the robot moving,
			// and then compares the main window's script text with the saved edits.
			string checkLog = null, shown = null, carrier = null;
			Dictionary<int, int> styles = null;
			Roboocyte2AppTests.RunFirstStart(
				main =>
				{
					string file = Path.Combine(scripts, "Edit.js");
					File.WriteAllText(file, "Robo2.MoveToWell(3);\n");
					Call(main, "LoadScript", file);
					Ui.Menu(main, "editScriptToolStripMenuItem");
					shown = Ui.Find<QWhale.Editor.SyntaxEdit>(main, "syntaxEditScript").Text;
					RoboCtl.ModulPlateCarrier c = Field<RoboCtl.ControlR2>(main, "ctlR2").PlateCarrier;
					carrier = c.CurrentPosition.X + "," + c.CurrentPosition.Y;
					main.Close();
				},
				edit =>
				{
					DlgEditScript dlg = (DlgEditScript)edit;
					Assert.Equal("Robo2.MoveToWell(3);\n", dlg.syntaxEditScript.Text);
					dlg.syntaxEditScript.Text += "Robo2.Log('moved');\nRobo2.MoveToWell('Z99');\nRobo2.Log('not reached');";
					// Save comes before Check, so the main window shows the edited script after
					// OK.
					dlg.buttonSave.PerformClick();
					dlg.buttonCheck.PerformClick();
					// Waits up to 10 s for the check to report that it has finished.
					Ui.Pump(10000, () => dlg.textBoxLog.Text.Contains("Check finished"));
					checkLog = dlg.textBoxLog.Text;
					styles = new Dictionary<int, int>(LineStyles(dlg.syntaxEditScript));
					Ui.All<Button>(dlg).Single(b => b.Text == "OK").PerformClick();
				});
			Assert.True(checkLog.Contains("moved") && checkLog.Contains("Check finished: Error: ") && checkLog.Contains("(line 3)"), checkLog);
			Assert.DoesNotContain("not reached", checkLog);
			Assert.Equal(new[] { 2 }, styles.Keys);
			Assert.StartsWith("Robo2.MoveToWell(3);", shown);
			Assert.Contains("Robo2.MoveToWell('Z99');", shown);
			// The check never moved the carrier off 0,0.
			Assert.Equal("0,0", carrier);
		}

		/// <summary>The rows of a table of the user's database file.</summary>
		internal static List<DataRow> Rows(string table)
		{
			// The adapter type is found by naming convention, "<table>TableAdapter" in
			// DBTableAdapter's namespace. An unknown table name makes GetType return null, and
			// CreateInstance then throws.
			DBTableAdapter adapter = (DBTableAdapter)Activator.CreateInstance(typeof(DBTableAdapter).Assembly.GetType(typeof(DBTableAdapter).Namespace + "." + table + "TableAdapter"));
			// Points the adapter at the user's Access file, so rows show only what the application
			// has saved.
			adapter.ConnectionString = "Data Source=" + Path.Combine(user, "Roboocyte2.accdb");
			DataTable rows = new DataTable();
			adapter.Fill(rows);
			return rows.Rows.Cast<DataRow>().ToList();
		}

		private static Dictionary<int, int> LineStyles(QWhale.Editor.SyntaxEdit editor)
		{
			// Reads the editor's private LineStyle dictionary, keyed by 0-based line index.
			// Callers copy it when they need a snapshot taken at one moment.
			return Ui.Field<Dictionary<int, int>>(typeof(QWhale.Editor.LineStyles), editor.Source.LineStyles, "LineStyle");
		}
	}
}
