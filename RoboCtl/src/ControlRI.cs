/*
 * Drives the injection hardware. It builds a plate carrier, a Z axis and an injector module on the
 * shared USB device, configured from ini settings, and runs the injection protocol on a thread of
 * its own. StartInjectionProtocol resets the halt, stop and cancel flags and starts
 * RunInjectionProtocol. That run empties the needle, then for each sample rinses (from the second
 * sample on), aspirates from the sample's tube and injects into each of the sample's wells, and
 * ends with a rinse and a move to the plate change position. Between motion steps,
 * InjectionBreakSequence polls the volatile flags that InjectionHalt, InjectionStop and
 * InjectionCancel set from other threads, so it can pause or end the run. Progress goes out
 * through EvtInjectionState and the piston start/stop events, all raised on the protocol thread.
 */
using Branelor.Usb;
using Nini.Config;
using RoboPropDll;
using System;
using System.Collections.Generic;

namespace RoboCtl
{
    public class ControlRI : Control
    {
        #region Class

        /// <summary>
        /// Carries the phase label ("Discharging Needle", "Rinsing", "Aspirating") that the
        /// protocol passes to the piston start and stop events.
        /// </summary>
        public class PistonMovementEventArgs : EventArgs
        {
            public PistonMovementEventArgs(string message)
            {
                this.Message = message;
            }

            public string Message { get; private set; }
        }

        /// <summary>
        /// Payload of EvtInjectionState; numeric fields hold -1 where a constructor has no value
        /// for them.
        /// </summary>
        public class InjectionStateEventArgs : EventArgs
        {
            #region Properties
            public enInjectionState InjectionState { get; private set; }
            public int SampleID { get; private set; }
            public int WellIndex { get; private set; }
            public long Volume { get; private set; }
            public string Message { get; private set; }
            #endregion

            #region Construction
            /// <summary>
            /// Used for state-only events such as Started, Finished, InjectionHalted and
            /// InjectionStopped.
            /// </summary>
            public InjectionStateEventArgs(enInjectionState state)
            {
                this.InjectionState = state;
                this.Message = "";
                this.SampleID = -1;
                this.WellIndex = -1;
                this.Volume = -1;
            }

            /// <summary>
            /// Used for SampleAspirated, where no well applies, so WellIndex stays -1.
            /// </summary>
            public InjectionStateEventArgs(enInjectionState state, int sampleID, long volume)
            {
                this.InjectionState = state;
                this.Message = "";
                this.SampleID = sampleID;
                this.WellIndex = -1;
                this.Volume = volume;
            }

            /// <summary>
            /// Used for CellInjected, which names the sample, the target well and the injected
            /// volume.
            /// </summary>
            public InjectionStateEventArgs(enInjectionState state, int sampleID, int wellIndex, long volume)
            {
                this.InjectionState = state;
                this.Message = "";
                this.SampleID = sampleID;
                this.WellIndex = wellIndex;
                this.Volume = volume;
            }

            /// <summary>
            /// Used for Message and Error events; WellIndex is not assigned here, so it keeps the
            /// int default of 0 rather than -1.
            /// </summary>
            public InjectionStateEventArgs(enInjectionState state, string msg)
            {
                this.InjectionState = state;
                this.Message = msg;
                this.SampleID = -1;
                this.Volume = -1;
            }
            #endregion
        }

        /// <summary>
        /// Holds the controller-level settings read from the ini file; the modules read their own
        /// sections separately.
        /// </summary>
        public class HwConfig
        {
            public HwConfig()
            {
                ChangePlatePos = new Position();
            }

            #region Configfile
            public int TableXRange { get; private set; }
            public int TableYRange { get; private set; }
            public Position ChangePlatePos { get; private set; }
            public bool ExhibitionMode { get; private set; }
            public bool UsbSimulation { get; private set; }
            public bool UsbLoggingEnabled { get; private set; }

            /// <summary>
            /// Reads from the [General] and [Driver] sections; each missing key falls back to the
            /// default given in its call.
            /// </summary>
            public void ReadConfigFile(IniConfigSource cfg)
            {
                // Hardware
                ExhibitionMode = cfg.Configs["General"].GetBoolean("ExhibitionMode", false);
                TableXRange = cfg.Configs["General"].GetInt("TableXRange", 0);
                TableYRange = cfg.Configs["General"].GetInt("TableYRange", 0);
                // ChangePlatePos has a private setter, but the Position object itself is changed
                // here, so its X and Y come from the file.
                ChangePlatePos.X = cfg.Configs["General"].GetInt("ChangePlatePosX", 0);
                ChangePlatePos.Y = cfg.Configs["General"].GetInt("ChangePlatePosY", 0);

                // Driver          
                UsbSimulation = cfg.Configs["Driver"].GetBoolean("USBSimulation", false);
                // Unlike the other flags, USB logging is on unless the file turns it off.
                UsbLoggingEnabled = cfg.Configs["Driver"].GetBoolean("UsbLoggingEnabled", true);
            }
            #endregion
        }
        #endregion

        #region Events
        /// <summary>
        /// Eine Klasse registriert sich um den Injektionsvorgang mitzuverfolgen.
        /// </summary>
        /// <param name="sender">Der Ereignissender (meistens diese Klasse).</param>
        /// <param name="e">Ereignis Argumente Objekt.</param>
        public delegate void InjectionStateEventHandler(object sender, InjectionStateEventArgs e);
        /// <summary>
        /// Raised from the protocol thread, not from the caller of StartInjectionProtocol, so
        /// handlers run on that thread.
        /// </summary>
        public event InjectionStateEventHandler EvtInjectionState;

        /// <summary>
        /// Eventhandler der giebt an wenn der Spritzenkolben in Bewegung gesetzt wird.
        /// </summary>
        public event Action<PistonMovementEventArgs> EvtStartPistonMovement;

        /// <summary>
        /// Eventhandler der giebt an wenn der Spritzenkolben nicht mehr in Bewegung ist.
        /// </summary>
        public event Action<PistonMovementEventArgs> EvtStopPistonMovement;

        /// <summary>
        /// Sends a free-text progress note as an InjectionState event of kind Message.
        /// </summary>
        private void NotifyAction(string msg)
        {
            if (EvtInjectionState != null)
                EvtInjectionState(this, new InjectionStateEventArgs(ControlRI.enInjectionState.Message, msg));
        }
        #endregion

        #region Enums
        /// <summary>
        /// Started and Finished bracket a run. InjectionHalted and InjectionStopped come from
        /// InjectionBreakSequence, and Finished is also raised there on cancel.
        /// </summary>
        public enum enInjectionState
        {
            Started,
            SampleAspirated,
            CellInjected,
            InjectionHalted,
            InjectionStopped,
            Finished,
            Error,
            Message,
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Filled by the constructor before any module is built; later read for ExhibitionMode and
        /// the plate change position.
        /// </summary>
        private HwConfig config = new HwConfig();
        /// <summary>
        /// Volatile because isInjecting is written by the protocol thread and read through
        /// IsInjecting from other threads.
        /// </summary>
        private volatile bool isInjecting;
        /// <summary>
        /// Set from other threads through InjectionHalt, InjectionStop and InjectionCancel and
        /// polled by InjectionBreakSequence on the protocol thread.
        /// </summary>
        private volatile bool injectionHalt;
        private volatile bool injectionCancel;
        private volatile bool injectionStop;
        /// <summary>
        /// Stored by StartInjectionProtocol and read by the protocol thread for the whole run.
        /// </summary>
        private PropWellSampleInfos wellSampleInfos;
        private PropSampleList samplesInfos;
        // in Volumenschritten (ein 1500µl Wert heisst die Pipette bewegt sich 1500 Schritte = 1500µl)
        private PropRoboinjectDefaults propRoboInjectDefaults;
        #endregion

        #region Properties
        public ModulPlateCarrierRI PlateCarrier { get; private set; }
        public ModulZAxisRI ZAxis { get; private set; }
        public ModulInjector Injector { get; private set; }
        /// <summary>
        /// Becomes true when a run starts and false when it ends normally, on an error, or when
        /// InjectionBreakSequence ends it.
        /// </summary>
        public bool IsInjecting { get { return isInjecting; } }
        public bool ExhibitionMode { get { return config.ExhibitionMode; } }
        #endregion

        #region Construction
        /// <summary>
        /// Konstruktor der Hauptklasse ControlRI.
        /// </summary>
        /// <param name="configFileName">Konfigurationsdatei "Roboocyte.ini" als string.</param>
        /// <param name="propRobo">Konfigurationsobjekt mit Rohdaten aus der INI Datei.</param>
        /// <param name="propPlateConfig">Konfigurationsobjekt mit Plattendefinitionsdaten aus der INI Datei.</param>
        /// <param name="propRoboInjectDefaults">Konfigurationsobjekt mit Standartwerten wie Aspirations und Injektionsvolumen und Geschwindigkeit.</param>
        /// <param name="firmwarePath">Pfad zum Firmwareupdate Ordner.</param>
        public ControlRI(string configFileName, PropRobo propRobo, PropPlateConfig propPlateConfig, PropRoboinjectDefaults propRoboInjectDefaults, string firmwarePath) : base(propRobo, firmwarePath, enDeviceType.RoboInject)
        {
            // The same parsed ini source goes to HwConfig and to every module, so they all read
            // one file.
            IniConfigSource cfg = new IniConfigSource(configFileName);
            config.ReadConfigFile(cfg);
            // Simulation and logging are applied to the USB objects the base constructor created,
            // before any module uses them.
            deviceUSB.Simulation = config.UsbSimulation;
            UsbLogger.Enabled = config.UsbLoggingEnabled;
            
            this.propRoboInjectDefaults = propRoboInjectDefaults;

            // Erstelle alle Module
            PlateCarrier = new ModulPlateCarrierRI(deviceUSB, propRobo.PlateCarrier);
            // The plate definition is assigned before ReadConfigFile, so the module's config read
            // can already use it.
            PlateCarrier.PlateDefinition = propPlateConfig;       // Hier werden die Plattendefinitionen gesetzt
            PlateCarrier.ReadConfigFile(cfg);   // Hier einlesen werden die Plattendefinitionen ausgelesen

            ZAxis = new ModulZAxisRI(deviceUSB, propRobo.ZAxis);
            ZAxis.PlateDefinition = propPlateConfig;
            ZAxis.ReadConfigFile(cfg);

            Injector = new ModulInjector(deviceUSB);
            Injector.ReadConfigFile(cfg);
        }
        #endregion

        /// <summary>
        /// The base ConnectDevice calls this after the firmware check; the injection controller
        /// adds no extra steps on connect.
        /// </summary>
        protected override void ConnectActions()
        {

        }

        #region Run Protocol
        /// <summary>
        /// Clears halt, stop and cancel left over from an earlier run, then returns at once; the
        /// run proceeds on a new thread that has no shared start guard here.
        /// </summary>
        public void StartInjectionProtocol(PropWellSampleInfos wellSampleInfos, PropSampleList sampleInfos)
        {
            injectionHalt = false;
            injectionCancel = false;
            injectionStop = false;
            this.wellSampleInfos = wellSampleInfos;
            this.samplesInfos = sampleInfos;
            System.Threading.Thread thread = new System.Threading.Thread(RunInjectionProtocol);
            thread.Name = "Injection protocol thread";
            thread.Start();
        }

        /// <summary>
        /// In exhibition mode the whole protocol repeats until a stop or cancel ends the run;
        /// otherwise the do-while body runs once.
        /// </summary>
        private void RunInjectionProtocol()
        {
            // Note: The borders of UI-Data access within a thread are crossed at several points!
            do
            {
                // The Started event fires on every repetition, so each loop looks like a new run
                // to listeners.
                this.isInjecting = true;
                if (EvtInjectionState != null)
                    EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.Started));

                try
                {
                    // Empties the needle only if the injector still holds volume, so the run
                    // starts from an empty syringe.
                    OnStartPistonMovement("Discharging Needle");
                    this.EmptyNeedle();
                    OnStopPistonMovement("Discharging Needle");

                    // break leaves the do-while, so a stop or cancel during start-up also ends the
                    // exhibition loop.
                    if (!InjectionBreakSequence())
                        break;
                }
                catch (ExcRoboControl exc)
                {
                    // After an error here the Error event is raised, but the run still goes on to
                    // the sample loop below.
                    OnStopPistonMovement("Discharging Needle");
                    if (EvtInjectionState != null)
                        EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.Error, exc.Message));
                }

                // With an empty sequence the loop is skipped, and the run goes straight to the
                // final rinse, parking and Finished.
                List<int> sampleArray = wellSampleInfos.GetInjectionSampleSequence();

                try
                {
                    // The cushion is switched on for the whole run, with the automatic on/off flag
                    // cleared; both are set back after the final rinse.
                    PlateCarrier.AirCushionOnOff = false;
                    PlateCarrier.AirCushion(true);

                    for (int count = 0; count < sampleArray.Count; count++)
                    {
                        // Rinsing happens only between samples; the first sample follows the
                        // needle emptying directly.
                        if (count > 0)
                        {
                            OnStartPistonMovement("Rinsing");
                            NotifyAction("Rinse");
                            if (!Rinse(propRoboInjectDefaults.Rinse.Repeat, propRoboInjectDefaults.Rinse.Volume))
                            {
                                OnStopPistonMovement("Rinsing");
                                // A return leaves the method, which skips the final rinse, parking
                                // and air-cushion reset; InjectionBreakSequence has already
                                // cleared isInjecting and raised its event.
                                return;
                            }
                            OnStopPistonMovement("Rinsing");
                        }

                        if (!InjectionBreakSequence())
                            return;

                        int sampleId = sampleArray[count];

                        // Surplus is added on top of the well volumes. With a test injection, the
                        // first well's volume is added too, e.g. a default surplus of 50 and a
                        // first well of 20 give 70.
                        long surplusVolume = propRoboInjectDefaults.Aspirate.SurplusVolume;
                        if (samplesInfos.SampleList[sampleId].TestInjection)
                        {
                            surplusVolume += wellSampleInfos.GetVolumeOfFirstWell(sampleId);
                        }

                        // The volume to draw is worked out by the sample info from the injector's
                        // maximum and the surplus, and is recomputed the same way for top-ups
                        // below.
                        long maxVolume = wellSampleInfos.GetVolume(sampleId, Injector.MaxVolume, surplusVolume);

                        OnStartPistonMovement("Aspirating");
                        if (!AspirateSampleWhileRunning(sampleId, maxVolume))
                        {
                            OnStopPistonMovement("Aspirating");
                            return;
                        }
                        OnStopPistonMovement("Aspirating");

                        // Wells are injected in the order this sequence gives for the current
                        // sample.
                        List<int> wellArray = wellSampleInfos.GetInjectionWellSequence(sampleId);

                        for (int i = 0; i < wellArray.Count; i++)
                        {
                            if (!InjectionBreakSequence())
                                return;

                            int wellId = wellArray[i];
                            // Per-well injection settings are looked up by the pair of well and
                            // sample.
                            PropInject propInject = wellSampleInfos.WellSampleInfos[new WellSampleInfosKey(wellId, sampleId)].PropInject;

                            // Tops up only when the syringe holds less than the next injection
                            // needs. The top-up draws the recomputed volume minus what is already
                            // held, e.g. 500 and 30 give 470.
                            if (Injector.CurrentVolume < propInject.InjectVolume)
                            {
                                long volume = wellSampleInfos.GetVolume(sampleId, Injector.MaxVolume, surplusVolume);
                                if (!AspirateSampleWhileRunning(sampleId, (volume - Injector.CurrentVolume)))
                                    return;
                            }

                            // The result is ignored; if a break stopped the injection, the check
                            // at the start of the next well or sample ends the run.
                            InjectWhileRunning(wellId, sampleId, propInject);
                        }
                    }

                    // The final rinse's result is not checked, so the run then goes on to homing
                    // and parking.
                    OnStartPistonMovement("Rinsing");
                    NotifyAction("Rinse");
                    Rinse(propRoboInjectDefaults.Rinse.Repeat, propRoboInjectDefaults.Rinse.Volume);
                    OnStopPistonMovement("Rinsing");

                    ZAxis.Home();
                    MoveToChangePlatePosition();
                    PlateCarrier.AirCushion(false);
                    PlateCarrier.AirCushionOnOff = true;

                    if (EvtInjectionState != null)
                        EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.Finished));

                    // In exhibition mode the run waits 10 s, clears the injected marks and waits
                    // another 10 s before the do-while starts over.
                    if (ExhibitionMode)
                    {
                        System.Threading.Thread.Sleep(10000);
                        wellSampleInfos.ClearInjected();
                        System.Threading.Thread.Sleep(10000);
                    }

                }
                catch (CUsbExceptionNet exc)
                {
                    if (EvtInjectionState != null)
                        EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.Error, exc.Message));
                }
                catch (ExcRoboControl exc)
                {
                    if (EvtInjectionState != null)
                        EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.Error, exc.Message));
                }

                // Reached after a completed pass or an exception; the early returns above skip it
                // because InjectionBreakSequence already cleared the flag.
                isInjecting = false;
            }
            while (ExhibitionMode);
        }

        /// <summary>
        /// Sendet eine Eventnachricht dass der Kolben sich nicht mehr bewegt.
        /// </summary>
        /// <param name="message"></param>
        private void OnStopPistonMovement(string message)
        {
            // Action-based events carry no sender, only the phase message.
            if (EvtStopPistonMovement != null)
                EvtStopPistonMovement(new PistonMovementEventArgs(message));
        }

        /// <summary>
        /// Sendet eine Eventnachricht dass der Kolben in Bewegung ist
        /// </summary>
        /// <param name="message"></param>
        private void OnStartPistonMovement(string message)
        {
            if (EvtStartPistonMovement != null)
                EvtStartPistonMovement(new PistonMovementEventArgs(message));
        }

        /// <summary>
        /// Schaut nach ob ein Haltsignal angekommen ist.
        /// </summary>
        /// <returns>Returniert bool je nach Zustand vom Haltsignal.</returns>
        private bool InjectionBreakSequence()
        {
            // While halted, the loop polls every 100 ms until the halt is lifted, or until stop or
            // cancel is requested, which also ends the wait.
            if (injectionHalt == true)
            {
                if (EvtInjectionState != null)
                    EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.InjectionHalted));
                while (injectionHalt && !injectionStop && !injectionCancel)
                    System.Threading.Thread.Sleep(100);
            }
            // Stop is checked before cancel and ends the run where the axes stand, without moving
            // them.
            if (injectionStop == true)
            {
                if (EvtInjectionState != null)
                    EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.InjectionStopped));

                this.isInjecting = false;
                return false;
            }
            // Cancel raises the Z axis, parks at the plate change position and reports Finished
            // instead of InjectionStopped.
            if (injectionCancel == true) // = canceled
            {
                ZAxis.Home();
                MoveToChangePlatePosition();
                if (EvtInjectionState != null)
                    EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.Finished));

                this.isInjecting = false;
                return false;
            }
            return true; // kein Break
        }


        /// <summary>
        /// Goes to travel height rather than home before the lateral move; InjectWhileRunning uses
        /// this path.
        /// </summary>
        public void MoveToWell(string WellName)
        {
            ZAxis.MoveToTravelHeight();
            PlateCarrier.MoveToWell(WellName);
        }

        public void MoveToWell(int WellIndex)
        {
            ZAxis.MoveToTravelHeight();
            PlateCarrier.MoveToWell(WellIndex);
        }

        /// <summary>
        /// Z is homed first, so the carrier moves to the configured ChangePlatePos with the Z axis
        /// up.
        /// </summary>
        public void MoveToChangePlatePosition()
        {
            ZAxis.Home();
            PlateCarrier.MoveToPosition(config.ChangePlatePos);
        }

        public void SetAlignmentPositionXY()
        {
            PlateCarrier.SetAlignmentPosition();
        }

        public void SetAlignmentPositionZ()
        {
            ZAxis.SetAlignmentPosition();
        }

        /// <summary>
        /// Runs a break check after each step, so a halt, stop or cancel takes effect at the next
        /// step boundary.
        /// </summary>
        private bool AspirateSampleWhileRunning(int sampleID, long volume)
        {
            ZAxis.Home();
            if (!InjectionBreakSequence())
                return false;
            // Tube indices are one below sample IDs, e.g. sample 3 is drawn from tube 2.
            PlateCarrier.MoveToTube(sampleID - 1);
            if (!InjectionBreakSequence())
                return false;
            ZAxis.MoveToTubeAspiratePos();
            if (!InjectionBreakSequence())
                return false;
            // Velocity and the pause after aspiration come from the default settings, not from the
            // sample.
            Injector.Aspirate(volume, propRoboInjectDefaults.Aspirate.Velocity, propRoboInjectDefaults.Aspirate.PauseAfterAspiration);
            if (!InjectionBreakSequence())
                return false;
            if (EvtInjectionState != null)
                EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.SampleAspirated, sampleID, volume));
            return true;
        }

        /// <summary>
        /// Follows the same step-then-break-check pattern; the CellInjected event is raised only
        /// when all steps have passed.
        /// </summary>
        private bool InjectWhileRunning(int wellIndex, int sampleID, PropInject propInject)
        {
            MoveToWell(wellIndex);
            if (!InjectionBreakSequence()) return false;
            // The needle goes down in two stages, first to the impalement depth and then to the
            // injection depth, each at its own velocity.
            ZAxis.MoveToWellPos(propInject.MountImpalementPos, propInject.MountImpalementVelocity);
            if (!InjectionBreakSequence()) return false;
            // The wait is skipped for zero or negative values; Thread.Sleep takes the value as
            // milliseconds.
            if (propInject.WaitAfterImpalement > 0)
                System.Threading.Thread.Sleep(propInject.WaitAfterImpalement);
            if (!InjectionBreakSequence()) return false;
            ZAxis.MoveToWellPos(propInject.MountInjectionPos, propInject.MountInjectionVelocity);
            if (!InjectionBreakSequence()) return false;
            Injector.InjectCell(propInject.InjectVolume, propInject.InjectVelocity, propInject.InjectPrePause, propInject.InjectPostPause);
            if (!InjectionBreakSequence()) return false;
            ZAxis.MoveToTravelHeight();
            if (!InjectionBreakSequence()) return false;
            if (EvtInjectionState != null)
                EvtInjectionState(this, new InjectionStateEventArgs(enInjectionState.CellInjected, sampleID, wellIndex, propInject.InjectVolume));
            return true;
        }

        /// <summary>
        /// true pauses the run at the next break check; false lets it go on.
        /// </summary>
        public void InjectionHalt(bool halt)
        {
            this.injectionHalt = halt;
        }

        /// <summary>
        /// Also releases a halted run, since the halt wait exits once cancel is set.
        /// </summary>
        public void InjectionCancel()
        {
            this.injectionCancel = true;
        }

        /// <summary>
        /// Like cancel, this releases a halted run; if both are set, stop takes precedence.
        /// </summary>
        public void InjectionStop()
        {
            this.injectionStop = true;
        }

        /// <summary>
        /// References the injector first, then the Z axis, then the plate carrier.
        /// </summary>
        public override void Reference(bool forceReference)
        {
            this.Injector.Reference(forceReference);
            this.ZAxis.Reference(forceReference);
            this.PlateCarrier.Reference(forceReference);
        }

        /// <summary>
        /// Same steps as MoveToCoarsePosition.
        /// </summary>
        public void CoarsePosition()
        {
            this.ZAxis.Home();
            this.PlateCarrier.MoveToCoarsePosition();
            this.ZAxis.MoveToCoarsePosition();
        }

        public void Home()
        {
            this.Injector.Home();
            this.ZAxis.Home();
            this.PlateCarrier.Home();
        }

        /// <summary>
        /// Each pass draws the given volume at rinse position 1 and expels it at rinse position 2;
        /// a count of 0 or less returns true with no motion.
        /// </summary>
        public bool Rinse(int count, long volume)
        {
            for (int i = 0; i < count; i++)
            {
                if (!MoveToRinse1WhileRunning())
                    return false;
                // Only the aspirate pause comes from the defaults; the rinse injection step here
                // takes no settings.
                this.Injector.AspirateRinseWhileRunning(volume, propRoboInjectDefaults.Aspirate.PauseAfterAspiration);
                if (!MoveToRinse2WhileRunning())
                    return false;
                this.Injector.InjectRinseWhileRunning();
            }
            return true;
        }

        public void MoveToRinse1()
        {
            this.ZAxis.Home();
            this.PlateCarrier.MoveToRinse1();
            this.ZAxis.MoveToRinse1Pos();
        }

        public void MoveToRinse2()
        {
            this.ZAxis.Home();
            this.PlateCarrier.MoveToRinse2();
            this.ZAxis.MoveToRinse2Pos();
        }

        /// <summary>
        /// Checks for a break before and after each move, so a rinse can be left between any two
        /// motions.
        /// </summary>
        public bool MoveToRinse1WhileRunning()
        {
            if (!InjectionBreakSequence())
                return false;
            this.ZAxis.Home();
            if (!InjectionBreakSequence())
                return false;
            this.PlateCarrier.MoveToRinse1();
            if (!InjectionBreakSequence())
                return false;
            this.ZAxis.MoveToRinse1Pos();
            if (!InjectionBreakSequence())
                return false;
            return true;
        }

        /// <summary>
        /// Like MoveToRinse1WhileRunning, this runs the break check between the moves.
        /// </summary>
        public bool MoveToRinse2WhileRunning()
        {
            if (!InjectionBreakSequence())
                return false;
            this.ZAxis.Home();
            if (!InjectionBreakSequence())
                return false;
            this.PlateCarrier.MoveToRinse2();
            if (!InjectionBreakSequence())
                return false;
            this.ZAxis.MoveToRinse2Pos();
            if (!InjectionBreakSequence())
                return false;
            return true;
        }

        /// <summary>
        /// Unlike EmptyNeedle, this expels the given volume regardless of how much the injector
        /// holds.
        /// </summary>
        public void Waste(long volume)
        {
            MoveToWaste();
            this.Injector.InjectWaste(volume);
        }

        /// <summary>
        /// Does nothing when the syringe is empty, so no waste move is made.
        /// </summary>
        public void EmptyNeedle()
        {
            if (this.Injector.CurrentVolume > 0)
            {
                this.NotifyAction("Empty Needle");
                MoveToWaste();
                this.Injector.Empty();
            }
        }

        /// <summary>
        /// Homes Z before the carrier moves, then lowers to the waste position.
        /// </summary>
        public void MoveToWaste()
        {
            this.ZAxis.Home();
            this.PlateCarrier.MoveToWaste();
            this.ZAxis.MoveToWastePos();
        }

        /// <summary>
        /// Homes both Z and the carrier before Z and the injector go to their needle-change
        /// positions.
        /// </summary>
        public void MoveToChangeNeedlePosition()
        {
            this.ZAxis.Home();
            this.PlateCarrier.Home();
            this.ZAxis.MoveToChangeNeedlePosition();
            this.Injector.MoveToChangeNeedlePosition();
        }

        public void MoveToCoarsePosition()
        {
            this.ZAxis.Home();
            this.PlateCarrier.MoveToCoarsePosition();
            this.ZAxis.MoveToCoarsePosition();
        }

        /// <summary>
        /// Homes both Z and the carrier, then lowers Z to its adjustment position.
        /// </summary>
        public void MoveToTestInjectionPosition()
        {
            this.ZAxis.Home();
            this.PlateCarrier.Home();
            this.ZAxis.MoveToAdjustmentPosition();
        }
        #endregion
    }
}
