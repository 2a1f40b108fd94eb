using System;
using System.Threading.Tasks;

namespace ScriptEngine
{
	/// <summary>
	/// Class ScriptRunner for executing scripts.
	/// Class ScriptRunner executes scripts and calls methods to run the script.
	/// </summary>
	public class ScriptRunner
	{
		// Script engine instance
		private BranelorScript branelorSEngine;

		// Task executing the script
		Task scriptTask;

		// Event raised when the script has been stopped
		public event ScriptFinishedEventHandler EvtScriptFinished;

		// declarations
		public delegate void ScriptFinishedEventHandler(object sender, ScriptFinishedEventArgs e);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="engine">Script engine instance</param>
		public ScriptRunner(BranelorScript engine)
		{
			this.branelorSEngine = engine;
		}

		/// <summary>
		/// Execute a script in a seperate thread.
		/// </summary>
		public void RunScript()
		{
			// The task handle is kept only so Break can tell that a run was started. It is never
			// awaited here.
			scriptTask = Task.Factory.StartNew(() => this.DoRunScript());
		}

		/// <summary>
		/// Break the currently running script.
		/// </summary>
		/// <param name="reason">Reason for stopping the script</param>
		/// <param name="message">Message</param>
		public void Break(BranelorScript.EnScriptStopReason reason, string message)
		{
			// Does nothing before the first RunScript. Afterwards it sets the abort flag and
			// raises the event straight away, even if the task has already finished.
			if (scriptTask != null)
			{
				branelorSEngine.AbortScript();
				if (EvtScriptFinished != null)
					EvtScriptFinished(this, new ScriptFinishedEventArgs(reason, "Thread aborted: " + message));
			}
		}

		/// <summary>
		/// Run the loaded script on the script engine.
		/// </summary>
		private void DoRunScript()
		{
			// Runs on a thread-pool thread, so engine events fire off the caller's thread.
			branelorSEngine.RunScript();
		}


		// EventArg class for ScriptFinishedEventHandler
		public class ScriptFinishedEventArgs : EventArgs
		{
			public ScriptFinishedEventArgs(BranelorScript.EnScriptStopReason reason, string msg)
			{
				this.Msg = msg;
				this.Reason = reason;
			}

			public string Msg { get; private set; }
			public BranelorScript.EnScriptStopReason Reason { get; private set; }
		}

	}
}
