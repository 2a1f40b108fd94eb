/*
 * A modal picker that lists the given configuration names in a drop-down and preselects the
 * current one when an item matches it exactly. The caption reads differently when useGilson is
 * set. On closing, SelectedConfigName takes the combo's selected item whichever button closed the
 * form, so callers should check DialogResult first.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Roboocyte2 {
    public class DlgLiquidConfigSelection : Form {
        private IContainer components;
        private ComboBox comboBoxLiquidConfigs;
        private Label labelAvailableConfigurations;
        private Button buttonOK;
        private Button buttonCancel;

        public string SelectedConfigName { get; set; }
        public DlgLiquidConfigSelection(IList<string> configNames, string currentConfig, bool useGilson) {
            this.InitializeComponent();
            this.comboBoxLiquidConfigs.Items.AddRange(configNames.ToArray());
            // FindStringExact returns -1 when no item matches; then nothing is preselected, and
            // SelectedConfigName stays null unless the user picks an entry.
            var idx = this.comboBoxLiquidConfigs.FindStringExact(currentConfig);
            if(idx != -1) this.comboBoxLiquidConfigs.SelectedIndex = idx;
            if(useGilson) {
                labelAvailableConfigurations.Text = "Available Configurations for Gilson:";
            } else {
                labelAvailableConfigurations.Text = "Available Fluid Control Configurations:";
            }
        }

        private void DlgLiquidConfigSelection_FormClosed(object sender, FormClosedEventArgs e) {
            this.SelectedConfigName = (string)this.comboBoxLiquidConfigs.SelectedItem;
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.comboBoxLiquidConfigs = new ComboBox();
            this.labelAvailableConfigurations = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // comboBoxLiquidConfigs
            // 
            this.comboBoxLiquidConfigs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLiquidConfigs.FormattingEnabled = true;
            this.comboBoxLiquidConfigs.Location = new Point(12, 35);
            this.comboBoxLiquidConfigs.Name = "comboBoxLiquidConfigs";
            this.comboBoxLiquidConfigs.Size = new Size(184, 21);
            this.comboBoxLiquidConfigs.TabIndex = 0;
            // 
            // labelAvailableConfigurations
            // 
            this.labelAvailableConfigurations.AutoSize = true;
            this.labelAvailableConfigurations.Location = new Point(12, 19);
            this.labelAvailableConfigurations.Name = "labelAvailableConfigurations";
            this.labelAvailableConfigurations.Size = new Size(123, 13);
            this.labelAvailableConfigurations.TabIndex = 1;
            this.labelAvailableConfigurations.Text = "Available Configurations:";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(12, 87);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(121, 87);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DlgLiquidConfigSelection
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(210, 130);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelAvailableConfigurations);
            this.Controls.Add(this.comboBoxLiquidConfigs);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DlgLiquidConfigSelection";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Liquid Configuration";
            this.FormClosed += this.DlgLiquidConfigSelection_FormClosed;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
