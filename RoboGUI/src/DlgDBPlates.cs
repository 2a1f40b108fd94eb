/*
 * Shows the plates stored in the dataset and, in selection mode, lets the user pick one whose
 * plate file exists on disk. The constructor chosen sets the mode: the first only displays the
 * list, while the other two take plate directories to scan. On load, rows come from
 * DBQueryHelper.GetPlateInfo with each plate guid kept in the row's Tag. In selection mode each
 * directory is then scanned for plate files; matching rows are coloured and recorded in
 * foundPlateFilesinDBList. The Load button looks up the selected row's guid in that list and
 * returns the file path through SelectedPlate with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

using Robo2DB;
using System.Xml;
using RoboPropDll;
using RoboTools;
using Nini.Config;

namespace RoboGUI
{
    public partial class DlgDBPlates : Form
    {
        /// <summary>
        /// Holds the full path of the chosen plate file, not the plate ID. OnButtonLoadClick resets
        /// it to empty on every click, so it stays empty unless a matching file was found.
        /// </summary>
        public string SelectedPlate { get; private set; }

        private Robo2DB.Roboocyte2DataSet dataSet;

        private readonly string roboinjectPlatesDirectory;
        private readonly string roboocyte2PlatesDirectory;
        private readonly string userDefinedDirectory;

        private bool isDisplayOnly;
        /// <summary>
        /// Each entry is (plate ID, guid, file path). CheckPlatesInDirectory fills it and
        /// OnButtonLoadClick reads it.
        /// </summary>
        private List<Tuple<string, string, string>> foundPlateFilesinDBList;

        /// <summary>
        /// Display-only mode: all directories stay empty, so nothing is scanned, and only the Close
        /// button remains for leaving the dialog.
        /// </summary>
        public DlgDBPlates(Roboocyte2DataSet roboocyte2DataSet, string currentDatabaseNameWithPath)
        {
            roboinjectPlatesDirectory = string.Empty;
            roboocyte2PlatesDirectory = string.Empty;
            userDefinedDirectory = string.Empty;

            dataSet = roboocyte2DataSet;
            InitializeComponent();
            InitializeListView();

            textBoxDatabasePath.Text = currentDatabaseNameWithPath;
            isDisplayOnly = true;

            Text = "Plates in Database";
            groupBoxColorCode.Visible = false;
            buttonLoad.Visible = false;
            buttonCancel.Visible = false;

            foundPlateFilesinDBList = new List<Tuple<string, string, string>>();
        }

        /// <summary>
        /// Selection mode with two directories. The user-defined legend entry is hidden, and the
        /// not-found entry moves into its place.
        /// </summary>
        public DlgDBPlates(Roboocyte2DataSet roboocyte2DataSet, string currentDatabaseNameWithPath,
                           string roboinjectPlatesDirectory, string roboocyte2PlatesDirectory)
        {
            this.roboinjectPlatesDirectory = roboinjectPlatesDirectory;
            this.roboocyte2PlatesDirectory = roboocyte2PlatesDirectory;
            userDefinedDirectory = string.Empty;

            dataSet = roboocyte2DataSet;
            InitializeComponent();
            InitializeListView();
            
            textBoxDatabasePath.Text = currentDatabaseNameWithPath;
            foundPlateFilesinDBList = new List<Tuple<string, string, string>>();

            isDisplayOnly = false;
            groupBoxColorCode.Visible = true;
            buttonClose.Visible = false;
            labelUserDefined.Visible = false;
            labelUserDefinedColor.Visible = false;

            // With the designer values, labelNotFound moves to Left 326, and its colour bar goes
            // to 326 + 155 + 10 = 491.
            labelNotFound.Left = labelUserDefined.Left;
            labelNotFoundColor.Left = labelNotFound.Right + 10;
        }

        /// <summary>
        /// Selection mode with all three directories, so the full colour legend stays visible.
        /// </summary>
        public DlgDBPlates(Roboocyte2DataSet roboocyte2DataSet, string currentDatabaseNameWithPath,
                           string roboinjectPlatesDirectory, string roboocyte2PlatesDirectory,
                           string userDefinedDirectory)
        {
            this.roboinjectPlatesDirectory = roboinjectPlatesDirectory;
            this.roboocyte2PlatesDirectory = roboocyte2PlatesDirectory;
            this.userDefinedDirectory = userDefinedDirectory;

            dataSet = roboocyte2DataSet;
            InitializeComponent();
            InitializeListView();

            textBoxDatabasePath.Text = currentDatabaseNameWithPath;
            foundPlateFilesinDBList = new List<Tuple<string, string, string>>();

            isDisplayOnly = false;
            buttonClose.Visible = false;
        }

        /// <summary>
        /// The column order must match the order of the sub-items added in DlgDBPlates_Load.
        /// </summary>
        private void InitializeListView()
        {
            listViewDBPlates.View = View.Details;
            listViewDBPlates.LabelEdit = false;
            listViewDBPlates.FullRowSelect = true;
            listViewDBPlates.GridLines = true;
            listViewDBPlates.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            listViewDBPlates.Columns.Add("Plate ID", 200, HorizontalAlignment.Left);
            listViewDBPlates.Columns.Add("Plate Date", 140, HorizontalAlignment.Left);
            listViewDBPlates.Columns.Add("Comment", 200, HorizontalAlignment.Left);
            listViewDBPlates.Columns.Add("R2 Version", 80, HorizontalAlignment.Left);
        }

        private void DlgDBPlates_Load(object sender, EventArgs e)
        {
            try
            {
                // Only OleDbException is caught below. Any other failure here or in the directory
                // scan propagates out of the Load event.
                List<DBPlateInfo> dBPlatesList = DBQueryHelper.GetPlateInfo(dataSet);

                listViewDBPlates.BeginUpdate();

                foreach (DBPlateInfo plateInfo in dBPlatesList)
                {
                    ListViewItem listItem = new ListViewItem(plateInfo.PlateID);
                    listItem.SubItems.Add(plateInfo.PlateDate.ToString());
                    listItem.SubItems.Add(plateInfo.Comment);
                    listItem.SubItems.Add(plateInfo.R2Version);

                    // The guid is stored as the row's Tag. CheckPlatesInDirectory and
                    // OnButtonLoadClick both cast it back to string.
                    listItem.Tag = plateInfo.PlateGuid;

                    listViewDBPlates.Items.Add(listItem);
                }

                listViewDBPlates.EndUpdate();

                // Scanning must come after the list is filled, because CheckPlatesInDirectory
                // walks the existing rows to colour them.
                if (!isDisplayOnly)
                {
                    LoadPlatesFromDirectories();
                }

            }

            catch (OleDbException ex)
            {
                GeneralGUITools.DisplayStandardErrorMessage("Could not retrieve database info.\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the text of the first PlateID and the first guid element. If either element is
        /// absent, the indexer yields null and InnerText throws; LoadPlateFiles records that
        /// failure as an error for the file.
        /// </summary>
        private static Tuple<string, string> GetPlateFromFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // Setting XmlResolver to null stops Load from resolving external resources referenced
            // by the file.
            doc.XmlResolver = null;
            doc.Load(filename);
            XmlNodeList nodeList = doc.GetElementsByTagName("PlateID");
            string plateName = nodeList[0].InnerText;
            XmlNodeList nodeListGuid = doc.GetElementsByTagName("guid");
            string plateGuid = nodeListGuid[0].InnerText;

            return Tuple.Create(plateName, plateGuid);
        }

        /// <summary>
        /// Returns (found, errors). Found entries are (plate ID, guid, path) and error entries are
        /// (path, message). A directory that does not exist gives two empty lists.
        /// </summary>
        private static Tuple<List<Tuple<string, string, string>>, List<Tuple<string, string>>> LoadPlateFiles(string plateFilesPath)
        {
            List<Tuple<string, string, string>> platesFoundList = new List<Tuple<string, string, string>>();
            List<Tuple<string, string>> platesErrorList = new List<Tuple<string, string>>();
            var platesReadResult = Tuple.Create(platesFoundList, platesErrorList);

            DirectoryInfo dir = new DirectoryInfo(plateFilesPath);
            if (!dir.Exists) { return platesReadResult; }

            string searchPattern = "*." + PlateSettings.FileExtension;
            FileInfo[] fileInfos = dir.GetFiles(searchPattern);

            Tuple<string, string> nameAndGuid;

            foreach (FileInfo fileInfo in fileInfos)
            {
                // A search pattern can also return files whose extension only begins with the
                // given one. This exact, case-sensitive comparison keeps only the true matches.
                if (fileInfo.Extension == "." + PlateSettings.FileExtension)
                {
                    try
                    {
                        nameAndGuid = GetPlateFromFile(fileInfo.FullName);
                        // An empty plate ID makes the file an error, but an empty guid is
                        // accepted.
                        if (string.IsNullOrEmpty(nameAndGuid.Item1))
                        {
                            platesErrorList.Add(Tuple.Create(fileInfo.FullName, "Plate name is empty or null"));

                        }
                        else
                        {
                            platesFoundList.Add(Tuple.Create(nameAndGuid.Item1, nameAndGuid.Item2, fileInfo.FullName));
                        }
                    }
                    catch (XmlException xmlException)
                    {
                        platesErrorList.Add(Tuple.Create(fileInfo.FullName, xmlException.Message));
                    }
                    catch (Exception exception)
                    {
                        platesErrorList.Add(Tuple.Create(fileInfo.FullName, exception.Message));
                    }        
                }
            }

            return platesReadResult;
        }

        private void LoadPlatesFromDirectories()
        {
            // Clearing first prevents duplicate entries if the scan runs again. Directories are
            // checked in the order red, blue, magenta. A plate found in several of them ends up
            // with the last colour and gets one entry per directory.
            foundPlateFilesinDBList.Clear();
            CheckPlatesInDirectory(roboinjectPlatesDirectory, Color.Red);
            CheckPlatesInDirectory(roboocyte2PlatesDirectory, Color.Blue);
            CheckPlatesInDirectory(userDefinedDirectory, Color.Magenta);
        }

        private void CheckPlatesInDirectory(string platesDir, Color color)
        {
            // An empty directory string is skipped. The constructors use empty strings for
            // directories they do not receive.
            if (!string.IsNullOrEmpty(platesDir))
            {
                Tuple<List<Tuple<string, string, string>>, List<Tuple<string, string>>> loadedPlatesAndErrorPlates = LoadPlateFiles(platesDir);
                Tuple<string, string, string> nameGuidAndPathTuple;

                foreach (ListViewItem item in listViewDBPlates.Items)
                {
                    string plate = item.Text;
                    string dbPlateGuid = (string)item.Tag;
                    // Both plate ID and guid must match. For example, a file with the same ID but
                    // a different guid leaves the row in the default black, which the legend
                    // labels as not found.
                    nameGuidAndPathTuple = loadedPlatesAndErrorPlates.Item1.Find(tuple => tuple.Item1 == plate && tuple.Item2 == dbPlateGuid);
                    if (nameGuidAndPathTuple != null)
                    {
                        item.ForeColor = color;
                        foundPlateFilesinDBList.Add(Tuple.Create(plate, nameGuidAndPathTuple.Item2, nameGuidAndPathTuple.Item3));
                    }
                }
            }
        }

        private void OnButtonLoadClick(object sender, EventArgs e)
        {
            SelectedPlate = string.Empty;

            string plate;
            Tuple<string, string, string> foundPlateTuple;

            if (listViewDBPlates.SelectedItems.Count > 0)
            {
                plate = listViewDBPlates.SelectedItems[0].Text;
                string plateGuid = (string)listViewDBPlates.SelectedItems[0].Tag;
                // Only the guid is compared here. FindLast means a plate found in several
                // directories loads from the last one scanned, the user-defined one first, which
                // matches the colour the row shows.
                foundPlateTuple = foundPlateFilesinDBList.FindLast(tuple => tuple.Item2 == plateGuid);
                
                if (foundPlateTuple != null) 
                {
                    SelectedPlate = foundPlateTuple.Item3;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show("Plate not found: " + plate);
                }
            }
            else if (listViewDBPlates.Items.Count > 0)
            {
                MessageBox.Show("Please select a Plate File to open");
            }
            else
            {
                // With an empty list there is nothing to load, so the dialog ends as cancelled.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Only visible in display-only mode, where no result needs to be set.
        /// </summary>
        private void OnButtonCloseClick(object sender, EventArgs e)
        {
            Close();
        }

    }
}
