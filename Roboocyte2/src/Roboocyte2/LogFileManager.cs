/*
 * Appends run logs to a text file and writes each script's text only once per file. WriteLog asks
 * CheckScriptPresent whether a header line for the script's name and last-write time is already
 * there. If it is not, WriteLog writes a delimited script block first. It then appends a delimited
 * message log block on every call.
 */
using System;
using System.Linq;
using System.IO;

namespace Roboocyte2
{
    public class LogFileManager
    {
        private const string EOL = "\r\n";

        public LogFileManager()
        {
            
        }

        public bool CheckScriptPresent(string logFileName, string scriptName, DateTime scriptDate)
        {
            // This builds the same line WriteHeaderMessage writes: prefix, name, " -- ", then the
            // time as yyyy-MM-ddTHH:mm:ss. Only whole-line exact matches count, so a script saved
            // again with a new timestamp is written out again.
            string scriptWithDate = RoboScript.RoboLogger.SysPrefix + scriptName 
                + " -- " + scriptDate.ToString("s");
            
            return File.ReadLines(logFileName).Contains(scriptWithDate);
        }

        public void WriteLog(string logFileName, string logText, string scriptText, FileInfo fInfo)
        {
            bool scriptContained = false;
            // With no log file yet, the script counts as absent, and the append-mode StreamWriter
            // below creates the file.
            if (File.Exists(logFileName))
            {
                scriptContained = CheckScriptPresent(
                    logFileName, Path.GetFileName(fInfo.FullName), fInfo.LastWriteTime);
            }

            using (TextWriter logWriter = new StreamWriter(logFileName, true))
            {
                if (!scriptContained)
                {
                    logWriter.Write(">----- Script start -----<" + EOL);

                    string scriptNameAndDate = fInfo.Name + " -- " + fInfo.LastWriteTime.ToString("s");
                    WriteHeaderMessage(logWriter, scriptNameAndDate);

                    logWriter.Write(scriptText);
                    logWriter.Write(">----- Script end -----<" + EOL);
                }

                WriteMessageLogHeader(logWriter);

                logWriter.Write(logText);

                logWriter.Write(">----- MessageLog end -----<" + EOL);
            }            
        }

        public void WriteMessageLogHeader(TextWriter logWriter)
        {
            logWriter.Write(">----- MessageLog start -----<" + EOL);
        }

        private void WriteHeaderMessage(TextWriter logWriter, string msg)
        {
            logWriter.Write(RoboScript.RoboLogger.SysPrefix + msg + EOL);
        }

    }
}
