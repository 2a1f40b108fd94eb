#pragma warning disable IDE1006
#pragma warning disable CS0108
namespace Roboocyte2 {
    partial class DlgManualMode {

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgManualMode));
            this.buttonClose = new System.Windows.Forms.Button();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabMovement = new System.Windows.Forms.TabPage();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.radioButtonDisplayMeasurementScreen = new System.Windows.Forms.RadioButton();
            this.radioButtonDisplayGenericScreen = new System.Windows.Forms.RadioButton();
            this.radioButtonWelcomeScreen = new System.Windows.Forms.RadioButton();
            this.groupBoxResistance = new System.Windows.Forms.GroupBox();
            this.textBoxResistance_U = new System.Windows.Forms.TextBox();
            this.textBoxResistance_I = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonMeasureResitance = new System.Windows.Forms.Button();
            this.groupBoxInjectorMount = new System.Windows.Forms.GroupBox();
            this.buttonZAxisTube = new System.Windows.Forms.Button();
            this.buttonZAxisParkPos = new System.Windows.Forms.Button();
            this.buttonZAxisOocyte = new System.Windows.Forms.Button();
            this.buttonZAxisLiquid = new System.Windows.Forms.Button();
            this.checkZAxisMoveFast = new System.Windows.Forms.CheckBox();
            this.checkZAxisMoveSlow = new System.Windows.Forms.CheckBox();
            this.checkBoxZAxisMoveDown = new System.Windows.Forms.CheckBox();
            this.checkBoxZAxisMoveUp = new System.Windows.Forms.CheckBox();
            this.labelZAxisPosition = new System.Windows.Forms.Label();
            this.buttonZAxisHome = new System.Windows.Forms.Button();
            this.buttonZAxisReference = new System.Windows.Forms.Button();
            this.groupBoxAirPressure = new System.Windows.Forms.GroupBox();
            this.labelPressureValue = new System.Windows.Forms.Label();
            this.pictureBoxPressureLED = new System.Windows.Forms.PictureBox();
            this.buttonPressureCheck = new System.Windows.Forms.Button();
            this.groupBoxPlateCarrier = new System.Windows.Forms.GroupBox();
            this.buttonCarrierTube = new System.Windows.Forms.Button();
            this.buttonCarrierParkPos = new System.Windows.Forms.Button();
            this.checkBoxCarrierAirCrushion = new System.Windows.Forms.CheckBox();
            this.labelPlateID = new System.Windows.Forms.Label();
            this.checkBoxCarrierMoveFast = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveSlow = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveBack = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveRight = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveLeft = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveForth = new System.Windows.Forms.CheckBox();
            this.comboBoxCarrierMoveToWell = new System.Windows.Forms.ComboBox();
            this.buttonCarrierMoveToWell = new System.Windows.Forms.Button();
            this.labelCarrierPositionY = new System.Windows.Forms.Label();
            this.labelCarrierPositionX = new System.Windows.Forms.Label();
            this.buttonCarrierHome = new System.Windows.Forms.Button();
            this.buttonCarrierReference = new System.Windows.Forms.Button();
            this.groupBoxGlobal = new System.Windows.Forms.GroupBox();
            this.buttonGlobalHome = new System.Windows.Forms.Button();
            this.buttonChangeHead = new System.Windows.Forms.Button();
            this.buttonCarrierChangePlate = new System.Windows.Forms.Button();
            this.buttonCoarsPosition = new System.Windows.Forms.Button();
            this.buttonSetAlignment = new System.Windows.Forms.Button();
            this.buttonReference = new System.Windows.Forms.Button();
            this.tabMeasurement = new System.Windows.Forms.TabPage();
            this.groupBoxResistanceCheck = new System.Windows.Forms.GroupBox();
            this.textBoxResistanceImpalement_U = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxResistanceImpalement_I = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.buttonResistanceCheck = new System.Windows.Forms.Button();
            this.labelHorizontalLine = new System.Windows.Forms.Label();
            this.gbRecordingControl = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonSetCxDefault = new System.Windows.Forms.Button();
            this.checkBoxAutoCXCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxCCGenerator = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.nudCXCoefficient = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.nudICoefficient = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.nudPCoefficient = new System.Windows.Forms.NumericUpDown();
            this.buttonManualModeRecord = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonManualModeStop = new System.Windows.Forms.CheckBox();
            this.groupBoxClampMode = new System.Windows.Forms.GroupBox();
            this.radioButtonCurrent = new System.Windows.Forms.RadioButton();
            this.radioButtonVoltage = new System.Windows.Forms.RadioButton();
            this.buttonManualModeStart = new System.Windows.Forms.CheckBox();
            this.gbClamp = new System.Windows.Forms.GroupBox();
            this.nudClampVoltage = new System.Windows.Forms.NumericUpDown();
            this.labelClampVoltageUnit = new System.Windows.Forms.Label();
            this.buttonSetVoltageClamp = new System.Windows.Forms.Button();
            this.nudClampCurrent = new System.Windows.Forms.NumericUpDown();
            this.labelClampCurrentUnit = new System.Windows.Forms.Label();
            this.buttonSetCurrentClamp = new System.Windows.Forms.Button();
            this.comboBoxSampleFrequencyRecording = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.gbVoltageSteps = new System.Windows.Forms.GroupBox();
            this.buttonEditVoltageStepProtocol = new System.Windows.Forms.Button();
            this.buttonVoltageStepRecord = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxSampleFrequencyProtocol = new System.Windows.Forms.ComboBox();
            this.buttonCancelVoltageStepProtocol = new System.Windows.Forms.Button();
            this.buttonApplyVoltageStepProtocol = new System.Windows.Forms.Button();
            this.lblProtocolName = new System.Windows.Forms.Label();
            this.buttonCreateVoltageStepProtocol = new System.Windows.Forms.Button();
            this.buttonLoadVoltageStepProtocol = new System.Windows.Forms.Button();
            this.panelMovement = new System.Windows.Forms.Panel();
            this.nudRoboflowMWastePumpSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudRoboflowMValvePumpSpeed = new System.Windows.Forms.NumericUpDown();
            this.groupBoxAxisLight = new System.Windows.Forms.GroupBox();
            this.buttonAxisLight = new System.Windows.Forms.Button();
            this.imageListValveLEDs = new System.Windows.Forms.ImageList(this.components);
            this.buttonRoboflowMPump2 = new System.Windows.Forms.Button();
            this.buttonRoboflowMPump1 = new System.Windows.Forms.Button();
            this.groupBoxValves = new System.Windows.Forms.GroupBox();
            this.buttonMValve12 = new System.Windows.Forms.Button();
            this.buttonMValve11 = new System.Windows.Forms.Button();
            this.buttonMValve10 = new System.Windows.Forms.Button();
            this.buttonMValve9 = new System.Windows.Forms.Button();
            this.buttonMValve8 = new System.Windows.Forms.Button();
            this.buttonMValve7 = new System.Windows.Forms.Button();
            this.buttonMValve6 = new System.Windows.Forms.Button();
            this.buttonMValve5 = new System.Windows.Forms.Button();
            this.buttonMValve4 = new System.Windows.Forms.Button();
            this.buttonMValve3 = new System.Windows.Forms.Button();
            this.buttonMValve2 = new System.Windows.Forms.Button();
            this.buttonMValve1 = new System.Windows.Forms.Button();
            this.groupBoxMoveCarrier = new System.Windows.Forms.GroupBox();
            this.comboBoxGoToWell = new System.Windows.Forms.ComboBox();
            this.buttonHome = new System.Windows.Forms.Button();
            this.buttonGoToWell = new System.Windows.Forms.Button();
            this.groupBoxMoveIntoLiquid = new System.Windows.Forms.GroupBox();
            this.buttonClearDCOffset = new System.Windows.Forms.Button();
            this.buttonDCOffset = new System.Windows.Forms.Button();
            this.buttonLiquid = new System.Windows.Forms.Button();
            this.groupBoxOocyteImpalement = new System.Windows.Forms.GroupBox();
            this.labelZAxisPositionImpalement = new System.Windows.Forms.Label();
            this.buttonZDown = new System.Windows.Forms.Button();
            this.buttonZUp = new System.Windows.Forms.Button();
            this.buttonOocyte = new System.Windows.Forms.Button();
            this.buttonZHome = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabLiquidHandling = new System.Windows.Forms.TabPage();
            this.labelGilsonError = new System.Windows.Forms.Label();
            this.labelRoboflowError = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.panelGilson = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelGilsonLH = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonGilsonSolenoidValve2 = new System.Windows.Forms.Button();
            this.buttonGilsonSolenoidValve1 = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.buttonGilsonDrain = new System.Windows.Forms.Button();
            this.buttonGilsonRinse = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.comboBoxGilsonPort = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonGilsonTPort = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboBoxGilsonTube = new System.Windows.Forms.ComboBox();
            this.comboBoxGilsonSlot = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonGilsonTube = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonGilsonReset = new System.Windows.Forms.Button();
            this.buttonGilsonZUp = new System.Windows.Forms.Button();
            this.buttonGilsonHome = new System.Windows.Forms.Button();
            this.panelGilsonPeristalticPump = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxGilsonPumpRabbit = new System.Windows.Forms.CheckBox();
            this.nudGilsonPumpSpeed = new System.Windows.Forms.NumericUpDown();
            this.groupBoxGilsonPumpDirection = new System.Windows.Forms.GroupBox();
            this.radioButtonGilsonPumpBackward = new System.Windows.Forms.RadioButton();
            this.radioButtonGilsonPumpForward = new System.Windows.Forms.RadioButton();
            this.buttonGilsonPeristalticPumpOnOff = new System.Windows.Forms.Button();
            this.panelRoboFlow = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.nudRoboflowValvePumpSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudRoboflowWastePumpSpeed = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.panelValves = new System.Windows.Forms.Panel();
            this.buttonValve11 = new System.Windows.Forms.Button();
            this.buttonValve1 = new System.Windows.Forms.Button();
            this.buttonValve2 = new System.Windows.Forms.Button();
            this.buttonValve3 = new System.Windows.Forms.Button();
            this.buttonValve4 = new System.Windows.Forms.Button();
            this.buttonValve5 = new System.Windows.Forms.Button();
            this.buttonValve6 = new System.Windows.Forms.Button();
            this.buttonValve12 = new System.Windows.Forms.Button();
            this.buttonValve7 = new System.Windows.Forms.Button();
            this.buttonValve8 = new System.Windows.Forms.Button();
            this.buttonValve10 = new System.Windows.Forms.Button();
            this.buttonValve9 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelCleanValves = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBoxCleanValvesTime = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxCleanValvesLast = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxCleanValvesFirst = new System.Windows.Forms.ComboBox();
            this.buttonCleanValvesStop = new System.Windows.Forms.Button();
            this.buttonCleanValvesStart = new System.Windows.Forms.Button();
            this.buttonRoboFlowValvePump = new System.Windows.Forms.Button();
            this.buttonRoboFlowWastePump = new System.Windows.Forms.Button();
            this.StepTimer = new System.Windows.Forms.Timer(this.components);
            this.MovementPosTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorkerIVProtocol = new System.ComponentModel.BackgroundWorker();
            this.timerCleanValves = new System.Windows.Forms.Timer(this.components);
            this.timerIvCurveWait = new System.Windows.Forms.Timer(this.components);
            this.tabMain.SuspendLayout();
            this.tabMovement.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.groupBoxResistance.SuspendLayout();
            this.groupBoxInjectorMount.SuspendLayout();
            this.groupBoxAirPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureLED)).BeginInit();
            this.groupBoxPlateCarrier.SuspendLayout();
            this.groupBoxGlobal.SuspendLayout();
            this.tabMeasurement.SuspendLayout();
            this.groupBoxResistanceCheck.SuspendLayout();
            this.gbRecordingControl.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCXCoefficient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudICoefficient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPCoefficient)).BeginInit();
            this.groupBoxClampMode.SuspendLayout();
            this.gbClamp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClampVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClampCurrent)).BeginInit();
            this.gbVoltageSteps.SuspendLayout();
            this.panelMovement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowMWastePumpSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowMValvePumpSpeed)).BeginInit();
            this.groupBoxAxisLight.SuspendLayout();
            this.groupBoxValves.SuspendLayout();
            this.groupBoxMoveCarrier.SuspendLayout();
            this.groupBoxMoveIntoLiquid.SuspendLayout();
            this.groupBoxOocyteImpalement.SuspendLayout();
            this.tabLiquidHandling.SuspendLayout();
            this.panelGilson.SuspendLayout();
            this.panelGilsonLH.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelGilsonPeristalticPump.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGilsonPumpSpeed)).BeginInit();
            this.groupBoxGilsonPumpDirection.SuspendLayout();
            this.panelRoboFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowValvePumpSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowWastePumpSpeed)).BeginInit();
            this.panelValves.SuspendLayout();
            this.panelCleanValves.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(389, 585);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 32;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(OnButtonCloseClicked);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabMovement);
            this.tabMain.Controls.Add(this.tabMeasurement);
            this.tabMain.Controls.Add(this.tabLiquidHandling);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabMain.ItemSize = new System.Drawing.Size(60, 18);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(869, 563);
            this.tabMain.TabIndex = 7;
            this.tabMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(TabMainSelecting);
            // 
            // tabMovement
            // 
            this.tabMovement.Controls.Add(this.groupBoxDisplay);
            this.tabMovement.Controls.Add(this.groupBoxResistance);
            this.tabMovement.Controls.Add(this.groupBoxInjectorMount);
            this.tabMovement.Controls.Add(this.groupBoxAirPressure);
            this.tabMovement.Controls.Add(this.groupBoxPlateCarrier);
            this.tabMovement.Controls.Add(this.groupBoxGlobal);
            this.tabMovement.Location = new System.Drawing.Point(4, 22);
            this.tabMovement.Name = "tabMovement";
            this.tabMovement.Padding = new System.Windows.Forms.Padding(3);
            this.tabMovement.Size = new System.Drawing.Size(861, 537);
            this.tabMovement.TabIndex = 0;
            this.tabMovement.Text = "Movement";
            this.tabMovement.UseVisualStyleBackColor = true;
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.radioButtonDisplayMeasurementScreen);
            this.groupBoxDisplay.Controls.Add(this.radioButtonDisplayGenericScreen);
            this.groupBoxDisplay.Controls.Add(this.radioButtonWelcomeScreen);
            this.groupBoxDisplay.Location = new System.Drawing.Point(422, 172);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(306, 78);
            this.groupBoxDisplay.TabIndex = 29;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "Display";
            // 
            // radioButtonDisplayMeasurementScreen
            // 
            this.radioButtonDisplayMeasurementScreen.AutoSize = true;
            this.radioButtonDisplayMeasurementScreen.Location = new System.Drawing.Point(12, 48);
            this.radioButtonDisplayMeasurementScreen.Name = "radioButtonDisplayMeasurementScreen";
            this.radioButtonDisplayMeasurementScreen.Size = new System.Drawing.Size(126, 17);
            this.radioButtonDisplayMeasurementScreen.TabIndex = 2;
            this.radioButtonDisplayMeasurementScreen.TabStop = true;
            this.radioButtonDisplayMeasurementScreen.Text = "Measurement Screen";
            this.radioButtonDisplayMeasurementScreen.UseVisualStyleBackColor = true;
            this.radioButtonDisplayMeasurementScreen.CheckedChanged += new System.EventHandler(OnRadioButtonDisplayMeasurementScreenCheckedChanged);
            // 
            // radioButtonDisplayGenericScreen
            // 
            this.radioButtonDisplayGenericScreen.AutoSize = true;
            this.radioButtonDisplayGenericScreen.Location = new System.Drawing.Point(135, 21);
            this.radioButtonDisplayGenericScreen.Name = "radioButtonDisplayGenericScreen";
            this.radioButtonDisplayGenericScreen.Size = new System.Drawing.Size(99, 17);
            this.radioButtonDisplayGenericScreen.TabIndex = 1;
            this.radioButtonDisplayGenericScreen.TabStop = true;
            this.radioButtonDisplayGenericScreen.Text = "Generic Screen";
            this.radioButtonDisplayGenericScreen.UseVisualStyleBackColor = true;
            this.radioButtonDisplayGenericScreen.CheckedChanged += new System.EventHandler(OnRadioButtonDisplayGenericScreenCheckedChanged);
            // 
            // radioButtonWelcomeScreen
            // 
            this.radioButtonWelcomeScreen.AutoSize = true;
            this.radioButtonWelcomeScreen.Location = new System.Drawing.Point(12, 21);
            this.radioButtonWelcomeScreen.Name = "radioButtonWelcomeScreen";
            this.radioButtonWelcomeScreen.Size = new System.Drawing.Size(107, 17);
            this.radioButtonWelcomeScreen.TabIndex = 0;
            this.radioButtonWelcomeScreen.TabStop = true;
            this.radioButtonWelcomeScreen.Text = "Welcome Screen";
            this.radioButtonWelcomeScreen.UseVisualStyleBackColor = true;
            this.radioButtonWelcomeScreen.CheckedChanged += new System.EventHandler(OnRadioButtonWelcomeScreenCheckedChanged);
            // 
            // groupBoxResistance
            // 
            this.groupBoxResistance.Controls.Add(this.textBoxResistance_U);
            this.groupBoxResistance.Controls.Add(this.textBoxResistance_I);
            this.groupBoxResistance.Controls.Add(this.label2);
            this.groupBoxResistance.Controls.Add(this.label3);
            this.groupBoxResistance.Controls.Add(this.buttonMeasureResitance);
            this.groupBoxResistance.Location = new System.Drawing.Point(422, 112);
            this.groupBoxResistance.Name = "groupBoxResistance";
            this.groupBoxResistance.Size = new System.Drawing.Size(306, 54);
            this.groupBoxResistance.TabIndex = 28;
            this.groupBoxResistance.TabStop = false;
            this.groupBoxResistance.Text = "Resistance";
            // 
            // textBoxResistance_U
            // 
            this.textBoxResistance_U.Location = new System.Drawing.Point(216, 22);
            this.textBoxResistance_U.Name = "textBoxResistance_U";
            this.textBoxResistance_U.ReadOnly = true;
            this.textBoxResistance_U.Size = new System.Drawing.Size(76, 20);
            this.textBoxResistance_U.TabIndex = 13;
            // 
            // textBoxResistance_I
            // 
            this.textBoxResistance_I.Location = new System.Drawing.Point(110, 22);
            this.textBoxResistance_I.Name = "textBoxResistance_I";
            this.textBoxResistance_I.ReadOnly = true;
            this.textBoxResistance_I.Size = new System.Drawing.Size(76, 20);
            this.textBoxResistance_I.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(197, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "U:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(91, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "I:";
            // 
            // buttonMeasureResitance
            // 
            this.buttonMeasureResitance.Location = new System.Drawing.Point(11, 20);
            this.buttonMeasureResitance.Name = "buttonMeasureResitance";
            this.buttonMeasureResitance.Size = new System.Drawing.Size(75, 23);
            this.buttonMeasureResitance.TabIndex = 0;
            this.buttonMeasureResitance.Text = "Check";
            this.buttonMeasureResitance.UseVisualStyleBackColor = true;
            this.buttonMeasureResitance.Click += new System.EventHandler(OnButtonMeasureResistanceClick);
            // 
            // groupBoxInjectorMount
            // 
            this.groupBoxInjectorMount.Controls.Add(this.buttonZAxisTube);
            this.groupBoxInjectorMount.Controls.Add(this.buttonZAxisParkPos);
            this.groupBoxInjectorMount.Controls.Add(this.buttonZAxisOocyte);
            this.groupBoxInjectorMount.Controls.Add(this.buttonZAxisLiquid);
            this.groupBoxInjectorMount.Controls.Add(this.checkZAxisMoveFast);
            this.groupBoxInjectorMount.Controls.Add(this.checkZAxisMoveSlow);
            this.groupBoxInjectorMount.Controls.Add(this.checkBoxZAxisMoveDown);
            this.groupBoxInjectorMount.Controls.Add(this.checkBoxZAxisMoveUp);
            this.groupBoxInjectorMount.Controls.Add(this.labelZAxisPosition);
            this.groupBoxInjectorMount.Controls.Add(this.buttonZAxisHome);
            this.groupBoxInjectorMount.Controls.Add(this.buttonZAxisReference);
            this.groupBoxInjectorMount.Location = new System.Drawing.Point(422, 256);
            this.groupBoxInjectorMount.Name = "groupBoxInjectorMount";
            this.groupBoxInjectorMount.Size = new System.Drawing.Size(306, 198);
            this.groupBoxInjectorMount.TabIndex = 28;
            this.groupBoxInjectorMount.TabStop = false;
            this.groupBoxInjectorMount.Text = "Z-Axis";
            // 
            // buttonZAxisTube
            // 
            this.buttonZAxisTube.Location = new System.Drawing.Point(12, 56);
            this.buttonZAxisTube.Name = "buttonZAxisTube";
            this.buttonZAxisTube.Size = new System.Drawing.Size(75, 23);
            this.buttonZAxisTube.TabIndex = 14;
            this.buttonZAxisTube.Text = "Resist. Pos";
            this.buttonZAxisTube.UseVisualStyleBackColor = true;
            this.buttonZAxisTube.Click += new System.EventHandler(OnMmzAxisTubeClicked);
            // 
            // buttonZAxisParkPos
            // 
            this.buttonZAxisParkPos.Location = new System.Drawing.Point(174, 27);
            this.buttonZAxisParkPos.Name = "buttonZAxisParkPos";
            this.buttonZAxisParkPos.Size = new System.Drawing.Size(75, 23);
            this.buttonZAxisParkPos.TabIndex = 13;
            this.buttonZAxisParkPos.Text = "Park Pos";
            this.buttonZAxisParkPos.UseVisualStyleBackColor = true;
            this.buttonZAxisParkPos.Click += new System.EventHandler(OnMmzAxisParkPosClicked);
            // 
            // buttonZAxisOocyte
            // 
            this.buttonZAxisOocyte.Location = new System.Drawing.Point(93, 57);
            this.buttonZAxisOocyte.Name = "buttonZAxisOocyte";
            this.buttonZAxisOocyte.Size = new System.Drawing.Size(75, 23);
            this.buttonZAxisOocyte.TabIndex = 12;
            this.buttonZAxisOocyte.Text = "Oocyte";
            this.buttonZAxisOocyte.UseVisualStyleBackColor = true;
            this.buttonZAxisOocyte.Click += new System.EventHandler(OnMmzAxisOocyteClicked);
            // 
            // buttonZAxisLiquid
            // 
            this.buttonZAxisLiquid.Location = new System.Drawing.Point(174, 57);
            this.buttonZAxisLiquid.Name = "buttonZAxisLiquid";
            this.buttonZAxisLiquid.Size = new System.Drawing.Size(75, 23);
            this.buttonZAxisLiquid.TabIndex = 11;
            this.buttonZAxisLiquid.Text = "Liquid";
            this.buttonZAxisLiquid.UseVisualStyleBackColor = true;
            this.buttonZAxisLiquid.Click += new System.EventHandler(OnMmzAxisLiquidClicked);
            // 
            // checkZAxisMoveFast
            // 
            this.checkZAxisMoveFast.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkZAxisMoveFast.Location = new System.Drawing.Point(12, 148);
            this.checkZAxisMoveFast.Name = "checkZAxisMoveFast";
            this.checkZAxisMoveFast.Size = new System.Drawing.Size(75, 24);
            this.checkZAxisMoveFast.TabIndex = 10;
            this.checkZAxisMoveFast.Text = "Fast";
            this.checkZAxisMoveFast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkZAxisMoveFast.UseVisualStyleBackColor = true;
            this.checkZAxisMoveFast.Click += new System.EventHandler(OnMmzAxisMoveFastClicked);
            // 
            // checkZAxisMoveSlow
            // 
            this.checkZAxisMoveSlow.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkZAxisMoveSlow.Location = new System.Drawing.Point(12, 119);
            this.checkZAxisMoveSlow.Name = "checkZAxisMoveSlow";
            this.checkZAxisMoveSlow.Size = new System.Drawing.Size(75, 24);
            this.checkZAxisMoveSlow.TabIndex = 9;
            this.checkZAxisMoveSlow.Text = "Slow";
            this.checkZAxisMoveSlow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkZAxisMoveSlow.UseVisualStyleBackColor = true;
            this.checkZAxisMoveSlow.Click += new System.EventHandler(OnMmzAxisMoveSlowClicked);
            // 
            // checkBoxZAxisMoveDown
            // 
            this.checkBoxZAxisMoveDown.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZAxisMoveDown.AutoSize = true;
            this.checkBoxZAxisMoveDown.Image = Properties.Resources.ArrowDown;
            this.checkBoxZAxisMoveDown.Location = new System.Drawing.Point(94, 150);
            this.checkBoxZAxisMoveDown.Name = "checkBoxZAxisMoveDown";
            this.checkBoxZAxisMoveDown.Size = new System.Drawing.Size(22, 22);
            this.checkBoxZAxisMoveDown.TabIndex = 8;
            this.checkBoxZAxisMoveDown.UseVisualStyleBackColor = true;
            this.checkBoxZAxisMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMmzAxisMoveDownMouseDown);
            this.checkBoxZAxisMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMmzAxisMoveDownMouseUp);
            // 
            // checkBoxZAxisMoveUp
            // 
            this.checkBoxZAxisMoveUp.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZAxisMoveUp.AutoSize = true;
            this.checkBoxZAxisMoveUp.Image = Properties.Resources.ArrowUp;
            this.checkBoxZAxisMoveUp.Location = new System.Drawing.Point(94, 121);
            this.checkBoxZAxisMoveUp.Name = "checkBoxZAxisMoveUp";
            this.checkBoxZAxisMoveUp.Size = new System.Drawing.Size(22, 22);
            this.checkBoxZAxisMoveUp.TabIndex = 7;
            this.checkBoxZAxisMoveUp.UseVisualStyleBackColor = true;
            this.checkBoxZAxisMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMmzAxisMoveUpMouseDown);
            this.checkBoxZAxisMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMmzAxisMoveUpMouseUp);
            // 
            // labelZAxisPosition
            // 
            this.labelZAxisPosition.Location = new System.Drawing.Point(121, 139);
            this.labelZAxisPosition.Name = "labelZAxisPosition";
            this.labelZAxisPosition.Size = new System.Drawing.Size(130, 13);
            this.labelZAxisPosition.TabIndex = 6;
            this.labelZAxisPosition.Text = "current Z";
            this.labelZAxisPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonZAxisHome
            // 
            this.buttonZAxisHome.Location = new System.Drawing.Point(93, 27);
            this.buttonZAxisHome.Name = "buttonZAxisHome";
            this.buttonZAxisHome.Size = new System.Drawing.Size(75, 23);
            this.buttonZAxisHome.TabIndex = 1;
            this.buttonZAxisHome.Text = "Home";
            this.buttonZAxisHome.UseVisualStyleBackColor = true;
            this.buttonZAxisHome.Click += new System.EventHandler(OnMmzAxisHomeClicked);
            // 
            // buttonZAxisReference
            // 
            this.buttonZAxisReference.Location = new System.Drawing.Point(11, 27);
            this.buttonZAxisReference.Name = "buttonZAxisReference";
            this.buttonZAxisReference.Size = new System.Drawing.Size(75, 23);
            this.buttonZAxisReference.TabIndex = 0;
            this.buttonZAxisReference.Text = "Reference";
            this.buttonZAxisReference.UseVisualStyleBackColor = true;
            this.buttonZAxisReference.Click += new System.EventHandler(OnMmzAxisReferenceClicked);
            // 
            // groupBoxAirPressure
            // 
            this.groupBoxAirPressure.Controls.Add(this.labelPressureValue);
            this.groupBoxAirPressure.Controls.Add(this.pictureBoxPressureLED);
            this.groupBoxAirPressure.Controls.Add(this.buttonPressureCheck);
            this.groupBoxAirPressure.Location = new System.Drawing.Point(422, 52);
            this.groupBoxAirPressure.Name = "groupBoxAirPressure";
            this.groupBoxAirPressure.Size = new System.Drawing.Size(306, 54);
            this.groupBoxAirPressure.TabIndex = 27;
            this.groupBoxAirPressure.TabStop = false;
            this.groupBoxAirPressure.Text = "Air Pressure";
            // 
            // labelPressureValue
            // 
            this.labelPressureValue.AutoSize = true;
            this.labelPressureValue.Location = new System.Drawing.Point(98, 25);
            this.labelPressureValue.Name = "labelPressureValue";
            this.labelPressureValue.Size = new System.Drawing.Size(35, 13);
            this.labelPressureValue.TabIndex = 3;
            this.labelPressureValue.Text = "0 hPa";
            // 
            // pictureBoxPressureLED
            // 
            this.pictureBoxPressureLED.Image = Properties.Resources.LEDgreen;
            this.pictureBoxPressureLED.Location = new System.Drawing.Point(180, 22);
            this.pictureBoxPressureLED.Name = "pictureBoxPressureLED";
            this.pictureBoxPressureLED.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPressureLED.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxPressureLED.TabIndex = 2;
            this.pictureBoxPressureLED.TabStop = false;
            // 
            // buttonPressureCheck
            // 
            this.buttonPressureCheck.Location = new System.Drawing.Point(11, 20);
            this.buttonPressureCheck.Name = "buttonPressureCheck";
            this.buttonPressureCheck.Size = new System.Drawing.Size(75, 23);
            this.buttonPressureCheck.TabIndex = 0;
            this.buttonPressureCheck.Text = "Check";
            this.buttonPressureCheck.UseVisualStyleBackColor = true;
            this.buttonPressureCheck.Click += new System.EventHandler(OnPressureClicked);
            // 
            // groupBoxPlateCarrier
            // 
            this.groupBoxPlateCarrier.Controls.Add(this.buttonCarrierTube);
            this.groupBoxPlateCarrier.Controls.Add(this.buttonCarrierParkPos);
            this.groupBoxPlateCarrier.Controls.Add(this.checkBoxCarrierAirCrushion);
            this.groupBoxPlateCarrier.Controls.Add(this.labelPlateID);
            this.groupBoxPlateCarrier.Controls.Add(this.checkBoxCarrierMoveFast);
            this.groupBoxPlateCarrier.Controls.Add(this.checkBoxCarrierMoveSlow);
            this.groupBoxPlateCarrier.Controls.Add(this.checkBoxCarrierMoveBack);
            this.groupBoxPlateCarrier.Controls.Add(this.checkBoxCarrierMoveRight);
            this.groupBoxPlateCarrier.Controls.Add(this.checkBoxCarrierMoveLeft);
            this.groupBoxPlateCarrier.Controls.Add(this.checkBoxCarrierMoveForth);
            this.groupBoxPlateCarrier.Controls.Add(this.comboBoxCarrierMoveToWell);
            this.groupBoxPlateCarrier.Controls.Add(this.buttonCarrierMoveToWell);
            this.groupBoxPlateCarrier.Controls.Add(this.labelCarrierPositionY);
            this.groupBoxPlateCarrier.Controls.Add(this.labelCarrierPositionX);
            this.groupBoxPlateCarrier.Controls.Add(this.buttonCarrierHome);
            this.groupBoxPlateCarrier.Controls.Add(this.buttonCarrierReference);
            this.groupBoxPlateCarrier.Location = new System.Drawing.Point(69, 172);
            this.groupBoxPlateCarrier.Name = "groupBoxPlateCarrier";
            this.groupBoxPlateCarrier.Size = new System.Drawing.Size(289, 282);
            this.groupBoxPlateCarrier.TabIndex = 26;
            this.groupBoxPlateCarrier.TabStop = false;
            this.groupBoxPlateCarrier.Text = "Plate Carrier";
            // 
            // buttonCarrierTube
            // 
            this.buttonCarrierTube.Location = new System.Drawing.Point(13, 74);
            this.buttonCarrierTube.Name = "buttonCarrierTube";
            this.buttonCarrierTube.Size = new System.Drawing.Size(75, 23);
            this.buttonCarrierTube.TabIndex = 16;
            this.buttonCarrierTube.Text = "Resist. Pos.";
            this.buttonCarrierTube.UseVisualStyleBackColor = true;
            this.buttonCarrierTube.Click += new System.EventHandler(ButtonCarrierTubeClick);
            // 
            // buttonCarrierParkPos
            // 
            this.buttonCarrierParkPos.Location = new System.Drawing.Point(174, 45);
            this.buttonCarrierParkPos.Name = "buttonCarrierParkPos";
            this.buttonCarrierParkPos.Size = new System.Drawing.Size(75, 23);
            this.buttonCarrierParkPos.TabIndex = 15;
            this.buttonCarrierParkPos.Text = "Park Pos";
            this.buttonCarrierParkPos.UseVisualStyleBackColor = true;
            this.buttonCarrierParkPos.Click += new System.EventHandler(OnMmCarrierParkPosClick);
            // 
            // checkBoxCarrierAirCrushion
            // 
            this.checkBoxCarrierAirCrushion.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierAirCrushion.AutoCheck = false;
            this.checkBoxCarrierAirCrushion.Location = new System.Drawing.Point(13, 154);
            this.checkBoxCarrierAirCrushion.Name = "checkBoxCarrierAirCrushion";
            this.checkBoxCarrierAirCrushion.Size = new System.Drawing.Size(75, 24);
            this.checkBoxCarrierAirCrushion.TabIndex = 27;
            this.checkBoxCarrierAirCrushion.Text = "Air Cushion";
            this.checkBoxCarrierAirCrushion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxCarrierAirCrushion.UseVisualStyleBackColor = true;
            this.checkBoxCarrierAirCrushion.Click += new System.EventHandler(OnMmCarrierAirCushionClicked);
            // 
            // labelPlateID
            // 
            this.labelPlateID.AutoSize = true;
            this.labelPlateID.Location = new System.Drawing.Point(10, 23);
            this.labelPlateID.Name = "labelPlateID";
            this.labelPlateID.Size = new System.Drawing.Size(34, 13);
            this.labelPlateID.TabIndex = 21;
            this.labelPlateID.Text = "Plate:";
            // 
            // checkBoxCarrierMoveFast
            // 
            this.checkBoxCarrierMoveFast.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveFast.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxCarrierMoveFast.Location = new System.Drawing.Point(13, 214);
            this.checkBoxCarrierMoveFast.Name = "checkBoxCarrierMoveFast";
            this.checkBoxCarrierMoveFast.Size = new System.Drawing.Size(75, 24);
            this.checkBoxCarrierMoveFast.TabIndex = 20;
            this.checkBoxCarrierMoveFast.Text = "Fast";
            this.checkBoxCarrierMoveFast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxCarrierMoveFast.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveFast.Click += new System.EventHandler(OnMmCarrierMoveFastClicked);
            // 
            // checkBoxCarrierMoveSlow
            // 
            this.checkBoxCarrierMoveSlow.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveSlow.Location = new System.Drawing.Point(13, 184);
            this.checkBoxCarrierMoveSlow.Name = "checkBoxCarrierMoveSlow";
            this.checkBoxCarrierMoveSlow.Size = new System.Drawing.Size(75, 24);
            this.checkBoxCarrierMoveSlow.TabIndex = 19;
            this.checkBoxCarrierMoveSlow.Text = "Slow";
            this.checkBoxCarrierMoveSlow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxCarrierMoveSlow.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveSlow.Click += new System.EventHandler(OnMmCarrierMoveSlowClicked);
            // 
            // checkBoxCarrierMoveBack
            // 
            this.checkBoxCarrierMoveBack.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveBack.AutoSize = true;
            this.checkBoxCarrierMoveBack.Image = Properties.Resources.ArrowUp;
            this.checkBoxCarrierMoveBack.Location = new System.Drawing.Point(136, 172);
            this.checkBoxCarrierMoveBack.Name = "checkBoxCarrierMoveBack";
            this.checkBoxCarrierMoveBack.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveBack.TabIndex = 18;
            this.checkBoxCarrierMoveBack.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveBack.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveBackMouseDown);
            this.checkBoxCarrierMoveBack.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveBackMouseUp);
            // 
            // checkBoxCarrierMoveRight
            // 
            this.checkBoxCarrierMoveRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveRight.AutoSize = true;
            this.checkBoxCarrierMoveRight.Image = Properties.Resources.ArrowRight;
            this.checkBoxCarrierMoveRight.Location = new System.Drawing.Point(164, 186);
            this.checkBoxCarrierMoveRight.Name = "checkBoxCarrierMoveRight";
            this.checkBoxCarrierMoveRight.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveRight.TabIndex = 17;
            this.checkBoxCarrierMoveRight.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveRightMouseDown);
            this.checkBoxCarrierMoveRight.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveRightMouseUp);
            // 
            // checkBoxCarrierMoveLeft
            // 
            this.checkBoxCarrierMoveLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveLeft.AutoSize = true;
            this.checkBoxCarrierMoveLeft.Image = Properties.Resources.ArrowLeft;
            this.checkBoxCarrierMoveLeft.Location = new System.Drawing.Point(108, 186);
            this.checkBoxCarrierMoveLeft.Name = "checkBoxCarrierMoveLeft";
            this.checkBoxCarrierMoveLeft.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveLeft.TabIndex = 16;
            this.checkBoxCarrierMoveLeft.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveLeftMouseDown);
            this.checkBoxCarrierMoveLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveLeftMouseUp);
            // 
            // checkBoxCarrierMoveForth
            // 
            this.checkBoxCarrierMoveForth.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveForth.AutoSize = true;
            this.checkBoxCarrierMoveForth.Image = Properties.Resources.ArrowDown;
            this.checkBoxCarrierMoveForth.Location = new System.Drawing.Point(136, 202);
            this.checkBoxCarrierMoveForth.Name = "checkBoxCarrierMoveForth";
            this.checkBoxCarrierMoveForth.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveForth.TabIndex = 6;
            this.checkBoxCarrierMoveForth.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveForth.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveForthMouseDown);
            this.checkBoxCarrierMoveForth.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMmCarrierMoveForthMouseUp);
            // 
            // comboBoxCarrierMoveToWell
            // 
            this.comboBoxCarrierMoveToWell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCarrierMoveToWell.FormattingEnabled = true;
            this.comboBoxCarrierMoveToWell.Location = new System.Drawing.Point(95, 105);
            this.comboBoxCarrierMoveToWell.Name = "comboBoxCarrierMoveToWell";
            this.comboBoxCarrierMoveToWell.Size = new System.Drawing.Size(75, 21);
            this.comboBoxCarrierMoveToWell.TabIndex = 9;
            // 
            // buttonCarrierMoveToWell
            // 
            this.buttonCarrierMoveToWell.Location = new System.Drawing.Point(13, 103);
            this.buttonCarrierMoveToWell.Name = "buttonCarrierMoveToWell";
            this.buttonCarrierMoveToWell.Size = new System.Drawing.Size(75, 23);
            this.buttonCarrierMoveToWell.TabIndex = 8;
            this.buttonCarrierMoveToWell.Text = "Well";
            this.buttonCarrierMoveToWell.UseVisualStyleBackColor = true;
            this.buttonCarrierMoveToWell.Click += new System.EventHandler(OnMMCarrierWellClicked);
            // 
            // labelCarrierPositionY
            // 
            this.labelCarrierPositionY.Location = new System.Drawing.Point(194, 203);
            this.labelCarrierPositionY.Name = "labelCarrierPositionY";
            this.labelCarrierPositionY.Size = new System.Drawing.Size(95, 13);
            this.labelCarrierPositionY.TabIndex = 7;
            this.labelCarrierPositionY.Text = "current Y";
            this.labelCarrierPositionY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCarrierPositionX
            // 
            this.labelCarrierPositionX.Location = new System.Drawing.Point(194, 181);
            this.labelCarrierPositionX.Name = "labelCarrierPositionX";
            this.labelCarrierPositionX.Size = new System.Drawing.Size(95, 13);
            this.labelCarrierPositionX.TabIndex = 6;
            this.labelCarrierPositionX.Text = "current X";
            this.labelCarrierPositionX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonCarrierHome
            // 
            this.buttonCarrierHome.Location = new System.Drawing.Point(93, 45);
            this.buttonCarrierHome.Name = "buttonCarrierHome";
            this.buttonCarrierHome.Size = new System.Drawing.Size(75, 23);
            this.buttonCarrierHome.TabIndex = 1;
            this.buttonCarrierHome.Text = "Home";
            this.buttonCarrierHome.UseVisualStyleBackColor = true;
            this.buttonCarrierHome.Click += new System.EventHandler(OnMmCarrierHomeClicked);
            // 
            // buttonCarrierReference
            // 
            this.buttonCarrierReference.Location = new System.Drawing.Point(13, 45);
            this.buttonCarrierReference.Name = "buttonCarrierReference";
            this.buttonCarrierReference.Size = new System.Drawing.Size(75, 23);
            this.buttonCarrierReference.TabIndex = 0;
            this.buttonCarrierReference.Text = "Reference";
            this.buttonCarrierReference.UseVisualStyleBackColor = true;
            this.buttonCarrierReference.Click += new System.EventHandler(OnMmCarrierReferenceClicked);
            // 
            // groupBoxGlobal
            // 
            this.groupBoxGlobal.Controls.Add(this.buttonGlobalHome);
            this.groupBoxGlobal.Controls.Add(this.buttonChangeHead);
            this.groupBoxGlobal.Controls.Add(this.buttonCarrierChangePlate);
            this.groupBoxGlobal.Controls.Add(this.buttonCoarsPosition);
            this.groupBoxGlobal.Controls.Add(this.buttonSetAlignment);
            this.groupBoxGlobal.Controls.Add(this.buttonReference);
            this.groupBoxGlobal.Location = new System.Drawing.Point(69, 48);
            this.groupBoxGlobal.Name = "groupBoxGlobal";
            this.groupBoxGlobal.Size = new System.Drawing.Size(289, 118);
            this.groupBoxGlobal.TabIndex = 25;
            this.groupBoxGlobal.TabStop = false;
            this.groupBoxGlobal.Text = "Global";
            // 
            // buttonGlobalHome
            // 
            this.buttonGlobalHome.Location = new System.Drawing.Point(160, 19);
            this.buttonGlobalHome.Name = "buttonGlobalHome";
            this.buttonGlobalHome.Size = new System.Drawing.Size(104, 23);
            this.buttonGlobalHome.TabIndex = 30;
            this.buttonGlobalHome.Text = "Home";
            this.buttonGlobalHome.UseVisualStyleBackColor = true;
            this.buttonGlobalHome.Click += new System.EventHandler(OnButtonGlobalHome);
            // 
            // buttonChangeHead
            // 
            this.buttonChangeHead.Location = new System.Drawing.Point(160, 83);
            this.buttonChangeHead.Name = "buttonChangeHead";
            this.buttonChangeHead.Size = new System.Drawing.Size(104, 23);
            this.buttonChangeHead.TabIndex = 29;
            this.buttonChangeHead.Text = "Change Head";
            this.buttonChangeHead.UseVisualStyleBackColor = true;
            this.buttonChangeHead.Visible = false;
            this.buttonChangeHead.Click += new System.EventHandler(OnButtonGlobalChangeHead);
            // 
            // buttonCarrierChangePlate
            // 
            this.buttonCarrierChangePlate.Location = new System.Drawing.Point(13, 83);
            this.buttonCarrierChangePlate.Name = "buttonCarrierChangePlate";
            this.buttonCarrierChangePlate.Size = new System.Drawing.Size(104, 23);
            this.buttonCarrierChangePlate.TabIndex = 28;
            this.buttonCarrierChangePlate.Text = "Change Plate";
            this.buttonCarrierChangePlate.UseVisualStyleBackColor = true;
            this.buttonCarrierChangePlate.Click += new System.EventHandler(OnButtonGlobalChangePlateClicked);
            // 
            // buttonCoarsPosition
            // 
            this.buttonCoarsPosition.Location = new System.Drawing.Point(13, 51);
            this.buttonCoarsPosition.Name = "buttonCoarsPosition";
            this.buttonCoarsPosition.Size = new System.Drawing.Size(104, 23);
            this.buttonCoarsPosition.TabIndex = 3;
            this.buttonCoarsPosition.Text = "Coarse Position";
            this.buttonCoarsPosition.UseVisualStyleBackColor = true;
            this.buttonCoarsPosition.Click += new System.EventHandler(OnButtonGlobalCoarsePositionClicked);
            // 
            // buttonSetAlignment
            // 
            this.buttonSetAlignment.Location = new System.Drawing.Point(160, 51);
            this.buttonSetAlignment.Name = "buttonSetAlignment";
            this.buttonSetAlignment.Size = new System.Drawing.Size(104, 23);
            this.buttonSetAlignment.TabIndex = 4;
            this.buttonSetAlignment.Text = "Set Alignment";
            this.buttonSetAlignment.UseVisualStyleBackColor = true;
            this.buttonSetAlignment.Click += new System.EventHandler(OnButtonGlobalSetAlignmentClicked);
            // 
            // buttonReference
            // 
            this.buttonReference.Location = new System.Drawing.Point(13, 19);
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.Size = new System.Drawing.Size(104, 23);
            this.buttonReference.TabIndex = 6;
            this.buttonReference.Text = "Reference";
            this.buttonReference.UseVisualStyleBackColor = true;
            this.buttonReference.Click += new System.EventHandler(OnButtonGlobalReferenceClicked);
            // 
            // tabMeasurement
            // 
            this.tabMeasurement.Controls.Add(this.groupBoxResistanceCheck);
            this.tabMeasurement.Controls.Add(this.labelHorizontalLine);
            this.tabMeasurement.Controls.Add(this.gbRecordingControl);
            this.tabMeasurement.Controls.Add(this.gbVoltageSteps);
            this.tabMeasurement.Controls.Add(this.panelMovement);
            this.tabMeasurement.Controls.Add(this.panel3);
            this.tabMeasurement.Controls.Add(this.panel2);
            this.tabMeasurement.Location = new System.Drawing.Point(4, 22);
            this.tabMeasurement.Name = "tabMeasurement";
            this.tabMeasurement.Padding = new System.Windows.Forms.Padding(3);
            this.tabMeasurement.Size = new System.Drawing.Size(861, 537);
            this.tabMeasurement.TabIndex = 1;
            this.tabMeasurement.Text = "Measurement";
            this.tabMeasurement.UseVisualStyleBackColor = true;
            // 
            // groupBoxResistanceCheck
            // 
            this.groupBoxResistanceCheck.Controls.Add(this.textBoxResistanceImpalement_U);
            this.groupBoxResistanceCheck.Controls.Add(this.label28);
            this.groupBoxResistanceCheck.Controls.Add(this.textBoxResistanceImpalement_I);
            this.groupBoxResistanceCheck.Controls.Add(this.label27);
            this.groupBoxResistanceCheck.Controls.Add(this.buttonResistanceCheck);
            this.groupBoxResistanceCheck.Location = new System.Drawing.Point(295, 0);
            this.groupBoxResistanceCheck.Name = "groupBoxResistanceCheck";
            this.groupBoxResistanceCheck.Size = new System.Drawing.Size(85, 86);
            this.groupBoxResistanceCheck.TabIndex = 24;
            this.groupBoxResistanceCheck.TabStop = false;
            this.groupBoxResistanceCheck.Text = "Resistance";
            // 
            // textBoxResistanceImpalement_U
            // 
            this.textBoxResistanceImpalement_U.Location = new System.Drawing.Point(26, 61);
            this.textBoxResistanceImpalement_U.Name = "textBoxResistanceImpalement_U";
            this.textBoxResistanceImpalement_U.ReadOnly = true;
            this.textBoxResistanceImpalement_U.Size = new System.Drawing.Size(53, 20);
            this.textBoxResistanceImpalement_U.TabIndex = 16;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(7, 65);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(18, 13);
            this.label28.TabIndex = 15;
            this.label28.Text = "U:";
            // 
            // textBoxResistanceImpalement_I
            // 
            this.textBoxResistanceImpalement_I.Location = new System.Drawing.Point(26, 40);
            this.textBoxResistanceImpalement_I.Name = "textBoxResistanceImpalement_I";
            this.textBoxResistanceImpalement_I.ReadOnly = true;
            this.textBoxResistanceImpalement_I.Size = new System.Drawing.Size(53, 20);
            this.textBoxResistanceImpalement_I.TabIndex = 14;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(7, 44);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 13;
            this.label27.Text = "I:";
            // 
            // buttonResistanceCheck
            // 
            this.buttonResistanceCheck.Location = new System.Drawing.Point(10, 13);
            this.buttonResistanceCheck.Name = "buttonResistanceCheck";
            this.buttonResistanceCheck.Size = new System.Drawing.Size(65, 23);
            this.buttonResistanceCheck.TabIndex = 1;
            this.buttonResistanceCheck.Text = "Check";
            this.buttonResistanceCheck.UseVisualStyleBackColor = true;
            this.buttonResistanceCheck.Click += new System.EventHandler(OnButtonMeasureResistanceClick);
            // 
            // labelHorizontalLine
            // 
            this.labelHorizontalLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHorizontalLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelHorizontalLine.Location = new System.Drawing.Point(0, 308);
            this.labelHorizontalLine.Name = "labelHorizontalLine";
            this.labelHorizontalLine.Size = new System.Drawing.Size(855, 2);
            this.labelHorizontalLine.TabIndex = 33;
            // 
            // gbRecordingControl
            // 
            this.gbRecordingControl.Controls.Add(this.groupBox3);
            this.gbRecordingControl.Controls.Add(this.buttonManualModeRecord);
            this.gbRecordingControl.Controls.Add(this.label5);
            this.gbRecordingControl.Controls.Add(this.buttonManualModeStop);
            this.gbRecordingControl.Controls.Add(this.groupBoxClampMode);
            this.gbRecordingControl.Controls.Add(this.buttonManualModeStart);
            this.gbRecordingControl.Controls.Add(this.gbClamp);
            this.gbRecordingControl.Controls.Add(this.comboBoxSampleFrequencyRecording);
            this.gbRecordingControl.Controls.Add(this.label4);
            this.gbRecordingControl.Location = new System.Drawing.Point(608, 88);
            this.gbRecordingControl.Name = "gbRecordingControl";
            this.gbRecordingControl.Size = new System.Drawing.Size(246, 216);
            this.gbRecordingControl.TabIndex = 0;
            this.gbRecordingControl.TabStop = false;
            this.gbRecordingControl.Text = "Recording";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonSetCxDefault);
            this.groupBox3.Controls.Add(this.checkBoxAutoCXCompensation);
            this.groupBox3.Controls.Add(this.checkBoxCCGenerator);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.nudCXCoefficient);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.nudICoefficient);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.nudPCoefficient);
            this.groupBox3.Location = new System.Drawing.Point(6, 82);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(233, 73);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Amplifier Control";
            // 
            // buttonSetCxDefault
            // 
            this.buttonSetCxDefault.Location = new System.Drawing.Point(100, 44);
            this.buttonSetCxDefault.Name = "buttonSetCxDefault";
            this.buttonSetCxDefault.Size = new System.Drawing.Size(95, 23);
            this.buttonSetCxDefault.TabIndex = 8;
            this.buttonSetCxDefault.Text = "Set as Default";
            this.buttonSetCxDefault.UseVisualStyleBackColor = true;
            this.buttonSetCxDefault.Click += new System.EventHandler(this.buttonSetCxDefault_Click);
            // 
            // checkBoxAutoCXCompensation
            // 
            this.checkBoxAutoCXCompensation.AutoSize = true;
            this.checkBoxAutoCXCompensation.Location = new System.Drawing.Point(165, 20);
            this.checkBoxAutoCXCompensation.Name = "checkBoxAutoCXCompensation";
            this.checkBoxAutoCXCompensation.Size = new System.Drawing.Size(47, 17);
            this.checkBoxAutoCXCompensation.TabIndex = 0;
            this.checkBoxAutoCXCompensation.Text = "AXC";
            this.checkBoxAutoCXCompensation.UseVisualStyleBackColor = true;
            this.checkBoxAutoCXCompensation.CheckedChanged += new System.EventHandler(this.checkBoxAutoCXCompensation_CheckedChanged);
            // 
            // checkBoxCCGenerator
            // 
            this.checkBoxCCGenerator.AutoSize = true;
            this.checkBoxCCGenerator.Location = new System.Drawing.Point(178, 46);
            this.checkBoxCCGenerator.Name = "checkBoxCCGenerator";
            this.checkBoxCCGenerator.Size = new System.Drawing.Size(66, 17);
            this.checkBoxCCGenerator.TabIndex = 7;
            this.checkBoxCCGenerator.Text = "CC Gen.";
            this.checkBoxCCGenerator.UseVisualStyleBackColor = true;
            this.checkBoxCCGenerator.CheckedChanged += new System.EventHandler(this.checkBoxCCGenerator_CheckedChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 50);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(24, 13);
            this.label24.TabIndex = 5;
            this.label24.Text = "CX:";
            // 
            // nudCXCoefficient
            // 
            this.nudCXCoefficient.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCXCoefficient.Location = new System.Drawing.Point(30, 46);
            this.nudCXCoefficient.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.nudCXCoefficient.Name = "nudCXCoefficient";
            this.nudCXCoefficient.Size = new System.Drawing.Size(54, 20);
            this.nudCXCoefficient.TabIndex = 6;
            this.nudCXCoefficient.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCXCoefficient.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(93, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(13, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "I:";
            // 
            // nudICoefficient
            // 
            this.nudICoefficient.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudICoefficient.Location = new System.Drawing.Point(106, 17);
            this.nudICoefficient.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudICoefficient.Name = "nudICoefficient";
            this.nudICoefficient.Size = new System.Drawing.Size(48, 20);
            this.nudICoefficient.TabIndex = 4;
            this.nudICoefficient.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudICoefficient.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(13, 21);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(17, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "P:";
            // 
            // nudPCoefficient
            // 
            this.nudPCoefficient.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudPCoefficient.Location = new System.Drawing.Point(30, 17);
            this.nudPCoefficient.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPCoefficient.Name = "nudPCoefficient";
            this.nudPCoefficient.Size = new System.Drawing.Size(55, 20);
            this.nudPCoefficient.TabIndex = 1;
            this.nudPCoefficient.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPCoefficient.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // buttonManualModeRecord
            // 
            this.buttonManualModeRecord.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonManualModeRecord.AutoCheck = false;
            this.buttonManualModeRecord.BackColor = System.Drawing.Color.Transparent;
            this.buttonManualModeRecord.Image = Properties.Resources.Record;
            this.buttonManualModeRecord.Location = new System.Drawing.Point(162, 189);
            this.buttonManualModeRecord.Name = "buttonManualModeRecord";
            this.buttonManualModeRecord.Size = new System.Drawing.Size(68, 23);
            this.buttonManualModeRecord.TabIndex = 8;
            this.buttonManualModeRecord.Text = "Record";
            this.buttonManualModeRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonManualModeRecord.UseVisualStyleBackColor = false;
            this.buttonManualModeRecord.CheckedChanged += new System.EventHandler(this.buttonManualModeRecord_CheckedChanged);
            this.buttonManualModeRecord.Click += new System.EventHandler(this.buttonManualModeRecord_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(175, 163);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Hz";
            // 
            // buttonManualModeStop
            // 
            this.buttonManualModeStop.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonManualModeStop.AutoSize = true;
            this.buttonManualModeStop.Image = Properties.Resources.Stop;
            this.buttonManualModeStop.Location = new System.Drawing.Point(84, 189);
            this.buttonManualModeStop.Name = "buttonManualModeStop";
            this.buttonManualModeStop.Size = new System.Drawing.Size(55, 23);
            this.buttonManualModeStop.TabIndex = 7;
            this.buttonManualModeStop.Text = "Stop";
            this.buttonManualModeStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonManualModeStop.UseVisualStyleBackColor = true;
            this.buttonManualModeStop.CheckedChanged += new System.EventHandler(this.buttonManualModeStop_CheckedChanged);
            // 
            // groupBoxClampMode
            // 
            this.groupBoxClampMode.Controls.Add(this.radioButtonCurrent);
            this.groupBoxClampMode.Controls.Add(this.radioButtonVoltage);
            this.groupBoxClampMode.Location = new System.Drawing.Point(6, 14);
            this.groupBoxClampMode.Name = "groupBoxClampMode";
            this.groupBoxClampMode.Size = new System.Drawing.Size(81, 66);
            this.groupBoxClampMode.TabIndex = 0;
            this.groupBoxClampMode.TabStop = false;
            this.groupBoxClampMode.Text = "Clamp";
            // 
            // radioButtonCurrent
            // 
            this.radioButtonCurrent.AutoSize = true;
            this.radioButtonCurrent.Location = new System.Drawing.Point(7, 38);
            this.radioButtonCurrent.Name = "radioButtonCurrent";
            this.radioButtonCurrent.Size = new System.Drawing.Size(59, 17);
            this.radioButtonCurrent.TabIndex = 1;
            this.radioButtonCurrent.TabStop = true;
            this.radioButtonCurrent.Text = "Current";
            this.radioButtonCurrent.UseVisualStyleBackColor = true;
            this.radioButtonCurrent.Click += new System.EventHandler(this.radioButtonCurrent_Click);
            // 
            // radioButtonVoltage
            // 
            this.radioButtonVoltage.AutoSize = true;
            this.radioButtonVoltage.Location = new System.Drawing.Point(7, 16);
            this.radioButtonVoltage.Name = "radioButtonVoltage";
            this.radioButtonVoltage.Size = new System.Drawing.Size(61, 17);
            this.radioButtonVoltage.TabIndex = 0;
            this.radioButtonVoltage.TabStop = true;
            this.radioButtonVoltage.Text = "Voltage";
            this.radioButtonVoltage.UseVisualStyleBackColor = true;
            this.radioButtonVoltage.Click += new System.EventHandler(this.radioButtonVoltage_Click);
            // 
            // buttonManualModeStart
            // 
            this.buttonManualModeStart.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonManualModeStart.AutoSize = true;
            this.buttonManualModeStart.Image = Properties.Resources.Start;
            this.buttonManualModeStart.Location = new System.Drawing.Point(12, 189);
            this.buttonManualModeStart.Name = "buttonManualModeStart";
            this.buttonManualModeStart.Size = new System.Drawing.Size(55, 23);
            this.buttonManualModeStart.TabIndex = 6;
            this.buttonManualModeStart.Text = "Start";
            this.buttonManualModeStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonManualModeStart.UseVisualStyleBackColor = true;
            this.buttonManualModeStart.CheckedChanged += new System.EventHandler(this.buttonManualModeStart_CheckedChanged);
            // 
            // gbClamp
            // 
            this.gbClamp.Controls.Add(this.nudClampVoltage);
            this.gbClamp.Controls.Add(this.labelClampVoltageUnit);
            this.gbClamp.Controls.Add(this.buttonSetVoltageClamp);
            this.gbClamp.Controls.Add(this.nudClampCurrent);
            this.gbClamp.Controls.Add(this.labelClampCurrentUnit);
            this.gbClamp.Controls.Add(this.buttonSetCurrentClamp);
            this.gbClamp.Location = new System.Drawing.Point(94, 14);
            this.gbClamp.Name = "gbClamp";
            this.gbClamp.Size = new System.Drawing.Size(145, 66);
            this.gbClamp.TabIndex = 1;
            this.gbClamp.TabStop = false;
            this.gbClamp.Text = "Set Clamp";
            // 
            // nudClampVoltage
            // 
            this.nudClampVoltage.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudClampVoltage.Location = new System.Drawing.Point(8, 15);
            this.nudClampVoltage.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudClampVoltage.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.nudClampVoltage.Name = "nudClampVoltage";
            this.nudClampVoltage.Size = new System.Drawing.Size(58, 20);
            this.nudClampVoltage.TabIndex = 3;
            this.nudClampVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudClampVoltage.Value = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            // 
            // labelClampVoltageUnit
            // 
            this.labelClampVoltageUnit.AutoSize = true;
            this.labelClampVoltageUnit.Location = new System.Drawing.Point(70, 17);
            this.labelClampVoltageUnit.Name = "labelClampVoltageUnit";
            this.labelClampVoltageUnit.Size = new System.Drawing.Size(22, 13);
            this.labelClampVoltageUnit.TabIndex = 4;
            this.labelClampVoltageUnit.Text = "mV";
            // 
            // buttonSetVoltageClamp
            // 
            this.buttonSetVoltageClamp.Location = new System.Drawing.Point(97, 12);
            this.buttonSetVoltageClamp.Name = "buttonSetVoltageClamp";
            this.buttonSetVoltageClamp.Size = new System.Drawing.Size(38, 23);
            this.buttonSetVoltageClamp.TabIndex = 5;
            this.buttonSetVoltageClamp.Text = "Set";
            this.buttonSetVoltageClamp.UseVisualStyleBackColor = true;
            this.buttonSetVoltageClamp.Click += new System.EventHandler(this.buttonSetVoltageClamp_Click);
            // 
            // nudClampCurrent
            // 
            this.nudClampCurrent.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudClampCurrent.Location = new System.Drawing.Point(8, 41);
            this.nudClampCurrent.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudClampCurrent.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudClampCurrent.Name = "nudClampCurrent";
            this.nudClampCurrent.Size = new System.Drawing.Size(58, 20);
            this.nudClampCurrent.TabIndex = 0;
            this.nudClampCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelClampCurrentUnit
            // 
            this.labelClampCurrentUnit.AutoSize = true;
            this.labelClampCurrentUnit.Location = new System.Drawing.Point(70, 43);
            this.labelClampCurrentUnit.Name = "labelClampCurrentUnit";
            this.labelClampCurrentUnit.Size = new System.Drawing.Size(20, 13);
            this.labelClampCurrentUnit.TabIndex = 1;
            this.labelClampCurrentUnit.Text = "nA";
            // 
            // buttonSetCurrentClamp
            // 
            this.buttonSetCurrentClamp.Location = new System.Drawing.Point(97, 38);
            this.buttonSetCurrentClamp.Name = "buttonSetCurrentClamp";
            this.buttonSetCurrentClamp.Size = new System.Drawing.Size(38, 23);
            this.buttonSetCurrentClamp.TabIndex = 2;
            this.buttonSetCurrentClamp.Text = "Set";
            this.buttonSetCurrentClamp.UseVisualStyleBackColor = true;
            this.buttonSetCurrentClamp.Click += new System.EventHandler(this.OnButtonSetCurrentClampClick);
            // 
            // comboBoxSampleFrequencyRecording
            // 
            this.comboBoxSampleFrequencyRecording.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleFrequencyRecording.FormattingEnabled = true;
            this.comboBoxSampleFrequencyRecording.Location = new System.Drawing.Point(98, 160);
            this.comboBoxSampleFrequencyRecording.Name = "comboBoxSampleFrequencyRecording";
            this.comboBoxSampleFrequencyRecording.Size = new System.Drawing.Size(71, 21);
            this.comboBoxSampleFrequencyRecording.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Recording Freq.:";
            // 
            // gbVoltageSteps
            // 
            this.gbVoltageSteps.Controls.Add(this.buttonEditVoltageStepProtocol);
            this.gbVoltageSteps.Controls.Add(this.buttonVoltageStepRecord);
            this.gbVoltageSteps.Controls.Add(this.label1);
            this.gbVoltageSteps.Controls.Add(this.label6);
            this.gbVoltageSteps.Controls.Add(this.label7);
            this.gbVoltageSteps.Controls.Add(this.comboBoxSampleFrequencyProtocol);
            this.gbVoltageSteps.Controls.Add(this.buttonCancelVoltageStepProtocol);
            this.gbVoltageSteps.Controls.Add(this.buttonApplyVoltageStepProtocol);
            this.gbVoltageSteps.Controls.Add(this.lblProtocolName);
            this.gbVoltageSteps.Controls.Add(this.buttonCreateVoltageStepProtocol);
            this.gbVoltageSteps.Controls.Add(this.buttonLoadVoltageStepProtocol);
            this.gbVoltageSteps.Location = new System.Drawing.Point(608, 318);
            this.gbVoltageSteps.Name = "gbVoltageSteps";
            this.gbVoltageSteps.Size = new System.Drawing.Size(246, 209);
            this.gbVoltageSteps.TabIndex = 1;
            this.gbVoltageSteps.TabStop = false;
            this.gbVoltageSteps.Text = "Voltage Step Protocol";
            // 
            // buttonEditVoltageStepProtocol
            // 
            this.buttonEditVoltageStepProtocol.Location = new System.Drawing.Point(90, 22);
            this.buttonEditVoltageStepProtocol.Name = "buttonEditVoltageStepProtocol";
            this.buttonEditVoltageStepProtocol.Size = new System.Drawing.Size(55, 23);
            this.buttonEditVoltageStepProtocol.TabIndex = 21;
            this.buttonEditVoltageStepProtocol.Text = "Edit";
            this.buttonEditVoltageStepProtocol.UseVisualStyleBackColor = true;
            this.buttonEditVoltageStepProtocol.Click += new System.EventHandler(OnButtonEditVoltageStepProtocolClick);
            // 
            // buttonVoltageStepRecord
            // 
            this.buttonVoltageStepRecord.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonVoltageStepRecord.Image = Properties.Resources.Record;
            this.buttonVoltageStepRecord.Location = new System.Drawing.Point(162, 147);
            this.buttonVoltageStepRecord.Name = "buttonVoltageStepRecord";
            this.buttonVoltageStepRecord.Size = new System.Drawing.Size(68, 23);
            this.buttonVoltageStepRecord.TabIndex = 8;
            this.buttonVoltageStepRecord.Text = "Record";
            this.buttonVoltageStepRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonVoltageStepRecord.UseVisualStyleBackColor = true;
            this.buttonVoltageStepRecord.CheckedChanged += new System.EventHandler(this.buttonVoltageStepRecord_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Protocol:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(177, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Hz";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Recording Freq.:";
            this.label7.Visible = false;
            // 
            // comboBoxSampleFrequencyProtocol
            // 
            this.comboBoxSampleFrequencyProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleFrequencyProtocol.FormattingEnabled = true;
            this.comboBoxSampleFrequencyProtocol.Location = new System.Drawing.Point(100, 107);
            this.comboBoxSampleFrequencyProtocol.Name = "comboBoxSampleFrequencyProtocol";
            this.comboBoxSampleFrequencyProtocol.Size = new System.Drawing.Size(71, 21);
            this.comboBoxSampleFrequencyProtocol.TabIndex = 4;
            this.comboBoxSampleFrequencyProtocol.Visible = false;
            // 
            // buttonCancelVoltageStepProtocol
            // 
            this.buttonCancelVoltageStepProtocol.Location = new System.Drawing.Point(84, 147);
            this.buttonCancelVoltageStepProtocol.Name = "buttonCancelVoltageStepProtocol";
            this.buttonCancelVoltageStepProtocol.Size = new System.Drawing.Size(55, 23);
            this.buttonCancelVoltageStepProtocol.TabIndex = 7;
            this.buttonCancelVoltageStepProtocol.Text = "Stop";
            this.buttonCancelVoltageStepProtocol.UseVisualStyleBackColor = true;
            this.buttonCancelVoltageStepProtocol.Click += new System.EventHandler(ButtonCancelVoltageStepProtocolClick);
            // 
            // buttonApplyVoltageStepProtocol
            // 
            this.buttonApplyVoltageStepProtocol.Location = new System.Drawing.Point(12, 147);
            this.buttonApplyVoltageStepProtocol.Name = "buttonApplyVoltageStepProtocol";
            this.buttonApplyVoltageStepProtocol.Size = new System.Drawing.Size(55, 23);
            this.buttonApplyVoltageStepProtocol.TabIndex = 6;
            this.buttonApplyVoltageStepProtocol.Text = "Apply";
            this.buttonApplyVoltageStepProtocol.UseVisualStyleBackColor = true;
            this.buttonApplyVoltageStepProtocol.Click += new System.EventHandler(ButtonApplyVoltageStepProtocolClick);
            // 
            // lblProtocolName
            // 
            this.lblProtocolName.AutoEllipsis = true;
            this.lblProtocolName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProtocolName.Location = new System.Drawing.Point(7, 73);
            this.lblProtocolName.Name = "lblProtocolName";
            this.lblProtocolName.Size = new System.Drawing.Size(232, 20);
            this.lblProtocolName.TabIndex = 2;
            // 
            // buttonCreateVoltageStepProtocol
            // 
            this.buttonCreateVoltageStepProtocol.Location = new System.Drawing.Point(169, 22);
            this.buttonCreateVoltageStepProtocol.Name = "buttonCreateVoltageStepProtocol";
            this.buttonCreateVoltageStepProtocol.Size = new System.Drawing.Size(55, 23);
            this.buttonCreateVoltageStepProtocol.TabIndex = 1;
            this.buttonCreateVoltageStepProtocol.Text = "Create";
            this.buttonCreateVoltageStepProtocol.UseVisualStyleBackColor = true;
            this.buttonCreateVoltageStepProtocol.Click += new System.EventHandler(OnButtonCreateVoltageStepProtocolClick);
            // 
            // buttonLoadVoltageStepProtocol
            // 
            this.buttonLoadVoltageStepProtocol.Location = new System.Drawing.Point(12, 22);
            this.buttonLoadVoltageStepProtocol.Name = "buttonLoadVoltageStepProtocol";
            this.buttonLoadVoltageStepProtocol.Size = new System.Drawing.Size(55, 23);
            this.buttonLoadVoltageStepProtocol.TabIndex = 0;
            this.buttonLoadVoltageStepProtocol.Text = "Load";
            this.buttonLoadVoltageStepProtocol.UseVisualStyleBackColor = true;
            this.buttonLoadVoltageStepProtocol.Click += new System.EventHandler(OnButtonLoadVoltageStepProtocolClick);
            // 
            // panelMovement
            // 
            this.panelMovement.Controls.Add(this.nudRoboflowMWastePumpSpeed);
            this.panelMovement.Controls.Add(this.nudRoboflowMValvePumpSpeed);
            this.panelMovement.Controls.Add(this.groupBoxAxisLight);
            this.panelMovement.Controls.Add(this.buttonRoboflowMPump2);
            this.panelMovement.Controls.Add(this.buttonRoboflowMPump1);
            this.panelMovement.Controls.Add(this.groupBoxValves);
            this.panelMovement.Controls.Add(this.groupBoxMoveCarrier);
            this.panelMovement.Controls.Add(this.groupBoxMoveIntoLiquid);
            this.panelMovement.Controls.Add(this.groupBoxOocyteImpalement);
            this.panelMovement.Location = new System.Drawing.Point(0, 1);
            this.panelMovement.Name = "panelMovement";
            this.panelMovement.Size = new System.Drawing.Size(857, 87);
            this.panelMovement.TabIndex = 3;
            // 
            // nudRoboflowMWastePumpSpeed
            // 
            this.nudRoboflowMWastePumpSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRoboflowMWastePumpSpeed.Location = new System.Drawing.Point(797, 61);
            this.nudRoboflowMWastePumpSpeed.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudRoboflowMWastePumpSpeed.Name = "nudRoboflowMWastePumpSpeed";
            this.nudRoboflowMWastePumpSpeed.Size = new System.Drawing.Size(55, 20);
            this.nudRoboflowMWastePumpSpeed.TabIndex = 24;
            this.nudRoboflowMWastePumpSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRoboflowMWastePumpSpeed.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRoboflowMWastePumpSpeed.ValueChanged += new System.EventHandler(OnNudRoboflowMWastePumpSpeedValueChanged);
            this.nudRoboflowMWastePumpSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(OnNudRoboflowMWastePumpSpeedKeyUp);
            this.nudRoboflowMWastePumpSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(OnNudRoboflowMWastePumpSpeedMouseUp);
            // 
            // nudRoboflowMValvePumpSpeed
            // 
            this.nudRoboflowMValvePumpSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRoboflowMValvePumpSpeed.Location = new System.Drawing.Point(652, 61);
            this.nudRoboflowMValvePumpSpeed.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudRoboflowMValvePumpSpeed.Name = "nudRoboflowMValvePumpSpeed";
            this.nudRoboflowMValvePumpSpeed.Size = new System.Drawing.Size(55, 20);
            this.nudRoboflowMValvePumpSpeed.TabIndex = 23;
            this.nudRoboflowMValvePumpSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRoboflowMValvePumpSpeed.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRoboflowMValvePumpSpeed.ValueChanged += new System.EventHandler(OnNudRoboflowMValvePumpSpeedValueChanged);
            this.nudRoboflowMValvePumpSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(OnNudRoboflowMValvePumpSpeedKeyUp);
            this.nudRoboflowMValvePumpSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(OnNudRoboflowMValvePumpSpeedMouseUp);
            // 
            // groupBoxAxisLight
            // 
            this.groupBoxAxisLight.Controls.Add(this.buttonAxisLight);
            this.groupBoxAxisLight.Location = new System.Drawing.Point(512, -1);
            this.groupBoxAxisLight.Name = "groupBoxAxisLight";
            this.groupBoxAxisLight.Size = new System.Drawing.Size(48, 84);
            this.groupBoxAxisLight.TabIndex = 21;
            this.groupBoxAxisLight.TabStop = false;
            this.groupBoxAxisLight.Text = "Light";
            // 
            // buttonAxisLight
            // 
            this.buttonAxisLight.ImageIndex = 0;
            this.buttonAxisLight.ImageList = this.imageListValveLEDs;
            this.buttonAxisLight.Location = new System.Drawing.Point(8, 24);
            this.buttonAxisLight.Name = "buttonAxisLight";
            this.buttonAxisLight.Size = new System.Drawing.Size(33, 40);
            this.buttonAxisLight.TabIndex = 0;
            this.buttonAxisLight.Text = "On";
            this.buttonAxisLight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonAxisLight.UseVisualStyleBackColor = true;
            this.buttonAxisLight.Click += new System.EventHandler(this.buttonAxisLight_Click);
            // 
            // imageListValveLEDs
            // 
            this.imageListValveLEDs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListValveLEDs.ImageStream")));
            this.imageListValveLEDs.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListValveLEDs.Images.SetKeyName(0, "Record-grau_10x10.png");
            this.imageListValveLEDs.Images.SetKeyName(1, "Record_10x10.png");
            // 
            // buttonRoboflowMPump2
            // 
            this.buttonRoboflowMPump2.ImageIndex = 0;
            this.buttonRoboflowMPump2.ImageList = this.imageListValveLEDs;
            this.buttonRoboflowMPump2.Location = new System.Drawing.Point(564, 61);
            this.buttonRoboflowMPump2.Name = "buttonRoboflowMPump2";
            this.buttonRoboflowMPump2.Size = new System.Drawing.Size(85, 21);
            this.buttonRoboflowMPump2.TabIndex = 22;
            this.buttonRoboflowMPump2.Text = "Valve Pump";
            this.buttonRoboflowMPump2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonRoboflowMPump2.UseVisualStyleBackColor = true;
            this.buttonRoboflowMPump2.Click += new System.EventHandler(this.buttonRoboflowMPump2_Click);
            // 
            // buttonRoboflowMPump1
            // 
            this.buttonRoboflowMPump1.ImageIndex = 0;
            this.buttonRoboflowMPump1.ImageList = this.imageListValveLEDs;
            this.buttonRoboflowMPump1.Location = new System.Drawing.Point(709, 61);
            this.buttonRoboflowMPump1.Name = "buttonRoboflowMPump1";
            this.buttonRoboflowMPump1.Size = new System.Drawing.Size(86, 21);
            this.buttonRoboflowMPump1.TabIndex = 13;
            this.buttonRoboflowMPump1.Text = "Waste Pump";
            this.buttonRoboflowMPump1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonRoboflowMPump1.UseVisualStyleBackColor = true;
            this.buttonRoboflowMPump1.Click += new System.EventHandler(this.buttonRoboflowMPump1_Click);
            // 
            // groupBoxValves
            // 
            this.groupBoxValves.Controls.Add(this.buttonMValve12);
            this.groupBoxValves.Controls.Add(this.buttonMValve11);
            this.groupBoxValves.Controls.Add(this.buttonMValve10);
            this.groupBoxValves.Controls.Add(this.buttonMValve9);
            this.groupBoxValves.Controls.Add(this.buttonMValve8);
            this.groupBoxValves.Controls.Add(this.buttonMValve7);
            this.groupBoxValves.Controls.Add(this.buttonMValve6);
            this.groupBoxValves.Controls.Add(this.buttonMValve5);
            this.groupBoxValves.Controls.Add(this.buttonMValve4);
            this.groupBoxValves.Controls.Add(this.buttonMValve3);
            this.groupBoxValves.Controls.Add(this.buttonMValve2);
            this.groupBoxValves.Controls.Add(this.buttonMValve1);
            this.groupBoxValves.Location = new System.Drawing.Point(564, -1);
            this.groupBoxValves.Name = "groupBoxValves";
            this.groupBoxValves.Size = new System.Drawing.Size(288, 59);
            this.groupBoxValves.TabIndex = 1;
            this.groupBoxValves.TabStop = false;
            this.groupBoxValves.Text = "Valves";
            // 
            // buttonMValve12
            // 
            this.buttonMValve12.ImageIndex = 0;
            this.buttonMValve12.ImageList = this.imageListValveLEDs;
            this.buttonMValve12.Location = new System.Drawing.Point(246, 34);
            this.buttonMValve12.Name = "buttonMValve12";
            this.buttonMValve12.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve12.TabIndex = 12;
            this.buttonMValve12.Text = "12";
            this.buttonMValve12.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve12.UseVisualStyleBackColor = true;
            this.buttonMValve12.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve11
            // 
            this.buttonMValve11.ImageIndex = 0;
            this.buttonMValve11.ImageList = this.imageListValveLEDs;
            this.buttonMValve11.Location = new System.Drawing.Point(198, 34);
            this.buttonMValve11.Name = "buttonMValve11";
            this.buttonMValve11.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve11.TabIndex = 11;
            this.buttonMValve11.Text = "11";
            this.buttonMValve11.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve11.UseVisualStyleBackColor = true;
            this.buttonMValve11.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve10
            // 
            this.buttonMValve10.ImageIndex = 0;
            this.buttonMValve10.ImageList = this.imageListValveLEDs;
            this.buttonMValve10.Location = new System.Drawing.Point(150, 34);
            this.buttonMValve10.Name = "buttonMValve10";
            this.buttonMValve10.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve10.TabIndex = 10;
            this.buttonMValve10.Text = "10";
            this.buttonMValve10.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve10.UseVisualStyleBackColor = true;
            this.buttonMValve10.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve9
            // 
            this.buttonMValve9.ImageIndex = 0;
            this.buttonMValve9.ImageList = this.imageListValveLEDs;
            this.buttonMValve9.Location = new System.Drawing.Point(102, 34);
            this.buttonMValve9.Name = "buttonMValve9";
            this.buttonMValve9.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve9.TabIndex = 9;
            this.buttonMValve9.Text = "9";
            this.buttonMValve9.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve9.UseVisualStyleBackColor = true;
            this.buttonMValve9.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve8
            // 
            this.buttonMValve8.ImageIndex = 0;
            this.buttonMValve8.ImageList = this.imageListValveLEDs;
            this.buttonMValve8.Location = new System.Drawing.Point(54, 34);
            this.buttonMValve8.Name = "buttonMValve8";
            this.buttonMValve8.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve8.TabIndex = 8;
            this.buttonMValve8.Text = "8";
            this.buttonMValve8.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve8.UseVisualStyleBackColor = true;
            this.buttonMValve8.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve7
            // 
            this.buttonMValve7.ImageIndex = 0;
            this.buttonMValve7.ImageList = this.imageListValveLEDs;
            this.buttonMValve7.Location = new System.Drawing.Point(6, 34);
            this.buttonMValve7.Name = "buttonMValve7";
            this.buttonMValve7.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve7.TabIndex = 7;
            this.buttonMValve7.Text = "7";
            this.buttonMValve7.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve7.UseVisualStyleBackColor = true;
            this.buttonMValve7.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve6
            // 
            this.buttonMValve6.ImageIndex = 0;
            this.buttonMValve6.ImageList = this.imageListValveLEDs;
            this.buttonMValve6.Location = new System.Drawing.Point(246, 12);
            this.buttonMValve6.Name = "buttonMValve6";
            this.buttonMValve6.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve6.TabIndex = 6;
            this.buttonMValve6.Text = "6";
            this.buttonMValve6.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve6.UseVisualStyleBackColor = true;
            this.buttonMValve6.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve5
            // 
            this.buttonMValve5.ImageIndex = 0;
            this.buttonMValve5.ImageList = this.imageListValveLEDs;
            this.buttonMValve5.Location = new System.Drawing.Point(198, 12);
            this.buttonMValve5.Name = "buttonMValve5";
            this.buttonMValve5.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve5.TabIndex = 5;
            this.buttonMValve5.Text = "5";
            this.buttonMValve5.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve5.UseVisualStyleBackColor = true;
            this.buttonMValve5.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve4
            // 
            this.buttonMValve4.ImageIndex = 0;
            this.buttonMValve4.ImageList = this.imageListValveLEDs;
            this.buttonMValve4.Location = new System.Drawing.Point(150, 12);
            this.buttonMValve4.Name = "buttonMValve4";
            this.buttonMValve4.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve4.TabIndex = 4;
            this.buttonMValve4.Text = "4";
            this.buttonMValve4.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve4.UseVisualStyleBackColor = true;
            this.buttonMValve4.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve3
            // 
            this.buttonMValve3.ImageIndex = 0;
            this.buttonMValve3.ImageList = this.imageListValveLEDs;
            this.buttonMValve3.Location = new System.Drawing.Point(102, 12);
            this.buttonMValve3.Name = "buttonMValve3";
            this.buttonMValve3.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve3.TabIndex = 3;
            this.buttonMValve3.Text = "3";
            this.buttonMValve3.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve3.UseVisualStyleBackColor = true;
            this.buttonMValve3.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve2
            // 
            this.buttonMValve2.ImageIndex = 0;
            this.buttonMValve2.ImageList = this.imageListValveLEDs;
            this.buttonMValve2.Location = new System.Drawing.Point(54, 12);
            this.buttonMValve2.Name = "buttonMValve2";
            this.buttonMValve2.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve2.TabIndex = 2;
            this.buttonMValve2.Text = "2";
            this.buttonMValve2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve2.UseVisualStyleBackColor = true;
            this.buttonMValve2.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // buttonMValve1
            // 
            this.buttonMValve1.ImageIndex = 0;
            this.buttonMValve1.ImageList = this.imageListValveLEDs;
            this.buttonMValve1.Location = new System.Drawing.Point(6, 12);
            this.buttonMValve1.Name = "buttonMValve1";
            this.buttonMValve1.Size = new System.Drawing.Size(37, 20);
            this.buttonMValve1.TabIndex = 1;
            this.buttonMValve1.Text = "1";
            this.buttonMValve1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMValve1.UseVisualStyleBackColor = true;
            this.buttonMValve1.Click += new System.EventHandler(this.buttonMValve1_Click);
            // 
            // groupBoxMoveCarrier
            // 
            this.groupBoxMoveCarrier.Controls.Add(this.comboBoxGoToWell);
            this.groupBoxMoveCarrier.Controls.Add(this.buttonHome);
            this.groupBoxMoveCarrier.Controls.Add(this.buttonGoToWell);
            this.groupBoxMoveCarrier.Location = new System.Drawing.Point(2, -1);
            this.groupBoxMoveCarrier.Name = "groupBoxMoveCarrier";
            this.groupBoxMoveCarrier.Size = new System.Drawing.Size(131, 84);
            this.groupBoxMoveCarrier.TabIndex = 16;
            this.groupBoxMoveCarrier.TabStop = false;
            this.groupBoxMoveCarrier.Text = "Move Carrier";
            // 
            // comboBoxGoToWell
            // 
            this.comboBoxGoToWell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGoToWell.FormattingEnabled = true;
            this.comboBoxGoToWell.Location = new System.Drawing.Point(77, 20);
            this.comboBoxGoToWell.Name = "comboBoxGoToWell";
            this.comboBoxGoToWell.Size = new System.Drawing.Size(49, 21);
            this.comboBoxGoToWell.TabIndex = 1;
            // 
            // buttonHome
            // 
            this.buttonHome.Location = new System.Drawing.Point(6, 51);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Size = new System.Drawing.Size(65, 23);
            this.buttonHome.TabIndex = 2;
            this.buttonHome.Text = "Home";
            this.buttonHome.UseVisualStyleBackColor = true;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // buttonGoToWell
            // 
            this.buttonGoToWell.Location = new System.Drawing.Point(6, 19);
            this.buttonGoToWell.Name = "buttonGoToWell";
            this.buttonGoToWell.Size = new System.Drawing.Size(65, 23);
            this.buttonGoToWell.TabIndex = 0;
            this.buttonGoToWell.Text = "Go to Well";
            this.buttonGoToWell.UseVisualStyleBackColor = true;
            this.buttonGoToWell.Click += new System.EventHandler(this.ButtonGoToWellClick);
            // 
            // groupBoxMoveIntoLiquid
            // 
            this.groupBoxMoveIntoLiquid.Controls.Add(this.buttonClearDCOffset);
            this.groupBoxMoveIntoLiquid.Controls.Add(this.buttonDCOffset);
            this.groupBoxMoveIntoLiquid.Controls.Add(this.buttonLiquid);
            this.groupBoxMoveIntoLiquid.Location = new System.Drawing.Point(138, -1);
            this.groupBoxMoveIntoLiquid.Name = "groupBoxMoveIntoLiquid";
            this.groupBoxMoveIntoLiquid.Size = new System.Drawing.Size(151, 84);
            this.groupBoxMoveIntoLiquid.TabIndex = 20;
            this.groupBoxMoveIntoLiquid.TabStop = false;
            this.groupBoxMoveIntoLiquid.Text = "Move into Liquid";
            // 
            // buttonClearDCOffset
            // 
            this.buttonClearDCOffset.Location = new System.Drawing.Point(75, 51);
            this.buttonClearDCOffset.Name = "buttonClearDCOffset";
            this.buttonClearDCOffset.Size = new System.Drawing.Size(71, 23);
            this.buttonClearDCOffset.TabIndex = 2;
            this.buttonClearDCOffset.Text = "Clear Offset";
            this.buttonClearDCOffset.UseVisualStyleBackColor = true;
            this.buttonClearDCOffset.Click += new System.EventHandler(this.buttonClearDCOffset_Click);
            // 
            // buttonDCOffset
            // 
            this.buttonDCOffset.Location = new System.Drawing.Point(75, 19);
            this.buttonDCOffset.Name = "buttonDCOffset";
            this.buttonDCOffset.Size = new System.Drawing.Size(71, 23);
            this.buttonDCOffset.TabIndex = 1;
            this.buttonDCOffset.Text = "DC Offset";
            this.buttonDCOffset.UseVisualStyleBackColor = true;
            this.buttonDCOffset.Click += new System.EventHandler(this.buttonDCOffset_Click);
            // 
            // buttonLiquid
            // 
            this.buttonLiquid.Location = new System.Drawing.Point(6, 19);
            this.buttonLiquid.Name = "buttonLiquid";
            this.buttonLiquid.Size = new System.Drawing.Size(65, 23);
            this.buttonLiquid.TabIndex = 0;
            this.buttonLiquid.Text = "Liquid";
            this.buttonLiquid.UseVisualStyleBackColor = true;
            this.buttonLiquid.Click += new System.EventHandler(this.buttonLiquid_Click);
            // 
            // groupBoxOocyteImpalement
            // 
            this.groupBoxOocyteImpalement.Controls.Add(this.labelZAxisPositionImpalement);
            this.groupBoxOocyteImpalement.Controls.Add(this.buttonZDown);
            this.groupBoxOocyteImpalement.Controls.Add(this.buttonZUp);
            this.groupBoxOocyteImpalement.Controls.Add(this.buttonOocyte);
            this.groupBoxOocyteImpalement.Controls.Add(this.buttonZHome);
            this.groupBoxOocyteImpalement.Location = new System.Drawing.Point(386, -1);
            this.groupBoxOocyteImpalement.Name = "groupBoxOocyteImpalement";
            this.groupBoxOocyteImpalement.Size = new System.Drawing.Size(121, 84);
            this.groupBoxOocyteImpalement.TabIndex = 0;
            this.groupBoxOocyteImpalement.TabStop = false;
            this.groupBoxOocyteImpalement.Text = "Oocyte Impalement";
            // 
            // labelZAxisPositionImpalement
            // 
            this.labelZAxisPositionImpalement.AutoSize = true;
            this.labelZAxisPositionImpalement.Location = new System.Drawing.Point(73, 68);
            this.labelZAxisPositionImpalement.Name = "labelZAxisPositionImpalement";
            this.labelZAxisPositionImpalement.Size = new System.Drawing.Size(41, 13);
            this.labelZAxisPositionImpalement.TabIndex = 6;
            this.labelZAxisPositionImpalement.Text = "label27";
            // 
            // buttonZDown
            // 
            this.buttonZDown.Image = Properties.Resources.ArrowDown;
            this.buttonZDown.Location = new System.Drawing.Point(84, 41);
            this.buttonZDown.Name = "buttonZDown";
            this.buttonZDown.Size = new System.Drawing.Size(22, 22);
            this.buttonZDown.TabIndex = 5;
            this.buttonZDown.UseVisualStyleBackColor = true;
            this.buttonZDown.Click += new System.EventHandler(this.buttonZDown_Click);
            // 
            // buttonZUp
            // 
            this.buttonZUp.Image = Properties.Resources.ArrowUp;
            this.buttonZUp.Location = new System.Drawing.Point(84, 15);
            this.buttonZUp.Name = "buttonZUp";
            this.buttonZUp.Size = new System.Drawing.Size(22, 22);
            this.buttonZUp.TabIndex = 4;
            this.buttonZUp.UseVisualStyleBackColor = true;
            this.buttonZUp.Click += new System.EventHandler(this.buttonZUp_Click);
            // 
            // buttonOocyte
            // 
            this.buttonOocyte.Location = new System.Drawing.Point(6, 52);
            this.buttonOocyte.Name = "buttonOocyte";
            this.buttonOocyte.Size = new System.Drawing.Size(63, 23);
            this.buttonOocyte.TabIndex = 1;
            this.buttonOocyte.Text = "Oocyte";
            this.buttonOocyte.UseVisualStyleBackColor = true;
            this.buttonOocyte.Click += new System.EventHandler(this.buttonOocyte_Click);
            // 
            // buttonZHome
            // 
            this.buttonZHome.Location = new System.Drawing.Point(6, 19);
            this.buttonZHome.Name = "buttonZHome";
            this.buttonZHome.Size = new System.Drawing.Size(63, 23);
            this.buttonZHome.TabIndex = 0;
            this.buttonZHome.Text = "Z-Up";
            this.buttonZHome.UseVisualStyleBackColor = true;
            this.buttonZHome.Click += new System.EventHandler(this.OnButtonZHomeClick);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(0, 314);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(602, 217);
            this.panel3.TabIndex = 29;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(0, 92);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(602, 212);
            this.panel2.TabIndex = 28;
            // 
            // tabLiquidHandling
            // 
            this.tabLiquidHandling.Controls.Add(this.labelGilsonError);
            this.tabLiquidHandling.Controls.Add(this.labelRoboflowError);
            this.tabLiquidHandling.Controls.Add(this.label18);
            this.tabLiquidHandling.Controls.Add(this.label17);
            this.tabLiquidHandling.Controls.Add(this.panelGilson);
            this.tabLiquidHandling.Controls.Add(this.panelRoboFlow);
            this.tabLiquidHandling.Location = new System.Drawing.Point(4, 22);
            this.tabLiquidHandling.Name = "tabLiquidHandling";
            this.tabLiquidHandling.Padding = new System.Windows.Forms.Padding(3);
            this.tabLiquidHandling.Size = new System.Drawing.Size(861, 537);
            this.tabLiquidHandling.TabIndex = 2;
            this.tabLiquidHandling.Text = "Liquid Handling";
            this.tabLiquidHandling.UseVisualStyleBackColor = true;
            // 
            // labelGilsonError
            // 
            this.labelGilsonError.AutoSize = true;
            this.labelGilsonError.ForeColor = System.Drawing.Color.Red;
            this.labelGilsonError.Location = new System.Drawing.Point(435, 9);
            this.labelGilsonError.Name = "labelGilsonError";
            this.labelGilsonError.Size = new System.Drawing.Size(41, 13);
            this.labelGilsonError.TabIndex = 7;
            this.labelGilsonError.Text = "label29";
            // 
            // labelRoboflowError
            // 
            this.labelRoboflowError.AutoSize = true;
            this.labelRoboflowError.ForeColor = System.Drawing.Color.Red;
            this.labelRoboflowError.Location = new System.Drawing.Point(96, 9);
            this.labelRoboflowError.Name = "labelRoboflowError";
            this.labelRoboflowError.Size = new System.Drawing.Size(41, 13);
            this.labelRoboflowError.TabIndex = 6;
            this.labelRoboflowError.Text = "label29";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(58, 13);
            this.label18.TabIndex = 5;
            this.label18.Text = "Robo Flow";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(380, 9);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(36, 13);
            this.label17.TabIndex = 4;
            this.label17.Text = "Gilson";
            // 
            // panelGilson
            // 
            this.panelGilson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGilson.Controls.Add(this.label14);
            this.panelGilson.Controls.Add(this.label13);
            this.panelGilson.Controls.Add(this.panelGilsonLH);
            this.panelGilson.Controls.Add(this.panelGilsonPeristalticPump);
            this.panelGilson.Location = new System.Drawing.Point(380, 27);
            this.panelGilson.Name = "panelGilson";
            this.panelGilson.Size = new System.Drawing.Size(407, 432);
            this.panelGilson.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 302);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(82, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Peristaltic Pump";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "Liquid Handler";
            // 
            // panelGilsonLH
            // 
            this.panelGilsonLH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGilsonLH.Controls.Add(this.panel7);
            this.panelGilsonLH.Controls.Add(this.panel6);
            this.panelGilsonLH.Controls.Add(this.panel5);
            this.panelGilsonLH.Controls.Add(this.panel4);
            this.panelGilsonLH.Controls.Add(this.panel1);
            this.panelGilsonLH.Controls.Add(this.buttonGilsonZUp);
            this.panelGilsonLH.Controls.Add(this.buttonGilsonHome);
            this.panelGilsonLH.Location = new System.Drawing.Point(16, 24);
            this.panelGilsonLH.Name = "panelGilsonLH";
            this.panelGilsonLH.Size = new System.Drawing.Size(375, 266);
            this.panelGilsonLH.TabIndex = 1;
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.buttonGilsonSolenoidValve2);
            this.panel7.Controls.Add(this.buttonGilsonSolenoidValve1);
            this.panel7.Location = new System.Drawing.Point(186, 202);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(177, 49);
            this.panel7.TabIndex = 6;
            // 
            // buttonGilsonSolenoidValve2
            // 
            this.buttonGilsonSolenoidValve2.ImageIndex = 0;
            this.buttonGilsonSolenoidValve2.ImageList = this.imageListValveLEDs;
            this.buttonGilsonSolenoidValve2.Location = new System.Drawing.Point(92, 11);
            this.buttonGilsonSolenoidValve2.Name = "buttonGilsonSolenoidValve2";
            this.buttonGilsonSolenoidValve2.Size = new System.Drawing.Size(70, 23);
            this.buttonGilsonSolenoidValve2.TabIndex = 2;
            this.buttonGilsonSolenoidValve2.Text = "Valve 2";
            this.buttonGilsonSolenoidValve2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonGilsonSolenoidValve2.UseVisualStyleBackColor = true;
            this.buttonGilsonSolenoidValve2.Click += new System.EventHandler(this.buttonGilsonSolenoidValve2_Click);
            // 
            // buttonGilsonSolenoidValve1
            // 
            this.buttonGilsonSolenoidValve1.ImageIndex = 0;
            this.buttonGilsonSolenoidValve1.ImageList = this.imageListValveLEDs;
            this.buttonGilsonSolenoidValve1.Location = new System.Drawing.Point(9, 11);
            this.buttonGilsonSolenoidValve1.Name = "buttonGilsonSolenoidValve1";
            this.buttonGilsonSolenoidValve1.Size = new System.Drawing.Size(70, 23);
            this.buttonGilsonSolenoidValve1.TabIndex = 1;
            this.buttonGilsonSolenoidValve1.Text = "Valve 1";
            this.buttonGilsonSolenoidValve1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonGilsonSolenoidValve1.UseVisualStyleBackColor = true;
            this.buttonGilsonSolenoidValve1.Click += new System.EventHandler(this.buttonGilsonSolenoidValve1_Click);
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.buttonGilsonDrain);
            this.panel6.Controls.Add(this.buttonGilsonRinse);
            this.panel6.Location = new System.Drawing.Point(15, 202);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(166, 49);
            this.panel6.TabIndex = 5;
            // 
            // buttonGilsonDrain
            // 
            this.buttonGilsonDrain.Location = new System.Drawing.Point(82, 11);
            this.buttonGilsonDrain.Name = "buttonGilsonDrain";
            this.buttonGilsonDrain.Size = new System.Drawing.Size(75, 23);
            this.buttonGilsonDrain.TabIndex = 2;
            this.buttonGilsonDrain.Text = "Drain";
            this.buttonGilsonDrain.UseVisualStyleBackColor = true;
            this.buttonGilsonDrain.Click += new System.EventHandler(this.ButtonGilsonDrainClick);
            // 
            // buttonGilsonRinse
            // 
            this.buttonGilsonRinse.Location = new System.Drawing.Point(10, 11);
            this.buttonGilsonRinse.Name = "buttonGilsonRinse";
            this.buttonGilsonRinse.Size = new System.Drawing.Size(63, 23);
            this.buttonGilsonRinse.TabIndex = 1;
            this.buttonGilsonRinse.Text = "Rinse";
            this.buttonGilsonRinse.UseVisualStyleBackColor = true;
            this.buttonGilsonRinse.Click += new System.EventHandler(this.ButtonGilsonRinseClick);
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.comboBoxGilsonPort);
            this.panel5.Controls.Add(this.label10);
            this.panel5.Controls.Add(this.buttonGilsonTPort);
            this.panel5.Location = new System.Drawing.Point(15, 136);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(348, 49);
            this.panel5.TabIndex = 4;
            // 
            // comboBoxGilsonPort
            // 
            this.comboBoxGilsonPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGilsonPort.FormattingEnabled = true;
            this.comboBoxGilsonPort.Location = new System.Drawing.Point(121, 15);
            this.comboBoxGilsonPort.Name = "comboBoxGilsonPort";
            this.comboBoxGilsonPort.Size = new System.Drawing.Size(83, 21);
            this.comboBoxGilsonPort.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(89, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Port:";
            // 
            // buttonGilsonTPort
            // 
            this.buttonGilsonTPort.Location = new System.Drawing.Point(10, 12);
            this.buttonGilsonTPort.Name = "buttonGilsonTPort";
            this.buttonGilsonTPort.Size = new System.Drawing.Size(63, 23);
            this.buttonGilsonTPort.TabIndex = 1;
            this.buttonGilsonTPort.Text = "TPort";
            this.buttonGilsonTPort.UseVisualStyleBackColor = true;
            this.buttonGilsonTPort.Click += new System.EventHandler(this.ButtonGilsonTPortClick);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.comboBoxGilsonTube);
            this.panel4.Controls.Add(this.comboBoxGilsonSlot);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.buttonGilsonTube);
            this.panel4.Location = new System.Drawing.Point(15, 78);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(348, 49);
            this.panel4.TabIndex = 3;
            // 
            // comboBoxGilsonTube
            // 
            this.comboBoxGilsonTube.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGilsonTube.FormattingEnabled = true;
            this.comboBoxGilsonTube.Location = new System.Drawing.Point(244, 14);
            this.comboBoxGilsonTube.Name = "comboBoxGilsonTube";
            this.comboBoxGilsonTube.Size = new System.Drawing.Size(61, 21);
            this.comboBoxGilsonTube.TabIndex = 4;
            // 
            // comboBoxGilsonSlot
            // 
            this.comboBoxGilsonSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGilsonSlot.FormattingEnabled = true;
            this.comboBoxGilsonSlot.Location = new System.Drawing.Point(121, 14);
            this.comboBoxGilsonSlot.Name = "comboBoxGilsonSlot";
            this.comboBoxGilsonSlot.Size = new System.Drawing.Size(80, 21);
            this.comboBoxGilsonSlot.TabIndex = 4;
            this.comboBoxGilsonSlot.SelectedIndexChanged += new System.EventHandler(OnComboBoxGilsonSlotSelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(205, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Tube:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(89, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Slot:";
            // 
            // buttonGilsonTube
            // 
            this.buttonGilsonTube.Location = new System.Drawing.Point(10, 12);
            this.buttonGilsonTube.Name = "buttonGilsonTube";
            this.buttonGilsonTube.Size = new System.Drawing.Size(63, 23);
            this.buttonGilsonTube.TabIndex = 1;
            this.buttonGilsonTube.Text = "Tube";
            this.buttonGilsonTube.UseVisualStyleBackColor = true;
            this.buttonGilsonTube.Click += new System.EventHandler(this.ButtonGilsonTubeClick);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonGilsonReset);
            this.panel1.Location = new System.Drawing.Point(165, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 49);
            this.panel1.TabIndex = 2;
            // 
            // buttonGilsonReset
            // 
            this.buttonGilsonReset.Location = new System.Drawing.Point(16, 11);
            this.buttonGilsonReset.Name = "buttonGilsonReset";
            this.buttonGilsonReset.Size = new System.Drawing.Size(63, 23);
            this.buttonGilsonReset.TabIndex = 0;
            this.buttonGilsonReset.Text = "Reset";
            this.buttonGilsonReset.UseVisualStyleBackColor = true;
            this.buttonGilsonReset.Click += new System.EventHandler(this.ButtonGilsonResetClick);
            // 
            // buttonGilsonZUp
            // 
            this.buttonGilsonZUp.Location = new System.Drawing.Point(87, 21);
            this.buttonGilsonZUp.Name = "buttonGilsonZUp";
            this.buttonGilsonZUp.Size = new System.Drawing.Size(63, 23);
            this.buttonGilsonZUp.TabIndex = 1;
            this.buttonGilsonZUp.Text = "Up";
            this.buttonGilsonZUp.UseVisualStyleBackColor = true;
            this.buttonGilsonZUp.Click += new System.EventHandler(this.ButtonGilsonZUpClick);
            // 
            // buttonGilsonHome
            // 
            this.buttonGilsonHome.Location = new System.Drawing.Point(15, 21);
            this.buttonGilsonHome.Name = "buttonGilsonHome";
            this.buttonGilsonHome.Size = new System.Drawing.Size(63, 23);
            this.buttonGilsonHome.TabIndex = 0;
            this.buttonGilsonHome.Text = "Home";
            this.buttonGilsonHome.UseVisualStyleBackColor = true;
            this.buttonGilsonHome.Click += new System.EventHandler(this.ButtonGilsonHomeClick);
            // 
            // panelGilsonPeristalticPump
            // 
            this.panelGilsonPeristalticPump.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGilsonPeristalticPump.Controls.Add(this.groupBox1);
            this.panelGilsonPeristalticPump.Controls.Add(this.groupBoxGilsonPumpDirection);
            this.panelGilsonPeristalticPump.Controls.Add(this.buttonGilsonPeristalticPumpOnOff);
            this.panelGilsonPeristalticPump.Location = new System.Drawing.Point(16, 318);
            this.panelGilsonPeristalticPump.Name = "panelGilsonPeristalticPump";
            this.panelGilsonPeristalticPump.Size = new System.Drawing.Size(364, 100);
            this.panelGilsonPeristalticPump.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxGilsonPumpRabbit);
            this.groupBox1.Controls.Add(this.nudGilsonPumpSpeed);
            this.groupBox1.Location = new System.Drawing.Point(209, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(138, 87);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Speed";
            // 
            // checkBoxGilsonPumpRabbit
            // 
            this.checkBoxGilsonPumpRabbit.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxGilsonPumpRabbit.AutoSize = true;
            this.checkBoxGilsonPumpRabbit.Location = new System.Drawing.Point(21, 20);
            this.checkBoxGilsonPumpRabbit.Name = "checkBoxGilsonPumpRabbit";
            this.checkBoxGilsonPumpRabbit.Size = new System.Drawing.Size(37, 23);
            this.checkBoxGilsonPumpRabbit.TabIndex = 2;
            this.checkBoxGilsonPumpRabbit.Text = "Fast";
            this.checkBoxGilsonPumpRabbit.UseVisualStyleBackColor = true;
            // 
            // nudGilsonPumpSpeed
            // 
            this.nudGilsonPumpSpeed.Location = new System.Drawing.Point(22, 54);
            this.nudGilsonPumpSpeed.Name = "nudGilsonPumpSpeed";
            this.nudGilsonPumpSpeed.Size = new System.Drawing.Size(59, 20);
            this.nudGilsonPumpSpeed.TabIndex = 1;
            this.nudGilsonPumpSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBoxGilsonPumpDirection
            // 
            this.groupBoxGilsonPumpDirection.Controls.Add(this.radioButtonGilsonPumpBackward);
            this.groupBoxGilsonPumpDirection.Controls.Add(this.radioButtonGilsonPumpForward);
            this.groupBoxGilsonPumpDirection.Location = new System.Drawing.Point(97, 3);
            this.groupBoxGilsonPumpDirection.Name = "groupBoxGilsonPumpDirection";
            this.groupBoxGilsonPumpDirection.Size = new System.Drawing.Size(97, 85);
            this.groupBoxGilsonPumpDirection.TabIndex = 1;
            this.groupBoxGilsonPumpDirection.TabStop = false;
            this.groupBoxGilsonPumpDirection.Text = "Direction";
            // 
            // radioButtonGilsonPumpBackward
            // 
            this.radioButtonGilsonPumpBackward.AutoSize = true;
            this.radioButtonGilsonPumpBackward.Location = new System.Drawing.Point(11, 53);
            this.radioButtonGilsonPumpBackward.Name = "radioButtonGilsonPumpBackward";
            this.radioButtonGilsonPumpBackward.Size = new System.Drawing.Size(73, 17);
            this.radioButtonGilsonPumpBackward.TabIndex = 1;
            this.radioButtonGilsonPumpBackward.TabStop = true;
            this.radioButtonGilsonPumpBackward.Text = "Backward";
            this.radioButtonGilsonPumpBackward.UseVisualStyleBackColor = true;
            // 
            // radioButtonGilsonPumpForward
            // 
            this.radioButtonGilsonPumpForward.AutoSize = true;
            this.radioButtonGilsonPumpForward.Location = new System.Drawing.Point(11, 19);
            this.radioButtonGilsonPumpForward.Name = "radioButtonGilsonPumpForward";
            this.radioButtonGilsonPumpForward.Size = new System.Drawing.Size(63, 17);
            this.radioButtonGilsonPumpForward.TabIndex = 0;
            this.radioButtonGilsonPumpForward.TabStop = true;
            this.radioButtonGilsonPumpForward.Text = "Forward";
            this.radioButtonGilsonPumpForward.UseVisualStyleBackColor = true;
            // 
            // buttonGilsonPeristalticPumpOnOff
            // 
            this.buttonGilsonPeristalticPumpOnOff.ImageIndex = 0;
            this.buttonGilsonPeristalticPumpOnOff.ImageList = this.imageListValveLEDs;
            this.buttonGilsonPeristalticPumpOnOff.Location = new System.Drawing.Point(10, 14);
            this.buttonGilsonPeristalticPumpOnOff.Name = "buttonGilsonPeristalticPumpOnOff";
            this.buttonGilsonPeristalticPumpOnOff.Size = new System.Drawing.Size(68, 23);
            this.buttonGilsonPeristalticPumpOnOff.TabIndex = 0;
            this.buttonGilsonPeristalticPumpOnOff.Text = "On";
            this.buttonGilsonPeristalticPumpOnOff.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonGilsonPeristalticPumpOnOff.UseVisualStyleBackColor = true;
            this.buttonGilsonPeristalticPumpOnOff.Click += new System.EventHandler(this.ButtonGilsonPeristalticPumpOnOffClick);
            // 
            // panelRoboFlow
            // 
            this.panelRoboFlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRoboFlow.Controls.Add(this.label26);
            this.panelRoboFlow.Controls.Add(this.label25);
            this.panelRoboFlow.Controls.Add(this.nudRoboflowValvePumpSpeed);
            this.panelRoboFlow.Controls.Add(this.nudRoboflowWastePumpSpeed);
            this.panelRoboFlow.Controls.Add(this.label21);
            this.panelRoboFlow.Controls.Add(this.panelValves);
            this.panelRoboFlow.Controls.Add(this.label20);
            this.panelRoboFlow.Controls.Add(this.label19);
            this.panelRoboFlow.Controls.Add(this.label11);
            this.panelRoboFlow.Controls.Add(this.panelCleanValves);
            this.panelRoboFlow.Controls.Add(this.buttonRoboFlowValvePump);
            this.panelRoboFlow.Controls.Add(this.buttonRoboFlowWastePump);
            this.panelRoboFlow.Location = new System.Drawing.Point(21, 27);
            this.panelRoboFlow.Name = "panelRoboFlow";
            this.panelRoboFlow.Size = new System.Drawing.Size(338, 432);
            this.panelRoboFlow.TabIndex = 0;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(29, 193);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 13);
            this.label26.TabIndex = 23;
            this.label26.Text = "Speed:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(167, 193);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 13);
            this.label25.TabIndex = 22;
            this.label25.Text = "Speed:";
            // 
            // nudRoboflowValvePumpSpeed
            // 
            this.nudRoboflowValvePumpSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRoboflowValvePumpSpeed.Location = new System.Drawing.Point(32, 209);
            this.nudRoboflowValvePumpSpeed.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudRoboflowValvePumpSpeed.Name = "nudRoboflowValvePumpSpeed";
            this.nudRoboflowValvePumpSpeed.Size = new System.Drawing.Size(61, 20);
            this.nudRoboflowValvePumpSpeed.TabIndex = 21;
            this.nudRoboflowValvePumpSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRoboflowValvePumpSpeed.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRoboflowValvePumpSpeed.ValueChanged += new System.EventHandler(OnNudRoboflowValvePumpSpeedValueChanged);
            this.nudRoboflowValvePumpSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(OnNudRoboFlowValvePumpSpeedKeyUp);
            this.nudRoboflowValvePumpSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(OnNudRoboFlowValvePumpSpeedMouseUp);
            // 
            // nudRoboflowWastePumpSpeed
            // 
            this.nudRoboflowWastePumpSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRoboflowWastePumpSpeed.Location = new System.Drawing.Point(170, 209);
            this.nudRoboflowWastePumpSpeed.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.nudRoboflowWastePumpSpeed.Name = "nudRoboflowWastePumpSpeed";
            this.nudRoboflowWastePumpSpeed.Size = new System.Drawing.Size(61, 20);
            this.nudRoboflowWastePumpSpeed.TabIndex = 20;
            this.nudRoboflowWastePumpSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRoboflowWastePumpSpeed.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRoboflowWastePumpSpeed.ValueChanged += new System.EventHandler(OnNudRoboflowWastePumpSpeedValueChanged);
            this.nudRoboflowWastePumpSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(OnNudRoboFlowWastePumpSpeedKeyUp);
            this.nudRoboflowWastePumpSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(OnNudRoboFlowWastePumpSpeedMouseUp);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(19, 9);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(39, 13);
            this.label21.TabIndex = 19;
            this.label21.Text = "Valves";
            // 
            // panelValves
            // 
            this.panelValves.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelValves.Controls.Add(this.buttonValve11);
            this.panelValves.Controls.Add(this.buttonValve1);
            this.panelValves.Controls.Add(this.buttonValve2);
            this.panelValves.Controls.Add(this.buttonValve3);
            this.panelValves.Controls.Add(this.buttonValve4);
            this.panelValves.Controls.Add(this.buttonValve5);
            this.panelValves.Controls.Add(this.buttonValve6);
            this.panelValves.Controls.Add(this.buttonValve12);
            this.panelValves.Controls.Add(this.buttonValve7);
            this.panelValves.Controls.Add(this.buttonValve8);
            this.panelValves.Controls.Add(this.buttonValve10);
            this.panelValves.Controls.Add(this.buttonValve9);
            this.panelValves.Location = new System.Drawing.Point(19, 25);
            this.panelValves.Name = "panelValves";
            this.panelValves.Size = new System.Drawing.Size(300, 109);
            this.panelValves.TabIndex = 18;
            // 
            // buttonValve11
            // 
            this.buttonValve11.ImageIndex = 0;
            this.buttonValve11.ImageList = this.imageListValveLEDs;
            this.buttonValve11.Location = new System.Drawing.Point(201, 60);
            this.buttonValve11.Name = "buttonValve11";
            this.buttonValve11.Size = new System.Drawing.Size(38, 31);
            this.buttonValve11.TabIndex = 10;
            this.buttonValve11.Text = "11";
            this.buttonValve11.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve11.UseVisualStyleBackColor = true;
            this.buttonValve11.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve1
            // 
            this.buttonValve1.ImageIndex = 0;
            this.buttonValve1.ImageList = this.imageListValveLEDs;
            this.buttonValve1.Location = new System.Drawing.Point(9, 9);
            this.buttonValve1.Name = "buttonValve1";
            this.buttonValve1.Size = new System.Drawing.Size(38, 31);
            this.buttonValve1.TabIndex = 0;
            this.buttonValve1.Text = "1";
            this.buttonValve1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve1.UseVisualStyleBackColor = true;
            this.buttonValve1.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve2
            // 
            this.buttonValve2.ImageIndex = 0;
            this.buttonValve2.ImageList = this.imageListValveLEDs;
            this.buttonValve2.Location = new System.Drawing.Point(57, 9);
            this.buttonValve2.Name = "buttonValve2";
            this.buttonValve2.Size = new System.Drawing.Size(38, 31);
            this.buttonValve2.TabIndex = 1;
            this.buttonValve2.Text = "2";
            this.buttonValve2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve2.UseVisualStyleBackColor = true;
            this.buttonValve2.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve3
            // 
            this.buttonValve3.ImageIndex = 0;
            this.buttonValve3.ImageList = this.imageListValveLEDs;
            this.buttonValve3.Location = new System.Drawing.Point(105, 9);
            this.buttonValve3.Name = "buttonValve3";
            this.buttonValve3.Size = new System.Drawing.Size(38, 31);
            this.buttonValve3.TabIndex = 2;
            this.buttonValve3.Text = "3";
            this.buttonValve3.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve3.UseVisualStyleBackColor = true;
            this.buttonValve3.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve4
            // 
            this.buttonValve4.ImageIndex = 0;
            this.buttonValve4.ImageList = this.imageListValveLEDs;
            this.buttonValve4.Location = new System.Drawing.Point(153, 9);
            this.buttonValve4.Name = "buttonValve4";
            this.buttonValve4.Size = new System.Drawing.Size(38, 31);
            this.buttonValve4.TabIndex = 3;
            this.buttonValve4.Text = "4";
            this.buttonValve4.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve4.UseVisualStyleBackColor = true;
            this.buttonValve4.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve5
            // 
            this.buttonValve5.ImageIndex = 0;
            this.buttonValve5.ImageList = this.imageListValveLEDs;
            this.buttonValve5.Location = new System.Drawing.Point(201, 9);
            this.buttonValve5.Name = "buttonValve5";
            this.buttonValve5.Size = new System.Drawing.Size(38, 31);
            this.buttonValve5.TabIndex = 4;
            this.buttonValve5.Text = "5";
            this.buttonValve5.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve5.UseVisualStyleBackColor = true;
            this.buttonValve5.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve6
            // 
            this.buttonValve6.ImageIndex = 0;
            this.buttonValve6.ImageList = this.imageListValveLEDs;
            this.buttonValve6.Location = new System.Drawing.Point(249, 9);
            this.buttonValve6.Name = "buttonValve6";
            this.buttonValve6.Size = new System.Drawing.Size(38, 31);
            this.buttonValve6.TabIndex = 5;
            this.buttonValve6.Text = "6";
            this.buttonValve6.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve6.UseVisualStyleBackColor = true;
            this.buttonValve6.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve12
            // 
            this.buttonValve12.ImageIndex = 0;
            this.buttonValve12.ImageList = this.imageListValveLEDs;
            this.buttonValve12.Location = new System.Drawing.Point(249, 60);
            this.buttonValve12.Name = "buttonValve12";
            this.buttonValve12.Size = new System.Drawing.Size(38, 31);
            this.buttonValve12.TabIndex = 11;
            this.buttonValve12.Text = "12";
            this.buttonValve12.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve12.UseVisualStyleBackColor = true;
            this.buttonValve12.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve7
            // 
            this.buttonValve7.ImageIndex = 0;
            this.buttonValve7.ImageList = this.imageListValveLEDs;
            this.buttonValve7.Location = new System.Drawing.Point(9, 60);
            this.buttonValve7.Name = "buttonValve7";
            this.buttonValve7.Size = new System.Drawing.Size(38, 31);
            this.buttonValve7.TabIndex = 6;
            this.buttonValve7.Text = "7";
            this.buttonValve7.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve7.UseVisualStyleBackColor = true;
            this.buttonValve7.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve8
            // 
            this.buttonValve8.ImageIndex = 0;
            this.buttonValve8.ImageList = this.imageListValveLEDs;
            this.buttonValve8.Location = new System.Drawing.Point(57, 60);
            this.buttonValve8.Name = "buttonValve8";
            this.buttonValve8.Size = new System.Drawing.Size(38, 31);
            this.buttonValve8.TabIndex = 7;
            this.buttonValve8.Text = "8";
            this.buttonValve8.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve8.UseVisualStyleBackColor = true;
            this.buttonValve8.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve10
            // 
            this.buttonValve10.ImageIndex = 0;
            this.buttonValve10.ImageList = this.imageListValveLEDs;
            this.buttonValve10.Location = new System.Drawing.Point(153, 60);
            this.buttonValve10.Name = "buttonValve10";
            this.buttonValve10.Size = new System.Drawing.Size(38, 31);
            this.buttonValve10.TabIndex = 9;
            this.buttonValve10.Text = "10";
            this.buttonValve10.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve10.UseVisualStyleBackColor = true;
            this.buttonValve10.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // buttonValve9
            // 
            this.buttonValve9.ImageIndex = 0;
            this.buttonValve9.ImageList = this.imageListValveLEDs;
            this.buttonValve9.Location = new System.Drawing.Point(105, 60);
            this.buttonValve9.Name = "buttonValve9";
            this.buttonValve9.Size = new System.Drawing.Size(38, 31);
            this.buttonValve9.TabIndex = 8;
            this.buttonValve9.Text = "9";
            this.buttonValve9.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonValve9.UseVisualStyleBackColor = true;
            this.buttonValve9.Click += new System.EventHandler(this.HandleButtonValveClick);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(32, 147);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 13);
            this.label20.TabIndex = 17;
            this.label20.Text = "Valve Pump:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(170, 145);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(71, 13);
            this.label19.TabIndex = 16;
            this.label19.Text = "Waste Pump:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 256);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Clean Valves:";
            // 
            // panelCleanValves
            // 
            this.panelCleanValves.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCleanValves.Controls.Add(this.label16);
            this.panelCleanValves.Controls.Add(this.comboBoxCleanValvesTime);
            this.panelCleanValves.Controls.Add(this.label15);
            this.panelCleanValves.Controls.Add(this.comboBoxCleanValvesLast);
            this.panelCleanValves.Controls.Add(this.label12);
            this.panelCleanValves.Controls.Add(this.comboBoxCleanValvesFirst);
            this.panelCleanValves.Controls.Add(this.buttonCleanValvesStop);
            this.panelCleanValves.Controls.Add(this.buttonCleanValvesStart);
            this.panelCleanValves.Location = new System.Drawing.Point(19, 272);
            this.panelCleanValves.Name = "panelCleanValves";
            this.panelCleanValves.Size = new System.Drawing.Size(300, 148);
            this.panelCleanValves.TabIndex = 14;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(152, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 13);
            this.label16.TabIndex = 8;
            this.label16.Text = "Rinse Time [s]:";
            // 
            // comboBoxCleanValvesTime
            // 
            this.comboBoxCleanValvesTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCleanValvesTime.FormattingEnabled = true;
            this.comboBoxCleanValvesTime.Location = new System.Drawing.Point(235, 18);
            this.comboBoxCleanValvesTime.Name = "comboBoxCleanValvesTime";
            this.comboBoxCleanValvesTime.Size = new System.Drawing.Size(47, 21);
            this.comboBoxCleanValvesTime.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 65);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "Last Valve:";
            // 
            // comboBoxCleanValvesLast
            // 
            this.comboBoxCleanValvesLast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCleanValvesLast.FormattingEnabled = true;
            this.comboBoxCleanValvesLast.Location = new System.Drawing.Point(78, 62);
            this.comboBoxCleanValvesLast.Name = "comboBoxCleanValvesLast";
            this.comboBoxCleanValvesLast.Size = new System.Drawing.Size(47, 21);
            this.comboBoxCleanValvesLast.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "First Valve:";
            // 
            // comboBoxCleanValvesFirst
            // 
            this.comboBoxCleanValvesFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCleanValvesFirst.FormattingEnabled = true;
            this.comboBoxCleanValvesFirst.Location = new System.Drawing.Point(78, 18);
            this.comboBoxCleanValvesFirst.Name = "comboBoxCleanValvesFirst";
            this.comboBoxCleanValvesFirst.Size = new System.Drawing.Size(47, 21);
            this.comboBoxCleanValvesFirst.TabIndex = 3;
            // 
            // buttonCleanValvesStop
            // 
            this.buttonCleanValvesStop.Location = new System.Drawing.Point(131, 106);
            this.buttonCleanValvesStop.Name = "buttonCleanValvesStop";
            this.buttonCleanValvesStop.Size = new System.Drawing.Size(68, 23);
            this.buttonCleanValvesStop.TabIndex = 2;
            this.buttonCleanValvesStop.Text = "Stop";
            this.buttonCleanValvesStop.UseVisualStyleBackColor = true;
            this.buttonCleanValvesStop.Click += new System.EventHandler(this.ButtonCleanValvesStopClick);
            // 
            // buttonCleanValvesStart
            // 
            this.buttonCleanValvesStart.ImageIndex = 0;
            this.buttonCleanValvesStart.ImageList = this.imageListValveLEDs;
            this.buttonCleanValvesStart.Location = new System.Drawing.Point(12, 106);
            this.buttonCleanValvesStart.Name = "buttonCleanValvesStart";
            this.buttonCleanValvesStart.Size = new System.Drawing.Size(69, 23);
            this.buttonCleanValvesStart.TabIndex = 1;
            this.buttonCleanValvesStart.Text = "Start";
            this.buttonCleanValvesStart.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonCleanValvesStart.UseVisualStyleBackColor = true;
            this.buttonCleanValvesStart.Click += new System.EventHandler(this.ButtonCleanValvesStartClick);
            // 
            // buttonRoboFlowValvePump
            // 
            this.buttonRoboFlowValvePump.ImageIndex = 0;
            this.buttonRoboFlowValvePump.ImageList = this.imageListValveLEDs;
            this.buttonRoboFlowValvePump.Location = new System.Drawing.Point(32, 161);
            this.buttonRoboFlowValvePump.Name = "buttonRoboFlowValvePump";
            this.buttonRoboFlowValvePump.Size = new System.Drawing.Size(68, 23);
            this.buttonRoboFlowValvePump.TabIndex = 13;
            this.buttonRoboFlowValvePump.Text = "On";
            this.buttonRoboFlowValvePump.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonRoboFlowValvePump.UseVisualStyleBackColor = true;
            this.buttonRoboFlowValvePump.Click += new System.EventHandler(this.buttonRoboFlowPump2_Click);
            // 
            // buttonRoboFlowWastePump
            // 
            this.buttonRoboFlowWastePump.ImageIndex = 0;
            this.buttonRoboFlowWastePump.ImageList = this.imageListValveLEDs;
            this.buttonRoboFlowWastePump.Location = new System.Drawing.Point(170, 161);
            this.buttonRoboFlowWastePump.Name = "buttonRoboFlowWastePump";
            this.buttonRoboFlowWastePump.Size = new System.Drawing.Size(68, 23);
            this.buttonRoboFlowWastePump.TabIndex = 12;
            this.buttonRoboFlowWastePump.Text = "On";
            this.buttonRoboFlowWastePump.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonRoboFlowWastePump.UseVisualStyleBackColor = true;
            this.buttonRoboFlowWastePump.Click += new System.EventHandler(this.buttonRoboFlowPump1_Click);
            // 
            // StepTimer
            // 
            this.StepTimer.Interval = 500;
            this.StepTimer.Tick += new System.EventHandler(this.OnStepTimerTick);
            // 
            // MovementPosTimer
            // 
            this.MovementPosTimer.Tick += new System.EventHandler(this.OnMovementPosTimerTick);
            // 
            // backgroundWorkerIVProtocol
            // 
            this.backgroundWorkerIVProtocol.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerIvProtocolDoWork);
            this.backgroundWorkerIVProtocol.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerIVProtocol_RunWorkerCompleted);
            // 
            // timerCleanValves
            // 
            this.timerCleanValves.Interval = 1000;
            this.timerCleanValves.Tick += new System.EventHandler(TimerCleanValvesTick);
            // 
            // timerIvCurveWait
            // 
            this.timerIvCurveWait.Interval = 1000;
            this.timerIvCurveWait.Tick += new System.EventHandler(this.TimerIvCurveWaitTick);
            // 
            // DlgManualMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 629);
            this.ControlBox = false;
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgManualMode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manual Mode";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(DlgManualMode_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgManualMode_FormClosed);
            this.Load += new System.EventHandler(this.DlgManualMode_Load);
            this.tabMain.ResumeLayout(false);
            this.tabMovement.ResumeLayout(false);
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.groupBoxResistance.ResumeLayout(false);
            this.groupBoxResistance.PerformLayout();
            this.groupBoxInjectorMount.ResumeLayout(false);
            this.groupBoxInjectorMount.PerformLayout();
            this.groupBoxAirPressure.ResumeLayout(false);
            this.groupBoxAirPressure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureLED)).EndInit();
            this.groupBoxPlateCarrier.ResumeLayout(false);
            this.groupBoxPlateCarrier.PerformLayout();
            this.groupBoxGlobal.ResumeLayout(false);
            this.tabMeasurement.ResumeLayout(false);
            this.groupBoxResistanceCheck.ResumeLayout(false);
            this.groupBoxResistanceCheck.PerformLayout();
            this.gbRecordingControl.ResumeLayout(false);
            this.gbRecordingControl.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCXCoefficient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudICoefficient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPCoefficient)).EndInit();
            this.groupBoxClampMode.ResumeLayout(false);
            this.groupBoxClampMode.PerformLayout();
            this.gbClamp.ResumeLayout(false);
            this.gbClamp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClampVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClampCurrent)).EndInit();
            this.gbVoltageSteps.ResumeLayout(false);
            this.gbVoltageSteps.PerformLayout();
            this.panelMovement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowMWastePumpSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowMValvePumpSpeed)).EndInit();
            this.groupBoxAxisLight.ResumeLayout(false);
            this.groupBoxValves.ResumeLayout(false);
            this.groupBoxMoveCarrier.ResumeLayout(false);
            this.groupBoxMoveIntoLiquid.ResumeLayout(false);
            this.groupBoxOocyteImpalement.ResumeLayout(false);
            this.groupBoxOocyteImpalement.PerformLayout();
            this.tabLiquidHandling.ResumeLayout(false);
            this.tabLiquidHandling.PerformLayout();
            this.panelGilson.ResumeLayout(false);
            this.panelGilson.PerformLayout();
            this.panelGilsonLH.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelGilsonPeristalticPump.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGilsonPumpSpeed)).EndInit();
            this.groupBoxGilsonPumpDirection.ResumeLayout(false);
            this.groupBoxGilsonPumpDirection.PerformLayout();
            this.panelRoboFlow.ResumeLayout(false);
            this.panelRoboFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowValvePumpSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoboflowWastePumpSpeed)).EndInit();
            this.panelValves.ResumeLayout(false);
            this.panelCleanValves.ResumeLayout(false);
            this.panelCleanValves.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
#pragma warning restore CS0108 
#pragma warning restore IDE1006
