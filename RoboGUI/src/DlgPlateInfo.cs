/*
 * Runs a plate dialog. It receives the PropPlateInfo object to edit, the list of plate type names
 * and a default type name. On Load it fills the type list and preselects a type. On close it
 * checks that a plate ID was entered, and on OK it writes the ID, type and comment back into the
 * same PropPlateInfo object, so the caller sees the edits through that object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RoboPropDll;

namespace RoboGUI
{
    public partial class DlgPlateInfo : Form
    {
        public TextBox textBoxPlateID;
        public CheckBox cbSetAsDefaultPlate;

        List<string> PlateNames;
        PropPlateInfo plateInfo;

        string DefaultPlate;
        
        /// <summary>
        /// Stores only references; the plate names are read when the form loads, not here.
        /// </summary>
        public DlgPlateInfo(PropPlateInfo propPI, List<string> plateNames, String DefPlate)
        {
            InitializeComponent();
            this.plateInfo = propPI;
            this.PlateNames = plateNames;
            this.DefaultPlate = DefPlate;
        }
 
        private void DlgPlateInfo_Load(object sender, EventArgs e)
        {
            textBoxComment.Text = "";
            foreach (string plateName in PlateNames)
                cbPlateType.Items.Add(plateName);

            // A null PlateType marks a new plate. The type is looked up by its whole name.
            if (plateInfo.PlateType == null)
            {
                // a new plate: use default plate type
                int Index = cbPlateType.Items.IndexOf(DefaultPlate);
                // A default name that is not in the list falls back to the first entry, so at
                // least one plate name must be passed.
                if (Index < 0)
                    cbPlateType.SelectedIndex = 0;  // take first plate type
                else
                    cbPlateType.SelectedIndex = Index;

                
            }
            else
            {
                // a known plate: use corresponding set plate type
                int Index = cbPlateType.Items.IndexOf(plateInfo.PlateType);
                if (Index < 0)
                    cbPlateType.SelectedIndex = 0;  // take first plate type
                else
                    cbPlateType.SelectedIndex = Index;
            }
        }

        private void DlgPlateInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Skipped on system shutdown and on Cancel. An empty ID keeps the dialog open, while
            // invalid file characters only warn and still let it close.
            if (e.CloseReason != CloseReason.WindowsShutDown && this.DialogResult != DialogResult.Cancel)
            {
                if (textBoxPlateID.Text.Length == 0)
                {
                    MessageBox.Show("Please enter a Plate ID");
                    e.Cancel = true;
                }
                else if(RoboTools.GeneralTools.ContainsInvalidFileChars(textBoxPlateID.Text))
                {
                    MessageBox.Show("Plate ID contains invalid characters. These are replaced with '_' for generating the plate file name");
                }
            }
        }

        /// <summary>
        /// The Click handler runs before FormClosing, so these fields are written even when the
        /// close is then stopped for an empty ID; a later OK overwrites them.
        /// </summary>
        private void OnButtonOKClicked(object sender, EventArgs e)
        {
            plateInfo.PlateID = textBoxPlateID.Text;
            plateInfo.PlateType = cbPlateType.SelectedItem.ToString();
            plateInfo.Comment = textBoxComment.Text;
        }
    }
}
