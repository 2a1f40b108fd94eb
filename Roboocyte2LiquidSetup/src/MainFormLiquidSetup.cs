/*
 * Edits the liquid configurations of one kind, chosen by whether a Gilson device is passed. Valve
 * mode shows one fixed compound row per valve. Gilson mode shows a slot-to-rack grid plus free
 * compound rows keyed by slot and tube. The constructor builds and docks the grids, then
 * ListConfigurations rescans the folder and fills the list, whose selection drives
 * ShowConfiguration to load a saved configuration into the grids. OnSaveClick reads the grids back
 * through CompoundRows and ReadCompound, builds a fresh configuration, saves it and relists with
 * its name selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Roboocyte2Tools.GilsonAutomaticLiquidHandler;
using Roboocyte2Tools.LiquidSetup;

namespace Roboocyte2.LiquidSetup
{
	/// <summary>
	/// Lists the liquid configurations of one kind in the liquid folder and creates or edits one:
	/// a compound per valve, or (Gilson) a rack type per slot and a compound per tube.
	/// </summary>
	public class MainFormLiquidSetup : Form
	{
		public const string ProductTitle = "R2LiquidHandling";

		/// <summary>
		/// Null selects valve mode; the constructor and each method branch on it, so only one of
		/// the two managers below is created and used.
		/// </summary>
		private readonly GilsonALH gilson;
		private readonly LiquidConfigurationManager<ValveCompoundConfiguration> valveManager;
		private readonly LiquidConfigurationManager<GilsonCompoundConfiguration> gilsonManager;
		private readonly ListBox listConfigurations = new ListBox { Name = "listConfigurations", Dock = DockStyle.Left, Width = 200 };
		private readonly TextBox textBoxName = new TextBox { Name = "textBoxName", Width = 250 };
		private readonly DataGridView gridRacks = new DataGridView { Name = "gridRacks", Dock = DockStyle.Top, Height = 150, AllowUserToAddRows = false };
		private readonly DataGridView gridCompounds = new DataGridView { Name = "gridCompounds", Dock = DockStyle.Fill };

		/// <summary>
		/// gilsonDevice null edits valve configurations, otherwise Gilson configurations with the
		/// rack types of that device.
		/// </summary>
		public MainFormLiquidSetup(string liquidPath, GilsonALH gilsonDevice)
		{
			gilson = gilsonDevice;
			Text = ProductTitle + ": " + (gilson == null ? "valve" : "Gilson") + " liquid configurations in " + liquidPath;
			Size = new Size(900, 560);

			FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
			bar.Controls.Add(new Label { Text = "Name:", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
			bar.Controls.Add(textBoxName);
			bar.Controls.Add(NewButton("buttonNew", "New", (s, e) => ShowConfiguration(null)));
			bar.Controls.Add(NewButton("buttonAutoFill", "Auto fill ...", OnAutoFillClick));
			bar.Controls.Add(NewButton("buttonSave", "Save", OnSaveClick));

			if (gilson == null)
			{
				valveManager = new LiquidConfigurationManager<ValveCompoundConfiguration>(ProductTitle, Application.ProductVersion, ValveCompoundConfiguration.DefinedFileExtension);
				valveManager.CompoundConfigurationFilePath = liquidPath;
				// Valve rows are fixed, one per valve, and their valve number is read-only, so the
				// user only fills them in; saving indexes Valves by that number.
				gridCompounds.AllowUserToAddRows = false;
				gridCompounds.Columns.Add(NewColumn("Valve", typeof(int), true));
			}
			else
			{
				gilsonManager = new LiquidConfigurationManager<GilsonCompoundConfiguration>(ProductTitle, Application.ProductVersion, GilsonCompoundConfiguration.DefinedFileExtension);
				gilsonManager.CompoundConfigurationFilePath = liquidPath;
				gridRacks.Columns.Add(NewColumn("Slot", typeof(int), true));
				// The empty-slot name comes first so any slot can be left unused; saving creates
				// no rack for slots holding it.
				DataGridViewComboBoxColumn racks = new DataGridViewComboBoxColumn { Name = "Rack", HeaderText = "Rack", Width = 200 };
				racks.Items.Add(GilsonCompoundConfiguration.EmptySlotName);
				racks.Items.AddRange(gilson.RackTypeNames.ToArray());
				gridRacks.Columns.Add(racks);
				// Slot and tube are typed in by the user here, because rows can be added;
				// OnSaveClick checks them before saving.
				gridCompounds.Columns.Add(NewColumn("Slot", typeof(int), false));
				gridCompounds.Columns.Add(NewColumn("Tube", typeof(int), false));
			}
			gridCompounds.Columns.Add(NewColumn("Compound", typeof(string), false));
			gridCompounds.Columns.Add(NewColumn("Concentration", typeof(decimal), false));
			DataGridViewComboBoxColumn units = new DataGridViewComboBoxColumn { Name = "Unit", HeaderText = "Unit" };
			// Cells hold the unit's display name, not the enum value; AddCompoundRow and
			// OnAutoFillClick write names from the same GetUnitName so they match these items, and
			// ReadCompound maps them back.
			foreach (Enum unit in Enum.GetValues(typeof(ConcentrationUnit)))
				units.Items.Add(ConcentrationUnitUtilities.GetUnitName(unit));
			gridCompounds.Columns.Add(units);

			// Docking follows the reverse order of adding: the list takes the left side first.
			Controls.Add(gridCompounds);
			if (gilson != null)
				Controls.Add(gridRacks);
			Controls.Add(bar);
			Controls.Add(listConfigurations);
			// Clearing the items in ListConfigurations can leave nothing selected, hence the null
			// guard; a real selection loads that configuration.
			listConfigurations.SelectedIndexChanged += (s, e) =>
			{
				if (listConfigurations.SelectedItem != null)
					ShowConfiguration((string)listConfigurations.SelectedItem);
			};

			// Starts with the list filled and an empty new configuration in the grids.
			ListConfigurations(null);
			ShowConfiguration(null);
		}

		private static Button NewButton(string name, string text, EventHandler click)
		{
			Button button = new Button { Name = name, Text = text, AutoSize = true };
			button.Click += click;
			return button;
		}

		private static DataGridViewTextBoxColumn NewColumn(string name, Type valueType, bool readOnly)
		{
			return new DataGridViewTextBoxColumn { Name = name, HeaderText = name, ValueType = valueType, ReadOnly = readOnly };
		}

		/// <summary>Scans the liquid folder again and lists the names; selects (and shows) selected if given.</summary>
		private void ListConfigurations(string selected)
		{
			IList<string> names;
			if (gilson == null)
			{
				valveManager.ScanBackingStoreForCompoundConfigurations(null);
				names = valveManager.GetAllCompoundConfigurationNames();
			}
			else
			{
				gilsonManager.ScanBackingStoreForCompoundConfigurations(null);
				names = gilsonManager.GetAllCompoundConfigurationNames();
			}
			listConfigurations.Items.Clear();
			listConfigurations.Items.AddRange(names.ToArray());
			if (selected != null)
				listConfigurations.SelectedItem = selected;
		}

		/// <summary>Shows the saved configuration of that name, or an empty new one for null.</summary>
		private void ShowConfiguration(string name)
		{
			textBoxName.Text = name ?? string.Empty;
			gridCompounds.Rows.Clear();
			if (gilson == null)
			{
				ValveCompoundConfiguration config = name == null ? new ValveCompoundConfiguration() : valveManager[name];
				// Every valve gets a row, empty or not, so the grid lists valves 1 to
				// MaximalCountOfValves in order.
				for (int v = 1; v <= ValveCompoundConfiguration.MaximalCountOfValves; v++)
					AddCompoundRow(config.GetConfigurationForValveNumber(v), v);
			}
			else
			{
				GilsonCompoundConfiguration config = name == null ? new GilsonCompoundConfiguration() : gilsonManager[name];
				gridRacks.Rows.Clear();
				// Slot rows are added in slot order, so a rack row's Index is its slot number
				// minus one, which OnSaveClick relies on.
				for (int s = 1; s <= config.NumberOfSlots; s++)
				{
					RackCompoundInfo rack = config[s];
					gridRacks.Rows.Add(s, rack == null ? GilsonCompoundConfiguration.EmptySlotName : rack.RackName);
					for (int t = 1; rack != null && t <= rack.NumberOfTubes; t++)
						if (rack.Tubes[t - 1] != null)
							AddCompoundRow(rack.Tubes[t - 1], s, t);
				}
			}
		}

		private void AddCompoundRow(ValveCompoundInfo c, params object[] position)
		{
			// An unused position still gets a row holding only its position cells, such as valve 5
			// with a blank compound.
			if (c == null)
				gridCompounds.Rows.Add(position);
			else
				gridCompounds.Rows.Add(position.Concat(new object[] { c.Compound, c.Concentration, ConcentrationUnitUtilities.GetUnitName(c.Unit) }).ToArray());
		}

		/// <summary>The rows that name a compound.</summary>
		private List<DataGridViewRow> CompoundRows()
		{
			// Commits any cell still being edited so its typed value is read rather than the
			// previous one.
			gridRacks.EndEdit();
			gridCompounds.EndEdit();
			return gridCompounds.Rows.Cast<DataGridViewRow>()
				.Where(r => !r.IsNewRow && !string.IsNullOrWhiteSpace(r.Cells["Compound"].Value as string)).ToList();
		}

		/// <summary>A row's compound; an empty concentration is 0, an empty unit M.</summary>
		private static ValveCompoundInfo ReadCompound(DataGridViewRow row)
		{
			object unit = row.Cells["Unit"].Value;
			return new ValveCompoundInfo
			{
				Compound = ((string)row.Cells["Compound"].Value).Trim(),
				Concentration = Convert.ToDecimal(row.Cells["Concentration"].Value),
				Unit = unit == null ? ConcentrationUnit.M : ConcentrationUnitUtilities.GetUnitFromName((string)unit)
			};
		}

		/// <summary>Fills the concentrations of the compound rows, top down, with a series the user chooses.</summary>
		private void OnAutoFillClick(object sender, EventArgs e)
		{
			List<DataGridViewRow> rows = CompoundRows();
			DlgAutoFillConcentration dlg = new DlgAutoFillConcentration(rows.Count);
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			// Row i takes entry i of the series, in grid order from the top; rows without a
			// compound name are skipped, so three named rows among eight valves take the first
			// three entries.
			for (int i = 0; i < rows.Count; i++)
			{
				rows[i].Cells["Concentration"].Value = dlg.ConcentrationSeries[i].Item1;
				rows[i].Cells["Unit"].Value = ConcentrationUnitUtilities.GetUnitName(dlg.ConcentrationSeries[i].Item2);
			}
		}

		/// <summary>
		/// Writes the configuration to the liquid folder under its name. A Gilson rack gets as many
		/// tubes as the highest tube number given for its slot (the device description holds no
		/// tube count).
		/// </summary>
		private void OnSaveClick(object sender, EventArgs e)
		{
			string name = textBoxName.Text.Trim();
			if (name == string.Empty)
			{
				MessageBox.Show("Enter a name for the configuration.", ProductTitle);
				return;
			}
			List<DataGridViewRow> rows = CompoundRows();
			if (gilson == null)
			{
				// The configuration is built anew from the grid; each row's 1-based valve number
				// picks its 0-based Valves entry.
				ValveCompoundConfiguration config = new ValveCompoundConfiguration { Name = name };
				foreach (DataGridViewRow row in rows)
					config.Valves[(int)row.Cells["Valve"].Value - 1] = ReadCompound(row);
				valveManager.Save(config);
			}
			else
			{
				GilsonCompoundConfiguration config = new GilsonCompoundConfiguration { Name = name };
				foreach (DataGridViewRow rackRow in gridRacks.Rows)
				{
					string rackName = (string)rackRow.Cells["Rack"].Value;
					if (rackName != GilsonCompoundConfiguration.EmptySlotName)
						config.Slots[rackRow.Index] = new RackCompoundInfo(rackName, rows.Where(r => Slot(r) == rackRow.Index + 1).Select(Tube).DefaultIfEmpty(0).Max());
				}
				foreach (DataGridViewRow row in rows)
				{
					// The range tests come before config[Slot(row)] so the indexer only sees an
					// existing slot; the tube cannot exceed the rack's size because that size was
					// derived from these rows. Any bad row ends the save before anything is
					// written.
					if (Slot(row) < 1 || Slot(row) > config.NumberOfSlots || config[Slot(row)] == null || Tube(row) < 1)
					{
						MessageBox.Show("Row " + (row.Index + 1) + ": the tube needs a number and a slot that holds a rack.", ProductTitle);
						return;
					}
					config[Slot(row)].Tubes[Tube(row) - 1] = ReadCompound(row);
				}
				gilsonManager.Save(config);
			}
			// Relisting shows a newly created name, and selecting it reloads the saved
			// configuration into the grids.
			ListConfigurations(name);
		}

		private static int Slot(DataGridViewRow row) { return Convert.ToInt32(row.Cells["Slot"].Value); }

		private static int Tube(DataGridViewRow row) { return Convert.ToInt32(row.Cells["Tube"].Value); }
	}
}
