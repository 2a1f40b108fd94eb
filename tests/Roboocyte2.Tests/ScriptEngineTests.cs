/*
 * Tests the JavaScript engine wrapper BranelorJsScript together with ScriptRunner, without the
 * application window. Each test loads source text into an engine and starts it through a new
 * ScriptRunner. It then waits on a ManualResetEvent that EvtScriptFinished sets, because the
 * script runs on its own and its result arrives only through that event. Host objects and
 * delegates registered with SetVariable and SetFunction must be in place before the run. The tests
 * cover normal completion, errors from scripts or host methods, syntax checking and cancelling an
 * endless loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ScriptEngine;
using Xunit;

namespace Roboocyte2.Tests
{
	public class ScriptEngineTests
	{
		/// <summary>
		/// Host object the script sees as Robo2; Calls records every argument passed to Twice, so
		/// the test can check the script called it once with 21.
		/// </summary>
		public class Host
		{
			public List<int> Calls = new List<int>();
			public int Twice(int x) { Calls.Add(x); return 2 * x; }
			public void Fail() { throw new InvalidOperationException("host failed"); }
		}

		/// <summary>
		/// Subscribes before LoadScript and RunScript so no event is missed, then waits up to 20 s
		/// and fails the test if the engine never finishes. Each call adds new handlers, so
		/// handlers pile up on an engine that is run more than once.
		/// </summary>
		private static BranelorScript.ScriptFinishedEventArgs Run(BranelorJsScript engine, string source, List<int> lines = null)
		{
			BranelorScript.ScriptFinishedEventArgs finished = null;
			ManualResetEvent done = new ManualResetEvent(false);
			// finished is assigned before Set, so it is filled in once WaitOne returns.
			engine.EvtScriptFinished += e => { finished = e; done.Set(); };
			if (lines != null)
				engine.EvtDebugStep += info => lines.Add(info.Line);
			engine.LoadScript(source);
			new ScriptRunner(engine).RunScript();
			Assert.True(done.WaitOne(20000));
			return finished;
		}

		[Fact]
		public void ScriptCallsHostObjectAndFunctionAndReportsLines()
		{
			BranelorJsScript engine = new BranelorJsScript();
			Host host = new Host();
			double got = 0;
			engine.SetVariable("Robo2", host);
			engine.SetFunction("Report", new Action<double>(v => got = v));
			List<int> lines = new List<int>();

			BranelorScript.ScriptFinishedEventArgs result = Run(engine, "var a = Robo2.Twice(21);\nReport(a + 0.5);", lines);

			Assert.Equal("OK", result.Msg);
			Assert.Equal(BranelorScript.ScriptFinishedState.sftNoError, result.State);
			Assert.Equal(new List<int> { 21 }, host.Calls);
			Assert.Equal(42.5, got);
			Assert.Equal(new List<int> { 1, 2 }, lines);
		}

		[Fact]
		public void RuntimeErrorsOfScriptAndHostFinishWithScriptError()
		{
			BranelorJsScript engine = new BranelorJsScript();
			engine.SetVariable("Robo2", new Host());
			// An exception thrown by a host method ends the script as a script error whose message
			// keeps the exception text.
			BranelorScript.ScriptFinishedEventArgs result = Run(engine, "Robo2.Fail();");
			Assert.Equal(BranelorScript.ScriptFinishedState.sftScriptError, result.State);
			Assert.Contains("host failed", result.Msg);

			// A fresh engine with no host registered; calling an undefined name yields a message
			// that starts with "Error: ".
			result = Run(new BranelorJsScript(), "undefinedFunction();");
			Assert.Equal(BranelorScript.ScriptFinishedState.sftScriptError, result.State);
			Assert.StartsWith("Error: ", result.Msg);
		}

		[Fact]
		public void SyntaxOkAcceptsValidAndRejectsBrokenScript()
		{
			BranelorJsScript engine = new BranelorJsScript();
			string errors;
			engine.LoadScript("var x = 1;\nfor (var i = 0; i < 3; i++) { x += i; }");
			Assert.True(engine.SyntaxOK(out errors));
			// For valid source the errors text is null, not an empty string.
			Assert.Null(errors);

			engine.LoadScript("var x = ;\n");
			Assert.False(engine.SyntaxOK(out errors));
			Assert.False(string.IsNullOrEmpty(errors));
		}

		[Fact]
		public void BreakStopsEndlessScript()
		{
			BranelorJsScript engine = new BranelorJsScript();
			ManualResetEvent stepping = new ManualResetEvent(false);
			ManualResetEvent engineDone = new ManualResetEvent(false);
			engine.EvtDebugStep += info => stepping.Set();
			engine.EvtScriptFinished += e => engineDone.Set();
			ScriptRunner runner = new ScriptRunner(engine);
			ScriptRunner.ScriptFinishedEventArgs broken = null;
			runner.EvtScriptFinished += (s, e) => broken = e;
			engine.LoadScript("while (true) { }");
			runner.RunScript();
			// Waiting for a first debug step makes sure the loop is really running before Break is
			// called.
			Assert.True(stepping.WaitOne(20000));

			// The assertion right after this call relies on the runner's event having fired before
			// Break returns; the engine's own finish event is awaited separately below.
			runner.Break(BranelorScript.EnScriptStopReason.ScriptCanceled, "user");

			Assert.Equal(BranelorScript.EnScriptStopReason.ScriptCanceled, broken.Reason);
			Assert.True(engineDone.WaitOne(20000));
		}
	}
}
