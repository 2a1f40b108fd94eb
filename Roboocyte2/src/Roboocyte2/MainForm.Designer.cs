namespace Roboocyte2
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileLoadPlate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileLoadPlateFromDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNewEmptyPlate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileClosePlate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScript = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadScriptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveScriptAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.editScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roboocyteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRoboocyteStart = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRoboocyteStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRoboocyteAlignmentWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRoboocyteMoveToParkingPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRoboocyteMoveToHomePosition = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettingsDirectories = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettingsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolsManualMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolsLiquidHandling = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolsDatabaseTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolR2LiquidHandling = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDebugIVProtocol = new System.Windows.Forms.ToolStripMenuItem();
            this.batchTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchStopAfterCurrentScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugOpenNewEmptyDummyPlate = new System.Windows.Forms.ToolStripMenuItem();
            this.splitVertical = new System.Windows.Forms.SplitContainer();
            this.splitHorizontalLeft = new System.Windows.Forms.SplitContainer();
            this.splitHorizontalRight = new System.Windows.Forms.SplitContainer();
            this.plateControl = new RoboGUI.PlateControl();
            this.tabControlScriptLog = new System.Windows.Forms.TabControl();
            this.tabPageScript = new System.Windows.Forms.TabPage();
            this.syntaxEditScript = new QWhale.Editor.SyntaxEdit(this.components);
            this.javaScriptParser = new QWhale.Syntax.Parsers.JavaScriptParser();
            this.panelScriptToolbar = new System.Windows.Forms.Panel();
            this.textBoxScriptFileName = new System.Windows.Forms.TextBox();
            this.labelScriptResult = new System.Windows.Forms.Label();
            this.pictureBoxScriptResult = new System.Windows.Forms.PictureBox();
            this.buttonScriptTabEditScript = new System.Windows.Forms.Button();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.syntaxEditLog = new QWhale.Editor.SyntaxEdit(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAlignment = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonManualControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMoveToParkPos = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveToHomePos = new System.Windows.Forms.ToolStripButton();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.StatusPanel = new System.Windows.Forms.Panel();
            this.labelAirPressure = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelConnection = new System.Windows.Forms.Label();
            this.pictureBoxConnectionLED = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.languageParserPython = new QWhale.Syntax.Schemes.LanguageParser();
            this.roboocyte2DataSet = new Robo2DB.Roboocyte2DataSet();
            this.platesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.platesTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.PlatesTableAdapter();
            this.tableAdapterManager = new Robo2DB.Roboocyte2DataSetTableAdapters.TableAdapterManager();
            this.analysisROIsTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.AnalysisROIsTableAdapter();
            this.appliedCompoundsTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.AppliedCompoundsTableAdapter();
            this.correctionROIsTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.CorrectionROIsTableAdapter();
            this.plateRecordingsTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.PlateRecordingsTableAdapter();
            this.rOICompoundsTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.ROICompoundsTableAdapter();
            this.sampleInfosTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.SampleInfosTableAdapter();
            this.sampleTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.SampleTableAdapter();
            this.valveLogTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.ValveLogTableAdapter();
            this.versionHistoryTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.VersionHistoryTableAdapter();
            this.wellInfosTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.WellInfosTableAdapter();
            this.wellsTableAdapter = new Robo2DB.Roboocyte2DataSetTableAdapters.WellsTableAdapter();
            this.sampleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wellsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.plateRecordingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rOIsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.additionalROIsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sampleInfosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.valveLogBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.versionHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wellInfosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.appliedCompoundsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelLiquidInfo = new System.Windows.Forms.Panel();
            this.labelLiquidInfo = new System.Windows.Forms.Label();
            this.rOICompoundsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.timerAirPressureLabel = new System.Windows.Forms.Timer(this.components);
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitVertical)).BeginInit();
            this.splitVertical.Panel1.SuspendLayout();
            this.splitVertical.Panel2.SuspendLayout();
            this.splitVertical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontalLeft)).BeginInit();
            this.splitHorizontalLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontalRight)).BeginInit();
            this.splitHorizontalRight.Panel1.SuspendLayout();
            this.splitHorizontalRight.Panel2.SuspendLayout();
            this.splitHorizontalRight.SuspendLayout();
            this.tabControlScriptLog.SuspendLayout();
            this.tabPageScript.SuspendLayout();
            this.panelScriptToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScriptResult)).BeginInit();
            this.tabPageLog.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.StatusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectionLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roboocyte2DataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.platesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wellsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plateRecordingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rOIsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalROIsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleInfosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valveLogBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionHistoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wellInfosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appliedCompoundsBindingSource)).BeginInit();
            this.panelLiquidInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rOICompoundsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuScript,
            this.roboocyteToolStripMenuItem,
            this.menuSettings,
            this.menuTools,
            this.menuHelp,
            this.debugToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(876, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileLoadPlate,
            this.menuFileLoadPlateFromDatabase,
            this.menuFileNewEmptyPlate,
            this.toolStripSeparator1,
            this.menuFileClosePlate,
            this.toolStripMenuItem7,
            this.exitMenuItem});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 20);
            this.menuFile.Text = "&File";
            // 
            // menuFileLoadPlate
            // 
            this.menuFileLoadPlate.Name = "menuFileLoadPlate";
            this.menuFileLoadPlate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuFileLoadPlate.Size = new System.Drawing.Size(209, 22);
            this.menuFileLoadPlate.Text = "Load &Plate";
            this.menuFileLoadPlate.Click += new System.EventHandler(this.OnMenuFilePlateOpenClick);
            // 
            // menuFileLoadPlateFromDatabase
            // 
            this.menuFileLoadPlateFromDatabase.Name = "menuFileLoadPlateFromDatabase";
            this.menuFileLoadPlateFromDatabase.Size = new System.Drawing.Size(209, 22);
            this.menuFileLoadPlateFromDatabase.Text = "Load Plate from Database";
            this.menuFileLoadPlateFromDatabase.Click += new System.EventHandler(this.menuFileLoadPlateFromDatabase_Click);
            // 
            // menuFileNewEmptyPlate
            // 
            this.menuFileNewEmptyPlate.Name = "menuFileNewEmptyPlate";
            this.menuFileNewEmptyPlate.Size = new System.Drawing.Size(209, 22);
            this.menuFileNewEmptyPlate.Text = "New Empty Plate";
            this.menuFileNewEmptyPlate.Click += new System.EventHandler(this.menuFileNewEmptyPlate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(206, 6);
            // 
            // menuFileClosePlate
            // 
            this.menuFileClosePlate.Name = "menuFileClosePlate";
            this.menuFileClosePlate.Size = new System.Drawing.Size(209, 22);
            this.menuFileClosePlate.Text = "&Close Plate";
            this.menuFileClosePlate.Click += new System.EventHandler(this.OnMenuFileClosePlateClick);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(206, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(209, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // menuScript
            // 
            this.menuScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoadScriptMenuItem,
            this.SaveScriptAsMenuItem,
            this.toolStripMenuItem1,
            this.editScriptToolStripMenuItem});
            this.menuScript.Name = "menuScript";
            this.menuScript.Size = new System.Drawing.Size(49, 20);
            this.menuScript.Text = "S&cript";
            // 
            // LoadScriptMenuItem
            // 
            this.LoadScriptMenuItem.Name = "LoadScriptMenuItem";
            this.LoadScriptMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.O)));
            this.LoadScriptMenuItem.Size = new System.Drawing.Size(208, 22);
            this.LoadScriptMenuItem.Text = "&Load Script";
            this.LoadScriptMenuItem.ToolTipText = "Load Script File";
            this.LoadScriptMenuItem.Click += new System.EventHandler(this.OnMenuFileLoadScriptClick);
            // 
            // SaveScriptAsMenuItem
            // 
            this.SaveScriptAsMenuItem.Name = "SaveScriptAsMenuItem";
            this.SaveScriptAsMenuItem.Size = new System.Drawing.Size(208, 22);
            this.SaveScriptAsMenuItem.Text = "Save Script &As...";
            this.SaveScriptAsMenuItem.Click += new System.EventHandler(this.OnMenuFileSaveScriptAsClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(205, 6);
            // 
            // editScriptToolStripMenuItem
            // 
            this.editScriptToolStripMenuItem.Name = "editScriptToolStripMenuItem";
            this.editScriptToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.E)));
            this.editScriptToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.editScriptToolStripMenuItem.Text = "&Edit Script...";
            this.editScriptToolStripMenuItem.ToolTipText = "Open Script file Editor";
            this.editScriptToolStripMenuItem.Click += new System.EventHandler(this.OnButtonScriptTabEditScriptClick);
            // 
            // roboocyteToolStripMenuItem
            // 
            this.roboocyteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRoboocyteStart,
            this.menuRoboocyteStop,
            this.toolStripMenuItem4,
            this.menuRoboocyteAlignmentWizard,
            this.toolStripMenuItem5,
            this.menuRoboocyteMoveToParkingPosition,
            this.menuRoboocyteMoveToHomePosition});
            this.roboocyteToolStripMenuItem.Name = "roboocyteToolStripMenuItem";
            this.roboocyteToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
            this.roboocyteToolStripMenuItem.Text = "Roboocyte";
            // 
            // menuRoboocyteStart
            // 
            this.menuRoboocyteStart.Name = "menuRoboocyteStart";
            this.menuRoboocyteStart.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.menuRoboocyteStart.Size = new System.Drawing.Size(207, 22);
            this.menuRoboocyteStart.Text = "&Start";
            this.menuRoboocyteStart.Click += new System.EventHandler(this.OnMenuRoboocyteStartClick);
            // 
            // menuRoboocyteStop
            // 
            this.menuRoboocyteStop.Name = "menuRoboocyteStop";
            this.menuRoboocyteStop.Size = new System.Drawing.Size(207, 22);
            this.menuRoboocyteStop.Text = "Sto&p";
            this.menuRoboocyteStop.Click += new System.EventHandler(this.menuRoboocyteStop_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(204, 6);
            // 
            // menuRoboocyteAlignmentWizard
            // 
            this.menuRoboocyteAlignmentWizard.Name = "menuRoboocyteAlignmentWizard";
            this.menuRoboocyteAlignmentWizard.Size = new System.Drawing.Size(207, 22);
            this.menuRoboocyteAlignmentWizard.Text = "Alignment Wizard";
            this.menuRoboocyteAlignmentWizard.Click += new System.EventHandler(this.menuToolsAlignmentWizard_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(204, 6);
            // 
            // menuRoboocyteMoveToParkingPosition
            // 
            this.menuRoboocyteMoveToParkingPosition.Name = "menuRoboocyteMoveToParkingPosition";
            this.menuRoboocyteMoveToParkingPosition.Size = new System.Drawing.Size(207, 22);
            this.menuRoboocyteMoveToParkingPosition.Text = "Move to Parking Position";
            this.menuRoboocyteMoveToParkingPosition.Click += new System.EventHandler(this.menuRoboocyteMoveToParkingPosition_Click);
            // 
            // menuRoboocyteMoveToHomePosition
            // 
            this.menuRoboocyteMoveToHomePosition.Name = "menuRoboocyteMoveToHomePosition";
            this.menuRoboocyteMoveToHomePosition.Size = new System.Drawing.Size(207, 22);
            this.menuRoboocyteMoveToHomePosition.Text = "Move to Home Position";
            this.menuRoboocyteMoveToHomePosition.Click += new System.EventHandler(this.menuRoboocyteMoveToHomePosition_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingsDirectories,
            this.menuSettingsOptions});
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Size = new System.Drawing.Size(61, 20);
            this.menuSettings.Text = "&Settings";
            // 
            // menuSettingsDirectories
            // 
            this.menuSettingsDirectories.Name = "menuSettingsDirectories";
            this.menuSettingsDirectories.Size = new System.Drawing.Size(139, 22);
            this.menuSettingsDirectories.Text = "&Directories...";
            this.menuSettingsDirectories.ToolTipText = "Open Dialog to set Directories";
            this.menuSettingsDirectories.Click += new System.EventHandler(this.OnMenuSettingsSetDirectories);
            // 
            // menuSettingsOptions
            // 
            this.menuSettingsOptions.Name = "menuSettingsOptions";
            this.menuSettingsOptions.Size = new System.Drawing.Size(139, 22);
            this.menuSettingsOptions.Text = "&Options...";
            this.menuSettingsOptions.ToolTipText = "Open Options Dialog";
            this.menuSettingsOptions.Click += new System.EventHandler(this.OnMenuSettingsOptionsClick);
            // 
            // menuTools
            // 
            this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolsManualMode,
            this.toolStripMenuItem2,
            this.menuToolsLiquidHandling,
            this.toolStripMenuItem3,
            this.menuToolsDatabaseTool,
            this.toolStripMenuItem6,
            this.menuToolR2LiquidHandling});
            this.menuTools.Name = "menuTools";
            this.menuTools.Size = new System.Drawing.Size(48, 20);
            this.menuTools.Text = "&Tools";
            // 
            // menuToolsManualMode
            // 
            this.menuToolsManualMode.Name = "menuToolsManualMode";
            this.menuToolsManualMode.Size = new System.Drawing.Size(226, 22);
            this.menuToolsManualMode.Text = "&Manual Mode...";
            this.menuToolsManualMode.Click += new System.EventHandler(this.OnMenuToolsManualMode);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(223, 6);
            // 
            // menuToolsLiquidHandling
            // 
            this.menuToolsLiquidHandling.Name = "menuToolsLiquidHandling";
            this.menuToolsLiquidHandling.Size = new System.Drawing.Size(226, 22);
            this.menuToolsLiquidHandling.Text = "&Select Liquid Configuration";
            this.menuToolsLiquidHandling.Click += new System.EventHandler(this.menuToolsLiquidHandling_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(223, 6);
            // 
            // menuToolsDatabaseTool
            // 
            this.menuToolsDatabaseTool.Name = "menuToolsDatabaseTool";
            this.menuToolsDatabaseTool.Size = new System.Drawing.Size(226, 22);
            this.menuToolsDatabaseTool.Text = "Database &Tool";
            this.menuToolsDatabaseTool.Click += new System.EventHandler(this.OnMenuToolsDatabaseToolClick);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(223, 6);
            // 
            // menuToolR2LiquidHandling
            // 
            this.menuToolR2LiquidHandling.Name = "menuToolR2LiquidHandling";
            this.menuToolR2LiquidHandling.Size = new System.Drawing.Size(226, 22);
            this.menuToolR2LiquidHandling.Text = "&Define Liquid Configurations";
            this.menuToolR2LiquidHandling.Click += new System.EventHandler(this.menuToolR2LiquidHandling_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelp,
            this.toolStripMenuItem8,
            this.aboutToolStripMenuItem});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(44, 20);
            this.menuHelp.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.aboutToolStripMenuItem.Text = "&About Roboocyte 2";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemDebugIVProtocol,
            this.batchTestToolStripMenuItem,
            this.batchStopToolStripMenuItem,
            this.batchStopAfterCurrentScriptToolStripMenuItem,
            this.menuDebugOpenNewEmptyDummyPlate});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.debugToolStripMenuItem.Text = "Debug";
            // 
            // MenuItemDebugIVProtocol
            // 
            this.MenuItemDebugIVProtocol.Name = "MenuItemDebugIVProtocol";
            this.MenuItemDebugIVProtocol.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.I)));
            this.MenuItemDebugIVProtocol.Size = new System.Drawing.Size(237, 22);
            this.MenuItemDebugIVProtocol.Text = "IV Protocol";
            this.MenuItemDebugIVProtocol.Click += new System.EventHandler(this.OnMenuItemDebugIVProtocolClick);
            // 
            // batchTestToolStripMenuItem
            // 
            this.batchTestToolStripMenuItem.Name = "batchTestToolStripMenuItem";
            this.batchTestToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.B)));
            this.batchTestToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.batchTestToolStripMenuItem.Text = "Batch Test";
            this.batchTestToolStripMenuItem.Click += new System.EventHandler(this.batchTestToolStripMenuItem_Click);
            // 
            // batchStopToolStripMenuItem
            // 
            this.batchStopToolStripMenuItem.Name = "batchStopToolStripMenuItem";
            this.batchStopToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.batchStopToolStripMenuItem.Text = "Batch Stop";
            this.batchStopToolStripMenuItem.Click += new System.EventHandler(this.batchStopToolStripMenuItem_Click);
            // 
            // batchStopAfterCurrentScriptToolStripMenuItem
            // 
            this.batchStopAfterCurrentScriptToolStripMenuItem.Name = "batchStopAfterCurrentScriptToolStripMenuItem";
            this.batchStopAfterCurrentScriptToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.batchStopAfterCurrentScriptToolStripMenuItem.Text = "Batch Stop after current Script";
            this.batchStopAfterCurrentScriptToolStripMenuItem.Click += new System.EventHandler(this.batchStopAfterCurrentScriptToolStripMenuItem_Click);
            // 
            // menuDebugOpenNewEmptyDummyPlate
            // 
            this.menuDebugOpenNewEmptyDummyPlate.Name = "menuDebugOpenNewEmptyDummyPlate";
            this.menuDebugOpenNewEmptyDummyPlate.Size = new System.Drawing.Size(237, 22);
            this.menuDebugOpenNewEmptyDummyPlate.Text = "Open new empty DummyPlate";
            this.menuDebugOpenNewEmptyDummyPlate.Click += new System.EventHandler(this.menuDebugOpenNewEmptyDummyPlate_Click);
            // 
            // splitVertical
            // 
            this.splitVertical.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitVertical.Location = new System.Drawing.Point(0, 54);
            this.splitVertical.Name = "splitVertical";
            // 
            // splitVertical.Panel1
            // 
            this.splitVertical.Panel1.Controls.Add(this.splitHorizontalLeft);
            // 
            // splitVertical.Panel2
            // 
            this.splitVertical.Panel2.Controls.Add(this.splitHorizontalRight);
            this.splitVertical.Size = new System.Drawing.Size(876, 593);
            this.splitVertical.SplitterDistance = 435;
            this.splitVertical.TabIndex = 3;
            // 
            // splitHorizontalLeft
            // 
            this.splitHorizontalLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitHorizontalLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizontalLeft.Location = new System.Drawing.Point(0, 0);
            this.splitHorizontalLeft.Name = "splitHorizontalLeft";
            this.splitHorizontalLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitHorizontalLeft.Panel1
            // 
            this.splitHorizontalLeft.Panel1.AutoScroll = true;
            this.splitHorizontalLeft.Panel1MinSize = 0;
            // 
            // splitHorizontalLeft.Panel2
            // 
            this.splitHorizontalLeft.Panel2.AutoScroll = true;
            this.splitHorizontalLeft.Panel2MinSize = 0;
            this.splitHorizontalLeft.Size = new System.Drawing.Size(435, 593);
            this.splitHorizontalLeft.SplitterDistance = 254;
            this.splitHorizontalLeft.TabIndex = 0;
            // 
            // splitHorizontalRight
            // 
            this.splitHorizontalRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitHorizontalRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizontalRight.Location = new System.Drawing.Point(0, 0);
            this.splitHorizontalRight.Name = "splitHorizontalRight";
            this.splitHorizontalRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitHorizontalRight.Panel1
            // 
            this.splitHorizontalRight.Panel1.Controls.Add(this.plateControl);
            this.splitHorizontalRight.Panel1MinSize = 0;
            // 
            // splitHorizontalRight.Panel2
            // 
            this.splitHorizontalRight.Panel2.Controls.Add(this.tabControlScriptLog);
            this.splitHorizontalRight.Panel2MinSize = 0;
            this.splitHorizontalRight.Size = new System.Drawing.Size(437, 593);
            this.splitHorizontalRight.SplitterDistance = 253;
            this.splitHorizontalRight.TabIndex = 0;
            // 
            // plateControl
            // 
            this.plateControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plateControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plateControl.Location = new System.Drawing.Point(0, 0);
            this.plateControl.Name = "plateControl";
            this.plateControl.Size = new System.Drawing.Size(435, 251);
            this.plateControl.TabIndex = 0;
            // 
            // tabControlScriptLog
            // 
            this.tabControlScriptLog.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlScriptLog.Controls.Add(this.tabPageScript);
            this.tabControlScriptLog.Controls.Add(this.tabPageLog);
            this.tabControlScriptLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlScriptLog.Location = new System.Drawing.Point(0, 0);
            this.tabControlScriptLog.Name = "tabControlScriptLog";
            this.tabControlScriptLog.SelectedIndex = 0;
            this.tabControlScriptLog.Size = new System.Drawing.Size(435, 334);
            this.tabControlScriptLog.TabIndex = 0;
            // 
            // tabPageScript
            // 
            this.tabPageScript.Controls.Add(this.syntaxEditScript);
            this.tabPageScript.Controls.Add(this.panelScriptToolbar);
            this.tabPageScript.Location = new System.Drawing.Point(4, 25);
            this.tabPageScript.Name = "tabPageScript";
            this.tabPageScript.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageScript.Size = new System.Drawing.Size(427, 305);
            this.tabPageScript.TabIndex = 0;
            this.tabPageScript.Text = "Script";
            this.tabPageScript.UseVisualStyleBackColor = true;
            // 
            // syntaxEditScript
            // 
            this.syntaxEditScript.BackColor = System.Drawing.SystemColors.Window;
            this.syntaxEditScript.BorderStyle = QWhale.Common.EditBorderStyle.Fixed3D;
            this.syntaxEditScript.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.syntaxEditScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditScript.Font = new System.Drawing.Font("Courier New", 10F);
            this.syntaxEditScript.Lexer = this.javaScriptParser;
            this.syntaxEditScript.Location = new System.Drawing.Point(3, 3);
            this.syntaxEditScript.Name = "syntaxEditScript";
            this.syntaxEditScript.ReadOnly = true;
            this.syntaxEditScript.Size = new System.Drawing.Size(421, 269);
            this.syntaxEditScript.TabIndex = 1;
            this.syntaxEditScript.Text = "";
            // 
            // javaScriptParser
            // 
            this.javaScriptParser.DefaultState = 0;
            this.javaScriptParser.Options = ((QWhale.Syntax.SyntaxOptions)(3535));
            this.javaScriptParser.XmlScheme = resources.GetString("javaScriptParser.XmlScheme");
            // 
            // panelScriptToolbar
            // 
            this.panelScriptToolbar.Controls.Add(this.textBoxScriptFileName);
            this.panelScriptToolbar.Controls.Add(this.labelScriptResult);
            this.panelScriptToolbar.Controls.Add(this.pictureBoxScriptResult);
            this.panelScriptToolbar.Controls.Add(this.buttonScriptTabEditScript);
            this.panelScriptToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelScriptToolbar.Location = new System.Drawing.Point(3, 272);
            this.panelScriptToolbar.Name = "panelScriptToolbar";
            this.panelScriptToolbar.Size = new System.Drawing.Size(421, 30);
            this.panelScriptToolbar.TabIndex = 0;
            // 
            // textBoxScriptFileName
            // 
            this.textBoxScriptFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptFileName.Location = new System.Drawing.Point(32, 7);
            this.textBoxScriptFileName.Name = "textBoxScriptFileName";
            this.textBoxScriptFileName.ReadOnly = true;
            this.textBoxScriptFileName.Size = new System.Drawing.Size(271, 20);
            this.textBoxScriptFileName.TabIndex = 3;
            // 
            // labelScriptResult
            // 
            this.labelScriptResult.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelScriptResult.Location = new System.Drawing.Point(330, 10);
            this.labelScriptResult.Name = "labelScriptResult";
            this.labelScriptResult.Size = new System.Drawing.Size(87, 14);
            this.labelScriptResult.TabIndex = 2;
            this.labelScriptResult.Text = "Script Result";
            // 
            // pictureBoxScriptResult
            // 
            this.pictureBoxScriptResult.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxScriptResult.Image = global::Roboocyte2.Properties.Resources.LEDred;
            this.pictureBoxScriptResult.Location = new System.Drawing.Point(309, 10);
            this.pictureBoxScriptResult.Name = "pictureBoxScriptResult";
            this.pictureBoxScriptResult.Size = new System.Drawing.Size(15, 14);
            this.pictureBoxScriptResult.TabIndex = 1;
            this.pictureBoxScriptResult.TabStop = false;
            // 
            // buttonScriptTabEditScript
            // 
            this.buttonScriptTabEditScript.BackgroundImage = global::Roboocyte2.Properties.Resources.Edit;
            this.buttonScriptTabEditScript.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonScriptTabEditScript.Location = new System.Drawing.Point(0, 6);
            this.buttonScriptTabEditScript.Name = "buttonScriptTabEditScript";
            this.buttonScriptTabEditScript.Size = new System.Drawing.Size(26, 24);
            this.buttonScriptTabEditScript.TabIndex = 0;
            this.buttonScriptTabEditScript.UseVisualStyleBackColor = true;
            this.buttonScriptTabEditScript.Click += new System.EventHandler(this.OnButtonScriptTabEditScriptClick);
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.syntaxEditLog);
            this.tabPageLog.Location = new System.Drawing.Point(4, 25);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLog.Size = new System.Drawing.Size(427, 305);
            this.tabPageLog.TabIndex = 1;
            this.tabPageLog.Text = "Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // syntaxEditLog
            // 
            this.syntaxEditLog.BackColor = System.Drawing.SystemColors.Window;
            this.syntaxEditLog.BorderStyle = QWhale.Common.EditBorderStyle.Fixed3D;
            this.syntaxEditLog.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.syntaxEditLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditLog.Font = new System.Drawing.Font("Courier New", 10F);
            this.syntaxEditLog.Location = new System.Drawing.Point(3, 3);
            this.syntaxEditLog.Name = "syntaxEditLog";
            this.syntaxEditLog.ReadOnly = true;
            this.syntaxEditLog.Size = new System.Drawing.Size(421, 299);
            this.syntaxEditLog.TabIndex = 0;
            this.syntaxEditLog.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFileOpen,
            this.toolStripSeparator3,
            this.toolStripButtonStart,
            this.toolStripButtonPause,
            this.toolStripButtonStop,
            this.toolStripSeparator4,
            this.toolStripButtonAlignment,
            this.toolStripSeparator2,
            this.toolStripButtonManualControl,
            this.toolStripSeparator5,
            this.toolStripButtonMoveToParkPos,
            this.toolStripButtonMoveToHomePos});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(876, 30);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonFileOpen
            // 
            this.toolStripButtonFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFileOpen.Image = global::Roboocyte2.Properties.Resources.FileOpen;
            this.toolStripButtonFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFileOpen.Name = "toolStripButtonFileOpen";
            this.toolStripButtonFileOpen.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonFileOpen.Text = "toolStripButton1";
            this.toolStripButtonFileOpen.ToolTipText = "Open Plate File";
            this.toolStripButtonFileOpen.Click += new System.EventHandler(this.OnMenuFilePlateOpenClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStart.Image = global::Roboocyte2.Properties.Resources.Start;
            this.toolStripButtonStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonStart.Text = "Start";
            this.toolStripButtonStart.ToolTipText = "Start";
            this.toolStripButtonStart.Click += new System.EventHandler(this.OnToolStripButtonStart_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPause.Image = global::Roboocyte2.Properties.Resources.Pause;
            this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonPause.Text = "toolStripButton4";
            this.toolStripButtonPause.ToolTipText = "Pause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.OnToolStripButtonPause_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStop.Image = global::Roboocyte2.Properties.Resources.Stop;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.ToolTipText = "Stop";
            this.toolStripButtonStop.Click += new System.EventHandler(this.OnToolStripButtonStop_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 30);
            // 
            // toolStripButtonAlignment
            // 
            this.toolStripButtonAlignment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAlignment.Image = global::Roboocyte2.Properties.Resources.alignment_16x16;
            this.toolStripButtonAlignment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAlignment.Name = "toolStripButtonAlignment";
            this.toolStripButtonAlignment.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonAlignment.Text = "Alignment Wizard";
            this.toolStripButtonAlignment.Click += new System.EventHandler(this.toolStripButtonAlignment_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            // 
            // toolStripButtonManualControl
            // 
            this.toolStripButtonManualControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonManualControl.Image = global::Roboocyte2.Properties.Resources.Gearwheel;
            this.toolStripButtonManualControl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonManualControl.Name = "toolStripButtonManualControl";
            this.toolStripButtonManualControl.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonManualControl.Text = "toolStripButton6";
            this.toolStripButtonManualControl.ToolTipText = "Manual Control";
            this.toolStripButtonManualControl.Click += new System.EventHandler(this.toolStripButtonManualControl_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 30);
            // 
            // toolStripButtonMoveToParkPos
            // 
            this.toolStripButtonMoveToParkPos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMoveToParkPos.Image = global::Roboocyte2.Properties.Resources.Parking_16x_16;
            this.toolStripButtonMoveToParkPos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveToParkPos.Name = "toolStripButtonMoveToParkPos";
            this.toolStripButtonMoveToParkPos.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonMoveToParkPos.Text = "toolStripButton1";
            this.toolStripButtonMoveToParkPos.ToolTipText = "Move to Park Position";
            this.toolStripButtonMoveToParkPos.Click += new System.EventHandler(this.OnToolStripButtonMoveToParkPosClick);
            // 
            // toolStripButtonMoveToHomePos
            // 
            this.toolStripButtonMoveToHomePos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMoveToHomePos.Image = global::Roboocyte2.Properties.Resources.HomeHS;
            this.toolStripButtonMoveToHomePos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveToHomePos.Name = "toolStripButtonMoveToHomePos";
            this.toolStripButtonMoveToHomePos.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonMoveToHomePos.Text = "toolStripButton1";
            this.toolStripButtonMoveToHomePos.ToolTipText = "Move to Home Position";
            this.toolStripButtonMoveToHomePos.Click += new System.EventHandler(this.toolStripButtonMoveToHomePos_Click);
            // 
            // panelLogo
            // 
            this.panelLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLogo.BackColor = System.Drawing.Color.White;
            this.panelLogo.BackgroundImage = global::Roboocyte2.Properties.Resources.Roboocyte2_Logo1;
            this.panelLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelLogo.Location = new System.Drawing.Point(609, -1);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(266, 54);
            this.panelLogo.TabIndex = 4;
            // 
            // StatusPanel
            // 
            this.StatusPanel.Controls.Add(this.labelAirPressure);
            this.StatusPanel.Controls.Add(this.labelSerialNumber);
            this.StatusPanel.Controls.Add(this.labelConnection);
            this.StatusPanel.Controls.Add(this.pictureBoxConnectionLED);
            this.StatusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StatusPanel.Location = new System.Drawing.Point(0, 647);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(876, 22);
            this.StatusPanel.TabIndex = 2;
            // 
            // labelAirPressure
            // 
            this.labelAirPressure.AutoSize = true;
            this.labelAirPressure.Location = new System.Drawing.Point(261, 6);
            this.labelAirPressure.Name = "labelAirPressure";
            this.labelAirPressure.Size = new System.Drawing.Size(35, 13);
            this.labelAirPressure.TabIndex = 3;
            this.labelAirPressure.Text = "label1";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(12, 4);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(49, 13);
            this.labelSerialNumber.TabIndex = 2;
            this.labelSerialNumber.Text = "Ser. No.:";
            // 
            // labelConnection
            // 
            this.labelConnection.AutoSize = true;
            this.labelConnection.Location = new System.Drawing.Point(171, 5);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.Size = new System.Drawing.Size(61, 13);
            this.labelConnection.TabIndex = 1;
            this.labelConnection.Text = "Connection";
            // 
            // pictureBoxConnectionLED
            // 
            this.pictureBoxConnectionLED.Image = global::Roboocyte2.Properties.Resources.LEDred;
            this.pictureBoxConnectionLED.Location = new System.Drawing.Point(146, 4);
            this.pictureBoxConnectionLED.Name = "pictureBoxConnectionLED";
            this.pictureBoxConnectionLED.Size = new System.Drawing.Size(19, 15);
            this.pictureBoxConnectionLED.TabIndex = 0;
            this.pictureBoxConnectionLED.TabStop = false;
            // 
            // languageParserPython
            // 
            this.languageParserPython.DefaultState = 0;
            this.languageParserPython.XmlScheme = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<LexScheme xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <Version>1.5</Version>\r\n</LexScheme>";
            // 
            // roboocyte2DataSet
            // 
            this.roboocyte2DataSet.DataSetName = "Roboocyte2_DataSet";
            this.roboocyte2DataSet.Locale = new System.Globalization.CultureInfo("en-US");
            this.roboocyte2DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // platesBindingSource
            // 
            this.platesBindingSource.DataMember = "Plates";
            this.platesBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // platesTableAdapter
            // 
            this.platesTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.AnalysisROIsTableAdapter = this.analysisROIsTableAdapter;
            this.tableAdapterManager.AppliedCompoundsTableAdapter = this.appliedCompoundsTableAdapter;
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.CorrectionROIsTableAdapter = this.correctionROIsTableAdapter;
            this.tableAdapterManager.PlateRecordingsTableAdapter = this.plateRecordingsTableAdapter;
            this.tableAdapterManager.PlatesTableAdapter = this.platesTableAdapter;
            this.tableAdapterManager.ResultsTableAdapter = null;
            this.tableAdapterManager.ROICompoundsTableAdapter = this.rOICompoundsTableAdapter;
            this.tableAdapterManager.SampleInfosTableAdapter = this.sampleInfosTableAdapter;
            this.tableAdapterManager.SampleTableAdapter = this.sampleTableAdapter;
            this.tableAdapterManager.UpdateOrder = Robo2DB.Roboocyte2DataSetTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            this.tableAdapterManager.ValveLogTableAdapter = this.valveLogTableAdapter;
            this.tableAdapterManager.VersionHistoryTableAdapter = this.versionHistoryTableAdapter;
            this.tableAdapterManager.WellInfosTableAdapter = this.wellInfosTableAdapter;
            this.tableAdapterManager.WellsTableAdapter = this.wellsTableAdapter;
            // 
            // analysisROIsTableAdapter
            // 
            this.analysisROIsTableAdapter.ClearBeforeFill = true;
            // 
            // appliedCompoundsTableAdapter
            // 
            this.appliedCompoundsTableAdapter.ClearBeforeFill = true;
            // 
            // correctionROIsTableAdapter
            // 
            this.correctionROIsTableAdapter.ClearBeforeFill = true;
            // 
            // plateRecordingsTableAdapter
            // 
            this.plateRecordingsTableAdapter.ClearBeforeFill = true;
            // 
            // rOICompoundsTableAdapter
            // 
            this.rOICompoundsTableAdapter.ClearBeforeFill = true;
            // 
            // sampleInfosTableAdapter
            // 
            this.sampleInfosTableAdapter.ClearBeforeFill = true;
            // 
            // sampleTableAdapter
            // 
            this.sampleTableAdapter.ClearBeforeFill = true;
            // 
            // valveLogTableAdapter
            // 
            this.valveLogTableAdapter.ClearBeforeFill = true;
            // 
            // versionHistoryTableAdapter
            // 
            this.versionHistoryTableAdapter.ClearBeforeFill = true;
            // 
            // wellInfosTableAdapter
            // 
            this.wellInfosTableAdapter.ClearBeforeFill = true;
            // 
            // wellsTableAdapter
            // 
            this.wellsTableAdapter.ClearBeforeFill = true;
            // 
            // sampleBindingSource
            // 
            this.sampleBindingSource.DataMember = "Sample";
            this.sampleBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // wellsBindingSource
            // 
            this.wellsBindingSource.DataMember = "Wells";
            this.wellsBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // plateRecordingsBindingSource
            // 
            this.plateRecordingsBindingSource.DataMember = "PlateRecordings";
            this.plateRecordingsBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // rOIsBindingSource
            // 
            this.rOIsBindingSource.DataMember = "CorrectionROIs";
            this.rOIsBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // additionalROIsBindingSource
            // 
            this.additionalROIsBindingSource.DataMember = "AnalysisROIs";
            this.additionalROIsBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // sampleInfosBindingSource
            // 
            this.sampleInfosBindingSource.DataMember = "SampleInfos";
            this.sampleInfosBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // valveLogBindingSource
            // 
            this.valveLogBindingSource.DataMember = "ValveLog";
            this.valveLogBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // versionHistoryBindingSource
            // 
            this.versionHistoryBindingSource.DataMember = "VersionHistory";
            this.versionHistoryBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // wellInfosBindingSource
            // 
            this.wellInfosBindingSource.DataMember = "WellInfos";
            this.wellInfosBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // appliedCompoundsBindingSource
            // 
            this.appliedCompoundsBindingSource.DataMember = "AppliedCompounds";
            this.appliedCompoundsBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // panelLiquidInfo
            // 
            this.panelLiquidInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLiquidInfo.BackColor = System.Drawing.Color.White;
            this.panelLiquidInfo.Controls.Add(this.labelLiquidInfo);
            this.panelLiquidInfo.Location = new System.Drawing.Point(341, 27);
            this.panelLiquidInfo.Name = "panelLiquidInfo";
            this.panelLiquidInfo.Size = new System.Drawing.Size(262, 24);
            this.panelLiquidInfo.TabIndex = 5;
            // 
            // labelLiquidInfo
            // 
            this.labelLiquidInfo.AutoSize = true;
            this.labelLiquidInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelLiquidInfo.Location = new System.Drawing.Point(9, 6);
            this.labelLiquidInfo.Name = "labelLiquidInfo";
            this.labelLiquidInfo.Size = new System.Drawing.Size(35, 13);
            this.labelLiquidInfo.TabIndex = 0;
            this.labelLiquidInfo.Text = "label1";
            // 
            // rOICompoundsBindingSource
            // 
            this.rOICompoundsBindingSource.DataMember = "ROICompounds";
            this.rOICompoundsBindingSource.DataSource = this.roboocyte2DataSet;
            // 
            // timerAirPressureLabel
            // 
            this.timerAirPressureLabel.Interval = 5000;
            this.timerAirPressureLabel.Tick += new System.EventHandler(this.timerAirPressureLabel_Tick);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(176, 22);
            this.menuItemHelp.Text = "Help";
            this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(173, 6);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(876, 669);
            this.Controls.Add(this.panelLiquidInfo);
            this.Controls.Add(this.panelLogo);
            this.Controls.Add(this.splitVertical);
            this.Controls.Add(this.StatusPanel);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Roboocyte 2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitVertical.Panel1.ResumeLayout(false);
            this.splitVertical.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitVertical)).EndInit();
            this.splitVertical.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontalLeft)).EndInit();
            this.splitHorizontalLeft.ResumeLayout(false);
            this.splitHorizontalRight.Panel1.ResumeLayout(false);
            this.splitHorizontalRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontalRight)).EndInit();
            this.splitHorizontalRight.ResumeLayout(false);
            this.tabControlScriptLog.ResumeLayout(false);
            this.tabPageScript.ResumeLayout(false);
            this.panelScriptToolbar.ResumeLayout(false);
            this.panelScriptToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScriptResult)).EndInit();
            this.tabPageLog.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.StatusPanel.ResumeLayout(false);
            this.StatusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectionLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roboocyte2DataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.platesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wellsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plateRecordingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rOIsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalROIsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleInfosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valveLogBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionHistoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wellInfosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appliedCompoundsBindingSource)).EndInit();
            this.panelLiquidInfo.ResumeLayout(false);
            this.panelLiquidInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rOICompoundsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer splitVertical;
        private System.Windows.Forms.SplitContainer splitHorizontalLeft;
        private System.Windows.Forms.SplitContainer splitHorizontalRight;
        private RoboGUI.PlateControl plateControl;
        private System.Windows.Forms.TabControl tabControlScriptLog;
        private System.Windows.Forms.TabPage tabPageScript;
        private System.Windows.Forms.TabPage tabPageLog;
        private QWhale.Editor.SyntaxEdit syntaxEditLog;
        private System.Windows.Forms.Panel panelLogo;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuFileLoadPlate;
        private System.Windows.Forms.ToolStripMenuItem menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonPause;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonManualControl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private QWhale.Editor.SyntaxEdit syntaxEditScript;
        private System.Windows.Forms.Panel panelScriptToolbar;
        private System.Windows.Forms.Button buttonScriptTabEditScript;
        private System.Windows.Forms.ToolStripButton toolStripButtonFileOpen;
        private System.Windows.Forms.Panel StatusPanel;
        private System.Windows.Forms.Label labelConnection;
        private System.Windows.Forms.PictureBox pictureBoxConnectionLED;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelScriptResult;
        private System.Windows.Forms.PictureBox pictureBoxScriptResult;
        private System.Windows.Forms.TextBox textBoxScriptFileName;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsDirectories;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuScript;
        private System.Windows.Forms.ToolStripMenuItem LoadScriptMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveScriptAsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem editScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuToolsManualMode;
        private Robo2DB.Roboocyte2DataSet roboocyte2DataSet;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDebugIVProtocol;
        private QWhale.Syntax.Parsers.JavaScriptParser javaScriptParser;
        private QWhale.Syntax.Schemes.LanguageParser languageParserPython;
        private System.Windows.Forms.BindingSource platesBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.PlatesTableAdapter platesTableAdapter;
        private Robo2DB.Roboocyte2DataSetTableAdapters.TableAdapterManager tableAdapterManager;
        private System.Windows.Forms.BindingSource sampleBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.SampleTableAdapter sampleTableAdapter;
        private System.Windows.Forms.BindingSource wellsBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.WellsTableAdapter wellsTableAdapter;
        private System.Windows.Forms.BindingSource plateRecordingsBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.PlateRecordingsTableAdapter plateRecordingsTableAdapter;
        private System.Windows.Forms.BindingSource rOIsBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.CorrectionROIsTableAdapter correctionROIsTableAdapter;
        private System.Windows.Forms.BindingSource additionalROIsBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.AnalysisROIsTableAdapter analysisROIsTableAdapter;
        private System.Windows.Forms.BindingSource sampleInfosBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.SampleInfosTableAdapter sampleInfosTableAdapter;
        private System.Windows.Forms.BindingSource valveLogBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.ValveLogTableAdapter valveLogTableAdapter;
        private System.Windows.Forms.BindingSource versionHistoryBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.VersionHistoryTableAdapter versionHistoryTableAdapter;
        private System.Windows.Forms.BindingSource wellInfosBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.WellInfosTableAdapter wellInfosTableAdapter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonAlignment;
        private System.Windows.Forms.BindingSource appliedCompoundsBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.AppliedCompoundsTableAdapter appliedCompoundsTableAdapter;
        private System.Windows.Forms.ToolStripMenuItem batchTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchStopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchStopAfterCurrentScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuToolsDatabaseTool;
        private System.Windows.Forms.Panel panelLiquidInfo;
        private System.Windows.Forms.Label labelLiquidInfo;
        private System.Windows.Forms.ToolStripMenuItem menuToolsLiquidHandling;
        private System.Windows.Forms.ToolStripMenuItem menuDebugOpenNewEmptyDummyPlate;
        private System.Windows.Forms.BindingSource rOICompoundsBindingSource;
        private Robo2DB.Roboocyte2DataSetTableAdapters.ROICompoundsTableAdapter rOICompoundsTableAdapter;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem roboocyteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveToParkPos;
        private System.Windows.Forms.ToolStripMenuItem menuRoboocyteStart;
        private System.Windows.Forms.ToolStripMenuItem menuRoboocyteStop;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuRoboocyteMoveToParkingPosition;
        private System.Windows.Forms.ToolStripMenuItem menuRoboocyteAlignmentWizard;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuRoboocyteMoveToHomePosition;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveToHomePos;
        private System.Windows.Forms.Label labelAirPressure;
        private System.Windows.Forms.Timer timerAirPressureLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuToolR2LiquidHandling;
        private System.Windows.Forms.ToolStripMenuItem menuFileNewEmptyPlate;
        private System.Windows.Forms.ToolStripMenuItem menuFileLoadPlateFromDatabase;
        private System.Windows.Forms.ToolStripMenuItem menuFileClosePlate;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
    }
}
