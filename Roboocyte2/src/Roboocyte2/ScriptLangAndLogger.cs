/*
 * Declares the choice of script language, the logging contract of source, message and severity,
 * and the log source categories.
 */
using Nini.Config;
using Robo2DataDisplay;
using RoboScript;
using RoboTools;
using System.Timers;

namespace Roboocyte2
{
    public enum EnScriptLang { JavaScript, IPython };

    public interface ILogger
    {
        void LogMsg(enLogSource logSource, string msg, RoboCtl.EnSeverity severity);
    }

    public enum enLogSource { Unknown, Script, Form, RuntimeCheck };
}
