/*
 * Handles the device tools of the main window: manual mode, alignment wizard, park and home moves,
 * the database tool and the choice of liquid configuration. Holds the helpers that enable those
 * controls from IsDeviceConnected, the plate ID and IsDummyPlate. Also runs batch tests: a queue
 * of scripts from the TestScripts folder is started one by one. StartNextBatchScript starts each
 * script, and OnScriptFinished calls it again while batchTestInProgress stays true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using RoboDataReader;
using RoboPropDll;
using RoboTools;
using Robo2DB;
using RoboScript;

namespace Roboocyte2
{
    partial class MainForm
    {
        private void OnMenuToolsManualMode(object sender, EventArgs e)
        {
            ShowManualModeDialog();
        }

        private void toolStripButtonManualControl_Click(object sender, EventArgs e)
        {
            ShowManualModeDialog();
        }

        /// <summary>
        /// Holding Shift while opening selects debug mode, which shows the automatic CX compensation
        /// box. Script-driven well events are suspended while the dialog is open. Afterwards the
        /// plate is saved with the script control's recording infos, but only if the plate file
        /// exists.
        /// </summary>
        private void ShowManualModeDialog()
        {
            bool debugMode;
            if ((Control.ModifierKeys & Keys.Shift) != 0)
                debugMode = true;
            else
                debugMode = false;

            // With the flag cleared, OnScriptControlEvtWell ignores well events while the dialog
            // drives the device; the flag is set again once the modal dialog returns.
            ctlR2.RecordingStartedFromScript = false;
            DlgManualMode dlg = new DlgManualMode(ctlR2, AppSettings, currentPlateFileName, plateSettings, ScriptControl, currentValveCompoundConfiguration, currentGilsonCompoundConfiguration, dbMan, debugMode);
            dlg.ShowDialog();
            ctlR2.RecordingStartedFromScript = true;

            if (currentPlateFileName != String.Empty && File.Exists(currentPlateFileName) == true)
            {
                plateSettings.RecordingInfos = ScriptControl.RecordingInfos;
                plateSettings.SaveForRoboocyte2(currentPlateFileName); 
            }
        }

        /// <summary>
        /// Manual control and both park and home commands are enabled only when asked and a device
        /// is connected.
        /// </summary>
        private void SetEnableManualMode(bool enable)
        {
            if ((enable == true) && (IsDeviceConnected == true))
            {
                toolStripButtonManualControl.Enabled = true;
                menuToolsManualMode.Enabled = true;
                toolStripButtonMoveToParkPos.Enabled = true;
                menuRoboocyteMoveToParkingPosition.Enabled = true;
                toolStripButtonMoveToHomePos.Enabled = true;
                menuRoboocyteMoveToHomePosition.Enabled = true;
            }
            else
            {
                toolStripButtonManualControl.Enabled = false;
                menuToolsManualMode.Enabled = false;
                toolStripButtonMoveToParkPos.Enabled = false;
                menuRoboocyteMoveToParkingPosition.Enabled = false;
                toolStripButtonMoveToHomePos.Enabled = false;
                menuRoboocyteMoveToHomePosition.Enabled = false;
            }
        }

        /// <summary>
        /// Locks the file and script menus, the open button and the edit button during a run, so
        /// the plate and script cannot change under a running script.
        /// </summary>
        private void SetEnableLoadTab(bool enable)
        {
            menuFile.Enabled = enable;
            menuScript.Enabled = enable;
            toolStripButtonFileOpen.Enabled = enable;
            buttonScriptTabEditScript.Enabled = enable;
        }

        private void OnMenuItemDebugIVProtocolClick(object sender, EventArgs e)
        {
            // Debug dialog given the script directory, the product version and the device's
            // available sample rates.
            DlgVoltageStepProtocol dlg = new DlgVoltageStepProtocol(AppSettings.PathScriptFiles, Application.ProductVersion, ctlR2.GetListOfAvailableSampleRates(), true);
            dlg.ShowDialog();
        }

        private void menuToolsAlignmentWizard_Click(object sender, EventArgs e)
        {
            ShowAlignmentWizard();
        }

        private void toolStripButtonAlignment_Click(object sender, EventArgs e)
        {
            ShowAlignmentWizard();
        }

        /// <summary>
        /// Reads the air pressure before opening the wizard. Any control error from the read or
        /// from the wizard is reported as too low pressure with the value read so far, which is 0
        /// if the read did not set it.
        /// </summary>
        private void ShowAlignmentWizard()
        {
            int pressure = 0;
            try
            {
                ctlR2.PlateCarrier.GetAirPressure(out pressure);
                DlgAlignmentWizard dlg = new DlgAlignmentWizard(ctlR2, plateSettings, pressure);
                dlg.Owner = this;
                dlg.ShowDialog();
            }
            catch (RoboCtl.ExcRoboControl)
            {
                string msg = string.Format("Pressure too low ({0} hPa). Cannot start Alignment Wizard", pressure);
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage(msg);
            }
        }

        /// <summary>
        /// Enabled only for a connected device and an open plate with an ID that is not the dummy
        /// plate, since the wizard works on plateSettings.
        /// </summary>
        private void SetEnableAlignmentWizard(bool enable)
        {
            if ((enable == true) && (IsDeviceConnected == true) && (plateSettings.PlateInfo.PlateID != null) && (IsDummyPlate == false))
            {
                toolStripButtonAlignment.Enabled = true;
                menuRoboocyteAlignmentWizard.Enabled = true;
            }
            else
            {
                toolStripButtonAlignment.Enabled = false;
                menuRoboocyteAlignmentWizard.Enabled = false;
            }
        }

        /// <summary>
        /// Queues every script in TestScripts under the script directory, in the order GetFiles
        /// returns them, and starts the first; a missing folder does nothing.
        /// </summary>
        private void batchTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string scriptTestDirectory = Path.Combine(AppSettings.PathScriptFiles, "TestScripts");
            DirectoryInfo testDir = new DirectoryInfo(scriptTestDirectory);
            if (testDir.Exists == false)
                return;

            FileInfo[] files = testDir.GetFiles("*." + ScriptControl.ScriptFileExtension);

            batchTestScriptFiles = new Queue<string>();
            foreach (FileInfo f in files)
            {
                // The exact extension is checked again after the wildcard search.
                if (f.Extension == ("." + ScriptControl.ScriptFileExtension))
                {
                    batchTestScriptFiles.Enqueue(f.FullName);
                }
            }
            StartNextBatchScript();
        }

        /// <summary>
        /// Runs without the referencing and liquid checks of the Start button. The batch continues
        /// only while scripts start: a failed start clears batchTestInProgress, and
        /// OnScriptFinished calls this again while the flag is set. An empty queue ends the batch.
        /// </summary>
        private void StartNextBatchScript()
        {
            if (batchTestScriptFiles.Count > 0)
            {
                LoadScript(batchTestScriptFiles.Dequeue());
                ClearEditors();
                ClearDisplays();
                SetWellsToScriptControl();
                isScriptInProgress = StartScript();
                batchTestInProgress = isScriptInProgress;
            }
            else
            {
                batchTestInProgress = false;
            }
        }

        /// <summary>
        /// The flag is cleared before stopping, so OnScriptFinished does not start the next script.
        /// </summary>
        private void BatchStop()
        {
            batchTestInProgress = false;
            ScriptControl.StopScript(ScriptEngine.BranelorScript.EnScriptStopReason.None);
        }

        /// <summary>
        /// Lets the running script finish; OnScriptFinished then finds the flag cleared and starts
        /// nothing more.
        /// </summary>
        private void BatchStopAfterCurrentScript()
        {
            batchTestInProgress = false;
        }

        private void batchStopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BatchStop();
        }

        private void batchStopAfterCurrentScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BatchStopAfterCurrentScript();
        }

        private void OnMenuToolsDatabaseToolClick(object sender, EventArgs e)
        {
            // The user ini is re-read from disk so a database path written by the tool is picked
            // up; this local helper hides the field of the same name.
            ConfigFileHelper cfh = new ConfigFileHelper(appSettingsFileName, Application.ProductName);

            string appSettingsFile = cfh.GetUserAppSettingsIniFileName();
            Nini.Config.IniConfigSource iniCfg = new Nini.Config.IniConfigSource(appSettingsFile);
            string dbFile = GetDBFileName(iniCfg);

            DlgDatabaseTool dlg = new DlgDatabaseTool(iniCfg, dbFile, dbTemplate, roboocyte2DataSet);
            dlg.ShowDialog();

            // After a change, a fresh manager is built on the same adapters and dataset and
            // initialised for the new file.
            if (dlg.DatabaseChanged == true)
            {
                dbMan = new Robo2DBManager(tableAdapterManager, roboocyte2DataSet);

                dbFile = GetDBFileName(iniCfg);
                HandleChangeOfDatabase(dbFile);
                AppSettings.SavePathToIni();
            }
        }
        
        /// <summary>
        /// AppSettings.DatabaseFile is updated only when the new database initialised; the wait
        /// cursor is reset in every case.
        /// </summary>
        private void HandleChangeOfDatabase(string dbFile)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (InitDatabase(dbFile) == false)
                {
                    MessageBox.Show("Could not initialize DB");
                }
                else
                {
                    AppSettings.DatabaseFile = dbFile;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets the user pick a saved configuration for the active mode, with the current one
        /// preselected. A different name is loaded, shown and written to the ini. Picking the
        /// current name again changes nothing and does not reload it.
        /// </summary>
        private void menuToolsLiquidHandling_Click(object sender, EventArgs e)
        {
            if (AppSettings.UseLiquidHandling == false)
            {
                MessageBox.Show("Liquid handling is turned off");
                return;
            }

            LoadLiquidConfigurations();
            IList<string> liquidConfigNames; 
            if (AppSettings.GilsonUsed == true)
                liquidConfigNames = configManagerGilson.GetAllCompoundConfigurationNames();
            else
                liquidConfigNames = configManagerValve.GetAllCompoundConfigurationNames();

            DlgLiquidConfigSelection dlg;
            if (AppSettings.GilsonUsed ? currentGilsonCompoundConfiguration == null : currentValveCompoundConfiguration == null)
                dlg = new DlgLiquidConfigSelection(liquidConfigNames, String.Empty, AppSettings.GilsonUsed);
            else
            {
                if (AppSettings.GilsonUsed == true)
                    dlg = new DlgLiquidConfigSelection(liquidConfigNames, currentGilsonCompoundConfiguration.Name, AppSettings.GilsonUsed);
                else
                    dlg = new DlgLiquidConfigSelection(liquidConfigNames, currentValveCompoundConfiguration.Name, AppSettings.GilsonUsed);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.SelectedConfigName != null)
                {
                    if (AppSettings.GilsonUsed == true)
                    {
                        if ((currentGilsonCompoundConfiguration == null) || (dlg.SelectedConfigName != currentGilsonCompoundConfiguration.Name))
                        {
                            LoadSavedGilsonCompoundConfiguration(dlg.SelectedConfigName);
                            SetLabelLiquidInfo();
                            AppSettings.GilsonCompoundConfiguration = dlg.SelectedConfigName;
                            AppSettings.SaveLiquidHandlingToIni();
                        }
                        else
                        {
                            // nothing changed
                        }
                    }
                    else
                    {
                        if ((currentValveCompoundConfiguration == null) || (dlg.SelectedConfigName != currentValveCompoundConfiguration.Name))
                        {
                            LoadSavedValveCompoundConfiguration(dlg.SelectedConfigName);
                            SetLabelLiquidInfo();
                            AppSettings.LiquidValveCompoundConfiguration = dlg.SelectedConfigName;
                            AppSettings.SaveLiquidHandlingToIni();
                        }
                        else
                        {
                            // nothing changed
                        }
                    }
                }
            }
        }

        private void menuToolR2LiquidHandling_Click(object sender, EventArgs e)
        {
            // Started without waiting; configurations saved there are found at the next rescan,
            // for example when a script starts.
            Process.Start(Path.Combine(Application.StartupPath, "R2LiquidHandling.exe"));
        }

        /// <summary>
        /// Debug helper: runs two batch files one after the other, waiting for each, then opens
        /// DummyPlate_Release.rpf from the plate directory. It then reinitialises the database
        /// named in the Database section of the common cfg.
        /// </summary>
        private void menuDebugOpenNewEmptyDummyPlate_Click(object sender, EventArgs e)
        {
            string commonCfgFile = cfh.GetIniFileName(commonConfigFileName);
            Nini.Config.IniConfigSource cfg = new Nini.Config.IniConfigSource(commonCfgFile);
            string dbFile = GetDBFileName(cfg);

            Process p = Process.Start(@"d:\Programming\Robo2\Roboocyte2\TestFiles\NewDummyPlate_Release.bat");
            p.WaitForExit();
            Process p2 = Process.Start(@"d:\Programming\Robo2\Roboocyte2\TestFiles\NewDatabase_Release.bat");
            p2.WaitForExit();

            HandleOpenPlate(Path.Combine(AppSettings.PathPlateFiles, "DummyPlate_Release.rpf"));

            HandleChangeOfDatabase(dbFile);
        }

        /**********************************************************************/
        // Roboocyte Menu

        private void menuRoboocyteMoveToParkingPosition_Click(object sender, EventArgs e)
        {
            OnToolStripButtonMoveToParkPosClick(sender, e);
        }

        /// <summary>
        /// Control errors are only shown.
        /// </summary>
        private void OnToolStripButtonMoveToParkPosClick(object sender, EventArgs e)
        {
            try
            {
                ctlR2.MoveToParkPos();
            }
            catch (RoboCtl.ExcRoboControl exc)
            {
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Error moving carrier: " + exc.Message);
            }
        }

        /// <summary>
        /// Same home move as the toolbar home button.
        /// </summary>
        private void menuRoboocyteMoveToHomePosition_Click(object sender, EventArgs e)
        {
            try
            {
                ctlR2.Home();
            }
            catch (RoboCtl.ExcRoboControl exc)
            {
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Error moving carrier: " + exc.Message);
            }
        }

        private void toolStripButtonMoveToHomePos_Click(object sender, EventArgs e)
        {
            try
            {
                ctlR2.Home();
            }
            catch (RoboCtl.ExcRoboControl exc)
            {
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Error moving carrier: " + exc.Message);
            }
        }

        /// <summary>
        /// One-shot: hides the pressure label and stops, so it only runs again when
        /// UpdateConnectionStateUI restarts it.
        /// </summary>
        private void timerAirPressureLabel_Tick(object sender, EventArgs e)
        {
            labelAirPressure.Visible = false;
            timerAirPressureLabel.Stop();
        }
    }
}
