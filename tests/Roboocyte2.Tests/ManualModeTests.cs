using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nini.Config;
using RoboPropDll;
using Roboocyte2Tools.LiquidSetup;
using Xunit;

namespace Roboocyte2.Tests
{
	/// <summary>
	/// Tools → Manual Mode and Roboocyte → Alignment Wizard on the simulated robot, opened from the main window's menus.
	/// </summary>
	public class ManualModeTests
	{
		/// <summary>A new user, as for the start test.</summary>
		public ManualModeTests()
		{
			Roboocyte2AppTests.NewUser();
		}

		/// <summary>
		/// Starts Roboocyte2 (at the first start, without a user ini, the folders are accepted), clicks the menu item and runs the steps on the windows that
		/// come on top; returns the texts of the message boxes.
		/// </summary>
		private static List<string> InDialog(string menuItem, params Action<Form>[] steps)
		{
			List<Action<Form>> all = new List<Action<Form>> { main => Ui.Menu(main, menuItem) };
			all.AddRange(steps);
			all.Add(main => main.Close());
			List<string> messages = File.Exists(Roboocyte2AppTests.UserIniFile) ? Roboocyte2AppTests.RunRoboocyte2(all.ToArray()) : Roboocyte2AppTests.RunFirstStart(all.ToArray());
			// The example scripts lie next to the program, not next to the test host.
			messages.Remove("Could not find example script files");
			return messages;
		}

		private static string Text(Form dlg, string name)
		{
			return Ui.Find<Control>(dlg, name).Text;
		}

		private static void Click(Form dlg, string name)
		{
			Ui.Click(Ui.Find<Control>(dlg, name));
		}

		/// <summary>Presses and releases the left mouse button on a jog button.</summary>
		private static void Press(Form dlg, string name)
		{
			Ui.Press(Ui.Find<Control>(dlg, name));
		}

		[Fact]
		public void ManualModeJogsCarrierAndZAtBothSpeedsAndMovesToWellAndHeights()
		{
			List<string> shown = new List<string>();
			Action<Form, string> show = (dlg, names) => shown.Add(string.Join(" ", Array.ConvertAll(names.Split(' '), n => Text(dlg, n))));
			List<string> messages = InDialog("menuToolsManualMode", dlg =>
			{
				Click(dlg, "checkBoxCarrierAirCrushion");
				Click(dlg, "checkBoxCarrierMoveSlow");
				show(dlg, "labelCarrierPositionX labelCarrierPositionY");
				Press(dlg, "checkBoxCarrierMoveLeft");
				Press(dlg, "checkBoxCarrierMoveForth");
				show(dlg, "labelCarrierPositionX labelCarrierPositionY");
				Click(dlg, "checkBoxCarrierMoveFast");
				Press(dlg, "checkBoxCarrierMoveLeft");
				show(dlg, "labelCarrierPositionX labelCarrierPositionY");
				Ui.Find<ComboBox>(dlg, "comboBoxCarrierMoveToWell").SelectedItem = "B3";
				Click(dlg, "buttonCarrierMoveToWell");
				show(dlg, "labelCarrierPositionX labelCarrierPositionY");
				Click(dlg, "buttonZAxisLiquid");
				show(dlg, "labelZAxisPosition");
				Click(dlg, "buttonZAxisOocyte");
				show(dlg, "labelZAxisPosition");
				Click(dlg, "buttonZDown");
				show(dlg, "labelZAxisPosition");
				Click(dlg, "checkZAxisMoveSlow");
				Press(dlg, "checkBoxZAxisMoveDown");
				show(dlg, "labelZAxisPosition");
				Click(dlg, "checkZAxisMoveFast");
				Press(dlg, "checkBoxZAxisMoveUp");
				show(dlg, "labelZAxisPosition");
				Click(dlg, "buttonClose");
			});
			Assert.Equal(new string[0], messages);
			// Slow: one 30 µm step each; fast: to the table's end; well B3; liquid and oocyte heights; one 20 µm step
			// down at slow speed, up to the top at fast speed.
			Assert.Equal(new[] { "X = 0 µm Y = 0 µm", "X = 30 µm Y = 30 µm", "X = 150000 µm Y = 30 µm", "X = 42380 µm Y = 109760 µm",
				"Z = 28000 µm", "Z = 29200 µm", "Z = 29220 µm", "Z = 29240 µm", "Z = 0 µm" }, shown);
		}

		/// <summary>Image index of a pump or valve button: its LED (1 on, 0 off).</summary>
		private static int Led(Form dlg, string name)
		{
			return Ui.Find<Button>(dlg, name).ImageIndex;
		}

		[Fact]
		public void ManualModeSwitchesValvesPumpsAndGilson()
		{
			// A user whose settings choose the Gilson with a rack configuration "ACh racks" (slot 1: Code 20, 3 tubes).
			string user = Roboocyte2AppTests.user;
			string ini = File.ReadAllText(ToolsTests.Shipped("Roboocyte2.ini")).Replace("GilsonUsed=false", "GilsonUsed=true")
				.Replace("GilsonRackConfiguration=", "GilsonRackConfiguration=ACh racks");
			foreach (string dir in new[] { "Plate", "Script", "Liquid" })
			{
				Directory.CreateDirectory(Path.Combine(user, dir + "s"));
				ini = ini.Replace("Path" + dir + "Files=", "Path" + dir + "Files=" + Path.Combine(user, dir + "s"));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Roboocyte2AppTests.UserIniFile));
			File.WriteAllText(Roboocyte2AppTests.UserIniFile, ini);
			var liquids = new LiquidConfigurationManager<GilsonCompoundConfiguration>("Roboocyte2", "2.0", GilsonCompoundConfiguration.DefinedFileExtension);
			liquids.CompoundConfigurationFilePath = Path.Combine(user, "Liquids");
			GilsonCompoundConfiguration racks = new GilsonCompoundConfiguration { Name = "ACh racks" };
			racks.Slots[0] = new RackCompoundInfo("Code 20", 3);
			liquids.Save(racks);

			List<string> shown = new List<string>();
			List<string> messages = InDialog("menuToolsManualMode", dlg =>
			{
				Click(dlg, "buttonValve3");
				shown.Add("valve 3: " + Led(dlg, "buttonValve2") + Led(dlg, "buttonValve3") + Led(dlg, "buttonMValve3"));
				Click(dlg, "buttonMValve5");
				shown.Add("valve 5: " + Led(dlg, "buttonValve3") + Led(dlg, "buttonValve5") + Led(dlg, "buttonMValve5"));
				Click(dlg, "buttonValve5");
				shown.Add("closed: " + Led(dlg, "buttonValve5") + Led(dlg, "buttonMValve5"));

				Ui.Find<NumericUpDown>(dlg, "nudRoboflowWastePumpSpeed").Value = 1500;
				Click(dlg, "buttonRoboFlowWastePump");
				Click(dlg, "buttonRoboflowMPump2");
				shown.Add("pumps on: " + Led(dlg, "buttonRoboFlowWastePump") + Led(dlg, "buttonRoboflowMPump1") + Led(dlg, "buttonRoboFlowValvePump")
					+ " " + Ui.Find<NumericUpDown>(dlg, "nudRoboflowMWastePumpSpeed").Value);
				Click(dlg, "buttonRoboflowMPump1");
				Click(dlg, "buttonRoboFlowValvePump");
				shown.Add("pumps off: " + Led(dlg, "buttonRoboFlowWastePump") + Led(dlg, "buttonRoboFlowValvePump"));

				ComboBox slot = Ui.Find<ComboBox>(dlg, "comboBoxGilsonSlot");
				shown.Add(string.Join(",", slot.Items.Cast<object>()) + " " + slot.SelectedItem + " tubes " + Ui.Find<ComboBox>(dlg, "comboBoxGilsonTube").Items.Count);
				Ui.Find<ComboBox>(dlg, "comboBoxGilsonTube").SelectedIndex = 2;
				Click(dlg, "buttonGilsonTube");
				Click(dlg, "buttonGilsonTPort");
				Click(dlg, "buttonGilsonSolenoidValve1");
				shown.Add("solenoid on: " + Led(dlg, "buttonGilsonSolenoidValve1"));
				Click(dlg, "buttonGilsonSolenoidValve1");
				shown.Add("solenoid off: " + Led(dlg, "buttonGilsonSolenoidValve1"));
				Click(dlg, "buttonGilsonPeristalticPumpOnOff");
				shown.Add("gilson pump: " + Led(dlg, "buttonGilsonPeristalticPumpOnOff"));
				Click(dlg, "buttonClose");
			});
			Assert.Equal(new string[0], messages);
			Assert.Equal(new[] { "valve 3: 011", "valve 5: 011", "closed: 00", "pumps on: 111 1500", "pumps off: 00",
				"1: Code 20,2: N/A,3: N/A,4: N/A,5: N/A 1: Code 20 tubes 3", "solenoid on: 1", "solenoid off: 0", "gilson pump: 1" }, shown);
		}

		[Fact]
		public void ManualModeSetsClampGainsCrossTalkAndMeasuresResistance()
		{
			List<string> shown = new List<string>();
			List<string> messages = InDialog("menuToolsManualMode", dlg =>
			{
				RoboCtl.ControlR2 robot = Ui.Field<RoboCtl.ControlR2>(dlg.GetType(), dlg, "roboControl");
				int p, i;
				Ui.Find<NumericUpDown>(dlg, "nudClampVoltage").Value = -70;
				Click(dlg, "radioButtonVoltage");
				Ui.Find<NumericUpDown>(dlg, "nudPCoefficient").Value = 1200;
				Ui.Find<NumericUpDown>(dlg, "nudICoefficient").Value = 300;
				Ui.Find<NumericUpDown>(dlg, "nudCXCoefficient").Value = 8000;
				Click(dlg, "buttonSetVoltageClamp");
				robot.GetAmplifierCoefficients(out p, out i);
				shown.Add("voltage clamp " + robot.IsVoltageClamp() + " P " + p + " I " + i + " CX " + robot.GetAmplifierCrossTalkCompensationOffset());
				Click(dlg, "buttonMeasureResitance");
				shown.Add(Text(dlg, "textBoxResistance_I") + " " + Text(dlg, "textBoxResistance_U") + " voltage clamp " + robot.IsVoltageClamp());
				Ui.Find<CheckBox>(dlg, "checkBoxCCGenerator").Checked = true;
				Click(dlg, "buttonSetCxDefault");
				shown.Add("capacitance generator " + robot.GetCapacitanceGenerator());
				Click(dlg, "radioButtonCurrent");
				Ui.Find<NumericUpDown>(dlg, "nudClampCurrent").Value = 5;
				Click(dlg, "buttonSetCurrentClamp");
				shown.Add("voltage clamp " + robot.IsVoltageClamp());
				Click(dlg, "buttonClose");
			});
			Assert.Equal(new string[0], messages);
			Assert.Equal(new[] { "voltage clamp True P 1200 I 300 CX 8000", "475 kOhm 123 kOhm voltage clamp True", "capacitance generator True",
				"voltage clamp False" }, shown);
			Assert.Contains("CXOffset = 8000", File.ReadAllText(Roboocyte2AppTests.UserIniFile));
		}

		[Fact]
		public void AlignmentWizardJogsAndKeepsTheAlignmentPositionsForTheNextStart()
		{
			List<string> shown = new List<string>();
			Action<Form> align = wizard =>
			{
				Click(wizard, "buttonAlign1Next");
				shown.Add(Text(wizard, "labelCarrierPositionX") + " " + Text(wizard, "labelCarrierPositionY") + " " + Text(wizard, "labelZAxisPosition"));
				Click(wizard, "checkBoxCarrierMoveSlow");
				Press(wizard, "checkBoxCarrierMoveLeft");
				Click(wizard, "checkBoxZAxisMoveSlow");
				Press(wizard, "checkBoxZAxisMoveDown");
				Click(wizard, "checkBoxCarrierMoveFast");
				Press(wizard, "checkBoxCarrierMoveForth");
				Click(wizard, "checkBoxZAxisMoveFast");
				Press(wizard, "checkBoxZAxisMoveUp");
				Click(wizard, "checkBoxZAxisMoveSlow");
				Press(wizard, "checkBoxZAxisMoveDown");
				shown.Add(Text(wizard, "labelCarrierPositionX") + " " + Text(wizard, "labelCarrierPositionY") + " " + Text(wizard, "labelZAxisPosition"));
				Click(wizard, "buttonAlign2Next");
				// The resistance step's own box moves the electrode to the tube.
				Ui.Find<CheckBox>(wizard, "checkBoxAlign3ResistancePos").Checked = true;
				shown.Add(Text(wizard, "labelZAxisPosition"));
				Click(wizard, "buttonAlign3Next");
			};
			// The wizard needs a plate: a new empty plate first.
			Action<Form> wizardMenu = main => Ui.Menu(main, "menuRoboocyteAlignmentWizard");
			Assert.Equal(new string[0], InDialog("menuFileNewEmptyPlate", Roboocyte2AppTests.NewPlate, wizardMenu, align));
			// Alignment step: the coarse position from the shipped ini; after jogging (slow: 30 µm left and 20 µm down;
			// fast: forth to the table's end and up to 0; slow: 20 µm down) the positions set are kept in the user ini,
			// where the next start reads them (MainForm.InitRoboControl).
			Assert.Equal(new[] { "X = 10000 µm Y = 130000 µm Z = 22000 µm", "X = 10030 µm Y = 150000 µm Z = 20 µm", "Z = 600 µm" }, shown);
			PropRobo next = new PropRobo { IniFile = new IniConfigSource(Roboocyte2AppTests.UserIniFile) };
			next.ReadFromIni();
			Assert.Equal("10030 150000 20", next.PlateCarrier.AdjustmentPosition.X + " " + next.PlateCarrier.AdjustmentPosition.Y + " " + next.ZAxis.AdjustmentPosition);
		}

		/// <summary>Opens Manual Mode on a new plate "P1" and goes to well B2 (index 13) before the steps.</summary>
		private static List<string> OnPlateAtB2(params Action<Form>[] steps)
		{
			Action<Form> atB2 = dlg =>
			{
				Ui.Find<ComboBox>(dlg, "comboBoxGoToWell").SelectedItem = "B2";
				Click(dlg, "buttonGoToWell");
				steps[0](dlg);
			};
			return InDialog("menuFileNewEmptyPlate", new[] { Roboocyte2AppTests.NewPlate, m => Ui.Menu(m, "menuToolsManualMode"), atB2 }.Concat(steps.Skip(1)).ToArray());
		}

		/// <summary>The recording headers of the plate's raw data file, and the plate file's text.</summary>
		private static string[] Saved()
		{
			string plates = Path.Combine(Roboocyte2AppTests.user, "Plates");
			string raw = Path.Combine(plates, "P1.r2raw");
			Assert.Equal("P1", new Robo2FileIO.RawDataReader().GetFileHeader(raw).PlateID);
			return new[] { System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(raw), "<PropRecordingInfo").Count + " in raw file",
				System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(Path.Combine(plates, "P1.rpf")), "<WellID>13</WellID>").Count + " in plate" };
		}

		[Fact]
		public void ManualModeRecordsIntoPlotsRawFileAndDatabaseAndPlateIsSaved()
		{
			int points = 0;
			List<string> messages = OnPlateAtB2(dlg =>
			{
				Click(dlg, "buttonManualModeRecord");
				Ui.Find<CheckBox>(dlg, "buttonManualModeStart").Checked = true;
				Ui.Pump(1500, () => false);
				// DC offset is offered while data come in (the simulated amplifier has no offset to take).
				Click(dlg, "buttonDCOffset");
				Ui.Find<CheckBox>(dlg, "buttonManualModeStop").Checked = true;
				Ui.Pump(10000, () => !Ui.Find<CheckBox>(dlg, "buttonManualModeStart").Checked);
				points = Ui.Pane(Ui.Find<Control>(dlg, "panel2").Controls[0]).CurveList.Max(c => c.NPts);
				Click(dlg, "buttonClose");
			});
			Assert.Equal(new string[0], messages);
			Assert.True(points > 10, points.ToString());
			Assert.Equal(new[] { "1 in raw file", "1 in plate" }, Saved());
			Assert.Equal(new object[] { "B2 Mem" }, ScriptRunTests.Rows("PlateRecordings").Select(r => r["WellName"] + " " + r["RecType"]));
		}

		[Fact]
		public void ManualModeRunsLoadedIVProtocolAsRealTimeRecording()
		{
			string name = null;
			int points = 0;
			// The protocol lies in the script folder, which the first start keeps.
			Directory.CreateDirectory(Roboocyte2AppTests.scripts);
			File.WriteAllText(Path.Combine(Roboocyte2AppTests.scripts, "Old.r2sf"),
				"<VoltageStepProtocol>" + VoltageStepProtocolTests.Required.Replace("<Repeat>1", "<Repeat>2") + "</VoltageStepProtocol>");
			List<string> messages = OnPlateAtB2(dlg =>
			{
				Click(dlg, "buttonVoltageStepRecord");
				Click(dlg, "buttonLoadVoltageStepProtocol");
			}, load => ((DlgLoadVoltageStepProtocol)load).buttonOK.PerformClick(), dlg =>
			{
				name = Text(dlg, "lblProtocolName");
				Click(dlg, "buttonApplyVoltageStepProtocol");
				Ui.Pump(20000, () => Ui.Find<Button>(dlg, "buttonApplyVoltageStepProtocol").Enabled);
				points = Ui.Pane(Ui.Find<Control>(dlg, "panel3").Controls[0]).CurveList.Max(c => c.NPts);
				Click(dlg, "buttonClose");
			});
			Assert.Equal(new string[0], messages);
			Assert.Equal("Old", name);
			// Two repeats of a 100 ms step at 1 kHz: one real-time recording each, in the raw file and the plate.
			Assert.Equal(100, points);
			Assert.Equal(new[] { "2 in raw file", "2 in plate" }, Saved());
		}

		[Fact]
		public void ManualModeRestartsAcquisitionAfterIVProtocolOnTheWindowsThread()
		{
			bool restarted = false;
			Directory.CreateDirectory(Roboocyte2AppTests.scripts);
			File.WriteAllText(Path.Combine(Roboocyte2AppTests.scripts, "Old.r2sf"), "<VoltageStepProtocol>" + VoltageStepProtocolTests.Required + "</VoltageStepProtocol>");
			// As under a debugger: a control touched off its thread throws.
			Control.CheckForIllegalCrossThreadCalls = true;
			try
			{
				List<string> messages = OnPlateAtB2(dlg =>
				{
					Ui.Find<CheckBox>(dlg, "buttonManualModeStart").Checked = true;
					Ui.Pump(500, () => false);
					Click(dlg, "buttonLoadVoltageStepProtocol");
				}, load => ((DlgLoadVoltageStepProtocol)load).buttonOK.PerformClick(), dlg =>
				{
					RoboCtl.ControlR2 robot = Ui.Field<RoboCtl.ControlR2>(dlg.GetType(), dlg, "roboControl");
					Click(dlg, "buttonApplyVoltageStepProtocol");
					Ui.Pump(20000, () => !Ui.Field<bool>(dlg.GetType(), dlg, "voltageStepProtocolRunning") && robot.RecordingStarted);
					restarted = robot.RecordingStarted;
					Ui.Find<CheckBox>(dlg, "buttonManualModeStop").Checked = true;
					Ui.Pump(10000, () => !Ui.Find<CheckBox>(dlg, "buttonManualModeStart").Checked);
					Click(dlg, "buttonClose");
				});
				Assert.Equal(new string[0], messages);
			}
			finally
			{
				Control.CheckForIllegalCrossThreadCalls = false;
			}
			// The long-term acquisition that the protocol interrupted runs again.
			Assert.True(restarted);
		}
	}
}
