namespace RoboGUI
{
    partial class WellControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.WellPanel = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // WellPanel
            // 
            this.WellPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WellPanel.Location = new System.Drawing.Point(0, 0);
            this.WellPanel.Name = "WellPanel";
            this.WellPanel.Size = new System.Drawing.Size(90, 87);
            this.WellPanel.TabIndex = 0;
            this.WellPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.WellPanel_Paint);
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // WellControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.WellPanel);
            this.Name = "WellControl";
            this.Size = new System.Drawing.Size(90, 87);
            this.Load += new System.EventHandler(this.RoboWellControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.Panel WellPanel;
    }
}
