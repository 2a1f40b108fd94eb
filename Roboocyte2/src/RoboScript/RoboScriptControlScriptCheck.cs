/*
 * Runs a script as a check, without performing the real work of most commands. Each API override
 * mainly asks runtimeCheck to verify state and argument ranges, or logs a fixed message. Many
 * hardware commands have empty bodies or return constants, while movement, resistance and
 * recording start and stop are passed on to roboControl. The constructor subscribes to the
 * engine's debug-step event, which tracks the current script line so runtime-check messages can
 * cite it. It also subscribes to the script-finished event, which checks that recording was
 * switched off. StartRecording builds the recording info held in CurrentRecInfo. The Transmit
 * methods write ROI settings into it, and StopRecording clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using RoboPropDll;
using Roboocyte2;
using ScriptEngine;
using RoboCtl;
using Roboocyte2Tools.LiquidSetup;

namespace RoboScript
{
    /// <summary>
    /// Overrides the RoboScriptControlBase command set so that a script can be validated before a
    /// real run.
    /// </summary>
    class RoboScriptControlScriptCheck : RoboScriptControlBase
    {
        /// <summary>
        /// Holds the five rack names from SetGilsonRacks, with index 0 for slot 1.
        /// </summary>
        List<string> rackList;
        private ValveCompoundConfiguration ValveCompConfig;
        /// <summary>
        /// Read by MoveToTube to find out whether a rack is configured for a slot. It may be null,
        /// which MoveToTube reports as a warning.
        /// </summary>
        private GilsonCompoundConfiguration GilsonCompConfig;
        /// <summary>
        /// The Gilson parameter has the same name as the field, so the field is assigned through
        /// this.
        /// </summary>
        public RoboScriptControlScriptCheck(IRoboScriptAPI control, EnScriptLang ScriptLanguage, RoboLogger logger, RoboScriptConfig cfg, Nini.Config.IniConfigSource iniCfgRoboScript, ValveCompoundConfiguration valveCompConfig, GilsonCompoundConfiguration GilsonCompConfig)
            : base(control, ScriptLanguage, logger, cfg, iniCfgRoboScript)
        {
            // Checking is switched on here and again in StartScript, so a fresh instance reports
            // checks even before its first start.
            runtimeCheck.Enabled = true;
            runtimeCheck.EvtRuntimeCheck += new RuntimeCheck.RuntimeCheckEventHandler(runtimeCheck_EvtRuntimeCheck);
            RSEngine.EvtScriptFinished += new BranelorScript.ScriptFinishedEventHandler(RSEngine_EvtScriptFinished);
            RSEngine.EvtDebugStep += new BranelorScript.DebugStepEventHandler(RSEngine_EvtDebugStep);
            control.EvtRtRecordingFinished += new AmpRecordingEventHandler(control_EvtRtRecordingFinished);
            control.EvtRtTableFinished += new RtTableEventHandler(control_EvtRtTableFinished);

            ValveCompConfig = valveCompConfig;
            this.GilsonCompConfig = GilsonCompConfig;
            
            rackList = new List<string>();
        }

        /// <summary>
        /// Keeps the line of the last reported debug step. Runtime-check messages therefore cite
        /// the line that was current when the check fired.
        /// </summary>
        void RSEngine_EvtDebugStep(BranelorScriptDebugInfoEventArgs info)
        {
            CurrentScriptStepLine = info.Line;
        }

        void runtimeCheck_EvtRuntimeCheck(RuntimeCheck.RuntimeCheckEventArgs e)
        {
            string s = string.Format("{0} Line {1}: {2}", e.Severity.ToString(), CurrentScriptStepLine, e.Message);
            Logger.LogLine(enLogSource.RuntimeCheck, s, e.Severity);
        }

        void RSEngine_EvtScriptFinished(BranelorScript.ScriptFinishedEventArgs e)
        {   
            // The recording-off check runs only on a clean finish. A recording still open at that
            // point surfaces as a RuntimeException, which is logged as an error instead of
            // propagating.
            if (e.State == BranelorScript.ScriptFinishedState.sftNoError)
            {
                try
                {
                    runtimeCheck.AssureRecordingOff();
                }
                catch (RuntimeException)
                {
                    Logger.LogLine(enLogSource.RuntimeCheck, "Recording is not off at end of script", 
                        EnSeverity.Error);
                }
            }
        }

        /// <summary>
        /// The previous ID is saved before overwriting, so listeners of the set-well event receive
        /// both the old and the new well.
        /// </summary>
        public override void SetCurrentWellID(int wellID)
        {
            previousWellID = currentWellID;
            currentWellID = wellID;
            OnEvtSetWellID(previousWellID, currentWellID);
        }

        public override void StopScript(BranelorScript.EnScriptStopReason reason)
        {
            // The stop message is always "Check OK", whatever the reason passed in.
            ScriptRun.Break(reason, "Check OK");
        }

        public override void TransmitRecordingTag(int value)
        {
            // A tag can only be set while a recording is open. The null test skips the assignment
            // when no recording info exists.
            runtimeCheck.AssureRecordingOn();
            if (CurrentRecInfo != null)
            {
                CurrentRecInfo.RecTag = (enRecordingTag)value;
            }
        }

        public override void TransmitVoltage(int value, int roiIndex)
        {
            runtimeCheck.AssureRecordingOn();
            // The marker value selects the main analysis ROI. Any other value is treated as an
            // index of an additional ROI and must lie in 1..MAX_ADDITIONAL_ROIS.
            if (roiIndex == ANALYSIS_ROI_MARKER)
            {
                CurrentRecInfo.ROIs.GetROIRecordingInfo().ClampVoltage = value;
                return;
            }
            int adjustedIndex = roiIndex;
            runtimeCheck.AssureValueInLimits(adjustedIndex, 1, PropRobo2Analyzer.AnalysisROIs.MAX_ADDITIONAL_ROIS, "ROI index");
            if ((adjustedIndex != PropRobo2Analyzer.AnalyzerResult.STD_ANALYSIS_ROI) && (adjustedIndex < PropRobo2Analyzer.AnalysisROIs.MAX_ADDITIONAL_ROIS))
            {
                CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(adjustedIndex).ClampVoltage = value;
            }
        }
        public override void TransmitCompoundValve(int valve, int roiIndex)
        {
            runtimeCheck.AssureRecordingOn();
            // The offset is added to both the value and the lower bound. Valve 0 is therefore the
            // lowest accepted, and the highest is GetMaxNumValves() minus the offset.
            runtimeCheck.AssureValueInLimits(valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE, LiquidHandlingInfos.VALVE_OFF_BY_ONE, GetMaxNumValves(), "valve");
            if (roiIndex == ANALYSIS_ROI_MARKER)
            {
                CurrentRecInfo.ROIs.GetROIRecordingInfo().Valve = valve;
                return;
            }
            int adjustedIndex = roiIndex;
            runtimeCheck.AssureValueInLimits(adjustedIndex, 1, PropRobo2Analyzer.AnalysisROIs.MAX_ADDITIONAL_ROIS, "ROI index");
            // Besides the limit check above, an index that is the standard ROI or beyond the
            // maximum produces an extra warning and is not stored.
            if ((adjustedIndex != PropRobo2Analyzer.AnalyzerResult.STD_ANALYSIS_ROI) && (adjustedIndex <= PropRobo2Analyzer.AnalysisROIs.MAX_ADDITIONAL_ROIS))
            {
                CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(adjustedIndex).Valve = valve;
            }
            else
            {
                runtimeCheck.GenerateWarning(string.Format("TransmitCompoundValve, roi index out of range: {0}", roiIndex));
            }
        }

        public override void TransmitCompoundGilson(int slot, int tube, int roiIndex)
        {
            runtimeCheck.AssureRecordingOn();
            // The explicit 0..4 test returns early whatever the check reported. An out-of-range
            // slot is then never stored.
            runtimeCheck.AssureValueInLimits(slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE, 1, 5, "slot");
            if (slot < 0 || slot > 4) return;
            if (roiIndex == ANALYSIS_ROI_MARKER)
            {
                CurrentRecInfo.ROIs.GetROIRecordingInfo().GilsonSlot = slot;
                CurrentRecInfo.ROIs.GetROIRecordingInfo().GilsonTube = tube;
                return;
            }
            int adjustedIndex = roiIndex;
            // The ROI index gets no limit check here, only the warning in the else branch. For
            // additional ROIs the write is also skipped when no recording info exists.
            if ((adjustedIndex != PropRobo2Analyzer.AnalyzerResult.STD_ANALYSIS_ROI) && (adjustedIndex <= PropRobo2Analyzer.AnalysisROIs.MAX_ADDITIONAL_ROIS))
            {
                if (CurrentRecInfo != null)
                {
                    CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(adjustedIndex).GilsonSlot = slot;
                    CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(adjustedIndex).GilsonTube = tube;
                }
            }
            else
            {
                runtimeCheck.GenerateWarning(string.Format("TransmitCompoundGilson, roi index out of range: {0}", roiIndex));
            }
        }

        /// <summary>
        /// Changing the series requires recording to be off. The value takes effect in the next
        /// StartRecording, which copies NextSeries into the recording info.
        /// </summary>
        public override void SetRecordingSeries(int v)
        {
            runtimeCheck.AssureRecordingOff();
            NextSeries = v;
        }

        /// <summary>
        /// The key and value are ignored; only the presence of a known well is checked.
        /// </summary>
        internal override void SetWellInfo(string key, string value)
        {
            runtimeCheck.AssureWellKnown();
        }

        public override void DisplayCommand(DisplayEventArgs args)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureRTRecordingOff();
            // Neither display mode does anything beyond the recording-off checks above.
            switch (args.Command)
            {
                case enDisplayCommand.Single:
                    break;
                case enDisplayCommand.Overlay:
                    break;
            }
        }

        public override void LTDisplayCommand(DisplayEventArgs args)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureRTRecordingOff();
        }

        public override bool StartScript(FileInfo fileInfo, string source, out string errors)
        {
            runtimeCheck.Reset();
            runtimeCheck.Enabled = true;
            CurrentScriptStepLine = 0;
            return base.StartScript(fileInfo, source, out errors);
        }

        public override void StartRecording()
        {
            // A new info object is built for each recording. The Transmit methods later modify
            // this object through CurrentRecInfo.
            PropRecordingInfo pri = new PropRecordingInfo();

            pri.WellID = CurrentWellID;
            pri.RecordingID = CurrentRecordingID;
            pri.WellRecordingID = CurrentRecordingIDForWell;
            pri.TimestampStart = DateTime.Now;

            pri.RecType = enRecordingType.Episodic;
            pri.RecMode = enRecordingMode.VoltageClamp;
            pri.RecTag = enRecordingTag.Initial;

            pri.HWSampleRate = roboControl.GetHwSampleRate();
            pri.SampleRateUV = roboControl.GetSampleRate(PropAmplifier.CHID_UV);
            pri.SampleRateUS = roboControl.GetSampleRate(PropAmplifier.CHID_US);
            pri.SampleRateUC = roboControl.GetSampleRate(PropAmplifier.CHID_UC);
            pri.SampleRateIC = roboControl.GetSampleRate(PropAmplifier.CHID_IC);

            // RelevantVoltage starts at int.MaxValue rather than at any measured value.
            pri.RelevantVoltage = int.MaxValue;
            pri.Series = NextSeries;
            // The analyzer's current ROI set is copied into this recording's ROIs, which
            // TransmitVoltage and the other Transmit methods then adjust per ROI.
            propAnalyzer.AllROIs.CloneTo(pri.ROIs);

            CurrentRecInfo = pri;
            roboControl.StartRecording(Robo2.GetSampleRate());
        }

        public override void StopRecording()
        {
            roboControl.StopRecording();
            // After this, TransmitRecordingTag finds no info and does nothing. The other Transmit
            // methods first require recording to be on.
            CurrentRecInfo = null;
        }

        public override void StartLTRecording()
        {
            roboControl.StartLongTerm(Robo2.GetControlSampleRate());
        }

        public override void StopLTRecording()
        {
            roboControl.StopLongTerm();
        }

        public override int SetSampleRate(int sampleRate)
        {
            // The requested rate must lie in 1..MAX_RECORDING_SAMPLE_RATE. It is then replaced by
            // the amplifier's allowed rate; when that differs, a warning names the value taken.
            // Nothing is stored here: the allowed rate is only returned.
            runtimeCheck.AssureValueInLimits(sampleRate, 1, ControlR2.MAX_RECORDING_SAMPLE_RATE, "SampleRate");
            int rv = PropAmplifier.GetAllowedSampleRate(sampleRate);
            if (rv != sampleRate)
            {
                string s = string.Format("Sample rate is not allowed, taking value: {0}", rv);
                runtimeCheck.GenerateWarning(s);
            }
            return rv;
        }

        public override int SetControlSampleRate(int sampleRate)
        {
            // The long-term recording must be off, and the control rate must lie in 5..100 before
            // being mapped to an allowed rate, as in SetSampleRate.
            runtimeCheck.AssureLTRecordingOff();
            runtimeCheck.AssureValueInLimits(sampleRate, 5, 100, "ControlSampleRate");
            int rv = PropAmplifier.GetAllowedSampleRate(sampleRate);
            if (rv != sampleRate)
            {
                string s = string.Format("Control sample rate is not allowed, taking value: {0}", rv);
                runtimeCheck.GenerateWarning(s);
            }
            return rv;
        }

        public override void RunTable(RealtimeTableManager rtTable)
        {
            // Working on a copy keeps the leak-subtraction expansion from changing the table the
            // script still holds. The protocol name is empty for a plain table run.
            RealtimeTableManager rtTableCopy = rtTable.GetTableCopy();
            rtTableCopy.ExpandLeakSubtraction();
            StartRtRecording(rtTableCopy, Robo2.GetSampleRate(), "");
        }

        public override void StartRtRecording(RealtimeTableManager rtTable, int sampleRate, string protocolName)
        {
            // Real-time tables are only accepted in voltage clamp mode.
            runtimeCheck.AssureInVoltageClamp();
            roboControl.StartRtRecording(rtTable.GetRtTable(), sampleRate);   
        }

        void control_EvtRtRecordingFinished(object sender, AmpRecordingEventArgs e)
        {
        }

        void control_EvtRtTableFinished(object sender, RtTableEventArgs e)
        {
        }

        /// <summary>
        /// Loads IV protocols from script folder and records them.
        /// </summary>
        /// <param name="protocolName"></param>
        public override void RecordIVProtocol(string protocolName)
        {
            // Protocols are looked up in the folder of the script being checked. Item1 is the list
            // of protocols found there.
            var tuple = VoltageStepProtocolManager.LoadIVProtocols(Path.GetDirectoryName(currentScriptFilename));

            if(tuple.Item1.Count == 0)
            {
                string s = "No protocols found in path " + Path.GetDirectoryName(currentScriptFilename);
                runtimeCheck.GenerateError(s);
            }

            string protocolFile = VoltageStepProtocolManager.GetFileNameFromProtocolName(tuple.Item1, protocolName);
            // An empty string means no protocol with that name was found in the list.
            if (protocolFile == "")
            {
                string s = "protocol " + protocolName + " not found in path " + Path.GetDirectoryName(currentScriptFilename);
                runtimeCheck.GenerateError(s);
            }

            VoltageStepProtocol p;
            // LoadFromFile returns success in Item1 and an error message in Item2. On failure the
            // message is raised as an error and nothing is recorded.
            var TupleResult = VoltageStepProtocolManager.LoadFromFile(protocolFile, "", out p);
            if (TupleResult.Item1 == false)
            {
                runtimeCheck.GenerateError(TupleResult.Item2);
                return;
            }

            var tablist = VoltageStepProtocolManager.CreateTablesFromVoltageStepProtocol(p);
            string logline;
            // All generated tables are logged as Info before any of them is started.
            foreach (var table in tablist)
            {
                logline = table.MakeLogString();
                Logger.LogLine(enLogSource.RuntimeCheck, logline, EnSeverity.Info);
            }

            int maxTableIndex = 0; 
            // The IV protocol is started with the protocol's own sample rate, then each table runs
            // in list order with that rate and the protocol name.
            roboControl.StartIVProtocol(p.SampleRate);
            foreach (var table in tablist)
            {
                StartRtRecording(table, p.SampleRate, p.ProtocolName);
                maxTableIndex++;
            }
        }

        public override void Information(string msg)
        {
            runtimeCheck.AssureRecordingOff();
            // A real modal message box is shown even during a check, after confirming that
            // recording is off.
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public override bool Question(string msg)
        {
            runtimeCheck.AssureRecordingOff();
            // Returns true only when the user clicks Yes; closing the box any other way yields
            // false.
            if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                return true;
            return false;
        }

        public override void SetHoldingCurrent(int value)
        {
        }

        public override void SetHoldingVoltage(int value)
        {
        }

        public override void SetCurrentClamp()
        {
            // The clamp mode is only recorded in runtimeCheck; no amplifier command is sent here.
            runtimeCheck.SetCurrentClamp(true);
        }

        public override void SetVoltageClamp()
        {
            runtimeCheck.SetCurrentClamp(false);
        }

        public override int GetResistance_I()
        {
            return roboControl.GetResistance_I();
        }

        public override int GetResistance_U()
        {
            return roboControl.GetResistance_U();
        }

        public override int GetAlignmentPositionX()
        {
            // Each axis getter fetches the whole alignment tuple again and returns one component.
            return roboControl.GetAlignmentPosition().Item1;
        }

        public override int GetAlignmentPositionY()
        {
            return roboControl.GetAlignmentPosition().Item2;
        }

        public override int GetAlignmentPositionZ()
        {
            return roboControl.GetAlignmentPosition().Item3;
        }

        public override void SetAmplifierCoefficients(int proportionalCoefficient, int integralCoefficient)
        {
            // GeneralAmp values should be positive

            if (proportionalCoefficient < 0)
                Logger.LogLine(enLogSource.RuntimeCheck, "Proportional coefficient is < 0", EnSeverity.Error);

            // The checks are independent. For example, (-1, 0) logs only the proportional error,
            // while (0, 0) logs only "Both coefficients are 0". Nothing is applied to the
            // amplifier.
            if (integralCoefficient < 0)
                Logger.LogLine(enLogSource.RuntimeCheck, "Integral coefficient is < 0", EnSeverity.Error);

            if (proportionalCoefficient == 0 && integralCoefficient == 0)
                Logger.LogLine(enLogSource.RuntimeCheck, "Both coefficients are 0", EnSeverity.Error);
        }

        public override void SetAmplifierAutoCrossTalkCompensation(bool on)
        {
        }

        public override void SetAmplifierCrossTalkCompensationOffset(int cx)
        {
        }

        public override void SetCurrentSourceRelais(bool on)
        {
        }

        public override void SetBlueLED(bool on)
        {
        }

        public override bool GetBlueLED()
        {
            return false;
        }

        public override void SetBlueLEDToggleSlow(bool on)
        {
        }

        public override bool GetBlueLEDToggleSlow()
        {
            return false;
        }

        public override void SetRedLED(bool on)
        {
        }

        public override bool GetRedLED()
        {
            return false;
        }

        public override void SetRedLEDToggleSlow(bool on)
        {
        }

        public override bool GetRedLEDToggleSlow()
        {
            return false;
        }

        /// <summary>
        /// Requires the electrode to be in liquid and in current clamp, then reads the real
        /// resistance from roboControl.
        /// </summary>
        public override bool ResistanceCheck_I(int minValue, int maxValue)
        {
            runtimeCheck.AssureInLiquid();
            runtimeCheck.AssureInCurrentClamp();

            int iVal = roboControl.GetResistance_I();

            string s;
            // Both bounds are inclusive. With min 1 and max 10, a reading of 10 is reported OK and
            // 11 is reported out of range.
            if (iVal < minValue || iVal > maxValue)
            {
                s = string.Format("I electrode resistance is not in the range: {0}", iVal);
                Logger.LogScriptCommandMsg(s, false);
                return false;
            }
            else
            {
                s = string.Format("I electrode resistance OK: {0}", iVal);
                Logger.LogScriptCommandMsg(s, true);
                return true;
            }
        }

        public override bool ResistanceCheck_U(int minValue, int maxValue)
        {
            runtimeCheck.AssureInLiquid();
            runtimeCheck.AssureInCurrentClamp();

            int uVal = roboControl.GetResistance_U();

            if (uVal < minValue || uVal > maxValue)
            {
                string s = string.Format("U electrode resistance is not in the range: {0}", uVal);
                Logger.LogScriptCommandMsg(s, false);
                return false;
            }
            else
            {
                string s = string.Format("U electrode resistance OK: {0}", uVal);
                Logger.LogScriptCommandMsg(s, true);
                return true;
            }
        }

        public override void ClearDCOffset()
        {
        }

        public override bool DCOffsetCorrection_U(int range, int delay, int wait, int attempts)
        {
            // Each argument is checked against its range: range 0..20, delay and wait 0..300,
            // attempts 1..20. The state checks follow.
            runtimeCheck.AssureInLiquid();
            runtimeCheck.AssureValueInLimits(range, 0, 20);
            runtimeCheck.AssureValueInLimits(delay, 0, 300);
            runtimeCheck.AssureValueInLimits(wait, 0, 300);
            runtimeCheck.AssureValueInLimits(attempts, 1, 20);
            runtimeCheck.AssureInCurrentClamp();
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureRTRecordingOff();
            runtimeCheck.AssureWellKnown();

            // No correction is performed. The logged lines use the given delay and a constant, and
            // the method always returns true.
            string s = string.Format("System equilibration {0} s ...", delay);
            Logger.LogScriptCommandMsg(s, true);
            s = string.Format("U offset correction: {0}", 2);
            Logger.LogScriptCommandMsg(s, true);

            return true;
        }

        public override bool Impale(int minRmp, int numStepsMax, int stepSize, int wait)
        {
            // Only the step count is range-checked; minRmp, stepSize and wait are not used.
            runtimeCheck.AssureValueInLimits(numStepsMax, 0, 20);
            runtimeCheck.AssureInCurrentClamp();
            runtimeCheck.AssureLTRecordingOn();

            // The Z move to the oocyte does go to roboControl. The membrane potentials in the log
            // line are constants, not readings.
            ZMoveToOocyte();

            string s = string.Format("Impalement complete. Membrane potential, I: {0}, U: {1}", -15, -14);
            Logger.LogScriptCommandMsg(s, true);
            return true;
        }

        public override bool Impalement(int minRMP, int numSteps_I, int numSteps_U, int stepSize, int wait)
        {
            // Both step counts are limited to 0..20. As in Impale, the Z move is real and the
            // result logged is constant.
            runtimeCheck.AssureValueInLimits(numSteps_I, 0, 20);
            runtimeCheck.AssureValueInLimits(numSteps_U, 0, 20);
            runtimeCheck.AssureInCurrentClamp();
            runtimeCheck.AssureLTRecordingOn();

            ZMoveToOocyte();

            string s = string.Format("Impalement complete. Membrane potential, I: {0}, U: {1}", -15, -14);
            Logger.LogScriptCommandMsg(s, true);
            return true;
        }

        public override bool InitialLeakCurrentCheck(int minValue, int maxValue)
        {
            // The state is checked first, then voltage clamp is set on roboControl. The logged
            // leak current is a constant, and the bounds are not compared.
            runtimeCheck.AssureInVoltageClamp();
            runtimeCheck.AssureLTRecordingOn();
            runtimeCheck.AssureInOocyte();

            roboControl.SetVoltageClamp();

            string s = string.Format("Initial leak current: {0}", 123);
            Logger.LogScriptCommandMsg(s, true);
            return true;
        }

        /// <summary>
        /// Only the state preconditions are checked; the method always reports success.
        /// </summary>
        public override bool LeakCurrentCheck(int minValue, int maxValue, int numLoops, int wait)
        {
            runtimeCheck.AssureInVoltageClamp();
            runtimeCheck.AssureLTRecordingOn();
            runtimeCheck.AssureInOocyte();

            return true;
        }

        public override void WashCycleAll(int startTime, int wait, int valve, int pumpSpeed)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureLTRecordingOff();
            // Washing requires both recordings to be off and a valve in the same offset range as
            // OpenValve. It is only logged.
            runtimeCheck.AssureValueInLimits(valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE, LiquidHandlingInfos.VALVE_OFF_BY_ONE, GetMaxNumValves(), "valve");

            Logger.LogLine(enLogSource.Script, "washing all oocytes", EnSeverity.Info);
        }

        public override void WashCycleNotRecorded(int startTime, int wait, int valve, int pumpSpeed)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureLTRecordingOff();
            runtimeCheck.AssureValueInLimits(valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE, LiquidHandlingInfos.VALVE_OFF_BY_ONE, GetMaxNumValves(), "valve");

            Logger.LogLine(enLogSource.Script, "washing oocytes not recorded", EnSeverity.Info);
            // Wells are logged 1-based, so selected index 0 appears as "1".
            foreach (int i in Robo2.SelectedWells)
            {
                Logger.LogLine(enLogSource.Script, (i + 1).ToString(), EnSeverity.Info);
            }
        }

        public override void WashCycleGilsonPortAll(int startTime, int wait, int port, int pumpSpeed)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureLTRecordingOff();

            Logger.LogLine(enLogSource.Script, "washing all oocytes", EnSeverity.Info);
        }

        public override void WashCycleGilsonPortNotRecorded(int startTime, int wait, int port, int pumpSpeed)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureLTRecordingOff();

            Logger.LogLine(enLogSource.Script, "washing oocytes not recorded", EnSeverity.Info);
            foreach (int i in Robo2.SelectedWells)
            {
                Logger.LogLine(enLogSource.Script, (i + 1).ToString(), EnSeverity.Info);
            }
        }

        public override void WashCycleGilsonRackAll(int startTime, int wait, int slot, int tube, int pumpSpeed)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureLTRecordingOff();

            // The slot is checked the same way as in TransmitCompoundGilson. A slot outside 0..4
            // returns before the log line.
            runtimeCheck.AssureValueInLimits(slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE, 1, 5, "slot");
            if (slot < 0 || slot > 4) return;

            Logger.LogLine(enLogSource.Script, "washing all oocytes", EnSeverity.Info);
        }

        public override void WashCycleGilsonRackNotRecorded(int startTime, int wait, int slot, int tube, int pumpSpeed)
        {
            runtimeCheck.AssureRecordingOff();
            runtimeCheck.AssureLTRecordingOff();

            runtimeCheck.AssureValueInLimits(slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE, 1, 5, "slot");
            if (slot < 0 || slot > 4) return;

            Logger.LogLine(enLogSource.Script, "washing oocytes not recorded", EnSeverity.Info);

            foreach (int i in Robo2.SelectedWells)
            {
                Logger.LogLine(enLogSource.Script, (i + 1).ToString(), EnSeverity.Info);
            }
        }

        public override void SetBaselineROI(long left, long right)
        {
            // Only the left bound is checked, as a non-negative int; the right bound goes to the
            // analyzer unchecked.
            runtimeCheck.AssureValueInLimits((int)left, 0, int.MaxValue, "left value");

            Analyzer.SetBaselineROI(left, right);
        }

        public override void SetDriftCursors(long left, long right)
        {
            runtimeCheck.AssureValueInLimits((int)left, 0, int.MaxValue, "left value");
            Analyzer.SetDriftCursors(left, right);
        }

        public override void SetAnalysisROI(long left, long right)
        {
            Analyzer.SetAnalysisROI(left, right);
        }

        public override int AddAdditionalAnalysisROI(long left, long right)
        {
            int i = Analyzer.AddAdditionalAnalysisROI(left, right);
            // Either condition raises the same error, and the returned index is passed back to the
            // script in all cases.
            if (i == PropRobo2Analyzer.AnalysisROIs.INVALID_ROI_INDEX)
            {
                runtimeCheck.GenerateError("Too many additional ROIs");
            }

            if (i > 11)
            {
                runtimeCheck.GenerateError("Too many additional ROIs");
                return i;
            }
            return i;
        }

        public override void SetAdditionalAnalysisROI(int id, long left, long right)
        {
            // The limit check only runs after the analyzer rejects the id, so its error names the
            // accepted index range.
            if (!Analyzer.SetAdditionalAnalysisROI(id, left, right))
            {
                runtimeCheck.AssureValueInLimits(id, 1, PropRobo2Analyzer.AnalysisROIs.MAX_ADDITIONAL_ROIS, "ROI index");
            }
        }

        public override void RemoveAdditionalAnalysisROI()
        {
            // A false result from the analyzer is reported as a warning, not an error.
            if (!Analyzer.RemoveAdditionalAnalysisROI())
            {
                runtimeCheck.GenerateWarning("Removed too many ROIs");
            }
        }

        public override void OpenValve(int valve)
        {
            runtimeCheck.AssureValueInLimits(valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE, LiquidHandlingInfos.VALVE_OFF_BY_ONE, GetMaxNumValves(), "valve");
            // Only runtimeCheck's record of open valves changes; no valve is driven.
            runtimeCheck.SetValveOpen(valve);
        }

        public override void CloseAllValves()
        {
            runtimeCheck.CloseAllValves();
        }

        public override void PumpOn(int index, short speed)
        {
            // Each pump index has its own speed limit taken from roboControl. Any other index
            // returns without recording a pump state.
            if (index == ControlR2.WASTE_PUMP_INDEX)
            {
                runtimeCheck.AssureValueInLimits(speed, 0, roboControl.GetFluidControlMaxWastePumpSpeed(), "waste pump speed");
            }
            else if (index == ControlR2.VALVE_PUMP_INDEX)
            {
                runtimeCheck.AssureValueInLimits(speed, 0, roboControl.GetFluidControlMaxValvePumpSpeed(), "valve pump speed");
            }
            else
            {
                return;
            }
            runtimeCheck.SetPump(index, true);
        }

        public override void PumpOff(int index)
        {
            runtimeCheck.SetPump(index, false);
        }

        public override bool IsPumpOn(int index)
        {
            // Reports runtimeCheck's recorded pump state, set by PumpOn and PumpOff, not the
            // hardware state.
            return runtimeCheck.GetPump(index);
        }

        public override int GetMaxNumValves()
        {
            // Uses the static maximum of ValveCompoundConfiguration rather than the instance
            // passed to the constructor.
            return ValveCompoundConfiguration.MaximalCountOfValves;
        }

        public override void Reset()
        {
        }
        /// <summary>
        /// Virtual setting of racks
        /// </summary>
        public override void SetGilsonRacks(string rack1, string rack2, string rack3, string rack4, string rack5)
        {
            // Clearing first means the list holds exactly five entries after each call.
            rackList.Clear();
            rackList.Add(rack1);
            rackList.Add(rack2);
            rackList.Add(rack3);
            rackList.Add(rack4);
            rackList.Add(rack5);
        }
        /// <summary>
        /// Checks the slot and whether a rack is set for it in the Gilson configuration; nothing is moved.
        /// </summary>
        /// <param name="slot"></param>
        ///     The slot in the Gilson rack  (in script interface from 1 to 5, here 0..4)
        /// <param name="tube"></param>
        ///     The desired tube within the slot. (in script interface from 1 to 20, here 0..19)
        public override void MoveToTube(int slot, int tube)
        {
            // The early return below is what keeps the index into GetRackNames within 0..4. The
            // tube value is not checked.
            runtimeCheck.AssureValueInLimits(slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE, 1, 5, "slot"); // adaption of counting
            if (slot < 0 || slot > 4) return;
            if (GilsonCompConfig != null)
            {
                // A slot whose rack name is "N/A" gets a warning naming the 1-based slot.
                if (GilsonCompConfig.GetRackNames()[slot] == "N/A")
                {
                    runtimeCheck.GenerateWarning("Rack in slot " + (slot + 1) + " not set in Gilson configuration");
                    return;
                }
            }
            else
            {
                runtimeCheck.GenerateWarning("Gilson configuration not set");
            }
        }
        /// <summary>
        /// MoveToPort - GLS script function that is here just checked for correct port magnitude
        /// </summary>
        /// <param name="port"></param>
        ///     The port that is to be moved to (1 or 2)
        public override void MoveToPort(int port)
        {
            // Accepts only port 1 or 2; no movement happens.
            runtimeCheck.AssureValueInLimits(port, 1, 2, "port");
        }
        public override void MoveToRinse()
        {
        }

        public override void MoveToDrain()
        {
        }

        public override void MoveHome()
        {
        }

        public override void MoveUp()
        {
        }
                
        public override void GPump(int speed, bool forward)
        {
        }

        public override void GPumpStop()
        {
        }

        public override void SolenoidValveOn(int index)
        {
        }

        public override void SolenoidValveOff(int index)
        {
        }

        public override void Wait(int sec)
        {
            // No real waiting happens here, so a check run does not take the script's wall-clock
            // time.
            Logger.LogLine(enLogSource.Script, "Log: Wait "+sec.ToString(), EnSeverity.Info);
        }

        public override void WaitMilliSec(int ms)
        {
            Logger.LogLine(enLogSource.Script, "Log: WaitMilliSec " + ms.ToString(), EnSeverity.Info);
        }

        public override void StartTimer()
        {
            // Both timer fields are zeroed; nothing is started.
            Robo2.TIME = 0;
            Robo2.TIME_S = 0;

        }
        public override void WaitForTimer(int seconds)
        {
            // Only the target seconds are stored in TIME_S and logged; the call returns
            // immediately.
            Robo2.TIME = 0;
            Robo2.TIME_S = seconds;
            Logger.LogLine(enLogSource.Script, "WaitForTimer: "+seconds.ToString(), EnSeverity.Info);

        }

        public override void ReferenceXY()
        {
            roboControl.ReferenceXY(true);
        }

        public override void ReferenceZ()
        {
            roboControl.ReferenceZ(true);
        }

        public override void MoveToWell(int wellIndex)
        {
            roboControl.MoveToWell(wellIndex);
            // The robot moves first, then the well ID is updated, which raises the set-well event
            // with the previous and the new well.
            SetCurrentWellID(wellIndex);
        }

        public override void MoveToHomePos()
        {
            roboControl.Home();
            // -1 is used as the well ID for every position that is not a well.
            SetCurrentWellID(-1);
        }

        public override void MoveToChangePlatePos()
        {
            roboControl.MoveToChangePlatePosition();
            SetCurrentWellID(-1);
        }

        public override void MoveToParkPos()
        {
            roboControl.MoveToParkPos();
            SetCurrentWellID(-1);
        }

        public override void MoveToCoarsePos()
        {
            roboControl.CoarsePosition();
            SetCurrentWellID(-1);
        }

        public override void ZMoveHome()
        {
            roboControl.ZHome();
        }

        public override void ZMoveToLiquid()
        {
            roboControl.ZMoveToLiquid();
        }

        public override void ZMoveToOocyte()
        {
            roboControl.ZMoveToOocyte();
        }

        public override void ZMoveStepDown(int stepSize)
        {
            roboControl.ZMoveStepDown(stepSize);
        }

        public override void ZMoveStepUp(int stepSize)
        {
            roboControl.ZMoveStepUp(stepSize);
        }

        public override void SetAxisLight(bool on)
        {
        }

        public override bool GetAxisLight()
        {
            return false;
        }

    }
}
