/*
 * Handles the plate and script commands of the main window, logging, closing, and starting and
 * stopping scripts. Plates come from a file dialog, the database dialog or a newly created file;
 * all paths end in HandleOpenPlate. HandleOpenPlate loads into the shared plateSettings, backs up
 * the file, registers it in the database and prepares the plate view and script control. Scripts
 * are loaded into the read-only editor. Start checks referencing and the liquid setup, then
 * StartScript opens the recorder file and hands the editor text to the script control. The end of
 * a run is handled in OnScriptFinished in MainFormScriptControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RoboCtl;
using RoboDataReader;
using RoboGUI;
using RoboPropDll;
using RoboTools;
using Roboocyte2Tools;
using Robo2DB;
using RoboScript;

namespace Roboocyte2
{
    /// <summary>
    /// Main gui
    /// </summary>
    /// <remarks>defines the user interface for the work plate and everything accessible via the main window.</remarks>
    partial class MainForm
    {
        /// <summary>
        /// Loads the script. 
        /// </summary>
        /// <param name="FileName">Full filename of the script file.</param>
        private void LoadScript(String FileName)
        {
            // clear log text box:
            syntaxEditLog.Text = String.Empty;

            // The editor takes the file's content and its path becomes the current script; callers
            // decide whether Start becomes available.
            syntaxEditScript.LoadFile(FileName);
            currrentRecordingScriptFileName = FileName;
            textBoxScriptFileName.Text = currrentRecordingScriptFileName;
        }

        /// <summary>
        /// Handles user input of menu <i>File</i> <i>Load Plate</i>. 
        /// </summary>
        /// <param name="sender">unused.</param>
        /// <param name="e">unused.</param>
        private void OnMenuFilePlateOpenClick(object sender, EventArgs e)
        {
            // Opens in the plate directory with a filter on the plate file extension; cancelling
            // does nothing.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Robooyte2 / Roboinject plate files (*." + PlateSettings.FileExtension + ")|*." + PlateSettings.FileExtension + "|All files (*.*)|*.*";
            ofd.InitialDirectory = AppSettings.PathPlateFiles;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                HandleOpenPlate(ofd.FileName);
            }
        }

        /// <summary>
        /// Opens the plate.
        /// </summary>
        /// <remarks>Displays also a warning if (temporarily) modifications could be not saved.</remarks>
        /// <param name="fileName">Full filename of the plate file.</param>
        private void HandleOpenPlate(String fileName)
        {
            try
            {
                // A read-only file is refused before loading, because the plate is saved back to
                // the same file after each run and on close.
                if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    GeneralGUITools.DisplayStandardWarningMessage("Cannot open plate.\nThe plate file " + fileName + " is readonly.\nPlease make sure that the file is writeable");
                    return;
                }
                Cursor = Cursors.WaitCursor;
                Tuple<bool, String> res;
                // Old-format files go through the V1 loader, and the header is reset to the
                // current product name and version for the next save.
                if (Compatibility.IsFormatV1(fileName) == true)
                {

                    res = plateSettings.LoadForRoboocyte2V1(fileName, cfh.GetIniFileName(PlateSettings.PlateFileName));
                    plateSettings.Roboocyte2Header.InitForRobo2(Application.ProductName, Application.ProductVersion );
                }
                else
                {
                    res = plateSettings.LoadForRoboocyte2(fileName, cfh.GetIniFileName(PlateSettings.PlateFileName));
                }
                // Item1 reports success and Item2 carries the loader's error text.
                if (res.Item1 == true)
                {
                    currentPlateFileName = fileName;

                    // A .bak copy next to the plate is overwritten on every open; a failed copy
                    // only warns.
                    string backupFileName = Path.ChangeExtension(currentPlateFileName, "bak");
                    try
                    {
                        File.Copy(currentPlateFileName, backupFileName, true);
                    }
                    catch (Exception exc)
                    {
                        string msg = string.Format("Could not create backup of plate file.\nReason: {0}", exc.Message);
                        GeneralGUITools.DisplayStandardWarningMessage(msg);
                    }

                    try
                    {
                        // Database registration comes first. If it throws, the plate view, title
                        // and Start state are not updated, although plateSettings and
                        // currentPlateFileName already point at the new plate.
                        UpdateInjectionPlateDBInfo(plateSettings);

                        plateControl.Initialize(plateSettings);

                        Text = Application.ProductName + " - " + plateSettings.PlateInfo.PlateID;

                        IsDummyPlate = false;
                        // The recordings stored in the plate become the script control's starting
                        // state.
                        ScriptControl.ClearForNewPlate(plateSettings.RecordingInfos);

                        // The log file sits next to the plate under the same name: P1.rpf gives
                        // P1.log.
                        LogFileName = Path.ChangeExtension(fileName, "log");

                        SetEnableToolStripScriptCanStart(true);

                        SetEnableAlignmentWizard(true);

                        // The database tool stays disabled while a plate is open, and Close Plate
                        // re-enables it.
                        menuToolsDatabaseTool.Enabled = false;
                        menuFileClosePlate.Enabled = true;
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show("Failed to add plate to database\nReason:" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Cannot open plate file " + fileName + "\n" + res.Item2, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Cannot open plate file " + fileName + "\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads PlateID and PlateGUID from the first PlateInfo row of plate data built from the
        /// file; they are set even without a database. With a database, the plate is added unless
        /// it is already present. A false result means a stored plate has this GUID under another
        /// ID; this is reported and the plate stays open.
        /// </summary>
        private void UpdateInjectionPlateDBInfo(PlateSettings plateSettings)
        {
            RoboInjectPlateData plateData = new RoboInjectPlateData();
            plateData.Load(currentPlateFileName, plateSettings);
            currentPlateID = plateData.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<string>("PlateID");
            currentPlateGUID = plateData.RoboInjectPlateDS.Tables["PlateInfo"].Rows[0].Field<string>("PlateGUID");

            if (databaseUsed == false)
                return;

            if (dbMan.AddPlateToDBIfNecessary(plateData, currentPlateGUID, currentPlateID, currentPlateFileName, Application.ProductVersion) == false)
            {
                GeneralGUITools.DisplayStandardErrorMessage("Plate found in database with same GUID but different plate name");
                return;
            }
        }

        /// <summary>
        /// Prefills the next auto-incremented ID and refuses an ID whose file already exists,
        /// leaving an open plate as it was. The ID is recorded as last used only after that check.
        /// The new plate gets a fresh GUID, wells and sample list, is saved, and is then reopened
        /// through HandleOpenPlate so it goes through the same setup as any opened plate.
        /// </summary>
        private void menuFileNewEmptyPlate_Click(object sender, EventArgs e)
        {
            string plateIniFile = cfh.GetIniFileName("Plate.ini");
            List<string> plateNames = PlateTools.GetPlateNames(plateIniFile);
            // No dialog opens when the plate ini lists no plate types.
            if (plateNames.Count > 0)
            {
                // Copy taken before the dialog, so the open plate's ID, type and comment can be
                // put back if the new ID is refused.
                PropPlateInfo openPlateInfo = new PropPlateInfo { PlateID = plateSettings.PlateInfo.PlateID, PlateType = plateSettings.PlateInfo.PlateType, Comment = plateSettings.PlateInfo.Comment };
                DlgPlateInfo dlg = new DlgPlateInfo(plateSettings.PlateInfo, plateNames, AppSettings.DefaultPlateType);
                if ((AppSettings.AutoIncrementPlateID == true) && !String.IsNullOrEmpty(AppSettings.LastUsedPlateID))
                {
                    string nextPlateID = PlateTools.GenerateAutoIncrementedPlateID(AppSettings.LastUsedPlateID);
                    dlg.textBoxPlateID.Text = nextPlateID;
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The type just chosen, already written into PlateInfo by the dialog, becomes
                    // the default.
                    if (dlg.cbSetAsDefaultPlate.Checked == true)
                    {
                        AppSettings.DefaultPlateType = plateSettings.PlateInfo.PlateType;
                    }
                    string newPlateFileName = PlateTools.GetFilenameInPlatesdirectoryFromPlateID(plateSettings.PlateInfo.PlateID, AppSettings.PathPlateFiles, PlateFileExtension);
                    if (File.Exists(newPlateFileName) == true)
                    {
                        MessageBox.Show("Plate file " + newPlateFileName + " already exists. Please use different Plate ID");
                        // The dialog wrote into the open plate's info: the open plate keeps its own.
                        plateSettings.PlateInfo.PlateID = openPlateInfo.PlateID;
                        plateSettings.PlateInfo.PlateType = openPlateInfo.PlateType;
                        plateSettings.PlateInfo.Comment = openPlateInfo.Comment;
                        return;
                    }
                    currentPlateFileName = newPlateFileName;
                    AppSettings.LastUsedPlateID = plateSettings.PlateInfo.PlateID;
                    AppSettings.SavePlateToIni();

                    // The geometry of the chosen type is loaded first, so rows, columns and the
                    // new well list match it.
                    plateSettings.Config.ReadFromIni(plateSettings.PlateInfo.PlateType, cfh.GetIniFileName("Plate.ini"));
                    plateSettings.PlateInfo.guid = Guid.NewGuid();
                    plateSettings.PlateInfo.Date = DateTime.Now;
                    plateSettings.PlateInfo.Rows = plateSettings.Config.NumRows;
                    plateSettings.PlateInfo.Columns = plateSettings.Config.NumCols;
                    plateSettings.InitializePropWells(plateSettings.Config);
                    plateSettings.InitializeSampleList(AppSettings.NumberOfSampleTubes);
                    plateSettings.WellSampleInfos = new PropWellSampleInfos();

                    // Saved first so HandleOpenPlate reads the new file from disk.
                    SavePlate();
                    HandleOpenPlate(currentPlateFileName);
                }
            }
            else
            {
                MessageBox.Show(string.Format("Plates not found, file: {0}", plateIniFile));
            }
        }

        /// <summary>
        /// Saves to currentPlateFileName and, on failure, offers to retry in another folder with
        /// the same file name. Answering No or cancelling the folder dialog ends the loop with the
        /// plate unsaved. A retry changes currentPlateFileName, so later saves follow the new
        /// folder. Example: &lt;plates&gt;\P1.rpf fails, the user picks &lt;other&gt;, and the next
        /// attempt writes &lt;other&gt;\P1.rpf.
        /// </summary>
        private void SavePlate()
        {
            if (String.IsNullOrEmpty(currentPlateFileName))
            {
                GeneralGUITools.DisplayStandardErrorMessage("Plate name not defined. Cannot save plate file. Please create a new plate or open an existing plate file.");
                return;
            }

            ResultTuple result;
            do
            {
                // Each attempt stamps the header with the time of that attempt.
                plateSettings.XmlHeader.FileDate = DateTime.Now;
                result = plateSettings.SaveForRoboinjectV2(currentPlateFileName);
                if (!result.IsOK())
                {
                    if (MessageBox.Show(result.Message + "\nDo you want to save to another directory?", "Error saving File.", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        break;

                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    if (fbd.ShowDialog() != DialogResult.OK)
                        break;

                    string plateFile = Path.GetFileName(currentPlateFileName);
                    currentPlateFileName = Path.Combine(fbd.SelectedPath, plateFile);
                }
            } while (!result.IsOK());
        }

        private void menuFileLoadPlateFromDatabase_Click(object sender, EventArgs e)
        {
            // The dialog works on the shared dataset and the current database and can look in both
            // the Roboinject and the Roboocyte2 plate directories; an empty selection is ignored.
            DlgDBPlates dlg = new DlgDBPlates(roboocyte2DataSet, Robo2DBManager.CurrentDatabase, roboinjectPlatesDirectory, AppSettings.PathPlateFiles);
            if ((dlg.ShowDialog() == DialogResult.OK) && (dlg.SelectedPlate != String.Empty))
            {
                HandleOpenPlate(dlg.SelectedPlate);
            }
        }

        /// <summary>
        /// Saves the plate only if its file still exists, shows a save error without stopping, then
        /// clears the plate view, plots and title. SetEnableToolStripScriptCanStart(false) turns
        /// Start off and Stop on, and the database tool becomes available again.
        /// </summary>
        private void OnMenuFileClosePlateClick(object sender, EventArgs e)
        {
            if (currentPlateFileName != String.Empty && File.Exists(currentPlateFileName) == true)
            {
                ResultTuple result = plateSettings.SaveForRoboocyte2(currentPlateFileName);
                if (!result.IsOK())
                {
                    GeneralGUITools.DisplayStandardErrorMessage(result.Message);
                }
            }
            currentPlateFileName = String.Empty;
            plateControl.Clear();
            ClearDisplays();
            Text = Application.ProductName + " - unknown";
            IsDummyPlate = false;
            SetEnableToolStripScriptCanStart(false);
            menuToolsDatabaseTool.Enabled = true;
            menuFileClosePlate.Enabled = false;
        }

        /// <summary>
        /// Handles user input of menu <i>Script</i> <i>Load Script...</i>. 
        /// </summary>
        /// <param name="sender">unused.</param>
        /// <param name="e">unused.</param>
        private void OnMenuFileLoadScriptClick(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = ScriptLanguage.ToString() + " script files (*." + ScriptControl.ScriptFileExtension + ")|*." + ScriptControl.ScriptFileExtension + "|All files (*.*)|*.*";
            ofd.InitialDirectory = AppSettings.PathScriptFiles;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                LoadScript(ofd.FileName);

                // Start is only considered for a plate with an ID that is not the dummy plate;
                // SetEnableToolStripScriptCanStart then also checks the connection.
                if ((plateSettings.PlateInfo.PlateID != null) && (IsDummyPlate == false))
                {
                    SetEnableToolStripScriptCanStart(true);
                }
            }
        }

        /// <summary>
        /// Writes the editor's current text under a new name and makes that file the current
        /// script, so later starts and logs refer to it. Without a loaded script only an error is
        /// shown.
        /// </summary>
        private void OnMenuFileSaveScriptAsClick(object sender, EventArgs e)
        {
            if (currrentRecordingScriptFileName != String.Empty)
            {
                saveFileDialog1.Filter = ScriptLanguage.ToString() + " script files (*." + ScriptControl.RSEngine.ScriptFileExtension + ")|*." + ScriptControl.RSEngine.ScriptFileExtension + "|All files (*.*)|*.*";
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(currrentRecordingScriptFileName);
                saveFileDialog1.FileName = Path.GetFileName(currrentRecordingScriptFileName);
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    syntaxEditScript.SaveFile(saveFileDialog1.FileName);
                    currrentRecordingScriptFileName = saveFileDialog1.FileName;
                    textBoxScriptFileName.Text = currrentRecordingScriptFileName;
                }
            }
            else
                GeneralGUITools.DisplayStandardErrorMessage("No script loaded");
        }

        /// <summary>
        /// Handles user input of menu <i>Settings</i> <i>Set Directories...</i>. 
        /// </summary>
        /// <param name="sender">unused.</param>
        /// <param name="e">unused.</param>
        private void OnMenuSettingsSetDirectories(object sender, EventArgs e)
        {
            // Opens the dialog in non-mandatory mode (false). On OK the paths are saved and any
            // missing directory is created, so later file dialogs and saves find them.
            DlgSetDirectories dlg = new DlgSetDirectories(AppSettings, cfh.GetIniFileBasePath(Environment.SpecialFolder.Personal), false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AppSettings.SavePathToIni();
                // Make sure the directories exist:
                if (!System.IO.Directory.Exists(AppSettings.PathPlateFiles))
                {
                    System.IO.Directory.CreateDirectory(AppSettings.PathPlateFiles);
                }
                if (!System.IO.Directory.Exists(AppSettings.PathScriptFiles))
                {
                    System.IO.Directory.CreateDirectory(AppSettings.PathScriptFiles);
                }
                if (!System.IO.Directory.Exists(AppSettings.PathLiquidFiles))
                {
                    System.IO.Directory.CreateDirectory(AppSettings.PathLiquidFiles);
                }
            }
        }

        private void OnMenuSettingsOptionsClick(object sender, EventArgs e)
        {
            DlgOptions dlg = new DlgOptions(AppSettings);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AppSettings.SaveOptionsToIni();
                // The control re-reads the user ini, so changed options reach the device without a
                // restart.
                ctlR2.ReadUserIniFile();
            }
        }

        /// <summary>
        /// Opens the editor dialog with the device, plate geometry and liquid configurations. On OK
        /// the file named by the dialog is loaded, which also clears the log.
        /// </summary>
        private void OnButtonScriptTabEditScriptClick(object sender, EventArgs e)
        {
            if (currrentRecordingScriptFileName != String.Empty)
            {
                ConfigFileHelper cfhEditor = new ConfigFileHelper(roboScriptSettingsFileName, Application.ProductName);
                String appSettingsFileEditor = cfhEditor.GetUserAppSettingsIniFileName();
                Nini.Config.IniConfigSource roboScriptAppSettings = new Nini.Config.IniConfigSource(appSettingsFileEditor);

                DlgEditScript dlg = new DlgEditScript(ctlR2, currrentRecordingScriptFileName, ScriptLanguage, AppSettings, plateSettings.Config, roboScriptAppSettings, currentValveCompoundConfiguration, currentGilsonCompoundConfiguration);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    LoadScript(dlg.ScriptFileName);
                }
            }
            else
                GeneralGUITools.DisplayStandardErrorMessage("No script loaded");
        }

        /// <summary>
        /// Implements ILogger for RoboLogger. Calls from other threads are passed to the UI thread
        /// with Invoke, so the calling thread waits until the text is added. Each message rebuilds
        /// the whole editor text, and the view then moves to the end.
        /// </summary>
        public void LogMsg(enLogSource logSource, String message, EnSeverity severity)
        {
            if (this.InvokeRequired == true)
            {
                // called from different thread:
                this.Invoke(new Action<enLogSource, String, EnSeverity>(LogMsg), logSource, message, severity);
                return;
            }

            // Errors and warnings get a prefix; other severities are written without one.
            if (severity == EnSeverity.Error)
            {
                syntaxEditLog.Text += "Error: ";
            }
            if (severity == EnSeverity.Warning)
                syntaxEditLog.Text += "Warning: ";

            // perform main log message output
            syntaxEditLog.Text += message + "\r\n";
            syntaxEditLog.MoveFileEnd();
            return;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A null ScriptControl means Load stopped early, so there is nothing to save or shut
            // down.
            if (ScriptControl != null)
            {
                // Closing is cancelled outright while a script runs.
                if (isScriptInProgress == true)
                {
                    GeneralGUITools.DisplayStandardInfoMessage("A script is still running. The program cannot be closed. Please stop the script first.");
                    e.Cancel = true;
                    return;
                }

                if (documentDirty == true)
                { 
                    plateSettings.SaveForRoboocyte2(currentPlateFileName);
                }

                // Pumps, valves and axes are put into their rest state only when a device is
                // attached.
                if (IsDeviceConnected == true)
                {
                    RoboTurnOffProcedure();
                }
            }
        }

        /// <summary>
        /// Stores window geometry, splitter distances and axis tracking flags even when window
        /// restoring is off; a denied write to the ini is ignored.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppSettings.WindowWidth = this.Width;
            AppSettings.WindowHeight = this.Height;
            AppSettings.WindowTop = this.Top;
            AppSettings.WindowLeft = this.Left;
            AppSettings.VerticalSplitterDistance = splitVertical.SplitterDistance;
            AppSettings.HLeftSplitterDistance = splitHorizontalLeft.SplitterDistance;
            AppSettings.HRightSplitterDistance = splitHorizontalRight.SplitterDistance;

            AppSettings.RecordingDisplayTrackYMax = displayRecording.IsTrackYMaxEnabled();
            AppSettings.RecordingDisplayTrackYMin = displayRecording.IsTrackYMinEnabled();
            AppSettings.RecordingDisplayEnableXAxisTracking = displayRecording.IsXAxisTrackingEnabled();
            AppSettings.ControlDisplayTrackYMax = displayLongTerm.IsTrackYMaxEnabled();
            AppSettings.ControlDisplayTrackYMin = displayLongTerm.IsTrackYMinEnabled();
            AppSettings.ControlDisplayEnableXAxisTracking = displayLongTerm.IsXAxisTrackingEnabled();

            try
            {
                AppSettings.SaveGUIToIni();
            }
            catch (UnauthorizedAccessException)
            {
                // in case of unauthorized access: do nothing
            }
        }

        private void OnMenuRoboocyteStartClick(object sender, EventArgs e)
        {
            OnToolStripButtonStart_Click(sender, e);
        }

        private void OnToolStripButtonStart_Click(object sender, EventArgs e)
        {
            // Log, editor styles and plots are cleared before anything else, even if the user then
            // declines to start.
            ClearEditors();
            ClearDisplays();

            // Hands the plate's well selection to the script control for real plates.
            SetWellsToScriptControl();

            bool proceed;
            // With both carrier and Z axis referenced, the liquid configuration check decides.
            // Otherwise the user is asked, with the unreferenced parts named, and the liquid check
            // is skipped. Example: XY referenced but not Z gives "Z axis".
            if (ctlR2.HasReferenceXY() && ctlR2.HasReferenceZ())
            {
                proceed = IsLiquidConfigurationOK();
            }
            else
            {
                string notReferencedDevice;
                if (ctlR2.HasReferenceXY() == false && ctlR2.HasReferenceZ() == false)
                    notReferencedDevice = "Carrier and Z axis";
                else if (ctlR2.HasReferenceXY() == false)
                    notReferencedDevice = "Carrier";
                else
                    notReferencedDevice = "Z axis";

                if (GeneralGUITools.DisplayYesNoQuestion("No reference movement for " + notReferencedDevice + " was made yet\nDo you want to start the script anyway?") == DialogResult.No)
                    proceed = false;
                else
                    proceed = true;
            }
            // isScriptInProgress follows whether the script actually started.
            if (proceed == true)
                isScriptInProgress = StartScript();
            else
                isScriptInProgress = false;
        }

        /// <summary>
        /// Returns false when the user declines to run without a configuration or the Gilson cannot
        /// be reset. For Gilson, the device is reset and given the rack names of the loaded
        /// configuration. For valves, the question is only asked when the missing-configuration
        /// warning is enabled; otherwise a missing configuration passes.
        /// </summary>
        private bool IsLiquidConfigurationOK()
        {
            bool isOK = true;
            if (AppSettings.GilsonUsed == true)
            {
                if (currentGilsonCompoundConfiguration == null)
                {
                    if (GeneralGUITools.DisplayYesNoQuestion("No liquid configuration for Gilson is set. Gilson commands in the script will lead to the script being cancelled.\nDo you want to start the script anyway?") == DialogResult.No)
                        isOK = false;
                }

                try
                {
                    ctlR2.Gilson.Reset();
                    if (currentGilsonCompoundConfiguration != null)
                        ctlR2.Gilson.SetRacks(currentGilsonCompoundConfiguration.GetRackNames());
                }
                catch (Branelor.Usb.CUsbExceptionNet exc)
                {
                    RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Error initializing Gilson:\n" + exc.Message);
                    isOK = false;
                }
            }
            else
            {
                if (currentValveCompoundConfiguration == null)
                {
                    if (AppSettings.ShowWarningIfLiquidConfigIsMissing == true)
                    {
                        if (MessageBox.Show("Compound configuration not set. Do you want to start the script anyway?", Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.No)
                            isOK = false;
                    }
                }
            }
            return isOK;
        }

        /// <summary>
        /// Refreshes the liquid configuration, opens the recorder file and hands the editor text,
        /// not the file on disk, to the script control. Returns true only when the script control
        /// accepted and started the script. The load, manual, alignment and Start controls then
        /// stay locked until OnScriptFinished.
        /// </summary>
        private bool StartScript()
        {
            LoadLiquidConfig();

            var scriptStarted = false;
            String sourceScriptCode = syntaxEditScript.Text;
            var scriptInfo = new FileInfo(currrentRecordingScriptFileName);
            try
            {

                if (RecorderUsed == true)
                {
                    string plateDir = Path.GetDirectoryName(currentPlateFileName);
                    // when plate is dummy there might not be a path
                    if (string.IsNullOrEmpty(plateDir))
                        plateDir = AppSettings.PathPlateFiles;
                    // The recorder file is opened in the plate's folder for this plate's info and
                    // file name.
                    recorder.OpenFile(plateDir, plateSettings.PlateInfo, currentPlateFileName);
                }

                try
                {
                    String synAnalMsg;
                    if (ScriptControl.StartScript(scriptInfo, sourceScriptCode, out synAnalMsg))
                    {
                        pictureBoxScriptResult.Image = Properties.Resources.LEDgreen;
                        labelScriptResult.Text = "running";

                        SetEnableToolStripScriptCanStart(false);
                        SetEnableManualMode(false);
                        SetEnableLoadTab(false);
                        SetEnableAlignmentWizard(false);
                        scriptStarted = true;
                    }
                    else
                        MessageBox.Show("Syntax error: " + synAnalMsg);
                }
                catch (Branelor.Usb.CUsbExceptionNet exc)
                {
                    // A USB failure at start goes through the normal finish path with a USB error
                    // state, which restores the UI; batchTestInProgress is cleared first so no
                    // next script follows.
                    var usbErrorArgs = new ScriptEngine.BranelorScript.ScriptFinishedEventArgs("USB error: " + exc.Message, ScriptEngine.BranelorScript.ScriptFinishedState.sftUsbError);
                    batchTestInProgress = false;
                    HandleScriptFinished(usbErrorArgs);
                }
                // Set after any attempt that reached the script control, whether or not the script
                // started.
                documentDirty = true;
            }
            catch (System.FormatException exc)
            {
                var m = "Format error in raw data file: " + exc.Message + "\nCannot start script.\nPlease use another plate or last saved backup data file and try again";
                GeneralGUITools.DisplayStandardErrorMessage(m);
            }
            catch (RoboCtl.ExcRoboControl exc)
            {
                var m = string.Format("Error in Roboocyte2 control ({0}: ", exc.Origin.ToString());
                m +=  exc.Message;
                m += "\nCannot start script.\n";
                GeneralGUITools.DisplayStandardErrorMessage(m);
            }
            catch (Exception exc)
            {
                var m = "Error in raw data file: " + exc.Message + "\nCannot start script.\nPlease use another plate or last saved backup data file and try again";
                GeneralGUITools.DisplayStandardErrorMessage(m);
            }
            finally
            {
                // The recorder file is closed again whenever the script did not start.
                if ((RecorderUsed == true) && (scriptStarted == false))
                    recorder.CloseFile();
            }
            return scriptStarted;
        }

        /// <summary>
        /// The dummy plate is skipped; its test wells were set in InitializePlateForDebugMode.
        /// </summary>
        private void SetWellsToScriptControl()
        {
            if ((plateSettings.PlateInfo.PlateID != null) && (IsDummyPlate == false))
            {
                ScriptControl.SetSelectedForRecording(plateSettings.Wells, plateSettings.Config);
            }
        }

        /// <summary>
        /// Resets both plots to the default channels: CHID_IC on the recording plot and on the
        /// long-term left axis, and CHID_UV and CHID_UC on the long-term right axis, the latter
        /// drawn in chartreuse.
        /// </summary>
        private void ClearDisplays()
        {
            displayRecording.RemoveChannels();
            displayRecording.AddChannel(RoboPropDll.PropAmplifier.CHID_IC);

            displayLongTerm.ClearChannels();
            displayLongTerm.ClearChannelsY2();

            displayLongTerm.AddChannel(RoboPropDll.PropAmplifier.CHID_IC);
            displayLongTerm.AddChannelY2(RoboPropDll.PropAmplifier.CHID_UV);
            displayLongTerm.AddChannelY2(RoboPropDll.PropAmplifier.CHID_UC, Color.Chartreuse);
        }

        /// <summary>
        /// Empties the log and removes the error and current-step line styles; a lastErrorLine
        /// below zero means no error line is marked.
        /// </summary>
        private void ClearEditors()
        {
            syntaxEditLog.Text = String.Empty;

            if (lastErrorLine >= 0)
            {
                syntaxEditScript.Source.LineStyles.RemoveLineStyle(lastErrorLine);
            }
            lastErrorLine = RoboScriptControl.NotInitialized;

            syntaxEditScript.Source.LineStyles.RemoveLineStyle(lastLine);
        }

        private void OnToolStripButtonPause_Click(object sender, EventArgs e)
        {

        }

        private void menuRoboocyteStop_Click(object sender, EventArgs e)
        {
            OnToolStripButtonStop_Click(sender, e);
        }

        /// <summary>
        /// Only asks the script to stop as cancelled; the UI is restored when the engine reports
        /// the end through OnScriptFinished.
        /// </summary>
        private void OnToolStripButtonStop_Click(object sender, EventArgs e)
        {
            ScriptControl.StopScript(ScriptEngine.BranelorScript.EnScriptStopReason.ScriptCanceled);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DlgAbout dlg1;
            // The database version is shown only when a database is in use.
            if (databaseUsed == true)
                dlg1 = new DlgAbout(ctlR2, dbMan.GetLatestDBVersionString());
            else
                dlg1 = new DlgAbout(ctlR2, "N/A");
            dlg1.ShowDialog();
        }

        private void menuItemHelp_Click(object sender, EventArgs e)
        {
            // The help file is the product name with a .chm extension next to the executable; a
            // product name X gives X.chm.
            string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            string helpFileName = Path.ChangeExtension(Application.ProductName, "chm");
            string helpFile = Path.Combine(exeDir, helpFileName);
            Help.ShowHelp(this, helpFile);
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so a running script still blocks exit.
            Close();
        }
    }

}
