using System;
using System.Linq;
using Jint;
using Jint.Debugger;

namespace ScriptEngine
{
	/// <summary>
	/// Derived class for JavaScript.
	/// Class BranelorJsScript implements the JavaScript based script engine.
	/// </summary>
	public class BranelorJsScript : BranelorScript
	{
		/// <summary>
		/// The Jint script engine.
		/// </summary>
		private JintEngine jint;

		/// <summary>
		/// The entire script text
		/// </summary>
		private string scriptSource;

		/// <summary>
		/// Constructor of branelorJavaScript.
		/// </summary>
		public BranelorJsScript() :
			base()
		{
			this.jint = new JintEngine();
			this.ScriptFileExtension = "js";
			// Debug mode is needed for the Step event that drives line reporting and abort checks.
			// Turning it off also disables aborting.
			this.jint.DisableSecurity();
			this.jint.SetDebugMode(true);
			this.jint.Step += new EventHandler<DebugInformation>(Jint_Step);
		}

		#region Implementation of abstract  BranelorScript class members

		/// <summary>
		/// Set a variable in the script's runtime environment.
		/// </summary>
		/// <param name="name">Name of the variable</param>
		/// <param name="value">Value of type object</param>
		public override void SetVariable(string name, object value)
		{
			jint.SetParameter(name, value);
		}

		/// <summary>
		/// Make an object or function available to the script.
		/// </summary>
		/// <param name="name">Name of the object or function</param>
		/// <param name="function">The object or function</param>
		public override void SetFunction(string name, Delegate function)
		{
			jint.SetFunction(name, function);
		}

		/// <summary>
		/// Load the script into the runtime environment.
		/// </summary>
		/// <param name="source">Full script's source code</param>
		public override void LoadScript(string source)
		{
			this.scriptSource = source;
		}

		/// <summary>
		/// Check the script for syntax errors.
		/// </summary>
		/// <param name="errors">Description of the syntax error</param>
		/// <returns>True if script is OK, otherwisw false</returns>
		public override bool SyntaxOK(out string errors)
		{
			// The result is true only when HasErrors returns true and leaves errors null. Every
			// other outcome returns false.
			if (JintEngine.HasErrors(scriptSource, out errors))
			{
				if (errors == null)
					return true;
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Run script, which has been loaded in this class.
		/// </summary>
		public override void RunScript()
		{
			// Cleared here because AbortScript may have set it during an earlier run on this same
			// instance.
			abort = false; // may have been set from external

			try
			{
				// Only a JintException is caught. Other exceptions, such as the one OnDebugStep
				// throws on abort, leave RunScript without raising EvtScriptFinished.
				jint.Run(scriptSource);
				this.OnScriptFinished(new BranelorScript.ScriptFinishedEventArgs("OK", BranelorScript.ScriptFinishedState.sftNoError));
			}
			catch (JintException e)
			{
				this.OnScriptFinished(new BranelorScript.ScriptFinishedEventArgs("Error: " + e.Message, BranelorScript.ScriptFinishedState.sftScriptError));
			}
		}

		/// <summary>
		/// Runs on the script's thread before each statement. Reports the statement's start line
		/// and column, and any exception thrown here stops the run.
		/// </summary>
		void Jint_Step(object sender, DebugInformation e)
		{
			int l, c, end;
			l = e.CurrentStatement.Source.Start.Line;
			end = e.CurrentStatement.Source.Stop.Line;
			c = e.CurrentStatement.Source.Start.Char;
			this.OnDebugStep(new BranelorScriptDebugInfoEventArgs(l, c));
		}
		#endregion
	}
}
