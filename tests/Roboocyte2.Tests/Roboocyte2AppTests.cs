using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Roboocyte2.Tests
{
	/// <summary>
	/// Runs Roboocyte2's main window as the program starts it, for a user whose home and settings folders are new.
	/// </summary>
	public class Roboocyte2AppTests
	{
		/// <summary>The home folder of the test run (test.runsettings).</summary>
		internal static readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

		/// <summary>
		/// A new user: empty home and settings folders. The program copies its database from next to its executable,
		/// which in a test run is the test host: the user's copy is placed here instead.
		/// </summary>
		public Roboocyte2AppTests()
		{
			NewUser();
		}

		internal static void NewUser()
		{
			if (Directory.Exists(home))
				Directory.Delete(home, true);
			Directory.CreateDirectory(Path.Combine(home, "Roboocyte2"));
			File.Copy(ToolsTests.Shipped("Roboocyte2.accdb"), Path.Combine(home, "Roboocyte2", "Roboocyte2.accdb"));
		}

		/// <summary>
		/// Runs the main window; each step gets the next window that comes on top (the first start asks for the folders).
		/// Returns the texts of the message boxes.
		/// </summary>
		public static List<string> RunRoboocyte2(params Action<Form>[] steps)
		{
			return Ui.Run(() => Application.Run(new MainForm(new string[0])), steps);
		}

		[Fact]
		public void FirstStartSetsUpUserFoldersAndConnectsSecondStartReusesThem()
		{
			string shown = null;
			List<string> messages = RunRoboocyte2(
				dirs => { Assert.IsType<DlgSetDirectories>(dirs); ((DlgSetDirectories)dirs).buttonOK.PerformClick(); },
				main =>
				{
					shown = Ui.Find<Label>(main, "labelSerialNumber").Text + "|" + Ui.Find<Label>(main, "labelConnection").Text
						+ "|" + Ui.Find<Label>(main, "labelAirPressure").Text;
					main.Close();
				});
			// The example scripts lie next to the program, not next to the test host.
			Assert.Equal(new[] { "Could not find example script files" }, messages);
			Assert.Equal("Ser No.: SIM0001|Connected|Air pressure: 3000 hPa", shown);
			string user = Path.Combine(home, "Roboocyte2");
			Assert.True(Directory.Exists(Path.Combine(user, "Scripts")));
			Assert.Contains("PathPlateFiles = " + Path.Combine(user, "Plates"), File.ReadAllText(Path.Combine(home, ".config", "Roboocyte2", "Roboocyte2.ini")));

			RunRoboocyte2(main => { Assert.IsType<MainForm>(main); main.Close(); });
		}
	}
}
