// Stand-in for the old Jint scripting API (JintEngine, JintException, Jint.Debugger.DebugInformation),
// which is not served any more. It hands the work on to the served Jint 2.10.4 engine (Jint.Engine).
using System;
using System.Collections.Generic;
using System.Reflection;
using Jint.Runtime.Debugger;

namespace Jint
{
	/// <summary>
	/// Runs a JavaScript with the parameters and functions set before, firing Step before each statement.
	/// </summary>
	public class JintEngine
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private bool allowClr;
		private bool debugMode;
		private Engine running;

		/// <summary>
		/// Fires before each statement while debug mode is on; an exception thrown by a handler ends Run.
		/// </summary>
		public event EventHandler<Debugger.DebugInformation> Step;

		/// <summary>
		/// Lets scripts reach CLR types through reflection.
		/// </summary>
		public void DisableSecurity()
		{
			allowClr = true;
		}

		public void SetDebugMode(bool debugMode)
		{
			this.debugMode = debugMode;
		}

		/// <summary>
		/// Exposes an object, number or string as a global of the script; during a run also to the running script.
		/// </summary>
		public JintEngine SetParameter(string name, object value)
		{
			values[name] = value;
			running?.SetValue(name, value);
			return this;
		}

		public JintEngine SetFunction(string name, Delegate function)
		{
			values[name] = function;
			return this;
		}

		/// <summary>
		/// Parses the script. Returns true and leaves errors null when it compiles; otherwise returns false
		/// and gives the parser's message.
		/// </summary>
		public static bool HasErrors(string script, out string errors)
		{
			errors = null;
			try
			{
				new Parser.JavaScriptParser().Parse(script ?? string.Empty);
				return true;
			}
			catch (Exception e)
			{
				errors = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Runs the script synchronously and returns its completion value. Every error, of the script or
		/// of a host call or step handler, reaches the caller as a JintException.
		/// </summary>
		public object Run(string script)
		{
			Engine engine = new Engine(options =>
			{
				options.DebugMode(debugMode);
				if (allowClr)
					options.AllowClr();
			});
			foreach (KeyValuePair<string, object> value in values)
			{
				if (value.Value is Delegate)
					engine.SetValue(value.Key, (Delegate)value.Value);
				else
					engine.SetValue(value.Key, value.Value);
			}
			engine.Step += OnStep;
			running = engine;
			try
			{
				engine.Execute(script);
				return engine.GetCompletionValue().ToObject();
			}
			catch (Exception e)
			{
				while ((e is TargetInvocationException) && e.InnerException != null)
					e = e.InnerException;
				throw new JintException(e.Message, e);
			}
		}

		private StepMode OnStep(object sender, DebugInformation e)
		{
			EventHandler<Debugger.DebugInformation> step = Step;
			if (step != null && e.CurrentStatement != null)
			{
				Parser.Location location = e.CurrentStatement.Location;
				step(this, new Debugger.DebugInformation(new Debugger.Statement(new Debugger.SourceCodeDescriptor(
					new Debugger.Location(location.Start.Line, location.Start.Column + 1),
					new Debugger.Location(location.End.Line, location.End.Column + 1)))));
			}
			return StepMode.Into;
		}
	}

	/// <summary>
	/// Error of a script run or of a call made by the script.
	/// </summary>
	public class JintException : Exception
	{
		public JintException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}

namespace Jint.Debugger
{
	/// <summary>
	/// The statement about to run.
	/// </summary>
	public class DebugInformation : EventArgs
	{
		public DebugInformation(Statement currentStatement)
		{
			CurrentStatement = currentStatement;
		}

		public Statement CurrentStatement { get; private set; }
	}

	public class Statement
	{
		public Statement(SourceCodeDescriptor source)
		{
			Source = source;
		}

		public SourceCodeDescriptor Source { get; private set; }
	}

	/// <summary>
	/// Start and end of a statement in the script text.
	/// </summary>
	public class SourceCodeDescriptor
	{
		public SourceCodeDescriptor(Location start, Location stop)
		{
			Start = start;
			Stop = stop;
		}

		public Location Start { get; private set; }
		public Location Stop { get; private set; }
	}

	/// <summary>
	/// 1-based line and column.
	/// </summary>
	public class Location
	{
		public Location(int line, int character)
		{
			Line = line;
			Char = character;
		}

		public int Line { get; private set; }
		public int Char { get; private set; }
	}
}
