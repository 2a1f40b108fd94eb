/*
 * Implements IRoboScriptAPI without driving any hardware. Most positioning and recording calls run
 * the RuntimeCheck assertions first and then update the well, liquid, oocyte and recording state
 * that RuntimeCheck tracks, so a script's call sequence is checked against the state it would
 * produce. Amplifier coefficients, LEDs and alignment positions are only kept in fields and
 * returned by their getters, while fluid, clamp and Z-step calls do nothing. StartRtRecording is
 * the one timed path: it arms a one-shot timer whose callback raises start, data and finished
 * events with generated samples, and it blocks by polling a volatile flag until the callback
 * clears it.
 */
using System;

using PROP = RoboPropDll;
using System.Collections.Generic;
using RoboTools;                     // StringSplit


namespace RoboCtl
{
    public class RoboControllerScriptCheck : IRoboScriptAPI
    {
        /// <summary>
        /// Used only by MoveToWell(string) to turn a well name into an index.
        /// </summary>
        private PROP.PropPlateConfig propPlateConfig;
        /// <summary>
        /// Held in a field so the one-shot timer stays referenced until its callback has run.
        /// </summary>
        private System.Threading.Timer RtTableTimer;
        /// <summary>
        /// Copied from the table in StartRtRecording; sets how many start/data/finished event
        /// groups the timer callback raises.
        /// </summary>
        private int numRtTableRecordings;
        /// <summary>
        /// Written on the timer's thread and polled by the thread blocked in StartRtRecording,
        /// hence volatile; true from just before the timer is armed until the callback's last step.
        /// </summary>
        private volatile bool timerRunning;
        /// <summary>
        /// The table last passed to StartRtRecording; the callback reads its duration and ID
        /// fields.
        /// </summary>
        private RtTable rtTable;
        /// <summary>
        /// The coefficient fields are only stored and returned; the cross-talk offset starts at 0
        /// because the constructor does not set it.
        /// </summary>
        private int currentPCoeff;
        private int currentICoeff;
        private int currentCXCoeff;
        private bool autoCXOn;
        private bool currentSourceRelaisOn;
        /// <summary>
        /// The LED Set/Get pairs below read and write these flags directly; the toggle flags are
        /// plain booleans with no timing behind them.
        /// </summary>
        private bool blueLEDOn;
        private bool blueLEDToggleSlowOn;
        private bool redLEDOn;
        private bool redLEDToggleSlowOn;
        /// <summary>
        /// Stays (0, 0) and 0 until the SetAlignmentPosition methods load their fixed values.
        /// </summary>
        private PROP.Position alignmentPosXY;
        private int alignmentPosZ;

        /// <summary>
        /// The data and RT events are raised only from RtTableTimerProc, on the timer's thread
        /// rather than the caller's.
        /// </summary>
        public event DataEventHandler EvtNewData;
        public event EventHandler<AmpErrorEventArgs> EvtAmpError;
        public event AmpRecordingEventHandler EvtRtRecordingFinished;
        public event AmpRecordingEventHandler EvtRtRecordingStarted;
        public event RtTableEventHandler EvtRtTableFinished;

        public bool RecordingStartedFromScript { get; set; }
        /// <summary>
        /// Every assignment outside the constructor is forwarded at once to
        /// RuntimeCheck.SetWellKnown.
        /// </summary>
        public int CurrentWellIndex { get; set; }
        public RuntimeCheck RuntimeCheck { get; set; }
        public PROP.PropAmplifier PropAmplifier { get; set; }
        public ModuleGilson Gilson { get; set; }
        public ModuleFluidControl FluidControl { get; set; }

        /// <summary>
        /// Constructor for the RoboControllerScriptCheck class.
        /// </summary>
        /// <param name="propPlateConfig"></param>
        public RoboControllerScriptCheck(PROP.PropPlateConfig propPlateConfig)
        {
            // Starts at -2, a value no method below sets; referencing and move-away calls set -1
            // and MoveToWell sets a plate index.
            CurrentWellIndex = -2;

            this.propPlateConfig = propPlateConfig;
            // Must be assigned before any method that calls RuntimeCheck, or those calls throw a
            // NullReferenceException.
            RuntimeCheck = null;
            // Defaults returned by GetAmplifierCoefficients until SetAmplifierCoefficients is
            // called.
            currentPCoeff = 1000;
            currentICoeff = 1;
            alignmentPosXY = new PROP.Position(0, 0);
            alignmentPosZ = 0;

            // Its ChannelInfo holds the per-channel sample rates read by the sample-rate methods,
            // and channel 1 sets the data length in the RT callback.
            PropAmplifier = new PROP.PropAmplifier();
            PROP.PropChannel tmpChannel = new PROP.PropChannel()
            {
                SampleRate = 2000,
                ChUnit = PROP.enChannelUnit.uA
            };
            PropAmplifier.InitChannels();

            numRtTableRecordings = 0;
            autoCXOn = false;
            // The relay flag starts on, unlike the LED and cross-talk flags.
            currentSourceRelaisOn = true;
            blueLEDOn = false;
            blueLEDToggleSlowOn = false;
            redLEDOn = false;
            redLEDToggleSlowOn = false;

            // Neither FluidControl nor Gilson is used by the fluid methods of this class.
            FluidControl = null;

            Gilson = null;
        }
        /// <summary>
        /// Set the ampltifier rate for all channels.
        /// </summary>
        public void SetSampleRate(int sampleRate)
        {
            // Writes the same rate into each of the NumAmpChannels entries, so GetSampleRate()
            // afterwards returns that rate instead of -1.
            for (int ch = 0; ch < PropAmplifier.NumAmpChannels; ch++)
            {
                PropAmplifier.ChannelInfo[ch].SampleRate = sampleRate;
            }
        }
        /// <summary>
        /// Get the common amplifier rate.
        /// </summary>
        /// <returns>-1 if the amplifier channels have different sample rates</returns>

        public int GetSampleRate()
        {
            // Channel 0 is the reference and the loop compares it with itself too; with rates
            // 2000, 2000, 1000 it returns -1 at channel 2, with all 2000 it returns 2000.
            int sampleRate = PropAmplifier.ChannelInfo[0].SampleRate;

            for (int ch = 0; ch < PropAmplifier.NumAmpChannels; ch++)
            {
                if (PropAmplifier.ChannelInfo[ch].SampleRate != sampleRate)
                    return -1;
            }
            return sampleRate;
        }

        /// <summary>
        /// Set the amplifier sample rate for a channel
        /// </summary>
        /// <param name="chID">0=IM, 1=IC, 2=EXP</param>
        /// <param name="rate">the rate in Hz, ControlR2.UNDEFINED_SAMPLE_INTERVAL == undefined</param>
        public void SetSampleRate(int chID, int rate)
        {
            // Writes the rate without a range check.
            PropAmplifier.ChannelInfo[chID].SampleRate = rate;
        }
        /// <summary>
        /// Get the amplifier sample rate for a channel
        /// </summary>
        /// <param name="chID">0=IM, 1=IC, 2=EXP</param>
        /// <returns>the rate in Hz, ControlR2.UNDEFINED_SAMPLE_INTERVAL == undefined</returns>
        public int GetSampleRate(int chID)
        {
            return PropAmplifier.ChannelInfo[chID].SampleRate;
        }


        /// <summary>
        /// The Amplifier reports a rate set by the hardware,
        /// i.e. channels may have different sampling rates
        /// </summary>
        /// <returns></returns>
        public int GetHwSampleRate()
        {
            // Read straight from PropAmplifier; none of the setters in this class write it.
            return PropAmplifier.HwSampleRate;
        }

        /// <summary>
        /// Checks the XY referencing; the well and the pipette position become unknown.
        /// <para>Runtime check: Recording (RT+LT) must be off.</para>
        /// </summary>
        /// 
        /// <param name="forceReference">not used</param>
        /// <exception type="RuntimeErrorException"> Recording (RT+LT) is on.</exception>
        public void ReferenceXY(bool forceReference)
        {
            // Both recording checks run before any state change, so a throwing check leaves the
            // well and pipette state untouched; forceReference is ignored.
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            // -1 marks the well as unknown and is handed to RuntimeCheck in the same form.
            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            // After referencing, the pipette is treated as neither in liquid nor in an oocyte.
            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(false);

            return;
        }

        /// <summary>
        /// Checks the Z referencing.
        /// <para>Runtime check: Recording (RT+LT) must be off.</para>
        /// </summary>
        public void ReferenceZ(bool forceReference)
        {
            // Runs the checks only; no well or Z state is changed.
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            return;
        }

        /// <summary>
        /// Always true, whether or not ReferenceXY was called.
        /// </summary>
        public bool HasReferenceXY()
        {
            return true;
        }

        /// <summary>
        /// Always true, whether or not ReferenceZ was called.
        /// </summary>
        public bool HasReferenceZ()
        {
            return true;
        }

        /// <summary>
        /// Stores whatever index the plate configuration returns for the name and passes it on to
        /// RuntimeCheck.
        /// </summary>
        public void MoveToWell(string wellName)
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            CurrentWellIndex = propPlateConfig.GetIndexFromWellName(wellName);
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            return;
        }

        /// <summary>
        /// The index is stored as given, with no range check here.
        /// </summary>
        public void MoveToWell(int wellIndex)
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            CurrentWellIndex = wellIndex;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            return;
        }

        /// <summary>
        /// Same sequence as ReferenceXY: checks, well unknown, pipette out of liquid and oocyte.
        /// </summary>
        public void Home()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(false);

            return;
        }

        /// <summary>
        /// Passes the literal -1, the same value just stored in CurrentWellIndex.
        /// </summary>
        public void MoveToChangePlatePosition()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(-1);

            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(false);

            return;
        }

        /// <summary>
        /// Same state changes as Home.
        /// </summary>
        public void MoveToParkPos()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(false);

            return;
        }

        /// <summary>
        /// Same state changes as Home.
        /// </summary>
        public void CoarsePosition()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(false);

            return;
        }


        /// <summary>
        /// Keeps the current well index and only clears the liquid and oocyte flags.
        /// </summary>
        public void ZHome()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(false);

            return;
        }

        /// <summary>
        /// Checks that RT recording is off and a well is known, then sets the in-liquid flag
        /// without touching the oocyte flag.
        /// </summary>
        public void ZMoveToLiquid()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureWellKnown();
            RuntimeCheck.SetInLiquid(true);

            return;
        }

        /// <summary>
        /// Clears in-liquid before setting in-oocyte.
        /// </summary>
        public void ZMoveToOocyte()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureWellKnown();

            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(true);

            return;
        }

        /// <summary>
        /// The Z step calls, with or without a step size, change no state.
        /// </summary>
        public void ZMoveStepDown()
        {

        }

        public void ZMoveStepUp()
        {
            ;
        }

        public void ZMoveStepDown(int stepSize)
        {

        }

        public void ZMoveStepUp(int stepSize)
        {

        }


        /// <summary>
        /// The axis light is not stored; GetAxisLight returns false whatever was set.
        /// </summary>
        public void SetAxisLight(bool on)
        {

        }

        public bool GetAxisLight()
        {
            return false;
        }

        /// <summary>
        /// Holding values and clamp mode calls are accepted and discarded.
        /// </summary>
        public void SetHoldingCurrent(int val)
        {
            ;
        }

        public void SetHoldingVoltage(int
             val)
        {
            ;
        }

        public void SetCurrentClamp()
        {
            ;
        }

        public void SetVoltageClamp()
        {
            ;
        }

        /// <summary>
        /// Get the Amplifier Coefficients.
        /// </summary>
        /// <param name="PCoeff">Proportional Gain</param>
        /// <param name="ICoeff">Integral Gain</param>
        public void GetAmplifierCoefficients(out int PCoeff, out int ICoeff)
        {
            // Returns the stored values, 1000 and 1 until SetAmplifierCoefficients is called.
            PCoeff = currentPCoeff;
            ICoeff = currentICoeff;

            return;

        }

        /// <summary>
        /// Set the Amplifier coefficients
        /// </summary>
        /// <param name="PCoeff">Proportional Gain</param>
        /// <param name="ICoeff">Integral Gain</param>
        public void SetAmplifierCoefficients(int PCoeff, int ICoeff)
        {
            // Stored without range checks.
            currentPCoeff = PCoeff;
            currentICoeff = ICoeff;

            return;
        }

        /// <summary>
        /// Stored only; no getter in this class reads it.
        /// </summary>
        public void SetAmplifierAutoCrossTalkCompensation(bool on)
        {
            autoCXOn = on;
        }
        /// <summary>
        /// Returned as is by GetAmplifierCrossTalkCompensationOffset.
        /// </summary>
        public void SetAmplifierCrossTalkCompensationOffset(int CX)
        {
            currentCXCoeff = CX;
        }
        public int GetAmplifierCrossTalkCompensationOffset()
        {
            return currentCXCoeff;
        }

        /// <summary>
        /// Stored only; no getter in this class reads it.
        /// </summary>
        public void SetCurrentSourceRelais(bool on)
        {
            currentSourceRelaisOn = on;
        }

        /// <summary>
        /// GetBlueLED returns exactly the last value set here.
        /// </summary>
        public void SetBlueLED(bool on)
        {
            blueLEDOn = on;
        }

        public bool GetBlueLED()
        {
            return blueLEDOn;
        }

        public void SetBlueLEDToggleSlow(bool on)
        {
            blueLEDToggleSlowOn = on;
        }

        public bool GetBlueLEDToggleSlow()
        {
            return blueLEDToggleSlowOn;
        }

        public void SetRedLED(bool on)
        {
            redLEDOn = on;
        }

        public bool GetRedLED()
        {
            return redLEDOn;
        }

        public void SetRedLEDToggleSlow(bool on)
        {
            redLEDToggleSlowOn = on;
        }

        public bool GetRedLEDToggleSlow()
        {
            return redLEDToggleSlowOn;
        }

        /// <summary>
        /// Fixed values, independent of any state or setting.
        /// </summary>
        public int GetResistance_I()
        {
            return 456;
        }

        public int GetResistance_U()
        {
            return 123;
        }

        /// <summary>
        /// Fixed coordinates, independent of the current well.
        /// </summary>
        public void SetAlignmentPositionXY()
        {
            alignmentPosXY.X = 123670;
            alignmentPosXY.Y = 59203;
        }

        public void SetAlignmentPositionZ()
        {
            alignmentPosZ = 4000;
        }

        /// <summary>
        /// Tuple order is X, Y, Z; before any Set call it is (0, 0, 0), after both it is (123670,
        /// 59203, 4000).
        /// </summary>
        public Tuple<int, int, int> GetAlignmentPosition()
        {
            Tuple<int, int, int> Position = Tuple.Create(this.alignmentPosXY.X, this.alignmentPosXY.Y, this.alignmentPosZ);
            return Position;
        }

        //
        // simulates EMU setup (no action in R2)
        // 
        public void Emu_SetCellPotential(int emuCellPotential)
        {
        }

        //
        // simulates EMU setup (no action in R2)
        // 
        public void Emu_SetNoise(int noise)
        {
        }

        //
        // simulates EMU setup (no action in R2)
        // 
        public void Emu_SetDefaultNoise()
        {
        }

        /// <summary>
        /// Runs the same checks as StartRecording but sets no recording flag, leaving the recording
        /// state as it was.
        /// </summary>
        public void StartIVProtocol(int sampleRate)
        {
            RuntimeCheck.AssureValueInLimits(sampleRate, 1, ControlR2.MAX_RECORDING_SAMPLE_RATE, "SampleRate");
            RuntimeCheck.AssureInOocyte();
            RuntimeCheck.AssureWellKnown();   // well and oocyte position known
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
        }

        /// <summary>
        /// Checks the preconditions for a realtime recording and marks the recording as on.
        /// </summary>
        /// 
        /// <param name="sampleRate">
        /// Specifies the sampling rate for realtime data acquisition in Hertz. 
        /// </param>
        /// <exception type="RuntimeErrorException"> Recording (RT+LT) already is on.</exception>
        /// <exception type="RuntimeErrorException"> No well is known.</exception>
        /// <exception type="RuntimeErrorException"> No cell position known.</exception>

        public void StartRecording(int sampleRate)
        {
            // The checks run in this order and the first failing one decides the error; the rate
            // limits are 1 and ControlR2.MAX_RECORDING_SAMPLE_RATE.
            RuntimeCheck.AssureValueInLimits(sampleRate, 1, ControlR2.MAX_RECORDING_SAMPLE_RATE, "SampleRate");
            RuntimeCheck.AssureInOocyte();
            RuntimeCheck.AssureWellKnown();   // well and oocyte position known
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            // Reached only after every check above has returned.
            RuntimeCheck.SetRecordingOn();
            return;
        }

        public void StopRecording()
        {
            // Requires RT recording on and long-term recording off before clearing the RT flag.
            RuntimeCheck.AssureRecordingOn();
            RuntimeCheck.AssureLTRecordingOff();
            RuntimeCheck.SetRecordingOff();
        }

        public void StopRecordingNoCheck()
        {
            // Does nothing, so unlike StopRecording the RuntimeCheck recording flag is left set.
            ;
        }

        public void StopRecordingOnError()
        {
            ;
        }

        public void StartLongTerm(int sampleRate)
        {
            // Long-term rates are limited to 1 through 50, and no well or oocyte position is
            // required.
            RuntimeCheck.AssureValueInLimits(sampleRate, 1, 50, "SampleRate");
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            RuntimeCheck.SetLTRecordingOn();
        }

        /// <summary>
        /// Stop long term recording.
        /// </summary>
        /// <exception type="RuntimeErrorException"> Recording has not been switched on.</exception>

        public void StopLongTerm()
        {
            // Requires long-term recording on before clearing it.
            RuntimeCheck.AssureLTRecordingOn();
            RuntimeCheck.SetLTRecordingOff();
            return;
        }

        public void StopLongTermNoCheck()
        {
            // Clears the long-term flag with no precondition.
            RuntimeCheck.SetLTRecordingOff();
        }

        public bool DCOffsetCorrection(int MinVal, int MaxVal, int Wait, int Attempts)
        {
            // Requires the pipette in liquid and Attempts within 1 and 20; MinVal, MaxVal and Wait
            // are ignored and the result is always true.
            RuntimeCheck.AssureInLiquid();
            RuntimeCheck.AssureValueInLimits(Attempts, 1, 20);

            return true;
        }

        public void StartRtRecording(RtTable rtTable, int sampleRate)
        {
            // Same preconditions as StartRecording, but it sets the RT recording flag instead.
            RuntimeCheck.AssureValueInLimits(sampleRate, 1, ControlR2.MAX_RECORDING_SAMPLE_RATE, "SampleRate");
            RuntimeCheck.AssureWellKnown();   // well and oocyte position known
            RuntimeCheck.AssureInOocyte();
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            RuntimeCheck.SetRTRecordingOn();

            // Both the count and the table are stored before the timer is armed, because the
            // callback reads them.
            numRtTableRecordings = rtTable.GetNumRecordings();
            this.rtTable = rtTable;
            // Set before the timer is armed so the callback's final false cannot be overwritten by
            // a later true, which would leave the loop below waiting forever.
            timerRunning = true;
            StartRtTableTimer();

            // Blocks the caller, checking every 50 ms, until the callback has raised all its
            // events and cleared the flag.
            while (timerRunning == true)
            {
                System.Threading.Thread.Sleep(50);
            }
        }

        public void CancelRtRecording()
        {
            // Does not stop the timer or clear any flag.
            ;
        }

        private void StartRtTableTimer()
        {
            // The callback gets no state object; Change(10, Infinite) fires it once after 10 ms
            // with no repeat.
            RtTableTimer = new System.Threading.Timer(new System.Threading.TimerCallback(RtTableTimerProc));
            RtTableTimer.Change(10, System.Threading.Timeout.Infinite);
        }
        private void RtTableTimerProc(Object state)
        {

            // The whole event loop depends on a finished handler being attached; without one, no
            // start or data events are raised, but the RT flag is still cleared and
            // EvtRtTableFinished still fires.
            if (EvtRtRecordingFinished != null)
            {
                // With channel 1 at 2000 and a Duration of 500000, the length is 2000 * 500000 /
                // 1000000 = 1000.
                int dataLength = (int)(PropAmplifier.ChannelInfo[1].SampleRate * rtTable.Duration / 1000000);

                // Recording i gets ID i + FirstRecordingID and well recording ID i +
                // WellRecordingID; with FirstRecordingID 5 and three recordings, the IDs are 5, 6
                // and 7.
                for (int i = 0; i < numRtTableRecordings; i++)
                {
                    if (EvtRtRecordingStarted != null)
                    {
                        EvtRtRecordingStarted(this, new AmpRecordingEventArgs(PROP.enRecordingType.RECTYPE_AMP_TEST_RT,
                            PROP.enRecordingMode.AMP_MODE_RT_VALUE,
                            PROP.enRecordingTag.W_RECORDING_DATA_TYPE_RT,
                            PROP.PropAmplifier.CHID_IC,
                            dataLength,
                            rtTable.WellID,
                            i + rtTable.FirstRecordingID,
                            i + rtTable.WellRecordingID,
                            rtTable.RelevantVoltage,
                            rtTable.LeakSubtractionInfo,
                            rtTable.FirstLeakRecordingID,
                            rtTable.IsIVCurve,
                            rtTable.IVCurveID,
                            rtTable.IVRecordingIndex,
                            rtTable.IVProtocolName));
                    }
                    // Each recording takes at least 10 ms, so N recordings keep StartRtRecording
                    // blocked for at least N * 10 ms.
                    System.Threading.Thread.Sleep(10);
                    // The generated samples are the integers 0 through 99, the same for every
                    // recording.
                    List<int> RecData = new List<int>();
                    for (int j = 0; j < 100; j++)
                    {
                        RecData.Add(j);
                    }

                    if (EvtNewData != null)
                    {
                        // The data event uses mode RT_OFF and tag NONE, carries channel 1's info
                        // and has the same recording ID as the start event.
                        EvtNewData(this, new RawDataEventArgs(PROP.enRecordingType.RECTYPE_AMP_TEST_RT,
                            PROP.enRecordingMode.AMP_MODE_RT_OFF,
                            PROP.enRecordingTag.W_RECORDING_DATA_TYPE_NONE,
                            PROP.PropAmplifier.CHID_IC,
                            i + rtTable.FirstRecordingID,
                            0, 0,
                            PropAmplifier.ChannelInfo[1],
                            RecData));
                    }

                    if (EvtRtRecordingFinished != null)
                    {
                        // The finished event's arguments match the start event's field for field.
                        EvtRtRecordingFinished(this, new AmpRecordingEventArgs(PROP.enRecordingType.RECTYPE_AMP_TEST_RT,
                            PROP.enRecordingMode.AMP_MODE_RT_VALUE,
                            PROP.enRecordingTag.W_RECORDING_DATA_TYPE_RT,
                            PROP.PropAmplifier.CHID_IC,
                            dataLength,
                            rtTable.WellID,
                            i + rtTable.FirstRecordingID,
                            i + rtTable.WellRecordingID,
                            rtTable.RelevantVoltage,
                            rtTable.LeakSubtractionInfo,
                            rtTable.FirstLeakRecordingID,
                            rtTable.IsIVCurve,
                            rtTable.IVCurveID,
                            rtTable.IVRecordingIndex,
                            rtTable.IVProtocolName));
                    }
                }
            }
            // Cleared after the loop and before the table-finished event, so its handlers already
            // see RT recording off.
            RuntimeCheck.SetRTRecordingOff();

            if (EvtRtTableFinished != null)
            {
                RtTableEventArgs args = new RtTableEventArgs(PROP.enRecordingMode.AMP_MODE_RT_VALUE, false, numRtTableRecordings);
                EvtRtTableFinished(this, args);
            }

            // Must stay the last step: it releases the polling loop in StartRtRecording.
            timerRunning = false;
        }

        ///<summary>
        ///Return the current method name, two level stack
        ///@see http://stackoverflow.com/questions/2652460/how-to-get-the-name-of-the-current-method-from-code
        ///</summary>
        private static string GetCurrentMethodName()
        {
            // Frame 1 is the caller of this method, so a call from StopRecording would yield
            // "RoboControllerScriptCheck.StopRecording".
            System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame(1, true);
            return (sf.GetMethod().ReflectedType.Name + "." + sf.GetMethod().Name);
        }

        /// <summary>
        /// The fluid methods here neither check state nor use the FluidControl property.
        /// </summary>
        public void OpenValve(int valve)
        {

        }

        public void CloseAllValves()
        {


        }

        public void PumpOn(int index, short speed)
        {


        }

        public void PumpOff(int index)
        {

        }

        /// <summary>
        /// Always false, even after PumpOn.
        /// </summary>
        public bool IsPumpOn(int index)
        {

            return false;
        }

        /// <summary>
        /// Same value as the MaxWastePumpSpeed default that ModuleFluidControl reads from its
        /// config.
        /// </summary>
        public short GetFluidControlMaxWastePumpSpeed()
        {
            return 20000;
        }

        /// <summary>
        /// Same value as the MaxValvePumpSpeed default that ModuleFluidControl reads from its
        /// config.
        /// </summary>
        public short GetFluidControlMaxValvePumpSpeed()
        {
            return 10000;
        }
    }
}
