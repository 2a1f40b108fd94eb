namespace Roboocyte2
{
    partial class DlgAlignmentWizard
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
            this.components = new System.ComponentModel.Container();
            this.panelAlignStep1 = new System.Windows.Forms.Panel();
            this.groupBoxAirPressure = new System.Windows.Forms.GroupBox();
            this.labelPressureValue = new System.Windows.Forms.Label();
            this.pictureBoxPressureLED = new System.Windows.Forms.PictureBox();
            this.buttonPressureCheck = new System.Windows.Forms.Button();
            this.textBoxPlateType = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonMoveToChangePlatePos = new System.Windows.Forms.Button();
            this.buttonMoveToHomePos = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonMoveToChangeProbe = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxAlign1ResistancePos = new System.Windows.Forms.CheckBox();
            this.textBoxResistance_U = new System.Windows.Forms.TextBox();
            this.textBoxResistance_I = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonMeasure = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panelAlign1Bottom = new System.Windows.Forms.Panel();
            this.buttonAlign1Next = new System.Windows.Forms.Button();
            this.buttonAlign1Cancel = new System.Windows.Forms.Button();
            this.panelAlign1Top = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelAlignHeader = new System.Windows.Forms.Label();
            this.panelAlignStep2 = new System.Windows.Forms.Panel();
            this.groupBoxInjectorMountAlignment = new System.Windows.Forms.GroupBox();
            this.checkBoxZAxisMoveFast = new System.Windows.Forms.CheckBox();
            this.checkBoxZAxisMoveSlow = new System.Windows.Forms.CheckBox();
            this.checkBoxZAxisMoveDown = new System.Windows.Forms.CheckBox();
            this.checkBoxZAxisMoveUp = new System.Windows.Forms.CheckBox();
            this.labelZAxisPosition = new System.Windows.Forms.Label();
            this.groupBoxCarrierAlignment = new System.Windows.Forms.GroupBox();
            this.checkBoxCarrierMoveSlow = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveFast = new System.Windows.Forms.CheckBox();
            this.labelCarrierPositionX = new System.Windows.Forms.Label();
            this.labelCarrierPositionY = new System.Windows.Forms.Label();
            this.checkBoxCarrierMoveBack = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveForth = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveRight = new System.Windows.Forms.CheckBox();
            this.checkBoxCarrierMoveLeft = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAlign2Back = new System.Windows.Forms.Button();
            this.buttonAlign2Cancel = new System.Windows.Forms.Button();
            this.buttonAlign2Next = new System.Windows.Forms.Button();
            this.StepTimer = new System.Windows.Forms.Timer(this.components);
            this.MovementPosTimer = new System.Windows.Forms.Timer(this.components);
            this.panelAlignStep3 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxAlign3ResistancePos = new System.Windows.Forms.CheckBox();
            this.textBoxAlign3Resistance_U = new System.Windows.Forms.TextBox();
            this.textBoxAlign3Resistance_I = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonAlign3Measure = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonAlign3Back = new System.Windows.Forms.Button();
            this.buttonAlign3Cancel = new System.Windows.Forms.Button();
            this.buttonAlign3Next = new System.Windows.Forms.Button();
            this.panelAlignStep1.SuspendLayout();
            this.groupBoxAirPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureLED)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelAlign1Bottom.SuspendLayout();
            this.panelAlign1Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelAlignStep2.SuspendLayout();
            this.groupBoxInjectorMountAlignment.SuspendLayout();
            this.groupBoxCarrierAlignment.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelAlignStep3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAlignStep1
            // 
            this.panelAlignStep1.Controls.Add(this.groupBoxAirPressure);
            this.panelAlignStep1.Controls.Add(this.textBoxPlateType);
            this.panelAlignStep1.Controls.Add(this.groupBox3);
            this.panelAlignStep1.Controls.Add(this.groupBox2);
            this.panelAlignStep1.Controls.Add(this.groupBox1);
            this.panelAlignStep1.Controls.Add(this.label1);
            this.panelAlignStep1.Controls.Add(this.panelAlign1Bottom);
            this.panelAlignStep1.Location = new System.Drawing.Point(-1, 60);
            this.panelAlignStep1.Name = "panelAlignStep1";
            this.panelAlignStep1.Size = new System.Drawing.Size(357, 358);
            this.panelAlignStep1.TabIndex = 0;
            // 
            // groupBoxAirPressure
            // 
            this.groupBoxAirPressure.Controls.Add(this.labelPressureValue);
            this.groupBoxAirPressure.Controls.Add(this.pictureBoxPressureLED);
            this.groupBoxAirPressure.Controls.Add(this.buttonPressureCheck);
            this.groupBoxAirPressure.Location = new System.Drawing.Point(12, 36);
            this.groupBoxAirPressure.Name = "groupBoxAirPressure";
            this.groupBoxAirPressure.Size = new System.Drawing.Size(334, 54);
            this.groupBoxAirPressure.TabIndex = 28;
            this.groupBoxAirPressure.TabStop = false;
            this.groupBoxAirPressure.Text = "Air Pressure";
            // 
            // labelPressureValue
            // 
            this.labelPressureValue.AutoSize = true;
            this.labelPressureValue.Location = new System.Drawing.Point(140, 25);
            this.labelPressureValue.Name = "labelPressureValue";
            this.labelPressureValue.Size = new System.Drawing.Size(35, 13);
            this.labelPressureValue.TabIndex = 3;
            this.labelPressureValue.Text = "0 hPa";
            // 
            // pictureBoxPressureLED
            // 
            this.pictureBoxPressureLED.Image = global::Roboocyte2.Properties.Resources.LEDgreen;
            this.pictureBoxPressureLED.Location = new System.Drawing.Point(201, 25);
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
            this.buttonPressureCheck.Size = new System.Drawing.Size(103, 23);
            this.buttonPressureCheck.TabIndex = 0;
            this.buttonPressureCheck.Text = "Check";
            this.buttonPressureCheck.UseVisualStyleBackColor = true;
            this.buttonPressureCheck.Click += new System.EventHandler(this.OnButtonPressureCheckClick);
            // 
            // textBoxPlateType
            // 
            this.textBoxPlateType.Location = new System.Drawing.Point(79, 10);
            this.textBoxPlateType.Name = "textBoxPlateType";
            this.textBoxPlateType.ReadOnly = true;
            this.textBoxPlateType.Size = new System.Drawing.Size(205, 20);
            this.textBoxPlateType.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonMoveToChangePlatePos);
            this.groupBox3.Controls.Add(this.buttonMoveToHomePos);
            this.groupBox3.Location = new System.Drawing.Point(12, 241);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(334, 54);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Carrier";
            // 
            // buttonMoveToChangePlatePos
            // 
            this.buttonMoveToChangePlatePos.Location = new System.Drawing.Point(10, 22);
            this.buttonMoveToChangePlatePos.Name = "buttonMoveToChangePlatePos";
            this.buttonMoveToChangePlatePos.Size = new System.Drawing.Size(104, 23);
            this.buttonMoveToChangePlatePos.TabIndex = 0;
            this.buttonMoveToChangePlatePos.Text = "Change Plate Pos";
            this.buttonMoveToChangePlatePos.UseVisualStyleBackColor = true;
            this.buttonMoveToChangePlatePos.Click += new System.EventHandler(this.buttonMoveToChangePlatePos_Click);
            // 
            // buttonMoveToHomePos
            // 
            this.buttonMoveToHomePos.Location = new System.Drawing.Point(143, 22);
            this.buttonMoveToHomePos.Name = "buttonMoveToHomePos";
            this.buttonMoveToHomePos.Size = new System.Drawing.Size(104, 23);
            this.buttonMoveToHomePos.TabIndex = 1;
            this.buttonMoveToHomePos.Text = "Home Pos";
            this.buttonMoveToHomePos.UseVisualStyleBackColor = true;
            this.buttonMoveToHomePos.Click += new System.EventHandler(this.buttonMoveToHomePos_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonMoveToChangeProbe);
            this.groupBox2.Location = new System.Drawing.Point(12, 182);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(334, 53);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Z Axis";
            // 
            // buttonMoveToChangeProbe
            // 
            this.buttonMoveToChangeProbe.Location = new System.Drawing.Point(10, 21);
            this.buttonMoveToChangeProbe.Name = "buttonMoveToChangeProbe";
            this.buttonMoveToChangeProbe.Size = new System.Drawing.Size(104, 23);
            this.buttonMoveToChangeProbe.TabIndex = 0;
            this.buttonMoveToChangeProbe.Text = "Change Probe Pos";
            this.buttonMoveToChangeProbe.UseVisualStyleBackColor = true;
            this.buttonMoveToChangeProbe.Click += new System.EventHandler(this.buttonMoveToChangeProbe_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxAlign1ResistancePos);
            this.groupBox1.Controls.Add(this.textBoxResistance_U);
            this.groupBox1.Controls.Add(this.textBoxResistance_I);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.buttonMeasure);
            this.groupBox1.Location = new System.Drawing.Point(12, 91);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(334, 85);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Electrode Resistance";
            // 
            // checkBoxAlign1ResistancePos
            // 
            this.checkBoxAlign1ResistancePos.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxAlign1ResistancePos.Location = new System.Drawing.Point(10, 21);
            this.checkBoxAlign1ResistancePos.Name = "checkBoxAlign1ResistancePos";
            this.checkBoxAlign1ResistancePos.Size = new System.Drawing.Size(104, 23);
            this.checkBoxAlign1ResistancePos.TabIndex = 0;
            this.checkBoxAlign1ResistancePos.Text = "ResistancePos";
            this.checkBoxAlign1ResistancePos.UseVisualStyleBackColor = true;
            this.checkBoxAlign1ResistancePos.CheckedChanged += new System.EventHandler(this.OnAlign1ResistancePosCheckedChanged);
            // 
            // textBoxResistance_U
            // 
            this.textBoxResistance_U.Location = new System.Drawing.Point(249, 54);
            this.textBoxResistance_U.Name = "textBoxResistance_U";
            this.textBoxResistance_U.ReadOnly = true;
            this.textBoxResistance_U.Size = new System.Drawing.Size(76, 20);
            this.textBoxResistance_U.TabIndex = 9;
            // 
            // textBoxResistance_I
            // 
            this.textBoxResistance_I.Location = new System.Drawing.Point(143, 54);
            this.textBoxResistance_I.Name = "textBoxResistance_I";
            this.textBoxResistance_I.ReadOnly = true;
            this.textBoxResistance_I.Size = new System.Drawing.Size(76, 20);
            this.textBoxResistance_I.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(230, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "U:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(124, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "I:";
            // 
            // buttonMeasure
            // 
            this.buttonMeasure.Location = new System.Drawing.Point(10, 53);
            this.buttonMeasure.Name = "buttonMeasure";
            this.buttonMeasure.Size = new System.Drawing.Size(104, 23);
            this.buttonMeasure.TabIndex = 1;
            this.buttonMeasure.Text = "Measure";
            this.buttonMeasure.UseVisualStyleBackColor = true;
            this.buttonMeasure.Click += new System.EventHandler(this.OnButtonMeasureClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Plate Type:";
            // 
            // panelAlign1Bottom
            // 
            this.panelAlign1Bottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAlign1Bottom.Controls.Add(this.buttonAlign1Next);
            this.panelAlign1Bottom.Controls.Add(this.buttonAlign1Cancel);
            this.panelAlign1Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAlign1Bottom.Location = new System.Drawing.Point(0, 303);
            this.panelAlign1Bottom.Name = "panelAlign1Bottom";
            this.panelAlign1Bottom.Size = new System.Drawing.Size(357, 55);
            this.panelAlign1Bottom.TabIndex = 2;
            // 
            // buttonAlign1Next
            // 
            this.buttonAlign1Next.Location = new System.Drawing.Point(154, 15);
            this.buttonAlign1Next.Name = "buttonAlign1Next";
            this.buttonAlign1Next.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign1Next.TabIndex = 0;
            this.buttonAlign1Next.Text = "Next";
            this.buttonAlign1Next.UseVisualStyleBackColor = true;
            this.buttonAlign1Next.Click += new System.EventHandler(this.buttonAlign1Next_Click);
            // 
            // buttonAlign1Cancel
            // 
            this.buttonAlign1Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAlign1Cancel.Location = new System.Drawing.Point(253, 15);
            this.buttonAlign1Cancel.Name = "buttonAlign1Cancel";
            this.buttonAlign1Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign1Cancel.TabIndex = 1;
            this.buttonAlign1Cancel.Text = "Cancel";
            this.buttonAlign1Cancel.UseVisualStyleBackColor = true;
            // 
            // panelAlign1Top
            // 
            this.panelAlign1Top.BackColor = System.Drawing.Color.White;
            this.panelAlign1Top.Controls.Add(this.pictureBox1);
            this.panelAlign1Top.Controls.Add(this.labelAlignHeader);
            this.panelAlign1Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAlign1Top.Location = new System.Drawing.Point(0, 0);
            this.panelAlign1Top.Name = "panelAlign1Top";
            this.panelAlign1Top.Size = new System.Drawing.Size(1174, 57);
            this.panelAlign1Top.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Roboocyte2.Properties.Resources.Roboocyte2_Icon_32x32;
            this.pictureBox1.Location = new System.Drawing.Point(301, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(44, 34);
            this.pictureBox1.TabIndex = 49;
            this.pictureBox1.TabStop = false;
            // 
            // labelAlignHeader
            // 
            this.labelAlignHeader.AutoSize = true;
            this.labelAlignHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlignHeader.Location = new System.Drawing.Point(24, 17);
            this.labelAlignHeader.Name = "labelAlignHeader";
            this.labelAlignHeader.Size = new System.Drawing.Size(123, 25);
            this.labelAlignHeader.TabIndex = 48;
            this.labelAlignHeader.Text = "Preparation";
            // 
            // panelAlignStep2
            // 
            this.panelAlignStep2.Controls.Add(this.groupBoxInjectorMountAlignment);
            this.panelAlignStep2.Controls.Add(this.groupBoxCarrierAlignment);
            this.panelAlignStep2.Controls.Add(this.panel1);
            this.panelAlignStep2.Location = new System.Drawing.Point(392, 79);
            this.panelAlignStep2.Name = "panelAlignStep2";
            this.panelAlignStep2.Size = new System.Drawing.Size(357, 299);
            this.panelAlignStep2.TabIndex = 1;
            // 
            // groupBoxInjectorMountAlignment
            // 
            this.groupBoxInjectorMountAlignment.Controls.Add(this.checkBoxZAxisMoveFast);
            this.groupBoxInjectorMountAlignment.Controls.Add(this.checkBoxZAxisMoveSlow);
            this.groupBoxInjectorMountAlignment.Controls.Add(this.checkBoxZAxisMoveDown);
            this.groupBoxInjectorMountAlignment.Controls.Add(this.checkBoxZAxisMoveUp);
            this.groupBoxInjectorMountAlignment.Controls.Add(this.labelZAxisPosition);
            this.groupBoxInjectorMountAlignment.Location = new System.Drawing.Point(12, 138);
            this.groupBoxInjectorMountAlignment.Name = "groupBoxInjectorMountAlignment";
            this.groupBoxInjectorMountAlignment.Size = new System.Drawing.Size(332, 98);
            this.groupBoxInjectorMountAlignment.TabIndex = 1;
            this.groupBoxInjectorMountAlignment.TabStop = false;
            this.groupBoxInjectorMountAlignment.Text = "Z Axis";
            // 
            // checkBoxZAxisMoveFast
            // 
            this.checkBoxZAxisMoveFast.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZAxisMoveFast.Location = new System.Drawing.Point(35, 55);
            this.checkBoxZAxisMoveFast.Name = "checkBoxZAxisMoveFast";
            this.checkBoxZAxisMoveFast.Size = new System.Drawing.Size(75, 24);
            this.checkBoxZAxisMoveFast.TabIndex = 1;
            this.checkBoxZAxisMoveFast.Text = "Fast";
            this.checkBoxZAxisMoveFast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxZAxisMoveFast.UseVisualStyleBackColor = true;
            this.checkBoxZAxisMoveFast.Click += new System.EventHandler(this.checkBoxZAxisMoveFast_Click);
            // 
            // checkBoxZAxisMoveSlow
            // 
            this.checkBoxZAxisMoveSlow.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZAxisMoveSlow.Location = new System.Drawing.Point(35, 25);
            this.checkBoxZAxisMoveSlow.Name = "checkBoxZAxisMoveSlow";
            this.checkBoxZAxisMoveSlow.Size = new System.Drawing.Size(75, 24);
            this.checkBoxZAxisMoveSlow.TabIndex = 0;
            this.checkBoxZAxisMoveSlow.Text = "Slow";
            this.checkBoxZAxisMoveSlow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxZAxisMoveSlow.UseVisualStyleBackColor = true;
            this.checkBoxZAxisMoveSlow.Click += new System.EventHandler(this.checkBoxZAxisMoveSlow_Click);
            // 
            // checkBoxZAxisMoveDown
            // 
            this.checkBoxZAxisMoveDown.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZAxisMoveDown.AutoSize = true;
            this.checkBoxZAxisMoveDown.Image = global::Roboocyte2.Properties.Resources.ArrowDown;
            this.checkBoxZAxisMoveDown.Location = new System.Drawing.Point(130, 57);
            this.checkBoxZAxisMoveDown.Name = "checkBoxZAxisMoveDown";
            this.checkBoxZAxisMoveDown.Size = new System.Drawing.Size(22, 22);
            this.checkBoxZAxisMoveDown.TabIndex = 3;
            this.checkBoxZAxisMoveDown.UseVisualStyleBackColor = true;
            this.checkBoxZAxisMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnZAxisMoveDownMouseDown);
            this.checkBoxZAxisMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnZAxisMoveDownMouseUp);
            // 
            // checkBoxZAxisMoveUp
            // 
            this.checkBoxZAxisMoveUp.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZAxisMoveUp.AutoSize = true;
            this.checkBoxZAxisMoveUp.Image = global::Roboocyte2.Properties.Resources.ArrowUp;
            this.checkBoxZAxisMoveUp.Location = new System.Drawing.Point(130, 27);
            this.checkBoxZAxisMoveUp.Name = "checkBoxZAxisMoveUp";
            this.checkBoxZAxisMoveUp.Size = new System.Drawing.Size(22, 22);
            this.checkBoxZAxisMoveUp.TabIndex = 2;
            this.checkBoxZAxisMoveUp.UseVisualStyleBackColor = true;
            this.checkBoxZAxisMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnZAxisMoveUpMouseDown);
            this.checkBoxZAxisMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnZAxisMoveUpMouseUp);
            // 
            // labelZAxisPosition
            // 
            this.labelZAxisPosition.AutoSize = true;
            this.labelZAxisPosition.Location = new System.Drawing.Point(234, 46);
            this.labelZAxisPosition.Name = "labelZAxisPosition";
            this.labelZAxisPosition.Size = new System.Drawing.Size(50, 13);
            this.labelZAxisPosition.TabIndex = 11;
            this.labelZAxisPosition.Text = "current Z";
            // 
            // groupBoxCarrierAlignment
            // 
            this.groupBoxCarrierAlignment.Controls.Add(this.checkBoxCarrierMoveSlow);
            this.groupBoxCarrierAlignment.Controls.Add(this.checkBoxCarrierMoveFast);
            this.groupBoxCarrierAlignment.Controls.Add(this.labelCarrierPositionX);
            this.groupBoxCarrierAlignment.Controls.Add(this.labelCarrierPositionY);
            this.groupBoxCarrierAlignment.Controls.Add(this.checkBoxCarrierMoveBack);
            this.groupBoxCarrierAlignment.Controls.Add(this.checkBoxCarrierMoveForth);
            this.groupBoxCarrierAlignment.Controls.Add(this.checkBoxCarrierMoveRight);
            this.groupBoxCarrierAlignment.Controls.Add(this.checkBoxCarrierMoveLeft);
            this.groupBoxCarrierAlignment.Location = new System.Drawing.Point(12, 13);
            this.groupBoxCarrierAlignment.Name = "groupBoxCarrierAlignment";
            this.groupBoxCarrierAlignment.Size = new System.Drawing.Size(332, 98);
            this.groupBoxCarrierAlignment.TabIndex = 0;
            this.groupBoxCarrierAlignment.TabStop = false;
            this.groupBoxCarrierAlignment.Text = "Plate Carrier";
            // 
            // checkBoxCarrierMoveSlow
            // 
            this.checkBoxCarrierMoveSlow.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveSlow.Location = new System.Drawing.Point(35, 25);
            this.checkBoxCarrierMoveSlow.Name = "checkBoxCarrierMoveSlow";
            this.checkBoxCarrierMoveSlow.Size = new System.Drawing.Size(75, 24);
            this.checkBoxCarrierMoveSlow.TabIndex = 0;
            this.checkBoxCarrierMoveSlow.Text = "Slow";
            this.checkBoxCarrierMoveSlow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxCarrierMoveSlow.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveSlow.Click += new System.EventHandler(this.OnCarrierMoveSlowClick);
            // 
            // checkBoxCarrierMoveFast
            // 
            this.checkBoxCarrierMoveFast.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveFast.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxCarrierMoveFast.Location = new System.Drawing.Point(35, 55);
            this.checkBoxCarrierMoveFast.Name = "checkBoxCarrierMoveFast";
            this.checkBoxCarrierMoveFast.Size = new System.Drawing.Size(75, 24);
            this.checkBoxCarrierMoveFast.TabIndex = 1;
            this.checkBoxCarrierMoveFast.Text = "Fast";
            this.checkBoxCarrierMoveFast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxCarrierMoveFast.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveFast.Click += new System.EventHandler(this.OnCarrierMoveFastClick);
            // 
            // labelCarrierPositionX
            // 
            this.labelCarrierPositionX.AutoSize = true;
            this.labelCarrierPositionX.Location = new System.Drawing.Point(234, 36);
            this.labelCarrierPositionX.Name = "labelCarrierPositionX";
            this.labelCarrierPositionX.Size = new System.Drawing.Size(50, 13);
            this.labelCarrierPositionX.TabIndex = 31;
            this.labelCarrierPositionX.Text = "current X";
            // 
            // labelCarrierPositionY
            // 
            this.labelCarrierPositionY.AutoSize = true;
            this.labelCarrierPositionY.Location = new System.Drawing.Point(234, 63);
            this.labelCarrierPositionY.Name = "labelCarrierPositionY";
            this.labelCarrierPositionY.Size = new System.Drawing.Size(50, 13);
            this.labelCarrierPositionY.TabIndex = 32;
            this.labelCarrierPositionY.Text = "current Y";
            // 
            // checkBoxCarrierMoveBack
            // 
            this.checkBoxCarrierMoveBack.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveBack.AutoSize = true;
            this.checkBoxCarrierMoveBack.Image = global::Roboocyte2.Properties.Resources.ArrowUp;
            this.checkBoxCarrierMoveBack.Location = new System.Drawing.Point(158, 27);
            this.checkBoxCarrierMoveBack.Name = "checkBoxCarrierMoveBack";
            this.checkBoxCarrierMoveBack.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveBack.TabIndex = 3;
            this.checkBoxCarrierMoveBack.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveBackMouseDown);
            this.checkBoxCarrierMoveBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveBackMouseUp);
            // 
            // checkBoxCarrierMoveForth
            // 
            this.checkBoxCarrierMoveForth.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveForth.AutoSize = true;
            this.checkBoxCarrierMoveForth.Image = global::Roboocyte2.Properties.Resources.ArrowDown;
            this.checkBoxCarrierMoveForth.Location = new System.Drawing.Point(158, 57);
            this.checkBoxCarrierMoveForth.Name = "checkBoxCarrierMoveForth";
            this.checkBoxCarrierMoveForth.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveForth.TabIndex = 5;
            this.checkBoxCarrierMoveForth.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveForth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveForthMouseDown);
            this.checkBoxCarrierMoveForth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveForthMouseUp);
            // 
            // checkBoxCarrierMoveRight
            // 
            this.checkBoxCarrierMoveRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveRight.AutoSize = true;
            this.checkBoxCarrierMoveRight.Image = global::Roboocyte2.Properties.Resources.ArrowRight;
            this.checkBoxCarrierMoveRight.Location = new System.Drawing.Point(186, 41);
            this.checkBoxCarrierMoveRight.Name = "checkBoxCarrierMoveRight";
            this.checkBoxCarrierMoveRight.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveRight.TabIndex = 4;
            this.checkBoxCarrierMoveRight.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveRightMouseDown);
            this.checkBoxCarrierMoveRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveRightMouseUp);
            // 
            // checkBoxCarrierMoveLeft
            // 
            this.checkBoxCarrierMoveLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxCarrierMoveLeft.AutoSize = true;
            this.checkBoxCarrierMoveLeft.Image = global::Roboocyte2.Properties.Resources.ArrowLeft;
            this.checkBoxCarrierMoveLeft.Location = new System.Drawing.Point(130, 41);
            this.checkBoxCarrierMoveLeft.Name = "checkBoxCarrierMoveLeft";
            this.checkBoxCarrierMoveLeft.Size = new System.Drawing.Size(22, 22);
            this.checkBoxCarrierMoveLeft.TabIndex = 2;
            this.checkBoxCarrierMoveLeft.UseVisualStyleBackColor = true;
            this.checkBoxCarrierMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveLeftMouseDown);
            this.checkBoxCarrierMoveLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCarrierMoveLeftMouseUp);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonAlign2Back);
            this.panel1.Controls.Add(this.buttonAlign2Cancel);
            this.panel1.Controls.Add(this.buttonAlign2Next);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 244);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 55);
            this.panel1.TabIndex = 3;
            // 
            // buttonAlign2Back
            // 
            this.buttonAlign2Back.Location = new System.Drawing.Point(51, 16);
            this.buttonAlign2Back.Name = "buttonAlign2Back";
            this.buttonAlign2Back.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign2Back.TabIndex = 0;
            this.buttonAlign2Back.Text = "Back";
            this.buttonAlign2Back.UseVisualStyleBackColor = true;
            this.buttonAlign2Back.Click += new System.EventHandler(this.buttonAlign2Back_Click);
            //
            // buttonAlign2Cancel
            //
            this.buttonAlign2Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAlign2Cancel.Location = new System.Drawing.Point(255, 16);
            this.buttonAlign2Cancel.Name = "buttonAlign2Cancel";
            this.buttonAlign2Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign2Cancel.TabIndex = 2;
            this.buttonAlign2Cancel.Text = "Cancel";
            this.buttonAlign2Cancel.UseVisualStyleBackColor = true;
            this.buttonAlign2Cancel.Click += new System.EventHandler(this.buttonAlign2Cancel_Click);
            //
            // buttonAlign2Next
            //
            this.buttonAlign2Next.Location = new System.Drawing.Point(148, 16);
            this.buttonAlign2Next.Name = "buttonAlign2Next";
            this.buttonAlign2Next.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign2Next.TabIndex = 1;
            this.buttonAlign2Next.Text = "Next";
            this.buttonAlign2Next.UseVisualStyleBackColor = true;
            this.buttonAlign2Next.Click += new System.EventHandler(this.buttonAlign2Next_Click);
            // 
            // StepTimer
            //
            this.StepTimer.Interval = 500;
            this.StepTimer.Tick += new System.EventHandler(this.OnStepTimerTick);
            //
            // panelAlignStep3
            //
            this.panelAlignStep3.Controls.Add(this.groupBox4);
            this.panelAlignStep3.Controls.Add(this.panel3);
            this.panelAlignStep3.Location = new System.Drawing.Point(777, 69);
            this.panelAlignStep3.Name = "panelAlignStep3";
            this.panelAlignStep3.Size = new System.Drawing.Size(357, 337);
            this.panelAlignStep3.TabIndex = 1;
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.checkBoxAlign3ResistancePos);
            this.groupBox4.Controls.Add(this.textBoxAlign3Resistance_U);
            this.groupBox4.Controls.Add(this.textBoxAlign3Resistance_I);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.buttonAlign3Measure);
            this.groupBox4.Location = new System.Drawing.Point(11, 144);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(345, 92);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Electrode Resistance";
            //
            // checkBoxAlign3ResistancePos
            //
            this.checkBoxAlign3ResistancePos.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxAlign3ResistancePos.Location = new System.Drawing.Point(10, 26);
            this.checkBoxAlign3ResistancePos.Name = "checkBoxAlign3ResistancePos";
            this.checkBoxAlign3ResistancePos.Size = new System.Drawing.Size(104, 23);
            this.checkBoxAlign3ResistancePos.TabIndex = 0;
            this.checkBoxAlign3ResistancePos.Text = "ResistancePos";
            this.checkBoxAlign3ResistancePos.UseVisualStyleBackColor = true;
            this.checkBoxAlign3ResistancePos.CheckedChanged += new System.EventHandler(this.OnAlign3ResistancePosCheckedChanged);
            //
            // textBoxAlign3Resistance_U
            //
            this.textBoxAlign3Resistance_U.Location = new System.Drawing.Point(249, 59);
            this.textBoxAlign3Resistance_U.Name = "textBoxAlign3Resistance_U";
            this.textBoxAlign3Resistance_U.ReadOnly = true;
            this.textBoxAlign3Resistance_U.Size = new System.Drawing.Size(76, 20);
            this.textBoxAlign3Resistance_U.TabIndex = 9;
            //
            // textBoxAlign3Resistance_I
            //
            this.textBoxAlign3Resistance_I.Location = new System.Drawing.Point(143, 59);
            this.textBoxAlign3Resistance_I.Name = "textBoxAlign3Resistance_I";
            this.textBoxAlign3Resistance_I.ReadOnly = true;
            this.textBoxAlign3Resistance_I.Size = new System.Drawing.Size(76, 20);
            this.textBoxAlign3Resistance_I.TabIndex = 8;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "U:";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(124, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "I:";
            //
            // buttonAlign3Measure
            //
            this.buttonAlign3Measure.Location = new System.Drawing.Point(10, 58);
            this.buttonAlign3Measure.Name = "buttonAlign3Measure";
            this.buttonAlign3Measure.Size = new System.Drawing.Size(104, 23);
            this.buttonAlign3Measure.TabIndex = 1;
            this.buttonAlign3Measure.Text = "Measure";
            this.buttonAlign3Measure.UseVisualStyleBackColor = true;
            this.buttonAlign3Measure.Click += new System.EventHandler(this.OnButtonAlign3MeasureClick);
            //
            // panel3
            //
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.buttonAlign3Back);
            this.panel3.Controls.Add(this.buttonAlign3Cancel);
            this.panel3.Controls.Add(this.buttonAlign3Next);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 282);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(357, 55);
            this.panel3.TabIndex = 4;
            //
            // buttonAlign3Back
            //
            this.buttonAlign3Back.Location = new System.Drawing.Point(51, 16);
            this.buttonAlign3Back.Name = "buttonAlign3Back";
            this.buttonAlign3Back.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign3Back.TabIndex = 0;
            this.buttonAlign3Back.Text = "Back";
            this.buttonAlign3Back.UseVisualStyleBackColor = true;
            this.buttonAlign3Back.Click += new System.EventHandler(this.buttonAlign3Back_Click);
            //
            // buttonAlign3Cancel
            //
            this.buttonAlign3Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAlign3Cancel.Location = new System.Drawing.Point(255, 16);
            this.buttonAlign3Cancel.Name = "buttonAlign3Cancel";
            this.buttonAlign3Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign3Cancel.TabIndex = 3;
            this.buttonAlign3Cancel.Text = "Cancel";
            this.buttonAlign3Cancel.UseVisualStyleBackColor = true;
            //
            // buttonAlign3Next
            //
            this.buttonAlign3Next.Location = new System.Drawing.Point(148, 16);
            this.buttonAlign3Next.Name = "buttonAlign3Next";
            this.buttonAlign3Next.Size = new System.Drawing.Size(75, 23);
            this.buttonAlign3Next.TabIndex = 1;
            this.buttonAlign3Next.Text = "Finish";
            this.buttonAlign3Next.UseVisualStyleBackColor = true;
            this.buttonAlign3Next.Click += new System.EventHandler(this.buttonAlign3Next_Click);
            //
            // DlgAlignmentWizard
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1174, 417);
            this.ControlBox = false;
            this.Controls.Add(this.panelAlignStep3);
            this.Controls.Add(this.panelAlignStep2);
            this.Controls.Add(this.panelAlignStep1);
            this.Controls.Add(this.panelAlign1Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "DlgAlignmentWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Alignment Wizard";
            this.Load += new System.EventHandler(this.DlgAlignmentWizard_Load);
            this.panelAlignStep1.ResumeLayout(false);
            this.panelAlignStep1.PerformLayout();
            this.groupBoxAirPressure.ResumeLayout(false);
            this.groupBoxAirPressure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureLED)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelAlign1Bottom.ResumeLayout(false);
            this.panelAlign1Top.ResumeLayout(false);
            this.panelAlign1Top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelAlignStep2.ResumeLayout(false);
            this.groupBoxInjectorMountAlignment.ResumeLayout(false);
            this.groupBoxInjectorMountAlignment.PerformLayout();
            this.groupBoxCarrierAlignment.ResumeLayout(false);
            this.groupBoxCarrierAlignment.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelAlignStep3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelAlignStep1;
        private System.Windows.Forms.Panel panelAlignStep2;
        private System.Windows.Forms.Button buttonAlign1Cancel;
        private System.Windows.Forms.Button buttonAlign1Next;
        private System.Windows.Forms.Button buttonAlign2Back;
        private System.Windows.Forms.Button buttonAlign2Cancel;
        private System.Windows.Forms.Button buttonAlign2Next;
        private System.Windows.Forms.Panel panelAlign1Bottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxCarrierAlignment;
        private System.Windows.Forms.CheckBox checkBoxCarrierMoveLeft;
        private System.Windows.Forms.CheckBox checkBoxCarrierMoveFast;
        private System.Windows.Forms.Label labelCarrierPositionX;
        private System.Windows.Forms.Label labelCarrierPositionY;
        private System.Windows.Forms.CheckBox checkBoxCarrierMoveBack;
        private System.Windows.Forms.CheckBox checkBoxCarrierMoveForth;
        private System.Windows.Forms.CheckBox checkBoxCarrierMoveRight;
        private System.Windows.Forms.Panel panelAlign1Top;
        private System.Windows.Forms.Label labelAlignHeader;
        private System.Windows.Forms.GroupBox groupBoxInjectorMountAlignment;
        private System.Windows.Forms.CheckBox checkBoxZAxisMoveUp;
        private System.Windows.Forms.CheckBox checkBoxZAxisMoveDown;
        private System.Windows.Forms.Label labelZAxisPosition;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonMoveToChangePlatePos;
        private System.Windows.Forms.Button buttonMoveToHomePos;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonMoveToChangeProbe;
        private System.Windows.Forms.TextBox textBoxPlateType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxCarrierMoveSlow;
        private System.Windows.Forms.CheckBox checkBoxZAxisMoveSlow;
        private System.Windows.Forms.CheckBox checkBoxZAxisMoveFast;
        private System.Windows.Forms.TextBox textBoxResistance_U;
        private System.Windows.Forms.TextBox textBoxResistance_I;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonMeasure;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxAlign1ResistancePos;
        private System.Windows.Forms.Timer StepTimer;
        private System.Windows.Forms.Timer MovementPosTimer;
        private System.Windows.Forms.Panel panelAlignStep3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonAlign3Back;
        private System.Windows.Forms.Button buttonAlign3Cancel;
        private System.Windows.Forms.Button buttonAlign3Next;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxAlign3ResistancePos;
        private System.Windows.Forms.TextBox textBoxAlign3Resistance_U;
        private System.Windows.Forms.TextBox textBoxAlign3Resistance_I;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonAlign3Measure;
        private System.Windows.Forms.GroupBox groupBoxAirPressure;
        private System.Windows.Forms.Label labelPressureValue;
        private System.Windows.Forms.PictureBox pictureBoxPressureLED;
        private System.Windows.Forms.Button buttonPressureCheck;
    }
}
