using System;
using System.Windows.Forms;
using Roboocyte2Tools;

namespace Roboocyte2.LiquidSetup
{
    public partial class DlgSelectLiquidHandling : Form
    {
        /// <summary>
        /// Both choice buttons close the dialog with OK, so the caller tells them apart by this
        /// flag. Only the Gilson button sets it; the valve choice leaves it false.
        /// </summary>
        public bool GilsonLiquidHandling { get; private set; }
        /// <summary>
        /// Read only when the form loads, so set it before showing the dialog.
        /// </summary>
        public bool DisableGilsonSelection { private get; set;}

        /// <summary>
        /// Gest or sets the liquid path.
        /// </summary>
        public string LiquidPath
        {
            get
            {
                // The text box is read-only, so the user can change the path only through the
                // folder browser.
                return this.textBoxLiquidPath.Text;
            }
            set
            {
                this.textBoxLiquidPath.Text = value;
            }
        }


        /// <summary>
        /// Display Liquid handling Selection
        /// </summary>
        public DlgSelectLiquidHandling()
        {
            this.InitializeComponent();

            this.GilsonLiquidHandling = false;
        }


        /// <summary>
        /// Gilson liquid configuration is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonGilsonLiquidsClick(object sender, EventArgs e)
        {
            this.GilsonLiquidHandling = true;
        }

        /// <summary>
        /// Choose folder for liquid configurations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPictureBoxOpenFolderLiquidPathClick(object sender, EventArgs e)
        {
            // An empty path leaves the browser at its own default folder.
            if (this.textBoxLiquidPath.Text != String.Empty)
            {
                // Use current directory.
                this.folderBrowserDialog.SelectedPath = this.textBoxLiquidPath.Text;
            }

            // Cancelling the browser keeps the previous path.
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxLiquidPath.Text = this.folderBrowserDialog.SelectedPath;
            }
        }


        /// <summary>
        /// Disable Gilson choices if it has been already chosen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDlgSelectLiquidHandlingLoad(object sender, EventArgs e)
        {
            if (this.DisableGilsonSelection == true)
            {
                this.buttonGilsonLiquids.Enabled = false;
            }
        }
    }
}
