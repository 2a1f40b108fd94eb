using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RoboGUI;
using Roboocyte2.Properties;

namespace Roboocyte2 {
    /// <summary>
    ///   The "About" dialog box.
    /// </summary>
    public class DlgAbout : Form {
        #region Designer

        private IContainer components;
        private PictureBox pictureBoxLogo;
        private Label labelSWVersion1;
        private Button buttonOK;
        private GroupBox groupBoxHWInfo;
        private Label label1;
        private Label labelCopyright;
        private Label labelStatus;
        private PictureBox pictureBoxIcon;
        private Label labelSN;
        private Label labelSN2;
        private GroupBox groupBoxDBInfo;
        private Label labelDBVersionInfo;
        private Label label2;
        private Button buttonHWDiagnostics;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(DlgAbout));
            pictureBoxLogo = new PictureBox();
            labelSWVersion1 = new Label();
            buttonOK = new Button();
            groupBoxHWInfo = new GroupBox();
            buttonHWDiagnostics = new Button();
            labelSN2 = new Label();
            labelSN = new Label();
            labelStatus = new Label();
            label1 = new Label();
            labelCopyright = new Label();
            pictureBoxIcon = new PictureBox();
            groupBoxDBInfo = new GroupBox();
            labelDBVersionInfo = new Label();
            label2 = new Label();
            ((ISupportInitialize)pictureBoxLogo).BeginInit();
            groupBoxHWInfo.SuspendLayout();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            groupBoxDBInfo.SuspendLayout();
            SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.BackColor = Color.White;
            pictureBoxLogo.Dock = DockStyle.Top;
            pictureBoxLogo.Image = Resources.Roboocyte2_Logo1;
            pictureBoxLogo.Location = new Point(0, 0);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(354, 61);
            pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxLogo.TabIndex = 0;
            pictureBoxLogo.TabStop = false;
            // 
            // labelSWVersion1
            // 
            labelSWVersion1.AutoSize = true;
            labelSWVersion1.Location = new Point(68, 81);
            labelSWVersion1.Name = "labelSWVersion1";
            labelSWVersion1.Size = new Size(45, 13);
            labelSWVersion1.TabIndex = 1;
            labelSWVersion1.Text = "Version:";
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = DialogResult.Ignore;
            buttonOK.Location = new Point(140, 361);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // groupBoxHWInfo
            // 
            groupBoxHWInfo.Controls.Add(buttonHWDiagnostics);
            groupBoxHWInfo.Controls.Add(labelSN2);
            groupBoxHWInfo.Controls.Add(labelSN);
            groupBoxHWInfo.Controls.Add(labelStatus);
            groupBoxHWInfo.Controls.Add(label1);
            groupBoxHWInfo.Location = new Point(12, 201);
            groupBoxHWInfo.Name = "groupBoxHWInfo";
            groupBoxHWInfo.Size = new Size(331, 150);
            groupBoxHWInfo.TabIndex = 4;
            groupBoxHWInfo.TabStop = false;
            groupBoxHWInfo.Text = "Hardware Info";
            // 
            // buttonHWDiagnostics
            // 
            buttonHWDiagnostics.AutoSize = true;
            buttonHWDiagnostics.Location = new Point(206, 15);
            buttonHWDiagnostics.Name = "buttonHWDiagnostics";
            buttonHWDiagnostics.Size = new Size(115, 23);
            buttonHWDiagnostics.TabIndex = 12;
            buttonHWDiagnostics.Text = "Get Diagnostic Info";
            buttonHWDiagnostics.UseVisualStyleBackColor = true;
            buttonHWDiagnostics.Click += buttonHWDiagnostics_Click;
            // 
            // labelSN2
            // 
            labelSN2.AutoSize = true;
            labelSN2.Location = new Point(115, 42);
            labelSN2.Name = "labelSN2";
            labelSN2.Size = new Size(27, 13);
            labelSN2.TabIndex = 11;
            labelSN2.Text = "N/A";
            // 
            // labelSN
            // 
            labelSN.AutoSize = true;
            labelSN.Location = new Point(18, 42);
            labelSN.Name = "labelSN";
            labelSN.Size = new Size(76, 13);
            labelSN.TabIndex = 10;
            labelSN.Text = "Serial Number:";
            // 
            // labelStatus
            // 
            labelStatus.AutoSize = true;
            labelStatus.Location = new Point(115, 21);
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new Size(35, 13);
            labelStatus.TabIndex = 2;
            labelStatus.Text = "label2";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 20);
            label1.Name = "label1";
            label1.Size = new Size(40, 13);
            label1.TabIndex = 0;
            label1.Text = "Status:";
            // 
            // labelCopyright
            // 
            labelCopyright.AutoSize = true;
            labelCopyright.Location = new Point(68, 99);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Size = new Size(50, 13);
            labelCopyright.TabIndex = 5;
            labelCopyright.Text = "copyright";
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Image = Resources.Roboocyte2_Icon_32x32;
            pictureBoxIcon.InitialImage = null;
            pictureBoxIcon.Location = new Point(12, 81);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new Size(36, 42);
            pictureBoxIcon.TabIndex = 6;
            pictureBoxIcon.TabStop = false;
            // 
            // groupBoxDBInfo
            // 
            groupBoxDBInfo.Controls.Add(labelDBVersionInfo);
            groupBoxDBInfo.Controls.Add(label2);
            groupBoxDBInfo.Location = new Point(12, 134);
            groupBoxDBInfo.Name = "groupBoxDBInfo";
            groupBoxDBInfo.Size = new Size(331, 58);
            groupBoxDBInfo.TabIndex = 7;
            groupBoxDBInfo.TabStop = false;
            groupBoxDBInfo.Text = "Database Info";
            // 
            // labelDBVersionInfo
            // 
            labelDBVersionInfo.AutoSize = true;
            labelDBVersionInfo.Location = new Point(115, 26);
            labelDBVersionInfo.Name = "labelDBVersionInfo";
            labelDBVersionInfo.Size = new Size(36, 13);
            labelDBVersionInfo.TabIndex = 2;
            labelDBVersionInfo.Text = "no set";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 26);
            label2.Name = "label2";
            label2.Size = new Size(63, 13);
            label2.TabIndex = 1;
            label2.Text = "DB Version:";
            // 
            // DlgAbout
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonOK;
            ClientSize = new Size(354, 396);
            Controls.Add(groupBoxDBInfo);
            Controls.Add(pictureBoxIcon);
            Controls.Add(labelCopyright);
            Controls.Add(groupBoxHWInfo);
            Controls.Add(buttonOK);
            Controls.Add(labelSWVersion1);
            Controls.Add(pictureBoxLogo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgAbout";
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            Load += DlgAbout_Load;
            ((ISupportInitialize)pictureBoxLogo).EndInit();
            groupBoxHWInfo.ResumeLayout(false);
            groupBoxHWInfo.PerformLayout();
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            groupBoxDBInfo.ResumeLayout(false);
            groupBoxDBInfo.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private RoboCtl.ControlR2 roboControl;

        #region Constructor

        /// <summary>
        ///   Initializes a new instance of this class.
        /// </summary>
        /// <param name="roboControl">handle to the instrument.</param>
        /// <param name="dBVersion">Version string of the database.</param>
        public DlgAbout(RoboCtl.ControlR2 roboControl, string dBVersion) {
            // InitializeComponent must run first so the labels exist. The handle is stored
            // afterwards, which is still before Load fires, because Load is raised only when the
            // form is first shown.
            InitializeComponent();

            this.roboControl = roboControl;

            // Replaces the designer placeholder with whatever version string the caller supplied.
            labelDBVersionInfo.Text = dBVersion;
        }

        #endregion

        #region System info

        /// <summary>
        /// Falls back to the assembly CodeBase's file name without extension when there is no title
        /// attribute or its title is exactly empty. A title made only of spaces is returned
        /// unchanged.
        /// </summary>
        public string AssemblyTitle {
            get {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if(attributes.Length > 0) {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if(titleAttribute.Title != "") {
                        return titleAttribute.Title;
                    }
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }


        /// <summary>
        /// Formats all four version parts, major.minor.build.revision, separated by dots.
        /// </summary>
        public string AssemblyVersion {
            get {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// This getter and the next three read only the first matching attribute and return an
        /// empty string when none is present, so a missing attribute never yields null here.
        /// </summary>
        public string AssemblyDescription {
            get {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if(attributes.Length == 0) {
                    return "";
                }
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct {
            get {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if(attributes.Length == 0) {
                    return "";
                }
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright {
            get {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if(attributes.Length == 0) {
                    return "";
                }
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany {
            get {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if(attributes.Length == 0) {
                    return "";
                }
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        private void DlgAbout_Load(object sender, EventArgs e) {
            // Set the title of the form.
            Text = "About " + AssemblyProduct;
            labelSWVersion1.Text = AssemblyProduct + " Version " + AssemblyVersion;
            labelCopyright.Text = AssemblyCopyright + " " + AssemblyCompany;

            // Initialize hardware version info labels
            if(roboControl.IsDeviceConnected()) {
                labelStatus.Text = "connected";
                labelSN2.Text = roboControl.GetSerialNumber();

                var hwVersions = roboControl.GetVersions();

                // Build hwVersion infos dynamically
                const int LABELMARGIN = 8;
                // Rows start below the serial number label. labelSN sits at top 42 with height 13,
                // so its Bottom is 55 and the first row goes at 55 + 8 = 63.
                int nextTop = labelSN.Bottom;
                foreach(var version in hwVersions) {
                    // Description label
                    var label = new Label();
                    label.AutoSize = true;
                    // Both labels of a row share this Top. The value label takes labelSN2's Left,
                    // so the values form a second column under the serial number.
                    label.Top = nextTop + LABELMARGIN;
                    label.Left = labelSN.Left;
                    label.Size = labelSN.Size;
                    label.Text = version.Destination + ":";
                    label.Name = version.Destination;
                    groupBoxHWInfo.Controls.Add(label);
                    // Version number label
                    var label2 = new Label();
                    label2.Top = nextTop + LABELMARGIN;
                    label2.Left = labelSN2.Left;
                    label2.Text = version.Version;
                    groupBoxHWInfo.Controls.Add(label2);
                    // Row spacing follows only the description label's height. With 13-pixel
                    // labels, the second row lands at 63 + 13 + 8 = 84.
                    nextTop = label.Bottom;
                }

                // Resize groupBox and form
                groupBoxHWInfo.Height = nextTop + 12;
                // nextTop is in group-box coordinates, so the box ends 12 pixels below the last
                // row. With no versions it is 55 + 12 = 67 tall, its Bottom is 201 + 67 = 268, and
                // the OK button moves to 278.
                buttonOK.Top = groupBoxHWInfo.Bottom + 10;
                // Form Height includes the non-client area, so the caption height and one frame
                // border height are added to the button's bottom plus an 8-pixel margin.
                Height = buttonOK.Bottom + 8 + SystemInformation.CaptionHeight + SystemInformation.FixedFrameBorderSize.Height;
                // Diagnostics are enabled only in the connected branch, so the click handler runs
                // only after a successful connection check at load time.
                buttonHWDiagnostics.Enabled = true;
            } else {
                labelStatus.Text = "not connected";
                buttonHWDiagnostics.Enabled = false;
            }
        }

        /// <summary>
        /// All twelve status flags are queried up front, before any text is built. The amplifier
        /// serial number and the four settings are queried later, while the report is assembled.
        /// Any exception from these calls propagates to the caller.
        /// </summary>
        private string MakeAmpDiagnostics() {
            bool SED24STS = roboControl.GetSupplyVoltages();
            bool SED24RCRD = roboControl.GetCurrentSourceRelais();
            bool SED24STBE = roboControl.GetBitStream();
            bool SED24ECOE = roboControl.GetAmplifierAutoCrossTalkCompensation();
            bool SED24CABLED = roboControl.GetCapacitanceGenerator();
            bool SED24CABHIE = roboControl.GetCapacitanceGeneratorVoltage();
            bool SED24ROCALED = roboControl.GetResistanceGeneratorCurrent();
            bool SED24ROVOLTLED = roboControl.GetResistanceGeneratorVoltage();
            bool SED24BLDR = roboControl.GetBlueLED();
            bool SED24BD100 = roboControl.GetBlueLEDToggleSlow();
            bool SED24REDR = roboControl.GetRedLED();
            bool SED24RE100 = roboControl.GetRedLEDToggleSlow();            
            String text="Serial number: " + roboControl.GetAmplifierSerialNumber().ToString(); 
            text += "\r\n";
            text += "\r\n";
            text += "Status Bits" ;
            text += "\r\n";
            text += "-----------";
            text += "\r\n";
            // Each flag prints as 1 or 0 after its caption and one or more tabs, one line per flag
            // ending in CRLF; for example, a set supply-voltage flag gives "Supply voltage:", two
            // tabs and "1".
            string s = "Supply voltage:\t\t" + (SED24STS ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Current source relais:\t" + (SED24RCRD ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Streaming:\t\t" + (SED24STBE ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Cx compensation:\t" + (SED24ECOE ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Cap. gen. current:\t" + (SED24CABLED ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Cap. gen. voltage:\t" + (SED24CABHIE ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Res. gen. current:\t" + (SED24ROCALED ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Res. gen. voltage:\t" + (SED24ROVOLTLED? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Blue LED:\t" + (SED24BLDR ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Blue LED toggle:\t" + (SED24BD100 ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Red LED:\t\t" + (SED24REDR ? "1" : "0");
            text += s;
            text += "\r\n";
            s = "Re LED toggle:\t" + (SED24RE100 ? "1" : "0");
            text += s;
            text += "\r\n";
            text += "\r\n";
            text += "Amplifier settings" ;
            text += "\r\n";
            text += "------------------";
            text += "\r\n";
            // The setpoints and gains are appended using their default string conversion, whatever
            // type these calls return.
            s = "Voltage setpoint:\t" + roboControl.GetVoltageSetPoint();
            text += s;
            text += "\r\n";
            s = "Current setpoint:\t" + roboControl.GetCurrentSetPoint();
            text += s;
            text += "\r\n";
            s = "Gain P:\t" + roboControl.GetGainP();
            text += s;
            text += "\r\n";
            s = "Gain I:\t" + roboControl.GetGainI();
            text += s;
            text += "\r\n";
            return text;
        }
        private void buttonHWDiagnostics_Click(object sender, EventArgs e) {
            try {
                // The wait cursor is set before the hardware is queried and restored in finally.
                // It resets whether the report is shown, a USB error is reported, or another
                // exception escapes.
                Cursor = Cursors.WaitCursor;
                // HW diagnostics of the amplifier/Ephys
                var text = MakeAmpDiagnostics();
                var dlg = new DlgHWDiagnostics(text);
                dlg.ShowDialog();

            } catch(Branelor.Usb.CUsbExceptionNet ex) {
                GeneralGUITools.DisplayStandardErrorMessage("Cannot connect to the amplifier:\n" + ex.Message);
            } finally {
                Cursor = Cursors.Default;
            }
        }      
    }
}
