/*
 * Checks the plate, robot, recording and amplifier settings classes directly, with no window or
 * device. Each test instance copies the shipped Plate.ini into its own temporary folder, and
 * Dispose deletes that folder with everything written there. NewPlate builds a plate from that
 * file with well 5 selected, well 6 recorded and one recording on well 5. The file tests save such
 * a plate, read it back and compare what each file format keeps.
 */
using System;
using System.IO;
using System.Xml;
using Nini.Config;
using RoboPropDll;
using RoboTools;
using Xunit;

namespace Roboocyte2.Tests
{
	public class PropTests : IDisposable
	{
		private const string PLATE = "Nunc Standard 12x8";
		/// <summary>
		/// A new GUID for each test instance keeps separate tests from sharing a folder or finding
		/// each other's files.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "PropTests_" + Guid.NewGuid().ToString("N"));
		private readonly string ini;

		public PropTests()
		{
			Directory.CreateDirectory(dir);
			// The copy takes the name PlateSettings.PlateFileName, so the path serves both the
			// geometry reads and the load methods that take an ini path.
			ini = Path.Combine(dir, PlateSettings.PlateFileName);
			File.Copy(ToolsTests.Shipped("Plate.ini"), ini);
		}

		public void Dispose() { Directory.Delete(dir, true); }

		/// <summary>A new plate as the program makes it, with one recording.</summary>
		private PlateSettings NewPlate()
		{
			PlateSettings plate = new PlateSettings();
			// The geometry must be read before InitializePropWells, which builds the well list
			// from it. The assert stops the test here if the plate name is missing from the ini.
			Assert.True(plate.Config.ReadFromIni(PLATE, ini));
			plate.PlateInfo.PlateID = "P1";
			plate.PlateInfo.PlateType = PLATE;
			plate.PlateInfo.guid = Guid.NewGuid();
			plate.InitializePropWells(plate.Config);
			plate.InitializeSampleList(8);
			// Well 5 selected and well 6 recorded give the load test one selected well and 95 of
			// the 96 wells not recorded.
			plate.Wells.WellList[5].SelectedForRecording = true;
			plate.Wells.WellList[6].Recorded = true;
			PropRecordingInfo info = new PropRecordingInfo { WellRecordingID = 0, RecType = enRecordingType.Signal, RecMode = enRecordingMode.IV };
			info.ROIs.GetAdditionalROIRecordingInfo(2).Valve = 3;
			info.LiquidHandlingInfos.AddGilsonTube(1, 4, 0);
			// The recording is filed under well index 5 with WellRecordingID 0, the pair the load
			// test looks up again.
			plate.RecordingInfos.AddRecording(5, info);
			return plate;
		}

		[Fact]
		public void PlateGeometryComesFromPlateIni()
		{
			PropPlateConfig config = new PropPlateConfig();
			// An unknown plate name and a missing ini both return false instead of throwing.
			Assert.False(config.ReadFromIni("No such plate", ini));
			Assert.False(config.ReadFromIni(PLATE, Path.Combine(dir, "missing.ini")));
			Assert.True(config.ReadFromIni(PLATE, ini));
			Assert.Equal(PLATE, config.Plate);
			Assert.Equal(8, config.NumRows);
			Assert.Equal(12, config.NumCols);
			Assert.Equal("H", config.RowLabels[7]);
			Assert.Equal("12", config.ColLabels[11]);
			// Names run row by row. Index 13 is row 1, column 1, so B2, and H12 is the last of 8 ×
			// 12 wells, index 95.
			Assert.Equal("B2", config.GetWellNames()[13]);
			Assert.Equal(95, config.GetIndexFromWellName("H12"));
			Assert.Equal("B3", config.GetWellNameFromIndex(14));
			// Index 14 is row 1, column 2 (B3). With the A1 offset added, the expected X is two
			// column steps of 9000 plus 14380, and Y is one row step of 9000 plus 11240.
			Position d = config.GetDistance(14) + config.A1Offset;
			Assert.Equal(2 * 9000 + 14380, d.X);
			Assert.Equal(9000 + 11240, d.Y);
			Assert.Equal(10000, config.DistanceAdjustmentToWellFloor);
		}

		[Fact]
		public void Roboocyte2PlateFileKeepsWellsSelectionsAndRecordings()
		{
			PlateSettings plate = NewPlate();
			string file = Path.Combine(dir, "P1." + PlateSettings.FileExtension);
			// IsOK on the result is the only success signal. The XML is then read directly to
			// confirm that PlateID and guid are stored as elements.
			Assert.True(plate.SaveForRoboocyte2(file).IsOK());

			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			Assert.Equal("P1", doc.GetElementsByTagName("PlateID")[0].InnerText);
			Assert.Equal(plate.PlateInfo.guid.ToString(), doc.GetElementsByTagName("guid")[0].InnerText);

			PlateSettings loaded = new PlateSettings();
			PropPlateConfig config = loaded.Config;
			Tuple<bool, string> res = loaded.LoadForRoboocyte2(file, ini);
			Assert.True(res.Item1, res.Item2);
			// Loading fills the PropPlateConfig object the plate already holds instead of
			// replacing it, so a reference taken before the load stays current.
			Assert.Same(config, loaded.Config);
			Assert.Equal(96, loaded.Config.NumRows * loaded.Config.NumCols);
			Assert.Equal(new[] { 5 }, loaded.Wells.GetSelectedForRecording());
			Assert.Equal(95, loaded.Wells.GetNotRecorded().Count);
			PropRecordingInfo info = loaded.RecordingInfos.GetRecordingInfo(5, 0);
			Assert.Equal(enRecordingMode.Continuous, info.RecMode);
			Assert.Equal(enRecordingType.IVProtocol, info.RecType);
			Assert.True(info.ROIs.IsValidValve(2));
			Assert.Equal(4, info.LiquidHandlingInfos.GilsonTubes[0].Tube);

			// A truncated XML file and a missing file both come back as false, the second with a
			// non-empty message, not as exceptions.
			File.WriteAllText(file, "<Plate><PlateInfo>");
			Assert.False(loaded.LoadForRoboocyte2(file, ini).Item1);
			res = loaded.LoadForRoboocyte2(Path.Combine(dir, "missing.rpf"), ini);
			Assert.False(res.Item1);
			Assert.NotEmpty(res.Item2);
		}

		[Fact]
		public void InjectionAndVersion1FilesLoadWithoutRecordings()
		{
			PlateSettings plate = NewPlate();
			string file = Path.Combine(dir, "P1.rpf");
			Assert.True(plate.SaveForRoboinjectV2(file).IsOK());
			// The injection format leaves out the recordings. Loading it through LoadForRoboocyte2
			// still restores the well selection, with zero recordings.
			Assert.DoesNotContain("RecordingInfos", File.ReadAllText(file));
			PlateSettings loaded = new PlateSettings();
			Assert.True(loaded.LoadForRoboocyte2(file, ini).Item1);
			Assert.Equal(0, loaded.RecordingInfos.GetRecordingCount());
			Assert.Equal(new[] { 5 }, loaded.Wells.GetSelectedForRecording());

			plate.Roboocyte2Header.InitForRobo2("Roboocyte2", "1.4.0.0");
			Assert.True(plate.SaveForRoboocyte2(file).IsOK());
			Assert.True(Compatibility.IsFormatV1(file));
			loaded = new PlateSettings();
			Assert.True(loaded.LoadForRoboocyte2V1(file, ini).Item1);
			Assert.Equal(0, loaded.RecordingInfos.GetRecordingCount());
			Assert.Equal("P1", loaded.PlateInfo.PlateID);
			Assert.Equal(8, loaded.Config.NumRows);

			// A path in a folder that does not exist is reported through the result, not thrown.
			Assert.False(plate.SaveForRoboocyte2(Path.Combine(dir, "no", "such", "dir.rpf")).IsOK());
		}

		[Fact]
		public void RobotSettingsAreReadWithDefaultsAndAlignmentIsKept()
		{
			string userIni = Path.Combine(dir, "Roboocyte2.ini");
			// The ini holds only the carrier X and the Z speed, so every other value read below
			// comes from the defaults.
			File.WriteAllText(userIni, "[Carrier]\nAdjustmentPositionX = 1234\n[ZAxis]\nSpeedSetting = 1\n");
			PropRobo robo = new PropRobo { IniFile = new IniConfigSource(userIni) };
			robo.ReadFromIni();
			Assert.Equal(1234, robo.PlateCarrier.AdjustmentPosition.X);
			// The missing Y gets its default of 100000, and ReadFromIni writes that defaulted key
			// back into the file, as the check on the file text shows.
			Assert.Equal(100000, robo.PlateCarrier.AdjustmentPosition.Y);
			Assert.Equal(PropRobo.enSpeedSetting.Fast, robo.ZAxis.SpeedSetting);
			Assert.Equal(PropRobo.enSpeedSetting.Range2, robo.ZAxis.SpeedSetting);
			Assert.Equal(userIni, robo.InifilePath);
			Assert.Contains("AdjustmentPositionY = 100000", File.ReadAllText(userIni));

			// As ModulPlateCarrier/ModulZAxis.SetAlignmentPosition do.
			robo.PlateCarrier.AdjustmentPosition = new Position(50, 60);
			robo.ZAxis.AdjustmentPosition = 700;
			// A second PropRobo reading the same file sees both new values without any save call,
			// so assigning AdjustmentPosition writes to the ini at once.
			PropRobo again = new PropRobo { IniFile = new IniConfigSource(userIni) };
			again.ReadFromIni();
			Assert.Equal(60, again.PlateCarrier.AdjustmentPosition.Y);
			Assert.Equal(700, again.ZAxis.AdjustmentPosition);
		}

		[Fact]
		public void RecordingBookkeeping()
		{
			PropRecordingInfos infos = new PropRecordingInfos();
			infos.AddNewWell(-1);
			// With no IV curves stored, the next IV curve ID is 1.
			Assert.Equal(1, infos.GetNextIVCurveID());
			infos.AddRecording(3, new PropRecordingInfo { RecordingID = 0, WellRecordingID = 0 });
			infos.AddRecording(4, new PropRecordingInfo { RecordingID = 1, WellRecordingID = 0, IsIVCurve = true, IVCurveID = 4 });
			infos.AddRecording(3, new PropRecordingInfo { RecordingID = 2, WellRecordingID = 1 });
			Assert.Equal(3, infos.GetRecordingCount());
			Assert.Equal(2, infos.GetRecordingCountForWell(3));
			Assert.Equal(0, infos.GetRecordingCountForWell(5));
			// GetRecordingInfo takes a well and its WellRecordingID. Well 3's second recording is
			// the one with RecordingID 2.
			Assert.Equal(2, infos.GetRecordingInfo(3, 1).RecordingID);
			// An index past the end of a well's recordings gives null, not an exception.
			Assert.Null(infos.GetRecordingInfo(4, 1));
			// The next IV curve ID is one above the ID 4 stored on well 4.
			Assert.Equal(5, infos.GetNextIVCurveID());

			LiquidHandlingInfos liquids = new LiquidHandlingInfos();
			Assert.Equal(-1, liquids.GetLatestOpenedValveID());
			// Valve 2 opens before recording starts, with recording ID -1. Valve 5 opens during
			// recording 7, and GetLatestOpenedValveID returns that later valve; with no valves it
			// returns -1.
			liquids.Add(2, -1);
			liquids.SetRecordingStarted();
			liquids.Add(5, 7);
			liquids.AddGilsonTube(0, 3, 7);
			liquids.SetRecordingFinished();
			Assert.Equal(5, liquids.GetLatestOpenedValveID());
			Assert.Equal(7, liquids.Valves[1].RecordingID);
			Assert.Equal(3, liquids.GilsonTubes[0].Tube);
			liquids.Reset();
			Assert.Empty(liquids.Valves);
		}

		[Fact]
		public void WellSampleInfosPlanInjections()
		{
			PropWellSampleInfos infos = new PropWellSampleInfos();
			// Entries are inserted out of order, well 7 before well 1 and sample 2 before sample
			// 1, so the sequences below show the sorting.
			foreach (var e in new[] { Tuple.Create(7, 2, 300L), Tuple.Create(1, 2, 200L), Tuple.Create(1, 1, 100L) })
				infos.WellSampleInfos[new WellSampleInfosKey(e.Item1, e.Item2)] = new PropWellSampleInfo { WellID = e.Item1, SampleID = e.Item2, PropInject = new PropInject { InjectVolume = e.Item3 } };
			// Each of these queries returns IDs in ascending order.
			Assert.Equal(new[] { 1, 2 }, infos.GetInjectionSampleSequence());
			Assert.Equal(new[] { 1, 7 }, infos.GetInjectionWellSequence(2));
			Assert.Equal(new[] { 1, 2 }, infos.GetSampleIDs(1));
			Assert.Equal(2, infos.GetSamplesCount(1));
			// Well 1 comes first for sample 2, so its volume of 200 is returned.
			Assert.Equal(200, infos.GetVolumeOfFirstWell(2));
			// Sample 2's volumes 300 + 200 plus the extra 50 give 550, which is below the limit of
			// 1000. With a limit of 520 the result is capped at 520.
			Assert.Equal(550, infos.GetVolume(2, 1000, 50));
			Assert.Equal(520, infos.GetVolume(2, 520, 50));
			infos.WellSampleInfos[new WellSampleInfosKey(7, 2)].Injected = true;
			Assert.True(infos.IsInjected(7, 2));
			// ClearInjected resets the Injected flag set above.
			infos.ClearInjected();
			Assert.False(infos.IsInjected(7, 2));
		}

		[Fact]
		public void AmplifierChannelsAndSampleRates()
		{
			PropAmplifier amp = new PropAmplifier();
			Assert.Equal(PropAmplifier.NUM_AMP_CHANNELS, amp.NumAmpChannels);
			Assert.True(PropAmplifier.IsRecordingChannel(PropAmplifier.CHID_IC));
			Assert.False(PropAmplifier.IsRecordingChannel(PropAmplifier.CHID_MAGIC2));
			// Rates snap to the nearest allowed rate, and the tie at 1500 goes down to 1000. A
			// rate of 1 is kept, and 30000 is capped at 20000.
			Assert.Equal(1000, PropAmplifier.GetAllowedSampleRate(1499));
			Assert.Equal(1000, PropAmplifier.GetAllowedSampleRate(1500));
			Assert.Equal(2000, PropAmplifier.GetAllowedSampleRate(1501));
			Assert.Equal(1, PropAmplifier.GetAllowedSampleRate(1));
			Assert.Equal(20000, PropAmplifier.GetAllowedSampleRate(30000));
			Assert.Contains(20, PropAmplifier.GetListOfAvailableSampleRates());
			// Every offered rate divides the hardware rate with no remainder.
			foreach (int rate in PropAmplifier.GetListOfAvailableSampleRates())
				Assert.Equal(0, amp.HwSampleRate % rate);
			amp.ChannelInfo[PropAmplifier.CHID_IC].SampleRate = 2000;
			Assert.Equal(500, amp.ChannelInfo[PropAmplifier.CHID_IC].Tick);
			// InitChannels puts the IC channel back to 1000, overriding the 2000 set just before.
			amp.InitChannels();
			Assert.Equal(1000, amp.ChannelInfo[PropAmplifier.CHID_IC].SampleRate);
		}
	}
}
