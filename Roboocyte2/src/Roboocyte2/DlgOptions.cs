/*
 * Shows the liquid and oocyte Z positions and the Gilson flag from the application settings and
 * writes them back only when OK is clicked, so Cancel leaves the settings as they were. Saving the
 * settings is left to the caller.
 */
using System;
using System.Windows.Forms;

namespace Roboocyte2
{
    /// <summary>
    /// Edits the options of the application settings: the Z positions of liquid and oocyte [µm] and the use of a Gilson.
    /// </summary>
    public class DlgOptions : Form
    {
        private readonly ApplicationSettings appSettings;
        /// <summary>
        /// Range 0 to 100000; assigning a stored setting outside it throws
        /// ArgumentOutOfRangeException in the constructor.
        /// </summary>
        public NumericUpDown numericLiquidPosition = new NumericUpDown { Maximum = 100000 };
        public NumericUpDown numericOocytePosition = new NumericUpDown { Maximum = 100000 };
        public CheckBox checkBoxGilsonUsed = new CheckBox { Text = "Gilson liquid handler used", AutoSize = true };
        public Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public DlgOptions(ApplicationSettings appSettings)
        {
            this.appSettings = appSettings;
            Text = "Options";
            numericLiquidPosition.Value = appSettings.ZAxisLiquidPosition;
            numericOocytePosition.Value = appSettings.ZAxisOocytePosition;
            checkBoxGilsonUsed.Checked = appSettings.GilsonUsed;
            buttonOK.Click += OnButtonOKClick;
            DialogLayout.Build(this, buttonOK, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel },
                "Z axis liquid position [µm]:", numericLiquidPosition, "Z axis oocyte position [µm]:", numericOocytePosition, "", checkBoxGilsonUsed);
        }

        private void OnButtonOKClick(object sender, EventArgs e)
        {
            // The decimal values are cast to int; with no decimal places set they are whole
            // numbers already.
            appSettings.ZAxisLiquidPosition = (int)numericLiquidPosition.Value;
            appSettings.ZAxisOocytePosition = (int)numericOocytePosition.Value;
            appSettings.GilsonUsed = checkBoxGilsonUsed.Checked;
        }
    }
}
