using Nini.Config;

namespace RoboCtl
{
    /// <summary>
    /// Info of roboocyte modul version stored in eeprom of each modul
    /// </summary>
    public class HWVersionInfo
    {
        /// <summary>
        /// Fields are filled by other code; nothing here validates them.
        /// </summary>
        public string Destination;
        public string Version;
        public int Major;
        public int Minor;
    }
}
