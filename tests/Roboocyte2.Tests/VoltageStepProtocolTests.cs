/*
 * Tests voltage-step (IV) protocols through their editor dialog, the manager that loads and lists
 * protocol files, the script editor's insert button, and the conversion of a protocol into
 * real-time tables. The editor tests drive DlgVoltageStepProtocol through Ui.ShowDialog. Its steps
 * run in order, and the count it returns is checked against the message boxes those steps provoke.
 * The loader tests write XML files by hand around the Required elements and check the manager's
 * result tuples. The table test builds a protocol in code and compares each table's entries,
 * rendered as microvolt values, "w" for waits and command names otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Robo2DataDisplay;
using RoboPropDll;
using Xunit;
using ZedGraph;

namespace Roboocyte2.Tests
{
	/// <summary>
	/// Voltage-step (IV) protocols: the editor saves and loads them, and they become real-time tables.
	/// </summary>
	public class VoltageStepProtocolTests
	{
		/// <summary>
		/// The amplifier's sample rates, passed to each editor; the last one is picked so that the
		/// load check compares a rate set by the test.
		/// </summary>
		private static readonly List<int> rates = PropAmplifier.GetListOfAvailableSampleRates();

		/// <summary>The elements a protocol file of the first version holds (no optional ones).</summary>
		internal const string Required = "<FileVersion>1</FileVersion><ProtocolName>Old</ProtocolName><Date>2020-01-02T00:00:00</Date>"
			+ "<VoltageSteps Count=\"1\"><VoltageStepInfoItem><Voltage>-60</Voltage><Wait>100</Wait><Increment>0</Increment><RelevantVoltage>False</RelevantVoltage><Valid>True</Valid></VoltageStepInfoItem></VoltageSteps>"
			+ "<Repeat>1</Repeat><LeakSubtraction><Enabled>False</Enabled><HoldingVoltage>0</HoldingVoltage><LeakSweeps>4</LeakSweeps><Type>Standard</Type></LeakSubtraction>"
			+ "<PCoefficient>1</PCoefficient><ICoefficient>2</ICoefficient><SampleRate>1000</SampleRate><ROIs Count=\"1\"><ROI><Left>10</Left><Right>90</Right></ROI></ROIs>";

		private static T Get<T>(Form dlg, string name) where T : Control => Ui.Find<T>(dlg, name);

		/// <summary>Types text into a grid cell as the user does.</summary>
		private static void Type(DataGridView grid, int col, int row, string text)
		{
			// Making the cell current and calling BeginEdit(true) puts an editing control in
			// place. Setting its Text and calling EndEdit then commits through the grid's own
			// validation, so refused input behaves as typed input would.
			grid.CurrentCell = grid[col, row];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.EndEdit();
		}

		private static string NewFolder()
		{
			// A GUID-named folder per call, so no other protocol file shows up in LoadIVProtocols
			// or in the file count.
			string dir = Path.Combine(Path.GetTempPath(), "vsp" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Raises what a click on a grid cell's content raises.</summary>
		private static void ClickContent(DataGridView grid, int col, int row)
		{
			// OnCellContentClick is protected, so reflection calls it with the cell's event args;
			// this raises CellContentClick without mouse coordinates.
			typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(col, row) });
		}

		[Fact]
		public void EditorSavesNewProtocolLoadsItBackAndAsksToSaveChanges()
		{
			string dir = NewFolder();
			string file = Path.Combine(dir, "IV test.r2sf");
			var dlg = new DlgVoltageStepProtocol(dir, "1.2.3", rates, false);
			int boxes = Ui.ShowDialog(dlg, () =>
			{
				DataGridView grid = Get<DataGridView>(dlg, "dataGridViewSteps");
				// Text in a cell is refused with a message, and the next value is taken.
				Type(grid, 1, 0, "abc");
				// Row 0 is the voltage, row 1 the wait, row 2 the increment and row 3 the relevant
				// mark; columns 1 to 3 become steps -80/1000, -20/2000/+10 and -80/500.
				Type(grid, 1, 0, "-80");
				Type(grid, 1, 1, "1000");
				Type(grid, 2, 0, "-20");
				Type(grid, 2, 1, "2000");
				Type(grid, 2, 2, "10");
				Type(grid, 3, 0, "-80");
				Type(grid, 3, 1, "500");
				// A step filled in a column that is then removed is gone; only the last step marked is relevant.
				Get<Button>(dlg, "buttonAddColumn").PerformClick();
				Type(grid, 4, 0, "-40");
				Type(grid, 4, 1, "300");
				Get<Button>(dlg, "buttonRemoveColumn").PerformClick();
				// Row 3 of columns 1 and 2 is clicked; the loaded steps later show only column 2
				// as relevant.
				ClickContent(grid, 1, 3);
				ClickContent(grid, 2, 3);
				Get<NumericUpDown>(dlg, "numericUpDownRepeat").Value = 3;
				Get<TextBox>(dlg, "textBoxProtocolName").Text = "IV test";
				Get<CheckBox>(dlg, "checkBoxLeakSubtraction").Checked = true;
				Get<ComboBox>(dlg, "comboBoxLeakSweeps").SelectedItem = 2;
				Get<ComboBox>(dlg, "comboBoxLeakType").SelectedItem = "Alternating";
				Get<NumericUpDown>(dlg, "numericUpDownLeakHolding").Value = -90;
				Get<ComboBox>(dlg, "comboBoxSampleRate").SelectedItem = rates.Last();
				Get<NumericUpDown>(dlg, "nudWaitTimeBetweenSweeps").Value = 5;
				Get<NumericUpDown>(dlg, "nudPotentialForWaitTime").Value = -70;
			}, () =>
			{
				// The outline: one trace per repeat, step 2 raised by its increment each time; step 2's middle half is the ROI.
				ZedGraphControl zg = Get<Panel>(dlg, "panelPlotSteps").Controls.OfType<PanelIOCSimple>().Single().Controls.OfType<ZedGraphControl>().Single();
				// Each of the three repeats raises step 2 by 10 mV: -20, -10, 0.
				Assert.Equal(new[] { -20.0, -10, 0 }, zg.GraphPane.CurveList.Select(c => c.Points[4].Y));
				// Step edges at cumulative times: step 1 ends at 1000 ms, step 2 at 1000 + 2000 =
				// 3000 ms, step 3 at 3000 + 500 = 3500 ms.
				Assert.Equal(new[] { 0.0, 0, 1000, 1000, 1000, 3000, 3000, 3000, 3500 }, Enumerable.Range(0, 9).Select(i => zg.GraphPane.CurveList[0].Points[i].X));
				// Step 2 spans 1000 to 3000, so its middle half is 1500 to 2500; the baseline is
				// step 1's middle half, 250 to 750.
				Assert.Equal(new decimal[] { 1500, 2500, 250, 750 }, new[] { "nudRoiLeft", "nudRoiRight", "nudBaselineRoiLeft", "nudBaselineRoiRight" }.Select(n => Get<NumericUpDown>(dlg, n).Value));
				// Dragging from 2500 to 2800 moves the ROI's right edge. The pixel-to-time mapping
				// is not exact, so a range is checked and the value is then set to exactly 2800.
				Ui.Drag(zg, 2500, 2800);
				Assert.InRange(Get<NumericUpDown>(dlg, "nudRoiRight").Value, 2780, 2820);
				Get<NumericUpDown>(dlg, "nudRoiRight").Value = 2800;
			}, () =>
			{
				// Save writes "IV test.r2sf", named after the protocol; the one message box
				// counted is the refused "abc".
				Get<Button>(dlg, "buttonSave").PerformClick();
				Get<Button>(dlg, "buttonCancel").PerformClick();
			});
			Assert.Equal(1, boxes);
			Assert.False(dlg.Visible);
			// Item1 lists (protocol name, file path) pairs found in the folder.
			var found = VoltageStepProtocolManager.LoadIVProtocols(dir);
			Assert.Equal(Tuple.Create("IV test", file), found.Item1.Single());

			dlg = new DlgVoltageStepProtocol(dir, "1.2.3", rates, false);
			boxes = Ui.ShowDialog(dlg, () =>
			{
				Get<Button>(dlg, "buttonLoad").PerformClick();
				VoltageStepProtocol p = dlg.Protocol;
				// The version comes from the constructor, and ROI right is the 2800 set after the
				// drag; every edited field survives the round trip.
				Assert.Equal("IV test|1.2.3|3|2|Alternating|-90|True|" + rates.Last() + "|1500|2800|250|750|5|-70",
					string.Join("|", p.ProtocolName, p.ProductVersion, p.Repeat, p.LeakSubtraction.LeakSweeps, p.LeakSubtraction.Type, p.LeakSubtraction.HoldingVoltage, p.LeakSubtraction.Enabled,
						p.SampleRate, p.ROIs.Single().Left, p.ROIs[0].Right, p.BaselineROI.Left, p.BaselineROI.Right, p.WaitTimeBetweenSweeps, p.PotentialForWaitTime));
				Assert.Equal("-80,1000,0,False|-20,2000,10,True|-80,500,0,False", string.Join("|", p.VoltageSteps.Select(v => v.Voltage + "," + v.Wait + "," + v.Increment + "," + v.RelevantVoltage)));
				DataGridView grid = Get<DataGridView>(dlg, "dataGridViewSteps");
				// Column 2 of the grid is rebuilt from the loaded step -20/2000/+10, marked
				// relevant.
				Assert.Equal("-20 2000 10 True", string.Join(" ", Enumerable.Range(0, 4).Select(r => grid[2, r].Value)));
				Assert.Equal(new object[] { "IV test", 2, "Alternating", -90m, true, rates.Last(), 1500m, 2800m, 250m, 750m, 5m, -70m }, new object[] {
					Get<TextBox>(dlg, "textBoxProtocolName").Text, Get<ComboBox>(dlg, "comboBoxLeakSweeps").SelectedItem, Get<ComboBox>(dlg, "comboBoxLeakType").SelectedItem,
					Get<NumericUpDown>(dlg, "numericUpDownLeakHolding").Value, Get<CheckBox>(dlg, "checkBoxLeakSubtraction").Checked, Get<ComboBox>(dlg, "comboBoxSampleRate").SelectedItem,
					Get<NumericUpDown>(dlg, "nudRoiLeft").Value, Get<NumericUpDown>(dlg, "nudRoiRight").Value, Get<NumericUpDown>(dlg, "nudBaselineRoiLeft").Value,
					Get<NumericUpDown>(dlg, "nudBaselineRoiRight").Value, Get<NumericUpDown>(dlg, "nudWaitTimeBetweenSweeps").Value, Get<NumericUpDown>(dlg, "nudPotentialForWaitTime").Value });
				// Changing the name makes the protocol differ from the file, so Cancel asks to
				// save.
				Get<TextBox>(dlg, "textBoxProtocolName").Text = "IV changed";
			}, () => Get<Button>(dlg, "buttonCancel").PerformClick());
			// The changed protocol asks to be saved (answered No).
			Assert.Equal(1, boxes);
			Assert.False(dlg.Visible);
			// Answering No writes nothing: only the first file remains.
			Assert.Single(Directory.GetFiles(dir));
		}

		[Fact]
		public void LoaderFillsMissingOptionalElementsAndRefusesBrokenFiles()
		{
			string dir = NewFolder();
			string Write(string name, string xml)
			{
				string f = Path.Combine(dir, name + ".r2sf");
				// Wraps the elements in the root element and writes them as a .r2sf file.
				File.WriteAllText(f, "<VoltageStepProtocol>" + xml + "</VoltageStepProtocol>");
				return f;
			}
			VoltageStepProtocol p = null;
			// A file of the first version lacks the four optional elements (four warnings), a later one two of them.
			foreach (string xml in new[] { Required, Required + "<WaitTimeBetweenSweeps>3</WaitTimeBetweenSweeps><PotentialForWaitTime>-50</PotentialForWaitTime>" })
			{
				// Both load with "OK". The missing baseline ROI comes back as 0 to 0, and
				// ProductVersion takes the "2.0" passed in.
				Assert.Equal(Tuple.Create(true, "OK"), VoltageStepProtocolManager.LoadFromFile(Write("old", xml), "2.0", out p));
				Assert.Equal("2.0|0|0|Old|-60|10", string.Join("|", p.ProductVersion, p.BaselineROI.Left, p.BaselineROI.Right, p.ProtocolName, p.VoltageSteps.Single().Voltage, p.ROIs.Single().Left));
			}
			// p is from the second file, whose WaitTimeBetweenSweeps is 3.
			Assert.Equal(3, p.WaitTimeBetweenSweeps);

			// A missing required element or a bad value refuses the file with its message.
			Assert.Equal(Tuple.Create(false, "Element 'SampleRate' of VoltageStepProtocol is missing"),
				VoltageStepProtocolManager.LoadFromFile(Write("nosamplerate", Required.Replace("<SampleRate>1000</SampleRate>", "")), "2.0", out p));
			// On a refused file the out protocol is null.
			Assert.Null(p);
			// ">-60<" matches only the step's Voltage element, so the Int32 parse of "x" fails.
			Assert.Equal(Tuple.Create(false, "Value 'x' is not a Int32"), VoltageStepProtocolManager.LoadFromFile(Write("bad", Required.Replace(">-60<", ">x<")), "2.0", out p));
			// The list names the files that have a protocol name; an unreadable file is reported with its message.
			File.WriteAllText(Path.Combine(dir, "broken.r2sf"), "<VoltageStepProtocol><ProtocolName>B");
			// The folder holds old, nosamplerate, bad and broken. The first three all carry
			// ProtocolName Old and are listed, while broken lands in Item2.
			var found = VoltageStepProtocolManager.LoadIVProtocols(dir);
			Assert.Equal(new[] { "Old", "Old", "Old" }, found.Item1.Select(t => t.Item1));
			Assert.Equal(Path.Combine(dir, "broken.r2sf"), found.Item2.Single().Item1);
		}

		[Fact]
		public void ScriptEditorSavesAndInsertsProtocol()
		{
			Roboocyte2AppTests.NewUser();
			string scripts = Roboocyte2AppTests.scripts;
			string text = null, accept = null;
			// Each step acts on the window on top at that moment: the IV editor from the debug
			// menu is cancelled, then a script is loaded and its editor opened.
			Roboocyte2AppTests.RunFirstStart(
				main => Ui.Menu(main, "MenuItemDebugIVProtocol"),
				iv => Ui.Find<Button>(iv, "buttonCancel").PerformClick(),
				main =>
				{
					File.WriteAllText(Path.Combine(scripts, "Test.js"), "Robo2.Log('x');");
					ScriptRunTests.Call(main, "LoadScript", Path.Combine(scripts, "Test.js"));
					Ui.Find<Button>(main, "buttonScriptTabEditScript").PerformClick();
				},
				edit =>
				{
					((DlgEditScript)edit).buttonInsertProtocol.PerformClick();
					text = ((DlgEditScript)edit).syntaxEditScript.Text;
					edit.Close();
				},
				iv =>
				{
					// Opened from the script editor, the accept button reads "Save and Insert".
					accept = Ui.Find<Button>(iv, "buttonAccept").Text;
					DataGridView grid = Ui.Find<DataGridView>(iv, "dataGridViewSteps");
					Type(grid, 1, 0, "-60");
					Type(grid, 1, 1, "100");
					Ui.Find<TextBox>(iv, "textBoxProtocolName").Text = "IV ins";
					Ui.Find<Button>(iv, "buttonAccept").PerformClick();
				},
				main => main.Close());
			Assert.Equal("Save and Insert", accept);
			// The call is appended on a new line after the existing text.
			Assert.Equal("Robo2.Log('x');" + Environment.NewLine + "Robo2.RecordIVProtocol(\"IV ins\");", text);
			// Accepting also saves the protocol under its name in the scripts folder.
			Assert.True(File.Exists(Path.Combine(scripts, "IV ins.r2sf")));
		}

		[Fact]
		public void TablesHoldLeakSweepsOfEachTypeBeforeTheSteps()
		{
			// Two repeats, step 2 rising by 10 mV, leak subtraction with two sweeps around -90 mV.
			var p = new VoltageStepProtocol { Repeat = 2 };
			p.VoltageSteps.Add(new VoltageStepProtocol.VoltageStep { Voltage = -80, Wait = 100 });
			p.VoltageSteps.Add(new VoltageStepProtocol.VoltageStep { Voltage = -20, Wait = 200, Increment = 10, RelevantVoltage = true });
			p.LeakSubtraction = new LeakSubtractionInfo { Enabled = true, HoldingVoltage = -90, LeakSweeps = 2 };
			// Voltages print in µV, waits as "w", other commands by name.
			string Entries(RoboScript.RealtimeTableManager t) => string.Join(" ", t.Cast<RoboCtl.RTTableEntry>().Select(e => e.commandType == RoboCtl.RTCommandType.Voltage ? e.GetVoltageValueInmicroV().ToString()
				: e.commandType == RoboCtl.RTCommandType.Wait ? "w" : e.commandType.ToString()));
			// Sweep pulses are the steps above the first, divided by the sweeps, around the leak holding voltage (µV).
			var expected = new Dictionary<enLeakType, string> {
				{ enLeakType.Standard, "-90000 w -55000 w StopLeakSub StartLeakSub -90000 w -55000 w" },
				{ enLeakType.Alternating, "-90000 w -125000 w StopLeakSub StartLeakSub -90000 w -55000 w" },
				{ enLeakType.Perfect, "-90000 w -125000 w StopLeakSub StartLeakSub -90000 w -125000 w" } };
			// In tables[1], the second repeat, step 2 is -20 + 10 = -10 mV. Its 70 mV above -80
			// over two sweeps gives 35 mV, so the pulses sit at -90 ± 35: -55000 or -125000 µV, in
			// the sign order each type uses.
			foreach (var leak in expected)
			{
				p.LeakSubtraction.Type = leak.Key;
				var tables = VoltageStepProtocolManager.CreateTablesFromVoltageStepProtocol(p);
				// One table per repeat, each carrying its repeat's index.
				Assert.Equal(new[] { 0, 1 }, tables.Select(t => t.GetIVRecordingIndex()));
				Assert.Equal("StartLeakSub " + leak.Value + " StopLeakSub StartLeakMain -80000 w -10000 w StopLeakMain", Entries(tables[1]));
				// The relevant voltage is step 2's value in that repeat.
				Assert.Equal(-10, tables[1].GetRtTable().RelevantVoltage);
				// One table for all repeats holds each repeat's leak sweeps and then its steps, the last repeat as its own table.
				Assert.EndsWith(Entries(tables[1]), Entries(VoltageStepProtocolManager.CreateOneTableFromVoltageStepProtocol(p)));
			}
			p.LeakSubtraction.Enabled = false;
			// Without leak subtraction each repeat is just Start, its steps and Stop, with step 2
			// at -20 and then -10.
			Assert.Equal("Start -80000 w -20000 w Stop Start -80000 w -10000 w Stop", Entries(VoltageStepProtocolManager.CreateOneTableFromVoltageStepProtocol(p)));
			Assert.Equal("Start -80000 w -10000 w Stop", Entries(VoltageStepProtocolManager.CreateTablesFromVoltageStepProtocol(p)[1]));
		}
	}
}
