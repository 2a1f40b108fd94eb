/*
 * Abstract base for running user scripts against the robot controller. It picks a JavaScript or
 * Python engine and exposes itself and three helper objects to scripts under fixed variable names.
 * It also holds the ROI analysis, dialog variables and well/recording counters that scripts read
 * and change. StartScript loads the source, seeds standard variables from the amplifier, checks
 * syntax, resets ROIs and the clamp mode, and then hands control to the ScriptRunner. ROI bounds
 * flow both ways: outward to displays through EvtROI, and back from the display through
 * HandleDisplayROIChange into the shared RoiAnalyzer. Hardware, timing, recording and display
 * operations are abstract and left to derived classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

using Nini.Config;

using ScriptEngine;

using Roboocyte2;

using Robo2Analyzer;
using PropRobo2Analyzer;

using RoboCtl;
using RoboPropDll;
using Robo2DataDisplay;


namespace RoboScript
{
    public abstract class RoboScriptControlBase
    {
        #region enums

        /// <summary>
        /// Command carried by DisplayEventArgs to DisplayCommand or LTDisplayCommand. Each member
        /// has an explicit number, so reordering members leaves each command's value unchanged.
        /// </summary>
        public enum enDisplayCommand
        {
            Single = 0,
            Overlay = 1,
            Concatenate = 2,
            RemoveTraces = 3,
            ClearRois = 4,
            SetXAxis = 5,
            SetXAxisTracking = 6,
            SetXAxisTrackingMode = 7,
            SetYAxis = 8,
            SetYAxis2 = 9,
            SetYAxisTracking = 10,
            SetYAxisTrackingMode = 11,
            ZoomToFitX = 12,
            ZoomToFitY = 13,
            ZoomToFitY2 = 14,
            ShowMarker = 15,
            TrackYMin = 16,
            TrackYMax = 17
        }

        /// <summary>
        /// Tells an EvtROI subscriber whether the ROI with the given ID is created, moved or
        /// deleted on the display.
        /// </summary>
        public enum enROIAction
        {
            Add = 0,
            Set = 1,
            Remove = 2
        }


        public enum enDisplayTrackingModeX
        {
            Scroll = 0,
            ExpandCollapse = 1
        }


        public enum enDisplayTrackingModeY
        {
            ScaleMinMax = 0,
            ScaleMin = 1,
            ExpandCollapse = 2
        }

        #endregion enums

        #region constants

        public static int ANALYSIS_ROI_MARKER = -1;

        /// <summary>
        /// Default ROI bounds, in the same position units as the left/right values passed to the
        /// analyzer. The baseline window (500000–1000000) lies before the analysis window
        /// (2000000–2500000), and the drift-correction cursors (3000000–3200000) lie after both.
        /// </summary>
        private const long DEFAULT_BASELINE_LEFT = 500000L;
        private const long DEFAULT_BASELINE_RIGHT = 1000000L;
        private const long DEFAULT_DRIFTCORRECTION_LEFT = 3000000L;
        private const long DEFAULT_DRIFTCORRECTION_RIGHT = 3200000L;
        private const long DEFAULT_ANALYSIS_LEFT = 2000000L;
        private const long DEFAULT_ANALYSIS_RIGHT = 2500000L;

        /// <summary>
        /// Bounds attached to the Remove events sent by ResetToStandardROIs. A remove needs only
        /// the ID, so these values just fill the constructor arguments.
        /// </summary>
        private const long DEFAULT_ADDITIONAL_LEFT = 1500000L;
        private const long DEFAULT_ADDITIONAL_RIGHT = 1700000L;

        #endregion constants

        #region public members

        public ScriptObjectRobo Robo2 { get; set; }

        public PropRecordingInfos RecordingInfos { get; set; }

        public PropRecordingResults RecordingResults { get; set; }


        protected ScriptRunner ScriptRun;
        protected RoboLogger Logger;
        protected RoiAnalyzer Analyzer;
        protected IRoboScriptAPI roboControl;
        public BranelorScript RSEngine { get; set; }
        public string ScriptFileExtension { get { return RSEngine.ScriptFileExtension; } }
        protected PropAnalyzer propAnalyzer;
        protected RuntimeCheck runtimeCheck;

        #endregion

        #region protected members

        protected int CurrentScriptStepLine;
        /// <summary>
        /// Starts unsignaled. As an AutoResetEvent, each Set releases a single waiting thread and
        /// then resets itself.
        /// </summary>
        protected AutoResetEvent waitNextRTRecording = new AutoResetEvent(false);

        protected ScriptObjectRecDisplay RecDisplay;
        protected ScriptObjectControlDisplay ControlDisplay;
        protected ScriptObjectGilson GilsonCommands;
        protected string currentScriptFilename;

        /// <summary>
        /// -1 means no well is selected yet. ClearForNewPlate restores this value.
        /// </summary>
        protected int currentWellID = -1;
        protected int previousWellID = -1;
        public int CurrentRecordingID { get; set; }
        public int CurrentRecordingIDForWell { get; set; }
        public int CurrentIVCurveID { get; set; }

        /// <summary>
        /// Read-only view for derived classes. The value changes only through the field, which
        /// SetCurrentWellID implementations write.
        /// </summary>
        protected int CurrentWellID
        {
            get { return currentWellID; }
        }

        protected PropRecordingInfo CurrentRecInfo;

        protected LiquidHandlingInfos liquidHandlingInfoTmp = new LiquidHandlingInfos();

        protected PropWellList wellList;
        protected int NextSeries;
        protected int NextGroup;

        protected bool isTimeWarp;

        #endregion protected members


        #region private members

        private DialogVariableHandler DialogVariables;
        public StandardDialogVariableHandler StandardDialogVariables;

        public RoboScriptConfig ScriptConfig;

        #endregion private members

        #region public properties

        public AdditionalROIValue<int> CurrentAdditionalROIMinimum;
        public AdditionalROIValue<long> CurrentAdditionalROIPosMinimum;
        public AdditionalROIValue<int> CurrentAdditionalROIMaximum;
        public AdditionalROIValue<long> CurrentAdditionalROIPosMaximum;
        public AdditionalROIValue<int> CurrentAdditionalROIAverage;
        public AdditionalROIValue<double> CurrentAdditionalROIArea;

        // Events

        public event EventHandler<ROIEventArgs> EvtROI;
        public event EventHandler<WellEventArgs> EvtSetWellID;

        #endregion public properties

        #region event args
        /// <summary>
        /// Arguments for DisplayCommand and LTDisplayCommand. The constructor sets only Command, so
        /// Min, Max and FeatureOn keep their defaults (0, 0, false) unless the caller assigns them.
        /// </summary>
        public class DisplayEventArgs : EventArgs
        {
            public enDisplayCommand Command { get; set; }
            public int Min { get; set; }
            public int Max { get; set; }
            public bool FeatureOn { get; set; }
            public DisplayEventArgs(enDisplayCommand command)
            {
                Command = command;
            }
        }

        /// <summary>
        /// Describes one ROI change for EvtROI subscribers. Constructors that take no colour use
        /// Color.Empty, and the ID-only form sets both bounds to 0, which suits Remove actions.
        /// </summary>
        public class ROIEventArgs : EventArgs
        {
            public enROIAction ROIAction { get; set; }
            public int ID { get; set; }
            public long Left { get; set; }
            public long Right { get; set; }
            public Color Color { get; set; }
            public ROIEventArgs(enROIAction roiAction, int id, Color color, long left, long right)
            {
                ROIAction = roiAction;
                ID = id;
                Color = color;
                Left = left;
                Right = right;
            }
            public ROIEventArgs(enROIAction roiAction, int id, long left, long right)
            {
                ROIAction = roiAction;
                ID = id;
                Color = Color.Empty;
                Left = left;
                Right = right;
            }
            public ROIEventArgs(enROIAction roiAction, int id)
            {
                ROIAction = roiAction;
                ID = id;
                Color = Color.Empty;
                Left = 0;
                Right = 0;
            }
        }

        /// <summary>
        /// WellID can only be set by the constructor, while PreviousWellID stays publicly writable.
        /// </summary>
        public class WellEventArgs : EventArgs
        {
            public int WellID { get; private set; }
            public int PreviousWellID { get; set; }
            public WellEventArgs(int previousWellID, int wellID)
            {
                PreviousWellID = previousWellID;
                WellID = wellID;
            }
        }

        #endregion event args

        #region public methods

        /// <summary>
        /// runtimeCheck is the same instance that the constructor hands to roboControl and to every
        /// AdditionalROIValue. Toggling it here therefore affects all of them at once.
        /// </summary>
        public void EnableRuntimeChecks(bool enable)
        {
            runtimeCheck.Enabled = enable;
        }
                
        /// <summary>
        /// The order of steps matters. InitScriptEngine must run before InitScriptObjects, because
        /// registering the script objects calls RSEngine.SetVariable, and RSEngine is null until
        /// the engine is created.
        /// </summary>
        public RoboScriptControlBase(IRoboScriptAPI control, EnScriptLang ScriptLanguage, RoboLogger logger, RoboScriptConfig cfg, IniConfigSource iniCfgRoboScript)
        {
            propAnalyzer = new PropAnalyzer();
            Analyzer = new RoiAnalyzer(propAnalyzer);

            roboControl = control;

            Logger = logger;
            ScriptConfig = cfg;
            RecordingInfos = null;
            RecordingResults = new PropRecordingResults();

            // One RuntimeCheck object is shared by this class, the controller and the ROI value
            // holders, so they all see the same state.
            runtimeCheck = new RuntimeCheck();
            roboControl.RuntimeCheck = runtimeCheck;

            RecDisplay = new ScriptObjectRecDisplay(this, logger);
            ControlDisplay = new ScriptObjectControlDisplay(this, logger);
            GilsonCommands = new ScriptObjectGilson(this, logger);            

            DialogVariables = new DialogVariableHandler();
            StandardDialogVariables = new StandardDialogVariableHandler(iniCfgRoboScript, RSEngine);

            // All six holders read from the same RoiAnalyzer, so they reflect whatever additional
            // ROIs are currently set on it.
            CurrentAdditionalROIMinimum = new AdditionalROIValue<int>(Analyzer, runtimeCheck);
            CurrentAdditionalROIPosMinimum = new AdditionalROIValue<long>(Analyzer, runtimeCheck);
            CurrentAdditionalROIMaximum = new AdditionalROIValue<int>(Analyzer, runtimeCheck);
            CurrentAdditionalROIPosMaximum = new AdditionalROIValue<long>(Analyzer, runtimeCheck);
            CurrentAdditionalROIAverage = new AdditionalROIValue<int>(Analyzer, runtimeCheck);
            CurrentAdditionalROIArea = new AdditionalROIValue<double>(Analyzer, runtimeCheck);

            InitScriptEngine(ScriptLanguage);
            InitScriptObjects();

            CurrentRecInfo = null;

            isTimeWarp = false;
        }


        public int GetCurrentWellID()
        {
            return currentWellID;
        }


        public abstract void SetCurrentWellID(int wellID);

        /// <summary>
        /// Prepares for a new plate: it stores the plate's recording infos, sets the recording and
        /// well counters to -1 (none), and empties the accumulated results.
        /// </summary>
        public virtual void ClearForNewPlate(PropRecordingInfos recInfos)
        {
            RecordingInfos = recInfos;
            CurrentRecordingID = -1;
            CurrentRecordingIDForWell = -1;
            currentWellID = -1;
            RecordingResults.Clear();
        }

        #region information / questions

        /// <summary>
        /// Derived classes decide how messages and yes/no questions reach the user.
        /// </summary>
        public abstract void Information(string msg);
        public abstract bool Question(string msg);

        #endregion information / questions

        #region amplifier

        public abstract void SetHoldingCurrent(int value);
        public abstract void SetHoldingVoltage(int value);
        public abstract void SetVoltageClamp();
        public abstract void SetCurrentClamp();

        public abstract void SetAmplifierCoefficients(int proportionalCoefficient, int integralCoefficient);

        public abstract void SetAmplifierAutoCrossTalkCompensation(bool on);

        public abstract void SetAmplifierCrossTalkCompensationOffset(int cx);

        public abstract void SetCurrentSourceRelais(bool on);

        #endregion amplifier

        #region Microscope

        public abstract void SetBlueLED(bool on);
        public abstract bool GetBlueLED();
        public abstract void SetBlueLEDToggleSlow(bool on);
        public abstract bool GetBlueLEDToggleSlow();

        public abstract void SetRedLED(bool on);
        public abstract bool GetRedLED();
        public abstract void SetRedLEDToggleSlow(bool on);
        public abstract bool GetRedLEDToggleSlow();

        #endregion Microscope

        #region measurement / checks

        public abstract int GetResistance_I();
        public abstract int GetResistance_U();

        public abstract int GetAlignmentPositionX();
        public abstract int GetAlignmentPositionY();
        public abstract int GetAlignmentPositionZ();

        public abstract void ClearDCOffset();
        public abstract bool DCOffsetCorrection_U(int difference, int delay, int wait, int numLoops);

        public abstract bool ResistanceCheck_I(int minValue, int maxValue);
        public abstract bool ResistanceCheck_U(int minValue, int maxValue);

        public abstract bool Impale(int minRmp, int numStepsMax, int stepSize, int wait);
        public abstract bool Impalement(int minRMP, int numSteps_I, int numSteps_U, int stepSize, int wait);

        public abstract bool InitialLeakCurrentCheck(int minValue, int maxValue);
        public abstract bool LeakCurrentCheck(int minValue, int maxValue, int numLoops, int wait);

        #endregion measurement / checks

        #region wash cycles

        public abstract void WashCycleAll(int startTime, int wait, int valve, int pumpSpeed);
        public abstract void WashCycleNotRecorded(int startTime, int wait, int valve, int pumpSpeed);
        public abstract void WashCycleGilsonPortAll(int startTime, int wait, int port, int pumpSpeed);
        public abstract void WashCycleGilsonPortNotRecorded(int startTime, int wait, int port, int pumpSpeed);
        public abstract void WashCycleGilsonRackAll(int startTime, int wait, int slot, int tube, int pumpSpeed);
        public abstract void WashCycleGilsonRackNotRecorded(int startTime, int wait, int slot, int tube, int pumpSpeed);

        #endregion wash cycles

        #region recording

        public abstract void StartLTRecording();
        public abstract void StopLTRecording();
        public abstract void StartRecording();
        public abstract void StopRecording();

        public abstract int SetSampleRate(int rate);
        public abstract int SetControlSampleRate(int rate);

        public abstract void RunTable(RealtimeTableManager rtTable);
        public abstract void StartRtRecording(RealtimeTableManager rtTable, int sampleRate, string protocolName);
        public abstract void RecordIVProtocol(string protocolName);

        public abstract void StopScript(BranelorScript.EnScriptStopReason reason);

        #endregion recording

        #region ROI settings

        public abstract void SetBaselineROI(long left, long right);
        public abstract void SetDriftCursors(long left, long right);
        public abstract void SetAnalysisROI(long left, long right);
        public abstract int AddAdditionalAnalysisROI(long left, long right);
        public abstract void SetAdditionalAnalysisROI(int id, long left, long right);
        public abstract void RemoveAdditionalAnalysisROI();

        #endregion ROI settings

        #region recording information

        public abstract void TransmitRecordingTag(int value);
        public abstract void TransmitVoltage(int value, int roiIndex);
        public abstract void TransmitCompoundValve(int valve, int roiIndex);
        public abstract void TransmitCompoundGilson(int slot, int tube, int roiIndex);
        public abstract void SetRecordingSeries(int v);
        internal abstract void SetWellInfo(string key, string value);

        #endregion recording information

        #region display

        public abstract void DisplayCommand(DisplayEventArgs args);
        public abstract void LTDisplayCommand(DisplayEventArgs args);

        #endregion display

        #region valves / pumps

        public abstract void OpenValve(int valve);
        public abstract void CloseAllValves();
        public abstract void PumpOn(int index, short speed);
        public abstract void PumpOff(int index);
        public abstract bool IsPumpOn(int index);
        public abstract int GetMaxNumValves();

        #endregion valves / pumps

        #region Gilson

        public abstract void Reset();
        public abstract void SetGilsonRacks(string rack1, string rack2, string rack3, string rack4, string rack5);
        public abstract void MoveToTube(int slot, int tube);
        public abstract void MoveToPort(int port);
        public abstract void MoveToRinse();
        public abstract void MoveToDrain();
        public abstract void MoveHome();
        public abstract void MoveUp();
        public abstract void GPump(int speed, bool forward);
        public abstract void GPumpStop();
        public abstract void SolenoidValveOn(int index);
        public abstract void SolenoidValveOff(int index);

        #endregion Gilson

        #region timing

        public abstract void Wait(int sec);
        public abstract void WaitMilliSec(int sec);
        public abstract void StartTimer();
        public abstract void WaitForTimer(int seconds);

        #endregion timing

        #region axis

        public abstract void ReferenceXY();
        public abstract void ReferenceZ();
        public abstract void MoveToWell(int wellIndex);
        public abstract void MoveToHomePos();
        public abstract void MoveToChangePlatePos();
        public abstract void MoveToParkPos();
        public abstract void MoveToCoarsePos();
        public abstract void ZMoveHome();
        public abstract void ZMoveToLiquid();
        public abstract void ZMoveToOocyte();
        public abstract void ZMoveStepDown(int stepSize);
        public abstract void ZMoveStepUp(int stepSize);
        public abstract void SetAxisLight(bool on);
        public abstract bool GetAxisLight();

        #endregion axis

        #region script control

        /// <summary>
        /// Only stores the flag. The constructor sets it to false.
        /// </summary>
        public void EnableTimeWarp(bool enable)
        {
            isTimeWarp = enable;
        }

        public void SetStandardVariables()
        {
        }

        /// <summary>
        /// Convenience overload that turns the integer into text. For example, value 5 is stored as
        /// "5" and parsed back to 5 for the engine.
        /// </summary>
        public void SetDialogVariable(string name, int value, string description = "")
        {
            SetDialogVariable(name, value.ToString(), description);
        }

        public void SetDialogVariable(string name,
                string value,
                string description = "")
        {
            // Both checks run first, so the variable is registered only while no LT recording and
            // no normal recording is active.
            runtimeCheck.AssureLTRecordingOff();
            runtimeCheck.AssureRecordingOff();
            DialogVariable variable = new DialogVariable(name, description, value);
            DialogVariables.AddVariable(name, variable);
            // The text is read with int.Parse, so a value that is not a whole number throws
            // FormatException. By this point the variable has already been added to
            // DialogVariables.
            RSEngine.SetVariable(name, int.Parse(value));
        }

        /// <summary>
        /// Lets the user edit every registered dialog variable in a grid. The engine only receives
        /// the new values if the user confirms with OK.
        /// </summary>
        public void ShowDialog()
        {
            runtimeCheck.AssureLTRecordingOff();
            runtimeCheck.AssureRecordingOff();

            VariableDialog dlg = new VariableDialog();
            foreach (DialogVariable v in DialogVariables)
            {
                // Column order is name, value, description. The read-back loop depends on this
                // order, reading cell 0 as the name and cell 1 as the value.
                string[] row = { v.name, v.value, v.description };
                dlg.gvVariables.Rows.Add(row);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (DataGridViewRow row in dlg.gvVariables.Rows)
                {
                    string value = (string)row.Cells[1].Value;
                    string varname = (string)row.Cells[0].Value;
                    DialogVariables.SetValue(varname, value);
                    int val;
                    // Unlike SetDialogVariable, this uses TryParse and ignores its result.
                    // Non-numeric input therefore sets the engine variable to 0 instead of
                    // throwing.
                    int.TryParse(value, out val);
                    RSEngine.SetVariable(DialogVariables.GetName(varname), val);
                }
            }
        }

        public int GetAllowedSampleRate(int rate)
        {
            return PropAmplifier.GetAllowedSampleRate(rate);
        }

        #endregion script control

        #region ROI analysis

        /// <summary>
        /// Returns the analyzer and the display to the default baseline and analysis ROIs.
        /// numRoisOld must be read before Analyzer.ResetToStandardROIs, which may change the
        /// additional-ROI count.
        /// </summary>
        public void ResetToStandardROIs()
        {
            int numRoisOld = Analyzer.GetNumberOfAdditionalAnalysisROIs();
            Analyzer.ResetToStandardROIs();
            ResetStandardROIs();
            // Sends Remove for every display ID from 0 up to and including numRoisOld +
            // NUMBER_OF_STANDARD_ROIS. For example, with 2 old additional ROIs and
            // NUMBER_OF_STANDARD_ROIS equal to 2, IDs 0 through 4 are removed.
            for (int i = 0; i < numRoisOld + AnalysisROIs.NUMBER_OF_STANDARD_ROIS + 1; i++)
            {
                if (EvtROI != null)
                {
                    EvtROI(this, new ROIEventArgs(enROIAction.Remove, i, Color.Blue, DEFAULT_ADDITIONAL_LEFT, DEFAULT_ADDITIONAL_RIGHT));
                }
            }
            // The display gets the baseline ROI (blue) and the analysis ROI (green) back with
            // their default bounds. The drift cursors are set in the analyzer only; no event is
            // raised for them.
            if (EvtROI != null)
            {
                EvtROI(this, new ROIEventArgs(enROIAction.Add, AnalysisROIs.BASELINE_ROI_DISPLAY_ID, Color.Blue, DEFAULT_BASELINE_LEFT, DEFAULT_BASELINE_RIGHT));
            }
            if (EvtROI != null)
            {
                EvtROI(this, new ROIEventArgs(enROIAction.Add, AnalysisROIs.ANALYSIS_ROI_DISPLAY_ID, Color.Green, DEFAULT_ANALYSIS_LEFT, DEFAULT_ANALYSIS_RIGHT));
            }
        }

        /// <summary>
        /// Clears every ROI in the analyzer and then applies the defaults. Unlike
        /// ResetToStandardROIs, it raises no EvtROI events, so the display is left unchanged.
        /// </summary>
        public void InitStandardROIs()
        {
            Analyzer.ClearROIs();
            ResetStandardROIs();
        }

        private void ResetStandardROIs()
        {
            Analyzer.SetBaselineROI(DEFAULT_BASELINE_LEFT, DEFAULT_BASELINE_RIGHT);
            Analyzer.SetDriftCursors(DEFAULT_DRIFTCORRECTION_LEFT, DEFAULT_DRIFTCORRECTION_RIGHT);
            Analyzer.SetAnalysisROI(DEFAULT_ANALYSIS_LEFT, DEFAULT_ANALYSIS_RIGHT);
        }

        #endregion ROI analysis

        #region ROI communication Robo2File -> script

        /// <summary>
        /// Maps a cursor moved on the display back into the analyzer. Baseline and analysis IDs are
        /// matched first. Any other ID below NUMBER_OF_STANDARD_ROIS + MAX_ADDITIONAL_ROIS becomes
        /// additional-ROI index ID − NUMBER_OF_STANDARD_ROIS; for example, ID
        /// NUMBER_OF_STANDARD_ROIS + 1 maps to index 1. IDs at or above that bound are ignored.
        /// </summary>
        public void HandleDisplayROIChange(PanelIOC.ROICursorEventArgs e)
        {
            if (e.ID == AnalysisROIs.BASELINE_ROI_DISPLAY_ID)
            {
                Analyzer.SetBaselineROI(e.Left, e.Right);
            }
            else if (e.ID == AnalysisROIs.ANALYSIS_ROI_DISPLAY_ID)
            {
                Analyzer.SetAnalysisROI(e.Left, e.Right);
            }
            else if (e.ID < AnalysisROIs.NUMBER_OF_STANDARD_ROIS + AnalysisROIs.MAX_ADDITIONAL_ROIS)
            {
                Analyzer.SetAdditionalAnalysisROI(e.ID - AnalysisROIs.NUMBER_OF_STANDARD_ROIS, e.Left, e.Right);
            }
        }

        #endregion ROI communication Robo2File -> script

        /// <summary>
        /// Returns true once the runner has been started, and false when the syntax check fails or
        /// an exception is caught. Exceptions thrown by LoadScript or InitForScriptStart happen
        /// before the try block and reach the caller.
        /// </summary>
        public virtual bool StartScript(FileInfo fileInfo, string source, out string errors)
        {
            Logger.LogSystemMsg(enLogSource.Script, "Starting script execution");
            Logger.LogSystemMsg(enLogSource.Script, "Date: " + System.DateTime.Now.ToString("s"));
            Logger.LogSystemMsg(enLogSource.Script, "loading script file");

            string scriptInfo = fileInfo.Name + " -- " + fileInfo.LastWriteTime.ToString("s");
            currentScriptFilename = fileInfo.FullName;
            Logger.LogSystemMsg(enLogSource.Script, scriptInfo);

            RSEngine.LoadScript(source);

            // Robo2 is reinitialised with the script name and the standard dialog variables, so
            // that the amplifier values set next are applied to fresh state.
            Robo2.InitForScriptStart(fileInfo.Name, StandardDialogVariables);

            int pGain, iGain;
            // The controller's current proportional and integral gains become script variables.
            // Scripts therefore start from the values actually set on the amplifier.
            roboControl.GetAmplifierCoefficients(out pGain, out iGain);
            Robo2.SetStandardVariableValue(@"AMPLIFIER_GAIN_P", pGain);
            Robo2.SetStandardVariableValue(@"AMPLIFIER_GAIN_I", iGain);

            liquidHandlingInfoTmp.Reset();

            // If the syntax check fails, errors holds whatever SyntaxOK produced.
            errors = String.Empty;
            try
            {
                if (RSEngine.SyntaxOK(out errors))
                {
                    // Before each run, ROIs go back to their defaults (which also raises the
                    // display events), the holding current is set to 0, and current clamp is
                    // selected.
                    ResetToStandardROIs();
                    SetHoldingCurrent(0);
                    SetCurrentClamp();
                    SetStandardVariables();
                    ScriptRun.RunScript();
                    return true;
                }
                return false;
            }
            catch (NullReferenceException e)
            {
                errors = e.Message;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds two parallel lists, indices and well names, in the order returned by
        /// GetSelectedForRecording, so that position i refers to the same well in both lists. Both
        /// lists are then handed to Robo2.
        /// </summary>
        public void SetSelectedForRecording(PropWellList propWellList, PropPlateConfig config)
        {
            wellList = propWellList;
            List<int> selectedWells = new List<int>();
            List<string> selectedWellNames = new List<string>();
            List<int> selectedForRecording = propWellList.GetSelectedForRecording();
            foreach (int wellIndex in selectedForRecording)
            {
                selectedWells.Add(wellIndex);
                selectedWellNames.Add(config.GetWellNameFromIndex(wellIndex));
            }
            Robo2.SelectedWells = selectedWells;
            Robo2.SelectedWellNames = selectedWellNames;
        }
        #endregion public methods

        #region protected methods

        /// <summary>
        /// Scripts reach these objects by the names "Robo2", "RecDisplay", "ControlDisplay" and
        /// "Gilson". Renaming any of them breaks scripts that use the old name.
        /// </summary>
        protected void InitScriptObjects()
        {
            // Robo2 is told whether the controller is a RoboControllerScriptCheck, which is the
            // checking variant of the controller.
            bool isCheckerScriptControl = (roboControl is RoboCtl.RoboControllerScriptCheck);
            Robo2 = new ScriptObjectRobo(this, Logger, RSEngine, StandardDialogVariables, isCheckerScriptControl);
            RSEngine.SetVariable("Robo2", Robo2);
            RSEngine.SetVariable("RecDisplay", RecDisplay);
            RSEngine.SetVariable("ControlDisplay", ControlDisplay);
            RSEngine.SetVariable("Gilson", GilsonCommands);
        }

        protected class ScriptException : Exception
        {
            public ScriptException(string msg) :
                base(msg)
            { }
        }

        /// <summary>
        /// Raises EvtROI only when there is at least one subscriber.
        /// </summary>
        protected void OnROIEvent(ROIEventArgs e)
        {
            if (EvtROI != null)
            {
                EvtROI(this, e);
            }
        }

        protected void OnEvtSetWellID(int previousWellID, int wellID)
        {
            if (EvtSetWellID != null)
            {
                EvtSetWellID(this, new WellEventArgs(previousWellID, wellID));
            }
        }

        #endregion protected methods

        #region private methods

        /// <summary>
        /// EnScriptLang.JavaScript selects the JavaScript engine; every other value selects the
        /// Python engine. The ScriptRunner is bound to whichever engine is created here.
        /// </summary>
        private void InitScriptEngine(EnScriptLang ScriptLanguage)
        {
            if (ScriptLanguage == EnScriptLang.JavaScript)
                RSEngine = new BranelorJsScript();
            else
                RSEngine = new BranelorPyScript();
            ScriptRun = new ScriptRunner(RSEngine);
        }

        #endregion private methods
    }
}
