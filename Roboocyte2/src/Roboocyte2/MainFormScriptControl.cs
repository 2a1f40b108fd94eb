/*
 * Receives the events of the script control and the script engine, which arrive on worker threads,
 * and applies them to the form. Each handler marshals to the UI thread. Invoke makes the sender
 * wait; BeginInvoke is used for new data, real-time recording ends, amplifier errors and script
 * ends so those threads are not held up. Data flows to the two plots, while finished recordings,
 * results and well infos become database rows through dbMan. OnScriptFinished is the single place
 * where a run ends: it restores the UI, writes logs, saves the plate and continues a batch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using System.IO;

using RoboScript;

namespace Roboocyte2
{
    partial class MainForm
    {
        /// <summary>
        /// Typed delegates for passing handlers to Invoke and BeginInvoke; the long-term display
        /// handler reuses the recording display's type.
        /// </summary>
        private delegate void DelegateOnScriptControl_EvtDisplay(object sender, RoboScriptControlBase.DisplayEventArgs e);
        private delegate void DelegateOnScriptControl_EvtLTDisplay(object sender, RoboScriptControlBase.DisplayEventArgs e);
        private delegate void DelegateOnScriptControl_EvtNewData(object sender, RecDataEventArgs e);
        private delegate void DelegateOnScriptControl_EvtNewWellInfos(object sender, WellInfoEventArgs e);
        private delegate void DelegateOnScriptControl_EvtROI(object sender, RoboScriptControlBase.ROIEventArgs e);
        private delegate void DelegateOnScriptControl_EvtRecordingFinished(object sender, RecordingEventArgs e);
        private delegate void DelegateOnScriptControl_EvtRtRecordingFinished(object sender, RecordingEventArgs e);
        private delegate void DelegateOnScriptControl_EvtStartNewRecording(object sender, RecordingEventArgs e);
        private delegate void DelegateOnScriptControl_EvtWell(object sender, RoboScriptControlBase.WellEventArgs e);

        #region ScriptControl Event Handling

        /// <summary>
        /// Applies a script display command to the recording plot: display mode, trace removal, ROI
        /// clearing, axis ranges, zoom, markers and tracking.
        /// </summary>
        private void OnScriptControl_EvtDisplay(object sender, RoboScriptControlBase.DisplayEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateOnScriptControl_EvtDisplay(OnScriptControl_EvtDisplay), sender, e);
                return;
            }

            if (e.Command == RoboScriptControlBase.enDisplayCommand.Single)
            {
                displayRecording.DisplayMode = Robo2DataDisplay.PanelIOCMode.enDisplayMode.Overwrite;
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.Overlay)
            {
                displayRecording.DisplayMode = Robo2DataDisplay.PanelIOCMode.enDisplayMode.Overlay;
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.Concatenate)
            {
                displayRecording.DisplayMode = Robo2DataDisplay.PanelIOCMode.enDisplayMode.Concatenate;
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.RemoveTraces)
            {
                displayRecording.RemoveChannels();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.ClearRois)
            {
                displayRecording.RemoveROICursor();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.SetXAxis)
            {
                displayRecording.XMin = (long)e.Min;
                // An empty or inverted X range becomes span 1, and values are truncated to long:
                // Min 200 and Max 200 give XMin 200 and XSpan 1.
                if ((e.Max - e.Min) <= 0)
                {
                    displayRecording.XSpan = 1;
                }
                else
                {
                    displayRecording.XSpan = (long)(e.Max - e.Min);
                }
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.SetYAxis)
            {
                displayRecording.YMin = e.Min;
                displayRecording.YSpan = e.Max - e.Min;
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.ZoomToFitX)
            {
                displayRecording.ZoomToFitX();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.ZoomToFitY)
            {
                displayRecording.ZoomToFitY();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.ShowMarker)
            {
                if (e.FeatureOn == true)
                    displayRecording.SetTraceStyle(Robo2DataDisplay.PanelIOCMode.enTraceStyle.markersAndTraces);
                else
                    displayRecording.SetTraceStyle(Robo2DataDisplay.PanelIOCMode.enTraceStyle.tracesOnly);
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.TrackYMin)
            {
                displayRecording.EnableTrackYMin(e.FeatureOn);
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.TrackYMax)
            {
                displayRecording.EnableTrackYMax(e.FeatureOn);
            }
            else
                Debug.Assert(false);
        }

        /// <summary>
        /// Long-term counterpart of the display handler, with commands for the second Y axis;
        /// commands meant only for the recording plot reach the debug assertion.
        /// </summary>
        private void OnScriptControl_EvtLTDisplay(object sender, RoboScriptControlBase.DisplayEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateOnScriptControl_EvtDisplay(OnScriptControl_EvtLTDisplay), sender, e);
                return;
            }

            if (e.Command == RoboScriptControlBase.enDisplayCommand.SetXAxis)
            {
                displayLongTerm.XMin = (long)e.Min;
                if ((e.Max - e.Min) <= 0)
                {
                    displayLongTerm.XSpan = 1;
                }
                else
                {
                    displayLongTerm.XSpan = (long)(e.Max - e.Min);
                }
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.SetYAxis)
            {
                displayLongTerm.YMin = e.Min;
                displayLongTerm.YSpan = e.Max - e.Min;
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.SetYAxis2)
            {
                displayLongTerm.Y2Min = e.Min;
                displayLongTerm.Y2Span = e.Max - e.Min;
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.RemoveTraces)
            {
                displayLongTerm.ClearChannels();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.ZoomToFitX)
            {
                displayLongTerm.ZoomToFitX();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.ZoomToFitY)
            {
                displayLongTerm.ZoomToFitY();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.ZoomToFitY2)
            {
                displayLongTerm.ZoomToFitY2();
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.TrackYMin)
            {
                displayLongTerm.EnableTrackYMin(e.FeatureOn);
            }
            else if (e.Command == RoboScriptControlBase.enDisplayCommand.TrackYMax)
            {
                displayLongTerm.EnableTrackYMax(e.FeatureOn);
            }
            else
                Debug.Assert(false);
        }

        /// <summary>
        /// Ignored while the manual dialog records. On the script thread the recorder file is
        /// closed and reopened before the call is passed to the UI thread, where it has no further
        /// effect.
        /// </summary>
        private void OnScriptControlEvtWell(object sender, RoboScriptControlBase.WellEventArgs e)
        {
            if (ctlR2.RecordingStartedFromScript == false)
                return;

            if (InvokeRequired)
            {
                recorder.CloseFile();
                recorder.ReOpenFile();
                Invoke(new DelegateOnScriptControl_EvtWell(OnScriptControlEvtWell), sender, e);
            }
        }

        /// <summary>
        /// Marks a well as recorded and clears its selection, so the plate view and the saved plate
        /// show it as done; NotInitialized and void wells are skipped.
        /// </summary>
        private void SetWellStateRecorded(int wellID)
        {
            if (wellID != RoboScriptControl.NotInitialized)
            {
                RoboPropDll.PropWell p = plateSettings.Wells.WellList[wellID];
                if (!p.IsVoid)
                {
                    p.Recorded = true;
                    p.SelectedForRecording = false;

                    plateControl.UpdateWellState(wellID);
                }
            }
        }

        /// <summary>
        /// ROI cursors on the recording plot are added, moved or removed by ID as the script
        /// requests.
        /// </summary>
        private void OnScriptControl_EvtROI(object sender, RoboScriptControlBase.ROIEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateOnScriptControl_EvtROI(OnScriptControl_EvtROI), sender, e);
                return;
            }

            if (e.ROIAction == RoboScriptControlBase.enROIAction.Add)
            {
                displayRecording.AddROICursor(e.ID, e.Color, (double)e.Left, (double)e.Right, false);
            }
            else if (e.ROIAction == RoboScriptControlBase.enROIAction.Set)
            {
                displayRecording.SetROICursor(e.ID, (double)e.Left, (double)e.Right);
            }
            else if (e.ROIAction == RoboScriptControlBase.enROIAction.Remove)
            {
                displayRecording.RemoveROICursor(e.ID);
            }
            else
                Debug.Assert(false);
        }

        /// <summary>
        /// Time and trigger recordings start with an empty long-term plot; other recording types
        /// keep it.
        /// </summary>
        private void OnScriptControl_EvtStartNewRecording(object sender, RecordingEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DelegateOnScriptControl_EvtStartNewRecording(OnScriptControl_EvtStartNewRecording), sender, e);
                return;
            }

            var recordingType = e.RecordingInfo.RecType;

            if ((recordingType == RoboPropDll.enRecordingType.RecTypeTime) || (recordingType == RoboPropDll.enRecordingType.RecTypeTrigger))
            {
                displayLongTerm.ClearChannels();
                displayLongTerm.ClearChannelsY2();
            }
        }

        /// <summary>
        /// BeginInvoke: the real-time thread does not wait for the database writes in
        /// HandleRecordingFinished.
        /// </summary>
        private void ScriptControl_EvtRtRecordingFinished(object sender, RecordingEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateOnScriptControl_EvtRtRecordingFinished(ScriptControl_EvtRtRecordingFinished), sender, e);
                return;
            }

            HandleRecordingFinished(e);
        }

        /// <summary>
        /// Invoke: the script thread waits until the recording has been stored.
        /// </summary>
        private void OnScriptControl_EvtRecordingFinished(object sender, RecordingEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DelegateOnScriptControl_EvtRecordingFinished(OnScriptControl_EvtRecordingFinished), sender, e);
                return;
            }

            HandleRecordingFinished(e);
        }

        /// <summary>
        /// Writes the recording row and, with liquid handling on and any configuration loaded, its
        /// applied compounds. A database error stops the script with Error. The current well is
        /// marked recorded afterwards even when writing failed; its ID is read from the script
        /// control when the handler runs, not from the event.
        /// </summary>
        private void HandleRecordingFinished(RecordingEventArgs e)
        {
            Robo2DB.PlateRecordingsTable plateRecording = Robo2DB.PlateRecordingsTable.CreatePlateRecordingsData(e.RecordingInfo, e.PAmplifier, plateSettings);
            try
            {
                if (databaseUsed)
                {
                    dbMan.AddPlateRecordingsInfoToDatabase(plateRecording);

                    if (AppSettings.UseLiquidHandling == true)
                    {
                        if (currentValveCompoundConfiguration != null || currentGilsonCompoundConfiguration != null)
                        {
                            List<Robo2DB.AppliedCompoundsTable> appliedCompunds = Robo2DB.AppliedCompoundsTable.GetAppliedCompoundsEntries(e.RecordingInfo, currentValveCompoundConfiguration, currentGilsonCompoundConfiguration, currentPlateGUID, currentPlateID);
                            if (appliedCompunds != null)
                            {
                                foreach (Robo2DB.AppliedCompoundsTable c in appliedCompunds)
                                {
                                    dbMan.AddAppliedCompoundsToDatabase(c);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException exc)
            {
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Error writing recording info to database: " + exc.Message + "\n\nPlease use a new database.");
                ScriptControl.StopScript(ScriptEngine.BranelorScript.EnScriptStopReason.Error);
            }
            SetWellStateRecorded(ScriptControl.GetCurrentWellID());
        }


        /// <summary>
        /// An IV protocol starts with empty left- and right-axis channels on the long-term plot.
        /// </summary>
        private void ScriptControl_EvtStartIVProtocol(object sender, IVProtocolEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, IVProtocolEventArgs>(ScriptControl_EvtStartIVProtocol), this, e);
                return;
            }

            displayLongTerm.ClearChannels();
            displayLongTerm.ClearChannelsY2();
        }

        private void ScriptControl_EvtIVProtocolFinished(object sender, IVProtocolEventArgs e)
        {
        }

        /// <summary>
        /// BeginInvoke so the reporting thread does not wait; the message goes to the Log tab as an
        /// error.
        /// </summary>
        private void ScriptControl_EvtAmpError(object sender, RoboScriptControl.AmpErrorArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<RoboScriptControl.AmpErrorArgs>(OnAmpErrorSynch), e);
                return;
            }
            OnAmpErrorSynch(e);
        }

        private void OnAmpErrorSynch(RoboScriptControl.AmpErrorArgs e)
        {
            LogMsg(enLogSource.Script, e.Msg, RoboCtl.EnSeverity.Error);
        }



        /// <summary>
        /// Queued with BeginInvoke so acquisition is not held up by drawing. Only the CHID_IC
        /// channel of trigger, continuous and protocol recordings goes to the recording plot,
        /// placed by well and recording. Every channel goes to the long-term plot on the cumulated
        /// time axis. Exceptions are swallowed, so a bad segment is simply not drawn.
        /// </summary>
        private void OnScriptControl_EvtNewData(object sender, RecDataEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateOnScriptControl_EvtNewData(OnScriptControl_EvtNewData), sender, e);
                return;
            }

            try
            {
                if ((e.RawDataArgs.RecType == RoboPropDll.enRecordingType.RecTypeTrigger) || (e.RawDataArgs.RecType == RoboPropDll.enRecordingType.RecTypeContinuously) || (e.RawDataArgs.RecType == RoboPropDll.enRecordingType.RecTypeVoltageClampProtocol) || (e.RawDataArgs.RecType == RoboPropDll.enRecordingType.RecTypeVoltageJumpProtocol))
                {
                    if (e.RawDataArgs.ChID == RoboPropDll.PropAmplifier.CHID_IC)
                    {
                        displayRecording.AddRawDataSegment(e.RawDataArgs.ChID, e.WellIndex, e.RecordingID, e.RawDataArgs.TimeStampRecording, e.RawDataArgs.Data, (long)e.RawDataArgs.PropChannel.Tick);
                    }
                }
                displayLongTerm.AddRawDataSegment(e.RawDataArgs.ChID, e.RawDataArgs.CumulatedTimeStamp, e.RawDataArgs.Data, (long)e.RawDataArgs.PropChannel.Tick);
            }
            catch (System.Exception)
            {
            }
        }


        private void OnScriptControlEvtNewRecordingResult(object sender, RoboScript.RoboScriptControl.RecordingResultEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<RoboScript.RoboScriptControl.RecordingResultEventArgs>(HandleNewResult), e);
                return;
            }

            HandleNewResult(e);
        }

        /// <summary>
        /// Writes one correction ROI row per result, then an analysis row for each analysis index.
        /// Compound rows are added for a valid valve, when a valve configuration with that valve is
        /// loaded, and for a valid Gilson tube, when a Gilson configuration is loaded. Example:
        /// three valve ROIs give 1 correction row, 3 analysis rows and up to 3 compound rows. A
        /// database error stops the script.
        /// </summary>
        private void HandleNewResult(RoboScript.RoboScriptControl.RecordingResultEventArgs e)
        {
            if (databaseUsed == false)
                return;

            try
            {
                Robo2DB.CorrectionROIsTable rois = Robo2DB.CorrectionROIsTable.CreateCorrectionROIsData(e.RecInfo, e.Result, plateSettings);
                dbMan.AddCorrectionROIsInfoToDatabase(rois);

                for (int i = 0; i < e.Result.GetNumResults(); i++)
                {
                    Robo2DB.AnalysisROIsTable t = Robo2DB.AnalysisROIsTable.CreateAnalysisROIData(e.RecInfo, e.Result, plateSettings, i);
                    dbMan.AddAnalysisROIsInfoToDatabase(t);
                    if (e.RecInfo.ROIs.IsValidValve(i) == true)
                    {
                        if (currentValveCompoundConfiguration != null)
                        {
                            Roboocyte2Tools.LiquidSetup.ValveCompoundInfo c = currentValveCompoundConfiguration.GetConfigurationForValveNumber(t.Valve);
                            if (c != null)
                            {
                                // Valve compounds carry the invalid slot and tube IDs and no rack
                                // entry, since no Gilson rack is involved.
                                Robo2DB.AppliedCompoundsTable a = new Robo2DB.AppliedCompoundsTable(e.RecInfo, c, RoboPropDll.LiquidHandlingInfos.INVALID_SLOT_ID, RoboPropDll.LiquidHandlingInfos.INVALID_TUBE_ID, null, currentPlateGUID, currentPlateID, currentValveCompoundConfiguration.Name);
                                dbMan.AddRoiCompoundInfoToDatabase(a, t.RoiIndex);
                            }
                        }
                    }
                    if (e.RecInfo.ROIs.IsValidGilsonTube(i) == true)
                    {
                        if (currentGilsonCompoundConfiguration != null)
                        {
                            Roboocyte2Tools.LiquidSetup.RackCompoundInfo r = currentGilsonCompoundConfiguration[t.GilsonSlot];
                            Robo2DB.AppliedCompoundsTable a = new Robo2DB.AppliedCompoundsTable(e.RecInfo, null, t.GilsonSlot, t.GilsonTube, r, currentPlateGUID, currentPlateID, currentGilsonCompoundConfiguration.Name);
                            dbMan.AddRoiCompoundInfoToDatabase(a, t.RoiIndex);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException exc)
            {
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Error writing result to database: " + exc.Message + "\n\nPlease use a new database.");
                ScriptControl.StopScript(ScriptEngine.BranelorScript.EnScriptStopReason.Error);
            }
        }


        /// <summary>
        /// A new long-term recording starts with empty left- and right-axis channels.
        /// </summary>
        private void ScriptControl_EvtStartLTRecording(object sender, RoboScript.RoboScriptControl.LTRecordingEventArgs e)
        {
            displayLongTerm.ClearChannels();
            displayLongTerm.ClearChannelsY2();
        }

        private void ScriptControl_EvtLTRecordingFinished(object sender, RoboScript.RoboScriptControl.LTRecordingEventArgs e)
        {

        }


        private void RSEngine_EvtScriptFinished(ScriptEngine.BranelorScript.ScriptFinishedEventArgs e)
        {
            HandleScriptFinished(e);
        }

        /// <summary>
        /// Shared by the engine's finish event and the USB failure path in StartScript; BeginInvoke
        /// lets the engine thread go on without waiting for the UI.
        /// </summary>
        private void HandleScriptFinished(ScriptEngine.BranelorScript.ScriptFinishedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<ScriptEngine.BranelorScript.ScriptFinishedEventArgs>(OnScriptFinished), e);
                return;
            }
            OnScriptFinished(e);
        }

        private void OnEvtRecorderError(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(HandleRecorderError), msg);
                return;
            }
            HandleRecorderError(msg);
        }

        /// <summary>
        /// A recorder error ends the run through the same path as a script error, including the
        /// shutdown procedure; it does not call StopScript itself.
        /// </summary>
        private void HandleRecorderError(string msg)
        {
            var eventArgs = new ScriptEngine.BranelorScript.ScriptFinishedEventArgs("Recorder error: " + msg, ScriptEngine.BranelorScript.ScriptFinishedState.sftScriptError);
            OnScriptFinished(eventArgs);
        }



        private void RSEngine_EvtDebugStep(ScriptEngine.BranelorScriptDebugInfoEventArgs info)
        {
            // Invoke blocks the engine until the editor shows the step.
            this.Invoke(new Action<int>(OnEditorStep), info.Line);
        }

        private void OnEditorStep(int lineNo)
        {
            syntaxEditScript.MoveToLine(lineNo - 1);
            SetCurrentLineVisual(lineNo);
        }

        private void SetCurrentLineVisual(int lineNo)
        {
            syntaxEditScript.Source.LineStyles.RemoveLineStyle(lastLine);
            syntaxEditScript.Source.LineStyles.SetLineStyle(lineNo - 1, styleCurrent);
            lastLine = lineNo - 1;
        }

        private void OnScriptFinished(ScriptEngine.BranelorScript.ScriptFinishedEventArgs e)
        {
            // Runs after every end of a run, whatever the cause; closing the recorder file first
            // ends that run's data file.
            if (RecorderUsed == true)
                recorder.CloseFile();

            // SetEnableToolStripScriptCanStart(true) re-checks device, plate and script before
            // Start comes back.
            SetEnableToolStripScriptCanStart(true);
            SetEnableManualMode(true);
            SetEnableLoadTab(true);
            SetEnableAlignmentWizard(true);

            if (e.State == ScriptEngine.BranelorScript.ScriptFinishedState.sftNoError)
            {
                syntaxEditScript.Source.LineStyles.RemoveLineStyle(lastLine);
                pictureBoxScriptResult.Image = Properties.Resources.LEDgreen;
                labelScriptResult.Text = "OK";

                LogMsg(enLogSource.Form, "Script finished: " + e.Msg, RoboCtl.EnSeverity.Info);
                lastErrorLine = RoboScriptControl.NotInitialized;
            }
            else
            {
                syntaxEditScript.Source.LineStyles.RemoveLineStyle(lastLine);
                pictureBoxScriptResult.Image = Properties.Resources.LEDred;
                labelScriptResult.Text = "Script error";
                if (syntaxEditScript.Position.Y > 0)
                {
                    syntaxEditScript.Source.LineStyles.RemoveLineStyle(syntaxEditScript.Position.Y - 1);
                }
                syntaxEditScript.Source.LineStyles.SetLineStyle(syntaxEditScript.Position.Y, styleError);
                lastErrorLine = syntaxEditScript.Position.Y;

                LogMsg(enLogSource.Form, "Script aborted: " + e.Msg, RoboCtl.EnSeverity.Info);
                try
                {
                    // Device errors during the shutdown procedure are ignored.
                    RoboTurnOffProcedure();
                }
                catch (RoboCtl.ExcRoboControl)
                {
                }
            }

            // Log files are only written for real plates.
            if (!IsDummyPlate)
            {
                if (AppSettings.SaveLogMessages)
                {
                    FileInfo f = new FileInfo(currrentRecordingScriptFileName);
                    logFileManager.WriteLog(LogFileName, syntaxEditLog.Text, syntaxEditScript.Text, f);
                }

                if (AppSettings.SaveIndividualLogFiles)
                {
                    try
                    {
                        string dir = Path.GetDirectoryName(LogFileName);
                        string logFileNoExt = Path.GetFileNameWithoutExtension(LogFileName);
                        logFileNoExt = Path.Combine(dir, logFileNoExt);
                        // The sortable date format has its colons replaced so it can be part of a
                        // file name: P1.log becomes P1yyyy-MM-ddTHH_mm_ss.log.
                        string dateStr = DateTime.Now.ToString("s");
                        dateStr = dateStr.Replace(':', '_');
                        logFileNoExt += dateStr;
                        string logFileName = Path.ChangeExtension(logFileNoExt, "log");

                        syntaxEditLog.SaveFile(logFileName);
                    }
                    catch (System.Exception)
                    { }
                }
            }

            // Runtime checks are turned off after every run.
            ctlR2.EnableRuntimeChecks(false);
            
            // The plate, with its newly recorded wells, is saved after every run.
            plateSettings.SaveForRoboocyte2(currentPlateFileName);

            isScriptInProgress = false;

            // Checked last, so the next batch script starts only after all state above has been
            // reset.
            if (batchTestInProgress == true)
                StartNextBatchScript();
        }

        /// <summary>
        /// Stops the valve and waste pumps, closes all valves, stops and homes the Gilson when
        /// used, then homes the device. The first control or USB error ends the sequence silently
        /// and skips the remaining steps.
        /// </summary>
        private void RoboTurnOffProcedure()
        {
            try
            {
                ctlR2.PumpOff(RoboCtl.ControlR2.VALVE_PUMP_INDEX);
                ctlR2.CloseAllValves();
                ctlR2.PumpOff(RoboCtl.ControlR2.WASTE_PUMP_INDEX);
                if (AppSettings.GilsonUsed == true)
                {
                    ctlR2.Gilson.PumpStop();
                    ctlR2.Gilson.MoveHome();
                }
                ctlR2.Home();
            }
            catch (RoboCtl.ExcRoboControl)
            {
            }
            catch (Branelor.Usb.CUsbExceptionNet)
            {
            }
        }

        /// <summary>
        /// Stores each key, value and timestamp reported for the current well against the open
        /// plate; nothing is written without a database or when no well is set.
        /// </summary>
        private void OnScriptControl_EvtNewWellInfos(object sender, WellInfoEventArgs e)
        {
            if (InvokeRequired)
            {
                this.Invoke(new DelegateOnScriptControl_EvtNewWellInfos(OnScriptControl_EvtNewWellInfos), sender, e);
                return;
            }

            if (databaseUsed == true)
            {
                if (e.WellIndex != RoboScriptControl.NotInitialized)
                {
                    Robo2DB.WellInfoTable row = new Robo2DB.WellInfoTable();
                    row.WellID = e.WellIndex;
                    row.PlateGuid = currentPlateGUID;
                    row.PlateID = currentPlateID;
                    row.Key = e.WellInfo.Key;
                    row.Value = e.WellInfo.Value;
                    row.Timestamp = e.WellInfo.Timestamp;

                    dbMan.AddWellInfoToDatabase(row);
                }
            }
        }

        #endregion
    }
}
