using RoboPropDll;
using Nini.Config;

namespace RoboCtl
{
    /// <summary>
    /// Raised around real-time table recordings; see the EvtRtRecording events below.
    /// </summary>
    public delegate void AmpRecordingEventHandler(object sender, AmpRecordingEventArgs e);
    public delegate void RtTableEventHandler(object sender, RtTableEventArgs e);

    /// <summary>
    /// Script-level facade over the robot: positioning, amplifier, recording, calibration, emulator
    /// and fluid control.
    /// </summary>
    public interface IRoboScriptAPI
    {
        #region Properties

        ModuleGilson Gilson { get; set; }
        ModuleFluidControl FluidControl { get; set; }
        int CurrentWellIndex { get; set; }
        RuntimeCheck RuntimeCheck { get; set; }

        /// <summary>
        /// the PropAmplifier to get / set amplifier specific parameters.
        /// use the recording functions offered by the API to start / stop to
        /// record real data.
        /// Only change the current clamp mode, the holding voltage, 
        /// the sample rate and the compensation parameter values using this PropAmplifier class.
        /// </summary>
        PropAmplifier PropAmplifier { get; set; }

        /// <summary>
        /// Whether recording was started from a StartRecording - StopRecording block.
        /// Set to true for all recordings that are started from a script in such a block.
        /// Set to false for all other recordings that are not started from a script, i.e.
        /// a recording started from the command line or the helper windows.
        /// </summary>
        /// <remarks>
        /// Default value is false.
        /// </remarks>
        bool RecordingStartedFromScript { get; set; }
        #endregion

        #region Recording

        int GetSampleRate();
        /// <summary>
        /// Sample rate for one channel, as opposed to the overall and the hardware rate.
        /// </summary>
        int GetSampleRate(int chID);
        int GetHwSampleRate();

        event DataEventHandler EvtNewData;
        event System.EventHandler<AmpErrorEventArgs> EvtAmpError;
        event AmpRecordingEventHandler EvtRtRecordingStarted;
        event AmpRecordingEventHandler EvtRtRecordingFinished;
        event RtTableEventHandler EvtRtTableFinished;
        #endregion

        #region Positioning Control

        /// <summary>
        /// force makes it re-reference even when a reference already exists.
        /// </summary>
        void ReferenceXY(bool force);
        void ReferenceZ(bool force);
        bool HasReferenceXY();
        bool HasReferenceZ();
        /// <summary>
        /// Two overloads address a well either by its name or by its index.
        /// </summary>
        void MoveToWell(string wellName);
        void MoveToWell(int wellIndex);
        void Home();
        void MoveToChangePlatePosition();
        void MoveToParkPos();
        void CoarsePosition();
        void ZHome();
        void ZMoveToLiquid();
        void ZMoveToOocyte();
        void ZMoveStepDown();
        void ZMoveStepUp();
        /// <summary>
        /// Overloads with stepSize set the step; those without use a default step.
        /// </summary>
        void ZMoveStepDown(int stepSize);
        void ZMoveStepUp(int stepSize);
        #endregion

        #region Robo Control

        /// <summary>
        /// turns the cell visualization led on / off
        /// </summary>
        void SetAxisLight(bool on);
        bool GetAxisLight();
        #endregion

        #region Amplifier Control

        /// <summary>
        /// sets the sampling rate for recording to \a sampleRate
        /// </summary>
        /// <param name="sampleRate">sample rate in Hz</param>
        void SetSampleRate(int sampleRate);
        
        /// <summary>
        /// Units for both hold values are not fixed by this interface.
        /// </summary>
        void SetHoldingCurrent(int val);
        void SetHoldingVoltage(int val);
        
        /// <summary>
        /// puts the amplifier in current clamp mode
        /// </summary>
        void SetCurrentClamp();

        /// <summary>
        /// puts the amplifier in voltage clamp mode
        /// </summary>
        void SetVoltageClamp();

        void GetAmplifierCoefficients(out int PCoeff, out int ICoeff);
        void SetAmplifierCoefficients(int PCoeff, int ICoeff);
        void SetAmplifierAutoCrossTalkCompensation(bool on);
        void SetAmplifierCrossTalkCompensationOffset(int cx);
        int GetAmplifierCrossTalkCompensationOffset();

        /// <summary>
        /// turns the current source relais on / off
        /// </summary>
        void SetCurrentSourceRelais(bool on);

        /// <summary>
        /// turns the Right / Blue LED on / off
        /// </summary>
        void SetBlueLED(bool on);

        /// <summary>
        /// is Right / Blue LED on or off
        /// </summary>
        bool GetBlueLED();

        /// <summary>
        /// sets Right / Blue LED toggle mode
        /// </summary>
        void SetBlueLEDToggleSlow(bool on);

        /// <summary>
        /// gets Right / Blue LED toggle mode
        /// </summary>
        bool GetBlueLEDToggleSlow();

        /// <summary>
        /// turns the Left / Red LED on / off
        /// </summary>
        void SetRedLED(bool on);

        /// <summary>
        /// is Left / Red LED on or off
        /// </summary>
        bool GetRedLED();

        /// <summary>
        /// sets Left / Red LED toggle mode
        /// </summary>
        void SetRedLEDToggleSlow(bool on);

        /// <summary>
        /// gets Left / Red LED toggle mode
        /// </summary>
        bool GetRedLEDToggleSlow();
        #endregion

        #region Amplifier Recording

        /// <summary>
        /// Pairs with StopRecording; the NoCheck and OnError variants end a recording on other
        /// paths.
        /// </summary>
        void StartRecording(int sampleRate);
        void StopRecording();
        void StopRecordingNoCheck();
        void StopRecordingOnError();
        /// <summary>
        /// Long-term recordings are stopped with StopLongTerm or StopLongTermNoCheck.
        /// </summary>
        void StartLongTerm(int sampleRate);
        void StopLongTerm();
        void StopLongTermNoCheck();
        void StartIVProtocol(int sampleRate);
        /// <summary>
        /// Runs the given command table at sampleRate. Completion is reported through
        /// EvtRtTableFinished, and CancelRtRecording aborts it.
        /// </summary>
        void StartRtRecording(RtTable RtTable, int sampleRate);
        void CancelRtRecording();
        #endregion

        #region Calibration

        int GetResistance_I();
        int GetResistance_U();
        void SetAlignmentPositionXY();
        void SetAlignmentPositionZ();
        /// <summary>
        /// Returns the stored alignment position as three ints.
        /// </summary>
        System.Tuple<int, int, int> GetAlignmentPosition();
        #endregion

        #region Emulator Calls
        /// <summary>
        /// These calls only affect the emulated amplifier, used when running without hardware.
        /// </summary>
        void Emu_SetCellPotential(int emuCellPotential);
        void Emu_SetNoise(int noise);
        void Emu_SetDefaultNoise();
        #endregion

        #region FluidControl

        /// <summary>
        /// Opens the valve with the given number; see the Valve numbering in RTCommandType.
        /// </summary>
        void OpenValve(int valve);

        /// <summary>
        /// Calls SetValveState(0). 
        /// Sets all valves to CLOSED.
        /// </summary>
        void CloseAllValves();
        /// <summary>
        /// index selects the pump and speed its speed. See the max speed getters below for the
        /// upper limits.
        /// </summary>
        void PumpOn(int index, short speed);
        void PumpOff(int index);
        bool IsPumpOn(int index);
        short GetFluidControlMaxWastePumpSpeed();
        short GetFluidControlMaxValvePumpSpeed();

        #endregion
    }
}
