namespace Roboocyte2.LiquidSetup
{
    partial class DlgSelectLiquidHandling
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSelectLiquidHandling));
            this.labelLiquidsDirectory = new System.Windows.Forms.Label();
            this.textBoxLiquidPath = new System.Windows.Forms.TextBox();
            this.pictureBoxOpenFolderLiquidPath = new System.Windows.Forms.PictureBox();
            this.buttonValveLiquids = new System.Windows.Forms.Button();
            this.buttonGilsonLiquids = new System.Windows.Forms.Button();
            this.labelHeadlineLiquidSettingSelection = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenFolderLiquidPath)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLiquidsDirectory
            // 
            this.labelLiquidsDirectory.AutoSize = true;
            this.labelLiquidsDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLiquidsDirectory.Location = new System.Drawing.Point(14, 23);
            this.labelLiquidsDirectory.Name = "labelLiquidsDirectory";
            this.labelLiquidsDirectory.Size = new System.Drawing.Size(125, 16);
            this.labelLiquidsDirectory.TabIndex = 0;
            this.labelLiquidsDirectory.Text = "Directory for liquids:";
            // 
            // textBoxLiquidPath
            // 
            this.textBoxLiquidPath.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxLiquidPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxLiquidPath.Location = new System.Drawing.Point(143, 23);
            this.textBoxLiquidPath.Name = "textBoxLiquidPath";
            this.textBoxLiquidPath.ReadOnly = true;
            this.textBoxLiquidPath.Size = new System.Drawing.Size(552, 20);
            this.textBoxLiquidPath.TabIndex = 1;
            // 
            // pictureBoxOpenFolderLiquidPath
            // 
            this.pictureBoxOpenFolderLiquidPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxOpenFolderLiquidPath.BackgroundImage")));
            this.pictureBoxOpenFolderLiquidPath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxOpenFolderLiquidPath.Location = new System.Drawing.Point(703, 23);
            this.pictureBoxOpenFolderLiquidPath.Name = "pictureBoxOpenFolderLiquidPath";
            this.pictureBoxOpenFolderLiquidPath.Size = new System.Drawing.Size(29, 20);
            this.pictureBoxOpenFolderLiquidPath.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxOpenFolderLiquidPath.TabIndex = 2;
            this.pictureBoxOpenFolderLiquidPath.TabStop = false;
            this.pictureBoxOpenFolderLiquidPath.Click += new System.EventHandler(this.OnPictureBoxOpenFolderLiquidPathClick);
            // 
            // buttonValveLiquids
            // 
            this.buttonValveLiquids.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonValveLiquids.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonValveLiquids.Location = new System.Drawing.Point(17, 116);
            this.buttonValveLiquids.Name = "buttonValveLiquids";
            this.buttonValveLiquids.Size = new System.Drawing.Size(171, 27);
            this.buttonValveLiquids.TabIndex = 3;
            this.buttonValveLiquids.Text = "Valve Liquids ...";
            this.buttonValveLiquids.UseVisualStyleBackColor = true;
            // 
            // buttonGilsonLiquids
            // 
            this.buttonGilsonLiquids.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonGilsonLiquids.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGilsonLiquids.Location = new System.Drawing.Point(286, 115);
            this.buttonGilsonLiquids.Name = "buttonGilsonLiquids";
            this.buttonGilsonLiquids.Size = new System.Drawing.Size(171, 27);
            this.buttonGilsonLiquids.TabIndex = 4;
            this.buttonGilsonLiquids.Text = "Gilson Liquids ....";
            this.buttonGilsonLiquids.UseVisualStyleBackColor = true;
            this.buttonGilsonLiquids.Click += new System.EventHandler(this.OnButtonGilsonLiquidsClick);
            // 
            // labelHeadlineLiquidSettingSelection
            // 
            this.labelHeadlineLiquidSettingSelection.AutoSize = true;
            this.labelHeadlineLiquidSettingSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeadlineLiquidSettingSelection.Location = new System.Drawing.Point(269, 67);
            this.labelHeadlineLiquidSettingSelection.Name = "labelHeadlineLiquidSettingSelection";
            this.labelHeadlineLiquidSettingSelection.Size = new System.Drawing.Size(218, 20);
            this.labelHeadlineLiquidSettingSelection.TabIndex = 5;
            this.labelHeadlineLiquidSettingSelection.Text = "Configure Liquids with ...";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(552, 116);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(171, 27);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DlgSelectLiquidHandling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(744, 160);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelHeadlineLiquidSettingSelection);
            this.Controls.Add(this.buttonGilsonLiquids);
            this.Controls.Add(this.buttonValveLiquids);
            this.Controls.Add(this.pictureBoxOpenFolderLiquidPath);
            this.Controls.Add(this.textBoxLiquidPath);
            this.Controls.Add(this.labelLiquidsDirectory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectLiquidHandling";
            this.Text = "Settings for liquid handling ...";
            this.Load += new System.EventHandler(this.OnDlgSelectLiquidHandlingLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenFolderLiquidPath)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelLiquidsDirectory;
        private System.Windows.Forms.TextBox textBoxLiquidPath;
        private System.Windows.Forms.PictureBox pictureBoxOpenFolderLiquidPath;
        private System.Windows.Forms.Button buttonValveLiquids;
        private System.Windows.Forms.Button buttonGilsonLiquids;
        private System.Windows.Forms.Label labelHeadlineLiquidSettingSelection;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

    }
}
