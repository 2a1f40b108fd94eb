/*
 * Wraps the Roboocyte2 hardware behind one object. The constructor reads a hardware INI and a user
 * INI, then builds the plate carrier, Z axis, fluid control, Gilson and amplifier modules over the
 * shared USB device. It also subscribes to the amplifier device's events and re-raises them
 * through this class's own events. Most public methods forward to one module. Movement and
 * recording methods first ask the RuntimeCheck object to assert preconditions, such as recording
 * being off or a well being known, and then update its state so later calls can be checked against
 * it. RecordingStarted and CurrentWellIndex are the shared state these methods keep, and every
 * other member depends on the modules the constructor creates.
 */
using Branelor.Usb;
using Nini.Config;
using RoboPropDll;
using RoboTools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Linq;


namespace RoboCtl
{
    /// <summary>
    /// Class to control the RoboOcyte hardware
    /// </summary>
    ///
    public class ControlR2 : Control, IRoboScriptAPI
    {
        #region constants

        public static int MAX_RECORDING_SAMPLE_RATE = 20000;

        #endregion constants


        #region fields

        public static int WASTE_PUMP_INDEX = 0;
        public static int VALVE_PUMP_INDEX = 1;

        /// <summary>
        /// Backing delegates for the public events below. The add and remove accessors only ever
        /// swap in a whole new delegate, and the private forwarders read them, so a handler list is
        /// never changed in place.
        /// </summary>
        private DataEventHandler dataEventHandler;
        private EventHandler<AmpErrorEventArgs> ampErrorEventHandler;
        private AmpRecordingEventHandler rtRecordingStartedHandler;
        private AmpRecordingEventHandler rtRecordingFinishedHandler;
        private RtTableEventHandler rtTableEventHandler;
        private EventHandler<DispatchQueueFinishedEventArgs> evtDispatchQueueFinishedControl;

        /// <summary>
        /// Set to true by StartRecording, StartManualRecording, StartRtRecording and
        /// StartManualRtRecording. It is cleared by the stop methods, by CancelRtRecording and when
        /// the amplifier reports the RT table finished. StartLongTerm and StartIVProtocol leave it
        /// untouched. It is volatile so a read on another thread sees the latest write without a
        /// lock.
        /// </summary>
        public volatile bool RecordingStarted;

        /// <summary>
        /// Kept so ReadUserIniFile can re-read the same user INI after construction.
        /// </summary>
        private string userIniFileName;
        /// <summary>
        /// Filled once by the constructor from the main config file; later reads go through
        /// HwConfig's getters.
        /// </summary>
        private HwConfig config = new HwConfig();
        /// <summary>
        /// Read from the user INI key Amplifier/CXOffset, or 9000 when the key is missing. It is
        /// cast to ushort in ConnectActions, so in an unchecked context a value outside 0..65535
        /// wraps; for example, -1 becomes 65535.
        /// </summary>
        private int CxOffset;

        #endregion fields


        #region hw config

        /// <summary>
        /// Holds the hardware settings from the main config file. Its setters are private, so only
        /// ReadConfigFile can change the values after construction.
        /// </summary>
        public class HwConfig
        {
            public Position ChangePlatePos { get; private set; }

            public bool ExhibitionMode { get; private set; }
            public bool UsbSimulation { get; private set; }
            public bool UsbLoggingEnabled { get; private set; }

            /// <summary>
            /// Creates ChangePlatePos up front because ReadConfigFile writes into its X and Y
            /// rather than replacing the object.
            /// </summary>
            public HwConfig()
            {
                this.ChangePlatePos = new Position();
            }

            /// <summary>
            /// Defaults when a key is missing: change-plate position (0, 0), exhibition mode off,
            /// USB simulation off and USB logging on. The General section supplies the position and
            /// mode; the Driver section supplies the two USB flags.
            /// </summary>
            public void ReadConfigFile(IniConfigSource cfg)
            {
                this.ChangePlatePos.X = cfg.Configs["General"].GetInt("ChangePlatePosX", 0);
                this.ChangePlatePos.Y = cfg.Configs["General"].GetInt("ChangePlatePosY", 0);
                this.ExhibitionMode = cfg.Configs["General"].GetBoolean("ExhibitionMode", false);
                this.UsbSimulation = cfg.Configs["Driver"].GetBoolean("USBSimulation", false);
                this.UsbLoggingEnabled = cfg.Configs["Driver"].GetBoolean("UsbLoggingEnabled", true);
            }
        }

        #endregion


        #region enums,constants and constant classes

        /// <summary>
        /// The numeric values are passed as-is to SetScreen, so the gap between 1 and 16 is
        /// deliberate in the sense that the cast sends exactly these numbers.
        /// </summary>
        public enum RoboDisplayMode
        {
            WelcomeScreen = 0,
            GenericScreen = 1,
            MeasurementOnline = 16,
        }


        /// <summary>
        /// Slot numbers for SetDisplayText. SetRoboDisplayAllInvalid iterates every member, so
        /// adding a member also adds a slot that gets reset.
        /// </summary>
        private enum RoboDisplayDataIndex
        {
            ActualWell = 0,
            ResistanceU = 1,
            ResistanceI = 2,
            VoltageOffsetU = 3,
            VoltageOffsetI = 4,
            MembranePotential = 5,
            HoldingMode = 6,
            HoldingValue = 7,
            ActualVoltage = 8,
            ActualCurrent = 9
        }

        /// <summary>
        /// Short strings written into the HoldingMode display slot; they only label the display and
        /// do not switch the amplifier.
        /// </summary>
        public sealed class HoldingMode
        {
            public const string VoltageClamp = "V";
            public const string CurrentClamp = "C";
        };


        #endregion enums,constants and constant classes


        #region event declaration

        /// <summary>
        /// This event which will occur when data is transferred from BRANELOR-device to port
        /// </summary>
        public event DataEventHandler EvtNewData
        {
            // Lock-free add: read the current list, combine the new handler into a fresh delegate,
            // and install it with CompareExchange only if the field still holds what was read. If
            // another thread swapped it in between, CompareExchange returns that newer list, the
            // loop retries with it, and neither addition is lost.
            add
            {
                DataEventHandler originalHandler;
                DataEventHandler assumedHandler = dataEventHandler;
                do
                {
                    originalHandler = assumedHandler;
                    DataEventHandler newHandler = (DataEventHandler)Delegate.Combine(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref dataEventHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
            // Same compare-and-swap loop using Delegate.Remove. Removing a handler that is not
            // subscribed leaves the list unchanged, and removing the last one leaves the field
            // null, which the forwarders treat as "no subscribers".
            remove
            {
                DataEventHandler originalHandler;
                DataEventHandler assumedHandler = this.dataEventHandler;
                do
                {
                    originalHandler = assumedHandler;
                    DataEventHandler newHandler = (DataEventHandler)Delegate.Remove(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref this.dataEventHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
        }

        /// <summary>
        /// This event which will occur if the Amplifier device has detected an error
        /// </summary>
        public event EventHandler<AmpErrorEventArgs> EvtAmpError
        {
            // Same compare-and-swap add as EvtNewData, applied to ampErrorEventHandler.
            add
            {
                EventHandler<AmpErrorEventArgs> originalHandler;
                EventHandler<AmpErrorEventArgs> assumedHandler = ampErrorEventHandler;
                do
                {
                    originalHandler = assumedHandler;
                    EventHandler<AmpErrorEventArgs> newHandler = (EventHandler<AmpErrorEventArgs>)Delegate.Combine(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref ampErrorEventHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
            // Same compare-and-swap remove, applied to ampErrorEventHandler.
            remove
            {
                EventHandler<AmpErrorEventArgs> originalHandler;
                EventHandler<AmpErrorEventArgs> assumedHandler = this.ampErrorEventHandler;
                do
                {
                    originalHandler = assumedHandler;
                    EventHandler<AmpErrorEventArgs> newHandler = (EventHandler<AmpErrorEventArgs>)Delegate.Remove(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref this.ampErrorEventHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
        }

        /// <summary>
        /// This event which will occur if the recording of RT data begins
        /// </summary>
        public event AmpRecordingEventHandler EvtRtRecordingStarted
        {
            // Same compare-and-swap add, applied to rtRecordingStartedHandler.
            add
            {
                AmpRecordingEventHandler originalHandler;
                AmpRecordingEventHandler assumedHandler = rtRecordingStartedHandler;
                do
                {
                    originalHandler = assumedHandler;
                    AmpRecordingEventHandler newHandler = (AmpRecordingEventHandler)Delegate.Combine(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref rtRecordingStartedHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
            // Same compare-and-swap remove, applied to rtRecordingStartedHandler.
            remove
            {
                AmpRecordingEventHandler originalHandler;
                AmpRecordingEventHandler assumedHandler = this.rtRecordingStartedHandler;
                do
                {
                    originalHandler = assumedHandler;
                    AmpRecordingEventHandler newHandler = (AmpRecordingEventHandler)Delegate.Remove(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref this.rtRecordingStartedHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
        }

        /// <summary>
        /// This event which will occur if the RT table has finished.
        /// </summary>
        public event AmpRecordingEventHandler EvtRtRecordingFinished
        {
            // Same compare-and-swap add, applied to rtRecordingFinishedHandler.
            add
            {
                AmpRecordingEventHandler originalHandler;
                AmpRecordingEventHandler assumedHandler = rtRecordingFinishedHandler;
                do
                {
                    originalHandler = assumedHandler;
                    AmpRecordingEventHandler newHandler = (AmpRecordingEventHandler)Delegate.Combine(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref rtRecordingFinishedHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
            // Same compare-and-swap remove, applied to rtRecordingFinishedHandler.
            remove
            {
                AmpRecordingEventHandler originalHandler;
                AmpRecordingEventHandler assumedHandler = this.rtRecordingFinishedHandler;
                do
                {
                    originalHandler = assumedHandler;
                    AmpRecordingEventHandler newHandler = (AmpRecordingEventHandler)Delegate.Remove(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref this.rtRecordingFinishedHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
        }


        /// <summary>
        /// This event which will occur if 
        /// the host wants to receive the
        /// RT Table.
        /// This may cause the RT table to
        /// be changed.
        /// </summary>
        public event RtTableEventHandler EvtRtTableFinished
        {
            // Same compare-and-swap add, applied to rtTableEventHandler.
            add
            {
                RtTableEventHandler originalHandler;
                RtTableEventHandler assumedHandler = rtTableEventHandler;
                do
                {
                    originalHandler = assumedHandler;
                    RtTableEventHandler newHandler = (RtTableEventHandler)Delegate.Combine(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref rtTableEventHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
            // Same compare-and-swap remove, applied to rtTableEventHandler.
            remove
            {
                RtTableEventHandler originalHandler;
                RtTableEventHandler assumedHandler = this.rtTableEventHandler;
                do
                {
                    originalHandler = assumedHandler;
                    RtTableEventHandler newHandler = (RtTableEventHandler)Delegate.Remove(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref this.rtTableEventHandler, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
        }



        /// <summary>
        /// Raised by Amplifier_EvtDispatchQueueFinishedAmp with the amplifier's original sender and
        /// arguments.
        /// </summary>
        public event EventHandler<DispatchQueueFinishedEventArgs> EvtDispatchQueueFinishedControl
        {
            // Same compare-and-swap add, applied to evtDispatchQueueFinishedControl.
            add
            {
                EventHandler<DispatchQueueFinishedEventArgs> originalHandler;
                EventHandler<DispatchQueueFinishedEventArgs> assumedHandler = evtDispatchQueueFinishedControl;
                do
                {
                    originalHandler = assumedHandler;
                    EventHandler<DispatchQueueFinishedEventArgs> newHandler = (EventHandler<DispatchQueueFinishedEventArgs>)Delegate.Combine(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref evtDispatchQueueFinishedControl, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
            // Same compare-and-swap remove, applied to evtDispatchQueueFinishedControl.
            remove
            {
                EventHandler<DispatchQueueFinishedEventArgs> originalHandler;
                EventHandler<DispatchQueueFinishedEventArgs> assumedHandler = this.evtDispatchQueueFinishedControl;
                do
                {
                    originalHandler = assumedHandler;
                    EventHandler<DispatchQueueFinishedEventArgs> newHandler = (EventHandler<DispatchQueueFinishedEventArgs>)Delegate.Remove(originalHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref this.evtDispatchQueueFinishedControl, newHandler, originalHandler);
                } while (assumedHandler != originalHandler);
            }
        }



        #endregion event declaration


        #region hw setting functions

        /// <summary>
        /// Re-reads the user INI from the path stored at construction and applies it to the Z axis
        /// only. CxOffset is not refreshed here, so a changed CXOffset value reaches the amplifier
        /// only through a newly constructed ControlR2.
        /// </summary>
        public void ReadUserIniFile()
        {
            IniConfigSource cfg = new IniConfigSource(userIniFileName);
            ZAxis.ReadUserIniFile(cfg);
        }

        /// <summary>
        /// Every display method reaches the device through a cast of deviceUSB.Port to
        /// CRoboocyte2DeviceNet. The cast throws InvalidCastException if the port object is of
        /// another type. This method switches the screen and then pushes the change with
        /// UpdateDisplay.
        /// </summary>
        public void SetRoboDisplayMode(RoboDisplayMode modus)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            roboDacq.SetScreen((int)modus);
            roboDacq.UpdateDisplay();
        }

        /// <summary>
        /// Pushes any texts already written to the display. It is needed after
        /// SetRoboDisplayActualWell, which writes its slot without updating.
        /// </summary>
        public void RefreshRoboDisplay()
        {
            ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq().UpdateDisplay();
        }

        /// <summary>
        /// Resets all ten slots in one pass and calls UpdateDisplay once at the end instead of once
        /// per slot.
        /// </summary>
        public void SetRoboDisplayAllInvalid()
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            foreach (RoboDisplayDataIndex index in Enum.GetValues(typeof(RoboDisplayDataIndex)))
            {
                // The holding-mode slot gets the clamp letter "C" rather than "N/A", so after a
                // reset the display reads as current clamp.
                if (index == RoboDisplayDataIndex.HoldingMode)
                    roboDacq.SetDisplayText((int)index, HoldingMode.CurrentClamp);
                else
                    roboDacq.SetDisplayText((int)index, "N/A");
            }
            roboDacq.UpdateDisplay();
        }

        /// <summary>
        /// Writes the slot without calling UpdateDisplay. The new well name appears only after a
        /// later UpdateDisplay, from RefreshRoboDisplay or any setter below.
        /// </summary>
        public void SetRoboDisplayActualWell(string actualWell)
        {
            ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq().SetDisplayText((int)RoboDisplayDataIndex.ActualWell, actualWell);
        }

        /// <summary>
        /// This setter and those below follow one pattern: write one text slot, then refresh the
        /// display so the value shows immediately.
        /// </summary>
        public void SetRoboDisplayResistanceU(string resistanceU)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            roboDacq.SetDisplayText((int)RoboDisplayDataIndex.ResistanceU, resistanceU);
            roboDacq.UpdateDisplay();
        }

        public void SetRoboDisplayResistanceI(string resistanceI)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            roboDacq.SetDisplayText((int)RoboDisplayDataIndex.ResistanceI, resistanceI);
            roboDacq.UpdateDisplay();
        }

        public void SetRoboDisplayVoltageOffsetU(string voltageOffset)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            roboDacq.SetDisplayText((int)RoboDisplayDataIndex.VoltageOffsetU, voltageOffset);
            roboDacq.UpdateDisplay();
        }

        public void SetRoboDisplayVoltageOffsetI(string voltageOffset)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            roboDacq.SetDisplayText((int)RoboDisplayDataIndex.VoltageOffsetI, voltageOffset);
            roboDacq.UpdateDisplay();
        }

        public void SetRoboDisplayMembranePotential(string membranePotential)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq().SetDisplayText((int)RoboDisplayDataIndex.MembranePotential, membranePotential);
            roboDacq.UpdateDisplay();
        }

        /// <summary>
        /// Only relabels the display with "V"; the amplifier mode itself is changed by
        /// SetVoltageClamp.
        /// </summary>
        public void SetRoboDisplayVoltageClamp()
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq().SetDisplayText((int)RoboDisplayDataIndex.HoldingMode, HoldingMode.VoltageClamp);
            roboDacq.UpdateDisplay();
        }

        /// <summary>
        /// Display-only counterpart that writes "C"; the amplifier is switched by SetCurrentClamp.
        /// </summary>
        public void SetRoboDisplayCurrentClamp()
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq().SetDisplayText((int)RoboDisplayDataIndex.HoldingMode, HoldingMode.CurrentClamp);
            roboDacq.UpdateDisplay();
        }

        public void SetRoboDisplayHoldingValue(string value)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq().SetDisplayText((int)RoboDisplayDataIndex.HoldingValue, value);
            roboDacq.UpdateDisplay();
        }

        public void SetRoboDisplayActualVoltage(string voltage)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            roboDacq.SetDisplayText((int)RoboDisplayDataIndex.ActualVoltage, voltage);
            roboDacq.UpdateDisplay();
        }

        public void SetRoboDisplayActualCurrent(string current)
        {
            CRoboDacqNet roboDacq = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboDacq();
            roboDacq.SetDisplayText((int)RoboDisplayDataIndex.ActualCurrent, current);
            roboDacq.UpdateDisplay();
        }

        #endregion hw setting functions


        #region RoboControl constructor

        /// <summary>
        /// The order matters. The main config is read first so the USB simulation and logging flags
        /// are set before any module is built on deviceUSB. The user INI is opened separately for
        /// CXOffset and Z-axis user values. The amplifier events are wired last, so forwarding
        /// works from the moment the constructor returns.
        /// </summary>
        public ControlR2(string configFileName, string configGilsonFileName, string userIniFileName,
                           PropRobo propRobo, PropPlateConfig propPlateConfig, string firmwarePath)
            : base(propRobo, firmwarePath, Control.enDeviceType.Roboocyte2)
        {
            // A single parsed config is shared by HwConfig and every module's ReadConfigFile and
            // constructor.
            var cfg = new IniConfigSource(configFileName);
            config.ReadConfigFile(cfg);

            // Set before the modules are constructed because each module receives this same
            // deviceUSB.
            deviceUSB.Simulation = config.UsbSimulation;
            UsbLogger.Enabled = config.UsbLoggingEnabled;


            // PlateCarrier
            PlateCarrier = new ModulPlateCarrierR2(deviceUSB, propRobo.PlateCarrier);
            PlateCarrier.PlateDefinition = propPlateConfig;
            PlateCarrier.ReadConfigFile(cfg);
            // Z-Axis
            ZAxis = new ModulZAxisR2(deviceUSB, propRobo.ZAxis);
            ZAxis.PlateDefinition = propPlateConfig;

            IniConfigSource userCfg = new IniConfigSource(userIniFileName);
            // A missing Amplifier/CXOffset key gives 9000.
            this.CxOffset = userCfg.Configs["Amplifier"].GetInt("CXOffset", 9000);
            this.userIniFileName = userIniFileName;

            // The Z axis takes the main config first and then the user INI, so user settings are
            // applied after the hardware settings.
            ZAxis.ReadConfigFile(cfg);
            ZAxis.ReadUserIniFile(userCfg);

            // Fluid Control
            if (!config.UsbSimulation)
            {
                // Fluid control gets the fluid device from the Roboocyte2 port and the
                // motor-control bus through a cast to CRoboDeviceNet.
                FluidControl = new ModuleFluidControl(((CRoboocyte2DeviceNet)deviceUSB.Port).GetRoboFluidDevice(), ((CRoboDeviceNet)deviceUSB.Port).BranelorBus_MotorControl, cfg);
                Gilson = new ModuleGilson(cfg, configGilsonFileName, ((CRoboocyte2DeviceNet)deviceUSB.Port).GetGilsonDevice());
            }
            else
            {
                FluidControl = new ModuleFluidControl(null, null, cfg);
                Gilson = new ModuleGilson(cfg, configGilsonFileName, null);
            }

            // Amplifier
            Amplifier = new ModuleAmplifier(deviceUSB, cfg);
            // Each amplifier device event is routed to a private forwarder below, which re-raises
            // it through this class's matching public event.
            Amplifier.device.EvtData += new DataEventHandler(Amplifier_EvtData);
            Amplifier.device.EvtRtRecordingStarted += new AmpRecordingEventHandler(Amplifier_EvtRtRecordingStarted);
            Amplifier.device.EvtRtRecordingFinished += new AmpRecordingEventHandler(Amplifier_EvtRtRecordingFinished);
            Amplifier.device.EvtRtTableFinished += new RtTableEventHandler(Amplifier_EvtRtTableFinished);
            Amplifier.device.EvtAmpError += new EventHandler<AmpErrorEventArgs>(device_EvtAmpError);
            Amplifier.device.EvtDispatchQueueFinishedAmp += new EventHandler<DispatchQueueFinishedEventArgs>(Amplifier_EvtDispatchQueueFinishedAmp);

            // RuntimeCheck
            this.RuntimeCheck = new RuntimeCheck();
        }

        /// <summary>
        /// Re-raises the amplifier's queue-finished event unchanged. If there are no subscribers it
        /// does nothing.
        /// </summary>
        void Amplifier_EvtDispatchQueueFinishedAmp(object sender, DispatchQueueFinishedEventArgs e)
        {
            if (this.evtDispatchQueueFinishedControl != null)
            {
                evtDispatchQueueFinishedControl(sender, e);
            }
        }

        /// <summary>
        /// Base-class hook override that sends the CX offset from the user INI to the amplifier as
        /// a ushort (see CxOffset for the wrap-around).
        /// </summary>
        protected override void ConnectActions()
        {
            Amplifier.device.InitAtConnect((ushort)this.CxOffset);
        }

        #endregion RoboControl constructor


        #region amplifier data

        /// <summary>
        /// Method which get the event from amplifier-device and call the control event.
        /// </summary>
        private void Amplifier_EvtRtRecordingStarted(object sender, AmpRecordingEventArgs e)
        {
            // Passes the amplifier's sender and arguments through unchanged; it does nothing when
            // nobody subscribed.
            if (this.rtRecordingStartedHandler != null)
            {
                rtRecordingStartedHandler(sender, e);
            }
        }

        /// <summary>
        /// Method which get the event from amplifier-device and call the control event.
        /// </summary>
        private void Amplifier_EvtRtRecordingFinished(object sender, AmpRecordingEventArgs e)
        {
            // Same pass-through for the recording-finished event.
            if (this.rtRecordingFinishedHandler != null)
            {
                rtRecordingFinishedHandler(sender, e);
            }
        }


        /// <summary>
        /// Method which get the event from amplifier-device and call the control event.
        /// </summary>
        private void Amplifier_EvtRtTableFinished(object sender, RtTableEventArgs e)
        {
            // Clears the flag before subscribers run, so a handler that reads RecordingStarted
            // already sees false.
            this.RecordingStarted = false;

            if (this.rtTableEventHandler != null)
            {
                rtTableEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Method which get the event from amplifier-device and call the control event.
        /// </summary>
        private void Amplifier_EvtData(object sender, RawDataEventArgs e)
        {
            // Raw data is passed through with the amplifier's own sender.
            if (this.dataEventHandler != null)
            {
                dataEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Method which get the event from amplifier-device and call the control event.
        /// </summary>
        private void device_EvtAmpError(object sender, AmpErrorEventArgs e)
        {
            if (this.ampErrorEventHandler != null)
            {
                // Unlike the other forwarders, this one passes the ControlR2 instance as sender,
                // not the amplifier device.
                ampErrorEventHandler(this, e);
            }
        }

        #endregion amplifier data


        #region amplifier settings

        #region sample rate methods

        /// <summary>
        /// Sets a common sampleRate for all channels
        /// </summary>
        public void SetSampleRate(int sampleRate)
        {
            // The requested rate is normalised once by GetAllowedSampleRate and that same value
            // goes to every channel from 0 to NumAmpChannels - 1. As a result, GetSampleRate
            // afterwards returns the normalised rate, which may differ from the argument.
            int allowedSampleRate = PropAmplifier.GetAllowedSampleRate(sampleRate);

            for (int chID = 0; chID < PropAmplifier.NumAmpChannels; ++chID)
                PropAmplifier.ChannelInfo[chID].SampleRate = allowedSampleRate;
        }

        /// <summary>
        /// Gets a sampleRate if all channels operate on the same
        /// sampleRate. If any of the channels' SampleRates differs, then -1 is returned.
        /// </summary>
        public int GetSampleRate()
        {
            // Channel 0 is the reference. The loop compares every channel, including channel 0
            // itself, against it. For example, rates 1000, 1000 and 2000 return -1, while rates
            // that are all 1000 return 1000.
            int commonSampleRate = PropAmplifier.ChannelInfo[0].SampleRate;

            for (int chID = 0; chID < PropAmplifier.NumAmpChannels; ++chID)
                if (PropAmplifier.ChannelInfo[chID].SampleRate != commonSampleRate)
                    return -1;

            return commonSampleRate;
        }

        private void SetSampleRate(int chID, int sampleRate)
        {
            int allowedSampleRate = PropAmplifier.GetAllowedSampleRate(sampleRate);

            PropAmplifier.ChannelInfo[chID].SampleRate = allowedSampleRate;
        }

        /// <summary>
        /// The index is not range-checked here; an out-of-range chID fails in ChannelInfo's own
        /// indexer.
        /// </summary>
        public int GetSampleRate(int chID)
        {
            return PropAmplifier.ChannelInfo[chID].SampleRate;
        }

        /// <summary>
        /// The hardware rate is kept separately from the per-channel rates set above.
        /// </summary>
        public int GetHwSampleRate()
        {
            return PropAmplifier.HwSampleRate;
        }

        public List<int> GetListOfAvailableSampleRates()
        {
            // Gives the list the amplifier device reports; SetSampleRate snaps requested rates
            // through PropAmplifier.GetAllowedSampleRate rather than through this list.
            return Amplifier.device.GetListOfAvailableSampleRates();
        }

        #region recordings
        /// <summary>
        /// Starts the recording.
        /// </summary>
        /// <param name="sampleRate"> provides the Sample-rate per channels in Hz</param>
        public void StartRecording(int sampleRate)
        {
            // Requires a known well and neither kind of recording running. RuntimeCheck is marked
            // recording-on before the rate is set and the device started.
            RecordingStarted = true;
            RuntimeCheck.AssureWellKnown();
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            RuntimeCheck.SetRecordingOn();
            SetSampleRate(sampleRate);
            // Both StartRecording and StartManualRecording use the automatic recording type.
            Amplifier.device.StartRecording(enRecordingType.automatic);
        }


        /// <summary>
        /// Stops the recording.
        /// </summary>
        public void StopRecording()
        {
            // Asserts that a recording is on, stops the device, and only then marks RuntimeCheck
            // as off.
            RuntimeCheck.AssureRecordingOn();
            Amplifier.device.StopRecording();
            RuntimeCheck.SetRecordingOff();
            RecordingStarted = false;
        }


        /// <summary>
        /// Skips the assertion, so it can be called when RuntimeCheck thinks nothing is recording.
        /// It marks the state off before stopping the device.
        /// </summary>
        public void StopRecordingNoCheck()
        {
            RuntimeCheck.SetRecordingOff();
            Amplifier.device.StopRecording();
            RecordingStarted = false;
        }

        /// <summary>
        /// Also skips the assertion, but stops the device before marking the state off.
        /// </summary>
        public void StopRecordingOnError()
        {
            Amplifier.device.StopRecording();
            RuntimeCheck.SetRecordingOff();
            RecordingStarted = false;
        }

        /// <summary>
        /// Unlike StartRecording, this does not require a known well and does not touch
        /// RecordingStarted; it tracks long-term recording through RuntimeCheck only.
        /// </summary>
        public void StartLongTerm(int sampleRate)
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            RuntimeCheck.SetLTRecordingOn();
            SetSampleRate(sampleRate);
            Amplifier.device.StartLongTerm();
        }

        /// <summary>
        /// Asserts long-term recording is on and marks it off before telling the device to stop.
        /// </summary>
        public void StopLongTerm()
        {
            RuntimeCheck.AssureLTRecordingOn();
            RuntimeCheck.SetLTRecordingOff();
            Amplifier.device.StopLongTerm();
        }

        /// <summary>
        /// Same as StopLongTerm without the assertion, for use when RuntimeCheck state cannot be
        /// relied on.
        /// </summary>
        public void StopLongTermNoCheck()
        {
            RuntimeCheck.SetLTRecordingOff();
            Amplifier.device.StopLongTerm();
        }

        /// <summary>
        /// Starts the manual recording.
        /// </summary>
        /// <param name="sampleRate">provides the Sample-rate per channel in Hz</param>
        public void StartManualRecording(int sampleRate)
        {
            // Same sequence as StartRecording except that no known well is required.
            RecordingStarted = true;
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            RuntimeCheck.SetRecordingOn();
            SetSampleRate(sampleRate);
            Amplifier.device.StartRecording(enRecordingType.automatic);
        }


        /// <summary>
        /// Stops the manual recording.
        /// </summary>
        public void StopManualRecording()
        {
            RuntimeCheck.AssureRecordingOn();
            // Uses the device's main-thread stop variant, unlike StopRecording.
            Amplifier.device.StopRecordingFromMainThread();
            RuntimeCheck.SetRecordingOff();
            RecordingStarted = false;
        }

        /// <summary>
        /// Starts the IV-Recording protocol.
        /// </summary>
        /// <param name="sampleRate">provides the Sample-rate per channel in Hz</param>
        public void StartIVProtocol(int sampleRate)
        {
            // Runs without any RuntimeCheck assertion and leaves RecordingStarted unchanged.
            SetSampleRate(sampleRate);
            Amplifier.device.StartIVProtocol();
        }

        /// <summary>
        /// RT recordings bypass RuntimeCheck entirely. Only RecordingStarted tracks them, and it is
        /// cleared by CancelRtRecording or by the RT-table-finished event.
        /// </summary>
        public void StartRtRecording(RtTable rtTable, int sampleRate)
        {
            RecordingStarted = true;
            SetSampleRate(sampleRate);
            Amplifier.device.StartRtRecording(rtTable);
        }

        /// <summary>
        /// Same body as StartRtRecording: sets the flag and rate, then starts the RT table.
        /// </summary>
        public void StartManualRtRecording(RtTable rtTable, int sampleRate)
        {
            RecordingStarted = true;
            SetSampleRate(sampleRate);
            Amplifier.device.StartRtRecording(rtTable);
        }

        public void CancelRtRecording()
        {
            // The device is cancelled before the flag is cleared.
            Amplifier.device.CancelRtRecording();
            RecordingStarted = false;
        }

        #endregion recordings

        #endregion sample rate methods


        #region clamp mode methods
        /// <summary>
        /// Starts the calculation DC offset.
        /// </summary>
        public void StartDCOffsetCalculation()
        {
            // The DC offset methods below forward straight to the amplifier device with no
            // RuntimeCheck involvement.
            Amplifier.device.StartDCOffsetCalculation();
        }

        /// <summary>
        /// Stops the calculation DC offset.
        /// </summary>
        public void StopDCOffsetCalculation()
        {
            Amplifier.device.StopDCOffsetCalculation();
        }

        /// <summary>
        /// Clears the DC offset
        /// </summary>
        public void ClearDCOffset()
        {
            Amplifier.device.ClearDCOffset();
        }
        /// <summary>
        /// Sets the clamp mode to current clamp.
        /// </summary>
        public void SetCurrentClamp()
        {
            // Changes the amplifier mode only; the display's holding-mode slot is updated
            // separately by SetRoboDisplayCurrentClamp.
            Amplifier.device.SetCurrentClamp();
        }

        /// <summary>
        /// Sets the clamp mode to voltage clamp.
        /// </summary>
        public void SetVoltageClamp()
        {
            Amplifier.device.SetVoltageClamp();
        }

        /// <summary>
        /// Stets the value for current holding [nA] 
        /// </summary>
        public void SetHoldingCurrent(int val)
        {
            Amplifier.device.SetHoldingCurrent(val);
        }

        /// <summary>
        /// Stets the value for voltage holding [μV] 
        /// </summary>
        public void SetHoldingVoltage(int val)
        {
            Amplifier.device.SetHoldingVoltage(val);
        }

        /// <summary>
        /// Gets the amplifier coefficients.
        /// </summary>
        /// <param name="PCoeff">The p coeff.</param>
        /// <param name="ICoeff">The i coeff.</param>
        public void GetAmplifierCoefficients(out int PCoeff, out int ICoeff)
        {
            // Both out values are filled by the amplifier device.
            Amplifier.device.GetAmplifierCoefficients(out PCoeff, out ICoeff);
        }

        /// <summary>
        /// Sets the amplifier coefficients.
        /// </summary>
        /// <param name="PCoeff">The p coeff.</param>
        /// <param name="ICoeff">The i coeff.</param>
        public void SetAmplifierCoefficients(int PCoeff, int ICoeff)
        {
            Amplifier.device.SetAmplifierCoefficients(PCoeff, ICoeff);
        }

        /// <summary>
        /// Gets the amplifier serial number.
        /// </summary>
        /// <returns>Serial Number</returns>
        public int GetAmplifierSerialNumber()
        {
            return Amplifier.device.GetSerialNumber();
        }

        #endregion clamp mode methods


        #region special amplifier methods

        /// <summary>
        /// Gets the supply voltages.
        /// </summary>
        /// <returns> true, if the supply voltages are ok</returns>
        public bool GetSupplyVoltages()
        {
            // Returns the device's verdict unchanged.
            return Amplifier.device.GetSupplyVoltages();
        }


        /// <summary>
        /// Cross-talk settings forward to the device without any state kept in this class.
        /// </summary>
        public void SetAmplifierAutoCrossTalkCompensation(bool on)
        {
            Amplifier.device.SetAmplifierAutoCrossTalkCompensation(on);
        }
        public bool GetAmplifierAutoCrossTalkCompensation()
        {
            return Amplifier.device.GetAmplifierAutoCrossTalkCompensation();
        }


        /// <summary>
        /// Changes the offset on the device only. The CxOffset field is not updated, so the next
        /// ConnectActions sends the INI value again.
        /// </summary>
        public void SetAmplifierCrossTalkCompensationOffset(int CX)
        {
            Amplifier.device.SetCrossTalkCompensationOffset(CX);
        }
        public int GetAmplifierCrossTalkCompensationOffset()
        {
            return Amplifier.device.GetCrossTalkCompensationOffset();
        }


        /// <summary>
        /// Sets the CM-Switch (Capacitance-Measurement-Switch)
        /// </summary>
        /// <param name="on">if set to <c>true</c>, then sets the CM switch</param>
        public void SetCapacitanceGenerator(bool on)
        {
            Amplifier.device.SetCapacitanceGenerator(on);
        }

        /// <summary>
        /// Gets the state of the Capacitance-Measurement-Switch.
        /// </summary>
        /// <returns>true if the switch is on</returns>
        public bool GetCapacitanceGenerator()
        {
            return Amplifier.device.GetCapacitanceGenerator();
        }


        /// <summary>
        /// Gets the Voltage state of the Capacitance-Measurement-Generator.
        /// </summary>
        public bool GetCapacitanceGeneratorVoltage()
        {
            return Amplifier.device.GetCapacitanceGeneratorVoltage();
        }

        /// <summary>
        /// Gets the Voltage state of the Vresistance-Generator.
        /// </summary>
        public bool GetResistanceGeneratorCurrent()
        {
            return Amplifier.device.GetResistanceGeneratorCurrent();
        }

        /// <summary>
        /// Gets the Voltage state of the Vresistance-Generator.
        /// </summary>
        public bool GetResistanceGeneratorVoltage()
        {
            return Amplifier.device.GetResistanceGeneratorVoltage();
        }


        /// <summary>
        /// Sets the current-source relai.
        /// </summary>
        /// <param name="on">if set to <c>true</c> then switch to "on". Else to "off"</param>
        public void SetCurrentSourceRelais(bool on)
        {
            Amplifier.device.SetCurrentSourceRelais(on);
        }

        /// <summary>
        /// Gets the state of the current source.
        /// </summary>        
        public bool GetCurrentSourceRelais()
        {
            return Amplifier.device.GetCurrentSourceRelais();
        }

        /// <summary>
        /// Returns the device's value as-is.
        /// </summary>
        public bool GetBitStream()
        {
            return Amplifier.device.GetBitStream();
        }

        #endregion special amplifier methods


        #region LED Blue and Red

        /// <summary>
        /// LED getters and setters forward to the amplifier device; this class keeps no LED state.
        /// </summary>
        public void SetBlueLED(bool on)
        {
            Amplifier.device.SetBlueLED(on);
        }
        public bool GetBlueLED()
        {
            return Amplifier.device.GetBlueLED();
        }

        public void SetBlueLEDToggleSlow(bool on)
        {
            Amplifier.device.SetBlueLEDToggleSlow(on);
        }

        public bool GetBlueLEDToggleSlow()
        {
            return Amplifier.device.GetBlueLEDToggleSlow();
        }

        public void SetRedLED(bool on)
        {
            Amplifier.device.SetRedLED(on);
        }
        public bool GetRedLED()
        {
            return Amplifier.device.GetRedLED();
        }

        public void SetRedLEDToggleSlow(bool on)
        {
            Amplifier.device.SetRedLEDToggleSlow(on);
        }

        public bool GetRedLEDToggleSlow()
        {
            return Amplifier.device.GetRedLEDToggleSlow();
        }
        #endregion LED Blue and Red


        #region getter functions for actual hardware values

        /// <summary>
        /// Gets the V-set point.
        /// </summary>
        public int GetVoltageSetPoint()
        {
            return Amplifier.device.GetVoltageSetPoint();
        }

        /// <summary>
        /// Gets the current set point.
        /// </summary>
        public int GetCurrentSetPoint()
        {
            return Amplifier.device.GetCurrentSetPoint();
        }

        /// <summary>
        /// Gets the amplifier coefficient P
        /// </summary>
        public int GetGainP()
        {
            return Amplifier.device.GetGainP();
        }

        /// <summary>
        /// Gets the amplifier coefficient I
        /// </summary>
        public int GetGainI()
        {
            return Amplifier.device.GetGainI();
        }
        /// <summary>
        /// Gets the resistance_I (Resistance in current-clamp mode)
        /// </summary>
        public int GetResistance_I()
        {
            return Amplifier.device.GetResistanceC();
        }


        /// <summary>
        /// Gets the resistance_U (Resistance in voltage-clamp mode)
        /// </summary>
        public int GetResistance_U()
        {
            return Amplifier.device.GetResistanceV();
        }

        #endregion getter functions for actual hardware values

        #endregion amplifier settings


        #region Position

        public void SetAlignmentPositionXY()
        {
            PlateCarrier.SetAlignmentPosition();
        }

        public void SetAlignmentPositionZ()
        {
            ZAxis.SetAlignmentPosition();
        }

        /// <summary>
        /// Combines X and Y from the plate carrier with Z from the Z axis into a tuple ordered (X,
        /// Y, Z).
        /// </summary>
        public Tuple<int, int, int> GetAlignmentPosition()
        {
            Position pos = PlateCarrier.GetAlignmentPosition();

            Tuple<int, int, int> xyz = Tuple.Create<int, int, int>(pos.X, pos.Y, ZAxis.GetAlignmentPosition());

            return xyz;
        }

        #endregion Position


        #region emulator amplifier methods

        /// <summary>
        /// Emu_s the set cell potential.
        /// </summary>
        /// <param name="emuCellPotential"> membrane potential in μV</param>
        public void Emu_SetCellPotential(int emuCellPotential)
        {
            Amplifier.device.Emu_SetCellPotential(emuCellPotential);
        }

        /// <summary>
        /// Sets a value which abs defines the amount to cause a noise in μV
        /// </summary>
        public void Emu_SetNoise(int noise)
        {
            Amplifier.device.Emu_SetNoise(noise);
        }

        /// <summary>
        /// Sets the default emulator noise.
        /// </summary>
        public void Emu_SetDefaultNoise()
        {
            Amplifier.device.Emu_SetDefaultNoise();
        }

        #endregion emulator amplifier methods


        #region movement methods

        /// <summary>
        /// References the X-Y-stage and the Z-Axis
        /// </summary>
        /// <param name="forceReference">if set to <c>true</c> forces the reference (no matter if the device is already referenced)</param>
        public override void Reference(bool forceReference)
        {
            // The Z axis is referenced before the plate carrier.
            ZAxis.Reference(forceReference);
            PlateCarrier.Reference(forceReference);
        }

        /// <summary>
        /// References the X-Y stage.
        /// </summary>
        /// <param name="forceReference">if set to <c>true</c> force reference.</param>
        public void ReferenceXY(bool forceReference)
        {
            PlateCarrier.Reference(forceReference);
        }

        /// <summary>
        /// References the Z-axis
        /// </summary>
        /// <param name="forceReference">if set to <c>true</c> forces the reference (no matter if the device is already referenced)</param>
        public void ReferenceZ(bool forceReference)
        {
            ZAxis.Reference(forceReference);
        }

        /// <summary>
        /// Determines whether the robo has a reference position (was then referenced).
        /// Result is volatile and should be always called
        /// before starting a method
        /// </summary>
        public bool HasReferenceXY()
        {
            return PlateCarrier.HasReference();
        }

        /// <summary>
        /// Determines whether the robo has a reference position (was then referenced).
        /// Result is volatile and should be always called
        /// before starting a method
        /// </summary>
        public bool HasReferenceZ()
        {
            return ZAxis.HasReference();
        }

        /// <summary>
        /// Moves the robo to the coarse stage
        /// </summary>
        public void CoarsePosition()
        {
            // Unlike MoveToCoarsePosition, this version makes no RuntimeCheck calls. Z is homed
            // before the plate moves, then lowered to its coarse position.
            ZAxis.Home();
            this.PlateCarrier.MoveToCoarsePosition();
            ZAxis.MoveToCoarsePosition();
        }

        /// <summary>
        /// Moves the robo to home position
        /// </summary>
        public void Home()
        {
            // Requires recording off and marks the well as unknown (-1). It sets holding current 0
            // and current clamp before any axis moves, then homes Z before the plate carrier.
            RuntimeCheck.AssureRecordingOff();
            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            SetHoldingCurrent(0);
            SetCurrentClamp();

            ZAxis.Home();
            PlateCarrier.Home();
        }

        /// <summary>
        /// Moves the robo to park-position
        /// </summary>
        public void MoveToParkPos()
        {
            // Same preparation as Home: recording off, well unknown, zero holding current and
            // current clamp. Z is homed, the plate goes to park, and then Z goes to its park
            // position.
            RuntimeCheck.AssureRecordingOff();
            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            SetHoldingCurrent(0);
            SetCurrentClamp();

            ZAxis.Home();
            PlateCarrier.MoveToParkPos();
            ZAxis.MoveToParkPos();
        }

        /// <summary>
        /// Moves the robo to the tube on on/off one electrode.
        /// </summary>
        public void MoveToTube()
        {
            // Same preparation as Home, followed by Z home, then the plate and Z to their tube
            // positions.
            RuntimeCheck.AssureRecordingOff();
            CurrentWellIndex = -1;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);

            SetHoldingCurrent(0);
            SetCurrentClamp();

            ZAxis.Home();
            PlateCarrier.MoveToTubePos();
            ZAxis.MoveToTubePos();
        }

        /// <summary>
        /// Moves the robo to well position 
        /// </summary>
        public void MoveToWell(string wellName)
        {
            // Raises Z to travel height before the plate moves. Unlike the int overload, it leaves
            // CurrentWellIndex and the RuntimeCheck well state as they were.
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            ZAxis.MoveToTravelHeight();
            PlateCarrier.MoveToWell(wellName);
        }

        public void MoveToWell(int wellIndex)
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            ZAxis.MoveToTravelHeight();
            // After the move, the index becomes both CurrentWellIndex and the RuntimeCheck known
            // well, which StartRecording and ZMoveToLiquid later require.
            PlateCarrier.MoveToWell(wellIndex);
            CurrentWellIndex = wellIndex;
            RuntimeCheck.SetWellKnown(CurrentWellIndex);
        }

        /// <summary>
        /// Moves the robo to change probe position
        /// </summary>
        public void MoveToChangeProbePosition()
        {
            // Leaves the well state unchanged while homing both axes and then moving Z to the
            // change-probe position.
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            ZAxis.Home();
            PlateCarrier.Home();
            ZAxis.MoveToChangeProbePos();
        }

        /// <summary>
        /// Moves the robo to the change plate position.
        /// </summary>
        public void MoveToChangePlatePosition()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();
            // Marks the well unknown in RuntimeCheck but leaves CurrentWellIndex unchanged. The
            // target comes from General/ChangePlatePosX and ChangePlatePosY, defaulting to (0, 0).
            RuntimeCheck.SetWellKnown(-1);

            ZAxis.Home();
            PlateCarrier.MoveToPosition(config.ChangePlatePos);
        }

        /// <summary>
        /// Moves the robo to the coarse position
        /// </summary>
        public void MoveToCoarsePosition()
        {
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.AssureLTRecordingOff();

            // Passes "ControlR2.MoveToCoarsePosition", built from the caller's stack frame, to
            // RuntimeCheck.NotAllowed before any motion.
            RuntimeCheck.NotAllowed(GetCurrentMethodName());
            ZAxis.Home();
            PlateCarrier.MoveToCoarsePosition();
            ZAxis.MoveToCoarsePosition();
        }

        #endregion movement methods


        #region z axis methods

        /// <summary>
        /// The Z methods below move the axis directly with no RuntimeCheck calls, except where
        /// noted.
        /// </summary>
        public void ZHome()
        {
            ZAxis.Home();
        }

        /// <summary>
        /// Moves the robo-z 1 step down
        /// </summary> 
        public void ZMoveStepDown(int stepSize)
        {
            ZAxis.StepDown(stepSize);
        }

        /// <summary>
        /// Moves the robo-z 1 step up
        /// </summary> 
        public void ZMoveStepUp(int stepSize)
        {
            ZAxis.StepUp(stepSize);
        }

        /// <summary>
        /// Moves the robo-z 1x SingleStepSize step down
        /// </summary> 
        public void ZMoveStepDownSingle()
        {
            // The step size comes from the Z axis's own single-step setting.
            ZAxis.StepDown(ZAxis.GetSingleStepSize());
        }

        /// <summary>
        /// Moves the robo-z 1x SingleStepSize step up
        /// </summary> 
        public void ZMoveStepUpSingle()
        {
            ZAxis.StepUp(ZAxis.GetSingleStepSize());
        }

        /// <summary>
        /// Moves the robo-z 1 NormalStepSize step down
        /// </summary> 
        public void ZMoveStepDown()
        {
            // The overloads without a size let ZAxis choose its own default step.
            ZAxis.StepDown();
        }

        /// <summary>
        /// Moves the robo-z 1 NormalStepSize step up
        /// </summary> 
        public void ZMoveStepUp()
        {
            ZAxis.StepUp();
        }

        /// <summary>
        /// Sets the electrode to media/liquid
        /// </summary>
        public void ZMoveToLiquid()
        {
            // Requires a known well and marks the electrode as in liquid before moving.
            RuntimeCheck.AssureWellKnown();
            RuntimeCheck.SetInLiquid(true);
            ZAxis.MoveToLiquid();
        }

        /// <summary>
        /// Sets the electrode to oocyte
        /// </summary>
        public void ZMoveToOocyte()
        {
            // Clears the in-liquid state and sets in-oocyte before moving, so RuntimeCheck never
            // shows both at once after this call.
            RuntimeCheck.AssureWellKnown();
            RuntimeCheck.SetInLiquid(false);
            RuntimeCheck.SetInOocyte(true);
            ZAxis.MoveToOocyte();
        }

        /// <summary>
        /// Moves the robo to the park-position
        /// </summary>
        public void ZMoveToParkPos()
        {
            // Requires recording off and marks the well unknown in RuntimeCheck; CurrentWellIndex
            // is left unchanged.
            RuntimeCheck.AssureRecordingOff();
            RuntimeCheck.SetWellKnown(-1);

            ZAxis.MoveToParkPos();
        }

        #endregion z axis methods

        /// <summary>
        /// Sets the axis LED first, and a USB error there is swallowed. A USB error on the
        /// illumination LED becomes an ExcRoboControl tagged as coming from the clamp amplifier.
        /// </summary>
        public void SetAxisLight(bool on)
        {
            try
            {
                ((CRoboocyte2DeviceNet)deviceUSB.Port).SetAxisLED(on);
            }
            catch (CUsbExceptionNet)
            {
                //old robo doesnt know the method. We can ignore this exception
            }

            try
            {
                Amplifier.device.SetIlluminationLED(on);
            }
            catch (CUsbExceptionNet e)
            {
                throw new ExcRoboControl(enExceptionSource.ClampAmp, e.Message);
            }
        }

        /// <summary>
        /// In simulation this returns false without touching the device. Otherwise it reports on if
        /// either LED is on; for example, axis off and illumination on returns true.
        /// </summary>
        public bool GetAxisLight()
        {
            bool AxisLed = false;

            if (!config.UsbSimulation)
            {
                try
                {
                    // A USB error here leaves AxisLed at false, so the result depends on the
                    // illumination LED alone.
                    AxisLed = ((CRoboocyte2DeviceNet)deviceUSB.Port).GetAxisLED();
                }
                catch (CUsbExceptionNet)
                {
                    //old robo doesnt know the method. We can ignore this exception
                }

                bool IluminationLed;
                try
                {
                    // The illumination LED is read even when the axis LED is already on, so its
                    // errors surface in both cases.
                    IluminationLed = Amplifier.device.GetIlluminationLED();
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.ClampAmp, e.Message);
                }

                if (AxisLed == false)
                    return IluminationLed;
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Waits Wait seconds before each well, including the first, raises Z to travel height and
        /// moves the plate carrier to the well, which then becomes the known well.
        /// </summary>
        public void WashCycle(List<int> oocytes, int Wait)
        {
            // An empty list does nothing. Unlike MoveToWell, there are no recording checks. Each
            // pass sets the known well before ZMoveToLiquid, so its AssureWellKnown check has a
            // well to find.
            foreach (int oocyte in oocytes)
            {
                // Wait is in seconds. A negative Wait gives a negative timeout other than -1,
                // which Thread.Sleep rejects with ArgumentOutOfRangeException.
                Thread.Sleep(Wait * 1000);
                ZAxis.MoveToTravelHeight();
                PlateCarrier.MoveToWell(oocyte);
                CurrentWellIndex = oocyte;
                RuntimeCheck.SetWellKnown(CurrentWellIndex);
                ZMoveToLiquid();
            }
        }

        #region fluid contral Methods
        /// <summary>
        /// The fluid methods pass valve and pump indices straight to FluidControl without range
        /// checks here.
        /// </summary>
        public void OpenValve(int valve)
        {
            FluidControl.OpenValve(valve);
        }

        public void CloseAllValves()
        {
            FluidControl.CloseAllValves();
        }

        public void PumpOn(int index, short speed)
        {
            FluidControl.PumpOn(index, speed);
        }

        public void PumpOff(int index)
        {
            FluidControl.PumpOff(index);
        }

        public bool IsPumpOn(int index)
        {
            return FluidControl.IsPumpOn(index);
        }

        public short GetFluidControlMaxWastePumpSpeed()
        {
            return FluidControl.GetMaxWastePumpSpeed();
        }

        public short GetFluidControlMaxValvePumpSpeed()
        {
            return FluidControl.GetMaxValvePumpSpeed();
        }

        #endregion fluid contral Methods


        #region runtime checks

        /// <summary>
        /// Some functions are going to be checked on runtime for allowance. Enable this
        /// checks for test-reasons and capture the "RuntimeCheck" exceptions
        /// </summary>
        public void EnableRuntimeChecks(bool enable)
        {
            // Toggles the Enabled flag on the current RuntimeCheck instance; a replacement
            // instance does not inherit it.
            RuntimeCheck.Enabled = enable;
        }
        
        #endregion runtime checks


        /// <summary>
        /// Frame 1 is the caller of this method, so the result is "TypeName.MethodName" of the
        /// caller, for example "ControlR2.MoveToCoarsePosition".
        /// </summary>
        private static string GetCurrentMethodName()
        {
            StackFrame sf = new StackFrame(1, true);
            MethodBase mb = sf.GetMethod();
            return mb.ReflectedType.Name + "." + mb.Name;
        }

        
        
        
        # region test

        /// <summary>
        /// These getters forward to the amplifier device for inspection.
        /// </summary>
        public bool IsVoltageClamp()
        {
            return Amplifier.device.IsVoltageClamp();
        }

        public int GetDCOffset_UC()
        {
            return Amplifier.device.GetDCOffset_UC();
        }

        public int GetDCOffset_UV()
        {
            return Amplifier.device.GetDCOffset_UV(); 
        }
        # endregion  test




        /// <summary>
        /// -1 means no well. It is set by MoveToWell(int), WashCycle, Home, MoveToParkPos and
        /// MoveToTube. The public setter changes only this property, not the RuntimeCheck well
        /// state.
        /// </summary>
        public int CurrentWellIndex { get; set; }

        public bool RecordingStartedFromScript { get; set; }
        
        public RuntimeCheck RuntimeCheck { get; set; }

        /// <summary>
        /// Proxies the amplifier module's properties. The sample-rate methods read and write
        /// channel rates through it.
        /// </summary>
        public PropAmplifier PropAmplifier
        {
            get { return Amplifier.PropAmplifier; }
            set { Amplifier.PropAmplifier = value; }
        }

        /// <summary>
        /// Private, so outside code reaches the amplifier only through this class's methods and
        /// forwarded events.
        /// </summary>
        private ModuleAmplifier Amplifier { get; set; }
        public ModulPlateCarrierR2 PlateCarrier { get; private set; }
        public ModulZAxisR2 ZAxis { get; private set; }

        public ModuleFluidControl FluidControl { get; set; }
        public ModuleGilson Gilson { get; set; }

        /// <summary>
        /// Read-only view of General/ExhibitionMode from the main config, false when the key is
        /// missing.
        /// </summary>
        public bool ExhibitionMode
        {
            get { return config.ExhibitionMode; }
        }

    }
}
