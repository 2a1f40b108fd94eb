/*
 * Holds the application's persistent settings, loaded from an INI source by section and key and
 * written back in groups by several Save methods. The constructor stores the source, creates the
 * script config and calls ReadFromIni, which fills every member and uses a fixed default for each
 * key the source lacks. Callers change the public fields and properties, then call the Save method
 * for the group they touched. Only some Save methods call IniFile.Save, so changes made by the
 * others reach the file only when one of those later runs.
 */
using Nini.Config;
using RoboScript;
using System;

namespace Roboocyte2
{
    /// <summary>
    /// Contains all persistent application settings.
    /// </summary>
    public class ApplicationSettings
    {
        #region public members

        // The following fields should be handled as properties, but are easier to use like fields.
        // There is no way to set some internal code that is executed when the fields are written,
        // so these values will be written by other classes at the appropriate time. When used in Form design,
        // C# naming conventions don't make much sense, so use some other convention.
        public int WindowTop;
        public int WindowLeft;

        /// <summary>
        /// The edit-script window values are read by ReadFromIni but written only by
        /// SaveEditScriptGUIToIni, which does not save the file itself.
        /// </summary>
        public int EditScriptWindowHeight;
        public int EditScriptWindowWidth;
        public int EditScriptWindowTop;
        public int EditScriptWindowLeft;
        public int EditScriptSplitterDistance;

        #endregion

        #region private members

        /// <summary>
        /// Every read and write in this class goes through this source; it is set once in the
        /// constructor and must not be null, since the constructor reads from it at once.
        /// </summary>
        private IniConfigSource IniFile { get; set; }

        #endregion

        public string PathPlateFiles { get; set; }

        public string PathScriptFiles { get; set; }

        public string PathLiquidFiles { get; set; }

        /// <summary>
        /// The subfolder names are static values shared by all instances and are neither read from
        /// nor written to the INI source.
        /// </summary>
        public static readonly string SubfolderNameForScripts = "Scripts";
        public static readonly string SubfolderNameForExampleScripts = "BRANELORExampleScripts";

        public static readonly string SubfolderNameForPlates = "Plates";

        public static readonly string SubfolderNameForLiquids = "Liquids";

        public bool RestoreMainWindow { get; set; }
        public int WindowHeight { get; set; }
        public int WindowWidth { get; set; }

        public int VerticalSplitterDistance { get; set; }
        public int HLeftSplitterDistance { get; set; }
        public int HRightSplitterDistance { get; set; }

        /// <summary>
        /// The tracking flags are kept separately for the recording display and the control
        /// display, and SaveGUIToIni writes all six of them.
        /// </summary>
        public bool RecordingDisplayTrackYMax { get; set; }
        public bool RecordingDisplayTrackYMin { get; set; }
        public bool RecordingDisplayEnableXAxisTracking { get; set; }

        public bool ControlDisplayTrackYMax { get; set; }
        public bool ControlDisplayTrackYMin { get; set; }
        public bool ControlDisplayEnableXAxisTracking { get; set; }

        /// <summary>
        /// Properties with a private setter, like this one, change only through ReadFromIni, so
        /// callers can read but not alter them.
        /// </summary>
        public bool ShowWarningIfLiquidConfigIsMissing { get; private set; }

        public bool UseLiquidHandling { get; set; }
        public string LiquidValveCompoundConfiguration { get; set; }
        /// <summary>
        /// GilsonUsed is written by both SaveLiquidHandlingToIni and SaveOptionsToIni, to the same
        /// LiquidHandling key.
        /// </summary>
        public bool GilsonUsed { get; set; }
        public string GilsonType { get; set; }
        /// <summary>
        /// Stored under the INI key GilsonRackConfiguration, not under a key matching the property
        /// name; reading and saving both use that key.
        /// </summary>
        public string GilsonCompoundConfiguration { get; set; }

        public bool RoboReferenceAtLoadProgram { get; set; }

         /// <summary>
         /// If set to true the Gilson will be moved to the pickup position for syringes and needles after
         /// connection has been established. Default value is true.
         /// </summary>
        public bool ResetGilsonAtConnect { get; set; }

         /// <summary>
         /// If set to true the log messages will be saved to a file.
         /// </summary>
        public bool SaveLogMessages { get; private set; }

        /// <summary>
        /// If set to true log files will be created one time per recording. Otherwise a logging
        /// file per day will be created.
        /// </summary>
        public bool SaveIndividualLogFiles { get; private set; }

        public string DefaultPlateType { get; set; }

        /// <summary>
        /// Read from and saved to the General section although the other plate settings live in the
        /// Plate section; with its private setter, SavePlateToIni writes back the value last read.
        /// </summary>
        public bool AutoIncrementPlateID { get; private set; }
        /// <summary>
        /// Every plate is marked with an ID. The last used ID will be saved using this member.
        /// </summary>
        public string LastUsedPlateID { get; set; }
        /// <summary>
        /// A plate can hold more than one sample, every sample has its own ID, its own number.
        /// </summary>
        public int NumberOfSampleTubes { get; private set; }

        public int ZAxisLiquidPosition { get; set; }

        public int ZAxisOocytePosition { get; set; }

        public bool YAxisUserCanEdit { get; private set; }

        public string DatabaseFile { get; set; }

        /// <summary>
        /// Created in the constructor before ReadFromIni runs, because ReadFromIni writes the wash
        /// pump speeds into it; no Save method here writes those speeds back.
        /// </summary>
        public RoboScriptConfig ScriptConfig { get; set; }
        /// <summary>
        /// Read from the Amplifier key CXOffset with default 9000, and written only by
        /// SaveAmplifierOptionsToIni.
        /// </summary>
        public int CxOffset { get; set; }

        public ApplicationSettings(IniConfigSource iniCfg)
        {
            IniFile = iniCfg;
            // This must come before ReadFromIni, which sets properties on ScriptConfig and would
            // hit a null reference otherwise.
            ScriptConfig = new RoboScriptConfig();
            ReadFromIni();
        }

        /// <summary>
        /// Reloads all settings from the source, overwriting any values changed since the last
        /// read, including ones not yet saved. Each Get call returns its default when the key is
        /// absent: a missing WindowHeight yields 600, a missing NumberOfSampleTubes yields 8. Some
        /// values read here, such as the Config section flags and NumberOfSampleTubes, are never
        /// written by this class.
        /// </summary>
        public void ReadFromIni()
        {
            // Path
            this.PathPlateFiles = IniFile.Configs["Path"].GetString("PathPlateFiles", String.Empty);
            this.PathScriptFiles = IniFile.Configs["Path"].GetString("PathScriptFiles", String.Empty);
            this.PathLiquidFiles = IniFile.Configs["Path"].GetString("PathLiquidFiles", String.Empty);

            // GUI
            this.RestoreMainWindow = IniFile.Configs["GUI"].GetBoolean("RestoreMainWindow", true);
            this.WindowHeight = IniFile.Configs["GUI"].GetInt("WindowHeight", 600);
            this.WindowWidth = IniFile.Configs["GUI"].GetInt("WindowWidth", 900);
            this.WindowTop  = IniFile.Configs["GUI"].GetInt("WindowTop", 0);
            this.WindowLeft = IniFile.Configs["GUI"].GetInt("WindowLeft", 0);

            this.VerticalSplitterDistance = IniFile.Configs["GUI"].GetInt("VerticalSplitterDistance", 435);
            this.HLeftSplitterDistance = IniFile.Configs["GUI"].GetInt("HLeftSplitterDistance", 250);
            this.HRightSplitterDistance = IniFile.Configs["GUI"].GetInt("HRightSplitterDistance", 250);

            this.RecordingDisplayTrackYMax = IniFile.Configs["GUI"].GetBoolean("RecordingDisplayTrackYMax", false);
            this.RecordingDisplayTrackYMin = IniFile.Configs["GUI"].GetBoolean("RecordingDisplayTrackYMin", false);
            this.RecordingDisplayEnableXAxisTracking = IniFile.Configs["GUI"].GetBoolean("RecordingDisplayEnableXAxisTracking", false);

            this.ControlDisplayTrackYMax = IniFile.Configs["GUI"].GetBoolean("ControlDisplayTrackYMax", false);
            this.ControlDisplayTrackYMin = IniFile.Configs["GUI"].GetBoolean("ControlDisplayTrackYMin", false);
            this.ControlDisplayEnableXAxisTracking = IniFile.Configs["GUI"].GetBoolean("ControlDisplayEnableXAxisTracking", false);

            this.EditScriptWindowHeight = IniFile.Configs["GUI"].GetInt("EditScriptWindowHeight", 600);
            this.EditScriptWindowWidth = IniFile.Configs["GUI"].GetInt("EditScriptWindowWidth", 900);
            this.EditScriptWindowTop = IniFile.Configs["GUI"].GetInt("EditScriptWindowTop", 0);
            this.EditScriptWindowLeft = IniFile.Configs["GUI"].GetInt("EditScriptWindowLeft", 0);
            this.EditScriptSplitterDistance = IniFile.Configs["GUI"].GetInt("EditScriptSplitterDistance", 435);

            this.ShowWarningIfLiquidConfigIsMissing = IniFile.Configs["GUI"].GetBoolean("ShowWarningIfLiquidConfigIsMissing", true);

            // LiquidHandling
            this.UseLiquidHandling = IniFile.Configs["LiquidHandling"].GetBoolean("UseLiquidHandling", true);
            this.LiquidValveCompoundConfiguration = IniFile.Configs["LiquidHandling"].GetString("LiquidValveCompoundConfiguration", String.Empty);
            this.GilsonUsed = IniFile.Configs["LiquidHandling"].GetBoolean("GilsonUsed", false);
            this.GilsonType = IniFile.Configs["LiquidHandling"].GetString("GilsonType", "GX-271");
            this.GilsonCompoundConfiguration = IniFile.Configs["LiquidHandling"].GetString("GilsonRackConfiguration", String.Empty);

            // Config
            this.SaveLogMessages = IniFile.Configs["Config"].GetBoolean("SaveLogMessages", true);
            this.SaveIndividualLogFiles = IniFile.Configs["Config"].GetBoolean("SaveIndividualLogFiles", true);
            this.ResetGilsonAtConnect = IniFile.Configs["Config"].GetBoolean("ResetGilsonAtConnect", true);
            this.RoboReferenceAtLoadProgram = IniFile.Configs["Config"].GetBoolean("RoboReferenceAtLoadProgram", false);
            this.YAxisUserCanEdit = IniFile.Configs["Config"].GetBoolean("YAxisUserCanEdit", false);

            // Options
            this.ZAxisLiquidPosition = IniFile.Configs["Options"].GetInt("ZAxisLiquidPosition", 2000);
            this.ZAxisOocytePosition = IniFile.Configs["Options"].GetInt("ZAxisOocytePosition", 800);

            // Plate
            this.DefaultPlateType = IniFile.Configs["Plate"].GetString("DefaultPlateType", String.Empty);
            this.LastUsedPlateID = IniFile.Configs["Plate"].GetString("LastUsedPlateID", String.Empty);
            this.AutoIncrementPlateID = IniFile.Configs["General"].GetBoolean("AutoIncrementPlateID", false);
            this.NumberOfSampleTubes = IniFile.Configs["Plate"].GetInt("NumberOfSampleTubes", 8);

            // Database
            this.DatabaseFile = IniFile.Configs["Database"].GetString("DatabaseFile", String.Empty);

            // Amplifier
            this.CxOffset = IniFile.Configs["Amplifier"].GetInt("CXOffset", 9000);

            // Script
            this.ScriptConfig.WashPumpSpeedRoboflow = IniFile.Configs["Script"].GetInt("WashPumpSpeedRoboflow", 3000);
            this.ScriptConfig.WashPumpSpeedGilson   = IniFile.Configs["Script"].GetInt("WashPumpSpeedGilson", 400);
        }

        /// <summary>
        /// Writes the three paths and the database file, then calls IniFile.Save, which also writes
        /// out any values set earlier by the Save methods that do not save.
        /// </summary>
        public void SavePathToIni()
        {
            IniFile.Configs["Path"].Set("PathPlateFiles", this.PathPlateFiles);
            IniFile.Configs["Path"].Set("PathScriptFiles", this.PathScriptFiles);
            IniFile.Configs["Path"].Set("PathLiquidFiles", this.PathLiquidFiles);

            IniFile.Configs["Database"].Set("DatabaseFile", this.DatabaseFile);

            IniFile.Save();
        }

        /// <summary>
        /// Writes window geometry, splitter distances and the tracking flags for both displays,
        /// then saves the source; the edit-script window values are not part of this group.
        /// </summary>
        public void SaveGUIToIni()
        {
            IniFile.Configs["GUI"].Set("RestoreMainWindow", this.RestoreMainWindow);
            IniFile.Configs["GUI"].Set("WindowHeight", this.WindowHeight);
            IniFile.Configs["GUI"].Set("WindowWidth", this.WindowWidth);
            IniFile.Configs["GUI"].Set("WindowTop", this.WindowTop);
            IniFile.Configs["GUI"].Set("WindowLeft", this.WindowLeft);

            IniFile.Configs["GUI"].Set("VerticalSplitterDistance", this.VerticalSplitterDistance);
            IniFile.Configs["GUI"].Set("HLeftSplitterDistance", this.HLeftSplitterDistance);
            IniFile.Configs["GUI"].Set("HRightSplitterDistance", this.HRightSplitterDistance);

            IniFile.Configs["GUI"].Set("RecordingDisplayTrackYMax", this.RecordingDisplayTrackYMax);
            IniFile.Configs["GUI"].Set("RecordingDisplayTrackYMin", this.RecordingDisplayTrackYMin);
            IniFile.Configs["GUI"].Set("RecordingDisplayEnableXAxisTracking", this.RecordingDisplayEnableXAxisTracking);

            IniFile.Configs["GUI"].Set("ControlDisplayTrackYMax", this.ControlDisplayTrackYMax);
            IniFile.Configs["GUI"].Set("ControlDisplayTrackYMin", this.ControlDisplayTrackYMin);
            IniFile.Configs["GUI"].Set("ControlDisplayEnableXAxisTracking", this.ControlDisplayEnableXAxisTracking);

            IniFile.Save();
        }

        /// <summary>
        /// Only sets the values in the in-memory source without calling IniFile.Save, so they reach
        /// disk when a saving method such as SaveGUIToIni runs later.
        /// </summary>
        public void SaveEditScriptGUIToIni()
        {
            IniFile.Configs["GUI"].Set("EditScriptWindowHeight", this.EditScriptWindowHeight);
            IniFile.Configs["GUI"].Set("EditScriptWindowWidth", this.EditScriptWindowWidth);
            IniFile.Configs["GUI"].Set("EditScriptWindowTop", this.EditScriptWindowTop);
            IniFile.Configs["GUI"].Set("EditScriptWindowLeft", this.EditScriptWindowLeft);

            IniFile.Configs["GUI"].Set("EditScriptSplitterDistance", this.EditScriptSplitterDistance);
        }

        /// <summary>
        /// Like SaveEditScriptGUIToIni, this sets keys but does not save; GilsonUsed still reaches
        /// disk through SaveOptionsToIni, which writes it again before saving.
        /// </summary>
        public void SaveLiquidHandlingToIni()
        {
            IniFile.Configs["LiquidHandling"].Set("UseLiquidHandling", this.UseLiquidHandling);
            IniFile.Configs["LiquidHandling"].Set("LiquidValveCompoundConfiguration", this.LiquidValveCompoundConfiguration);
            IniFile.Configs["LiquidHandling"].Set("GilsonUsed", this.GilsonUsed);
            IniFile.Configs["LiquidHandling"].Set("GilsonType", this.GilsonType);
            IniFile.Configs["LiquidHandling"].Set("GilsonRackConfiguration", this.GilsonCompoundConfiguration);
        }

        public void SaveOptionsToIni()
        {
            IniFile.Configs["Options"].Set("ZAxisLiquidPosition", this.ZAxisLiquidPosition);
            IniFile.Configs["Options"].Set("ZAxisOocytePosition", this.ZAxisOocytePosition);

            // Writing GilsonUsed here means that saving the options group persists it even when
            // SaveLiquidHandlingToIni was not followed by a save.
            IniFile.Configs["LiquidHandling"].Set("GilsonUsed", this.GilsonUsed);
            
            IniFile.Save();
        }

        public void SavePlateToIni()
        {
            IniFile.Configs["Plate"].Set("DefaultPlateType", this.DefaultPlateType);
            // A null LastUsedPlateID is skipped, which leaves the previously stored key unchanged
            // instead of writing null into the source.
            if (this.LastUsedPlateID != null)
            {
                IniFile.Configs["Plate"].Set("LastUsedPlateID", this.LastUsedPlateID);
            }
            // Rewrites the value ReadFromIni loaded, since the private setter keeps callers from
            // changing it.
            IniFile.Configs["General"].Set("AutoIncrementPlateID", this.AutoIncrementPlateID);

            IniFile.Save();
        }

        /// <summary>
        /// Sets CXOffset in memory only; it is persisted by the next call to a method that runs
        /// IniFile.Save.
        /// </summary>
        public void SaveAmplifierOptionsToIni()
        {
            IniFile.Configs["Amplifier"].Set("CXOffset", this.CxOffset);
        }
    }
}
