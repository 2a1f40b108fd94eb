/*
 * Holds two wash pump speed settings as public read-write properties, with a public parameterless
 * constructor.
 */
using System.Xml.Serialization;

namespace RoboScript
{
    public class RoboScriptConfig
    {
        public int WashPumpSpeedRoboflow { get; set; }
        public int WashPumpSpeedGilson { get; set; }

        public RoboScriptConfig()
        {
        }
    }
}
