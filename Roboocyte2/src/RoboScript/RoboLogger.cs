/*
 * Wraps an injected ILogger: LogLine passes text through unchanged, system messages get one fixed
 * prefix, and script command results get a plus or minus prefix.
 */
using Roboocyte2;
using RoboScript;
using RoboCtl;

namespace RoboScript
{
    public class RoboLogger
    {
        /// <summary>
        /// LogFileManager writes script header lines with this prefix and searches log files for
        /// them, so changing it breaks duplicate detection in existing logs.
        /// </summary>
        public const string SysPrefix = "==> ";
        public const string ScriptPrefixP = "+=> ";
        public const string ScriptPrefixN = "-=> ";

        ILogger Logger;
        
        public RoboLogger(ILogger logger)
        {
            Logger = logger;
        }

        public void LogLine(enLogSource logSource, string msg, EnSeverity severity = EnSeverity.Info)
        {
            Logger.LogMsg(logSource, msg, severity);
        }
        public void LogSystemMsg(enLogSource logSource, string msg)
        {
            Logger.LogMsg(logSource, SysPrefix + msg, EnSeverity.Info);
        }
        public void LogScriptCommandMsg(string msg, bool positiv)
        {
            string prefix = (positiv == true ? ScriptPrefixP : ScriptPrefixN);
            Logger.LogMsg(enLogSource.Script, prefix + msg, EnSeverity.Info);
        }
    }
}
