namespace RoboGUI
{
    partial class DlgDBPlates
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

        private void InitializeComponent()
        {
            this.listViewDBPlates = new System.Windows.Forms.ListView();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDatabasePath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxColorCode = new System.Windows.Forms.GroupBox();
            this.labelNotFoundColor = new System.Windows.Forms.Label();
            this.labelNotFound = new System.Windows.Forms.Label();
            this.labelUserDefined = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelUserDefinedColor = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxRoboocyte2Plus = new System.Windows.Forms.CheckBox();
            this.checkBoxRoboocyte2 = new System.Windows.Forms.CheckBox();
            this.checkBoxRoboinject = new System.Windows.Forms.CheckBox();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBoxColorCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewDBPlates
            // 
            this.listViewDBPlates.Location = new System.Drawing.Point(12, 66);
            this.listViewDBPlates.MultiSelect = false;
            this.listViewDBPlates.Name = "listViewDBPlates";
            this.listViewDBPlates.Size = new System.Drawing.Size(658, 266);
            this.listViewDBPlates.TabIndex = 0;
            this.listViewDBPlates.UseCompatibleStateImageBehavior = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(381, 406);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Database: ";
            // 
            // textBoxDatabasePath
            // 
            this.textBoxDatabasePath.Location = new System.Drawing.Point(77, 10);
            this.textBoxDatabasePath.Name = "textBoxDatabasePath";
            this.textBoxDatabasePath.ReadOnly = true;
            this.textBoxDatabasePath.Size = new System.Drawing.Size(593, 20);
            this.textBoxDatabasePath.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "List of Plates:";
            // 
            // groupBoxColorCode
            // 
            this.groupBoxColorCode.Controls.Add(this.labelNotFoundColor);
            this.groupBoxColorCode.Controls.Add(this.labelNotFound);
            this.groupBoxColorCode.Controls.Add(this.labelUserDefined);
            this.groupBoxColorCode.Controls.Add(this.label7);
            this.groupBoxColorCode.Controls.Add(this.label6);
            this.groupBoxColorCode.Controls.Add(this.labelUserDefinedColor);
            this.groupBoxColorCode.Controls.Add(this.label4);
            this.groupBoxColorCode.Controls.Add(this.label3);
            this.groupBoxColorCode.Location = new System.Drawing.Point(12, 340);
            this.groupBoxColorCode.Name = "groupBoxColorCode";
            this.groupBoxColorCode.Size = new System.Drawing.Size(658, 56);
            this.groupBoxColorCode.TabIndex = 5;
            this.groupBoxColorCode.TabStop = false;
            this.groupBoxColorCode.Text = "Color Code for Plates found in Directory";
            // 
            // labelNotFoundColor
            // 
            this.labelNotFoundColor.BackColor = System.Drawing.Color.Black;
            this.labelNotFoundColor.Location = new System.Drawing.Point(620, 32);
            this.labelNotFoundColor.Name = "labelNotFoundColor";
            this.labelNotFoundColor.Size = new System.Drawing.Size(22, 4);
            this.labelNotFoundColor.TabIndex = 11;
            // 
            // labelNotFound
            // 
            this.labelNotFound.AutoSize = true;
            this.labelNotFound.Location = new System.Drawing.Point(460, 26);
            this.labelNotFound.Name = "labelNotFound";
            this.labelNotFound.Size = new System.Drawing.Size(155, 13);
            this.labelNotFound.TabIndex = 10;
            this.labelNotFound.Text = "Not found in Default Directories";
            // 
            // labelUserDefined
            // 
            this.labelUserDefined.AutoSize = true;
            this.labelUserDefined.Location = new System.Drawing.Point(326, 26);
            this.labelUserDefined.Name = "labelUserDefined";
            this.labelUserDefined.Size = new System.Drawing.Size(69, 13);
            this.labelUserDefined.TabIndex = 9;
            this.labelUserDefined.Text = "User Defined";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(163, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(97, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Roboocyte2 Plates";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Roboinject Plates";
            // 
            // labelUserDefinedColor
            // 
            this.labelUserDefinedColor.BackColor = System.Drawing.Color.Magenta;
            this.labelUserDefinedColor.Location = new System.Drawing.Point(400, 32);
            this.labelUserDefinedColor.Name = "labelUserDefinedColor";
            this.labelUserDefinedColor.Size = new System.Drawing.Size(22, 4);
            this.labelUserDefinedColor.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(265, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(22, 4);
            this.label4.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(108, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 4);
            this.label3.TabIndex = 4;
            // 
            // checkBoxRoboocyte2Plus
            // 
            this.checkBoxRoboocyte2Plus.AutoSize = true;
            this.checkBoxRoboocyte2Plus.Location = new System.Drawing.Point(126, 412);
            this.checkBoxRoboocyte2Plus.Name = "checkBoxRoboocyte2Plus";
            this.checkBoxRoboocyte2Plus.Size = new System.Drawing.Size(90, 17);
            this.checkBoxRoboocyte2Plus.TabIndex = 2;
            this.checkBoxRoboocyte2Plus.Text = "Roboocyte2+";
            this.checkBoxRoboocyte2Plus.UseVisualStyleBackColor = true;
            this.checkBoxRoboocyte2Plus.Visible = false;
            // 
            // checkBoxRoboocyte2
            // 
            this.checkBoxRoboocyte2.AutoSize = true;
            this.checkBoxRoboocyte2.Location = new System.Drawing.Point(108, 410);
            this.checkBoxRoboocyte2.Name = "checkBoxRoboocyte2";
            this.checkBoxRoboocyte2.Size = new System.Drawing.Size(84, 17);
            this.checkBoxRoboocyte2.TabIndex = 1;
            this.checkBoxRoboocyte2.Text = "Roboocyte2";
            this.checkBoxRoboocyte2.UseVisualStyleBackColor = true;
            this.checkBoxRoboocyte2.Visible = false;
            // 
            // checkBoxRoboinject
            // 
            this.checkBoxRoboinject.AutoSize = true;
            this.checkBoxRoboinject.Location = new System.Drawing.Point(25, 406);
            this.checkBoxRoboinject.Name = "checkBoxRoboinject";
            this.checkBoxRoboinject.Size = new System.Drawing.Size(77, 17);
            this.checkBoxRoboinject.TabIndex = 0;
            this.checkBoxRoboinject.Text = "Roboinject";
            this.checkBoxRoboinject.UseVisualStyleBackColor = true;
            this.checkBoxRoboinject.Visible = false;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(227, 406);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 6;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.OnButtonLoadClick);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(304, 406);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.OnButtonCloseClick);
            // 
            // DlgDBPlates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(682, 441);
            this.ControlBox = false;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.groupBoxColorCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxRoboocyte2Plus);
            this.Controls.Add(this.textBoxDatabasePath);
            this.Controls.Add(this.checkBoxRoboocyte2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxRoboinject);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewDBPlates);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgDBPlates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plate Selection";
            this.Load += new System.EventHandler(this.DlgDBPlates_Load);
            this.groupBoxColorCode.ResumeLayout(false);
            this.groupBoxColorCode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listViewDBPlates;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDatabasePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxColorCode;
        private System.Windows.Forms.CheckBox checkBoxRoboocyte2Plus;
        private System.Windows.Forms.CheckBox checkBoxRoboocyte2;
        private System.Windows.Forms.CheckBox checkBoxRoboinject;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Label labelUserDefinedColor;
        private System.Windows.Forms.Label labelNotFoundColor;
        private System.Windows.Forms.Label labelNotFound;
        private System.Windows.Forms.Label labelUserDefined;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonClose;
    }
}
