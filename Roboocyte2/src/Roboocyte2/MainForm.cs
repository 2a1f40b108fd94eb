/*
 * Builds and starts the main window. The constructor creates the two plot displays and sets up the
 * script editor. Load then runs the start-up chain: settings files, working directories, database,
 * device connection, script control and recorder. It wires the script and device events to
 * handlers in the other partial files. The partial files share state through plateSettings, ctlR2,
 * ScriptControl and flags such as IsDeviceConnected, IsDummyPlate and the current script name,
 * which the enable helpers read. Each step depends on the ones before it, and a failed required
 * step closes the program and returns early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using RoboCtl;
using RoboDataReader;
using RoboGUI;
using RoboScript;
using Roboocyte2Tools;
using Roboocyte2Tools.LiquidSetup;
using RoboPropDll;
using RoboTools;
using Robo2DB;
using Robo2FileIO;
using static ScriptEngine.BranelorScript;

namespace Roboocyte2
{
    public partial class MainForm : Form, ILogger
    {
        /// <summary>
        /// Appended when the New Empty Plate handler builds a file name from a plate ID; opening
        /// plates and the debug dummy plate use PlateSettings.FileExtension instead.
        /// </summary>
        private const string PlateFileExtension = "rpf";
        /// <summary>
        /// Plate type looked up in the plate ini by InitDefaultPlate at start-up and assigned to
        /// the debug dummy plate.
        /// </summary>
        private const string STANDARD_PLATE = "Nunc Standard 12x8";
        /// <summary>
        /// File names are resolved through ConfigFileHelper. The user ini holds window, path and
        /// option settings. The common cfg must exist or Load closes the program. The Roboinject
        /// ini is only read for its plate directory.
        /// </summary>
        public const string appSettingsFileName = "Roboocyte2.ini";
        private const string appSettingsDebugFileName = "Roboocyte2_Debug.ini";
        private const string commonConfigFileName = "Roboocyte2.cfg";
        private const string roboScriptSettingsFileName = "Roboscript.ini";
        private const string RoboinjectProductName = "Roboinject";
        private const string appSettingsFileNameRoboinject = "RoboInjectParams.ini";
        /// <summary>
        /// Used both as the default database name under the personal base path and as the source
        /// file next to the executable that CopyNeededFiles copies there.
        /// </summary>
        private const string defaultDatabase = "Roboocyte2.accdb";
        private const string dbTemplate = "Roboocyte2_Template.accdb";

        /// <summary>
        /// The recording display sits in the upper left split panel and the long-term display in
        /// the lower one; both are created in the constructor, not by the designer.
        /// </summary>
        private readonly Robo2DataDisplay.PropertyGUIMode displayRecordingProperty;
        private readonly Robo2DataDisplay.PanelIOCModeRecording displayRecording;
        private Robo2DataDisplay.PropertyGUI2Y displayLongTermProperty;
        private Robo2DataDisplay.PanelIOC2YLongTerm displayLongTerm;

        /// <summary>
        /// Created at the start of Load, so every method that builds ini, plate or database paths
        /// through it relies on Load having run.
        /// </summary>
        private ConfigFileHelper cfh;
        private string roboinjectPlatesDirectory;
        /// <summary>
        /// Null when the common config turns the database off; the database-writing handlers check
        /// databaseUsed before touching it, and the database tool replaces it after a switch.
        /// </summary>
        private Robo2DBManager dbMan;
        private bool databaseUsed;
        private bool RecorderUsed;
        /// <summary>
        /// Filled by UpdateInjectionPlateDBInfo from the plate data and stamped onto the well info,
        /// compound and ROI rows written while that plate is open.
        /// </summary>
        private string currentPlateID;
        private string currentPlateGUID;

        /// <summary>
        /// Zero-based editor line that carries the current-step style; it is removed before the
        /// next step is highlighted.
        /// </summary>
        private int lastLine;
        /// <summary>
        /// Zero-based editor line that carries the error style; ClearEditors only clears it when it
        /// is zero or more and then resets it to RoboScriptControl.NotInitialized.
        /// </summary>
        private int lastErrorLine;
        private int styleCurrent;
        private int styleError;

        /// <summary>
        /// JavaScript by default; the constructor switches to IPython when "-p" is passed, and the
        /// value goes to the editor setup and to RoboScriptControl.
        /// </summary>
        private EnScriptLang ScriptLanguage;
        private RoboLogger Logger;
        private RoboScriptControl ScriptControl;
        private PropRobo propRobo;
        private ControlR2 ctlR2;
        private Recorder recorder;
        private string LogFileName;
        private LogFileManager logFileManager;

        /// <summary>
        /// Only the manager matching AppSettings.GilsonUsed is created; LoadLiquidConfigurations
        /// replaces it on every call, and the current configuration stays null when no saved name
        /// matches.
        /// </summary>
        private LiquidConfigurationManager<ValveCompoundConfiguration> configManagerValve;
        private ValveCompoundConfiguration currentValveCompoundConfiguration;
        private LiquidConfigurationManager<GilsonCompoundConfiguration> configManagerGilson;
        private GilsonCompoundConfiguration currentGilsonCompoundConfiguration;

        /// <summary>
        /// True only for the debug dummy plate; it keeps Start and the alignment wizard disabled
        /// and suppresses log files when a script ends.
        /// </summary>
        private bool IsDummyPlate;
        /// <summary>
        /// Set by well selection and by a script start; FormClosing saves the plate when it is
        /// true.
        /// </summary>
        private bool documentDirty;
        private Queue<string> batchTestScriptFiles;
        private bool batchTestInProgress;
        /// <summary>
        /// Takes StartScript's result and is cleared in OnScriptFinished; while it is true the form
        /// refuses to close.
        /// </summary>
        private bool isScriptInProgress;
        private bool IsDeviceConnected;

        /// <summary>
        /// Empty means no script is loaded: Start stays disabled and the edit and save-as commands
        /// show an error instead.
        /// </summary>
        private string currrentRecordingScriptFileName = String.Empty;
        private string currentPlateFileName = String.Empty;

        /// <summary>
        /// One instance for the whole session; opening, creating and debug set-up all overwrite its
        /// contents in place, and its Config is handed to ControlR2 in InitRoboControl.
        /// </summary>
        private readonly PlateSettings plateSettings = new PlateSettings();

        /// <summary>
        /// Assigned in Load from the user ini before anything else reads it.
        /// </summary>
        internal ApplicationSettings AppSettings { get; set; }
        private ApplicationSettingsDebug AppSettingsDebug { get; set; }

        public MainForm(String[] args)
        {
            // Must run first: every designer field used below, including the split panels that
            // receive the plots, is created here.
            InitializeComponent();

            // define modes
            displayRecordingProperty = new Robo2DataDisplay.PropertyGUIMode();
            displayRecordingProperty.PlotAxisXLabel = "Time [ms]";
            displayRecordingProperty.PlotAxisXMin = 0;
            displayRecordingProperty.PlotAxisXSpan = 5000000;
            displayRecordingProperty.PlotAxisXUnitFactor = 1e-3;
            displayRecordingProperty.PlotAxisYMin = -1e6;
            displayRecordingProperty.PlotAxisYSpan = 1.1e6;
            displayRecordingProperty.PlotAxisYLabel = "Current [nA]";
            displayRecordingProperty.PlotAxisYUnitFactor = 1e-4;

            // ROI cursors on the recording plot are placed by script commands through
            // OnScriptControl_EvtROI; user dragging is turned off and the left cursor cannot go
            // below zero.
            displayRecording = new Robo2DataDisplay.PanelIOCModeRecording(displayRecordingProperty);
            displayRecording.RoiCursorsLeftBoundedToZero = true;
            displayRecording.RoiCursorsUserCanMove = false;
            splitHorizontalLeft.Panel1.Controls.Add(displayRecording);
            displayRecording.EvtROICursor += displayRecording_EvtROICursor;
            displayRecording.EvtLineCursor += displayRecording_EvtLineCursor;

            displayLongTermProperty = new Robo2DataDisplay.PropertyGUI2Y();
            displayLongTermProperty.PlotAxisXLabel = "Time [s]";
            displayLongTermProperty.PlotAxisXMin = 0;
            displayLongTermProperty.PlotAxisXSpan = 5000000;
            displayLongTermProperty.PlotAxisXUnitFactor = 1e-6;
            displayLongTermProperty.PlotAxisYMin = -1e6;
            displayLongTermProperty.PlotAxisYSpan = 1.1e6;
            displayLongTermProperty.PlotAxisYLabel = "Current [nA]";
            displayLongTermProperty.PlotAxisYColor = System.Drawing.Color.Red;
            displayLongTermProperty.PlotAxisYUnitFactor = 1e-4;
            displayLongTermProperty.PlotAxisY2Min = -800000;
            displayLongTermProperty.PlotAxisY2Span = 1.2e6;
            displayLongTermProperty.PlotAxisY2Label = "Voltage [mV]";
            displayLongTermProperty.PlotAxisY2UnitFactor = 1e-4;
            displayLongTermProperty.PlotAxisY2Color = System.Drawing.Color.Blue;

            // The long-term display has a second Y axis, which ClearDisplays fills with two
            // further channels.
            displayLongTerm = new Robo2DataDisplay.PanelIOC2YLongTerm(displayLongTermProperty);
            splitHorizontalLeft.Panel2.Controls.Add(displayLongTerm); 

            ScriptLanguage = EnScriptLang.JavaScript;

            // Any argument equal to "-p" selects IPython; all other arguments are ignored.
            foreach (String p in args)
            {
                if (p == "-p")
                {
                    ScriptLanguage = EnScriptLang.IPython;
                }
            }

            // The form itself is the ILogger behind RoboLogger, so script and control messages end
            // up in LogMsg and the Log tab.
            Logger = new RoboLogger(this);

            logFileManager = new LogFileManager();

            // Sets up the script editor for the chosen language and returns the style index for
            // the current step (Item1) and for an error line (Item2).
            var v = Roboocyte2.GlobalUtils.InitSyntaxEdit(ScriptLanguage, syntaxEditScript, javaScriptParser, languageParserPython, null);

            styleCurrent = v.Item1;
            styleError = v.Item2;

            lastLine = 0;

            lastErrorLine = 0;

            LogFileName = String.Empty;

            // Nothing can start yet because there is no device, plate or script; passing false
            // disables Start while enabling Stop, as SetEnableToolStripScriptCanStart does for
            // false.
            SetEnableToolStripScriptCanStart(false);
            SetEnableManualMode(false);
            SetEnableLoadTab(true);
            SetEnableAlignmentWizard(false);

            menuFileClosePlate.Enabled = false;

            documentDirty = false;

            isScriptInProgress = false;

            batchTestInProgress = false;
        }

        #region Event Handling

        /// <summary>
        /// Keeps Start and Stop opposite except when the device is missing. With enable false
        /// (script running or plate closed), Start is off and Stop is on. With enable true, Start
        /// comes on only when the device is connected, a plate ID is set, the plate is not the
        /// dummy plate and a script is loaded. Otherwise Start is off and Stop stays on, and a
        /// disconnected device also turns Stop off. Example: connected, real plate, no script gives
        /// Start off and Stop on; disconnected gives both off.
        /// </summary>
        private void SetEnableToolStripScriptCanStart(bool enable)
        {
            if (enable == true)
            {
                if ((IsDeviceConnected == true) && (plateSettings.PlateInfo.PlateID != null) && (IsDummyPlate == false) && (currrentRecordingScriptFileName != String.Empty))
                {
                    menuRoboocyteStart.Enabled = enable;
                    toolStripButtonStart.Enabled = enable;
                    menuRoboocyteStop.Enabled = !enable;
                    toolStripButtonStop.Enabled = !enable;
                }
                else
                {
                    menuRoboocyteStart.Enabled = false;
                    toolStripButtonStart.Enabled = false;
                    menuRoboocyteStop.Enabled = true;
                    toolStripButtonStop.Enabled = true;
                }
                if (IsDeviceConnected == false)
                {
                    menuRoboocyteStop.Enabled = false;
                    toolStripButtonStop.Enabled = false;
                }
            }
            else
            {
                menuRoboocyteStart.Enabled = false;
                toolStripButtonStart.Enabled = false;
                menuRoboocyteStop.Enabled = true;
                toolStripButtonStop.Enabled = true;
            }
        }

        /// <summary>
        /// Runs start-up in dependency order. Each Close() followed by return aborts the rest,
        /// leaving ScriptControl, ctlR2 or dbMan unset, which FormClosing tolerates by checking
        /// ScriptControl for null.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // read ini files

            cfh = new ConfigFileHelper(appSettingsFileName, Application.ProductName);

            string appSettingsFile = cfh.GetUserAppSettingsIniFileName();
            Nini.Config.IniConfigSource iniCfg;

            // A user ini that fails to parse is deleted and recreated empty, so the program starts
            // with default settings. If the delete fails, the constructor is tried once more and
            // any exception from that attempt propagates.
            try
            {
                iniCfg = new Nini.Config.IniConfigSource(appSettingsFile);
            }
            catch (Nini.Ini.IniException)
            {
                try
                {
                    File.Delete(appSettingsFile);
                    iniCfg = new Nini.Config.IniConfigSource(appSettingsFile);
                }
                catch (Exception)
                {
                    iniCfg = new Nini.Config.IniConfigSource(appSettingsFile);
                }
            }
            AppSettings = new ApplicationSettings(iniCfg);

            // Debug settings live in a separate user ini and are only read by
            // InitializePlateForDebugMode.
            AppSettingsDebug = new ApplicationSettingsDebug(cfh.GetUserIniFileName(appSettingsDebugFileName));


            // The common configuration is mandatory; without it the program closes before any
            // device or database work.
            string commonCfgFile = cfh.GetIniFileName(commonConfigFileName);
            if (File.Exists(commonCfgFile) == false)
            {
                GeneralGUITools.DisplayStandardErrorMessage("Missing Roboocyte2 configuration file: " + commonCfgFile + ". Closing Program.");
                Close();
                return;
            }

            // for backward compatibility read ini file for Roboinject:
            ConfigFileHelper cfhInject = new ConfigFileHelper(appSettingsFileNameRoboinject, RoboinjectProductName);
            // Only the plate directory is taken from the Roboinject settings; it is handed to the
            // load-from-database dialog.
            string appSettingsFileInject = cfhInject.GetUserAppSettingsIniFileName();
            Nini.Config.IniConfigSource iniCfgInject = new Nini.Config.IniConfigSource(appSettingsFileInject);
            roboinjectPlatesDirectory = iniCfgInject.Configs["Path"].GetString("PathPlateFiles", string.Empty);

            Nini.Config.IniConfigSource commonCfg = new Nini.Config.IniConfigSource(commonCfgFile);
            // Both switches default to true when the General section does not set them.
            databaseUsed = commonCfg.Configs["General"].GetBoolean("DatabaseUsed", true);
            RecorderUsed = commonCfg.Configs["General"].GetBoolean("RecorderUsed", true);

            // Must come before the database check below: InitAppSettings ends in CopyNeededFiles,
            // which places the default database where GetDBFileName looks when no database file is
            // configured.
            if (InitAppSettings() == false)
            {
                Close();
                return;
            }

            string dbFile = GetDBFileName(iniCfg);
            if (databaseUsed == true)
            {
                if (File.Exists(dbFile) == false)
                {
                    GeneralGUITools.DisplayStandardErrorMessage("Missing Database file: " + dbFile + ". Closing Program.");
                    Close();
                    return;
                }
                // A read-only database is refused at start, because recordings, results and well
                // infos are written to it while scripts run.
                var da = File.GetAttributes(dbFile);
                if ((da & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    GeneralGUITools.DisplayStandardErrorMessage("Database file: " + dbFile + " is read only. Closing Program.\nPlease make sure that the database is writeable.");
                    Close();
                    return;
                }
            }

            if (databaseUsed == true)
            {
                // The manager is created before InitDatabase because the version updater there is
                // given this manager.
                dbMan = new Robo2DBManager(tableAdapterManager, roboocyte2DataSet);
                if (InitDatabase(dbFile) == false)
                {
                    Close();
                    return;
                }
            }
            else
            {
                dbMan = null;
            }
            


            // Sample numbers 1 to 8 map to fixed colors that the plate control uses for each
            // sample number.
            Dictionary<int, Color> sampleColors = new Dictionary<int, Color>();
            sampleColors.Add(1, Color.FromArgb(0xFF, 0x80, 0x40)); //Orange
            sampleColors.Add(2, Color.FromArgb(0x80, 0xFF, 0x80)); //Green
            sampleColors.Add(3, Color.FromArgb(0xFF, 0xFF, 0x80)); //Yellow
            sampleColors.Add(4, Color.FromArgb(0x80, 0xFF, 0xFF)); //Blue
            sampleColors.Add(5, Color.FromArgb(0x40, 0x80, 0x80)); //Dark Green
            sampleColors.Add(6, Color.FromArgb(0xFF, 0x80, 0x80)); //Light Red
            sampleColors.Add(7, Color.FromArgb(0x80, 0x80, 0x00)); //Dark Yellow
            sampleColors.Add(8, Color.FromArgb(0x00, 0x80, 0xFF)); //Blue2

            plateControl.SampleColors = sampleColors;

            plateControl.EvtWellsSelected += new PlateControl.EvtWellsSelectedEventHandler(OnEvtWellsSelected);

            // Needs AppSettings (for the Gilson type) and the user ini; it must come before
            // ConnectDevice and before the script control, which both use ctlR2.
            InitRoboControl(iniCfg);

            try
            {
                // The reference setting is passed to ConnectDevice; a true result marks the device
                // connected and shows its serial number.
                if (ctlR2.ConnectDevice(AppSettings.RoboReferenceAtLoadProgram) == true)
                {
                    UpdateConnectionStateUI(true, ctlR2.GetSerialNumber());
                    // A Gilson reset failure is only reported; the device stays shown as
                    // connected.
                    if ((AppSettings.GilsonUsed == true) && (AppSettings.ResetGilsonAtConnect == true))
                    {
                        try
                        {
                            ctlR2.Gilson.Reset();
                        }
                        catch (Branelor.Usb.CUsbExceptionNet exc)
                        {
                            GeneralGUITools.DisplayStandardErrorMessage("Error initializing Gilson:\n" + exc.Message);
                        }
                    }
                }
                else
                {
                    UpdateConnectionStateUI(false, String.Empty);
                }
            }
            catch (ExcRoboControl exc)
            {
                // A Gilson-origin error leaves the connection state as it was; an error from any
                // other origin marks the device disconnected.
                if (exc.Origin == enExceptionSource.Gilson)
                    MessageBox.Show("Error initializing Gilson:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                {
                    GeneralGUITools.DisplayStandardErrorMessage("Error initializing device " + exc.Origin.ToString() + ":\n" + exc.Message);
                    UpdateConnectionStateUI(false, String.Empty);
                }
            }

            ConfigFileHelper cfhRobScript = new ConfigFileHelper(roboScriptSettingsFileName, Application.ProductName);
            string roboScriptCfgFile = cfhRobScript.GetUserAppSettingsIniFileName();
            Nini.Config.IniConfigSource roboScriptCfg = new Nini.Config.IniConfigSource(roboScriptCfgFile);
            // The script control drives ctlR2 and logs through Logger; its RoboScript ini is read
            // separately from the main settings.
            ScriptControl = new RoboScriptControl(ctlR2, ScriptLanguage, Logger, AppSettings.ScriptConfig, roboScriptCfg);

            // Reads the standard plate geometry into plateSettings.Config before any plate is
            // opened.
            InitDefaultPlate();

            // These events are raised from script threads; each handler in MainFormScriptControl
            // checks InvokeRequired and marshals to the UI thread itself, except
            // EvtStartLTRecording.
            ScriptControl.EvtROI += OnScriptControl_EvtROI;
            ScriptControl.EvtSetWellID += OnScriptControlEvtWell;
            ScriptControl.EvtStartNewRecording += OnScriptControl_EvtStartNewRecording;
            ScriptControl.EvtNewData += OnScriptControl_EvtNewData;
            ScriptControl.EvtRecordingFinished += OnScriptControl_EvtRecordingFinished;
            ScriptControl.EvtStartIVProtocol += ScriptControl_EvtStartIVProtocol;
            ScriptControl.EvtIVProtocolFinished += ScriptControl_EvtIVProtocolFinished;
            ScriptControl.EvtAmpError += ScriptControl_EvtAmpError;
            ScriptControl.EvtDisplay += OnScriptControl_EvtDisplay;
            ScriptControl.EvtLTDisplay += OnScriptControl_EvtLTDisplay;
            ScriptControl.EvtNewRecordingResult += OnScriptControlEvtNewRecordingResult;
            ScriptControl.EvtStartLTRecording += ScriptControl_EvtStartLTRecording;
            ScriptControl.EvtLTRecordingFinished += ScriptControl_EvtLTRecordingFinished;

            ScriptControl.InitStandardROIs();

            ScriptControl.EvtRtRecordingFinished += ScriptControl_EvtRtRecordingFinished;

            // The engine's step event moves the editor highlight, and its finished event restores
            // the UI, writes logs, saves the plate and continues a batch.
            ScriptControl.RSEngine.EvtDebugStep += RSEngine_EvtDebugStep;
            ScriptControl.RSEngine.EvtScriptFinished += RSEngine_EvtScriptFinished;

            ScriptControl.EvtNewWellInfos += OnScriptControl_EvtNewWellInfos;

            // The recorder needs the script control. When it is turned off it stays null, and
            // StartScript and OnScriptFinished skip it through RecorderUsed.
            if (RecorderUsed == true)
            {
                recorder = new Recorder(ScriptControl);
                recorder.EvtRecorderError += new Action<string>(OnEvtRecorderError);
            }
            else
            {
                recorder = null;
            }

            // init plate settings header
            XmlFileHeader header = new XmlFileHeader();
            // The header carries the product name and version into plate files saved later.
            header.InitForRobo2(Application.ProductName, Application.ProductVersion);
            plateSettings.InitRoboocyte2Header(header);

            // The Debug menu is visible only when Program.BRANELORDebugMode is set.
            debugToolStripMenuItem.Visible = Program.BRANELORDebugMode;

            IsDummyPlate = false;

            try
            {
                // Bad stored geometry only produces a warning; whatever was not applied keeps the
                // designer layout.
                InitWindowPlacement();
            }
            catch (InvalidOperationException exc)
            {
                GeneralGUITools.DisplayStandardWarningMessage("Window placement: Invalid operation:\n" + exc.Message);
            }
            catch (ArgumentOutOfRangeException exc)
            {
                GeneralGUITools.DisplayStandardWarningMessage("Window placement: Argument out of range:\n" + exc.Message);
            }

            // Restores the axis tracking flags that FormClosed saves.
            displayRecording.EnableTrackYMax(AppSettings.RecordingDisplayTrackYMax);
            displayRecording.EnableTrackYMin(AppSettings.RecordingDisplayTrackYMin);

            displayRecording.SetYAxisLeftUserCanEdit(AppSettings.YAxisUserCanEdit);

            displayLongTerm.SetYAxisLeftUserCanEdit(AppSettings.YAxisUserCanEdit);
            displayLongTerm.SetYAxisRightUserCanEdit(AppSettings.YAxisUserCanEdit);
            displayLongTerm.EnableTrackYMax(AppSettings.ControlDisplayTrackYMax);
            displayLongTerm.EnableTrackYMin(AppSettings.ControlDisplayTrackYMin);
            displayLongTerm.EnableXAxisTracking(AppSettings.ControlDisplayEnableXAxisTracking);

            Text = Application.ProductName + " - unknown";

            toolStripButtonPause.Visible = false;

            // Runs last because it needs the settings and updates the liquid info label.
            LoadLiquidConfig();
        }

        /// <summary>
        /// Loads the saved configuration only for the active mode, Gilson or valves. An empty saved
        /// name leaves the current configuration untouched, and the label is refreshed in every
        /// case. StartScript calls this again, so configurations saved in the meantime are
        /// rescanned before each run.
        /// </summary>
        private void LoadLiquidConfig()
        {
            if (AppSettings.UseLiquidHandling == true)
            {
                if (AppSettings.GilsonUsed == true)
                {
                    if (AppSettings.GilsonCompoundConfiguration != String.Empty)
                    {
                        LoadSavedGilsonCompoundConfiguration(AppSettings.GilsonCompoundConfiguration);
                    }
                }
                else
                {
                    if (AppSettings.LiquidValveCompoundConfiguration != String.Empty)
                    {
                        LoadSavedValveCompoundConfiguration(AppSettings.LiquidValveCompoundConfiguration);
                    }
                }
            }
            SetLabelLiquidInfo();
        }

        /// <summary>
        /// Shows the active configuration name on an AliceBlue panel, or N/A on a BlanchedAlmond
        /// panel when none is loaded. With liquid handling off only the text changes, and the panel
        /// keeps its previous color.
        /// </summary>
        private void SetLabelLiquidInfo()
        {
            if (AppSettings.UseLiquidHandling == true)
            {
                if (AppSettings.GilsonUsed == true)
                {
                    labelLiquidInfo.Text = "Gilson config.: ";
                    if (currentGilsonCompoundConfiguration == null)
                    {
                        labelLiquidInfo.Text += "N/A";
                        panelLiquidInfo.BackColor = Color.BlanchedAlmond;
                    }
                    else
                    {
                        labelLiquidInfo.Text += currentGilsonCompoundConfiguration.Name;
                        panelLiquidInfo.BackColor = Color.AliceBlue;
                    }
                }
                else
                {
                    labelLiquidInfo.Text = "Liquid config.: ";
                    if (currentValveCompoundConfiguration == null)
                    {
                        labelLiquidInfo.Text += "N/A";
                        panelLiquidInfo.BackColor = Color.BlanchedAlmond;
                    }
                    else
                    {
                        labelLiquidInfo.Text += currentValveCompoundConfiguration.Name;
                        panelLiquidInfo.BackColor = Color.AliceBlue;
                    }
                }
            }
            else
            { 
                labelLiquidInfo.Text = "Liquid config off";
            }
        }

        /// <summary>
        /// Returns DatabaseFile from the Database section. When that is empty it returns the
        /// default database name in the personal base path, the same place CopyNeededFiles copies
        /// to. Example: with no entry the result is &lt;base&gt;\Roboocyte2.accdb.
        /// </summary>
        private string GetDBFileName(Nini.Config.IniConfigSource cfgSource)
        {
            string dbFile = cfgSource.Configs["Database"].GetString("DatabaseFile", string.Empty);
            if (dbFile == string.Empty)
            {
                var dbDir = cfh.GetIniFileBasePath(Environment.SpecialFolder.Personal);
                dbFile = Path.Combine(dbDir, defaultDatabase);
            }
            return dbFile;
        }

        /// <summary>
        /// Loads the configuration of Valves to liquids for applied compounds.
        /// </summary>
        /// <param name="nameValveCompoundConfiguration">the original name.</param>
        /// <returns>If no valid configuration could be found <b>false</b>, otherwise <b>true</b>.</returns>
        private bool LoadSavedValveCompoundConfiguration(string nameValveCompoundConfiguration)
        {
            // The configuration files are rescanned first, so a configuration saved since the last
            // scan can be found.
            LoadLiquidConfigurations();
            currentValveCompoundConfiguration = configManagerValve[nameValveCompoundConfiguration];
            // A name without a matching saved configuration leaves the current valve configuration
            // null.
            if (currentValveCompoundConfiguration == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Gilson counterpart of the valve loader: rescans, then looks the name up in the Gilson
        /// manager and returns false when nothing matches.
        /// </summary>
        private bool LoadSavedGilsonCompoundConfiguration(string nameGilsonCompoundConfiguration)
        {
            LoadLiquidConfigurations();
            currentGilsonCompoundConfiguration = configManagerGilson[nameGilsonCompoundConfiguration];
            if (currentGilsonCompoundConfiguration == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Creates a fresh manager for the active mode, points it at the liquid directory and scans
        /// it. The other mode's manager is left as it was, possibly null, so callers must use the
        /// one matching GilsonUsed.
        /// </summary>
        private void LoadLiquidConfigurations()
        {
            if (AppSettings.GilsonUsed == true)
            {
                configManagerGilson = new LiquidConfigurationManager<GilsonCompoundConfiguration>(Application.ProductName, Application.ProductVersion, GilsonCompoundConfiguration.DefinedFileExtension);
                configManagerGilson.CompoundConfigurationFilePath = AppSettings.PathLiquidFiles;
                configManagerGilson.ScanBackingStoreForCompoundConfigurations(null);
            }
            else
            {
                configManagerValve = new LiquidConfigurationManager<ValveCompoundConfiguration>(Application.ProductName, Application.ProductVersion, ValveCompoundConfiguration.DefinedFileExtension);
                configManagerValve.CompoundConfigurationFilePath = AppSettings.PathLiquidFiles;
                configManagerValve.ScanBackingStoreForCompoundConfigurations(null);
            }
        }

        /// <summary>
        /// First brings the database schema up to the current product version, then lets dbMan load
        /// the tables. On any failure it shows a message and returns false; Load closes the program
        /// on false, while HandleChangeOfDatabase only reports it.
        /// </summary>
        private bool InitDatabase(string dbFile)
        {
            try
            {
                DBVersionUpdater updater = new DBVersionUpdater();
                updater.CreateUpdateTableR2V2();
                var updateResult = updater.PerformDBUpdate(dbFile, dbMan, Application.ProductVersion);
                if (updateResult.Success == false)
                {
                    var msg = updateResult.Message;
                    msg += "\nClosing Program";
                    GeneralGUITools.DisplayStandardErrorMessage(msg);
                    return false;
                }

                dbMan.InitDatabase(dbFile);
            }
            catch (System.Data.OleDb.OleDbException exc)
            {
                GeneralGUITools.DisplayStandardErrorMessage("Error loading database tables: " + exc.Message + "\nDatabase: " + dbFile + "\nClosing Program");
                return false;
            }
            catch (Exception exc)
            {
                GeneralGUITools.DisplayStandardErrorMessage("Failed to initialize database.\nReason: " + exc.Message + "\nDatabase: " + dbFile + "\nClosing Program");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets up the dummy plate used in debugging. It optionally loads the auto-loaded script
        /// and names the plate file after the ID in the plate directory. If that file exists, it is
        /// loaded and backed up. The .bak copy is overwritten each time and copy failures are
        /// ignored; the _orig copy is made only once and never replaced. Example: ID DummyPlate
        /// gives &lt;plates&gt;\DummyPlate.&lt;ext&gt;, log DummyPlate.log, backup DummyPlate.bak
        /// and DummyPlate.&lt;ext&gt;_orig.
        /// </summary>
        private void InitializePlateForDebugMode()
        {
            if (!String.IsNullOrEmpty(AppSettingsDebug.AutoLoadedScriptFilename))
            {
                string scriptPath = Path.Combine(AppSettings.PathScriptFiles, AppSettingsDebug.AutoLoadedScriptFilename);
                LoadScript(scriptPath);
                SetEnableToolStripScriptCanStart(true);
            }
            plateSettings.PlateInfo.PlateID = "DummyPlate";
            plateSettings.PlateInfo.PlateType = STANDARD_PLATE;
            plateSettings.PlateInfo.Comment = "Debug: Dummy plate";
            currentPlateFileName = Path.Combine(AppSettings.PathPlateFiles, plateSettings.PlateInfo.PlateID);
            currentPlateFileName = Path.ChangeExtension(currentPlateFileName, PlateSettings.FileExtension);

            Text = Application.ProductName + " - " + plateSettings.PlateInfo.PlateID;
            LogFileName = Path.ChangeExtension(currentPlateFileName, "log");

            IsDummyPlate = true;

            if (File.Exists(currentPlateFileName) == true)
            {
                plateSettings.LoadForRoboocyte2(currentPlateFileName, cfh.GetIniFileName(PlateSettings.PlateFileName));
                currentPlateID = plateSettings.PlateInfo.PlateID;
                currentPlateGUID = plateSettings.PlateInfo.guid.ToString();

                string backupFileName = Path.ChangeExtension(currentPlateFileName, "bak");
                try
                {
                    File.Copy(currentPlateFileName, backupFileName, true);
                }
                catch (SystemException)
                {
                    // do nothing if backup fails
                }
                var origName = currentPlateFileName + "_orig";
                if (!File.Exists(origName))
                {
                    File.Copy(currentPlateFileName, origName, false); 
                }
            }
            // The script control gets the plate's recording infos and a generated test well list,
            // not the wells selected on the plate.
            ScriptControl.ClearForNewPlate(plateSettings.RecordingInfos);
            PropWellList testWells = PropWellList.GenerateTestWellList();
            ScriptControl.SetSelectedForRecording(testWells, plateSettings.Config);

            UpdateInjectionPlateDBInfo(plateSettings);
        }

        /// <summary>
        /// Applies the stored size, position and splitter distances only when RestoreMainWindow is
        /// set; otherwise the designer layout stays.
        /// </summary>
        private void InitWindowPlacement()
        {
            if (AppSettings.RestoreMainWindow == true)
            {
                this.Width = AppSettings.WindowWidth;
                this.Height = AppSettings.WindowHeight;

                // With one monitor and a stored WindowLeft at or beyond the working area
                // width, the window is placed at the top-left corner.
                if ((SystemInformation.MonitorCount == 1) && (AppSettings.WindowLeft >= SystemInformation.WorkingArea.Width))
                {
                    this.Top = 0;
                    this.Left = 0;
                }
                else
                {
                    // A position slightly off-screen is kept and anything further is clamped: a
                    // stored top of -3 is used as is, -8 becomes 0.
                    if (AppSettings.WindowTop > -5)
                    {
                        this.Top = AppSettings.WindowTop;
                    }
                    else
                    {
                        this.Top = 0;
                    }

                    if (AppSettings.WindowLeft > -5)
                    {
                        this.Left = AppSettings.WindowLeft;
                    }
                    else
                    {
                        this.Left = 0;
                    }
                }

                // Each distance is applied only when strictly between 0 and 5000; a stored 0 or
                // 6000 leaves the designer value.
                if ((AppSettings.VerticalSplitterDistance > 0) && (AppSettings.VerticalSplitterDistance < 5000))
                {
                    splitVertical.SplitterDistance = AppSettings.VerticalSplitterDistance;
                }
                if ((AppSettings.HLeftSplitterDistance > 0) && (AppSettings.HLeftSplitterDistance < 5000))
                {
                    splitHorizontalLeft.SplitterDistance = AppSettings.HLeftSplitterDistance;
                }
                // The minimum panel sizes are raised from the designer's 0 only in this branch,
                // after the stored distances are set.
                splitHorizontalLeft.Panel1MinSize = 25;
                splitHorizontalLeft.Panel2MinSize = 25;
                if ((AppSettings.HRightSplitterDistance > 0) && (AppSettings.HRightSplitterDistance < 5000))
                {
                    splitHorizontalRight.SplitterDistance = AppSettings.HRightSplitterDistance;
                }
                splitHorizontalRight.Panel1MinSize = 25;
                splitHorizontalRight.Panel2MinSize = 25;
            }
        }

        private void displayRecording_EvtROICursor(object sender, Robo2DataDisplay.PanelIOC.ROICursorEventArgs e)
        {
            ScriptControl.HandleDisplayROIChange(e);
        }

        private void displayRecording_EvtLineCursor(object sender, Robo2DataDisplay.PanelIOC.LineCursorEventArgs e)
        {

        }

        /// <summary>
        /// Toggles the clicked wells as a group, and void wells are never changed. If the group is
        /// uniform (no well selected, or every non-void well selected), each non-void well flips.
        /// If it is mixed, all non-void wells become selected. Example: A selected, B unselected, C
        /// void is mixed, so A and B end up selected. The plate is marked dirty even when nothing
        /// changes.
        /// </summary>
        private void OnEvtWellsSelected(object Sender, PlateControl.EvtWellsSelectedEventArgs e)
        {
            documentDirty = true;

            bool allWellsEqualState = CheckWellsEqual(e);

            foreach (int wellIndex in e.WellIndices)
            {
                PropWell w = plateSettings.Wells.WellList[wellIndex];
                if (w.IsVoid == false)
                {
                    if (allWellsEqualState == true)
                    {
                        w.SelectedForRecording = !w.SelectedForRecording;
                    }
                    else
                    {
                        w.SelectedForRecording = true;
                    }
                }
            }
            plateControl.UpdateWellState(e.WellIndices);
        }

        /// <summary>
        /// Counts selected wells and unselected void wells; a void well that is also selected
        /// counts only as selected. The group is uniform when nothing is selected, or when selected
        /// plus void covers every index. Example: A selected, B unselected, C void gives numTrue 1
        /// and numVoid 1; 2 is not 3, so the result is false. An empty index list gives true.
        /// </summary>
        private bool CheckWellsEqual(PlateControl.EvtWellsSelectedEventArgs e)
        {
            bool allEqual = true;

            int numTrue = 0;
            int numVoid = 0;
            foreach (int index in e.WellIndices)
            {
                PropWell w = plateSettings.Wells.WellList[index];
                if (w.SelectedForRecording == true)
                    numTrue++;
                else if (w.IsVoid == true)
                    numVoid++;
            }

            if ((numTrue != 0) && ((numTrue + numVoid) != e.WellIndices.Count))
                allEqual = false;

            return allEqual;
        }

        /// <summary>
        /// All three working directories must exist; the check stops at the first missing one.
        /// </summary>
        private bool ExistAllWorkingDirs(ApplicationSettings appSettings)
        {
            bool allExist = Directory.Exists(appSettings.PathPlateFiles) && Directory.Exists(appSettings.PathScriptFiles) && Directory.Exists(appSettings.PathLiquidFiles);
            return allExist;
        }

        /// <summary>
        /// The same three directories, each checked against the given rights mask; the check stops
        /// at the first refusal.
        /// </summary>
        private bool AllPermissionsForDirsAreGranted(ApplicationSettings appSettings, System.Security.AccessControl.FileSystemRights aclMask)
        {
            bool allow = GeneralTools.AccessPermissionsForDirectoryPathGranted(appSettings.PathPlateFiles, aclMask)
                && GeneralTools.AccessPermissionsForDirectoryPathGranted(appSettings.PathScriptFiles, aclMask)
                && GeneralTools.AccessPermissionsForDirectoryPathGranted(appSettings.PathLiquidFiles, aclMask);
            return allow;
        }

        /// <summary>
        /// Checks that the plate, script and liquid directories exist and grant the rights below.
        /// If they do not, only empty paths are filled with defaults under the personal base path,
        /// and then the mandatory directory dialog opens. A cancelled dialog saves nothing and
        /// start-up continues. The result is that of CopyNeededFiles, and false makes Load close
        /// the program.
        /// </summary>
        private bool InitAppSettings()
        {
            // Read, write, append, attribute and permission-read rights are required; delete
            // rights are not part of the mask.
            System.Security.AccessControl.FileSystemRights rightsMask = System.Security.AccessControl.FileSystemRights.ReadData
                                                                  | System.Security.AccessControl.FileSystemRights.WriteData
                                                                  | System.Security.AccessControl.FileSystemRights.AppendData
                                                                  | System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes
                                                                  | System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes
                                                                  | System.Security.AccessControl.FileSystemRights.ReadAttributes
                                                                  | System.Security.AccessControl.FileSystemRights.WriteAttributes
                                                                  | System.Security.AccessControl.FileSystemRights.ReadPermissions;

            if((ExistAllWorkingDirs(AppSettings) == false) || (AllPermissionsForDirsAreGranted(AppSettings, rightsMask) == false))
            {
                string commonPath = cfh.GetIniFileBasePath(Environment.SpecialFolder.Personal);

                if (AppSettings.PathPlateFiles == String.Empty)
                {
                    AppSettings.PathPlateFiles = Path.Combine(commonPath, ApplicationSettings.SubfolderNameForPlates);
                }
                if (AppSettings.PathScriptFiles == String.Empty)
                {
                    AppSettings.PathScriptFiles = Path.Combine(commonPath, ApplicationSettings.SubfolderNameForScripts);
                }
                if (AppSettings.PathLiquidFiles == String.Empty)
                {
                    AppSettings.PathLiquidFiles = Path.Combine(commonPath, ApplicationSettings.SubfolderNameForLiquids);
                }

                DlgSetDirectories dlg = new DlgSetDirectories(AppSettings, commonPath, true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // write to file
                    AppSettings.SavePathToIni();
                }
            }

            return CopyNeededFiles();
        }

        /// <summary>
        /// Copies the default database and the example scripts from the install folder into user
        /// folders, never overwriting a file that already exists. Only the database copy can stop
        /// start-up; problems with example files give a warning and still return true.
        /// </summary>
        private bool CopyNeededFiles()
        {
            // copy the default database:
            string srcDB = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), defaultDatabase);
            string destDBDir = cfh.GetIniFileBasePath(Environment.SpecialFolder.Personal);
            destDBDir = Path.Combine(destDBDir, defaultDatabase);

            if (File.Exists(destDBDir) == false)
            {
                try
                {
                    File.Copy(srcDB, destDBDir);
                    // Normal attributes clear a read-only flag the installed file may carry, since
                    // Load refuses a read-only database.
                    File.SetAttributes(destDBDir, System.IO.FileAttributes.Normal);
                }
                catch (Exception exc)
                {
                    GeneralGUITools.DisplayStandardErrorMessage("Failed to copy Database file to: " + destDBDir + "\nReason: " + exc.Message + "\nClosing Program.");
                    return false;
                }
            }

            // copy the script files:
            string scriptOrigDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), ApplicationSettings.SubfolderNameForExampleScripts);
            string scriptDestDir = cfh.GetIniFileBasePath(Environment.SpecialFolder.Personal);
            // Examples go into a subfolder of the script directory with the same name as the
            // source subfolder next to the executable.
            scriptDestDir = Path.Combine(AppSettings.PathScriptFiles, ApplicationSettings.SubfolderNameForExampleScripts);

            if (Directory.Exists(scriptOrigDir) == false)
            {
                GeneralGUITools.DisplayStandardWarningMessage("Could not find example script files");
                return true;
            }

            try
            {
                if ((Directory.Exists(scriptDestDir) == false))
                {
                    Directory.CreateDirectory(scriptDestDir);
                }
            }
            catch (Exception exc)
            {
                GeneralGUITools.DisplayStandardWarningMessage("Could not create example file directory:\nReason: " + exc.Message);
                return true;
            }

            DirectoryInfo di = new DirectoryInfo(scriptOrigDir);
            string srcJsFile;
            string destScriptFile;
            string srcRSFFile;
            string destStimfileFile;
            try
            {
                // The wildcard search is followed by an exact extension check, so only files
                // ending in .js are copied; existing files are skipped so user edits survive.
                foreach (FileInfo f in di.GetFiles("*.js"))
                {
                    if (f.Extension == ".js")
                    {
                        srcJsFile = f.FullName;
                        destScriptFile = Path.Combine(scriptDestDir, f.Name);
                        if (!File.Exists(destScriptFile))
                        {
                            File.Copy(srcJsFile, destScriptFile);
                        }
                    }
                }

                foreach (FileInfo f in di.GetFiles("*.r2sf"))
                {
                    if (f.Extension == ".r2sf")
                    {
                        srcRSFFile = f.FullName;
                        destStimfileFile = Path.Combine(scriptDestDir, f.Name);
                        if (!File.Exists(destStimfileFile))
                        {
                            File.Copy(srcRSFFile, destStimfileFile);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // One failing copy skips all remaining copies in both loops and only warns.
                GeneralGUITools.DisplayStandardWarningMessage("Failed to copy example files.\nReason: " + exc.Message);
            }
            return true;
        }

        /// <summary>
        /// Reads the device properties from the user ini, then builds ControlR2 with the common
        /// cfg, the Gilson cfg chosen by Gilson type, the firmware folder next to the executable
        /// and the plate geometry.
        /// </summary>
        private void InitRoboControl(Nini.Config.IniConfigSource iniCfg)
        {
            propRobo = new PropRobo();
            new PropRoboinjectDefaults();
            string userIniFile = cfh.GetUserAppSettingsIniFileName();
            propRobo.IniFile = iniCfg;
            try
            {
                propRobo.ReadFromIni();
            }
            catch (UnauthorizedAccessException exc)
            {
                // Denied access while reading is shown, and start-up continues with whatever
                // propRobo already holds.
                MessageBox.Show("Cannot write to ini file: " + iniCfg.SavePath + "\nError: " + exc.Message);
            }

            string firmwareDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Firmware");
            string iniDir = cfh.GetIniFileName(string.Empty);
            string gilsonCfgFile = Roboocyte2Tools.GilsonAutomaticLiquidHandler.GilsonALH.GetCfgFileName(AppSettings.GilsonType, iniDir);
            ctlR2 = new ControlR2(cfh.GetIniFileName(commonConfigFileName), gilsonCfgFile, userIniFile, propRobo, plateSettings.Config, firmwareDir);
            // Script control is the default recording source; ShowManualModeDialog clears this
            // only while its dialog is open.
            ctlR2.RecordingStartedFromScript = true;
            // Later plugging or unplugging of the device arrives here and updates the UI.
            ctlR2.EvtDeviceState += new RoboCtl.Control.DeviceStateEventHandler(OnCtlR2_EvtDeviceState);
        }

        /// <summary>
        /// Loads the geometry of the standard plate type; if the plate ini lacks it, the user is
        /// told and the form is closed.
        /// </summary>
        private void InitDefaultPlate()
        {
            bool plateFound = InitPlate(STANDARD_PLATE);
            if (plateFound == false)
            {
                MessageBox.Show("Could not find file: " + cfh.GetIniFileName(PlateSettings.PlateFileName) + "\nClosing Application");
                Close();
            }
        }

        /// <summary>
        /// Reads the named plate type from the plate ini into plateSettings.Config and returns
        /// whether it was found.
        /// </summary>
        public bool InitPlate(string Platename)
        {
            string plateIniFile = cfh.GetIniFileName(PlateSettings.PlateFileName);
            return plateSettings.Config.ReadFromIni(Platename, plateIniFile);
        }

        /// <summary>
        /// Only arrival and removal change the UI, and other states are ignored. A control error
        /// while updating, such as during the air pressure query, shows the device as disconnected.
        /// </summary>
        private void OnCtlR2_EvtDeviceState(object sender, RoboCtl.Control.DeviceStateEventArgs e)
        {
            try
            {
                if (e.DeviceState == RoboCtl.Control.enDeviceState.DeviceArrived)
                {
                    UpdateConnectionStateUI(true, e.SerialNumber);
                }
                else if (e.DeviceState == RoboCtl.Control.enDeviceState.DeviceRemoved)
                {
                    UpdateConnectionStateUI(false, e.SerialNumber);
                }
            }
            catch (ExcRoboControl exc)
            {
                GeneralGUITools.DisplayStandardErrorMessage("Error initializing device " + exc.Origin.ToString() + ":\n" + exc.Message);
                UpdateConnectionStateUI(false, e.SerialNumber);
            }
        }

        /// <summary>
        /// IsDeviceConnected is set first because the three enable helpers at the end read it. In
        /// both states the air pressure label is shown and the timer started. The designer gives
        /// the timer a 5000 ms interval and its tick hides the label, so the text stays visible
        /// about five seconds after each change. The pressure is only queried when connected.
        /// </summary>
        private void UpdateConnectionStateUI(bool connected, string serialNumber)
        {
            IsDeviceConnected = connected;
            labelAirPressure.Visible = true;
            if (connected == true)
            {
                pictureBoxConnectionLED.Image = Properties.Resources.LEDgreen;
                labelConnection.Text = "Connected";
                labelSerialNumber.Text = "Ser No.: " + serialNumber;
                int pressure = 0;
                ctlR2.PlateCarrier.GetAirPressure(out pressure);
                labelAirPressure.Text = "Air pressure: " + pressure.ToString() + " hPa";
                timerAirPressureLabel.Enabled = true;
            }
            else
            {
                pictureBoxConnectionLED.Image = Properties.Resources.LEDred;
                labelConnection.Text = "Not Connected";
                labelSerialNumber.Text = "Ser No.: N/A";
                labelAirPressure.Text = "Air pressure unkown";
                timerAirPressureLabel.Enabled = true;
            }
            SetEnableManualMode(connected);
            SetEnableAlignmentWizard(connected);
            SetEnableToolStripScriptCanStart(connected);
        }


        #endregion

    }

}
