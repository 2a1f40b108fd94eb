/*
 * Reads debug options from an INI file at construction: the automatically loaded script and
 * whether to use a dummy plate.
 */
using System.Text;
using Nini.Config;

namespace Roboocyte2
{
    class ApplicationSettingsDebug
    {
        private IniConfigSource IniFile { get; set; }

        public string AutoLoadedScriptFilename;
        public bool UseDummyPlate;

        public ApplicationSettingsDebug(string filePath)
        {
            IniFile = new IniConfigSource(filePath);
            ReadFromIni();
        }

        public void ReadFromIni()
        {
            // Both come from the General section, and missing keys fall back to an empty name and
            // false.
            AutoLoadedScriptFilename = IniFile.Configs["General"].GetString("AutoLoadedScriptFilename", "");
            UseDummyPlate = IniFile.Configs["General"].GetBoolean("UseDummyPlate", false);
        }
    }
}
