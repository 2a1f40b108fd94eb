/*
 * Edits a voltage step protocol in a modal dialog. A four-row grid (voltage, wait, increment and a
 * relevance checkbox) with one column per step feeds the VoltageStep list of Protocol, and each
 * edit redraws the step plot with one channel per repeat. Two ROI cursors on that plot are kept in
 * step with four spin boxes, in both directions. Saving copies every other control into Protocol
 * and serializes it with YAXLib to a file named after the protocol in the script folder. Loading
 * goes through VoltageStepProtocolManager and then rebuilds the controls and the grid from the
 * loaded object. documentDirty drives the save prompts, and canClose gates FormClosing.
 */
using System;
using System.Windows.Forms;
using Robo2DataDisplay;
using System.Collections.Generic;
using RoboTools;
using Robo2FileIO;
using Robo2Analyzer;
using PropRobo2Analyzer;
using RoboGUI;
using RoboPropDll;
using RoboCtl;
using System.IO;
using System.Xml;
using YAXLib;

namespace Roboocyte2
{
    /// <summary>
    /// Show a Dialog for the Voltage Step Protocol GUI
    /// </summary>
    public partial class DlgVoltageStepProtocol : Form
    {
        /// <summary>
        /// A Tuple containing the ProtocolName and the ProtocolFIle 
        /// for each available protocol.
        /// </summary>
        private List<Tuple<string, string>> protocolNames;
        /// <summary>
        /// Folder that is listed for the available protocols and is also where SaveProtocolFile
        /// writes.
        /// </summary>
        private string scriptFilesPath;
        /// <summary>
        /// Set by nearly every edit handler. Cleared only after a successful save or at the end of
        /// UpdateUI.
        /// </summary>
        private bool documentDirty;
        /// <summary>
        /// False by default, and FormClosing cancels any close while it is false. Only the Close
        /// and accept handlers set it to true.
        /// </summary>
        private bool canClose;
        /// <summary>
        /// Rates offered in the sampling rate combo box. Load tries to preselect 1000 from this
        /// list.
        /// </summary>
        private List<int> sampleRates;
        /// <summary>
        /// Cursor IDs shared by AddROICursor, SetROICursor and the cursor event. 0 is the analysis
        /// window and 1 is the baseline.
        /// </summary>
        private const int ANALYSIS_ROI0_INDEX = 0;
        private const int BASELINE_ROI_INDEX = 1;
        /// <summary>
        /// Plot settings: a time axis in ms starting at 0.
        /// </summary>
        private PropertyGUIMode plotStepsProperty;
        /// <summary>
        /// Null until InitPlotSteps runs in Load. The plot and cursor handlers that can fire before
        /// then return early.
        /// </summary>
        private PanelIOCSimple plotSteps;
        
        /// <summary>
        /// The Protocol that is created by this dialog.
        /// </summary>
        public VoltageStepProtocol Protocol
        {
            // Replaced as a whole by UpdateUI when a file is loaded, so any reference a caller
            // took earlier goes stale.
            get;
            private set;
        }

        /// <summary>
        /// A caller may set this before showing the dialog so that Load opens that file. A save
        /// sets it to the written path, and it is cleared when the save is declined or fails.
        /// </summary>
        public string SelectedProtocolFilename
        {
            get;
            set;
        }

        /// <summary>
        /// Only changes the accept button text, to "Save and Insert".
        /// </summary>
        public bool IsCalledFromScriptEditor
        {
            get;
            set;
        }

        /// <summary>
        /// The product version is stamped on the new empty protocol. The sample rates are only
        /// stored here and are shown in Load.
        /// </summary>
        public DlgVoltageStepProtocol(string pathScriptFiles, string productVersion, List<int> sampleRates, bool isCalledFromScriptEditor)
        {
            InitializeComponent();
            this.Protocol = new VoltageStepProtocol();
            this.Protocol.ProductVersion = productVersion;
            this.scriptFilesPath = pathScriptFiles;
            this.sampleRates = sampleRates;
            this.documentDirty = false;
            this.SelectedProtocolFilename = String.Empty;
            this.IsCalledFromScriptEditor = isCalledFromScriptEditor;
        }

        private void DlgVoltageStepProtocol_Load(object sender, EventArgs e)
        {
            buttonSave.Visible = true;
            if (this.IsCalledFromScriptEditor)
            {
                buttonAccept.Text = "Save and Insert";
            }
            #region init DataGridView
            // Column 0 holds the row labels. Step columns start at 1, so grid column c maps to
            // Protocol.VoltageSteps[c - 1] throughout the class.
            this.dataGridViewSteps.ColumnCount = 4;
            this.dataGridViewSteps.Columns[0].Name = "Type";
            this.dataGridViewSteps.Columns[0].ReadOnly = true;
            this.dataGridViewSteps.Columns[1].Name = "Step 1";
            this.dataGridViewSteps.Columns[2].Name = "Step 2";
            this.dataGridViewSteps.Columns[3].Name = "Step 3";
            this.dataGridViewSteps.AllowUserToDeleteRows = false;
            this.dataGridViewSteps.AllowUserToOrderColumns = false;
            this.dataGridViewSteps.RowHeadersVisible = false;

            // Row order is fixed and is used by index everywhere: 0 is voltage, 1 is wait time, 2
            // is increment and 3 is relevance.
            this.dataGridViewSteps.Rows.Add(new object[] { "V [mV]" });
            this.dataGridViewSteps.Rows.Add(new object[] { "t [ms]" });
            this.dataGridViewSteps.Rows.Add(new object[] { "Incr. [mV]" });
            this.dataGridViewSteps.Rows.Add(new object[] { "Rel. Volt." });

            for (int i = 0; i < dataGridViewSteps.ColumnCount; i++)
            {
                dataGridViewSteps.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

           

            // add checkboxes for the cells of the last row
            for(int i = 1; i < dataGridViewSteps.ColumnCount; i++)
            {
                // Row 3 step cells are swapped for checkbox cells. UpdateCellValue casts row 3
                // column 1 to bool, so that cell must hold a bool.
                DataGridViewCell dgvCell = new DataGridViewCheckBoxCell();
                dgvCell.Value = false;
                dataGridViewSteps.Rows[3].Cells[i] = dgvCell;

            }

            dataGridViewSteps.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dataGridViewSteps.AutoResizeColumnHeadersHeight();
            dataGridViewSteps.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
            dataGridViewSteps.MultiSelect = false;

            // Puts the caret on the step 1 voltage cell.
            dataGridViewSteps.CurrentCell = dataGridViewSteps[1, 0];
           
            #endregion

            #region init PlotSteps
            // The plot must exist before a preset protocol is loaded below, because UpdateUI sets
            // cursors on it.
            InitPlotSteps();
            #endregion

          
            DirectoryInfo dir = new DirectoryInfo(this.scriptFilesPath);
            if (dir.Exists)
            {

                // Only Item1, a list of (protocol name, file path) pairs, is used here. The combo
                // box shows the names, and OnButtonLoadClick maps a name back to its path.
                Tuple<List<Tuple<string, string>>, List<Tuple<string, string>>> tup = VoltageStepProtocolManager.LoadIVProtocols(this.scriptFilesPath);
                this.protocolNames = tup.Item1;
                //load all prot
                foreach (Tuple<string, string> item in protocolNames)
                {
                    comboBoxAvailableProtocols.Items.Add(item.Item1);
                }

                // select the first Item
                if (protocolNames.Count > 0)
                {
                    comboBoxAvailableProtocols.SelectedIndex = 0;
                }
            }

            // Leak sweep counts offered are 2 and 4, with 4 preselected. UpdateUI finds a loaded
            // count by IndexOf, so any other count leaves nothing selected.
            comboBoxLeakSweeps.Items.Add(2);
            comboBoxLeakSweeps.Items.Add(4);
            comboBoxLeakSweeps.SelectedIndex = 1;

            comboBoxLeakType.Items.AddRange(Enum.GetNames(typeof(enLeakType)));
            comboBoxLeakType.SelectedIndex = 0;

            // Stays disabled until the Enable checkbox is ticked.
            panelLeakProperties.Enabled = false;

            numericUpDownPCoeff.Value = PropAmplifier.DefaultPCoefficient;
            numericUpDownICoeff.Value = PropAmplifier.DefaultICoefficient;

            foreach (int item in sampleRates)
            {
                comboBoxSampleRate.Items.Add(item);
            }
            // Boxed int 1000 is matched by value. If the list has no 1000, no rate is selected.
            comboBoxSampleRate.SelectedItem = 1000;

            // Runs last so that every combo box already has its items when UpdateUI looks values
            // up by IndexOf.
            if (this.SelectedProtocolFilename != String.Empty)
            {
                string errorMsg;
                LoadVoltageStepProtocol(this.SelectedProtocolFilename, out errorMsg, true);
            }

        }

        private void InitPlotSteps()
        {
            this.plotStepsProperty = new PropertyGUIMode();
            this.plotStepsProperty.PlotAxisXLabel = "Time [ms]";
            this.plotStepsProperty.PlotAxisXMin = 0;
            // The X span covers 0 to 5,000,000 ms. It is rescaled by ZoomToFitX once a valid step
            // is plotted.
            this.plotStepsProperty.PlotAxisXSpan = 5000000;
            this.plotStepsProperty.PlotAxisXUnitFactor = 1;

            plotSteps = new PanelIOCSimple(this.plotStepsProperty);
            plotSteps.Dock = DockStyle.Fill;
            plotSteps.Visible = true;
            this.panelPlotSteps.Controls.Add(plotSteps);
            plotSteps.ToolStripVisible(false);
            // The red cursor is the analysis window and the blue one is the baseline.
            plotSteps.AddROICursor(ANALYSIS_ROI0_INDEX, System.Drawing.Color.Red, 0, 0, true);
            // Both cursors start collapsed at 0 to 0 until values arrive from the spin boxes or a
            // loaded protocol.
            plotSteps.AddROICursor(BASELINE_ROI_INDEX, System.Drawing.Color.Blue, 0, 0, true);
            plotSteps.EvtROICursor += new PanelIOC.ROICursorEventHandler(PlotStepsEvtRoiCursor);
        }

        /// <summary>
        /// Dragging a cursor writes its edges into the matching spin boxes. Their ValueChanged
        /// handlers then call SetROICursor again and mark the document dirty. Setting Left first
        /// means the first callback pairs the new left edge with the old right edge.
        /// </summary>
        private void PlotStepsEvtRoiCursor(object sender, PanelIOC.ROICursorEventArgs e)
        {
            if (e.ID == ANALYSIS_ROI0_INDEX)
            {
                this.nudRoiLeft.Value = (decimal)e.Left;
                this.nudRoiRight.Value = (decimal)e.Right;
            }
            else if (e.ID == BASELINE_ROI_INDEX)
            {
                nudBaselineRoiLeft.Value = (decimal)e.Left;
                nudBaselineRoiRight.Value = (decimal)e.Right;
            }
        }

        /// <summary>
        /// Applies one edited cell to Protocol. The step is created if needed, then the value is
        /// parsed into the field for that row, and the plot is redrawn. An empty cell stores 0. An
        /// invalid value shows a message and returns early, so Protocol keeps its old value, no
        /// redraw happens, and the dirty flag is left untouched by this method.
        /// </summary>
        private void UpdateCellValue(int col, int row)
        {
            // Repeat is re-read from the spin box so that the redraw below uses the current count.
            Protocol.Repeat = (int)numericUpDownRepeat.Value;
            // Editing step 3 while only 1 step exists adds two empty steps first, so that
            // VoltageSteps[col - 1] is in range.
            AddStepsAsNecessary(col);

            if (dataGridViewSteps.Rows[row].Cells[col].Value == null)
            {
                if (row == 0)
                {
                    Protocol.VoltageSteps[col - 1].Voltage = 0;
                }

                if (row == 1)
                {
                    Protocol.VoltageSteps[col - 1].Wait = 0;
                }

                if (row == 2)
                {
                    Protocol.VoltageSteps[col - 1].Increment = 0;
                }
            }
            else
            {
                string errorMsg;
                if (row == 0)
                {
                    int val;
                    // Voltage accepts -4000 to 4000.
                    if (!ValidateCellValue(dataGridViewSteps.Rows[row].Cells[col].Value.ToString(), -4000, 4000, out val, out errorMsg))
                    {
                        GeneralGUITools.DisplayStandardErrorMessage(errorMsg);
                        return;
                    }
                    Protocol.VoltageSteps[col - 1].Voltage = val;
                }

                if (row == 1)
                {
                    int val;
                    // Wait time accepts 0 to 2,000,000.
                    if (!ValidateCellValue(dataGridViewSteps.Rows[row].Cells[col].Value.ToString(), 0, 2000000, out val, out errorMsg))
                    {
                        GeneralGUITools.DisplayStandardErrorMessage(errorMsg);
                        return;
                    }
                    Protocol.VoltageSteps[col - 1].Wait = val;
                    // While step 1 is not marked relevant, its wait time places the baseline
                    // window at its middle half with integer math. A wait of 1000 gives 250 to
                    // 750, and a wait of 3 gives 0 to 2.
                    if (col == 1 && !(bool)this.dataGridViewSteps.Rows[3].Cells[1].Value)
                    {
                        nudBaselineRoiLeft.Value = val / 4;
                        nudBaselineRoiRight.Value = 3 * val / 4;
                    }
                    else if (col == 2)
                    {
                        // An empty or unreadable step 1 wait counts as 0, so it puts
                        // the window inside step 2 measured from time 0.
                        int t1;
                        int.TryParse(Convert.ToString(dataGridViewSteps.Rows[row].Cells[1].Value), out t1);
                        int t2 = val;
                        // The analysis window is the middle half of step 2, offset by step 1's
                        // wait. With t1 = 500 and t2 = 1000 this gives 750 to 1250.
                        nudRoiLeft.Value = t1 + (t2 / 4);
                        nudRoiRight.Value = t1 + (3 * t2 / 4);
                    }
                }

                if (row == 2)
                {
                    int val;
                    // Increment accepts -4000 to 4000. Each repeat adds it once more to the step
                    // voltage in PlotStepProtocol.
                    if (!ValidateCellValue(dataGridViewSteps.Rows[row].Cells[col].Value.ToString(), -4000, 4000, out val, out errorMsg))
                    {
                        GeneralGUITools.DisplayStandardErrorMessage(errorMsg);
                        return;
                    }
                    Protocol.VoltageSteps[col - 1].Increment = val;
                }
            }
           
            PlotStepProtocol();

            this.documentDirty = true;
        }

        /// <summary>
        /// Grows VoltageSteps with default steps until it has at least col entries. It never
        /// shrinks the list; OnButtonRemoveColumnClick does that.
        /// </summary>
        private void AddStepsAsNecessary(int col)
        {
            if (Protocol.VoltageSteps.Count < col)
            {
                for (int i = Protocol.VoltageSteps.Count; i < col; i++)
                {
                    Protocol.VoltageSteps.Add(new VoltageStepProtocol.VoltageStep());
                }
            }
        }

        /// <summary>
        /// Returns true only if the text converts to an Int32 within [min, max]. On a range failure
        /// the parsed value is still in value; on a parse failure it stays int.MaxValue. For
        /// example, "5000" against 4000 gives "higher than 4000", and "12.5" gives the format
        /// message.
        /// </summary>
        private bool ValidateCellValue(string cellValue, int min, int max, out int value, out string errorMsg)
        {
            value = int.MaxValue;
            errorMsg = String.Empty;
            try
            {
                value = Convert.ToInt32(cellValue);
                if (value < min)
                {
                    errorMsg = "The value is lower than " + min.ToString();
                    return false;
                }
                else if (value > max)
                {
                    errorMsg = "The value is higher than " + max.ToString();
                    return false;
                }
            }
            catch (OverflowException)
            {
                errorMsg = "The value is outside the range of the Int32 type.";
                return false;
            }
            catch (FormatException)
            {
                errorMsg = "The value is not in a recognizable format.";
                return false;
            }
            catch (NullReferenceException)
            {
                errorMsg = "The value is missing.";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Update the Voltage Step Plot according to the defined Voltage Protocol.
        /// </summary>
        private void PlotStepProtocol()
        {
            // Can run before Load has created the plot, for example from a value change during
            // setup.
            if (plotSteps == null)
                return;

            // The plot is rebuilt from scratch each time, so the number of channels always equals
            // Protocol.Repeat.
            plotSteps.RemoveChannels();

            for (int repeatIteration = 0; repeatIteration < Protocol.Repeat; repeatIteration++)
            {
                int channel = plotSteps.AddChannel();
                    // Each channel starts at time 0 and 0 mV. Steps whose Valid flag is false are
                    // skipped and add no time.
                    int tLast = 0;
                    int voltageLast = 0;
                    foreach (VoltageStepProtocol.VoltageStep vStep in Protocol.VoltageSteps)
                    {
                        if (vStep.Valid)
                        {
                            int tendx = tLast + vStep.Wait;
                            int vendx = vStep.Voltage +  repeatIteration *vStep.Increment;
                            // Each step adds three points: a vertical edge at the old end time,
                            // then a flat line at the new voltage. With step 1 at -80 mV for 100
                            // ms and step 2 at 0 mV (increment 10) for 200 ms, repeat 1 plots
                            // (0,0), (0,-80), (100,-80), (100,-80), (100,10), (300,10).
                            plotSteps.AddXY(channel, tLast, voltageLast);
                            plotSteps.AddXY(channel, tLast, vendx);
                            plotSteps.AddXY(channel, tendx, vendx);
                            tLast = tendx;
                            voltageLast = vendx;
                        }
                    }
        
            }

            // Zooming is skipped while no step is valid, which keeps the initial axis range.
            if (Protocol.ValidCount > 0)
            {
                plotSteps.ZoomToFitX();
                plotSteps.ZoomToFitY();
            }
        }

        /// <summary>
        /// Adds a grid column only. No protocol step is created until a cell in that column is
        /// edited or its checkbox is clicked.
        /// </summary>
        private void OnButtonAddColumnClick(object sender, EventArgs e)
        {
            this.documentDirty = true;
            // The name uses the count before the add. With the Type column plus 3 steps, the new
            // column is "Step 4".
            int index = dataGridViewSteps.Columns.Add("Step" + dataGridViewSteps.ColumnCount.ToString(),
                                   "Step " + dataGridViewSteps.ColumnCount.ToString());

            dataGridViewSteps.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridViewCell dgvCell = new DataGridViewCheckBoxCell();
            dgvCell.Value = false;
            // The new column also needs a checkbox cell in the relevance row, as in Load.
            dataGridViewSteps.Rows[3].Cells[index] = dgvCell;

            // Three columns means Type plus two steps, which is enough to allow removal again.
            if (dataGridViewSteps.Columns.Count >= 3)
            {
                buttonRemoveColumn.Enabled = true;
            }
            this.documentDirty = true;
        }

        private void OnButtonRemoveColumnClick(object sender, EventArgs e)
        {
            this.documentDirty = true;
            // The last column is dropped, then VoltageSteps is trimmed so it never holds more
            // steps than there are step columns.
            dataGridViewSteps.Columns.RemoveAt(dataGridViewSteps.Columns.Count - 1);
            while (Protocol.VoltageSteps.Count > dataGridViewSteps.Columns.Count - 1)
            {
                Protocol.VoltageSteps.RemoveAt(Protocol.VoltageSteps.Count - 1);
            }
            PlotStepProtocol();
            // Once only the Type column and one step remain, removal is disabled.
            if (dataGridViewSteps.Columns.Count <= 2)
            {
                buttonRemoveColumn.Enabled = false;
            }
            this.documentDirty = true;

        }

        /// <summary>
        /// Each committed cell edit is pushed straight into Protocol, and the plot is redrawn.
        /// </summary>
        private void OnDataGridViewStepsCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.documentDirty = true;
            UpdateCellValue(e.ColumnIndex, e.RowIndex);
        }

        private void OnNumericUpDownRepeatValueChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
            Protocol.Repeat = (int)numericUpDownRepeat.Value;
            PlotStepProtocol();
            this.documentDirty = true;
        }

        private void OnDataGridViewStepsCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row 3 holds the "Rel. Volt." checkboxes. Every box in the grid and every step's
            // RelevantVoltage flag are cleared, then only the clicked step's flag is flipped.
            if (e.RowIndex == 3 && e.ColumnIndex > 0)
            {
                // Clicking a step whose column has no protocol step yet creates the step first, so
                // the index below is in range.
                AddStepsAsNecessary(e.ColumnIndex);
                for (int col = 1; col < dataGridViewSteps.ColumnCount; col++)
                {
                    dataGridViewSteps.Rows[3].Cells[col].Value = false;
                }
                // The new flag is taken from Protocol rather than from the grid, so clicking the
                // step that is already relevant turns it off again.
                bool relevant = !Protocol.VoltageSteps[e.ColumnIndex - 1].RelevantVoltage;
                for (int i = 0; i < Protocol.VoltageSteps.Count; i++)
                {
                    Protocol.VoltageSteps[i].RelevantVoltage = false;
                }
                Protocol.VoltageSteps[e.ColumnIndex - 1].RelevantVoltage = relevant;
            }
        }

        private void dataGridViewSteps_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }


        /// <summary>
        /// Saves without closing. On success the combo box reselects the saved name.
        /// </summary>
        private void OnButtonSaveClick(object sender, EventArgs e)
        {
            SaveProtocolFile(false);
        }

        /// <summary>
        /// Save the Protocol to an .xml file.
        /// </summary>
        /// <returns></returns>
        private bool SaveProtocolFile(bool beforeLoadingNewProtocol)
        {
            // A save needs at least one valid step and a non-empty name. Otherwise a message is
            // shown and false is returned with nothing written.
            if (Protocol.ValidCount > 0)
            {
                if (textBoxProtocolName.Text != String.Empty)
                {
                    try
                    {
                        YAXSerializer serializer = new YAXSerializer(typeof(VoltageStepProtocol));
                        XmlWriterSettings settings = new XmlWriterSettings();
                        settings.Indent = true;
                        settings.IndentChars = "  ";
                        // The path comes from the name: the helper replaces invalid characters
                        // with '_', and Path.ChangeExtension sets the extension. Because of that,
                        // a name such as "IV 1.5" loses ".5" and shares a file with "IV 1".
                        string protocolFilename = GetFilenameFromProtocolName(textBoxProtocolName.Text);
                        // All control values are copied into Protocol before the overwrite
                        // question, so they stay in Protocol even if the user declines.
                        this.Protocol.ProtocolName = textBoxProtocolName.Text;
                        this.Protocol.Date = DateTime.Now;
                        this.Protocol.LeakSubtraction.Enabled = checkBoxLeakSubtraction.Checked;
                        this.Protocol.LeakSubtraction.HoldingVoltage = (int)numericUpDownLeakHolding.Value;
                        this.Protocol.LeakSubtraction.LeakSweeps = (int)comboBoxLeakSweeps.SelectedItem;
                        this.Protocol.LeakSubtraction.Type = (enLeakType)Enum.Parse(typeof(enLeakType), comboBoxLeakType.SelectedItem.ToString());

                        this.Protocol.PCoefficient = (int)numericUpDownPCoeff.Value;
                        this.Protocol.ICoefficient = (int)numericUpDownICoeff.Value;
                        this.Protocol.SampleRate = (int)comboBoxSampleRate.SelectedItem;

                        this.Protocol.ROIs[0].Left = (int)nudRoiLeft.Value;
                        this.Protocol.ROIs[0].Right = (int)nudRoiRight.Value;

                        this.Protocol.BaselineROI.Left = (int)nudBaselineRoiLeft.Value;
                        this.Protocol.BaselineROI.Right = (int)nudBaselineRoiRight.Value;

                        this.Protocol.WaitTimeBetweenSweeps = (int)nudWaitTimeBetweenSweeps.Value;
                        this.Protocol.PotentialForWaitTime = (int)nudPotentialForWaitTime.Value;

                        bool saveProt = true;
                        // An existing file is only replaced after the user answers Yes. Declining
                        // returns false and clears SelectedProtocolFilename.
                        if (File.Exists(protocolFilename))
                        {
                            string message = "There is already a file for this protocol " + protocolFilename + ". Do you want to override it?";
                            if(MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            {
                                saveProt = false;
                            }
                        }


                        if (saveProt)
                        {
                            using (XmlWriter writer = XmlWriter.Create(protocolFilename, settings))
                            {
                                serializer.Serialize(this.Protocol, writer);
                                writer.Close();
                            }

                            // The combo box is refilled from disk so that the new file shows up in
                            // the list.
                            UpdateAvailableProtocols(beforeLoadingNewProtocol);

                            this.documentDirty = false;
                            this.SelectedProtocolFilename = protocolFilename;

                            return true;
                        }
                        else
                        {
                            this.SelectedProtocolFilename = String.Empty;
                            return false;
                        }
                        
                    }
                    catch (Exception e)
                    {
                        // Any failure while building or writing the file is shown to the user and
                        // turned into a false result.
                        MessageBox.Show("Failed to save protocol. Reason: " + e.Message);
                        this.SelectedProtocolFilename = String.Empty;
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("Cannot save protocol without name");
                    return false;
                }
            }
            else
            {
                MessageBox.Show("Cannot save protocol without valid values");
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the combo box and protocolNames from the script folder. Clearing the items also
        /// clears the selection. If the folder is gone, the list stays empty and protocolNames
        /// keeps its old contents.
        /// </summary>
        private void UpdateAvailableProtocols(bool beforeLoadingNewProtocol)
        {
            comboBoxAvailableProtocols.Items.Clear();
            DirectoryInfo dir = new DirectoryInfo(this.scriptFilesPath);
            if (dir.Exists)
            {
                Tuple<List<Tuple<string, string>>, List<Tuple<string, string>>> tup = VoltageStepProtocolManager.LoadIVProtocols(this.scriptFilesPath);
                this.protocolNames = tup.Item1;
                foreach (Tuple<string, string> item in protocolNames)
                {
                    comboBoxAvailableProtocols.Items.Add(item.Item1);
                }

                // After a plain save, the saved name is reselected. Before a load, the selection
                // is left alone so that OnButtonLoadClick can reselect its target.
                if (!beforeLoadingNewProtocol && this.textBoxProtocolName.Text != string.Empty)
                {
                    int index = comboBoxAvailableProtocols.Items.IndexOf(this.textBoxProtocolName.Text);
                    if (index != -1)
                    {
                        comboBoxAvailableProtocols.SelectedIndex = index;
                    }
                }
            }
        }



        private void OnButtonLoadClick(object sender, EventArgs e)
        {
            // Null when nothing is selected. Then no name matches below and nothing is loaded.
            string selProt = (string)comboBoxAvailableProtocols.SelectedItem;

            // The save prompt only appears for unsaved edits when the selection is a different
            // protocol from the one being edited.
            if (this.documentDirty && selProt != textBoxProtocolName.Text)
            {
                if (MessageBox.Show("The protocol was changed. Do you want to save the protocol?", "Save Protocol", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The save refills the combo box, which clears the selection, so the target
                    // protocol is reselected by name.
                    SaveProtocolFile(true);
                    // check if a new protocol file has been created:
                    int index = comboBoxAvailableProtocols.Items.IndexOf(selProt);
                    if (index != -1)
                    {
                        comboBoxAvailableProtocols.SelectedIndex = index;
                    }
                }
            }

            string filename = String.Empty;
            // protocolNames is null if the folder did not exist when the dialog loaded. If names
            // repeat, the last matching pair wins.
            foreach (Tuple<string, string> item in this.protocolNames ?? new List<Tuple<string, string>>())
            {
                if (item.Item1 == selProt)
                {
                    filename = item.Item2;
                }
            }

            if (filename != String.Empty)
            {
                string errorMsg;
                if (!LoadVoltageStepProtocol(filename, out errorMsg, true))
                {
                    GeneralGUITools.DisplayStandardErrorMessage("Could not load protocol file: " + errorMsg);
                }
            }

        }

        /// <summary>
        /// Reads the file through VoltageStepProtocolManager, checked against the running product
        /// version. It returns false with the manager's message on failure. With withUiUpdate
        /// false, a successful read only reports success and leaves Protocol and the controls
        /// unchanged.
        /// </summary>
        public bool LoadVoltageStepProtocol(string fileName, out string errorMsg, bool withUiUpdate)
        {
            errorMsg = string.Empty;
            VoltageStepProtocol protTmp;
            Tuple<bool, string> result = VoltageStepProtocolManager.LoadFromFile(fileName, Application.ProductVersion, out protTmp);
            if (result.Item1)
            {
                if (withUiUpdate)
                    UpdateUI(protTmp);

                return true;
            }

            errorMsg = result.Item2;
            return false;
        }

        /// <summary>
        /// Write protTemp into the UI elements
        /// </summary>
        /// <param name="protTmp"></param>
        private void UpdateUI(VoltageStepProtocol protTmp)
        {
            // The loaded object replaces Protocol, and the controls are then filled from it.
            this.Protocol = protTmp;

            this.textBoxProtocolName.Text = this.Protocol.ProtocolName;
            // Setting spin boxes and combo boxes fires their change handlers, which mark the
            // document dirty and redraw. That is why documentDirty is reset at the end. A
            // NumericUpDown throws if a value is outside its range, for example a Repeat outside 1
            // to 50.
            this.numericUpDownRepeat.Value = this.Protocol.Repeat;
            // Boxed ints match by value, so IndexOf finds the stored sweep count. A count other
            // than 2 or 4 gives -1 and clears the selection.
            comboBoxLeakSweeps.SelectedIndex = comboBoxLeakSweeps.Items.IndexOf(this.Protocol.LeakSubtraction.LeakSweeps);
            comboBoxLeakType.SelectedIndex = comboBoxLeakType.Items.IndexOf(this.Protocol.LeakSubtraction.Type.ToString());
            numericUpDownLeakHolding.Value = this.Protocol.LeakSubtraction.HoldingVoltage;
            checkBoxLeakSubtraction.Checked = this.Protocol.LeakSubtraction.Enabled;

            this.numericUpDownPCoeff.Value = this.Protocol.PCoefficient;
            this.numericUpDownICoeff.Value = this.Protocol.ICoefficient;
            comboBoxSampleRate.SelectedItem = this.Protocol.SampleRate;


            nudRoiLeft.Value = this.Protocol.ROIs[0].Left;
            nudRoiRight.Value = this.Protocol.ROIs[0].Right;

            nudBaselineRoiLeft.Value = this.Protocol.BaselineROI.Left;
            nudBaselineRoiRight.Value = this.Protocol.BaselineROI.Right;

            this.nudWaitTimeBetweenSweeps.Value = this.Protocol.WaitTimeBetweenSweeps;
            this.nudPotentialForWaitTime.Value = this.Protocol.PotentialForWaitTime;

            // Set directly because the spin box handlers only move the cursor when a value
            // actually changes. The baseline cursor is not set directly here.
            plotSteps.SetROICursor(ANALYSIS_ROI0_INDEX, this.Protocol.ROIs[0].Left, this.Protocol.ROIs[0].Right);

            BuildGridFromProtocol();

            // An empty step list is not drawn, so the plot still shows the curves of the protocol
            // it had before.
            if (this.Protocol.VoltageSteps.Count > 0)
                PlotStepProtocol();

            this.documentDirty = false;
        }

        /// <summary>
        /// Update the dataGridView according to the current Protocol.
        /// </summary>
        private void BuildGridFromProtocol()
        {
            // Every step column is removed, leaving only the Type column, before rebuilding.
            while (dataGridViewSteps.Columns.Count > 1)
            {
                dataGridViewSteps.Columns.RemoveAt(dataGridViewSteps.Columns.Count - 1);
            }

            // At least three step columns are always shown. Five steps give "Step 1" to "Step 5".
            int numOfCol = Math.Max(3, Protocol.VoltageSteps.Count);
            for (int i = 0; i < numOfCol; i++)
            {
                int index = dataGridViewSteps.Columns.Add("Step" + dataGridViewSteps.ColumnCount.ToString(),
                                   "Step " + dataGridViewSteps.ColumnCount.ToString());
                dataGridViewSteps.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            for (int i = 0; i < Protocol.VoltageSteps.Count; i++)
            {
                // Columns added by name hold text box cells in rows 0 to 2, so these casts hold.
                // Only columns that have a step get a checkbox cell in row 3.
                DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridViewSteps[i + 1, 0];
                cell.Value = Protocol.VoltageSteps[i].Voltage;

                cell = (DataGridViewTextBoxCell)dataGridViewSteps[i + 1, 1];
                cell.Value = Protocol.VoltageSteps[i].Wait;

                cell = (DataGridViewTextBoxCell)dataGridViewSteps[i + 1, 2];
                cell.Value = Protocol.VoltageSteps[i].Increment;

                DataGridViewCell dgvCell = new DataGridViewCheckBoxCell();
                dgvCell.Value = Protocol.VoltageSteps[i].RelevantVoltage;
                dataGridViewSteps.Rows[3].Cells[i + 1] = dgvCell;
            }

        }

        /// <summary>
        /// Joins the cleaned name with the script folder and sets the protocol file extension.
        /// </summary>
        private string GetFilenameFromProtocolName(string protName)
        {
            string filename = GeneralTools.ReplaceInvalidFileChars(protName, '_');
            string filenameTmp = Path.Combine(scriptFilesPath, filename);
            filenameTmp = Path.ChangeExtension(filenameTmp, VoltageStepProtocol.FileExtension);
            return filenameTmp;
        }

        private void OnCheckBoxLeakSubtractionCheckedChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
            // The leak settings can only be edited while leak subtraction is enabled.
            panelLeakProperties.Enabled = checkBoxLeakSubtraction.Checked;
        }

        /// <summary>
        /// Unsaved edits prompt for a save. The dialog then closes with Cancel whether or not that
        /// save succeeded.
        /// </summary>
        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            if (this.documentDirty)
            {
                if (MessageBox.Show("The protocol was changed. Do you want to save the protocol?", "Save Protocol", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveProtocolFile(false);
                }
            }
            this.canClose = true;
            // Mono raises FormClosing as the button sets DialogResult, before this handler: set it again.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// The dialog closes with Yes only when the save succeeds. Otherwise canClose stays false,
        /// so FormClosing keeps the dialog open despite the button's DialogResult.
        /// </summary>
        private void OnButtonAcceptClick(object sender, EventArgs e)
        {
            if (SaveProtocolFile(false))
            {
                this.canClose = true;
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                this.canClose = false;
            }
        }

        private void dataGridViewSteps_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void comboBoxAvailableProtocols_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void OnTextBoxProtocolNameTextChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
        }

        /// <summary>
        /// The dialog has no control box, so a close normally comes through the two buttons. Any
        /// close that neither button allowed is cancelled here.
        /// </summary>
        private void DlgVoltageStepProtocol_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !this.canClose;
        }

        /// <summary>
        /// Spin box changes move the red cursor. The pair is sent together, so both edges of the
        /// cursor are always updated.
        /// </summary>
        private void OnNudRoiLeftValueChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
            if (plotSteps == null)
                return;
            plotSteps.SetROICursor(ANALYSIS_ROI0_INDEX, (double)nudRoiLeft.Value, (double)nudRoiRight.Value);
        }

        private void OnNudRoiRightValueChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
            if (plotSteps == null)
                return;
            plotSteps.SetROICursor(ANALYSIS_ROI0_INDEX, (double)nudRoiLeft.Value, (double)nudRoiRight.Value);
        }

        /// <summary>
        /// The baseline spin boxes move the blue cursor the same way.
        /// </summary>
        private void OnNudBaselineRoiLeftValueChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
            if (plotSteps == null)
                return;
            plotSteps.SetROICursor(BASELINE_ROI_INDEX, (double)nudBaselineRoiLeft.Value, (double)nudBaselineRoiRight.Value);
        }

        private void OnNudBaselineRoiRightValueChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
            if (plotSteps == null)
                return;
            plotSteps.SetROICursor(BASELINE_ROI_INDEX, (double)nudBaselineRoiLeft.Value, (double)nudBaselineRoiRight.Value);
        }

        /// <summary>
        /// The wait time settings only mark the document dirty; they are read into Protocol at save
        /// time.
        /// </summary>
        private void OnNudPotentialForWaitTimeValueChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
        }

        private void OnNudWaitTimeBetweenSweepsValueChanged(object sender, EventArgs e)
        {
            this.documentDirty = true;
        }
    }
}
