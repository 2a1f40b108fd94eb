using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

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

		private static void Invoke(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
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
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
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
