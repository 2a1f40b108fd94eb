/*
 * Sets up the manual-mode dialog and drives it from the robot controller. The constructor builds
 * the two plot panels and hooks the controller's real-time recording events. On Load, the dialog
 * reads the device state into its controls: speeds, air pressure, positions, sample rates, light,
 * amplifier settings, pumps, valves and Gilson racks. Raw data from the controller is marshalled
 * to the UI thread, optionally forwarded through EvtNewData for storage, and drawn on the
 * recording panel or the long-term panel depending on whether a voltage-step protocol runs.
 * Direction keys move the plate carrier and Z axis: ProcessDialogKey starts a move and records the
 * held key in pressedMoveKey, and OnKeyUp ends it through HandleKeyOrMouseUp.
 */
namespace Roboocyte2
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Robo2DataDisplay;
    using RoboCtl;
    using RoboPropDll;
    using static RoboPropDll.PropRobo;
    using RoboScript;

    using Roboocyte2Tools.LiquidSetup;

    using Branelor.Usb;
    using Robo2DB;

    /// <summary>
    /// Manual mode dialog
    /// </summary>
    partial class DlgManualMode : Form, IDataEvents
    {
        #region public methods

        /// <summary>
        /// Recording lifecycle events offered to subscribers of the dialog, each carrying a
        /// RecordingEventArgs.
        /// </summary>
        public event EventHandler<RecordingEventArgs> EvtStartNewRecording;

        public event EventHandler<RecordingEventArgs> EvtRecordingFinished;

        /// <summary>
        /// Real-time counterpart of EvtRecordingFinished; the controller's own
        /// EvtRtRecordingFinished is hooked separately in the constructor.
        /// </summary>
        public event EventHandler<RecordingEventArgs> EvtRtRecordingFinished;
        /// <summary>
        /// handle incoming new data
        /// </summary>
        public event EventHandler<RecDataEventArgs> EvtNewData;


        #endregion

        /// <summary>
        /// Created unsignalled; as an AutoResetEvent, each Set releases a single waiter and then
        /// resets itself.
        /// </summary>
        private AutoResetEvent waitNextRTRecording = new AutoResetEvent(false);

        /// <summary>
        /// Plain object kept as a monitor for locking around data-event handling.
        /// </summary>
        private object lockEvtData = new object();

        #region init

        /// <summary>
        /// create dlg
        /// </summary>
        /// <param name="roboControl"></param>
        /// <param name="appSettings"></param>
        /// <param name="plateFileName"></param>
        /// <param name="plateSettings"></param>
        /// <param name="scriptControl"></param>
        /// <param name="configValves"></param>
        /// <param name="configGilson"></param>
        /// <param name="dbMan"></param>
        /// <param name="debugMode"></param>
        public DlgManualMode(ControlR2 roboControl, ApplicationSettings appSettings, string plateFileName,
            RoboPropDll.PlateSettings plateSettings, RoboScript.RoboScriptControlBase scriptControl,
            Roboocyte2Tools.LiquidSetup.ValveCompoundConfiguration configValves,
            Roboocyte2Tools.LiquidSetup.GilsonCompoundConfiguration configGilson,
            Robo2DB.Robo2DBManager dbMan, bool debugMode)
        {
            // Must run first, because the steps below touch designer controls such as panel2,
            // panel3 and checkBoxAutoCXCompensation.
            this.InitializeComponent();

            // Stays false until the last step of DlgManualMode_Load, so it distinguishes the
            // loading phase from normal use.
            this.formLoaded = false;
            this.roboControl = roboControl;
            // The recorder receives this dialog, which implements IDataEvents.
            this.recorder = new Recorder(this);
            this.appSettings = appSettings;

            this.plateSettings = plateSettings;

            this.scriptControl = scriptControl;
            this.GilsonConfig = configGilson;
            this.ValveConfig = configValves;

            this.dbManager = dbMan;

            // Assigned before SetConfigInfo runs below, because SetConfigInfo asks IsPlateLoaded,
            // which reads this field.
            this.currentPlateFileName = plateFileName;

            // Choices for the long-term display window; the default passed next, "10 s", is one of
            // these entries.
            string[] selection = { "1 s", "5 s", "10 s", "20 s", "30 s", "60 s", "120 s", "180 s", "300 s" };
            this.displayLongTermProperty = new PropertyGUI2Y(selection, "10 s");
            this.displayLongTermProperty.PlotAxisXLabel = "Time [s]";
            this.displayLongTermProperty.PlotAxisXMin = 0;
            // Each raw limit is paired with a unit factor. Multiplied out, X spans 5000000 ×
            // 0.000001 = 5, Y runs from -400 to -400 + 410 = 10, and Y2 runs from -80 to -80 + 100
            // = 20, in the labelled units.
            this.displayLongTermProperty.PlotAxisXSpan = 5000000;
            this.displayLongTermProperty.PlotAxisXUnitFactor = 0.000001;
            this.displayLongTermProperty.PlotAxisYMin = -4000000;
            this.displayLongTermProperty.PlotAxisYSpan = 4100000;
            this.displayLongTermProperty.PlotAxisYLabel = "Current [nA]";
            this.displayLongTermProperty.PlotAxisYColor = Color.Red;
            this.displayLongTermProperty.PlotAxisYUnitFactor = 0.0001;
            this.displayLongTermProperty.PlotAxisY2Min = -800000;
            this.displayLongTermProperty.PlotAxisY2Span = 1000000;
            this.displayLongTermProperty.PlotAxisY2Label = "Voltage [mV]";
            this.displayLongTermProperty.PlotAxisY2UnitFactor = 0.0001;
            this.displayLongTermProperty.PlotAxisY2Color = Color.Blue;
            // The long-term panel is built from the finished property object, so every axis
            // setting must be made before this line.
            this.displayLongTerm = new PanelIOC2YLongTerm(this.displayLongTermProperty);
            this.displayLongTerm.EnableXAxisTracking(true);
            panel2.Controls.Add(this.displayLongTerm);

            // Recording panel for protocol data. Multiplied out, X spans 5000000 × 0.001 = 5000 ms
            // and Y runs from -100 to 10 in the labelled unit.
            this.displayRecordingProperty = new PropertyGUIMode();
            this.displayRecordingProperty.PlotAxisXLabel = "Time [ms]";
            this.displayRecordingProperty.PlotAxisXMin = 0;
            this.displayRecordingProperty.PlotAxisXSpan = 5000000;
            this.displayRecordingProperty.PlotAxisXUnitFactor = 0.001;
            this.displayRecordingProperty.PlotAxisYMin = -1000000;
            this.displayRecordingProperty.PlotAxisYSpan = 1100000;
            this.displayRecordingProperty.PlotAxisYLabel = "Current [nA]";
            this.displayRecordingProperty.PlotAxisYUnitFactor = 0.0001;
            this.displayRecording = new PanelIOCModeRecording(this.displayRecordingProperty);
            // X tracking is switched on for the long-term panel and its button is hidden on the
            // recording panel.
            this.displayRecording.ShowXTrackingButton(false);
            panel3.Controls.Add(this.displayRecording);

            this.SetConfigInfo();

            // Starts with no well or recording assigned (-1), no acquisition, no recording and no
            // step protocol running.
            this.wellID = -1;
            this.recordingID = -1;
            this.wellRecordingID = -1;
            this.voltageStepProtocolRunning = false;
            this.ltDataAcquisitionRunning = false;
            this.ltRecordingOn = false;
            this.stepProtocol = null;
            this.selectedProtocolFileName = string.Empty;

            // hide expert mode checkbox if not debug mode
            this.checkBoxAutoCXCompensation.Visible = debugMode;

            // setup recording events
            roboControl.EvtRtRecordingFinished += roboControl_EvtRtRecordingFinished;
            // These controller events are hooked in the constructor, while the raw-data handler is
            // hooked only in DlgManualMode_Load, so data reaches this dialog only once the form
            // has loaded.
            roboControl.EvtRtRecordingStarted += roboControl_EvtRtRecordingStarted;
            roboControl.EvtRtTableFinished += roboControl_EvtRtTableFinished;

            // update when RT tables finished
            roboControl.EvtDispatchQueueFinishedControl += RoboControlEvtDispatchQueueFinishedControl;
        }

        /// <summary>
        /// load all settings and start execution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DlgManualMode_Load(object sender, EventArgs e)
        {
            // From here on, every raw-data segment of the controller passes through
            // roboControl_EvtNewData.
            this.roboControl.EvtNewData += roboControl_EvtNewData;

            // plate 
            switch (this.roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting)
            {
                // The checkbox pair mirrors the stored speed setting. Any other enum value leaves
                // both boxes as the designer set them.
                case PropRobo.enSpeedSetting.Fast:
                    {
                        this.checkBoxCarrierMoveSlow.Checked = false;
                        this.checkBoxCarrierMoveFast.Checked = true;
                        break;
                    }
                case PropRobo.enSpeedSetting.Slow:
                    {
                        this.checkBoxCarrierMoveSlow.Checked = true;
                        this.checkBoxCarrierMoveFast.Checked = false;
                        break;
                    }
            }

            // z-axis
            switch (this.roboControl.ZAxis.PropZAxis.SpeedSetting)
            {
                case PropRobo.enSpeedSetting.Fast:
                    {
                        this.checkZAxisMoveSlow.Checked = false;
                        this.checkZAxisMoveFast.Checked = true;
                        break;
                    }
                case PropRobo.enSpeedSetting.Slow:
                    {
                        this.checkZAxisMoveSlow.Checked = true;
                        this.checkZAxisMoveFast.Checked = false;
                        break;
                    }
            }

            // The single-step timer takes its period from the plate-carrier properties.
            this.StepTimer.Interval = this.roboControl.PlateCarrier.PropPlateCarrier.SingleStepMovementTimerInterval;

            // Without a device, the device-dependent groups are disabled and the recording
            // controls and sample-rate lists are left untouched.
            if (!this.roboControl.IsDeviceConnected())
            {
                this.EnableDeviceDependentControls(false);
                this.pictureBoxPressureLED.Image = Properties.Resources.LEDred;
            }
            else
            {
                int airPressure = 0;
                try
                {
                    // A false return lights the LED red but still shows the measured pressure.
                    bool airOk = this.roboControl.PlateCarrier.GetAirPressure(out airPressure);
                    this.labelPressureValue.Text = airPressure.ToString() + " hPa";
                    if (airOk)
                    {
                        this.pictureBoxPressureLED.Image = Properties.Resources.LEDgreen;
                    }
                    else
                    {
                        this.pictureBoxPressureLED.Image = Properties.Resources.LEDred;
                    }
                    // The position updates sit inside the try block, so an exception from the
                    // pressure query skips them.
                    this.UpdateXY();
                    this.UpdateZ();
                }
                catch (ExcRoboControl)
                {
                    // On an exception the label shows whatever airPressure holds, which is 0
                    // unless the call assigned it before throwing.
                    this.labelPressureValue.Text = airPressure.ToString() + " hPa";
                    this.pictureBoxPressureLED.Image = Properties.Resources.LEDred;
                }

                this.UpdateAirCushion();

                // Passing true puts the recording controls into the idle state: start is enabled
                // and stop is disabled.
                this.EnableRecordingControls(true);

                // inits comboboxes for setting sample frequency
                var rates = this.roboControl.GetListOfAvailableSampleRates();
                // The same rate list fills both the recording combo box and the protocol combo
                // box.
                foreach (var rate in rates)
                {
                    this.comboBoxSampleFrequencyRecording.Items.Add(rate);
                    this.comboBoxSampleFrequencyProtocol.Items.Add(rate);
                }

                // SelectedItem matches by value, so these defaults only land on an entry if the
                // device reported equal rates.
                this.comboBoxSampleFrequencyRecording.SelectedItem = 20;
                this.comboBoxSampleFrequencyProtocol.SelectedItem = 2000;
            }

            // Both tab initialisers run whether or not a device is connected.
            this.InitMeasurementTab();
            this.InitLiquidHandlingTab();

            // update all when form is loaded:
            {
                try
                {
                    // ImageIndex 1 shows the on state and 0 shows the off state, as for the pump
                    // and valve buttons below.
                    bool lightOn = this.roboControl.GetAxisLight();
                    if (lightOn)
                    {
                        this.buttonAxisLight.ImageIndex = 1;
                    }
                    else
                    {
                        this.buttonAxisLight.ImageIndex = 0;
                    }

                    this.checkBoxAutoCXCompensation.Checked = this.roboControl.GetAmplifierAutoCrossTalkCompensation();
                    this.checkBoxCCGenerator.Checked = this.roboControl.GetCapacitanceGenerator();
                    // If any query here throws, the catch below swallows it, and the controls from
                    // that point on keep their designer values.
                    this.nudCXCoefficient.Value = (decimal) this.roboControl.GetAmplifierCrossTalkCompensationOffset();
                }
                catch (RoboCtl.ExcRoboControl)
                {
                }

                // set flag at end of initialization
                this.formLoaded = true;
            }
        }

        /// <summary>
        /// sets initial values for all controls of the measurement tab
        /// </summary>
        private void InitMeasurementTab()
        {
            // data display panels
            this.displayRecording.AddChannel(PropAmplifier.CHID_IC);

            // Current is plotted on the left axis, and both voltage channels on Y2; CHID_UC gets
            // its own colour so it can be told apart from CHID_UV.
            this.displayLongTerm.AddChannel(PropAmplifier.CHID_IC);
            this.displayLongTerm.AddChannelY2(PropAmplifier.CHID_UV);
            this.displayLongTerm.AddChannelY2(PropAmplifier.CHID_UC, Color.Chartreuse);

            this.displayRecording.DisplayMode = Robo2DataDisplay.PanelIOCMode.enDisplayMode.ShowManual;

            // The radio button and the disabled voltage-clamp button match the current-clamp mode
            // that is set on the hardware just below.
            this.radioButtonCurrent.Checked = true;
            this.buttonSetVoltageClamp.Enabled = false;

            // set current clamp for safety
            this.roboControl.SetHoldingCurrent(0);
            this.roboControl.SetCurrentClamp();

            this.buttonManualModeRecord.Image = Properties.Resources.Record_gray;

            this.buttonVoltageStepRecord.Image = Properties.Resources.Record_gray;
            // The step-protocol record button starts hidden with a grey image.
            this.buttonVoltageStepRecord.Visible = false;

            if (Program.PowerUser)
            {
                this.checkBoxCCGenerator.Visible = true;
            }
            else
            {
                this.checkBoxCCGenerator.Visible = false;
            }

            // enable/disable controls depending on state of Recorder plate:
            // -> The plate is loaded immediately on preset load (or new): changed by GUI! 
            this.EnablePlateDependentControls(this.IsPlateLoaded());
        }

        /// <summary>
        /// liquid handling settings
        /// </summary>
        private void InitLiquidHandlingTab()
        {
            this.InitGilsonPanel();
            this.InitRoboFlowPanel();
        }

        /// <summary>
        /// sets the panel for the RoboFlow pumps and valves
        /// </summary>
        private void InitRoboFlowPanel()
        {
            // init selection values:
            for (int i = 1; i <= ValveCompoundConfiguration.MaximalCountOfValves; i++)
            {
                this.comboBoxCleanValvesFirst.Items.Add(i);
                this.comboBoxCleanValvesLast.Items.Add(i);
            }

            // The defaults select the full range: index 0 is valve 1, and index
            // MaximalCountOfValves - 1 is the last valve.
            this.comboBoxCleanValvesFirst.SelectedIndex = 0;
            this.comboBoxCleanValvesLast.SelectedIndex = ValveCompoundConfiguration.MaximalCountOfValves - 1;

            // Cleaning durations; the default at index 0 is the shortest entry, 2.
            this.comboBoxCleanValvesTime.Items.Add(2);
            this.comboBoxCleanValvesTime.Items.Add(5);
            this.comboBoxCleanValvesTime.Items.Add(10);
            this.comboBoxCleanValvesTime.Items.Add(20);
            this.comboBoxCleanValvesTime.Items.Add(30);
            this.comboBoxCleanValvesTime.Items.Add(60);
            this.comboBoxCleanValvesTime.Items.Add(120);
            this.comboBoxCleanValvesTime.Items.Add(180);
            this.comboBoxCleanValvesTime.Items.Add(300);
            this.comboBoxCleanValvesTime.Items.Add(600);

            this.comboBoxCleanValvesTime.SelectedIndex = 0;

            // Value is set before Maximum, so the controller default must already fit within the
            // Maximum the control has at that moment, or NumericUpDown throws.
            this.nudRoboflowValvePumpSpeed.Value = this.roboControl.FluidControl.GetDefaultValvePumpSpeed();
            this.nudRoboflowValvePumpSpeed.Maximum = this.roboControl.FluidControl.GetMaxValvePumpSpeed();

            this.nudRoboflowWastePumpSpeed.Value = this.roboControl.FluidControl.GetDefaultWastePumpSpeed();
            this.nudRoboflowWastePumpSpeed.Maximum = this.roboControl.FluidControl.GetMaxWastePumpSpeed();

            // The manual pump-speed controls take the same defaults and limits as the two controls
            // above.
            this.nudRoboflowMValvePumpSpeed.Value = this.roboControl.FluidControl.GetDefaultValvePumpSpeed();
            this.nudRoboflowMValvePumpSpeed.Maximum = this.roboControl.FluidControl.GetMaxValvePumpSpeed();

            this.nudRoboflowMWastePumpSpeed.Value = this.roboControl.FluidControl.GetDefaultWastePumpSpeed();
            this.nudRoboflowMWastePumpSpeed.Maximum = this.roboControl.FluidControl.GetMaxWastePumpSpeed();

            try
            {
                // Pump state queries talk to the hardware, so they sit inside the try block
                // together with the valve query.
                if (this.roboControl.FluidControl.IsPumpOn(ControlR2.WASTE_PUMP_INDEX))
                {
                    this.buttonRoboFlowWastePump.ImageIndex = 1;
                }
                else
                {
                    this.buttonRoboFlowWastePump.ImageIndex = 0;
                }

                if (this.roboControl.FluidControl.IsPumpOn(ControlR2.VALVE_PUMP_INDEX))
                {
                    this.buttonRoboFlowValvePump.ImageIndex = 1;
                }
                else
                {
                    this.buttonRoboFlowValvePump.ImageIndex = 0;
                }

                // The open valve is 0-based, and -1 means no valve is open (see UpdateValveLEDs).
                // The same state is drawn into both valve containers.
                int valve = this.roboControl.FluidControl.GetOpenValve();
                this.UpdateValveLEDs(valve, this.panelValves);
                this.UpdateValveLEDs(valve, this.groupBoxValves);

                // The error label is hidden only when every query above succeeded.
                this.labelRoboflowError.Visible = false;
            }
            catch (CUsbExceptionNet ex)
            {
                // A USB failure and a controller failure are reported the same way.
                this.DisplayRoboFlowError(ex.Message);
                this.labelRoboflowError.Text = "Roboflow not detected";
            }
            catch (ExcRoboControl ex)
            {
                this.DisplayRoboFlowError(ex.Message);
                this.labelRoboflowError.Text = "Roboflow not detected";
            }
        }

        /// <summary>
        /// sets the panel for backward/forward pumping the Gilson
        /// </summary>
        private void InitGilsonPanel()
        {
            // Without a Gilson configuration, the whole panel is disabled. GilsonPumpOn is cleared
            // in both cases.
            if (this.GilsonConfig != null)
            {
                // The controller gets the rack names before the slot list is built from the same
                // names.
                this.roboControl.Gilson.SetRacks(this.GilsonConfig.GetRackNames());

                System.Collections.Generic.IList<string> rackNames = this.GilsonConfig.GetRackNames();
                for (int i = 0; i < this.GilsonConfig.NumberOfSlots; i++)
                {
                    // Slot labels are 1-based, e.g. "1: " followed by the first rack name.
                    // rackNames must hold at least NumberOfSlots entries.
                    string label = string.Format("{0}: {1}", i + 1, rackNames[i]);
                    this.comboBoxGilsonSlot.Items.Add(label);
                }

                // GetFirstValidSlot gives a 1-based slot number or -1. For slot 3, SelectedIndex
                // becomes 2 and the tubes come from GilsonConfig[3].
                int tmp = this.GilsonConfig.GetFirstValidSlot();
                if (tmp != -1)
                {
                    this.comboBoxGilsonSlot.SelectedIndex = tmp - 1;

                    // The slot's change handler has listed the tubes already; listed once here.
                    this.comboBoxGilsonTube.Items.Clear();
                    // Tubes are listed 1 to NumberOfTubes, and the first tube is selected.
                    for (int i = 0; i < this.GilsonConfig[tmp].NumberOfTubes; i++)
                    {
                        this.comboBoxGilsonTube.Items.Add(i + 1);
                    }

                    this.comboBoxGilsonTube.SelectedIndex = 0;
                }
                else
                {
                    // With no valid slot, the first slot is selected and the tube list is not
                    // rebuilt here.
                    this.comboBoxGilsonSlot.SelectedIndex = 0;
                }

                // One port entry, 1-based, is added for each entry in TPorts.
                for (int i = 0; i < this.roboControl.Gilson.GilsonConfig.TPorts.Length; i++)
                {
                    this.comboBoxGilsonPort.Items.Add(i + 1);
                }

                this.comboBoxGilsonPort.SelectedIndex = 0;

                // Solenoid valves 0 and 1 map to buttons 1 and 2, using index 1 for on and 0 for
                // off.
                if (this.roboControl.Gilson.IsSolenoidValveOn(0) == false)
                {
                    this.buttonGilsonSolenoidValve1.ImageIndex = 0;
                }
                else
                {
                    this.buttonGilsonSolenoidValve1.ImageIndex = 1;
                }
                if (this.roboControl.Gilson.IsSolenoidValveOn(1) == false)
                {
                    this.buttonGilsonSolenoidValve2.ImageIndex = 0;
                }
                else
                {
                    this.buttonGilsonSolenoidValve2.ImageIndex = 1;
                }

                this.radioButtonGilsonPumpForward.Checked = true;
                // Maximum is set before Value, so the half value always fits; for a maximum of
                // 100, the speed starts at 50.
                this.nudGilsonPumpSpeed.Maximum = this.roboControl.Gilson.GilsonConfig.MaxPumpSpeed;
                this.nudGilsonPumpSpeed.Value = this.roboControl.Gilson.GilsonConfig.MaxPumpSpeed / 2;

                this.labelGilsonError.Visible = false;
            }
            else
            {
                this.panelGilson.Enabled = false;
                this.labelGilsonError.Text = "No Gilson liquid configuration loaded";
            }
            this.GilsonPumpOn = false;
        }
        #endregion

        #region helper

        /// <summary>
        /// sets new status for selected valve
        /// </summary>
        /// <param name="openValve"></param>
        /// <param name="container"></param>
        private void UpdateValveLEDs(int openValve, System.Windows.Forms.Control container)
        {
            // Only buttons whose Text parses as an integer count as valve LEDs. The foreach casts
            // every child of the container to Button, so the container must hold nothing but
            // Buttons.
            if (openValve == -1)
            {
                // set all LED's off
                for (int idx = 0; idx < this.roboControl.FluidControl.GetNumberOfValves(); idx++)
                {
                    foreach (Button button in container.Controls)
                    {
                        int pos;
                        bool parsed = int.TryParse(button.Text, out pos);
                        if (parsed)
                        {
                            button.ImageIndex = 0;
                        }
                    }
                }
                // With no open valve, every LED is switched off and the method returns early.
                return;
            }
            // set new status: all LED's off, one on
            for (int idx = 0; idx < this.roboControl.FluidControl.GetNumberOfValves(); idx++)
            {
                foreach (Button button in container.Controls)
                {
                    int pos;
                    bool parsed = int.TryParse(button.Text, out pos);
                    if (parsed)
                    {
                        // Labels are 1-based and openValve is 0-based. For openValve 2, the button
                        // labelled "3" turns on and all others turn off.
                        pos--;
                        if (pos == openValve)
                        {
                            button.ImageIndex = 1;
                        }
                        else
                        {
                            button.ImageIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// plate from Recorder loaded?
        /// </summary>
        /// <returns></returns>
        private bool IsPlateLoaded()
        {
            // Compares with the empty string, the value that means no plate file was given.
            return this.currentPlateFileName != string.Empty;
        }

        /// <summary>
        /// Runs on the controller's thread for each raw-data segment, then re-enters itself on the
        /// UI thread.
        /// </summary>
        private void roboControl_EvtNewData(object sender, RawDataEventArgs e)
        {
            // While acquisition is marked stopped, segments are dropped before any marshalling
            // happens.
            if (this.isDataAcquisitionStopped == true)
            {
                return;
            }

            // put into GUI thread!
            if (this.InvokeRequired)
            {
                System.Action<object, RawDataEventArgs> method = roboControl_EvtNewData;
                // Invoke is synchronous, so the caller's thread waits until the UI thread has
                // handled the segment.
                this.Invoke(method, new object[] { sender, e });
                return;
            }

            if (this.EvtNewData != null)
            {
                // Data is forwarded for storage only while the controller reports a running
                // recording and one of the two recording modes below is active.
                if (this.roboControl.RecordingStarted == true)
                {
                    // started by us
                    if (this.ltDataAcquisitionRunning == true && this.ltRecordingOn == true)
                    {
                        // send to storage, i.e. our recorder
                        this.EvtNewData.Invoke(this, new RecDataEventArgs(
                            this.scriptControl.GetCurrentWellID(), this.scriptControl.CurrentRecordingID, e, true));
                    }
                    else if (this.voltageStepProtocolRunning == true && this.buttonVoltageStepRecord.Checked == true)
                    {
                        this.EvtNewData.Invoke(this, new RecDataEventArgs(this.wellID, this.recordingID, e, true));
                    }
                }
            }

            if (this.voltageStepProtocolRunning == true)
            {
                // During a step protocol, only the CHID_IC channel is drawn, on the recording
                // panel, and all other channels are ignored for display.
                if (e.ChID == PropAmplifier.CHID_IC)
                {
                    this.displayRecording.AddRawDataSegment(e.ChID, this.scriptControl.GetCurrentWellID(), e.RecordingID, e.TimeStampRecording, e.Data, (long)e.PropChannel.Tick);
                }
            }
            else
            {
                // Outside a protocol, every channel goes to the long-term panel, and the last
                // sample of each voltage segment is kept for later reads.
                this.displayLongTerm.AddRawDataSegment(e.ChID, e.TimeStampRecording, e.Data, (long)e.PropChannel.Tick);

                if (e.ChID == PropAmplifier.CHID_UV)
                {
                    this.latestValue_UV = e.Data[e.Data.Length - 1];
                }
                else if (e.ChID == PropAmplifier.CHID_UC)
                {
                    this.latestValue_UC = e.Data[e.Data.Length - 1];
                }
            }
        }

        /// <summary>
        /// shows possible plate settings based on the loaded plate
        /// </summary>
        private void SetConfigInfo()
        {
            // Called from the constructor, after currentPlateFileName has been set.
            this.labelPlateID.Text = "Plate: " + this.plateSettings.Config.Plate;
            if (this.IsPlateLoaded() == false)
            {
                this.labelPlateID.Text += " (not loaded)";
            }

            this.comboBoxCarrierMoveToWell.Items.Clear();
            // Both well lists take the plate's well names. Setting SelectedIndex to 0 requires at
            // least one name, or the combo box throws.
            this.comboBoxCarrierMoveToWell.Items.AddRange(this.plateSettings.Config.GetWellNames().ToArray());
            this.comboBoxCarrierMoveToWell.SelectedIndex = 0;

            this.comboBoxGoToWell.Items.Clear();
            this.comboBoxGoToWell.Items.AddRange(this.plateSettings.Config.GetWellNames().ToArray());
            this.comboBoxGoToWell.SelectedIndex = 0;
        }

        /// <summary>
        /// Well navigation, liquid and oocyte actions and both record buttons all require a loaded
        /// plate.
        /// </summary>
        private void EnablePlateDependentControls(bool enable)
        {
            this.buttonGoToWell.Enabled = enable;
            this.buttonLiquid.Enabled = enable;
            this.buttonOocyte.Enabled = enable;
            this.buttonManualModeRecord.Enabled = enable;
            this.buttonVoltageStepRecord.Enabled = enable;
        }

        /// <summary>
        /// Controls that need a connected device; Load disables them when none is connected.
        /// </summary>
        private void EnableDeviceDependentControls(bool enable)
        {
            this.groupBoxGlobal.Enabled = enable;
            this.groupBoxPlateCarrier.Enabled = enable;
            this.groupBoxAirPressure.Enabled = enable;
            this.groupBoxInjectorMount.Enabled = enable;
        }

        /// <summary>
        /// on or off
        /// </summary>
        /// <param name="enable"></param>
        private void EnableRecordingControls(bool enable)
        {
            // Start and stop are always opposite. DC offset follows stop, while the step-protocol
            // buttons and sample-rate choice follow start.
            this.buttonManualModeStart.Enabled = enable;
            this.buttonManualModeStop.Enabled = !enable;

            this.buttonDCOffset.Enabled = !enable;
            this.buttonApplyVoltageStepProtocol.Enabled = enable;
            this.buttonCancelVoltageStepProtocol.Enabled = enable;

            this.comboBoxSampleFrequencyRecording.Enabled = enable;
        }
        #endregion

        #region debug

        /// <summary>
        /// The body is empty, so the calls below only build their message strings.
        /// </summary>
        private void DebugWriteSingleStepMovement(string msg)
        {
        }

        #endregion

        #region single step moving

        /// <summary>
        /// processes the onPress of directional keys to move one increment if pressed shortly
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Arrow keys and PageUp/PageDown are consumed here, returning true, so they move the
            // hardware instead of shifting focus between controls.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    {
                        // Carrier moves need the air cushion on. A held key (pressedMoveKey not
                        // None) blocks a new start, so auto-repeat does not restart the move.
                        if (this.roboControl.PlateCarrier.IsAirCushionOn() &&
                            (int)this.pressedMoveKey == 0)
                        {
                            this.DebugWriteSingleStepMovement("Dlg ProcessDialogKey:  " + keyData.ToString());
                            // Fast speed starts a continuous move that runs until release, while
                            // slow speed goes to the step handler.
                            if (this.roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting == PropRobo.enSpeedSetting.Fast)
                            {
                                this.HandleMoveCommand(keyData, true);
                            }
                            else
                            {
                                this.HandleStepCommand(keyData, true);
                            }
                        }

                        return true;
                    }
                case Keys.PageDown:
                case Keys.PageUp:
                    {
                        // The Z axis needs no air cushion, only that no other move key is held.
                        if ((int)this.pressedMoveKey == 0)
                        {
                            this.DebugWriteSingleStepMovement("Dlg ProcessDialogKey:  " + keyData.ToString());
                            if (this.roboControl.ZAxis.PropZAxis.SpeedSetting == PropRobo.enSpeedSetting.Fast)
                            {
                                this.HandleMoveCommand(keyData, true);
                            }
                            else
                            {
                                this.HandleStepCommand(keyData, true);
                            }
                        }

                        return true;
                    }
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// detects whether a key is released
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Any key release ends the current move, because HandleKeyOrMouseUp uses the stored
            // key rather than e.KeyCode.
            if ((int)this.pressedMoveKey != 0)
            {
                this.DebugWriteSingleStepMovement("Dlg OnKeyUp:  " + e.KeyCode.ToString());
                this.HandleKeyOrMouseUp();

                base.OnKeyUp(e);
            }
        }

        /// <summary>
        /// handle key/mouse up (of pressed buttons) 
        /// </summary>
        private void HandleKeyOrMouseUp()
        {
            // Dispatches the release by axis. With pressedMoveKey set to None, no branch matches
            // and nothing happens.
            if (this.pressedMoveKey == Keys.Left ||
                this.pressedMoveKey == Keys.Right ||
                this.pressedMoveKey == Keys.Up ||
                this.pressedMoveKey == Keys.Down)
            {
                // The speed setting is read again on release, so the handler used to stop the move
                // matches the one used to start it, as long as the setting has not changed in
                // between.
                if (this.roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting == PropRobo.enSpeedSetting.Fast)
                {
                    this.HandleMoveCommand(this.pressedMoveKey, false);
                }
                else
                {
                    this.HandleStepCommand(this.pressedMoveKey, false);
                }
            }
            else if (this.pressedMoveKey == Keys.PageDown ||
                this.pressedMoveKey == Keys.PageUp)
            {
                if (this.roboControl.ZAxis.PropZAxis.SpeedSetting == PropRobo.enSpeedSetting.Fast)
                {
                    this.HandleMoveCommand(this.pressedMoveKey, false);
                }
                else
                {
                    this.HandleStepCommand(this.pressedMoveKey, false);
                }
            }
        }

        /// <summary>
        /// Starts a continuous move on press and stops it on release, mirroring the direction in
        /// the matching checkbox.
        /// </summary>
        private void HandleMoveCommand(Keys keyData, bool pressed)
        {
            // While the single-step timer runs, both press and release are ignored.
            if (this.StepTimer.Enabled == true)
            {
                return;
            }
            // A second press while a move is running is ignored, so only one continuous move
            // exists at a time.
            if (pressed == true && this.MovementPosTimer.Enabled == true)
            {
                return;
            }

            // The position timer runs exactly as long as a key is held, and pressedMoveKey records
            // which key it is, or None after release.
            this.MovementPosTimer.Enabled = pressed;

            if (pressed == true)
            {
                this.pressedMoveKey = keyData;
            }
            else
            {
                this.pressedMoveKey = Keys.None;
            }

            if (pressed == true)
            {
                if (keyData == Keys.Left)
                {
                    this.checkBoxCarrierMoveLeft.Checked = pressed;
                    // The carrier moves are asynchronous, so this returns at once; Left and Right
                    // map to the same-named moves, Up to back and Down to forth.
                    this.roboControl.PlateCarrier.MoveAsyncLeft();
                }
                else if (keyData == Keys.Right)
                {
                    this.checkBoxCarrierMoveRight.Checked = pressed;
                    this.roboControl.PlateCarrier.MoveAsyncRight();
                }
                else if (keyData == Keys.Up)
                {
                    this.checkBoxCarrierMoveBack.Checked = pressed;
                    this.roboControl.PlateCarrier.MoveAsyncBack();
                }
                else if (keyData == Keys.Down)
                {
                    this.checkBoxCarrierMoveForth.Checked = pressed;
                    this.roboControl.PlateCarrier.MoveAsyncForth();
                }
                else if (keyData == Keys.PageDown)
                {
                    this.checkBoxZAxisMoveDown.Checked = pressed;
                    this.roboControl.ZAxis.MoveAsyncDown();
                }
                else if (keyData == Keys.PageUp)
                {
                    this.checkBoxZAxisMoveUp.Checked = pressed;
                    this.roboControl.ZAxis.MoveAsyncUp();
                }
            }
            else
            {
                if (keyData == Keys.Left)
                {
                    this.checkBoxCarrierMoveLeft.Checked = pressed;
                    // Every carrier direction stops through the same StopAsyncMove call, and each
                    // Z direction through the Z axis equivalent.
                    this.roboControl.PlateCarrier.StopAsyncMove();
                }
                else if (keyData == Keys.Right)
                {
                    this.checkBoxCarrierMoveRight.Checked = pressed;
                    this.roboControl.PlateCarrier.StopAsyncMove();
                }
                else if (keyData == Keys.Up)
                {
                    this.checkBoxCarrierMoveBack.Checked = pressed;
                    this.roboControl.PlateCarrier.StopAsyncMove();
                }
                else if (keyData == Keys.Down)
                {
                    this.checkBoxCarrierMoveForth.Checked = pressed;
                    this.roboControl.PlateCarrier.StopAsyncMove();
                }
                else if (keyData == Keys.PageDown)
                {
                    this.checkBoxZAxisMoveDown.Checked = pressed;
                    this.roboControl.ZAxis.StopAsyncMove();
                }
                else if (keyData == Keys.PageUp)
                {
                    this.checkBoxZAxisMoveUp.Checked = pressed;
                    this.roboControl.ZAxis.StopAsyncMove();
                }
                // After a stop, both carrier and Z positions are refreshed, whichever axis moved.
                this.UpdateXY();
                this.UpdateZ();
            }
        }
        #endregion
    }
}
