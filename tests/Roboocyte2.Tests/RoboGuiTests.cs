/*
 * Shows the plate, plate-info and sample controls in real WinForms windows and drives them with
 * clicks through the Ui helpers. Each test builds its own plate from the shipped Plate.ini, then
 * checks what the controls show and which events they raise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RoboGUI;
using RoboPropDll;
using Xunit;

namespace Roboocyte2.Tests
{
	public class RoboGuiTests
	{
		private const string PLATE = "Nunc Standard 12x8";

		private static PlateSettings NewPlate()
		{
			PlateSettings plate = new PlateSettings();
			Assert.True(plate.Config.ReadFromIni(PLATE, ToolsTests.Shipped("Plate.ini")));
			plate.InitializePropWells(plate.Config);
			plate.InitializeSampleList(8);
			return plate;
		}

		[Fact]
		public void PlateControlShowsWellsAndReportsSelections()
		{
			PlateSettings plate = NewPlate();
			using (Form form = new Form { Size = new Size(600, 450) })
			{
				PlateControl control = new PlateControl { Dock = DockStyle.Fill };
				form.Controls.Add(control);
				form.Show();
				control.Initialize(plate);
				List<WellControl> wells = Ui.All<WellControl>(control);
				Assert.Equal(96, wells.Count);
				List<Label> labels = Ui.All<Label>(control);
				Assert.Contains(labels, l => l.Text == "H");
				Assert.Contains(labels, l => l.Text == "12");

				PlateControl.EvtWellsSelectedEventArgs got = null;
				control.EvtWellsSelected += (s, e) => got = e;
				// Clicks go to each well's first child control. A row label selects the 12 wells
				// of that row, a column label every 12th well from the column index, and the
				// plate's single PictureBox all 96 wells.
				Ui.MouseClick(wells[13].Controls[0]);
				Assert.Equal(new List<int> { 13 }, got.WellIndices);
				Assert.Equal(PlateControl.EvtWellsSelectedEventArgs.enSelectionMode.smSingle, got.SelectionMode);
				Ui.MouseClick(labels.Single(l => l.Text == "B"));
				Assert.Equal(Enumerable.Range(12, 12), got.WellIndices);
				Assert.Equal(PlateControl.EvtWellsSelectedEventArgs.enSelectionMode.smRow, got.SelectionMode);
				Ui.MouseClick(labels.Single(l => l.Text == "3"));
				// Column label 3 is column index 2, so it selects wells 2, 14 and so on up to 86.
				Assert.Equal(Enumerable.Range(0, 8).Select(r => r * 12 + 2), got.WellIndices);
				Assert.Equal(PlateControl.EvtWellsSelectedEventArgs.enSelectionMode.smColumn, got.SelectionMode);
				Ui.MouseClick(Ui.All<PictureBox>(control).Single());
				Assert.Equal(96, got.WellIndices.Count);
				Assert.Equal(PlateControl.EvtWellsSelectedEventArgs.enSelectionMode.smAll, got.SelectionMode);

				// A void well is redrawn with its black cross through the middle.
				Color before = Centre(wells[5].Controls[0]);
				plate.Wells.WellList[5].IsVoid = true;
				control.UpdateWellState(new List<int> { 5 });
				Assert.NotEqual(before.ToArgb(), Centre(wells[5].Controls[0]).ToArgb());
			}
		}

		private static Color Centre(Control control)
		{
			// Renders the control into a bitmap of its own size and reads the middle pixel.
			using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
				return bitmap.GetPixel(control.Width / 2, control.Height / 2);
			}
		}

		[Fact]
		public void PlateInfoDialogAsksForIdAndWarnsOfInvalidCharacters()
		{
			PropPlateInfo info = new PropPlateInfo();
			using (DlgPlateInfo dlg = new DlgPlateInfo(info, new List<string> { "Other 4x6", PLATE }, PLATE))
			{
				Button ok = Ui.Find<Button>(dlg, "btnOK");
				// ShowDialog runs the steps in turn while the dialog is open and returns how many
				// message boxes appeared. OK with no ID gives one box and leaves the dialog open;
				// the ID with a slash gives the other box but is still accepted.
				int boxes = Ui.ShowDialog(dlg,
					() => ok.PerformClick(),
					() => Assert.True(dlg.Visible),
					() => { dlg.textBoxPlateID.Text = "Plate/1"; Ui.Find<TextBox>(dlg, "textBoxComment").Text = "first"; ok.PerformClick(); });
				Assert.Equal(2, boxes);
				Assert.Equal(DialogResult.OK, dlg.DialogResult);
			}
			Assert.Equal("Plate/1", info.PlateID);
			Assert.Equal(PLATE, info.PlateType);
			Assert.Equal("first", info.Comment);
		}

		[Fact]
		public void SampleControlSelectsDefinedTube()
		{
			SampleControl samples = new SampleControl();
			samples.SampleCount = 8;
			SampleControl.SelectSampleEventArgs got = null;
			samples.EvtSelectSample += (s, e) => got = e;
			List<CheckBox> tubes = Ui.All<CheckBox>(samples);
			Assert.Equal(8, tubes.Count);

			// Check box 2 belongs to sample ID 3. Before that sample is defined, a click raises no
			// event.
			Ui.Click(tubes[2]);
			Assert.Null(got);
			samples.SetSampleDefined(3, true);
			Ui.Click(tubes[2]);
			Assert.Equal(3, got.ID);
			Assert.Equal(Color.FromArgb(255, 255, 128), got.SampleColor);
			Assert.Equal(3, samples.SelectedSampleID);
		}
	}
}
