using System;

namespace ScriptEngine
{
	/// <summary>
	/// Class provides the event data for a debug step event.
	/// </summary>
	public class BranelorScriptDebugInfoEventArgs : EventArgs
	{
		/// <summary>
		/// Taken from the start position of the statement about to execute.
		/// </summary>
		public int Line { get; private set; }
		public int Column { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="l">Current line number</param>
		/// <param name="c">Column number in current line</param>
		public BranelorScriptDebugInfoEventArgs(int l, int c)
		{
			this.Line = l;
			this.Column = c;
		}
	}
}
