/*
 * Edits the plate, script and liquid folders of the application settings, where Defaults fills in
 * subfolders of a personal base path. OK copies the three texts into the settings and, when the
 * dialog is opened at startup, also creates the folders. DialogLayout, shared by the program's
 * plain dialogs, builds a two column table of label and control rows above a right-aligned button
 * row and gives the form its fixed dialog look and size.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Roboocyte2
{
    /// <summary>
    /// Edits the folders of plates, scripts and liquid configurations in the application settings.
    /// At startup the folders are created on OK, since the program needs them right away.
    /// </summary>
    public class DlgSetDirectories : Form
    {
        private readonly ApplicationSettings appSettings;
        private readonly string personalBasePath;
        /// <summary>
        /// Only when true are the folders created; otherwise the paths are stored even if they do
        /// not exist.
        /// </summary>
        private readonly bool atStartup;
        public TextBox textBoxPlates = new TextBox();
        public TextBox textBoxScripts = new TextBox();
        public TextBox textBoxLiquids = new TextBox();
        public Button buttonDefaults = new Button { Text = "Defaults" };
        public Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public DlgSetDirectories(ApplicationSettings appSettings, string personalBasePath, bool atStartup)
        {
            this.appSettings = appSettings;
            this.personalBasePath = personalBasePath;
            this.atStartup = atStartup;
            Text = "Set Directories";
            textBoxPlates.Text = appSettings.PathPlateFiles;
            textBoxScripts.Text = appSettings.PathScriptFiles;
            textBoxLiquids.Text = appSettings.PathLiquidFiles;
            buttonDefaults.Click += OnButtonDefaultsClick;
            buttonOK.Click += OnButtonOKClick;
            DialogLayout.Build(this, buttonOK, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel },
                "Plate files:", textBoxPlates, "Script files:", textBoxScripts, "Liquid configurations:", textBoxLiquids, "", buttonDefaults);
        }

        /// <summary>
        /// Only fills the boxes; the settings change on OK.
        /// </summary>
        private void OnButtonDefaultsClick(object sender, EventArgs e)
        {
            textBoxPlates.Text = Path.Combine(personalBasePath, ApplicationSettings.SubfolderNameForPlates);
            textBoxScripts.Text = Path.Combine(personalBasePath, ApplicationSettings.SubfolderNameForScripts);
            textBoxLiquids.Text = Path.Combine(personalBasePath, ApplicationSettings.SubfolderNameForLiquids);
        }

        private void OnButtonOKClick(object sender, EventArgs e)
        {
            appSettings.PathPlateFiles = textBoxPlates.Text;
            appSettings.PathScriptFiles = textBoxScripts.Text;
            appSettings.PathLiquidFiles = textBoxLiquids.Text;
            // CreateDirectory also makes missing parent folders and does nothing for an existing
            // one; a failure throws out of this click handler, since nothing here catches it.
            if (atStartup)
            {
                Directory.CreateDirectory(textBoxPlates.Text);
                Directory.CreateDirectory(textBoxScripts.Text);
                Directory.CreateDirectory(textBoxLiquids.Text);
            }
        }
    }

    /// <summary>
    /// Lays out the plain dialogs of the program: a column of labelled rows above the dialog buttons.
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// rows: pairs of a label text and a control.
        /// </summary>
        public static void Build(Form form, Button accept, Button cancel, params object[] rows)
        {
            // rows alternate label text and control, so their count must be even, each label a
            // string (empty gives a blank label) and each control a Control.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < rows.Length; i += 2)
            {
                table.Controls.Add(new Label { Text = (string)rows[i], AutoSize = true, Anchor = AnchorStyles.Left });
                Control control = (Control)rows[i + 1];
                // Buttons and check boxes keep their own size at the left; any other control fills
                // its cell.
                if (control is ButtonBase)
                    control.Anchor = AnchorStyles.Left;
                else
                    control.Dock = DockStyle.Fill;
                table.Controls.Add(control);
            }
            // With right to left flow the first control added sits rightmost: Cancel at the right
            // edge, the accept button to its left, or only the accept button when cancel is null.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            if (cancel != null)
                buttons.Controls.Add(cancel);
            buttons.Controls.Add(accept);
            form.Controls.Add(table);
            form.Controls.Add(buttons);
            form.AcceptButton = accept;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            // A fixed starting size; callers may set their own size afterwards.
            form.Width = 520;
            // 90 plus 30 for each row: the 8 items of DlgSetDirectories give 4 rows, so 90 + 120 =
            // 210.
            form.Height = 90 + 30 * rows.Length / 2;
        }
    }
}
