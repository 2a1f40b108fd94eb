using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZedGraph;

namespace Roboocyte2.Tests
{
	/// <summary>
	/// Drives WinForms controls under Xvfb as a user would: clicks, and modal dialogs and message boxes answered.
	/// </summary>
	public static class Ui
	{
		/// <summary>Raises the control's mouse click, as a left click on it does.</summary>
		public static void MouseClick(Control control)
		{
			Invoke(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
		}

		/// <summary>Raises the control's click.</summary>
		public static void Click(Control control)
		{
			Invoke(control, "OnClick", EventArgs.Empty);
		}

		/// <summary>Presses and releases the left mouse button on the control (a jog button).</summary>
		public static void Press(Control control)
		{
			MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
			Invoke(control, "OnMouseDown", left);
			Invoke(control, "OnMouseUp", left);
		}

		/// <summary>Presses the left mouse button on the plot at fromMs, moves it to toMs and releases it there.</summary>
		public static void Drag(ZedGraphControl zg, double fromMs, double toMs)
		{
			foreach (var step in new[] { Tuple.Create("OnMouseDown", fromMs), Tuple.Create("OnMouseMove", toMs), Tuple.Create("OnMouseUp", toMs) })
				Invoke(zg, step.Item1, new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(zg.GraphPane.GeneralTransform(step.Item2, 0, CoordType.AxisXYScale).X), 150, 0));
		}

		/// <summary>Clicks the main window's menu or toolbar item that MainForm keeps in the field name.</summary>
		public static void Menu(Form main, string name)
		{
			Field<ToolStripItem>(typeof(MainForm), main, name).PerformClick();
		}

		/// <summary>The value of o's field name, declared by type (a base class of o's type for its private fields).</summary>
		public static T Field<T>(Type type, object o, string name)
		{
			return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>The controls of type T at any depth under parent, parents before their children.</summary>
		public static List<T> All<T>(Control parent) where T : Control
		{
			List<T> found = new List<T>();
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					found.Add((T)c);
				found.AddRange(All<T>(c));
			}
			return found;
		}

		/// <summary>The graph pane of a plot panel.</summary>
		public static GraphPane Pane(Control panel)
		{
			return panel.Controls.OfType<ZedGraphControl>().Single().GraphPane;
		}

		/// <summary>Pumps messages until done, for at most the given time (ms).</summary>
		public static void Pump(int ms, Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < ms && !done())
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		private static void Invoke(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Runs a program's main loop (main). Each step runs on the window on top once that is another window
		/// than the previous step's. Message boxes are closed; their texts are returned.
		/// </summary>
		public static List<string> Run(Action main, params Action<Form>[] steps)
		{
			List<string> messages = new List<string>();
			Queue<Action<Form>> pending = new Queue<Action<Form>>(steps);
			Form last = null;
			HashSet<Form> busy = new HashSet<Form>();
			Exception error = null;
			Stopwatch watch = Stopwatch.StartNew();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
				Form top = open.LastOrDefault();
				if (watch.Elapsed > TimeSpan.FromSeconds(60))
					open.ForEach(f => f.Close());
				else if (top != null && top.GetType().Name.Contains("MessageBox"))
				{
					messages.Add(Field<string>(top.GetType(), top, "msgbox_text"));
					top.Close();
				}
				// A window whose step still waits in a dialog it opened gets its next step after that one returns.
				else if (top != null && top != last && !busy.Contains(top) && pending.Count > 0)
				{
					last = top;
					busy.Add(top);
					Action<Form> step = pending.Dequeue();
					top.BeginInvoke(new Action(() =>
					{
						try { step(top); }
						catch (Exception x) { error = x; pending.Clear(); top.Close(); }
						finally { busy.Remove(top); }
					}));
				}
			};
			timer.Start();
			main();
			timer.Stop();
			timer.Dispose();
			if (error != null)
				throw new Exception("step failed", error);
			return messages;
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Shows the dialog modally; the steps run one after another while it is open, each in the dialog's
		/// message loop. Message boxes that open meanwhile are closed; their count is returned.
		/// </summary>
		public static int ShowDialog(Form dialog, params Action[] steps)
		{
			int messageBoxes = 0;
			Queue<Action> pending = new Queue<Action>(steps);
			bool running = false;
			Stopwatch watch = Stopwatch.StartNew();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				if (watch.Elapsed > TimeSpan.FromSeconds(60))
				{
					Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
					return;
				}
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
				if (box != null)
				{
					messageBoxes++;
					box.Close();
				}
				else if (!running && pending.Count > 0 && dialog.Visible)
				{
					// Run the step after this tick, so that a message box it opens is seen by the next ticks.
					Action step = pending.Dequeue();
					running = true;
					dialog.BeginInvoke(new Action(() => { step(); running = false; }));
				}
			};
			timer.Start();
			dialog.ShowDialog();
			timer.Stop();
			timer.Dispose();
			return messageBoxes;
		}
	}
}
