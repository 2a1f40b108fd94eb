/*
 * Reads the liquid-handling settings for the liquid setup tool from the Roboocyte2 user ini file:
 * the database file, whether a Gilson handler is used with its device description, and the liquid
 * file directory. Properties are set as the reading goes, and it stops with an error message at
 * the first missing file or directory.
 */
using System.Text;
using System.IO;
using RoboTools;
using Nini.Config;

namespace Roboocyte2.LiquidSetup
{
    public class ApplicationSettings
    {
        private static readonly string Robo2ProductName = "Roboocyte2";
        private static readonly string Robo2ConfigFileName = "Roboocyte2.cfg";
        private static readonly string appSettingsFileNameRobo2 = "Roboocyte2.ini";
        private const string defaultDatabase = "Roboocyte2Liquids.accdb";
        public bool GilsonUsed { get; private set; }
        public string GilsonType { get; private set; }
        public string PathLiquidFiles { get; set; }
        public string LiquidDatabaseFile { get; set; }
        public Roboocyte2Tools.GilsonAutomaticLiquidHandler.GilsonALH GilsonDeviceDescription { get; private set; }

        /// <summary>
        /// Returns true only when the ini file, the Gilson configuration file (if Gilson is used)
        /// and the liquid file directory all exist; on false, errorMsg names the first missing
        /// item, and properties set before it keep their new values.
        /// </summary>
        public bool ReadLiquidHandlingInfoFromRobo2(out string errorMsg)
        {

            errorMsg = "No error";
            ConfigFileHelper cfhR2 = new ConfigFileHelper(appSettingsFileNameRobo2, Robo2ProductName);
            cfhR2.GetIniFileName(Robo2ConfigFileName);
            string iniR2 = cfhR2.GetUserIniFileName(appSettingsFileNameRobo2);
            if (!File.Exists(iniR2))
            {
                errorMsg = "Could not find " + Robo2ProductName + " ini file";
                return false;
            }

            IConfigSource appConfigR2 = new IniConfigSource(iniR2);
            // Set before any later check, so it is filled even when the method then returns false.
            LiquidDatabaseFile = GetDBFileName(cfhR2);

            GilsonUsed = appConfigR2.Configs["LiquidHandling"].GetBoolean("GilsonUsed", false);
            if (GilsonUsed)
            {
                // A missing key falls back to "GX-271"; this type and the path from
                // GetIniFileName("") pick the Gilson configuration file.
                GilsonType = appConfigR2.Configs["LiquidHandling"].GetString("GilsonType", "GX-271");
                string appPath = cfhR2.GetIniFileName("");
                string gilsonFilename = Roboocyte2Tools.GilsonAutomaticLiquidHandler.GilsonALH.GetCfgFileName(GilsonType, appPath);
                if (!File.Exists(gilsonFilename))
                {
                    errorMsg = "Could not find Gilson configuration file: " + gilsonFilename;
                    return false;
                }
                GilsonDeviceDescription = new Roboocyte2Tools.GilsonAutomaticLiquidHandler.GilsonALH(gilsonFilename);
            }
            else
            {
                // GilsonDeviceDescription is not cleared here and keeps any earlier value.
                GilsonType = string.Empty;
            }

            // A missing key gives "", which Directory.Exists reports as false, so the method
            // fails.
            PathLiquidFiles = appConfigR2.Configs["Path"].GetString("PathLiquidFiles", "");
            if (!Directory.Exists(PathLiquidFiles))
            {
                errorMsg = "Path to liquid file does not exist: " + PathLiquidFiles;
                return false;
            }
            return true;
        }

        private string GetDBFileName(ConfigFileHelper cfhR2)
        {
            return cfhR2.GetIniFileName(defaultDatabase);
        }
    }
}
