namespace Roboocyte2.LiquidSetup
{
    partial class DlgAutoFillConcentration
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
            LidorSystems.IntegralUI.Controls.CommandButton commandButton1 = new LidorSystems.IntegralUI.Controls.CommandButton();
            LidorSystems.IntegralUI.Style.ControlFormatStyle controlFormatStyle1 = new LidorSystems.IntegralUI.Style.ControlFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape1 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Style.WatermarkImage watermarkImage1 = new LidorSystems.IntegralUI.Style.WatermarkImage();
            LidorSystems.IntegralUI.Controls.CommandButton commandButton2 = new LidorSystems.IntegralUI.Controls.CommandButton();
            LidorSystems.IntegralUI.Style.ControlFormatStyle controlFormatStyle2 = new LidorSystems.IntegralUI.Style.ControlFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape2 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Style.WatermarkImage watermarkImage2 = new LidorSystems.IntegralUI.Style.WatermarkImage();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb2 = new LidorSystems.IntegralUI.Controls.ComboBox();
            this.cb1 = new LidorSystems.IntegralUI.Controls.ComboBox();
            this.radioConcSeries2 = new System.Windows.Forms.RadioButton();
            this.radioConcSeries1 = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(183, 137);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(98, 137);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb2);
            this.groupBox1.Controls.Add(this.cb1);
            this.groupBox1.Controls.Add(this.radioConcSeries2);
            this.groupBox1.Controls.Add(this.radioConcSeries1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 96);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select concentration series";
            // 
            // cb2
            // 
            commandButton1.Bounds = new System.Drawing.Rectangle(60, 3, 14, 14);
            commandButton1.ButtonType = LidorSystems.IntegralUI.Controls.CommandButtonType.DropDown;
            commandButton1.ContentSize = new System.Drawing.Size(10, 10);
            commandButton1.Size = new System.Drawing.Size(14, 14);
            this.cb2.Buttons.AddRange(new object[] {
            commandButton1});
            this.cb2.DropDownList.BackColor = System.Drawing.Color.Transparent;
            this.cb2.DropDownList.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.cb2.DropDownList.ContentPanel.Location = new System.Drawing.Point(2, 2);
            this.cb2.DropDownList.ContentPanel.Name = "";
            this.cb2.DropDownList.ContentPanel.Size = new System.Drawing.Size(146, 146);
            this.cb2.DropDownList.ContentPanel.TabIndex = 3;
            this.cb2.DropDownList.ContentPanel.TabStop = false;
            this.cb2.DropDownList.Controls.Add(this.cb2.DropDownList.ContentPanel);
            controlFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape1.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape1.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape1.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape1.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            controlFormatStyle1.BorderCornerShape = borderCornerShape1;
            this.cb2.DropDownList.FormatStyle = controlFormatStyle1;
            this.cb2.DropDownList.Location = new System.Drawing.Point(0, 0);
            this.cb2.DropDownList.Name = "";
            this.cb2.DropDownList.Size = new System.Drawing.Size(150, 150);
            this.cb2.DropDownList.TabIndex = 0;
            this.cb2.DropDownList.WatermarkImage = watermarkImage1;
            this.cb2.Location = new System.Drawing.Point(225, 60);
            this.cb2.Name = "cb2";
            this.cb2.Size = new System.Drawing.Size(75, 21);
            this.cb2.TabIndex = 3;
            // 
            // cb1
            // 
            commandButton2.Bounds = new System.Drawing.Rectangle(60, 3, 14, 14);
            commandButton2.ButtonType = LidorSystems.IntegralUI.Controls.CommandButtonType.DropDown;
            commandButton2.ContentSize = new System.Drawing.Size(10, 10);
            commandButton2.Size = new System.Drawing.Size(14, 14);
            this.cb1.Buttons.AddRange(new object[] {
            commandButton2});
            this.cb1.DropDownList.BackColor = System.Drawing.Color.Transparent;
            this.cb1.DropDownList.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.cb1.DropDownList.ContentPanel.Location = new System.Drawing.Point(2, 2);
            this.cb1.DropDownList.ContentPanel.Name = "";
            this.cb1.DropDownList.ContentPanel.Size = new System.Drawing.Size(146, 146);
            this.cb1.DropDownList.ContentPanel.TabIndex = 3;
            this.cb1.DropDownList.ContentPanel.TabStop = false;
            this.cb1.DropDownList.Controls.Add(this.cb1.DropDownList.ContentPanel);
            controlFormatStyle2.BorderCornerRadius = 1;
            borderCornerShape2.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape2.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape2.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape2.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            controlFormatStyle2.BorderCornerShape = borderCornerShape2;
            this.cb1.DropDownList.FormatStyle = controlFormatStyle2;
            this.cb1.DropDownList.Location = new System.Drawing.Point(0, 0);
            this.cb1.DropDownList.Name = "";
            this.cb1.DropDownList.Size = new System.Drawing.Size(150, 150);
            this.cb1.DropDownList.TabIndex = 0;
            this.cb1.DropDownList.WatermarkImage = watermarkImage2;
            this.cb1.Location = new System.Drawing.Point(225, 27);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(75, 21);
            this.cb1.TabIndex = 2;
            // 
            // radioConcSeries2
            // 
            this.radioConcSeries2.AutoSize = true;
            this.radioConcSeries2.Location = new System.Drawing.Point(14, 60);
            this.radioConcSeries2.Name = "radioConcSeries2";
            this.radioConcSeries2.Size = new System.Drawing.Size(142, 17);
            this.radioConcSeries2.TabIndex = 1;
            this.radioConcSeries2.Text = "1, 3, 10, 30, 100, 300, ...";
            this.radioConcSeries2.UseVisualStyleBackColor = true;
            // 
            // radioConcSeries1
            // 
            this.radioConcSeries1.AutoSize = true;
            this.radioConcSeries1.Checked = true;
            this.radioConcSeries1.Location = new System.Drawing.Point(14, 27);
            this.radioConcSeries1.Name = "radioConcSeries1";
            this.radioConcSeries1.Size = new System.Drawing.Size(193, 17);
            this.radioConcSeries1.TabIndex = 0;
            this.radioConcSeries1.TabStop = true;
            this.radioConcSeries1.Text = "1, 2, 5, 10, 20, 50, 100, 200, 500 ...";
            this.radioConcSeries1.UseVisualStyleBackColor = true;
            // 
            // DlgAutoFillConcentration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 169);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgAutoFillConcentration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AutoFill Concentration";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioConcSeries2;
        private System.Windows.Forms.RadioButton radioConcSeries1;
        private LidorSystems.IntegralUI.Controls.ComboBox cb2;
        private LidorSystems.IntegralUI.Controls.ComboBox cb1;
    }
}
