namespace Roboocyte2
{
    partial class DlgVoltageStepProtocol
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewSteps = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.panelGridControls = new System.Windows.Forms.Panel();
            this.nudPotentialForWaitTime = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.nudWaitTimeBetweenSweeps = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.nudBaselineRoiRight = new System.Windows.Forms.NumericUpDown();
            this.nudBaselineRoiLeft = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.nudRoiRight = new System.Windows.Forms.NumericUpDown();
            this.nudRoiLeft = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelRoi1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownRepeat = new System.Windows.Forms.NumericUpDown();
            this.buttonRemoveColumn = new System.Windows.Forms.Button();
            this.buttonAddColumn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxProtocolName = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBoxAvailableProtocols = new System.Windows.Forms.ComboBox();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.panelLeakSubtraction = new System.Windows.Forms.Panel();
            this.panelLeakProperties = new System.Windows.Forms.Panel();
            this.numericUpDownLeakHolding = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxLeakType = new System.Windows.Forms.ComboBox();
            this.comboBoxLeakSweeps = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelLeakSweeps = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxLeakSubtraction = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.panelProtocolSelection = new System.Windows.Forms.Panel();
            this.panelCoefficients = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxSampleRate = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownICoeff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPCoeff = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panelPlotSteps = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSteps)).BeginInit();
            this.panelGridControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPotentialForWaitTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWaitTimeBetweenSweeps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaselineRoiRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaselineRoiLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoiRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoiLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeat)).BeginInit();
            this.panelLeakSubtraction.SuspendLayout();
            this.panelLeakProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeakHolding)).BeginInit();
            this.panelProtocolSelection.SuspendLayout();
            this.panelCoefficients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownICoeff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPCoeff)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewSteps
            // 
            this.dataGridViewSteps.AllowUserToAddRows = false;
            this.dataGridViewSteps.AllowUserToDeleteRows = false;
            this.dataGridViewSteps.AllowUserToResizeRows = false;
            this.dataGridViewSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSteps.Location = new System.Drawing.Point(-1, 22);
            this.dataGridViewSteps.Name = "dataGridViewSteps";
            this.dataGridViewSteps.Size = new System.Drawing.Size(456, 118);
            this.dataGridViewSteps.TabIndex = 0;
            this.dataGridViewSteps.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridViewStepsCellContentClick);
            this.dataGridViewSteps.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridViewStepsCellEndEdit);
            this.dataGridViewSteps.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewSteps_CellValidating);
            this.dataGridViewSteps.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSteps_ColumnHeaderMouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Define Voltage Steps:";
            // 
            // panelGridControls
            // 
            this.panelGridControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGridControls.Controls.Add(this.nudPotentialForWaitTime);
            this.panelGridControls.Controls.Add(this.label23);
            this.panelGridControls.Controls.Add(this.nudWaitTimeBetweenSweeps);
            this.panelGridControls.Controls.Add(this.label22);
            this.panelGridControls.Controls.Add(this.label16);
            this.panelGridControls.Controls.Add(this.label13);
            this.panelGridControls.Controls.Add(this.label21);
            this.panelGridControls.Controls.Add(this.nudBaselineRoiRight);
            this.panelGridControls.Controls.Add(this.nudBaselineRoiLeft);
            this.panelGridControls.Controls.Add(this.label17);
            this.panelGridControls.Controls.Add(this.label18);
            this.panelGridControls.Controls.Add(this.label19);
            this.panelGridControls.Controls.Add(this.label20);
            this.panelGridControls.Controls.Add(this.nudRoiRight);
            this.panelGridControls.Controls.Add(this.nudRoiLeft);
            this.panelGridControls.Controls.Add(this.label15);
            this.panelGridControls.Controls.Add(this.label14);
            this.panelGridControls.Controls.Add(this.labelRoi1);
            this.panelGridControls.Controls.Add(this.label2);
            this.panelGridControls.Controls.Add(this.numericUpDownRepeat);
            this.panelGridControls.Controls.Add(this.buttonRemoveColumn);
            this.panelGridControls.Controls.Add(this.buttonAddColumn);
            this.panelGridControls.Controls.Add(this.label1);
            this.panelGridControls.Controls.Add(this.dataGridViewSteps);
            this.panelGridControls.Location = new System.Drawing.Point(9, 53);
            this.panelGridControls.Name = "panelGridControls";
            this.panelGridControls.Size = new System.Drawing.Size(459, 253);
            this.panelGridControls.TabIndex = 2;
            // 
            // nudPotentialForWaitTime
            // 
            this.nudPotentialForWaitTime.Location = new System.Drawing.Point(149, 223);
            this.nudPotentialForWaitTime.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudPotentialForWaitTime.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.nudPotentialForWaitTime.Name = "nudPotentialForWaitTime";
            this.nudPotentialForWaitTime.Size = new System.Drawing.Size(56, 20);
            this.nudPotentialForWaitTime.TabIndex = 26;
            this.nudPotentialForWaitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPotentialForWaitTime.ValueChanged += new System.EventHandler(this.OnNudPotentialForWaitTimeValueChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(208, 227);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(22, 13);
            this.label23.TabIndex = 25;
            this.label23.Text = "mV";
            // 
            // nudWaitTimeBetweenSweeps
            // 
            this.nudWaitTimeBetweenSweeps.Location = new System.Drawing.Point(149, 194);
            this.nudWaitTimeBetweenSweeps.Name = "nudWaitTimeBetweenSweeps";
            this.nudWaitTimeBetweenSweeps.Size = new System.Drawing.Size(56, 20);
            this.nudWaitTimeBetweenSweeps.TabIndex = 24;
            this.nudWaitTimeBetweenSweeps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudWaitTimeBetweenSweeps.ValueChanged += new System.EventHandler(this.OnNudWaitTimeBetweenSweepsValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(208, 198);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(12, 13);
            this.label22.TabIndex = 23;
            this.label22.Text = "s";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 227);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(117, 13);
            this.label16.TabIndex = 22;
            this.label16.Text = "Potential for Wait Time:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 198);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(143, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "Wait Time between Sweeps:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(243, 198);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(50, 13);
            this.label21.TabIndex = 20;
            this.label21.Text = "Baseline:";
            // 
            // nudBaselineRoiRight
            // 
            this.nudBaselineRoiRight.Location = new System.Drawing.Point(374, 194);
            this.nudBaselineRoiRight.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudBaselineRoiRight.Name = "nudBaselineRoiRight";
            this.nudBaselineRoiRight.Size = new System.Drawing.Size(52, 20);
            this.nudBaselineRoiRight.TabIndex = 19;
            this.nudBaselineRoiRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudBaselineRoiRight.ValueChanged += new System.EventHandler(this.OnNudBaselineRoiRightValueChanged);
            // 
            // nudBaselineRoiLeft
            // 
            this.nudBaselineRoiLeft.Location = new System.Drawing.Point(294, 194);
            this.nudBaselineRoiLeft.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudBaselineRoiLeft.Name = "nudBaselineRoiLeft";
            this.nudBaselineRoiLeft.Size = new System.Drawing.Size(52, 20);
            this.nudBaselineRoiLeft.TabIndex = 18;
            this.nudBaselineRoiLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudBaselineRoiLeft.ValueChanged += new System.EventHandler(this.OnNudBaselineRoiLeftValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(432, 198);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(20, 13);
            this.label17.TabIndex = 17;
            this.label17.Text = "ms";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(371, 178);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(32, 13);
            this.label18.TabIndex = 16;
            this.label18.Text = "Right";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(351, 198);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(20, 13);
            this.label19.TabIndex = 15;
            this.label19.Text = "ms";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(294, 178);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(25, 13);
            this.label20.TabIndex = 14;
            this.label20.Text = "Left";
            // 
            // nudRoiRight
            // 
            this.nudRoiRight.Location = new System.Drawing.Point(374, 223);
            this.nudRoiRight.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudRoiRight.Name = "nudRoiRight";
            this.nudRoiRight.Size = new System.Drawing.Size(52, 20);
            this.nudRoiRight.TabIndex = 13;
            this.nudRoiRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRoiRight.ValueChanged += new System.EventHandler(this.OnNudRoiRightValueChanged);
            // 
            // nudRoiLeft
            // 
            this.nudRoiLeft.Location = new System.Drawing.Point(294, 223);
            this.nudRoiLeft.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudRoiLeft.Name = "nudRoiLeft";
            this.nudRoiLeft.Size = new System.Drawing.Size(52, 20);
            this.nudRoiLeft.TabIndex = 12;
            this.nudRoiLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRoiLeft.ValueChanged += new System.EventHandler(this.OnNudRoiLeftValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(432, 227);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(20, 13);
            this.label15.TabIndex = 11;
            this.label15.Text = "ms";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(351, 227);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 13);
            this.label14.TabIndex = 8;
            this.label14.Text = "ms";
            // 
            // labelRoi1
            // 
            this.labelRoi1.AutoSize = true;
            this.labelRoi1.Location = new System.Drawing.Point(243, 227);
            this.labelRoi1.Name = "labelRoi1";
            this.labelRoi1.Size = new System.Drawing.Size(29, 13);
            this.labelRoi1.TabIndex = 5;
            this.labelRoi1.Text = "ROI:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Repeat:";
            // 
            // numericUpDownRepeat
            // 
            this.numericUpDownRepeat.Location = new System.Drawing.Point(58, 147);
            this.numericUpDownRepeat.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownRepeat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRepeat.Name = "numericUpDownRepeat";
            this.numericUpDownRepeat.Size = new System.Drawing.Size(41, 20);
            this.numericUpDownRepeat.TabIndex = 1;
            this.numericUpDownRepeat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRepeat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRepeat.ValueChanged += new System.EventHandler(this.OnNumericUpDownRepeatValueChanged);
            // 
            // buttonRemoveColumn
            // 
            this.buttonRemoveColumn.Location = new System.Drawing.Point(222, 146);
            this.buttonRemoveColumn.Name = "buttonRemoveColumn";
            this.buttonRemoveColumn.Size = new System.Drawing.Size(95, 23);
            this.buttonRemoveColumn.TabIndex = 3;
            this.buttonRemoveColumn.Text = "Remove Column";
            this.buttonRemoveColumn.UseVisualStyleBackColor = true;
            this.buttonRemoveColumn.Click += new System.EventHandler(this.OnButtonRemoveColumnClick);
            // 
            // buttonAddColumn
            // 
            this.buttonAddColumn.Location = new System.Drawing.Point(121, 146);
            this.buttonAddColumn.Name = "buttonAddColumn";
            this.buttonAddColumn.Size = new System.Drawing.Size(95, 23);
            this.buttonAddColumn.TabIndex = 2;
            this.buttonAddColumn.Text = "Add Column";
            this.buttonAddColumn.UseVisualStyleBackColor = true;
            this.buttonAddColumn.Click += new System.EventHandler(this.OnButtonAddColumnClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Protocol Name:";
            // 
            // textBoxProtocolName
            // 
            this.textBoxProtocolName.Location = new System.Drawing.Point(88, 7);
            this.textBoxProtocolName.Name = "textBoxProtocolName";
            this.textBoxProtocolName.Size = new System.Drawing.Size(228, 20);
            this.textBoxProtocolName.TabIndex = 6;
            this.textBoxProtocolName.TextChanged += new System.EventHandler(this.OnTextBoxProtocolNameTextChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(203, 573);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Visible = false;
            this.buttonSave.Click += new System.EventHandler(this.OnButtonSaveClick);
            // 
            // comboBoxAvailableProtocols
            // 
            this.comboBoxAvailableProtocols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAvailableProtocols.FormattingEnabled = true;
            this.comboBoxAvailableProtocols.Location = new System.Drawing.Point(432, 7);
            this.comboBoxAvailableProtocols.Name = "comboBoxAvailableProtocols";
            this.comboBoxAvailableProtocols.Size = new System.Drawing.Size(192, 21);
            this.comboBoxAvailableProtocols.TabIndex = 8;
            this.comboBoxAvailableProtocols.SelectedIndexChanged += new System.EventHandler(this.comboBoxAvailableProtocols_SelectedIndexChanged);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(628, 6);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 9;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.OnButtonLoadClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(329, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Available Protocols:";
            // 
            // panelLeakSubtraction
            // 
            this.panelLeakSubtraction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLeakSubtraction.Controls.Add(this.panelLeakProperties);
            this.panelLeakSubtraction.Controls.Add(this.checkBoxLeakSubtraction);
            this.panelLeakSubtraction.Controls.Add(this.label7);
            this.panelLeakSubtraction.Location = new System.Drawing.Point(474, 53);
            this.panelLeakSubtraction.Name = "panelLeakSubtraction";
            this.panelLeakSubtraction.Size = new System.Drawing.Size(233, 170);
            this.panelLeakSubtraction.TabIndex = 11;
            // 
            // panelLeakProperties
            // 
            this.panelLeakProperties.Controls.Add(this.numericUpDownLeakHolding);
            this.panelLeakProperties.Controls.Add(this.label8);
            this.panelLeakProperties.Controls.Add(this.comboBoxLeakType);
            this.panelLeakProperties.Controls.Add(this.comboBoxLeakSweeps);
            this.panelLeakProperties.Controls.Add(this.label6);
            this.panelLeakProperties.Controls.Add(this.labelLeakSweeps);
            this.panelLeakProperties.Controls.Add(this.label5);
            this.panelLeakProperties.Location = new System.Drawing.Point(5, 57);
            this.panelLeakProperties.Name = "panelLeakProperties";
            this.panelLeakProperties.Size = new System.Drawing.Size(218, 100);
            this.panelLeakProperties.TabIndex = 2;
            // 
            // numericUpDownLeakHolding
            // 
            this.numericUpDownLeakHolding.Location = new System.Drawing.Point(95, 38);
            this.numericUpDownLeakHolding.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownLeakHolding.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.numericUpDownLeakHolding.Name = "numericUpDownLeakHolding";
            this.numericUpDownLeakHolding.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownLeakHolding.TabIndex = 3;
            this.numericUpDownLeakHolding.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(170, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(22, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "mV";
            // 
            // comboBoxLeakType
            // 
            this.comboBoxLeakType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLeakType.FormattingEnabled = true;
            this.comboBoxLeakType.Location = new System.Drawing.Point(94, 65);
            this.comboBoxLeakType.Name = "comboBoxLeakType";
            this.comboBoxLeakType.Size = new System.Drawing.Size(111, 21);
            this.comboBoxLeakType.TabIndex = 6;
            // 
            // comboBoxLeakSweeps
            // 
            this.comboBoxLeakSweeps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLeakSweeps.FormattingEnabled = true;
            this.comboBoxLeakSweeps.Location = new System.Drawing.Point(94, 11);
            this.comboBoxLeakSweeps.Name = "comboBoxLeakSweeps";
            this.comboBoxLeakSweeps.Size = new System.Drawing.Size(70, 21);
            this.comboBoxLeakSweeps.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Type:";
            // 
            // labelLeakSweeps
            // 
            this.labelLeakSweeps.AutoSize = true;
            this.labelLeakSweeps.Location = new System.Drawing.Point(13, 14);
            this.labelLeakSweeps.Name = "labelLeakSweeps";
            this.labelLeakSweeps.Size = new System.Drawing.Size(75, 13);
            this.labelLeakSweeps.TabIndex = 0;
            this.labelLeakSweeps.Text = "Leak Sweeps:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Leak Holding:";
            // 
            // checkBoxLeakSubtraction
            // 
            this.checkBoxLeakSubtraction.AutoSize = true;
            this.checkBoxLeakSubtraction.Location = new System.Drawing.Point(10, 31);
            this.checkBoxLeakSubtraction.Name = "checkBoxLeakSubtraction";
            this.checkBoxLeakSubtraction.Size = new System.Drawing.Size(59, 17);
            this.checkBoxLeakSubtraction.TabIndex = 1;
            this.checkBoxLeakSubtraction.Text = "Enable";
            this.checkBoxLeakSubtraction.UseVisualStyleBackColor = true;
            this.checkBoxLeakSubtraction.CheckedChanged += new System.EventHandler(this.OnCheckBoxLeakSubtractionCheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Leak Subtraction";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(437, 573);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // buttonAccept
            // 
            this.buttonAccept.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonAccept.Location = new System.Drawing.Point(300, 573);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(115, 23);
            this.buttonAccept.TabIndex = 14;
            this.buttonAccept.Text = "Save and Accept";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.OnButtonAcceptClick);
            // 
            // panelProtocolSelection
            // 
            this.panelProtocolSelection.Controls.Add(this.textBoxProtocolName);
            this.panelProtocolSelection.Controls.Add(this.label3);
            this.panelProtocolSelection.Controls.Add(this.comboBoxAvailableProtocols);
            this.panelProtocolSelection.Controls.Add(this.buttonLoad);
            this.panelProtocolSelection.Controls.Add(this.label4);
            this.panelProtocolSelection.Location = new System.Drawing.Point(4, 5);
            this.panelProtocolSelection.Name = "panelProtocolSelection";
            this.panelProtocolSelection.Size = new System.Drawing.Size(703, 41);
            this.panelProtocolSelection.TabIndex = 15;
            // 
            // panelCoefficients
            // 
            this.panelCoefficients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCoefficients.Controls.Add(this.label12);
            this.panelCoefficients.Controls.Add(this.comboBoxSampleRate);
            this.panelCoefficients.Controls.Add(this.label9);
            this.panelCoefficients.Controls.Add(this.numericUpDownICoeff);
            this.panelCoefficients.Controls.Add(this.numericUpDownPCoeff);
            this.panelCoefficients.Controls.Add(this.label11);
            this.panelCoefficients.Controls.Add(this.label10);
            this.panelCoefficients.Location = new System.Drawing.Point(474, 234);
            this.panelCoefficients.Name = "panelCoefficients";
            this.panelCoefficients.Size = new System.Drawing.Size(233, 71);
            this.panelCoefficients.TabIndex = 16;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(209, 35);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Hz";
            // 
            // comboBoxSampleRate
            // 
            this.comboBoxSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleRate.FormattingEnabled = true;
            this.comboBoxSampleRate.Location = new System.Drawing.Point(135, 32);
            this.comboBoxSampleRate.Name = "comboBoxSampleRate";
            this.comboBoxSampleRate.Size = new System.Drawing.Size(72, 21);
            this.comboBoxSampleRate.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(132, 14);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Sampling Rate:";
            // 
            // numericUpDownICoeff
            // 
            this.numericUpDownICoeff.Location = new System.Drawing.Point(72, 32);
            this.numericUpDownICoeff.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownICoeff.Name = "numericUpDownICoeff";
            this.numericUpDownICoeff.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownICoeff.TabIndex = 5;
            this.numericUpDownICoeff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDownPCoeff
            // 
            this.numericUpDownPCoeff.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownPCoeff.Location = new System.Drawing.Point(7, 32);
            this.numericUpDownPCoeff.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownPCoeff.Name = "numericUpDownPCoeff";
            this.numericUpDownPCoeff.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownPCoeff.TabIndex = 4;
            this.numericUpDownPCoeff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownPCoeff.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(69, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "I Gain:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "P Gain:";
            // 
            // panelPlotSteps
            // 
            this.panelPlotSteps.Location = new System.Drawing.Point(9, 314);
            this.panelPlotSteps.Name = "panelPlotSteps";
            this.panelPlotSteps.Size = new System.Drawing.Size(698, 250);
            this.panelPlotSteps.TabIndex = 17;
            // 
            // DlgVoltageStepProtocol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 603);
            this.ControlBox = false;
            this.Controls.Add(this.panelPlotSteps);
            this.Controls.Add(this.panelCoefficients);
            this.Controls.Add(this.panelProtocolSelection);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelLeakSubtraction);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.panelGridControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgVoltageStepProtocol";
            this.Text = "Voltage Step Protocol";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgVoltageStepProtocol_FormClosing);
            this.Load += new System.EventHandler(this.DlgVoltageStepProtocol_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSteps)).EndInit();
            this.panelGridControls.ResumeLayout(false);
            this.panelGridControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPotentialForWaitTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWaitTimeBetweenSweeps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaselineRoiRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaselineRoiLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoiRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoiLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeat)).EndInit();
            this.panelLeakSubtraction.ResumeLayout(false);
            this.panelLeakSubtraction.PerformLayout();
            this.panelLeakProperties.ResumeLayout(false);
            this.panelLeakProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeakHolding)).EndInit();
            this.panelProtocolSelection.ResumeLayout(false);
            this.panelProtocolSelection.PerformLayout();
            this.panelCoefficients.ResumeLayout(false);
            this.panelCoefficients.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownICoeff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPCoeff)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewSteps;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelGridControls;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownRepeat;
        private System.Windows.Forms.Button buttonRemoveColumn;
        private System.Windows.Forms.Button buttonAddColumn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxProtocolName;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ComboBox comboBoxAvailableProtocols;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelLeakSubtraction;
        private System.Windows.Forms.Panel panelLeakProperties;
        private System.Windows.Forms.ComboBox comboBoxLeakType;
        private System.Windows.Forms.ComboBox comboBoxLeakSweeps;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelLeakSweeps;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxLeakSubtraction;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Panel panelProtocolSelection;
        private System.Windows.Forms.Panel panelCoefficients;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownICoeff;
        private System.Windows.Forms.NumericUpDown numericUpDownPCoeff;
        private System.Windows.Forms.NumericUpDown numericUpDownLeakHolding;
        private System.Windows.Forms.ComboBox comboBoxSampleRate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labelRoi1;
        private System.Windows.Forms.Panel panelPlotSteps;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown nudRoiRight;
        private System.Windows.Forms.NumericUpDown nudRoiLeft;
        private System.Windows.Forms.NumericUpDown nudBaselineRoiRight;
        private System.Windows.Forms.NumericUpDown nudBaselineRoiLeft;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown nudWaitTimeBetweenSweeps;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown nudPotentialForWaitTime;
        private System.Windows.Forms.Label label23;
    }
}
