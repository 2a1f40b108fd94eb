using System;
using Jint;

namespace ScriptEngine
{
	/// <summary>
	/// Base class for branelorScript.
	/// </summary>
	public abstract class BranelorScript
	{
		/// <summary>
		/// Event handler type for script finished.
		/// </summary>
		public delegate void ScriptFinishedEventHandler(ScriptFinishedEventArgs e);

		/// <summary>
		/// Event handler type for debug step event.
		/// </summary>
		public delegate void DebugStepEventHandler(BranelorScriptDebugInfoEventArgs info);

		/// <summary>
		/// Reason for script stop.
		/// </summary>
		public enum EnScriptStopReason
		{
			/// <summary>
			/// Values are explicit, so they keep their meaning if they are stored or compared as
			/// integers.
			/// </summary>
			ScriptFinished = 0,
			ScriptCanceled = 1,
			USBError = 2,
			AmpError = 3,
			ApplicationClosed = 4,
			DBError = 5,
			Error = 6,
			None = 7
		};

		/// <summary>
		/// Enum for script handling.
		/// </summary>
		public enum ScriptFinishedState
		{
			/// <summary>
			/// Script finished without any errors.
			/// </summary>
			sftNoError,

			/// <summary>
			/// Syntax error in script.
			/// </summary>
			sftSyntaxError,

			/// <summary>
			/// Script has a runtime error.
			/// </summary>
			sftScriptError,

			/// <summary>
			/// Communication to the USB board has failed.
			/// </summary>
			sftUsbError,

			/// <summary>
			/// The execution of the script was broken.
			/// </summary>
			sftBreak,
		}

		// EventArg class for ScriptFinishedEventHandler
		public class ScriptFinishedEventArgs : EventArgs
		{
			/// <summary>
			/// Carries a message string and a state. The JavaScript engine passes "OK" with
			/// sftNoError, or "Error: " plus the exception message with sftScriptError.
			/// </summary>
			public ScriptFinishedEventArgs(string m, ScriptFinishedState state)
			{
				Msg = m;
				State = state;
			}

			public string Msg
			{
				get;
				set;
			}
			public ScriptFinishedState State
			{
				get;
				set;
			}
		}

		// Flag, which is set if execution should be aborted
		protected volatile bool abort;

		// Declaration of the evetn EvtScriptFinished
		public event ScriptFinishedEventHandler EvtScriptFinished;

		// Declaration of the evetn EvtDebugStep
		public event DebugStepEventHandler EvtDebugStep;

		/// <summary>
		/// Holds the file extension of the current script type.
		/// </summary>
		public string ScriptFileExtension { get; protected set; }

		/// <summary>
		/// Set a variable in the script's runtime environment.
		/// </summary>
		/// <param name="name">Name of the variable</param>
		/// <param name="value">Value of type object</param>
		public abstract void SetVariable(string name, object value);

		/// <summary>
		/// Make an object or function available to the script.
		/// </summary>
		/// <param name="name">Name of the object or function</param>
		/// <param name="function">The object or function</param>
		public abstract void SetFunction(string name, Delegate function);

		/// <summary>
		/// Load the script into the runtime environment.
		/// </summary>
		/// <param name="source">Full script's source code</param>
		public abstract void LoadScript(string source);

		/// <summary>
		/// Check the script for syntax errors.
		/// </summary>
		/// <param name="errors">Description of the syntax error</param>
		/// <returns>True if script is OK, otherwisw false</returns>
		public abstract bool SyntaxOK(out string errors);

		/// <summary>
		/// Run script, which has been loaded in this class.
		/// </summary>
		public abstract void RunScript();

		/// <summary>
		/// Raises the ScriptFinished event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnScriptFinished(ScriptFinishedEventArgs e)
		{
			// Events are only raised when a handler is attached; with no subscribers the step and
			// finish notifications are dropped.
			if (EvtScriptFinished != null)
				EvtScriptFinished(e);
		}

		/// <summary>
		/// Raises the DebugStep event.
		/// </summary>
		/// <param name="info">Debug info (current line number...).</param>
		protected virtual void OnDebugStep(BranelorScriptDebugInfoEventArgs info)
		{
			// Checked before the handler runs, so an abort takes effect on the next executed
			// statement. The exception ends the run from inside the engine's step callback.
			if (this.abort)
				throw new Exception("abort script");

			if (EvtDebugStep != null)
				EvtDebugStep(info);
		}

		/// <summary>
		/// Abort script execution
		/// </summary>
		public void AbortScript()
		{
			// Only sets the flag. A running script stops at its next debug step, and a script
			// blocked inside a host call keeps running until that call returns.
			this.abort = true;
		}
	}


	/// <summary>
	/// Class branelorPyScript. This type of script is not yet implemented.
	/// </summary>
	public class BranelorPyScript : BranelorScript
	{
		/// <summary>
		/// Constructor of branelorPyScript.
		/// </summary>
		public BranelorPyScript()
		{
			this.ScriptFileExtension = "py";
		}

		#region Implementation of abstract  BranelorScript class members

		/// <summary>
		/// Set a variable in the script's runtime environment.
		/// </summary>
		/// <param name="name">Name of the variable</param>
		/// <param name="value">Value of type object</param>
		public override void SetVariable(string name, object value)
		{
		}

		/// <summary>
		/// Make an object or function available to the script.
		/// </summary>
		/// <param name="name">Name of the object or function</param>
		/// <param name="function">The object or function</param>
		public override void SetFunction(string name, Delegate function)
		{
		}

		/// <summary>
		/// Load the script into the runtime environment.
		/// </summary>
		/// <param name="source">Full script's source code</param>
		public override void LoadScript(string source)
		{
		}

		/// <summary>
		/// Check the script for syntax errors.
		/// </summary>
		/// <param name="errors">Description of the syntax error</param>
		/// <returns>True if script is OK, otherwise false</returns>
		public override bool SyntaxOK(out string errors)
		{
			// Always reports a failure, so a caller that checks syntax first never runs a Python
			// script.
			errors = "no IronPython";
			return false;
		}

		/// <summary>
		/// Run script, which has been loaded in this class.
		/// </summary>
		public override void RunScript()
		{
			// Clears the abort flag the same way the JavaScript engine does, even though nothing
			// is executed.
			this.abort = false;
		}

		#endregion
	}
}
