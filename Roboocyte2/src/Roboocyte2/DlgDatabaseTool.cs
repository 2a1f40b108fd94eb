/*
 * Points the program at a database file: a new file is copied from the template beside the
 * executable, or an existing file is taken as it is, and either way the path is set as
 * DatabaseFile in the [Database] section of the user ini and the dialog closes with OK. This
 * dialog calls no save on the ini and does not reopen the database; the caller checks
 * DatabaseChanged after OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Nini.Config;
using Robo2DB;
using RoboGUI;

namespace Roboocyte2
{
    /// <summary>
    /// Switches the program to another database file, or to a new one made from the template next to the
    /// executable, by writing [Database] DatabaseFile of the user ini; shows the plates of the current one.
    /// </summary>
    public class DlgDatabaseTool : Form
    {
        /// <summary>
        /// Its [Database] section must already exist, because UseDatabase sets the key on it
        /// without checking.
        /// </summary>
        private readonly IniConfigSource userIni;
        /// <summary>
        /// The file in use when the dialog opened; UseDatabase compares the chosen path against it.
        /// </summary>
        private readonly string dbFile;
        /// <summary>
        /// A file name resolved against the application's base directory, not the current
        /// directory.
        /// </summary>
        private readonly string dbTemplate;
        public TextBox textBoxDatabase = new TextBox();
        public Button buttonNew = new Button { Text = "Create new database from template", AutoSize = true };
        public Button buttonSwitch = new Button { Text = "Switch to this database", AutoSize = true };
        public Button buttonShowPlates = new Button { Text = "Plates in current database", AutoSize = true };

        /// <summary>
        /// True when the dialog has set another database file.
        /// </summary>
        public bool DatabaseChanged { get; private set; }

        public DlgDatabaseTool(IniConfigSource userIni, string dbFile, string dbTemplate, Roboocyte2DataSet dataSet)
        {
            this.userIni = userIni;
            this.dbFile = dbFile;
            this.dbTemplate = dbTemplate;
            Text = "Database Tool";
            textBoxDatabase.Text = dbFile;
            buttonNew.Click += OnButtonNewClick;
            buttonSwitch.Click += OnButtonSwitchClick;
            // The plates come from the data set already loaded, not from the file typed in the
            // box.
            buttonShowPlates.Click += (sender, e) => new DlgDBPlates(dataSet, dbFile).ShowDialog();
            DialogLayout.Build(this, new Button { Text = "Close", DialogResult = DialogResult.Cancel }, null,
                "Database file:", textBoxDatabase, "", buttonNew, "", buttonSwitch, "", buttonShowPlates);
        }

        /// <summary>
        /// Refuses an existing target so nothing is overwritten; a missing template or target
        /// folder makes File.Copy throw, and nothing here catches it.
        /// </summary>
        private void OnButtonNewClick(object sender, EventArgs e)
        {
            string file = textBoxDatabase.Text;
            if (File.Exists(file))
            {
                GeneralGUITools.DisplayStandardErrorMessage("The database file exists already: " + file);
                return;
            }
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbTemplate), file);
            UseDatabase(file);
        }

        /// <summary>
        /// Takes only a file that already exists; nothing is copied.
        /// </summary>
        private void OnButtonSwitchClick(object sender, EventArgs e)
        {
            string file = textBoxDatabase.Text;
            if (!File.Exists(file))
            {
                GeneralGUITools.DisplayStandardErrorMessage("Database file not found: " + file);
                return;
            }
            UseDatabase(file);
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog. The comparison is by exact string, so the
        /// same file written another way counts as changed, while reselecting the same path gives
        /// false.
        /// </summary>
        private void UseDatabase(string file)
        {
            userIni.Configs["Database"].Set("DatabaseFile", file);
            DatabaseChanged = file != dbFile;
            DialogResult = DialogResult.OK;
        }
    }
}
