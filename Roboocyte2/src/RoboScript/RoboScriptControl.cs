/*
 * Connects a running robot script to the instrument. The script engine calls the overrides here.
 * They check preconditions through runtimeCheck, drive roboControl and roboControl.Gilson, and
 * keep per-recording bookkeeping in RecordingInfos, RecordingResults, the analyzer and
 * liquidHandlingInfoTmp. Amplifier data arrives through OnRoboAmplifierEvtData, which keeps the
 * newest sample of each channel in volatile fields; the DC offset, impalement and leak checks and
 * the display timer poll those fields. A recording runs as normal, long-term or realtime-table,
 * each marked by its own flag so StopScript and the script-finished handler know how to end it.
 * Realtime tables and IV protocols block the script thread on waitNextRTRecording until the
 * table-finished event releases it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using Branelor.Usb;

using RoboPropDll;
using RoboCtl;
using static RoboCtl.RuntimeCheck;
using Roboocyte2;
using PropRobo2Analyzer;
using RoboScriptControlBase = RoboScript.RoboScriptControlBase;

using ScriptEngine;
using static ScriptEngine.BranelorScript;


namespace RoboScript
{
    /// <summary>
    /// Implements the base class's script commands for the ControlR2 hardware. Several methods and
    /// the constructor cast roboControl to ControlR2, so the control passed in must be of that type
    /// or the cast throws InvalidCastException.
    /// </summary>
    class RoboScriptControl : RoboScriptControlBase, IDataEvents
    {
        /// <summary>
        /// Well or line number that is not set.
        /// </summary>
        public const int NotInitialized = -1;

		/// <summary>
		/// Forwards a display request from the script to EvtDisplay subscribers; with no subscriber
		/// the request is dropped.
		/// </summary>
		public override void DisplayCommand(RoboScriptControlBase.DisplayEventArgs args)
		{
            if (EvtDisplay != null) { EvtDisplay.Invoke(this, args); }
		}

		/// <summary>
		/// Same as DisplayCommand, but raises EvtLTDisplay.
		/// </summary>
		public override void LTDisplayCommand(RoboScriptControlBase.DisplayEventArgs args)
		{
            if (EvtLTDisplay != null) { EvtLTDisplay.Invoke(this, args); }
		}

        public event EventHandler<RoboScriptControlBase.DisplayEventArgs> EvtDisplay;
        public event EventHandler<RoboScriptControlBase.DisplayEventArgs> EvtLTDisplay;
        public event EventHandler<RecordingEventArgs> EvtStartNewRecording;
        public event EventHandler<RecordingEventArgs> EvtRecordingFinished;
        public event EventHandler<LTRecordingEventArgs> EvtStartLTRecording;
        public event EventHandler<LTRecordingEventArgs> EvtLTRecordingFinished;
        public event EventHandler<RecordingEventArgs> EvtRtRecordingFinished;
        public event EventHandler<IVProtocolEventArgs> EvtStartIVProtocol;
        public event EventHandler<IVProtocolEventArgs> EvtIVProtocolFinished;
        public event EventHandler<WellInfoEventArgs> EvtNewWellInfos;
        public event EventHandler<RecDataEventArgs> EvtNewData;
        public event EventHandler<AmpErrorArgs> EvtAmpError;
        public event EventHandler<RecordingResultEventArgs> EvtNewRecordingResult;

		/// <summary>
		/// StopScript and RSEngine_EvtScriptFinished test these in the order normal, long-term,
		/// realtime and end only the first one that is set.
		/// </summary>
		private bool isNormalRecording;
		private bool isLTRecording;
		private bool isRTRecording;

		
		/// <summary>
		/// Decides which channel feeds the scripting VALUE: UV while true (current clamp), IC while
		/// false. It starts true, matching the constructor's initial state.
		/// </summary>
		private bool isCurrentClamp;
		// for RT Recordings
		private volatile bool tableCanceled;
		/// <summary>
		/// Set by StopScript when it cancels a realtime recording and cleared each time
		/// StartRtRecording or StartScript runs; Wait and RecordIVProtocol poll it so they can stop
		/// early.
		/// </summary>
		private volatile bool rtRecordingUserCanceled;
		/// <summary>
		/// Set by StopScript and cleared by StartScript. Wait, WaitForTimer, the wash-cycle loops
		/// and RecordIVProtocol poll it between steps; volatile, so a write from another thread is
		/// seen by the polling loops without caching.
		/// </summary>
		private volatile bool scriptStopped;

		// these are the numbers from the roboamp
		private volatile int latestValue_UV;
		/// <summary>
		/// Like latestValue_UV, each holds the last raw sample of its channel from
		/// OnRoboAmplifierEvtData and stays int.MinValue until the first block arrives. The script
		/// checks compare them against limits multiplied by 10000.
		/// </summary>
		private volatile int latestValue_US;
		private volatile int latestValue_UC;
		private volatile int latestValue_IC;
		/// <summary>
		/// Offsets read back after a successful DCOffsetCorrection_U and cleared to 0 by
		/// ClearDCOffset; SetCurrentRecInfo copies them into every new recording info.
		/// </summary>
		private volatile int latestDCOffset_UC;
		private volatile int latestDCOffset_UV;
		
		// timer for wait
		private TimerCallback waitTimerCallback;
		/// <summary>
		/// Created disarmed, with a due time of Timeout.Infinite; StartTimer arms it to fire every
		/// 1000 ms.
		/// </summary>
		private System.Threading.Timer waitTimer;
		/// <summary>
		/// Seconds since StartTimer, counted by TimerTick. The first tick fires immediately, so the
		/// count is 1 right after the start.
		/// </summary>
		private int timerTickCount;
		/// <summary>
		/// Seconds that WaitForTimer waits for; TimerTick skips the timeout test while this is 0 or
		/// less, as with the -1 set at start.
		/// </summary>
		private volatile int TimeoutValue;
		private volatile bool TimeoutReached;
		
		// timer for wash cycle
		private TimerCallback washCycleTimerCallback;
		/// <summary>
		/// Fires once a minute after StartScript arms it; the wash-cycle commands compare its count
		/// with their startTime.
		/// </summary>
		private System.Threading.Timer washCycleTimer;
		/// <summary>
		/// Minutes since the last wash cycle ran, or since StartScript reset the counter.
		/// </summary>
		private int washCycleTickCountMinutes;
		
		// timer for display
		private TimerCallback roboDisplayTimerCallback;
		/// <summary>
		/// Every 2000 ms while a script runs, DisplayTimerTick copies the latest IC and UV values
		/// into roboDisplayValues, provided the values are marked valid.
		/// </summary>
		private System.Threading.Timer roboDisplayTimer;
		private RoboDisplayValues roboDisplayValues;
		/// <summary>
		/// Gates DisplayTimerTick. SetCurrentClamp and SetVoltageClamp set it true; a well change,
		/// a stop or the script end set it false. The display therefore shows live values only
		/// after a clamp mode has been set for the current well.
		/// </summary>
		private volatile bool roboDisplayActualValuesValid;
		

		/// <summary>
		/// Subscribes to the script engine, the hardware control and the runtime check, then
		/// creates the three timers disarmed. Nothing ticks until StartScript or StartTimer arms
		/// them.
		/// </summary>
		public RoboScriptControl(RoboCtl.IRoboScriptAPI control,
                                 Roboocyte2.EnScriptLang ScriptLanguage,
                                 RoboLogger logger,
                                 RoboScriptConfig cfg,
                                 Nini.Config.IniConfigSource iniCfgRoboScript)
            :base(control, ScriptLanguage, logger, cfg, iniCfgRoboScript)
		{			
			isNormalRecording = false;
			isLTRecording = false;
			isRTRecording = false;
			
			
			isCurrentClamp = true;

			// these are the numbers from the roboamp, not zoomed
			latestValue_UV = int.MinValue;
			latestValue_US = int.MinValue;
			latestValue_UC = int.MinValue;
			latestValue_IC = int.MinValue;
			latestDCOffset_UC = 0;
			latestDCOffset_UV = 0;
			
			// These handlers are the only way realtime progress, amplifier data and errors reach
			// this class; no -= appears in this class, so the subscriptions last as long as the
			// publishers.
			RSEngine.EvtDebugStep += RSEngine_EvtDebugStep;
			RSEngine.EvtScriptFinished += RSEngine_EvtScriptFinished;
			roboControl.EvtNewData += OnRoboAmplifierEvtData;
			roboControl.EvtRtRecordingStarted += roboControl_EvtRtRecordingStarted;
			roboControl.EvtRtRecordingFinished += roboControl_EvtRtRecordingFinished;
			roboControl.EvtRtTableFinished += roboControl_EvtRtTableFinished;
			roboControl.EvtAmpError += OnRoboControlEvtAmpError;
			runtimeCheck.EvtRuntimeCheck += new RuntimeCheck.RuntimeCheckEventHandler(runtimeCheck_EvtRuntimeCheck);

			// timer for wait
			waitTimerCallback = new TimerCallback(TimerTick);
			waitTimer = new System.Threading.Timer(waitTimerCallback, null, Timeout.Infinite, 1000);
			
			// timer for wash cycle
			washCycleTimerCallback = new TimerCallback(WashCycleTimerTick);
			// One tick per minute; StartScript later arms it with a 60000 ms due time as well.
			washCycleTimer = new System.Threading.Timer(washCycleTimerCallback, null, Timeout.Infinite, 60000);
			washCycleTickCountMinutes = 0;
			TimeoutValue = -1;

            // timer for display
            roboDisplayValues = new RoboDisplayValues((ControlR2)control);
            roboDisplayTimerCallback = new TimerCallback(DisplayTimerTick);
            roboDisplayTimer = new System.Threading.Timer(roboDisplayTimerCallback, null, Timeout.Infinite, 2000);
		}

        /// <summary>
        /// Handles an amplifier error. It stops the script with reason Error first, which ends any
        /// running recording through StopScript, then halts the display refresh and passes Action
        /// and Msg on to EvtAmpError listeners.
        /// </summary>
        private void OnRoboControlEvtAmpError(object sender, AmpErrorEventArgs e)
        {
            // first stop script
            this.StopScript(EnScriptStopReason.Error);

            // then inform UI
            this.roboDisplayTimer.Change(Timeout.Infinite, 2000);

            if (this.EvtAmpError != null)
            {
                AmpErrorArgs args = new AmpErrorArgs();
                args.Action = e.action;
                args.Msg = e.Msg;
                this.EvtAmpError(this, args);
            }
        }


		private void runtimeCheck_EvtRuntimeCheck(RuntimeCheckEventArgs e)
		{
            Logger.LogLine(enLogSource.RuntimeCheck, e.Message, e.Severity);
		}

		/// <summary>
		/// Runs for each raw data block from the amplifier, but only while roboControl reports a
		/// recording started from the script. For each channel it keeps only the last sample of the
		/// block and publishes it to the Robo2 scripting variables. An empty block leaves the
		/// previous value in place.
		/// </summary>
		private void OnRoboAmplifierEvtData(object sender, RawDataEventArgs e)
		{
			if (roboControl.RecordingStartedFromScript == true)
			{
				// check for channel
                if (e.ChID == PropAmplifier.CHID_UV)
				{
                    if (e.Data.Length > 0)
					{
                        // VALUE_UV gets the raw value; only VALUE is divided by 10000.
                        latestValue_UV = e.Data[e.Data.Length - 1];
                        Robo2.VALUE_UV = latestValue_UV;
                        // infos for scripting
						if (isCurrentClamp)
						{
                            // Integer division truncates toward zero: raw 123456 gives 12, and
                            // -123456 gives -12.
                            Robo2.VALUE = latestValue_UV / 10000;
						}
					}
				}
                else if (e.ChID == PropAmplifier.CHID_US)
				{
                    if (e.Data.Length > 0)
					{
						latestValue_US = e.Data[e.Data.Length - 1];
						// infos for scripting
                        Robo2.VALUE_US = latestValue_US / 10000;
					}
				}
                else if (e.ChID == PropAmplifier.CHID_UC)
				{
                    if (e.Data.Length > 0)
					{	
						latestValue_UC = e.Data[e.Data.Length - 1];
						// infos for scripting
                        Robo2.VALUE_UC = latestValue_UC / 10000;
					}
				}
                else if (e.ChID == PropAmplifier.CHID_IC)
				{
                    if (e.Data.Length > 0)
					{
						// console=5, currentclamp=0 - check in ui if gain should be displayed or not
						latestValue_IC = e.Data[e.Data.Length - 1];
                        // VALUE_IC stays raw like VALUE_UV, while VALUE_US and VALUE_UC are
                        // divided by 10000.
                        Robo2.VALUE_IC = latestValue_IC;	
						// infos for scripting
						if (isCurrentClamp == false)
						{
                            // In voltage clamp, VALUE follows the clamp current instead of the
                            // voltage.
                            Robo2.VALUE = latestValue_IC / 10000;
						}
					}
				}
				// this must be fast
                if ((e.ChID == PropAmplifier.CHID_IC)
					&& (e.RecType != enRecordingType.NormalizedLeak)
                    && (e.RecType != enRecordingType.ReferenceLeak))
				{
					// Only IC data goes to the analyzer, tagged with CurrentRecordingID;
					// NormalizedLeak and ReferenceLeak recordings are kept out of the analysis.
					Analyzer.AddRawDataSegment(e.ChID, CurrentRecordingID, e.Data, null);
				}
				
				if (EvtNewData != null)
				{
                    // Only channels that PropAmplifier classes as recording channels are
                    // forwarded, each tagged with the current well and recording IDs.
                    if (PropAmplifier.IsRecordingChannel(e.ChID))
					{
						EvtNewData(this, new RecDataEventArgs(CurrentWellID, CurrentRecordingID, e, false));
					}
				}
			}
		}

		/// <summary>
		/// Runs when the engine ends the script for any reason. It disarms the display, wait and
		/// wash timers and invalidates the display values. It then ends whichever recording is
		/// still marked running. Last, it switches pumps 0 and 1 off through runtimeCheck, so the
		/// next run starts with the pumps off.
		/// </summary>
		private void RSEngine_EvtScriptFinished(ScriptFinishedEventArgs e)
		{
            this.Logger.LogSystemMsg(enLogSource.Script, "Script execution finished");
            this.Logger.LogSystemMsg(enLogSource.Script, "Date: " + DateTime.Now.ToString("s"));

            this.roboDisplayTimer.Change(Timeout.Infinite, 2000);
            this.roboDisplayActualValuesValid = false;
			this.roboDisplayValues.SetAllInvalid();

            waitTimer.Change(-1, -1);
			washCycleTimer.Change(-1, -1);

            if (isNormalRecording == true)
			{
				try
				{
					// A normal end or a break stops the recording without checks, and a syntax or
					// script error takes the error path. Any other state leaves the hardware alone
					// but still clears the flag.
					switch (e.State)
					{
						// script ran to end or stepped out
						case (ScriptFinishedState.sftNoError):
						case (ScriptFinishedState.sftBreak):
							roboControl.StopRecordingNoCheck();
							break;
						case (ScriptFinishedState.sftSyntaxError):
						case (ScriptFinishedState.sftScriptError):
							roboControl.StopRecordingOnError();
							break;
					}
					isNormalRecording = false;
				}
				// throws exception when sth. is wrong with the table
				catch (CUsbExceptionNet)
				{
					// If stopping throws CUsbExceptionNet, the recording is finalized here: stop
					// timestamp and liquid log, finished event, analysis, and clearing of
					// CurrentRecInfo.
					isNormalRecording = false;
					PropRecordingInfo recInfo = RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell);
					SendRecordingFinished(recInfo);
					MakeNewResult(recInfo.RecordingID, recInfo.SampleRateIC, recInfo.ROIs);
					liquidHandlingInfoTmp.SetRecordingFinished();
					CurrentRecInfo = null;
				}
			}
			else if (isLTRecording == true)
			{
				// do not immediately set the lts.IsLTRecordingRunning to false, 
				// because at EvtLTRecordingFinished the event handler checks whether LTRec is running or not 
				// and then it must be still set to true
				roboControl.StopLongTermNoCheck();
			}
			else if (isRTRecording == true)
			{
				// Finalizes the same way as roboControl_EvtRtRecordingFinished. CurrentRecInfo
				// must still be set, because its ID, IC sample rate and ROIs feed MakeNewResult.
				isRTRecording = false;
				SendRtRecordingFinished();
				MakeNewResult(CurrentRecInfo.RecordingID, CurrentRecInfo.SampleRateIC, CurrentRecInfo.ROIs);
				liquidHandlingInfoTmp.SetRecordingFinished();
				CurrentRecInfo = null;
			}
			// must be stopped for the next script run
			runtimeCheck.AssurePumpOff(0);
			runtimeCheck.AssurePumpOff(1);
		}

		#region InterThreadCommands
		// debugstep doesnt work with BranelorT
		private void RSEngine_EvtDebugStep(BranelorScriptDebugInfoEventArgs info)
		{
		}

		/// <summary>
		/// Records the previous well and registers the new one with RecordingInfos and
		/// RecordingResults, NotInitialized included. It finds the well's position in
		/// Robo2.SelectedWells to take the entry at the same position in Robo2.SelectedWellNames
		/// for the display. The display values are invalidated because they belong to the old well,
		/// and OnEvtSetWellID then reports the change.
		/// </summary>
		public override void SetCurrentWellID(int wellID)
		{
			previousWellID = currentWellID;
			currentWellID = wellID;
            RecordingInfos.AddNewWell(currentWellID);
            RecordingResults.AddNewWell(currentWellID);

            int idx = -1;
			
			foreach (int wID in Robo2.SelectedWells)
			{
				idx++;
				if (wID == wellID)
				{
					break;
				}
			}

			roboDisplayActualValuesValid = false;
			roboDisplayValues.SetAllInvalid();

			if (idx != -1)
			{
				roboDisplayValues.WellName = Robo2.SelectedWellNames[idx];
			}

			OnEvtSetWellID(previousWellID, currentWellID);
		}

		/// <summary>
		/// Stops the running script. scriptStopped is set first, so Wait, WaitForTimer, the wash
		/// loops and the IV loop return at their next check. The running recording is then stopped
		/// by type. A CUsbExceptionNet turns the reason into USBError and passes the exception
		/// message to ScriptRun.Break. The wait and wash timers are disarmed before the break.
		/// </summary>
		public override void StopScript(EnScriptStopReason reason)
		{
			scriptStopped = true;
			EnScriptStopReason actualReason = reason;
		
			string text = "OK";
			
			this.roboDisplayTimer.Change(Timeout.Infinite, 2000);
			this.roboDisplayActualValuesValid = false;

			if (isNormalRecording == true)
			{
				try
				{
					// An amplifier error stops the recording on the error path; any other reason
					// stops it normally.
					if (actualReason == EnScriptStopReason.Error)
					{
                        roboControl.StopRecordingOnError();
                    }
                    else
                    {
						roboControl.StopRecording();
					}
					this.roboDisplayValues.SetMeasurementValuesInvalid();
					isNormalRecording = false;
				}
				// throws exception when sth. is wrong with the table
				catch (CUsbExceptionNet ex)
				{
					actualReason = EnScriptStopReason.USBError;
					text = "Exception: " + ex.Message;
					isNormalRecording = false;
					// need this to stop analysis later
					PropRecordingInfo recInfo = RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell);
					SendRecordingFinished(recInfo);
					MakeNewResult(recInfo.RecordingID, recInfo.SampleRateIC, recInfo.ROIs);
					liquidHandlingInfoTmp.SetRecordingFinished();
					CurrentRecInfo = null;
				}
			}
			else if (isLTRecording == true)
			{
				// must not be set false immediately, stop button does not work then
				try
				{
					roboControl.StopLongTerm();
					this.roboDisplayValues.SetMeasurementValuesInvalid();
				}
				// throws exception when sth. is wrong with the table
				catch (CUsbExceptionNet ex)
				{
					actualReason = EnScriptStopReason.USBError;
					text = "Exception: " + ex.Message;
				}
			}
			else if (isRTRecording == true)
			{
				try
				{
					// The flag is set before the cancel call, so Wait and RecordIVProtocol stop
					// without waiting for the hardware to report the cancel.
					this.rtRecordingUserCanceled = true;
					roboControl.CancelRtRecording();
					text = "Canceled";
					this.roboDisplayValues.SetMeasurementValuesInvalid();
				}
				// throws exception when sth. is wrong with the table
				catch (CUsbExceptionNet ex)
				{
					actualReason = EnScriptStopReason.USBError;
					text = "Exception: " + ex.Message;
				}
			}

            waitTimer.Change(-1, -1);
            washCycleTimer.Change(-1, -1);
			
			ScriptRun.Break(actualReason, text);
		}

		/// <summary>
		/// Stores the tag on the current recording; a tag at or above NUM_REC_TAGS, or a call with
		/// no current recording, is ignored without a warning.
		/// </summary>
		public override void TransmitRecordingTag(int tag)
		{
			runtimeCheck.AssureRecordingOn();
			if (tag < ScriptObjectRobo.NUM_REC_TAGS) { if (CurrentRecInfo != null) { CurrentRecInfo.RecTag = (enRecordingTag)tag; }  }			
		}
		
		/// <summary>
		/// Stores the clamp voltage on the ROI selected by roiIndex: ANALYSIS_ROI_MARKER selects
		/// the main analysis ROI, and 1 to 8 select additional ROIs. STD_ANALYSIS_ROI and any other
		/// index change nothing, and nothing is stored while no recording info is current.
		/// </summary>
		public override void TransmitVoltage(int value, int roiIndex)
		{
            runtimeCheck.AssureRecordingOn();
            if (roiIndex == ANALYSIS_ROI_MARKER)
            {
                if (CurrentRecInfo != null) { CurrentRecInfo.ROIs.GetROIRecordingInfo().ClampVoltage = value; }
            }
            else
            {
                switch (roiIndex)
                {
                    case AnalyzerResult.STD_ANALYSIS_ROI:
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        if (CurrentRecInfo != null) { CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(roiIndex).ClampVoltage = value; }
                        break;
                }
            }		
		}

		/// <summary>
		/// Accepts valves 0 to GetMaxNumValves()-1 and stores the valve on the selected ROI, as
		/// TransmitVoltage does. An invalid valve or ROI index only raises a warning; the warning
		/// shows the valve shifted by VALVE_OFF_BY_ONE.
		/// </summary>
		public override void TransmitCompoundValve(int valve, int roiIndex)
		{
			runtimeCheck.AssureRecordingOn();
			if (valve < 0 || valve >= GetMaxNumValves())
			{
				this.runtimeCheck.GenerateWarning("Valve out of range: " + (valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE));
				return;
			}
			if (roiIndex == ANALYSIS_ROI_MARKER)
			{
				if (CurrentRecInfo != null) { CurrentRecInfo.ROIs.GetROIRecordingInfo().Valve = valve; }
			}
			else if (roiIndex == 1 || roiIndex == 2 || roiIndex == 3 || roiIndex == 4 ||
					roiIndex == 5 || roiIndex == 6 || roiIndex == 7 || roiIndex == 8)
			{
				if (CurrentRecInfo != null) { CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(roiIndex).Valve = valve; }
			}
			else
			{
                this.runtimeCheck.GenerateWarning(string.Format("TransmitCompoundValve, roi index out of range: {0}", roiIndex));
			}	
		}

		/// <summary>
		/// Uses the same ROI selection as TransmitCompoundValve, for a slot and tube pair. Slots 0
		/// to 4 are accepted, matching the five racks that SetGilsonRacks passes; the tube is not
		/// checked.
		/// </summary>
		public override void TransmitCompoundGilson(int slot, int tube, int roiIndex)
		{
			runtimeCheck.AssureRecordingOn();
			if (slot < 0 || slot > 4)
			{
				this.runtimeCheck.GenerateWarning("Gilson slot out of range: " + (slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE));
				return;
			}
			if (roiIndex == ANALYSIS_ROI_MARKER)
			{
				if (CurrentRecInfo != null)
				{
                    CurrentRecInfo.ROIs.GetROIRecordingInfo().GilsonSlot = slot;
					CurrentRecInfo.ROIs.GetROIRecordingInfo().GilsonTube = tube;
				}
			}
			else if (roiIndex == 1 || roiIndex == 2 || roiIndex == 3 || roiIndex == 4 ||
					roiIndex == 5 || roiIndex == 6 || roiIndex == 7 || roiIndex == 8)
			{
				if (CurrentRecInfo != null)
				{
					CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(roiIndex).GilsonSlot = slot;
					CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(roiIndex).GilsonTube = tube;
				}
			}
			else
			{
                this.runtimeCheck.GenerateWarning(string.Format("TransmitCompoundGilson, roi index out of range: {0}", roiIndex));
			}	
		}

		/// <summary>
		/// SetCurrentRecInfo copies this series number into every recording info it creates
		/// afterwards; StartScript resets it to 0.
		/// </summary>
		public override void SetRecordingSeries(int v)
		{
			NextSeries = v;
		}

		/// <summary>
		/// Passes a key/value pair about the current well to EvtNewWellInfos; nothing is stored
		/// here.
		/// </summary>
		internal override void SetWellInfo(string key, string value)
		{
            if (EvtNewWellInfos != null)
			{
                EvtNewWellInfos(this, new WellInfoEventArgs(CurrentWellID, key, value));
			}
		}

		/// <summary>
		/// Resets all per-run state before the engine starts: runtime checks, well ID, series and
		/// group counters, timeout, stop flag and recording flags. It arms the wash timer from zero
		/// minutes and the display timer at 2 s and switches the hardware display to online
		/// measurement. Then it hands over to the base class and returns its result and errors
		/// unchanged.
		/// </summary>
		public override bool StartScript(FileInfo fileInfo, string source, out string errors)
		{
			runtimeCheck.Reset();
			runtimeCheck.Enabled = true;

			currentWellID = NotInitialized;

			NextSeries = 0;
			NextGroup = 0;

			TimeoutValue = -1;

			washCycleTickCountMinutes = 0;
			washCycleTimer.Change(60000, 60000);
			
			scriptStopped = false;

			// for recordings
			isNormalRecording = false;
			isLTRecording = false;
			isRTRecording = false;
			
			// for RT recordings cancel from script UI
			rtRecordingUserCanceled = false;

			// selection through UI disabled
            ((ControlR2)roboControl).SetRoboDisplayMode(ControlR2.RoboDisplayMode.MeasurementOnline);
			roboDisplayValues.SetAllInvalid();
			roboDisplayActualValuesValid = false;
			roboDisplayTimer.Change(2000, 2000);

			return base.StartScript(fileInfo, source, out errors);
		}
		#endregion

		#region NormalRecording
		/// <summary>
		/// Starts a normal recording at the script's sample rate. Without a known well, it falls
		/// back to NotInitialized when runtime checks are off; otherwise AssureWellKnown decides.
		/// The new IDs are the current counts: with 3 recordings stored overall and 1 on this well,
		/// the new one gets ID 3 and well recording ID 1. The info is registered and announced
		/// before the hardware starts, so it exists when the first data block arrives.
		/// </summary>
		public override void StartRecording()
		{
            // need this before AssureWellKnown
			if (CurrentWellID == NotInitialized)
			{
				if (runtimeCheck.Enabled == false)
				{
					SetCurrentWellID(NotInitialized);
				}
				else
				{
					runtimeCheck.AssureWellKnown();
				}
			}

			CurrentRecordingIDForWell = RecordingInfos.GetRecordingCountForWell(CurrentWellID);
			CurrentRecordingID = RecordingInfos.GetRecordingCount();

			// -1 marks a recording that is not part of an IV curve.
			CurrentIVCurveID = -1;

			roboControl.SetSampleRate(Robo2.GetSampleRate());

			// SetCurrentRecInfo calls InitRecTag to empty
			PropRecordingInfo recInfo = SetCurrentRecInfo(enRecordingType.Normal, null, false, CurrentIVCurveID, -1, string.Empty);
			// ApplyROIs runs before the clone, so the recording keeps the ROIs in force at its
			// start.
			Analyzer.ApplyROIs();

            this.propAnalyzer.AllROIs.CloneTo(recInfo.ROIs);			

			RecordingInfos.AddRecording(CurrentWellID, recInfo);
			Analyzer.SetNewRecording(CurrentRecordingID, CurrentWellID, recInfo.TimestampStart.Ticks);

			if (EvtStartNewRecording != null)
			{
				// only at start recording format
                EvtStartNewRecording(this, new RecordingEventArgs(recInfo, roboControl.PropAmplifier));
			}

			roboControl.StartRecording(Robo2.GetSampleRate());
			// The flag is set only after the hardware start returns, so a start that throws leaves
			// it false.
			isNormalRecording = true;
		}
		
		/// <summary>
		/// Builds the info for a new recording and makes it CurrentRecInfo. It takes the current
		/// IDs, the hardware's actual per-channel sample rates, the last DC offsets and the latest
		/// opened valve. It also marks the liquid-handling log as started, which the finishing
		/// paths balance with SetRecordingFinished. The leak info is stored as the result of
		/// leakInfo.Copy(), not as the caller's object.
		/// </summary>
		private PropRecordingInfo SetCurrentRecInfo(enRecordingType recType, LeakSubtractionInfo leakInfo, bool isIVCurve,
                                                     int IVID, int IVRecIndex, string protocolName)
		{
            PropRecordingInfo recInfo = new PropRecordingInfo();
			recInfo.WellID = CurrentWellID;
			recInfo.RecordingID = CurrentRecordingID;
			recInfo.WellRecordingID = CurrentRecordingIDForWell;
			
			recInfo.TimestampStart = DateTime.Now;
			recInfo.RecType = recType;
			// RecMode is RT for every recording built here, normal recordings included.
			recInfo.RecMode = enRecordingMode.RT;
			recInfo.RecTag = enRecordingTag.Not;
			recInfo.ScriptFileName = currentScriptFilename;
			
			// the actual sample rate used in recordings
			recInfo.HWSampleRate = roboControl.GetHwSampleRate();
			recInfo.SampleRateUV = roboControl.GetSampleRate(PropAmplifier.CHID_UV);
			recInfo.SampleRateUS = roboControl.GetSampleRate(PropAmplifier.CHID_US);
			recInfo.SampleRateUC = roboControl.GetSampleRate(PropAmplifier.CHID_UC);
			recInfo.SampleRateIC = roboControl.GetSampleRate(PropAmplifier.CHID_IC);
			
			// use default
			recInfo.RelevantVoltage = Int32.MaxValue;
			
			recInfo.IsIVCurve = isIVCurve;
			recInfo.IVCurveID = IVID;

			// used in IV
			recInfo.DCOffset_UC = this.latestDCOffset_UC;
			recInfo.DCOffset_UV = this.latestDCOffset_UV;
			
			recInfo.IVRecordingIndex = IVRecIndex;
			recInfo.IVProtocolName = protocolName;
			
			// liquid-handling
			recInfo.LiquidHandlingInfos.Add(liquidHandlingInfoTmp.GetLatestOpenedValveID(), recInfo.RecordingID);
			// The log is marked started only after the valve open at start has been logged against
			// this recording ID.
			liquidHandlingInfoTmp.SetRecordingStarted();
			
			// Rec Series
            recInfo.Series = NextSeries;

			// Leak info
			if (leakInfo != null) { recInfo.LeakSubtractionInfo = leakInfo.Copy(); } else { recInfo.LeakSubtractionInfo = null; }

			// TransmitVoltage, TransmitCompoundValve and the other Transmit methods write into
			// this object until a finishing path sets it back to null.
			CurrentRecInfo = recInfo;

			return recInfo;
		}
		
		/// <summary>
		/// Stops the hardware, then finalizes the recording that CurrentWellID and
		/// CurrentRecordingIDForWell point to. It writes the stop time and liquid log, raises the
		/// finished event, runs the analysis and result, and last clears CurrentRecInfo. Those IDs
		/// must still be the running recording's, so the well must not change between start and
		/// stop.
		/// </summary>
		public override void StopRecording()
		{
			roboControl.StopRecording();
			this.roboDisplayValues.SetMeasurementValuesInvalid();

			PropRecordingInfo recInfo = RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell);
			isNormalRecording = false;

			SendRecordingFinished(recInfo);
			MakeNewResult(recInfo.RecordingID, recInfo.SampleRateIC, recInfo.ROIs);
			liquidHandlingInfoTmp.SetRecordingFinished();
			CurrentRecInfo = null;
		}
		
		/// <summary>
		/// Stamps the stop time, attaches liquidHandlingInfoTmp as the recording's liquid-handling
		/// log, then raises EvtRecordingFinished.
		/// </summary>
		private void SendRecordingFinished(PropRecordingInfo recInfo)
		{
			recInfo.TimestampStop = DateTime.Now;
			recInfo.LiquidHandlingInfos = liquidHandlingInfoTmp;
			
			if (EvtRecordingFinished != null)
			{
                EvtRecordingFinished(this, new RecordingEventArgs(recInfo, roboControl.PropAmplifier));
			}
		}
		
		/// <summary>
		/// Copies the standard ROI results into the Robo2 scripting variables. Amplitudes are
		/// divided by 10000; positions are divided by 1000 and cast to int, so a position of 12345
		/// becomes 12. The area is copied as is.
		/// </summary>
		private void WriteResultsToScriptingVariables(PropRobo2Analyzer.AnalyzerResult result)
		{
            Robo2.MINIMUM = result.GetMinimum(AnalyzerResult.STD_ANALYSIS_ROI) / (10000);
            Robo2.POS_MINIMUM = (int)(result.GetPosMinimum(AnalyzerResult.STD_ANALYSIS_ROI) / 1000);
            Robo2.MAXIMUM = result.GetMaximum(AnalyzerResult.STD_ANALYSIS_ROI) / (10000);
            Robo2.POS_MAXIMUM = (int)(result.GetPosMaximum(AnalyzerResult.STD_ANALYSIS_ROI) / 1000);
            Robo2.AVERAGE = result.GetAverage(AnalyzerResult.STD_ANALYSIS_ROI) / (10000);
            Robo2.BASELINE_AVERAGE = result.BaselineAverage / (10000);
            Robo2.AREA = result.GetArea(AnalyzerResult.STD_ANALYSIS_ROI);

			// Index 0 is the standard ROI, written above, so additional ROIs start at 1. Minima,
			// maxima and their positions stay raw: the MINIMUMn to POS_MAXIMUMn getters scale them.
			for (int i = 1; i < result.GetNumResults(); i++)
			{
                CurrentAdditionalROIMinimum[i] = result.GetMinimum(i);
                CurrentAdditionalROIPosMinimum[i] = result.GetPosMinimum(i);
                CurrentAdditionalROIMaximum[i] = result.GetMaximum(i);
                CurrentAdditionalROIPosMaximum[i] = result.GetPosMaximum(i);
                CurrentAdditionalROIAverage[i] = result.GetAverage(i) / (10000);
                CurrentAdditionalROIArea[i] = result.GetArea(i);
			}

		}

        /// <summary>
        /// Checks the requested rate against 1 to MAX_RECORDING_SAMPLE_RATE, snaps it to a rate the
        /// amplifier allows and warns if that changed it. The rate is only returned; this method
        /// does not send it to the hardware.
        /// </summary>
        public override int SetSampleRate(int sampleRate)
        {
			this.runtimeCheck.AssureValueInLimits(sampleRate, 1, ControlR2.MAX_RECORDING_SAMPLE_RATE, "SampleRate");
			int allowedSampleRate = PropAmplifier.GetAllowedSampleRate(sampleRate);
            if (allowedSampleRate != sampleRate)
            {
                string text = string.Format("Sample rate is not allowed, taking value: {0}", allowedSampleRate);
                runtimeCheck.GenerateWarning(text);
            }

            return allowedSampleRate;
        }

		/// <summary>
		/// Same as SetSampleRate for the control sample rate, limited to 1 to 100 before snapping.
		/// </summary>
		public override int SetControlSampleRate(int sampleRate)
        {
			this.runtimeCheck.AssureValueInLimits(sampleRate, 1, 100, "ControlSampleRate");
			int allowedSampleRate = PropAmplifier.GetAllowedSampleRate(sampleRate);
            if (allowedSampleRate != sampleRate)
            {
                string text = string.Format("Control sample rate is not allowed, taking value: {0}", allowedSampleRate);
                runtimeCheck.GenerateWarning(text);
            }

            return allowedSampleRate;
        }
		#endregion

		#region InteractivesFromScripts

		/// <summary>
		/// Blocks the calling thread until the box is closed; AssureRecordingOff is checked before
		/// the box is shown.
		/// </summary>
		public override void Information(string msg)
		{
			runtimeCheck.AssureRecordingOff();
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		/// <summary>
		/// Yes returns true; No, or any other result, returns false.
		/// </summary>
		public override Boolean Question(string msg)
		{
			runtimeCheck.AssureRecordingOff();
            DialogResult response = MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (response == DialogResult.Yes)
			{
				return true;
			}
			return false;
		}

		#endregion

		#region Amplifier
		// beads
		public override void SetHoldingCurrent(int value)
		{
			// not in wait loop => no cancel check
			roboControl.SetHoldingCurrent(value);
			// update ui display
			roboDisplayValues.HoldingValue = value;
		}

        /// <summary>
        /// Like SetHoldingCurrent, this sends the holding value and mirrors it in the display. Both
        /// methods share HoldingValue, and HoldingMode tells them apart.
        /// </summary>
        public override void SetHoldingVoltage(int value)
        {
            // not in wait loop => no cancel check
            roboControl.SetHoldingVoltage(value);
            // update ui display
			roboDisplayValues.HoldingValue = value;
        }

		/// <summary>
		/// Switches runtimeCheck, the hardware and the local flag to current clamp together, so
		/// VALUE, the checks and the display agree. Marking the display values valid restarts the
		/// display refresh after a well change.
		/// </summary>
		public override void SetCurrentClamp()
		{	
			runtimeCheck.SetCurrentClamp(true);			
			roboControl.SetCurrentClamp();
			isCurrentClamp = true;
			// update ui display
			roboDisplayValues.HoldingMode = "C";
			roboDisplayActualValuesValid = true;	
		}
		
		/// <summary>
		/// Mirrors SetCurrentClamp for voltage clamp; afterwards VALUE follows the IC channel.
		/// </summary>
		public override void SetVoltageClamp()
		{
			runtimeCheck.SetCurrentClamp(false);
			roboControl.SetVoltageClamp();
			isCurrentClamp = false;
			// update ui display
			roboDisplayValues.HoldingMode = "V";	
			roboDisplayActualValuesValid = true;	
		}

		public override void SetAmplifierCoefficients(int proportionalCoefficient, int integralCoefficient)
		{
			roboControl.SetAmplifierCoefficients(proportionalCoefficient, integralCoefficient);
		}

		/// <summary>
		/// The capacitance generator is switched together with auto cross-talk compensation.
		/// </summary>
		public override void SetAmplifierAutoCrossTalkCompensation(bool on)
		{
			roboControl.SetAmplifierAutoCrossTalkCompensation(on);
			((ControlR2)roboControl).SetCapacitanceGenerator(on);
		}
		
		public override void SetAmplifierCrossTalkCompensationOffset(int cx)
		{
			roboControl.SetAmplifierCrossTalkCompensationOffset(cx);
		}

		public override void SetCurrentSourceRelais(bool on)
		{
			roboControl.SetCurrentSourceRelais(on);
		}
		
		public override void SetBlueLED(bool on)
		{
			roboControl.SetBlueLED(on);
		}
		
		public override bool GetBlueLED()
		{
			return roboControl.GetBlueLED();
		}
		
		public override void SetBlueLEDToggleSlow(bool on)
		{
			roboControl.SetBlueLEDToggleSlow(on);
		}
		
		public override bool GetBlueLEDToggleSlow()
		{
			return roboControl.GetBlueLEDToggleSlow();
		}
		
		public override void SetRedLED(bool on)
		{
			roboControl.SetRedLED(on);
		}
		
		public override bool GetRedLED()
		{
			return roboControl.GetRedLED();
		}

		public override void SetRedLEDToggleSlow(bool on)
		{
			roboControl.SetRedLEDToggleSlow(on);
		}

		public override bool GetRedLEDToggleSlow()
		{
			return roboControl.GetRedLEDToggleSlow();
		}

		public override int GetResistance_I()
		{
			return roboControl.GetResistance_I();
		}

		public override int GetResistance_U()
		{
			return roboControl.GetResistance_U();		
		}
		
		/// <summary>
		/// Each axis getter reads the whole alignment position again and returns one element of it.
		/// </summary>
		public override int GetAlignmentPositionX()
		{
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

		public override bool ResistanceCheck_I(int minValue, int maxValue)
		{
            runtimeCheck.AssureInLiquid();
			runtimeCheck.AssureInCurrentClamp();
			
			int resistance = roboControl.GetResistance_I();
			roboDisplayValues.ResistanceI = resistance;

			if ((resistance < minValue) || (resistance > maxValue))
			{
				// output to logfile only
				string temp = string.Format("I electrode resistance is not in the range: {0} kOhm", resistance);
                this.Logger.LogScriptCommandMsg(temp, false);				
				return false;
			}
			
			// output to logfile only
			string temp2 = string.Format("I electrode resistance OK: {0} kOhm", resistance);
			this.Logger.LogScriptCommandMsg(temp2, true);
			
			return true;
		}

		/// <summary>
		/// Same as ResistanceCheck_I, for the U electrode.
		/// </summary>
		public override bool ResistanceCheck_U(int minValue, int maxValue)
		{
            runtimeCheck.AssureInLiquid();
			runtimeCheck.AssureInCurrentClamp();
			
			int resistance = roboControl.GetResistance_U();
			roboDisplayValues.ResistanceU = resistance;

			if ((resistance < minValue) || (resistance > maxValue))
			{
				string temp = string.Format("U electrode resistance is not in the range: {0} kOhm", resistance);
                this.Logger.LogScriptCommandMsg(temp, false);				
				return false;
			}
			
			// output to logfile only
			string temp2 = string.Format("U electrode resistance OK: {0} kOhm", resistance);
            this.Logger.LogScriptCommandMsg(temp2, true);
			
			return true;
		}

		/// <summary>
		/// Clears the hardware offset and the stored copies that new recordings pick up.
		/// </summary>
		public override void ClearDCOffset()
		{
			((ControlR2)roboControl).ClearDCOffset();
			this.latestDCOffset_UC = 0;
			this.latestDCOffset_UV = 0;
		}

		/// <summary>
		/// Measures the DC offset, repeating until both UV and UC lie within ±range. Limits: range
		/// 0 to 50, delay 0 to 300 s, attempts 1 to 20, current clamp, no recording running, and a
		/// known well. Each measurement starts the calculation, waits 1 s, stops it, then sleeps
		/// 500 ms so that fresh values have arrived. With range 5 the window is -50000 to 50000
		/// raw, logged as ±5.0 mV. Success stores the read-back offsets; failure stops the
		/// long-term recording and returns false.
		/// </summary>
		public override bool DCOffsetCorrection_U(int range, int delay, int wait, int attempts)
		{
			runtimeCheck.AssureInLiquid();
			runtimeCheck.AssureValueInLimits(range, 0, 50);
			runtimeCheck.AssureValueInLimits(delay, 0, 300);
			runtimeCheck.AssureValueInLimits(attempts, 1, 20);
			runtimeCheck.AssureInCurrentClamp();
			runtimeCheck.AssureRecordingOff();
			runtimeCheck.AssureRTRecordingOff();
			runtimeCheck.AssureWellKnown();

			// system equilibration
			string temp = string.Format("System equilibration {0} s ...", delay);
            this.Logger.LogScriptCommandMsg(temp, true);
			Wait(delay);

			// initial cycle
            ((ControlR2)roboControl).StartDCOffsetCalculation();
			Wait(1);
			((ControlR2)roboControl).StopDCOffsetCalculation();
			// wait for results
			Thread.Sleep(500);
			
			int valueUV = 0;
			int valueUC = 0;
			int a;
			bool foundU = true;
			bool foundI = true;
			
			// Each attempt checks the values read at its start. A channel out of range triggers a
			// wait and a new measurement, which the next attempt reads. With attempts 3 and values
			// out of range every time, the loop runs 3 passes and a ends at 3.
			for (a = 0; a < attempts; a++)
			{	
				foundU = true;
				foundI = true;
				
				valueUV = latestValue_UV;
				valueUC = latestValue_UC;
				
				if ((valueUV < -range * 10000) || (valueUV > range * 10000))
				{
					// wait loop
					Wait(wait);		
					
					// again measuring cycle
		            ((ControlR2)roboControl).StartDCOffsetCalculation();
					Wait(1);
					((ControlR2)roboControl).StopDCOffsetCalculation();
					// wait for results
					Thread.Sleep(500);

					foundU = false;
				}
				
				if ((valueUC < -range * 10000) || (valueUC > range * 10000))
				{
					// wait loop
					Wait(wait);		
					
					// again measuring cycle
		            ((ControlR2)roboControl).StartDCOffsetCalculation();
					Wait(1);
					((ControlR2)roboControl).StopDCOffsetCalculation();
					// wait for results
					Thread.Sleep(500);

					foundI = false;
				}
				
				if (foundU)
				{
					if (foundI)
					{
						break;
					}
				}
			}
			
			// a is below attempts only when the loop broke with both channels in range.
			if (a < attempts)
			{
				LogDCOffsetCorrectionResult("U_V and U_C", true, valueUV, valueUC);
                latestDCOffset_UC = ((ControlR2)roboControl).GetDCOffset_UC();
                latestDCOffset_UV = ((ControlR2)roboControl).GetDCOffset_UV();
				roboDisplayValues.VoltageOffsetU = this.latestDCOffset_UV / 10000d;
				roboDisplayValues.VoltageOffsetI = this.latestDCOffset_UC / 10000d;
				return true;
			}
			else
			{
				// Names the channels that failed in the last attempt, for the log.
				string param = string.Empty;
				if (foundU == false && foundI == false)
				{
					param = "U_V and U_C";
				}
				else if (foundU == false)
				{
					param = "U_V";
				}
				else if (foundI == false)
				{
					param = "U_C";
				}
				
				LogDCOffsetCorrectionResult(param, false, valueUV, valueUC);
				StopLTOnFault();

				return false;
			}
		}
		
		/// <summary>
		/// Logs both raw values divided by 10000 with one decimal; raw 23456 prints as 2.3 mV.
		/// </summary>
		private void LogDCOffsetCorrectionResult(string UorI, bool success, int latestValueUV, int latestValueUC)
		{
			string temp = string.Format("{0} offset correction is {1} the range: {2:f1}, {3:f1} mV", UorI, (success ? "in" : "not in"), (latestValueUV / 10000d), (latestValueUC / 10000d));
            this.Logger.LogScriptCommandMsg(temp, success);
		}

		/// <summary>
		/// Lowers the electrodes to the oocyte and steps down until the membrane potential falls
		/// below minRmp. The first phase watches latestValue_UC, the second latestValue_UV, and
		/// both share one budget of numStepsMax steps. With numStepsMax 10 and UC below the limit
		/// after 3 steps, UV gets the remaining 7. minRmp is compared times 10000, so -20 means
		/// -200000 raw. Running out in either phase logs, stops the long-term recording and returns
		/// false.
		/// </summary>
		public override bool Impale(int minRmp, int numStepsMax, int stepSize, int wait)
		{
			// must be set explicitly by script!
			runtimeCheck.AssureValueInLimits(numStepsMax, 0, 20);
			// device check
			runtimeCheck.AssureInCurrentClamp();
			runtimeCheck.AssureLTRecordingOn();

			SetCurrentClamp();
			
			ZMoveToOocyte();
			// probably not needed
			Wait(2);

			int stepUD_I = 0;
			int stepUD_U = 0;
			int i;
			int j;

			// A value already below the limit breaks at once without a step, so a phase can
			// succeed with zero moves.
			for (i = 0; i < numStepsMax; i++)
			{	
				stepUD_I = latestValue_UC;
				if (stepUD_I < minRmp * 10000)
				{
					break;
				}
				
				roboControl.ZMoveStepDown(stepSize);
				
				Wait(wait);
			}
			
			// i equals numStepsMax only when no break happened; with numStepsMax 0 the check fails
			// at once.
			if (i == numStepsMax)
			{
				// no impalement => success = false
				// second value = 0
				LogImpalementResult("I", false, stepUD_I, 0);
				
				// abort: stop recording!
				StopLTOnFault();

				return false;
			}
			
			// remainingSteps is at least 1 here, because the first phase broke before using its
			// whole budget.
			int remainingSteps = numStepsMax - i;

			// then change the clamp mode, then impale with remaining number of steps
			for (j = 0; j < remainingSteps; j++)
			{	
				stepUD_U = latestValue_UV;
				if (stepUD_U < minRmp * 10000)
				{
					break;
				}
				
				roboControl.ZMoveStepDown(stepSize);
				
				Wait(wait);
			}
			
			if (j == remainingSteps)
			{
				LogImpalementResult("U", false, stepUD_U, 0);

				// abort: stop recording!
				StopLTOnFault();

				return false;
			}
			
			// On success the log shows the last UC and UV readings that were checked.
			LogImpalementResult("U", true, stepUD_I, stepUD_U);

			return true;
		}
		
		/// <summary>
		/// Same procedure as Impale, but each phase has its own budget of 0 to 20 steps instead of
		/// sharing one. With numSteps_U 0, the second phase fails even if the first succeeded.
		/// </summary>
		public override bool Impalement(int minRMP, int numSteps_I, int numSteps_U, int stepSize, int wait)
		{
			// must be set explicitly by script!
			runtimeCheck.AssureValueInLimits(numSteps_I, 0, 20);
			runtimeCheck.AssureValueInLimits(numSteps_U, 0, 20);
			// device check
			runtimeCheck.AssureInCurrentClamp();
			runtimeCheck.AssureLTRecordingOn();

			SetCurrentClamp();
			
			ZMoveToOocyte();
			// probably not needed
			Wait(2);

			int stepUD_I = 0;
			int stepUD_U = 0;
			int i;
			int j;

			for (i = 0; i < numSteps_I; i++)
			{	
				stepUD_I = latestValue_UC;
				if (stepUD_I < minRMP * 10000)
				{
					break;
				}
				
				roboControl.ZMoveStepDown(stepSize);
				
				Wait(wait);
			}
			
			if (i == numSteps_I)
			{
				// no impalement => success = false
				// second value = 0
				LogImpalementResult("I", false, stepUD_I, 0);
				
				// abort: stop recording!
				StopLTOnFault();

				return false;
			}
		
			// then change the clamp mode, then impale with remaining number of steps
			for (j = 0; j < numSteps_U; j++)
			{	
				stepUD_U = latestValue_UV;
				if (stepUD_U < minRMP * 10000)
				{
					break;
				}
				
				roboControl.ZMoveStepDown(stepSize);
				
				Wait(wait);
			}
			
			if (j == numSteps_U)
			{
				LogImpalementResult("U", false, stepUD_U, 0);

				// abort: stop recording!
				StopLTOnFault();

				return false;
			}
			
			LogImpalementResult("U", true, stepUD_I, stepUD_U);

			return true;
		}

		/// <summary>
		/// Success prints both values divided by 10000; failure prints the electrode name and its
		/// last value. In both cases the first value goes to the display as the membrane potential.
		/// </summary>
		private void LogImpalementResult(string uori, bool success, int latestValueUorI, int latestValue2)
		{
			string temp;
			if (success)
			{
				temp = string.Format("Impalement complete. Membrane potential, I: {0:f2}, U: {1:f1}", (latestValueUorI / 10000d), (latestValue2 / 10000d));
			}
			else
			{
				temp = string.Format("Impalement: {0} electrode has {1} minimum RMP: {2:f1} mV", uori, "not reached", latestValueUorI / 10000d);
			}
            this.Logger.LogScriptCommandMsg(temp, success);
			this.roboDisplayValues.MembranePotential = latestValueUorI / 10000d;
		}
		

		/// <summary>
		/// Requires voltage clamp. Waits 2 s, then checks the last IC value against minValue to
		/// maxValue times 10000, inclusive. Out of range, it stops the long-term recording and
		/// returns false.
		/// </summary>
		public override bool InitialLeakCurrentCheck(int minValue, int maxValue)
		{
			runtimeCheck.AssureInVoltageClamp();
			// probably not needed
			Thread.Sleep(2000);
			
			int valueIC = latestValue_IC;
			
			if ((valueIC < minValue * 10000) || (valueIC > maxValue *10000))
			{
				LogIMessage("Initial leak current out of range: {0}", valueIC, false);
				
				// abort: stop recording!
				StopLTOnFault();

				return false;
			}
			
			LogIMessage("Initial leak current: {0}", valueIC, true);

			return true;
		}
		
		/// <summary>
		/// Like InitialLeakCurrentCheck, but retries up to numLoops times with wait seconds between
		/// tries. Each failed trial is logged with the value truncated to whole nA. With numLoops 0
		/// no sample is taken, and the check fails with value 0.
		/// </summary>
		public override bool LeakCurrentCheck(int minValue, int maxValue, int numLoops, int wait)
		{
			runtimeCheck.AssureInVoltageClamp();
			// probably not needed
			Thread.Sleep(2000);
			
			int i;
			int valueIC = 0;
			for (i = 0; i < numLoops; i++) 
			{	
				valueIC = latestValue_IC;
				
				if ((valueIC >= minValue * 10000) && (valueIC <= maxValue *10000))
				{
					break;
				}
				
				Wait(wait);
                this.Logger.LogScriptCommandMsg(string.Format("leak after {0} seconds not OK: {1} nA - next trial", wait, valueIC / 10000), false);
			}
			
			if (i == numLoops)
			{
				LogIMessage("Leak current out of range: {0}", valueIC, false);
				
				// abort: stop recording!
				StopLTOnFault();

				return false;
			}
			
			LogIMessage("Leak current: {0}", valueIC, true);
		
			return true;
		}

		/// <summary>
		/// Washes every selected well, but only once at least startTime minutes have passed since
		/// the last wash or the script start; otherwise it returns at once. A script can therefore
		/// call it on every loop pass. With startTime 30, the first call that runs comes 30 minutes
		/// in, and the counter restarts from 0. scriptStopped ends the loop between wells.
		/// </summary>
		public override void WashCycleAll(int startTime, int wait, int valve, int pumpSpeed)
		{
			// everything off?
			runtimeCheck.AssureRecordingOff();
			runtimeCheck.AssureLTRecordingOff();

			if (valve < 0 || valve >= GetMaxNumValves())
			{
				this.runtimeCheck.GenerateWarning("Valve out of range: " + (valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE));
				return;
			}
			
			if (washCycleTickCountMinutes >= startTime)
			{
				washCycleTickCountMinutes = 0;
				
				foreach (int i in Robo2.SelectedWells)
				{
					if (scriptStopped)
					{
						break;
					}
					WashOocyteRoboflow(wait, valve, i, pumpSpeed);
				}		
			}
		}

		/// <summary>
		/// Same as WashCycleAll, but only for the wells that wellList reports as not recorded.
		/// </summary>
		public override void WashCycleNotRecorded(int startTime, int wait, int valve, int pumpSpeed)
		{
			// everything off?
			runtimeCheck.AssureRecordingOff();
			runtimeCheck.AssureLTRecordingOff();

			if (valve < 0 || valve >= GetMaxNumValves())
			{
				this.runtimeCheck.GenerateWarning("Valve out of range: " + (valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE));
				return;
			}
			
			if (washCycleTickCountMinutes >= startTime)
			{
				washCycleTickCountMinutes = 0;
				
				List<int> notRecorded = wellList.GetNotRecorded();
				foreach (int i in notRecorded)
				{
					if (scriptStopped)
					{
						break;
					}
					WashOocyteRoboflow(wait, valve, i, pumpSpeed);
				}		
			}
		}
		
		/// <summary>
		/// Port variant of WashCycleAll through WashOocyteGilsonPort; only ports 1 and 2 are
		/// accepted, and no recording-off check is made.
		/// </summary>
		public override void WashCycleGilsonPortAll(int startTime, int wait, int port, int pumpSpeed)
		{
			if ((port != 1) && (port != 2))
			{
				this.runtimeCheck.GenerateWarning("Gilson port not 1 or 2: " + port);
				return;
			}
			
			if (washCycleTickCountMinutes >= startTime)
			{
				washCycleTickCountMinutes = 0;
				
				foreach (int i in Robo2.SelectedWells)
				{
					if (scriptStopped)
					{
						break;
					}
					WashOocyteGilsonPort(wait, port, i, pumpSpeed);
				}		
			}
		}

		/// <summary>
		/// Port variant limited to the wells that are not recorded yet.
		/// </summary>
		public override void WashCycleGilsonPortNotRecorded(int startTime, int wait, int port, int pumpSpeed)
		{
			if ((port != 1) && (port != 2))
			{
				this.runtimeCheck.GenerateWarning("Gilson port not 1 or 2: " + port);
				return;
			}
			
			if (washCycleTickCountMinutes >= startTime)
			{
				washCycleTickCountMinutes = 0;
				
				List<int> notRecorded = wellList.GetNotRecorded();
				foreach (int i in notRecorded)
				{
					if (scriptStopped)
					{
						break;
					}
					WashOocyteGilsonPort(wait, port, i, pumpSpeed);
				}		
			}
		}
		
		/// <summary>
		/// Rack-tube variant; an invalid slot raises an error, where the port variants give a
		/// warning.
		/// </summary>
		public override void WashCycleGilsonRackAll(int startTime, int wait, int slot, int tube, int pumpSpeed)
		{
			if (slot < 0 || slot > 4)
			{
				this.runtimeCheck.GenerateError("Gilson slot out of range: " + (slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE));
				return;
			}
			
			if (washCycleTickCountMinutes >= startTime)
			{
				washCycleTickCountMinutes = 0;
				
				foreach (int i in Robo2.SelectedWells)
				{
					if (scriptStopped)
					{
						break;
					}
					WashOocyteGilsonRack(wait, slot, tube, i, pumpSpeed);
				}		
			}
		}

		/// <summary>
		/// Rack-tube variant limited to the wells that are not recorded yet.
		/// </summary>
		public override void WashCycleGilsonRackNotRecorded(int startTime, int wait, int slot, int tube, int pumpSpeed)
		{
			if (slot < 0 || slot > 4)
			{
				this.runtimeCheck.GenerateError("Gilson slot out of range: " + (slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE));
				return;
			}
			
			if (washCycleTickCountMinutes >= startTime)
			{
				washCycleTickCountMinutes = 0;
				
				List<int> notRecorded = wellList.GetNotRecorded();
				foreach (int i in notRecorded)
				{
					if (scriptStopped)
					{
						break;
					}
					WashOocyteGilsonRack(wait, slot, tube, i, pumpSpeed);
				}		
			}
		}
		
		/// <summary>
		/// Moves to the well, lowers to liquid and flushes from the valve for wait seconds. The
		/// waste pump starts first and stops last, so it runs for the whole time the valve pump
		/// delivers. MoveToWell also sets holding current 0 and current clamp.
		/// </summary>
		private void WashOocyteRoboflow(int wait, int valve, int index, int speed)
		{
			MoveToWell(index);
			
			roboControl.ZMoveToLiquid();
			
			roboControl.PumpOn(ControlR2.WASTE_PUMP_INDEX, (short)speed);	
			OpenValve(valve);
			roboControl.PumpOn(ControlR2.VALVE_PUMP_INDEX, (short)speed);	
			Wait(wait);
			
			roboControl.PumpOff(ControlR2.VALVE_PUMP_INDEX);
			CloseAllValves();
			roboControl.PumpOff(ControlR2.WASTE_PUMP_INDEX);				
		}

		/// <summary>
		/// Moves to the well, selects the port and pumps at speed for wait seconds. Wait returns
		/// early on a stop, so the pump stop still runs.
		/// </summary>
		private void WashOocyteGilsonPort(int wait, int port, int index, int speed)
		{
			MoveToWell(index);
			roboControl.Gilson.MoveToPort(port);
			roboControl.Gilson.SetPumpSpeed(speed);
			Wait(wait);
			roboControl.Gilson.PumpStop();
		}

		/// <summary>
		/// Same as WashOocyteGilsonPort, with a rack slot and tube as the source.
		/// </summary>
		private void WashOocyteGilsonRack(int wait, int slot, int tube, int index, int speed)
		{
			MoveToWell(index);
			roboControl.Gilson.MoveToTube(slot, tube);
			roboControl.Gilson.SetPumpSpeed(speed);
			Wait(wait);
			roboControl.Gilson.PumpStop();
		}
		
		/// <summary>
		/// Truncates valueI to whole nA by integer division (-15678 gives -1 nA) and logs msg with
		/// it.
		/// </summary>
		private void LogIMessage(string msg, int valueI, bool success)
		{
			string str = (valueI / 10000).ToString() + " nA";
			string temp = string.Format(msg, str);
            this.Logger.LogScriptCommandMsg(temp, success);
		}

		/// <summary>
		/// Invalidates the measurement display and stops the long-term recording; isLTRecording is
		/// not cleared here.
		/// </summary>
		private void StopLTOnFault()
		{
			this.roboDisplayValues.SetMeasurementValuesInvalid();
			roboControl.StopLongTerm();
		}
		#endregion
		
		#region LongTermAuxlitiaryFunctions
		/// <summary>
		/// Announces the long-term recording before setting the flag and starting the hardware at
		/// the control sample rate.
		/// </summary>
		public override void StartLTRecording()
		{
			if (EvtStartLTRecording != null) { EvtStartLTRecording(this, new LTRecordingEventArgs()); }
			isLTRecording = true;
			roboControl.StartLongTerm(Robo2.GetControlSampleRate());
		}

		/// <summary>
		/// Stops the hardware first, then clears the flag and the display values and raises
		/// EvtLTRecordingFinished.
		/// </summary>
		public override void StopLTRecording()
		{
			roboControl.StopLongTerm();
			isLTRecording = false;
			this.roboDisplayValues.SetMeasurementValuesInvalid();

            if (EvtLTRecordingFinished != null) { EvtLTRecordingFinished(this, new LTRecordingEventArgs()); }
		}

		#endregion
		
		#region Realtime and IV
		
		/// <summary>
		/// Runs a realtime table synchronously. ExpandLeakSubtraction works on the table returned
		/// by GetTableCopy. The thread then blocks until roboControl_EvtRtTableFinished sets
		/// waitNextRTRecording.
		/// </summary>
		public override void RunTable(RealtimeTableManager rtTable)
		{
			RealtimeTableManager table = rtTable.GetTableCopy();
			table.ExpandLeakSubtraction();
            StartRtRecording(table, Robo2.GetSampleRate(), string.Empty);
			// Waits also if script is stopped, stop stuck by now!
			waitNextRTRecording.WaitOne();
		}
		
		/// <summary>
		/// Assigns the next IDs to the table and starts it on the hardware. When leak subtraction
		/// is enabled, the current recording ID is passed as the leak-subtraction recording ID;
		/// otherwise -1. Both cancel flags are cleared before the start, so a stale cancel cannot
		/// end the new table.
		/// </summary>
		public override void StartRtRecording(RealtimeTableManager rtTable, int sampleRate, string protocolName)
		{
			if ((CurrentWellID == NotInitialized) && (runtimeCheck.Enabled == false))
			{
                this.SetCurrentWellID(NotInitialized);
			}

			CurrentRecordingIDForWell = RecordingInfos.GetRecordingCountForWell(CurrentWellID);
			CurrentRecordingID = RecordingInfos.GetRecordingCount();
			
			int leakSubtractionRecID = -1;
			if (rtTable.LeakSubtractionInfo.Enabled == true)
			{
				leakSubtractionRecID = CurrentRecordingID;
			}

			rtTable.SetTableParams(CurrentRecordingID, CurrentRecordingIDForWell, CurrentWellID, enRecordingMode.RT, enRecordingTag.Realtime,
									CurrentIVCurveID, rtTable.LeakSubtractionInfo.Copy(), leakSubtractionRecID, protocolName);
			
			isRTRecording = true;
			tableCanceled = false;
			rtRecordingUserCanceled = false;
			roboControl.StartRtRecording(rtTable.GetRtTable(), sampleRate);
		}
		
		/// <summary>
		/// Runs for each RT-mode recording the hardware starts from a table. It adopts that
		/// recording's IDs from the event and builds its info. It stamps the tag, leak data and
		/// relevant voltage, and the latest valve on every ROI. It then registers and announces the
		/// recording as StartRecording does.
		/// </summary>
		private void roboControl_EvtRtRecordingStarted(object sender, AmpRecordingEventArgs e)
		{
			if (e.recMode == enRecordingMode.RT)
			{
				// needed for stop function
				CurrentRecordingIDForWell = e.WellRecordingID;
				CurrentRecordingID = e.RecordingID;
				CurrentIVCurveID = e.IVCurveID;

				PropRecordingInfo recInfo = SetCurrentRecInfo(e.recType, e.LeakInfo, e.IsIVCurve, CurrentIVCurveID, e.IVRecordingIndex, e.IVProtocolName);
				CurrentRecInfo.RecTag = e.recTag;
				CurrentRecInfo.FirstLeakRecordingID = e.FirstLeakRecordingID;
				CurrentRecInfo.RelevantVoltage = e.RelevantVoltage;
				CurrentRecInfo.ROIs.GetROIRecordingInfo().Valve = liquidHandlingInfoTmp.GetLatestOpenedValveID();
				// Additional ROI indices run from 1 up to and including the count.
				for (int i = 1; i <= CurrentRecInfo.ROIs.GetNumberOfAdditionalAnalysisROIs(); i++)
				{
					CurrentRecInfo.ROIs.GetAdditionalROIRecordingInfo(i).Valve = liquidHandlingInfoTmp.GetLatestOpenedValveID();
				}
				Analyzer.ApplyROIs();
                this.propAnalyzer.AllROIs.CloneTo(recInfo.ROIs);

				RecordingInfos.AddRecording(CurrentWellID, recInfo);
				Analyzer.SetNewRecording(CurrentRecordingID, CurrentWellID, recInfo.TimestampStart.Ticks);

				if (EvtStartNewRecording != null)
				{
					// only at start recording format
                    EvtStartNewRecording(this, new RecordingEventArgs(recInfo, roboControl.PropAmplifier));
				}
				
				isRTRecording = true;
			}
		}

		/// <summary>
		/// Fires once per table. Clearing isRTRecording here covers the last recording of a table,
		/// and setting waitNextRTRecording releases RunTable or RecordIVProtocol.
		/// </summary>
		private void roboControl_EvtRtTableFinished(object sender, RtTableEventArgs e)
		{
			if (e.RecMode == enRecordingMode.RT)
			{
				// last Rec of a script, need to set this here again
				isRTRecording = false;
				tableCanceled = e.Canceled;
				// needed to check in script, if sth. happens
				waitNextRTRecording.Set();
			}
		}
		
		/// <summary>
		/// Finalizes each recording of a table as it ends: display invalidated, stop time and
		/// liquid log written, result analyzed, CurrentRecInfo cleared.
		/// </summary>
		private void roboControl_EvtRtRecordingFinished(object sender, AmpRecordingEventArgs e)
		{
			if (e.recMode == enRecordingMode.RT)
			{
				this.roboDisplayValues.SetMeasurementValuesInvalid();
				isRTRecording = false;
				SendRtRecordingFinished();
				MakeNewResult(CurrentRecInfo.RecordingID, CurrentRecInfo.SampleRateIC, CurrentRecInfo.ROIs);
				liquidHandlingInfoTmp.SetRecordingFinished();
				CurrentRecInfo = null;
			}			
		}
		
		/// <summary>
		/// Writes the stop time to the stored info for the current IDs and closes its liquid log.
		/// It then replaces that log with liquidHandlingInfoTmp before raising
		/// EvtRtRecordingFinished.
		/// </summary>
		private void SendRtRecordingFinished()
		{
			RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell).TimestampStop = DateTime.Now;
			RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell).LiquidHandlingInfos.SetRecordingFinished();
			RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell).LiquidHandlingInfos = liquidHandlingInfoTmp;
			if (EvtRtRecordingFinished != null)
			{
                EvtRtRecordingFinished(this, new RecordingEventArgs(RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell), roboControl.PropAmplifier));
			}
		}
		#endregion
		
		#region ScriptForm
		/// <summary>
		/// Analyzes the IC channel of the recording with its own analysis and baseline ROIs and
		/// drift cursors, files the result under the current well, raises EvtNewRecordingResult and
		/// updates the scripting variables. The event takes the current IDs rather than
		/// recordingID, so this must run before those change.
		/// </summary>
		private void MakeNewResult(int recordingID, int sampleRateIc, AnalysisROIs rois)
		{
            AnalyzerResult result = new AnalyzerResult();

            ROI analysisROI = rois.GetAnalysisROI();
			ROI baselineROI = rois.GetBaselineROI();
            LineCursor leftDriftCursor = rois.DriftCursorLeft;
			LineCursor rightDriftCursor = rois.DriftCursorRight;
			
			// needs the IC because of subtraction

            Analyzer.Analyze(recordingID, PropAmplifier.CHID_IC, sampleRateIc, analysisROI, baselineROI, leftDriftCursor, rightDriftCursor, result);
			RecordingResults.AddResult(CurrentWellID, result);

			if (EvtNewRecordingResult != null)
			{
				EvtNewRecordingResult(this, new RecordingResultEventArgs(CurrentRecordingID, CurrentRecordingIDForWell, CurrentWellID, result, RecordingInfos.GetRecordingInfo(CurrentWellID, CurrentRecordingIDForWell)));
			}
			
			// writes to Scripting-Variables
			WriteResultsToScriptingVariables(result);
		}

		/// <summary>
		/// Carries no data; raising the event is the message.
		/// </summary>
		public class LTRecordingEventArgs : EventArgs
		{

		}
        
        /// <summary>
        /// Action and Msg are copied from the amplifier's AmpErrorEventArgs.
        /// </summary>
        public class AmpErrorArgs : EventArgs
        {
            public int Action { get; set; }
            public string Msg { get; set; }
        }

		/// <summary>
		/// Only the constructor can set RecordingID; the other members are public fields.
		/// </summary>
		public class RecordingResultEventArgs : EventArgs
		{
			public int RecordingID { get; private set; }

			public int WellID;
			public int WellRecordingID;
			public PropRobo2Analyzer.AnalyzerResult Result;
            public PropRecordingInfo RecInfo;
			
			public RecordingResultEventArgs(int recID, int wellRecID, int wellID, AnalyzerResult result, PropRecordingInfo recInfo)
			{
				RecordingID = recID;
				WellID = wellID;
				WellRecordingID = wellRecID;
				Result = result;
                RecInfo = recInfo;
			}

		}
		#endregion

		#region IVProtocol
		/// <summary>
		/// Loads the named voltage-step protocol from the script's folder and records it as a
		/// series of realtime tables. No protocols, an unknown name or a failing load each throw
		/// ScriptException before any hardware is touched. The protocol's amplifier coefficients
		/// replace the current ones and are restored after the loop. The ROIs are the protocol's
		/// values times 1000, so 20 to 80 becomes 20000 to 80000.
		/// </summary>
		public override void RecordIVProtocol(string protocolName)
		{
            Tuple<List<Tuple<string, string>>, List<Tuple<string, string>>> fileNamesAndProtocols = VoltageStepProtocolManager.LoadIVProtocols(Path.GetDirectoryName(currentScriptFilename));
			if (fileNamesAndProtocols.Item1.Count == 0)
            {
                string temp = "No protocols found in path " + Path.GetDirectoryName(currentScriptFilename);
                throw new ScriptException(temp);
            }
			
			List<Tuple<string, string>> protocolNames = fileNamesAndProtocols.Item1;
            string filename = VoltageStepProtocolManager.GetFileNameFromProtocolName(protocolNames, protocolName);
            // An empty file name is treated as a protocol that is not found.
            if (filename == string.Empty)
            {
                string temp = "Protocol " + protocolName + " not found in path " + Path.GetDirectoryName(currentScriptFilename);
                throw new ScriptException(temp);
            }

            VoltageStepProtocol protocol;
            Tuple<bool, string> result = VoltageStepProtocolManager.LoadFromFile(filename, string.Empty, out protocol);
            if (result.Item1 == false)
            {
                throw new ScriptException(result.Item2);
            }

            List<RealtimeTableManager> tables = VoltageStepProtocolManager.CreateTablesFromVoltageStepProtocol(protocol);
			int count = 0;

            this.runtimeCheck.AssureInOocyte();
			if (EvtStartIVProtocol != null)
			{
				EvtStartIVProtocol(this, new IVProtocolEventArgs(false, false));
			}
			runtimeCheck.AssureInVoltageClamp();
			
			int orgP, orgI;
			roboControl.GetAmplifierCoefficients(out orgP, out orgI);
			SetAmplifierCoefficients(protocol.PCoefficient, protocol.ICoefficient);
			
			roboControl.SetVoltageClamp();
			roboControl.StartIVProtocol(protocol.SampleRate);

			// One IV curve ID covers all tables of the protocol; StartRtRecording passes it into
			// each table.
			CurrentIVCurveID = RecordingInfos.GetNextIVCurveID();
            SetAnalysisROI(protocol.ROIs[0].Left * 1000, protocol.ROIs[0].Right * 1000);
			SetBaselineROI(protocol.BaselineROI.Left * 1000, protocol.BaselineROI.Right * 1000);

			foreach (RealtimeTableManager table in tables)
			{
				StartRtRecording(table, protocol.SampleRate, protocol.ProtocolName);
				waitNextRTRecording.WaitOne();
				count++;
				// The cancel check comes right after the table ends, so a cancelled protocol skips
				// the hold and wait between sweeps.
				if (tableCanceled || rtRecordingUserCanceled)
				{
					// break the for-loop, the script has been stopped
					// no further waiting
					break;
				}
				if (protocol.WaitTimeBetweenSweeps != 0)
				{
					SetHoldingVoltage(protocol.PotentialForWaitTime);
					Wait(protocol.WaitTimeBetweenSweeps);
				}
				if (tableCanceled || rtRecordingUserCanceled || scriptStopped)
				{
					break;
				}
			}
			
			// Reached after every loop exit, a break included, so the coefficients saved before
			// the protocol are back in force.
			SetAmplifierCoefficients(orgP, orgI);
			
			if (EvtIVProtocolFinished != null)
			{
				EvtIVProtocolFinished(this, new IVProtocolEventArgs(tableCanceled, rtRecordingUserCanceled));
			}
		}
		#endregion
		
		
		#region Positions
		public override void ReferenceXY()
		{
			roboControl.ReferenceXY(true);
		}
		
		/// <summary>
		/// Emu_SetCellPotential(0) follows each Z move away from the oocyte: ReferenceZ, ZMoveHome
		/// and ZMoveToLiquid.
		/// </summary>
		public override void ReferenceZ()
        {
			roboControl.ReferenceZ(true);
            this.roboControl.Emu_SetCellPotential(0);
        }
		
		/// <summary>
		/// Before the XY move, the holding current is set to 0 and current clamp restored. After
		/// it, the well becomes current, which resets the display.
		/// </summary>
		public override void MoveToWell(int wellIndex)
		{
			// safety, should be off anyway
			SetHoldingCurrent(0);
			SetCurrentClamp();		
            
            roboControl.MoveToWell(wellIndex);
			this.SetCurrentWellID(wellIndex);
		}

		/// <summary>
		/// Positions outside the wells set the well ID to NotInitialized, so StartRecording
		/// afterwards needs a MoveToWell first unless runtime checks are off.
		/// </summary>
		public override void MoveToHomePos()
		{
			// safety, should be off anyway
			SetHoldingCurrent(0);
			SetCurrentClamp();		

			roboControl.Home();
            this.SetCurrentWellID(NotInitialized);
		}

		public override void MoveToChangePlatePos()
		{
			// safety, should be off anyway
			SetHoldingCurrent(0);
			SetCurrentClamp();		

			roboControl.MoveToChangePlatePosition();
            this.SetCurrentWellID(NotInitialized);
		}

		public override void MoveToParkPos()
		{
			// safety, should be off anyway
			SetHoldingCurrent(0);
			SetCurrentClamp();		

			roboControl.MoveToParkPos();
            this.SetCurrentWellID(NotInitialized);
		}

		/// <summary>
		/// Unlike the other moves, this one changes neither the holding current nor the clamp.
		/// </summary>
		public override void MoveToCoarsePos()
		{
			roboControl.CoarsePosition();
            this.SetCurrentWellID(NotInitialized);
		}

		public override void ZMoveHome()
		{
			// safety, should be off anyway
			SetHoldingCurrent(0);
			SetCurrentClamp();

			roboControl.ZHome();
            this.roboControl.Emu_SetCellPotential(0);
		}

		public override void ZMoveToLiquid()
		{
			// safety, should be off anyway
			SetHoldingCurrent(0);
			SetCurrentClamp();
			
			roboControl.ZMoveToLiquid();
            this.roboControl.Emu_SetCellPotential(0);
		}

		/// <summary>
		/// Unlike the other Z moves, no holding or clamp reset happens here; Impale and Impalement
		/// set current clamp themselves before calling this.
		/// </summary>
		public override void ZMoveToOocyte()
		{
			roboControl.ZMoveToOocyte();
            // runs against header
            this.roboControl.Emu_SetCellPotential(-210000);
		}
		
		public override void ZMoveStepDown(int stepSize)
		{
			roboControl.ZMoveStepDown(stepSize);
		}
		
		public override void ZMoveStepUp(int stepSize)
		{
			roboControl.ZMoveStepUp(stepSize);
		}
		#endregion
        
        #region Illumination
        public override void SetAxisLight( bool on )
        {
            roboControl.SetAxisLight(on);
        }
        
        public override bool GetAxisLight()
        {
            return roboControl.GetAxisLight();
        }
        #endregion
		
		#region ROIs
		
		// not stored in recording info (because it is com param)
		public override void SetBaselineROI(long left, long right)
		{
			Analyzer.SetBaselineROI(left, right);
			OnROIEvent(new ROIEventArgs(enROIAction.Set, AnalysisROIs.BASELINE_ROI_DISPLAY_ID, left, right));
		}

		public override void SetDriftCursors(long left, long right)
		{
			Analyzer.SetDriftCursors(left, right);
		}
		
		public override void SetAnalysisROI(long left, long right)
		{
			Analyzer.SetAnalysisROI(left, right);
			OnROIEvent(new ROIEventArgs(enROIAction.Set, AnalysisROIs.ANALYSIS_ROI_DISPLAY_ID, left, right));
		}
		
		/// <summary>
		/// Adds a ROI to the analyzer. INVALID_ROI_INDEX only raises a warning and is still
		/// returned. The UI ID is the index plus NUMBER_OF_STANDARD_ROIS, so additional ROI 1 comes
		/// right after the standard ROIs.
		/// </summary>
		public override int AddAdditionalAnalysisROI(long left, long right)
		{
			int roiIndex = Analyzer.AddAdditionalAnalysisROI(left, right);
			
			if (roiIndex == AnalysisROIs.INVALID_ROI_INDEX)
			{
				runtimeCheck.GenerateWarning("Too many additional ROIs");
			}
			else
			{
				// this is the display ID which is used in the UI
				OnROIEvent(new ROIEventArgs(enROIAction.Add,  roiIndex + AnalysisROIs.NUMBER_OF_STANDARD_ROIS, Color.OrangeRed, left, right));
			}
			return roiIndex;	
		}

		/// <summary>
		/// Uses the same index-to-display-ID shift as AddAdditionalAnalysisROI.
		/// </summary>
		public override void SetAdditionalAnalysisROI(int id, long left, long right)
		{
			Analyzer.SetAdditionalAnalysisROI(id, left, right);
			// this is the display ID which is used in the UI
			OnROIEvent(new ROIEventArgs(enROIAction.Set, id + AnalysisROIs.NUMBER_OF_STANDARD_ROIS, left, right));
		}

		/// <summary>
		/// Warns when there is nothing to remove, but still asks the analyzer. The UI is told only
		/// when the analyzer reports success, using the count from before removal, which is the
		/// display ID of the highest additional ROI.
		/// </summary>
		public override void RemoveAdditionalAnalysisROI()
		{
			int actualNumAdditionalAnalysisROIs = Analyzer.GetNumberOfAdditionalAnalysisROIs();
			if (actualNumAdditionalAnalysisROIs == 0)
			{
				runtimeCheck.GenerateWarning("Try to remove an additional ROI which does not exist");
			}
			
			if (Analyzer.RemoveAdditionalAnalysisROI())
			{
				// this is the display ID which is used in the UI
				OnROIEvent(new ROIEventArgs(enROIAction.Remove, actualNumAdditionalAnalysisROIs + AnalysisROIs.NUMBER_OF_STANDARD_ROIS));
			}
		}
		#endregion
		
		#region Liquid-Handling
		/// <summary>
		/// Registers the valve with runtimeCheck, checks its range and opens it. It then logs the
		/// valve in the liquid-handling log under the running normal recording's ID, or -1 when
		/// none runs.
		/// </summary>
		public override void OpenValve(int valve)
		{
			runtimeCheck.SetValveOpen(valve);
			runtimeCheck.AssureValueInLimits(valve + LiquidHandlingInfos.VALVE_OFF_BY_ONE, LiquidHandlingInfos.VALVE_OFF_BY_ONE, GetMaxNumValves(), "valve");
			roboControl.OpenValve(valve);
			if (isNormalRecording == true)
			{
				liquidHandlingInfoTmp.Add(valve, CurrentRecInfo.RecordingID);
			}
			else
			{
				liquidHandlingInfoTmp.Add(valve, -1);
			}
		}

		public override void CloseAllValves()
		{
			runtimeCheck.CloseAllValves();
			roboControl.CloseAllValves();
		}

		/// <summary>
		/// Speeds above the pump's maximum are cut to the maximum after the runtime check reports
		/// them, and negative speeds become 0. Any other pump index skips the maximum check. With a
		/// maximum of 100, a request of 150 runs at 100.
		/// </summary>
		public override void PumpOn(int index, short speed)
		{
			// Waste and Valve
			if (index == ControlR2.WASTE_PUMP_INDEX)
			{
				runtimeCheck.AssureValueInLimits(speed, 0, roboControl.GetFluidControlMaxWastePumpSpeed(), "waste pump speed");
				if (speed > roboControl.GetFluidControlMaxWastePumpSpeed())
				{
					speed = roboControl.GetFluidControlMaxWastePumpSpeed();
				}
			}
			else if (index == ControlR2.VALVE_PUMP_INDEX)
			{
				runtimeCheck.AssureValueInLimits(speed, 0, roboControl.GetFluidControlMaxValvePumpSpeed(), "valve pump speed");
				if (speed > roboControl.GetFluidControlMaxValvePumpSpeed())
				{
					speed = roboControl.GetFluidControlMaxValvePumpSpeed();
				}
			}

			if (speed < 0)
			{
				speed = 0;
			}
			runtimeCheck.SetPump(index, true);
			roboControl.PumpOn(index, speed);
		}

		public override void PumpOff(int index)
		{
			runtimeCheck.SetPump(index, false);
			roboControl.PumpOff(index);
		}

		public override bool IsPumpOn(int index)
		{
			return roboControl.IsPumpOn(index);
		}
		
		/// <summary>
		/// Read from the valve compound configuration on each call.
		/// </summary>
		public override int GetMaxNumValves()
		{
			return Roboocyte2Tools.LiquidSetup.ValveCompoundConfiguration.MaximalCountOfValves;
		}
		#endregion

		#region Gilson
		public override void Reset()
		{
			roboControl.Gilson.Reset();
		}
		
		/// <summary>
		/// Always passes five rack names, one for each slot 0 to 4.
		/// </summary>
		public override void SetGilsonRacks(string rack1, string rack2, string rack3, string rack4, string rack5)
		{
			List<string> newRacks = new List<string>();
			newRacks.Add(rack1);
			newRacks.Add(rack2);
			newRacks.Add(rack3);
			newRacks.Add(rack4);
			newRacks.Add(rack5);

			roboControl.Gilson.SetRacks(newRacks);
		}
		
		/// <summary>
		/// Only slots 0 to 4 are accepted. Like OpenValve, the tube is logged under the running
		/// normal recording's ID, or -1.
		/// </summary>
		public override void MoveToTube(int slot, int tube)
		{
			if (slot < 0 || slot > 4)
			{
                this.runtimeCheck.GenerateError("Gilson slot out of range: " + (slot + LiquidHandlingInfos.VALVE_OFF_BY_ONE));
				return;
			}
			roboControl.Gilson.MoveToTube(slot, tube);
			if (isNormalRecording == true)
			{
				liquidHandlingInfoTmp.AddGilsonTube(slot, tube, CurrentRecInfo.RecordingID);
			}
			else
			{
				liquidHandlingInfoTmp.AddGilsonTube(slot, tube, -1);
			}		
		}

		public override void MoveToPort(int port)
		{
			if ((port != 1) && (port != 2))
			{
				this.runtimeCheck.GenerateError("Gilson port not 1 or 2: " + port);
				return;
			}
			roboControl.Gilson.MoveToPort(port);
		}
		
		public override void MoveToRinse()
		{
			roboControl.Gilson.MoveToRinse();
		}
		
		public override void MoveToDrain()
		{
			roboControl.Gilson.MoveToDrain();
		}

		public override void MoveHome()
		{
			roboControl.Gilson.MoveHome();
		}

		public override void MoveUp()
		{
			roboControl.Gilson.MoveUp();
		}

		/// <summary>
		/// forward maps to direction 1 and backward to -1; the direction is set before the speed.
		/// </summary>
		public override void GPump(int speed, bool forward)
		{
			roboControl.Gilson.SetPumpDirection(forward ? 1 : -1);
			roboControl.Gilson.SetPumpSpeed(speed);
		}
		
		public override void GPumpStop()
		{
			roboControl.Gilson.PumpStop();
		}
		
		public override void SolenoidValveOn(int index)
		{
			roboControl.Gilson.SolenoidValveOn(index);
		}
		
		public override void SolenoidValveOff(int index)
		{
			roboControl.Gilson.SolenoidValveOff(index);
		}
		#endregion
		
		#region Auxiliary functions
		/// <summary>
		/// Waits whole seconds in 1 s sleeps and returns early once the script is stopped or a
		/// realtime recording is cancelled, so a stop takes effect within about a second. In
		/// time-warp mode every wait lasts 300 ms, and sec of 0 or less returns at once.
		/// </summary>
		public override void Wait(int sec)
		{
			int t = 0;
			if (isTimeWarp == true)
			{
				Thread.Sleep(300);
				return;
			}
			
			while (scriptStopped == false && rtRecordingUserCanceled == false && t < sec)
			{
				Thread.Sleep(1000);
				t++;
			}
		}
		
		/// <summary>
		/// Cannot be interrupted: it sleeps the full time unless time warp shortens it to 100 ms.
		/// </summary>
		public override void WaitMilliSec(int ms)
		{
			if (isTimeWarp == true)
			{
				Thread.Sleep(100);
				return;
			}
			Thread.Sleep(ms);
		}

		/// <summary>
		/// Resets the counters and the timeout flag, then fires the wait timer at once and every
		/// second after.
		/// </summary>
		public override void StartTimer()
		{
			TimeoutReached = false;
			timerTickCount = 0;
			Robo2.TIME = 0;
			Robo2.TIME_S = 0;
			waitTimer.Change(0, 1000);
		}
		
		/// <summary>
		/// Runs on a thread-pool thread. TIME is whole minutes: 125 ticks give TIME 2 and TIME_S
		/// 125. The timeout is reached once the count exceeds TimeoutValue, so WaitForTimer(10) is
		/// reached on tick 11, about 10 s after StartTimer.
		/// </summary>
		private void TimerTick(object stateInfo)
		{
			timerTickCount++;
			Robo2.TIME = timerTickCount / 60;
			Robo2.TIME_S = timerTickCount;

			if (TimeoutValue > 0)
			{
				if (TimeoutValue < timerTickCount)
				{
					TimeoutReached = true;
				}
			}
		}
		
		/// <summary>
		/// Counts minutes for the wash-cycle commands, which reset it to 0 when they run.
		/// </summary>
		private void WashCycleTimerTick(object o)
		{
			washCycleTickCountMinutes++;
		}

		/// <summary>
		/// Blocks until TimerTick reports the timeout or the script stops, polling every 2 s, so it
		/// can return up to 2 s late. After 50000 polls, about 27.8 hours, it gives up. The seconds
		/// count from StartTimer, not from this call.
		/// </summary>
		public override void WaitForTimer(int seconds)
		{
			TimeoutValue = seconds;
			for (int i = 0; i < 50000; i++)
			{
				if (TimeoutReached)
				{
					TimeoutReached = false;
					break;
				}
				if (scriptStopped)
				{
					break;
				}
				Thread.Sleep(2000);
			}			
		}
		#endregion
		
		#region Display
		/// <summary>
		/// Runs on a thread-pool thread every 2 s while a script runs. Values are divided by 10000
		/// as doubles, so raw -523400 shows as -52.34.
		/// </summary>
		private void DisplayTimerTick(object state)
		{
			// only display valid until rec is finished
			if (roboDisplayActualValuesValid)
			{
				roboDisplayValues.CurrentValue = latestValue_IC / 10000d;				
				roboDisplayValues.VoltageValue = latestValue_UV / 10000d;
			}
		}

		#endregion
	}
}
