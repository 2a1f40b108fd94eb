/*
 * Tests helper libraries on their own: config file locations, checks of file names and folder
 * rights, plate names and IDs, detection of the old plate file format, parsing of the shipped
 * Gilson description and the USB logger. Each instance creates a unique temp folder in its
 * constructor, and xUnit calls Dispose after every test, which deletes it recursively. Shipped
 * finds data files of the Roboocyte2 project by walking up from the output folder, and
 * ScriptRunTests uses it too.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using Roboocyte2Tools.GilsonAutomaticLiquidHandler;
using RoboTools;
using Xunit;

namespace Roboocyte2.Tests
{
	public class ToolsTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits without hyphens, so each test instance gets a folder
		/// no other instance uses.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "ToolsTests_" + Guid.NewGuid().ToString("N"));

		public ToolsTests() { Directory.CreateDirectory(dir); }

		public void Dispose() { Directory.Delete(dir, true); }

		/// <summary>A data file shipped in Roboocyte2, found from the test's output folder.</summary>
		internal static string Shipped(string name)
		{
			string d = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up the parent folders until one holds a Roboocyte2 folder. TrimEnd drops a
			// trailing separator so that GetDirectoryName climbs a level instead of only removing
			// the slash. If no parent matches, the root gives null and Path.Combine throws.
			while (!Directory.Exists(Path.Combine(d, "Roboocyte2")))
				d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
			return Path.Combine(d, "Roboocyte2", name);
		}

		[Fact]
		public void ConfigFileHelperGivesCommonUserAndDocumentsFolders()
		{
			const string product = "R2ToolsTestProduct";
			string iniName = "ToolsTest_" + Guid.NewGuid().ToString("N") + ".ini";
			// The default ini gets a unique name next to the executable, so other tests' files are
			// left alone.
			string defaultIni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, iniName);
			string userDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), product);
			string docDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), product);
			File.WriteAllText(defaultIni, "[General]\nKey=1\n");
			try
			{
				ConfigFileHelper cfh = new ConfigFileHelper(iniName, product);
				Assert.Equal(defaultIni, cfh.GetIniFileName(iniName));
				// With an empty name GetIniFileName yields the folder, and adding the ini name
				// gives the same path.
				Assert.Equal(defaultIni, Path.Combine(cfh.GetIniFileName(string.Empty), iniName));

				// The user copy is made from the default next to the executable, and kept once it exists.
				string userIni = cfh.GetUserAppSettingsIniFileName();
				Assert.Equal(Path.Combine(userDir, iniName), userIni);
				Assert.Equal("[General]\nKey=1\n", File.ReadAllText(userIni));
				File.WriteAllText(userIni, "[General]\nKey=2\n");
				Assert.Equal(userIni, cfh.GetUserIniFileName(iniName));
				Assert.Equal("[General]\nKey=2\n", File.ReadAllText(userIni));
				// Without a default nothing is made.
				Assert.False(File.Exists(cfh.GetUserIniFileName("NoDefault.ini")));

				// GetIniFileBasePath also creates the documents subfolder, as the next assertion
				// shows.
				Assert.Equal(docDir, cfh.GetIniFileBasePath(Environment.SpecialFolder.Personal));
				Assert.True(Directory.Exists(docDir));
			}
			finally
			{
				File.Delete(defaultIni);
				Directory.Delete(userDir, true);
				if (Directory.Exists(docDir))
					Directory.Delete(docDir, true);
			}
		}

		[Fact]
		public void GeneralToolsCheckFileNamesAndFolderAccess()
		{
			// A colon is not allowed in Windows file names and a hyphen is; '/' and '?' are each
			// replaced by '_'.
			Assert.True(GeneralTools.ContainsInvalidFileChars("Plate 1:2"));
			Assert.False(GeneralTools.ContainsInvalidFileChars("Plate 1-2"));
			Assert.Equal("IV_a_b", GeneralTools.ReplaceInvalidFileChars("IV/a?b", '_'));

			FileSystemRights rights = FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.ReadPermissions;
			Assert.True(GeneralTools.AccessPermissionsForDirectoryPathGranted(dir, rights));
			// A missing folder yields false rather than an exception, and the check leaves no
			// files behind.
			Assert.False(GeneralTools.AccessPermissionsForDirectoryPathGranted(Path.Combine(dir, "missing"), rights));
			Assert.Empty(Directory.GetFiles(dir));
		}

		[Fact]
		public void PlateToolsAndCompatibilityServeTheNewAndOpenPlateMenus()
		{
			string plateIni = Path.Combine(dir, "Plate.ini");
			File.WriteAllText(plateIni, "; plate types\n[Nunc Standard 12x8]\nRows=8\n\n[Small 6x4]\nRows=4\n");
			// Section names come back in file order, and the comment line is ignored. A missing
			// file gives an empty list.
			Assert.Equal(new[] { "Nunc Standard 12x8", "Small 6x4" }, PlateTools.GetPlateNames(plateIni));
			Assert.Empty(PlateTools.GetPlateNames(Path.Combine(dir, "none.ini")));

			// Trailing digits are incremented with their width kept (009 becomes 010) or widened
			// when they carry over (99 becomes 100); without digits, 1 is appended.
			Assert.Equal("Plate010", PlateTools.GenerateAutoIncrementedPlateID("Plate009"));
			Assert.Equal("P100", PlateTools.GenerateAutoIncrementedPlateID("P99"));
			Assert.Equal("Oocytes1", PlateTools.GenerateAutoIncrementedPlateID("Oocytes"));
			// The invalid ':' becomes '_' and the extension is appended inside the given folder.
			Assert.Equal(Path.Combine(dir, "A_1.rpf"), PlateTools.GetFilenameInPlatesdirectoryFromPlateID("A:1", dir, "rpf"));

			string v1 = Path.Combine(dir, "v1.rpf"), v2 = Path.Combine(dir, "v2.rpf");
			File.WriteAllText(v1, "<PlateSettings><Roboocyte2Header><ProductVersion>1.2.0</ProductVersion></Roboocyte2Header></PlateSettings>");
			File.WriteAllText(v2, "<PlateSettings><Roboocyte2Header><ProductVersion>2.0.1</ProductVersion></Roboocyte2Header></PlateSettings>");
			// A plate file whose product version is 1.x counts as the first format, and 2.x does
			// not.
			Assert.True(Compatibility.IsFormatV1(v1));
			Assert.False(Compatibility.IsFormatV1(v2));
		}

		[Fact]
		public void GilsonDescriptionOfDefaultTypeIsParsed()
		{
			string cfg = GilsonALH.GetCfgFileName("GX-271", dir);
			// The file name follows the pattern Gilson_<type>.cfg in the given folder.
			Assert.Equal(Path.Combine(dir, "Gilson_GX-271.cfg"), cfg);
			File.Copy(Shipped("Gilson_GX-271.cfg"), cfg);

			GilsonALH gilson = new GilsonALH(cfg);
			Assert.Equal(30, gilson.LiquidHandlerID);
			Assert.Equal(31, gilson.PeristalticPumpID);
			Assert.Equal(4800, gilson.MaxPumpSpeed);
			Assert.Equal(900, gilson.Tray.Width);
			Assert.Equal(1250, gilson.Tray.ZUp);
			Assert.Equal(2, gilson.TPorts.Length);
			Assert.Equal(1500, gilson.TPorts[1].YPos);
			Assert.Equal(450, gilson.RinseStation.DrainYPos);
			Assert.Equal(15, gilson.GetRackDescription("Code 20").Columns);
			Assert.Equal(240, gilson.GetRackDescription("Code 21").ColumnDistance);
			// An unknown rack name yields null.
			Assert.Null(gilson.GetRackDescription("N/A"));
		}

		[Fact]
		public void LoggerWritesOnlyWhenEnabled()
		{
			Logger logger = new Logger();
			logger.Initialize(dir, "UsbLog.log");
			// While the logger is disabled, nothing is written and the file is not even created.
			logger.LogInformation(1000, "not written");
			Assert.False(File.Exists(Path.Combine(dir, "UsbLog.log")));
			logger.Enabled = true;
			logger.LogInformation(1000, "Roboocyte device arrival");
			// Once enabled, each line ends with tab-separated level, code and message.
			Assert.EndsWith("\tInfo\t1000\tRoboocyte device arrival", File.ReadAllLines(Path.Combine(dir, "UsbLog.log"))[0]);
		}
	}
}
