using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
		/// <summary>The user's Roboocyte2 folder (database, and at the first start the plate, script and liquid folders).</summary>
		internal static readonly string user = Path.Combine(home, "Roboocyte2");
		/// <summary>The user's script folder that the first start sets up.</summary>
		internal static readonly string scripts = Path.Combine(user, "Scripts");
		/// <summary>The user's settings file.</summary>
		internal static readonly string UserIniFile = Path.Combine(home, ".config", "Roboocyte2", "Roboocyte2.ini");

		/// <summary>A new plate's dialog: plate "P1" accepted.</summary>
		internal static readonly Action<Form> NewPlate = plate => { ((RoboGUI.DlgPlateInfo)plate).textBoxPlateID.Text = "P1"; Ui.Find<Button>(plate, "btnOK").PerformClick(); };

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
			Directory.CreateDirectory(user);
			File.Copy(ToolsTests.Shipped("Roboocyte2.accdb"), Path.Combine(user, "Roboocyte2.accdb"));
		}

		/// <summary>
		/// Runs the main window; each step gets the next window that comes on top (the first start asks for the folders).
		/// Returns the texts of the message boxes.
		/// </summary>
		public static List<string> RunRoboocyte2(params Action<Form>[] steps)
		{
			return Ui.Run(() => Application.Run(new MainForm(new string[0])), steps);
		}

		/// <summary>RunRoboocyte2 for a first start: the folder dialog's defaults are taken before the steps.</summary>
		internal static List<string> RunFirstStart(params Action<Form>[] steps)
		{
			return RunRoboocyte2(new Action<Form>[] { dirs => ((DlgSetDirectories)dirs).buttonOK.PerformClick() }.Concat(steps).ToArray());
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
			Assert.True(Directory.Exists(scripts));
			Assert.Contains("PathPlateFiles = " + Path.Combine(user, "Plates"), File.ReadAllText(UserIniFile));

			// A window stored beyond the right edge of the only screen comes back at its left edge.
			File.WriteAllText(UserIniFile, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(UserIniFile), "(?m)^WindowLeft = .*$", "WindowLeft = 5000"));
			int left = -1;
			RunRoboocyte2(main => { Assert.IsType<MainForm>(main); left = main.Left; main.Close(); });
			Assert.Equal(0, left);
		}
	}
}
