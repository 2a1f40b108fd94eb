using System;
using System.IO;

namespace RoboTools
{
	/// <summary>
	/// Appends timestamped lines to a log file while Enabled.
	/// </summary>
	public class Logger
	{
		private string logFile;

		public bool Enabled { get; set; }

		/// <summary>Sets the log file to directory\fileName.</summary>
		public void Initialize(string directory, string fileName)
		{
			logFile = Path.Combine(directory, fileName);
		}

		public void LogInformation(int id, string message)
		{
			if (Enabled)
				File.AppendAllText(logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\tInfo\t{1}\t{2}{3}", DateTime.Now, id, message, Environment.NewLine));
		}
	}
}
