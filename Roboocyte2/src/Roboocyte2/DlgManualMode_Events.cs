/*
 * Event handlers for the manual-mode dialog. They drive the amplifier, the z axis, the Gilson
 * liquid handler and the fluid pumps and valves through roboControl, and they report acquisitions
 * to subscribers as EvtStartNewRecording, EvtRecordingFinished and EvtRtRecordingFinished
 * notifications. In continuous mode the Start button applies the clamp settings and starts
 * acquisition. The record toggle opens the recorder file and raises the start event, and the
 * dispatch-queue-finished event closes it again. The voltage-step protocol runs on a background
 * worker that walks rtTables and blocks on waitNextRTRecording after each table until
 * EvtRtTableFinished releases it. The flags ltDataAcquisitionRunning, ltRecordingOn,
 * voltageStepProtocolRunning and rtTableCanceled pass state between these paths.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Branelor.Usb;
using Microsoft.Win32;
using PropRobo2Analyzer;
using RoboCtl;
using RoboGUI;
using RoboPropDll;
using RoboScript;
using Robo2DB;
using Roboocyte2Tools;
using Robo2DataDisplay;

namespace Roboocyte2
{
    internal partial class DlgManualMode : Form, IDataEvents
    {
        /// <summary>
        /// Detaches the five roboControl handlers this dialog uses. Several of them call Invoke on
        /// the form, and Invoke fails once the form's window handle is gone, so they must not fire
        /// after closing.
        /// </summary>
        private void DlgManualMode_FormClosed(object sender, FormClosedEventArgs e)
        {
            roboControl.EvtNewData                  -= roboControl_EvtNewData;
            roboControl.EvtRtRecordingFinished      -= roboControl_EvtRtRecordingFinished;
            roboControl.EvtRtRecordingStarted       -= roboControl_EvtRtRecordingStarted;
            roboControl.EvtRtTableFinished          -= roboControl_EvtRtTableFinished;
            roboControl.EvtDispatchQueueFinishedControl -= RoboControlEvtDispatchQueueFinishedControl;
        }

        #region Events Voltage and Current Clamp

        /// <summary>
        /// Only the transition to checked does anything; unchecking the Stop button, which
        /// StartDataAcquisition does, has no effect here. ltDataAcquisitionRunning is cleared last,
        /// so roboControl_EvtRtTableFinished no longer restarts continuous acquisition after a
        /// table.
        /// </summary>
        private void buttonManualModeStop_CheckedChanged(object sender, EventArgs e)
        {
            if (buttonManualModeStop.Checked)
            {
                isDataAcquisitionStopped = true;
                StopDataAcquisition();
                ltDataAcquisitionRunning = false;
            }
        }

        /// <summary>
        /// A USB failure is shown and swallowed, so the caller still clears
        /// ltDataAcquisitionRunning as if the stop had succeeded.
        /// </summary>
        private void StopDataAcquisition()
        {
            try
            {
                roboControl.StopManualRecording();
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Closes an open manual recording when roboControl reports that its dispatch queue has
        /// finished. FinishRecording runs before CloseFile, so subscribers are notified before the
        /// recorder file is closed, and the plate settings are saved last.
        /// </summary>
        private void RoboControlEvtDispatchQueueFinishedControl(object sender, DispatchQueueFinishedEventArgs e)
        {
            //recording auch stoppen
            if (buttonManualModeRecord.Checked)
            {   
                ltRecordingOn = false;
                FinishRecording();
                recorder.CloseFile();
                plateSettings.SaveForRoboocyte2(currentPlateFileName);
                
            }

            if (!voltageStepProtocolRunning)
            {
                // Control changes are marshalled to the UI thread. The step is skipped while the
                // voltage-step protocol runs, because
                // backgroundWorkerIVProtocol_RunWorkerCompleted re-enables the controls when the
                // protocol ends.
                Invoke((Action)EnableControlsAfterManualStopRecording);
            }
        }


        /// <summary>
        /// Unchecking Start raises buttonManualModeStart_CheckedChanged, which ignores the
        /// unchecked state, so acquisition is not restarted.
        /// </summary>
        private void EnableControlsAfterManualStopRecording()
        {
            EnableRecordingControls(true);
            buttonManualModeStart.Checked = false;
        }

        /// <summary>
        /// Logs a finished continuous manual recording. Nothing happens unless someone subscribes
        /// to EvtRecordingFinished, and then the database rows are skipped as well.
        /// </summary>
        private void FinishRecording()
        {
            if (EvtRecordingFinished != null)
            {
                PropRecordingInfo info = new PropRecordingInfo();

                info.WellID = scriptControl.GetCurrentWellID();
                // The count is read before AddRecording below, so with three recordings already
                // logged the new one gets ID 3. PrepareRecEventArgs computes the same value at
                // start, and the two IDs match as long as nothing was added in between.
                info.RecordingID = scriptControl.RecordingInfos.GetRecordingCount();
                info.WellRecordingID = scriptControl.RecordingInfos.GetRecordingCountForWell(scriptControl.GetCurrentWellID());
                // Only the stop time is set on this object; the start time was stored on the
                // separate info built by PrepareRecEventArgs.
                info.TimestampStop = DateTime.Now;
                info.RecType = enRecordingType.Mem;
                info.RecTag = enRecordingTag.Normal;
                info.RecMode = enRecordingMode.Continuous;

                scriptControl.RecordingInfos.AddRecording(scriptControl.GetCurrentWellID(), info);

                // -1 is the same "no IV curve" value that MakePropRecordingInfo uses for non-IV
                // recordings.
                info.IVCurveID = -1;
                PropAmplifier amp = roboControl.PropAmplifier;
                RecordingEventArgs arg = new RecordingEventArgs(info, amp);
                EvtRecordingFinished(this, arg);

                // An empty analyzer result is passed to the table builders below; no analysis is
                // run on a manual recording.
                AnalyzerResult analyzerResult = new AnalyzerResult();
                RoboScriptControl.RecordingResultEventArgs result = new RoboScriptControl.RecordingResultEventArgs(info.RecordingID, info.WellRecordingID, info.WellID, analyzerResult, info);

                
                if (dbManager != null)
                {
                    // Only database errors are caught. The recording has already been added to
                    // RecordingInfos and EvtRecordingFinished has already fired, so a database failure leaves
                    // those in place.
                    try
                    {
                        PlateRecordingsTable plateRecData = PlateRecordingsTable.CreatePlateRecordingsData(arg.RecordingInfo, arg.PAmplifier, plateSettings);
                        dbManager.AddPlateRecordingsInfoToDatabase(plateRecData);

                        CorrectionROIsTable corrData = CorrectionROIsTable.CreateCorrectionROIsData(info, analyzerResult, plateSettings);
                        dbManager.AddCorrectionROIsInfoToDatabase(corrData);

                        AnalysisROIsTable analysisROIsTable = AnalysisROIsTable.CreateAnalysisROIData(info, analyzerResult, plateSettings, 0);
                        dbManager.AddAnalysisROIsInfoToDatabase(analysisROIsTable);
                    }
                    catch (System.Data.Common.DbException exc)
                    {
                        GeneralGUITools.DisplayStandardErrorMessage("Cannot add recording to database.\nREason: " + exc.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Only the checked transition starts anything. The PI and cross-talk coefficients are sent
        /// first, then the holding value, then the clamp mode, so the amplifier switches mode with
        /// the new holding value already set. If neither radio button is checked, the clamp mode is
        /// left unchanged.
        /// </summary>
        private void buttonManualModeStart_CheckedChanged(object sender, EventArgs e)
        {
            if (buttonManualModeStart.Checked)
            {
                isDataAcquisitionStopped = false;
                roboControl.SetAmplifierCoefficients((int)nudPCoefficient.Value, (int) nudICoefficient.Value);
                roboControl.SetAmplifierCrossTalkCompensationOffset((int) nudCXCoefficient.Value);

                if (radioButtonVoltage.Checked)
                {
                    roboControl.SetHoldingVoltage((int)nudClampVoltage.Value);
                    roboControl.SetVoltageClamp();
                }
                else if (radioButtonCurrent.Checked)
                {
                    roboControl.SetHoldingCurrent((int)nudClampCurrent.Value);
                    roboControl.SetCurrentClamp();
                }

                StartDataAcquisition();

                //recording auch starten
                if (buttonManualModeRecord.Checked)
                {
                    // Recording enabled before Start opens the recorder file immediately.
                    // Otherwise ltRecordingOn stays false until buttonManualModeRecord_Click
                    // starts recording during acquisition.
                    recorder.OpenFile(appSettings.PathPlateFiles, plateSettings.PlateInfo, currentPlateFileName);
                    StartRecording();
                    ltRecordingOn = true;
                }
                else
                {
                    ltRecordingOn = false;
                }
            }
            
        }

        /// <summary>
        /// Only swaps the button image; starting and stopping the recording is handled in
        /// buttonManualModeRecord_Click.
        /// </summary>
        private void buttonManualModeRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (buttonManualModeRecord.Checked)
                buttonManualModeRecord.Image = Properties.Resources.Record;
            else
                buttonManualModeRecord.Image = Properties.Resources.Record_gray;
        }

        /// <summary>
        /// Image swap only. This flag is read by the RT handlers and by the worker-completed
        /// handler to decide whether step sweeps are logged and whether the recorder file is
        /// closed.
        /// </summary>
        private void buttonVoltageStepRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (buttonVoltageStepRecord.Checked)
                buttonVoltageStepRecord.Image = Properties.Resources.Record;
            else
                buttonVoltageStepRecord.Image = Properties.Resources.Record_gray;
        }

        /// <summary>
        /// Clears both Y axes of the long-term display before new samples arrive and locks the
        /// recording controls. Unchecking Stop raises its handler, which ignores that state. The
        /// sample-rate combo item is cast directly to int, so it must hold a boxed int and cannot
        /// be null.
        /// </summary>
        private void StartDataAcquisition()
        {
            ltDataAcquisitionRunning = true;
            displayLongTerm.ClearChannels();
            displayLongTerm.ClearChannelsY2();

            EnableRecordingControls(false);
            buttonManualModeStop.Checked = false;
            roboControl.StartManualRecording((int)comboBoxSampleFrequencyRecording.SelectedItem);
        }

        /// <summary>
        /// The event arguments, including the scriptControl lookups, are only built when someone is
        /// subscribed.
        /// </summary>
        private void StartRecording()
        {
            if (EvtStartNewRecording != null)
            {
                RecordingEventArgs arg = PrepareRecEventArgs();
                EvtStartNewRecording(this, arg);
            }
        }

        /// <summary>
        /// Points scriptControl at this dialog's wellID first, so the per-well count is taken for
        /// that well. Unlike the RT variant, the info is not added to RecordingInfos here;
        /// FinishRecording adds its own record at stop.
        /// </summary>
        private RecordingEventArgs PrepareRecEventArgs()
        {
            PropRecordingInfo info = new PropRecordingInfo();

            scriptControl.SetCurrentWellID(wellID);

            info.WellID = scriptControl.GetCurrentWellID();
            info.RecordingID = scriptControl.RecordingInfos.GetRecordingCount();
            info.WellRecordingID = scriptControl.RecordingInfos.GetRecordingCountForWell(scriptControl.GetCurrentWellID());
            info.TimestampStart = DateTime.Now;
            info.RecType = enRecordingType.Mem;
            info.RecMode = enRecordingMode.Continuous;
            info.RecTag = enRecordingTag.Normal;
            
            PropAmplifier amp = roboControl.PropAmplifier;
            RecordingEventArgs arg = new RecordingEventArgs(info, amp);
            return arg;
        }

        /// <summary>
        /// The RT variant takes its IDs from roboControl's start event instead of counting them
        /// from RecordingInfos.
        /// </summary>
        private void StartRtRecordingEvt(int recID, int wellRecID, enRecordingType recType)
        {
            if (EvtStartNewRecording != null)
            {
                RecordingEventArgs arg = PrepareRtRecEventArgs(recID, wellRecID, recType);
                EvtStartNewRecording(this, arg);
            }
        }

        private RecordingEventArgs PrepareRtRecEventArgs(int recID, int wellRecID, enRecordingType recType)
        {
            PropRecordingInfo info = new PropRecordingInfo();

            scriptControl.SetCurrentWellID(wellID);
            info.WellID = scriptControl.GetCurrentWellID();
            info.RecordingID = recID;
            info.WellRecordingID = wellRecID;
            info.TimestampStart = DateTime.Now;
            info.RecType = recType;
            info.RecMode = enRecordingMode.Continuous;
            info.RecTag = enRecordingTag.Normal;
            //this record get added right now because a data recording ended event can occur any time
            scriptControl.RecordingInfos.AddRecording(scriptControl.GetCurrentWellID(), info);

            PropAmplifier amp = roboControl.PropAmplifier;
            RecordingEventArgs arg = new RecordingEventArgs(info, amp);
            return arg;
        }

        /// <summary>
        /// Real-time sweeps are only logged when the voltage-step record toggle is on; otherwise
        /// the finish is ignored.
        /// </summary>
        private void roboControl_EvtRtRecordingFinished(object sender, RoboCtl.AmpRecordingEventArgs e)
        {
            if (buttonVoltageStepRecord.Checked)
            {
                FinishRtRecording(e);
            }
        }

        /// <summary>
        /// Builds the stop-time info from the amplifier event's IDs, type and IV flags, and only
        /// does so when EvtRtRecordingFinished has subscribers.
        /// </summary>
        private void FinishRtRecording(AmpRecordingEventArgs e)
        {
            if (EvtRtRecordingFinished != null)
            {
                PropRecordingInfo recInfo = MakePropRecordingInfo(e.RecordingID, e.WellRecordingID, e.recType,e.IsIVCurve, e.IVCurveID);

                PropAmplifier amp = roboControl.PropAmplifier;
                RecordingEventArgs arg = new RecordingEventArgs(recInfo, amp);
                EvtRtRecordingFinished(this, arg);
            }
        }

        /// <summary>
        /// IVCurveID is taken from the caller only when isIV is true. For example, isIV false with
        /// IVID 7 stores -1.
        /// </summary>
        private PropRecordingInfo MakePropRecordingInfo(int recID, int wellRecID, enRecordingType recType, bool isIV, int IVID)
        {
            PropRecordingInfo info = new PropRecordingInfo();
            info.WellID = scriptControl.GetCurrentWellID();
            info.RecordingID = recID;
            info.WellRecordingID = wellRecID;
            info.TimestampStop = DateTime.Now;
            info.RecType = recType;
            info.RecTag = enRecordingTag.Normal;
            info.RecMode = enRecordingMode.Continuous;
            info.IsIVCurve = isIV;
            info.IVCurveID = info.IsIVCurve ? IVID : -1;
            return info;
        }

        /// <summary>
        /// Only continuous-mode starts are tracked. The IDs are stored even when recording is off,
        /// but the start event is raised only when the step-record toggle is checked.
        /// </summary>
        private void roboControl_EvtRtRecordingStarted(object sender, RoboCtl.AmpRecordingEventArgs e)
        {
            if (e.recMode == enRecordingMode.Continuous)
            {
                recordingID = e.RecordingID;
                wellRecordingID = e.WellRecordingID;

                if (buttonVoltageStepRecord.Checked)
                {
                    StartRtRecordingEvt(recordingID, wellRecordingID, e.recType);
                }
            }
        }

        /// <summary>
        /// Set comes first so the protocol worker waiting on waitNextRTRecording can move to the
        /// next table whatever happens below. Continuous acquisition is restarted only if it was
        /// running before the table.
        /// </summary>
        private void roboControl_EvtRtTableFinished(object sender, RtTableEventArgs e)
        {
            waitNextRTRecording.Set();

            if (ltDataAcquisitionRunning)
            {
                // This event is not raised on the UI thread, so the restart and the control state
                // go through Invoke.
                Invoke((Action)StartDataAcquisition);
                Invoke((Action<bool>)EnableRecordingControls, false);
                // If manual recording is enabled, the recorder file is reopened and a new start
                // event is raised, so continuous logging resumes with a fresh recording.
                if (buttonManualModeRecord.Checked)
                {
                    recorder.OpenFile(appSettings.PathPlateFiles, plateSettings.PlateInfo, currentPlateFileName);
                    StartRecording();
                }
            }
        }

        private void DlgManualMode_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Blocks any tab change while roboControl reports a running recording.
        /// </summary>
        private void TabMainSelecting(object sender, TabControlCancelEventArgs e)
        {
            if (roboControl.RecordingStarted)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// UpdateZ runs only after a successful move. If the move throws, the displayed position
        /// and the emulated potential are left unchanged.
        /// </summary>
        private void buttonLiquid_Click(object sender, EventArgs e)
        {
            try
            {
                roboControl.ZMoveToLiquid();
                roboControl.Emu_SetCellPotential(0); // 0 mV for Bath Level
                UpdateZ();
            }
            catch (ExcRoboControl exc)
            {
                DisplayMovementError(exc.Message);
            }
        }
        /// <summary>
        /// The offset is sampled for a fixed 500 ms sleep on the UI thread, so the dialog does not
        /// respond during that time. Only the cursor is restored in finally; an exception from the
        /// calculation propagates to the caller.
        /// </summary>
        private void buttonDCOffset_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                roboControl.StartDCOffsetCalculation();
                Thread.Sleep(500);
                roboControl.StopDCOffsetCalculation();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern as the other z moves: move, set the emulated potential, refresh the z
        /// display, and show movement errors.
        /// </summary>
        private void OnButtonZHomeClick(object sender, EventArgs e)
        {
            try
            {
                roboControl.ZAxis.Home();
                roboControl.Emu_SetCellPotential(0); // 0 mV for home position
                UpdateZ();
            }
            catch (ExcRoboControl exc)
            {
                DisplayMovementError(exc.Message);
            }
        }

        private void buttonOocyte_Click(object sender, EventArgs e)
        {
            try
            {
                roboControl.ZMoveToOocyte();
                roboControl.Emu_SetCellPotential(210000);// 210.000 mV Factor 1.5 mV -> Bit
                UpdateZ();
            }
            catch (ExcRoboControl exc)
            {
                DisplayMovementError(exc.Message);
            }
        }

        /// <summary>
        /// Moves one step, then refreshes the z display; failures skip the refresh.
        /// </summary>
        private void buttonZDown_Click(object sender, EventArgs e)
        {
            try
            {
                roboControl.ZMoveStepDownSingle();
                UpdateZ();
            }
            catch (ExcRoboControl exc)
            {
                DisplayMovementError(exc.Message);
            }
        }

        private void buttonZUp_Click(object sender, EventArgs e)
        {
            try
            {
                roboControl.ZMoveStepUpSingle();
                UpdateZ();
            }
            catch (ExcRoboControl exc)
            {
                DisplayMovementError(exc.Message);
            }
        }

        /// <summary>
        /// There are three cases. During acquisition, an unchecked button opens the file and starts
        /// a recording, and a checked button finishes it and closes the file. Without acquisition
        /// the check state only toggles, so the file is opened by the Start handler later. Setting
        /// Checked also runs the CheckedChanged image swap.
        /// </summary>
        private void buttonManualModeRecord_Click(object sender, EventArgs e)
        {
            if (!buttonManualModeRecord.Checked && ltDataAcquisitionRunning)
            {
                recorder.OpenFile(appSettings.PathPlateFiles, plateSettings.PlateInfo, currentPlateFileName);
                StartRecording();
                ltRecordingOn = true;
                buttonManualModeRecord.Checked = true;
            }
            else if (buttonManualModeRecord.Checked && ltDataAcquisitionRunning)
            {
                ltRecordingOn = false;
                FinishRecording();
                recorder.CloseFile();
                buttonManualModeRecord.Checked = false;
            }
            else
            {
                buttonManualModeRecord.Checked = !buttonManualModeRecord.Checked;
            }
        }

        /// <summary>
        /// Calculates the voltage and current resistance
        /// by zero current clamp
        /// </summary>
        private void OnButtonMeasureResistanceClick(object sender, EventArgs e)
        {
            // Resistance is read in current clamp with zero holding current, and both readings
            // also fill the impalement boxes. Voltage clamp is restored only if it was selected
            // beforehand; in current mode the amplifier stays at 0 current, not at
            // nudClampCurrent. If a reading throws, the catch runs before the restore.
            try
            {
                Cursor = Cursors.WaitCursor;
                bool voltageModeSelected = radioButtonVoltage.Checked;

                roboControl.SetHoldingCurrent(0);
                roboControl.SetCurrentClamp();

                int resistance_I = roboControl.GetResistance_I();
                textBoxResistance_I.Text = resistance_I.ToString() + " kOhm";

                int resistance_U = roboControl.GetResistance_U();
                textBoxResistance_U.Text = resistance_U.ToString() + " kOhm";

                textBoxResistanceImpalement_I.Text = resistance_I.ToString() + " kOhm";
                textBoxResistanceImpalement_U.Text = resistance_U.ToString() + " kOhm";

                if (voltageModeSelected)
                {
                    roboControl.SetHoldingVoltage((int)nudClampVoltage.Value);
                    roboControl.SetVoltageClamp();
                }
            }
            catch (ExcRoboControl exc)
            {
                MessageBox.Show("Failed to get resistance value from amplifier.\nReason: " + exc.Message, "Amplifier Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on the worker thread. Each table is started with its own layout index (0, 1, 2 …)
        /// and the thread then blocks until roboControl_EvtRtTableFinished sets
        /// waitNextRTRecording. Cancellation is checked after each table and again after the
        /// inter-sweep wait, so a cancel during the wait stops the loop before the next table
        /// starts. A WaitTimeBetweenSweeps of 0 skips the wait and the holding-voltage change.
        /// </summary>
        private void BackgroundWorkerIvProtocolDoWork(object sender, DoWorkEventArgs e)
        {
            int layout = 0;    //for each burst different layout settings

            ivCurveTimerTime = 0;

            foreach (RealtimeTableManager table in rtTables)
            {
                StartRtRecording(table, stepProtocol.SampleRate, layout, stepProtocol.ProtocolName);

                waitNextRTRecording.WaitOne();

                layout++;

                if (rtTableCanceled)
                {
                    break;
                }
                //wait until next protocol sweep
                if (stepProtocol.WaitTimeBetweenSweeps != 0)
                {
                    roboControl.SetHoldingVoltage(stepProtocol.PotentialForWaitTime);
                    Wait(stepProtocol.WaitTimeBetweenSweeps);
                    ivCurveTimerTime = 0;
                }

                if (rtTableCanceled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so the controls can be
        /// changed directly here. The recorder file is closed only when the step-record toggle is
        /// checked.
        /// </summary>
        private void backgroundWorkerIVProtocol_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //finish protocol
            voltageStepProtocolRunning = false;
            if (buttonVoltageStepRecord.Checked)
            {
                recorder.CloseFile();
            }
            EnableRecordingControls(true);

            timerIvCurveWait.Enabled = false;

            displayRecording.ZoomToFitX();
        }

        /// <summary>
        /// Each Gilson button handler sends one command and shows a USB error in a message box
        /// instead of throwing.
        /// </summary>
        private void ButtonGilsonResetClick(object sender, EventArgs e)
        {
            try
            {
                roboControl.Gilson.Reset();
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        private void ButtonGilsonHomeClick(object sender, EventArgs e)
        {
            try
            {
                roboControl.Gilson.MoveHome();
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        private void ButtonGilsonZUpClick(object sender, EventArgs e)
        {
            try
            {
                roboControl.Gilson.MoveUp();
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// The configuration is indexed with the combo index plus an offset, but MoveToTube
        /// receives the plain zero-based slot and tube indices. The move only happens when a rack
        /// entry exists for the selected slot.
        /// </summary>
        private void ButtonGilsonTubeClick(object sender, EventArgs e)
        {
            if (GilsonConfig[comboBoxGilsonSlot.SelectedIndex + 1] != null) // Check if the selected slot is null
            {
                int slot = comboBoxGilsonSlot.SelectedIndex;
                int tube = comboBoxGilsonTube.SelectedIndex;

                int v = comboBoxGilsonSlot.SelectedIndex + LiquidHandlingInfos.VALVE_OFF_BY_ONE;
                Roboocyte2Tools.LiquidSetup.RackCompoundInfo value = GilsonConfig[v];
                // Get a liquid from the selected slot only if its slot index value > 0. That means that it has to be an Initiator with a solution in it
                if (value != null)
                {
                    try
                    {
                        roboControl.Gilson.MoveToTube(slot, tube);
                    }
                    catch (CUsbExceptionNet exc)
                    {
                        MessageBox.Show("Error: " + exc.Message);
                    }
                }
            }
        }

        private void ButtonGilsonTPortClick(object sender, EventArgs e)
        {
            try
            {
                roboControl.Gilson.MoveToPort(comboBoxGilsonPort.SelectedIndex +1); // T-Port ids from 1 onwards
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        private void ButtonGilsonRinseClick(object sender, EventArgs e)
        {
            try
            {
                roboControl.Gilson.MoveToRinse();
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        private void ButtonGilsonDrainClick(object sender, EventArgs e)
        {
            try
            {
                roboControl.Gilson.MoveToDrain();
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Whether the pump is on is tracked by the GilsonPumpOn flag, not by querying the device.
        /// The rabbit checkbox overrides the speed box with the configured maximum. Direction 1
        /// means forward and -1 reverse. The flag becomes true only after all commands succeed, but
        /// when switching off it is cleared before the speed command, so a failed stop still shows
        /// the pump as off.
        /// </summary>
        private void ButtonGilsonPeristalticPumpOnOffClick(object sender, EventArgs e)
        {
            try
            {
                if (GilsonPumpOn)
                {
                    GilsonPumpOn = false;
                    roboControl.Gilson.SetPumpSpeed(0);
                    buttonGilsonPeristalticPumpOnOff.ImageIndex = 0;
                }
                else
                {
                    if (checkBoxGilsonPumpRabbit.Checked)
                    {
                        roboControl.Gilson.SetPumpSpeed(roboControl.Gilson.GilsonConfig.MaxPumpSpeed);
                    }
                    else
                    {
                        roboControl.Gilson.SetPumpSpeed((int) nudGilsonPumpSpeed.Value);
                    }
                    if (radioButtonGilsonPumpForward.Checked)
                    {
                        roboControl.Gilson.SetPumpDirection(1);
                    }
                    else
                    {
                        roboControl.Gilson.SetPumpDirection(-1);
                    }
                    GilsonPumpOn = true;
                    buttonGilsonPeristalticPumpOnOff.ImageIndex = 1;
                }
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Each tick increments the counter, and the valve changes when the counter reaches the
        /// per-valve time times the number of valves opened so far. With a time of 5, the second
        /// valve opens at tick 5 and the third at tick 10. Once the last valve has had its
        /// interval, StopCleanValves ends the run.
        /// </summary>
        private void TimerCleanValvesTick(object sender, EventArgs e)
        {
            timerCleanValvesCount++;
            if (timerCleanValvesCount >= (int) comboBoxCleanValvesTime.SelectedItem * numberOfCleanedValves)
            {
                // Allow for cleaning valve 0
                if (currentCleanedValve < lastValveToClean)
                {
                    currentCleanedValve++;
                    numberOfCleanedValves++;
                    roboControl.FluidControl.OpenValve(currentCleanedValve - LiquidHandlingInfos.VALVE_OFF_BY_ONE);
                    UpdateValveLEDs(currentCleanedValve - LiquidHandlingInfos.VALVE_OFF_BY_ONE, panelValves);
                    UpdateValveLEDs(currentCleanedValve - LiquidHandlingInfos.VALVE_OFF_BY_ONE, groupBoxValves);
                }
                else
                {
                    StopCleanValves();
                }
            }
        }

        /// <summary>
        /// Both combo items are cast directly to int. An inverted range is rejected before any
        /// hardware call. The order is waste pump, close all valves, open the first valve, valve
        /// pump, and then the timer.
        /// </summary>
        private void ButtonCleanValvesStartClick(object sender, EventArgs e)
        {
            timerCleanValvesCount = 0;

            firstValveToClean = (int) comboBoxCleanValvesFirst.SelectedItem;
            lastValveToClean = (int) comboBoxCleanValvesLast.SelectedItem;

            if (lastValveToClean < firstValveToClean)
            { // Include the option to cleaning valve = 0 in this error check
                MessageBox.Show("Last valve number must be >= first valve");
                return;
            }

            try
            {
                TurnWastePumpOn((short) nudRoboflowWastePumpSpeed.Value);

                roboControl.FluidControl.CloseAllValves();
                roboControl.FluidControl.OpenValve(firstValveToClean - LiquidHandlingInfos.VALVE_OFF_BY_ONE);
                UpdateValveLEDs(firstValveToClean - LiquidHandlingInfos.VALVE_OFF_BY_ONE, panelValves);
                UpdateValveLEDs(firstValveToClean - LiquidHandlingInfos.VALVE_OFF_BY_ONE, groupBoxValves);

                TurnValvePumpOn((short) nudRoboflowValvePumpSpeed.Value);

                currentCleanedValve = firstValveToClean;
                timerCleanValves.Enabled = true;
                buttonCleanValvesStart.ImageIndex = 1;
                numberOfCleanedValves = 1;
            }
            catch (CUsbExceptionNet exc)
            {
                // On failure the timer is stopped and the button reset, but a pump that had
                // already been switched on stays on.
                currentCleanedValve = firstValveToClean;
                timerCleanValves.Enabled = false;
                buttonCleanValvesStart.ImageIndex = 0;
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        private void ButtonCleanValvesStopClick(object sender, EventArgs e)
        {
            StopCleanValves();
        }

        /// <summary>
        /// Only the valve pump is switched off here; the waste pump started in
        /// ButtonCleanValvesStartClick keeps running.
        /// </summary>
        private void StopCleanValves()
        {
            try {
                TurnValvePumpOff();
                timerCleanValves.Enabled = false;
                roboControl.FluidControl.CloseAllValves();
                buttonCleanValvesStart.ImageIndex = 0;
                UpdateValveLEDs(-1, groupBoxValves);
                UpdateValveLEDs(-1, panelValves);
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Both waste-pump buttons drive the same pump and differ only in which speed box they
        /// read.
        /// </summary>
        private void buttonRoboFlowPump1_Click(object sender, EventArgs e)
        {
            HandleRoboflowWastePumpOn((short) nudRoboflowWastePumpSpeed.Value);
        }

        private void buttonRoboflowMPump1_Click(object sender, EventArgs e)
        {
            HandleRoboflowWastePumpOn((short) nudRoboflowMWastePumpSpeed.Value);
        }

        /// <summary>
        /// Toggles based on the pump state reported by the hardware, so the two buttons for the
        /// same pump always agree.
        /// </summary>
        private void HandleRoboflowWastePumpOn(short speed)
        {
            try
            {
                if (roboControl.FluidControl.IsPumpOn(ControlR2.WASTE_PUMP_INDEX))
                {
                    TurnWastePumpOff();
                }
                else
                {
                    TurnWastePumpOn(speed);
                }
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// The images of both waste-pump buttons are updated together so the two panels show the
        /// same state.
        /// </summary>
        private void TurnWastePumpOff()
        {
            roboControl.FluidControl.PumpOff(ControlR2.WASTE_PUMP_INDEX);
            buttonRoboFlowWastePump.ImageIndex = 0;
            buttonRoboflowMPump1.ImageIndex = 0;
        }

        private void TurnWastePumpOn(short speed)
        {
            roboControl.FluidControl.PumpOn(ControlR2.WASTE_PUMP_INDEX, speed);
            buttonRoboFlowWastePump.ImageIndex = 1;
            buttonRoboflowMPump1.ImageIndex = 1;
        }

        private void buttonRoboFlowPump2_Click(object sender, EventArgs e)
        {
            HandleRoboflowValvePumpOn((short) nudRoboflowValvePumpSpeed.Value);
        }

        private void buttonRoboflowMPump2_Click(object sender, EventArgs e)
        {
            HandleRoboflowValvePumpOn((short) nudRoboflowMValvePumpSpeed.Value);
        }

        /// <summary>
        /// Same toggle as the waste pump, for the valve pump at its own index.
        /// </summary>
        private void HandleRoboflowValvePumpOn(short speed)
        {
            try
            {
                if (roboControl.FluidControl.IsPumpOn(ControlR2.VALVE_PUMP_INDEX))
                {
                    TurnValvePumpOff();
                }
                else
                {
                    TurnValvePumpOn(speed);
                }
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        private void TurnValvePumpOff()
        {
            roboControl.FluidControl.PumpOff(ControlR2.VALVE_PUMP_INDEX);
            buttonRoboFlowValvePump.ImageIndex = 0;
            buttonRoboflowMPump2.ImageIndex = 0;
        }

        private void TurnValvePumpOn(short speed)
        {
            roboControl.FluidControl.PumpOn(ControlR2.VALVE_PUMP_INDEX, speed);
            buttonRoboFlowValvePump.ImageIndex = 1;
            buttonRoboflowMPump2.ImageIndex = 1;
        }

        /// <summary>
        /// The button's text is the 1-based valve number, so "3" gives index 2. Text that is not a
        /// number throws FormatException, which is not caught here. Clicking an open valve closes
        /// all valves, and the LEDs show the valve the hardware reports as open.
        /// </summary>
        private void HandleButtonValveClick(object sender, EventArgs e)
        {
            try
            {
                int index = int.Parse(((Button)sender).Text) - 1;
                if (!roboControl.FluidControl.IsValveOpen(index))
                {
                    roboControl.FluidControl.OpenValve(index);
                    int open = roboControl.FluidControl.GetOpenValve();
                    UpdateValveLEDs(open, groupBoxValves);
                    UpdateValveLEDs(open, panelValves);
                }
                else
                {
                    roboControl.CloseAllValves();
                    UpdateValveLEDs(-1, groupBoxValves);
                    UpdateValveLEDs(-1, panelValves);
                }
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Same valve toggle as HandleButtonValveClick, for the buttons on the second valve panel.
        /// </summary>
        private void buttonMValve1_Click(object sender, EventArgs e)
        {
            try
            {
                int index = int.Parse(((Button)sender).Text) - 1;
                if (!roboControl.FluidControl.IsValveOpen(index))
                {
                    roboControl.FluidControl.OpenValve(index);
                    int open = roboControl.FluidControl.GetOpenValve();
                    UpdateValveLEDs(open, groupBoxValves);
                    UpdateValveLEDs(open, panelValves);
                }
                else
                {
                    roboControl.CloseAllValves();
                    UpdateValveLEDs(-1, groupBoxValves);
                    UpdateValveLEDs(-1, panelValves);
                }
            }
            catch (CUsbExceptionNet exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// No exception handling here, unlike the other hardware buttons.
        /// </summary>
        private void buttonClearDCOffset_Click(object sender, EventArgs e)
        {
            roboControl.ClearDCOffset();
        }

        /// <summary>
        /// Toggles based on the light state read back from the hardware, not on the button image.
        /// </summary>
        private void buttonAxisLight_Click(object sender, EventArgs e)
        {
            try
            {
                bool axisLightOn = roboControl.GetAxisLight();
                if (!axisLightOn)
                {
                    roboControl.SetAxisLight(true);
                    buttonAxisLight.ImageIndex = 1;
                }
                else
                {
                    roboControl.SetAxisLight(false);
                    buttonAxisLight.ImageIndex = 0;
                }
            }
            catch (ExcRoboControl exc)
            {
                MessageBox.Show("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Only the arrow keys send the new speed to the pump. Other key presses only update the
        /// value, and ValueChanged just mirrors it into the twin box without a hardware call.
        /// </summary>
        private void OnNudRoboFlowWastePumpSpeedKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                roboControl.FluidControl.SetPumpSpeed(ControlR2.WASTE_PUMP_INDEX,(short) nudRoboflowWastePumpSpeed.Value);
                nudRoboflowMWastePumpSpeed.Value = nudRoboflowWastePumpSpeed.Value;
            }
        }

        /// <summary>
        /// A mouse release on the spinner sends the current speed to the pump and copies it to the
        /// mirrored control.
        /// </summary>
        private void OnNudRoboFlowWastePumpSpeedMouseUp(object sender, MouseEventArgs e)
        {
            roboControl.FluidControl.SetPumpSpeed(ControlR2.WASTE_PUMP_INDEX, (short) nudRoboflowWastePumpSpeed.Value);
            nudRoboflowMWastePumpSpeed.Value = nudRoboflowWastePumpSpeed.Value;
        }

        private void OnNudRoboflowWastePumpSpeedValueChanged(object sender, EventArgs e)
        {
            nudRoboflowMWastePumpSpeed.Value = nudRoboflowWastePumpSpeed.Value;
        }

        /// <summary>
        /// Same arrow-key rule as the waste-pump box, applied to the valve pump.
        /// </summary>
        private void OnNudRoboFlowValvePumpSpeedKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                roboControl.FluidControl.SetPumpSpeed(ControlR2.VALVE_PUMP_INDEX, (short) nudRoboflowValvePumpSpeed.Value);
                nudRoboflowMValvePumpSpeed.Value = nudRoboflowValvePumpSpeed.Value;
            }
        }

        private void OnNudRoboFlowValvePumpSpeedMouseUp(object sender, MouseEventArgs e)
        {
            roboControl.FluidControl.SetPumpSpeed(ControlR2.VALVE_PUMP_INDEX, (short) nudRoboflowValvePumpSpeed.Value);
            nudRoboflowMValvePumpSpeed.Value = nudRoboflowValvePumpSpeed.Value;
        }

        private void OnNudRoboflowValvePumpSpeedValueChanged(object sender, EventArgs e)
        {
            nudRoboflowMValvePumpSpeed.Value = nudRoboflowValvePumpSpeed.Value;
        }



        /// <summary>
        /// Mirror-side handler: sends the speed and copies it back to the main box. The
        /// NumericUpDown value setter raises ValueChanged only when the value differs, so the
        /// mirroring does not loop.
        /// </summary>
        private void OnNudRoboflowMWastePumpSpeedKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                roboControl.FluidControl.SetPumpSpeed(ControlR2.WASTE_PUMP_INDEX, (short)nudRoboflowMWastePumpSpeed.Value);
                nudRoboflowWastePumpSpeed.Value = nudRoboflowMWastePumpSpeed.Value;
            }
        }

        private void OnNudRoboflowMWastePumpSpeedMouseUp(object sender, MouseEventArgs e)
        {
            roboControl.FluidControl.SetPumpSpeed(ControlR2.WASTE_PUMP_INDEX, (short)nudRoboflowMWastePumpSpeed.Value);
            nudRoboflowWastePumpSpeed.Value = nudRoboflowMWastePumpSpeed.Value;
        }

    }
}
