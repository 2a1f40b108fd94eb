using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace RoboCtl
{
	/// <summary>
	/// This is the main exception class for robocyte. 
	/// every part of robocyte should throw this exception.
	/// Exceptions of all other sources should be packed into this one.
	/// Use correct severity value when throwing an exception
	/// </summary>
    public class RuntimeException : Exception
    {
        /// <summary>
        /// This is a public field, so a catcher may lower or raise the severity before rethrowing.
        /// </summary>
        public EnSeverity severity;

        public RuntimeException(string msg) : base(msg)
        {
			// An exception made without an explicit severity is always reported as an error.
			severity = EnSeverity.Error; // default severity
        }

		public RuntimeException(string msg, EnSeverity Severity) : base(msg)
		{
			severity = Severity;
		}
    }


}
