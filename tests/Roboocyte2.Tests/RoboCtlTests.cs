/*
 * Drives the robot control classes end to end, with settings taken from copies of the
 * configuration files in one folder shared by the whole class. Each test's constructor reads the
 * alignment from the user ini and the plate geometry from Plate.ini. NewControl then builds a
 * ControlR2 from them. The tests connect and then check positions, recorded samples, real-time
 * tables, fluid handling, injection and runtime checks. Where results arrive on other threads,
 * they wait with WaitFor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Branelor.Usb;
using Nini.Config;
using RoboCtl;
using RoboPropDll;
using Roboocyte2Tools.GilsonAutomaticLiquidHandler;
using Xunit;

namespace Roboocyte2.Tests
{
	/// <summary>
	/// The robot control built as the main window does it, from the shipped Roboocyte2.cfg, Gilson
	/// description and Plate.ini, on the stand-in USB device with the module simulations.
	/// </summary>
	public class RoboCtlTests : IClassFixture<RoboCtlTests.Folder>
	{
		/// <summary>
		/// The program folder, shared by the class: the USB list keeps every control of the test run
		/// listening for plugging, and they log into it.
		/// </summary>
		public class Folder : IDisposable
		{
			/// <summary>
			/// A unique temporary folder, deleted only when every test of the class is done.
			/// </summary>
			public readonly string Dir = Path.Combine(Path.GetTempPath(), "RoboCtlTests_" + Guid.NewGuid().ToString("N"));

			public Folder()
			{
				Directory.CreateDirectory(Dir);
				foreach (string name in new[] { "Roboocyte2.cfg", "Gilson_GX-271.cfg", "Plate.ini" })
					File.Copy(ToolsTests.Shipped(name), Path.Combine(Dir, name));
				// The user ini, with the alignment the alignment wizard would have stored.
				File.WriteAllText(Path.Combine(Dir, "Roboocyte2.ini"), "[Carrier]\nAdjustmentPositionX = 10000\nAdjustmentPositionY = 130000\n[ZAxis]\nAdjustmentPosition = 20000\n[Amplifier]\n[Options]\n");
			}

			public void Dispose() { Directory.Delete(Dir, true); }
		}

		private readonly string dir;
		/// <summary>
		/// Filled from the user ini in the constructor and handed to each ControlR2, so every
		/// position expected below is offset by the alignment of 10000 and 130000 for the carrier
		/// and 20000 for Z.
		/// </summary>
		private readonly PropRobo propRobo = new PropRobo();
		private readonly PropPlateConfig plate = new PropPlateConfig();

		public RoboCtlTests(Folder folder)
		{
			dir = folder.Dir;
			propRobo.IniFile = new IniConfigSource(Path.Combine(dir, "Roboocyte2.ini"));
			propRobo.ReadFromIni();
			Assert.True(plate.ReadFromIni("Nunc Standard 12x8", Path.Combine(dir, "Plate.ini")));
		}

		private ControlR2 NewControl()
		{
			// GetCfgFileName gives the path of the GX-271 description inside the folder.
			string gilsonCfg = GilsonALH.GetCfgFileName("GX-271", dir);
			ControlR2 ctl = new ControlR2(Path.Combine(dir, "Roboocyte2.cfg"), gilsonCfg, Path.Combine(dir, "Roboocyte2.ini"), propRobo, plate, Path.Combine(dir, "Firmware"));
			// The program always listens to the device state (MainForm).
			ctl.EvtDeviceState += delegate { };
			return ctl;
		}

		private static void WaitFor(Func<bool> done)
		{
			// Polls up to 200 times at 50 ms, about ten seconds, then asserts the condition once
			// more so that a timeout fails the test.
			for (int i = 0; i < 200 && !done(); i++)
				Thread.Sleep(50);
			Assert.True(done());
		}

		[Fact]
		public void ConnectReportsDeviceAndFollowsUnplugAndPlug()
		{
			ControlR2 ctl = NewControl();
			Assert.True(ctl.ConnectDevice(false));
			Assert.True(ctl.IsDeviceConnected());
			// After connecting, the serial number and every module version must be filled.
			Assert.NotEmpty(ctl.GetSerialNumber());
			Assert.NotEmpty(ctl.GetVersions());
			Assert.All(ctl.GetVersions(), v => Assert.NotEmpty(v.Version));

			var states = new List<RoboCtl.Control.enDeviceState>();
			// Subscribed after connecting, so only the unplug and the replug are recorded, in that
			// order.
			ctl.EvtDeviceState += (s, e) => states.Add(e.DeviceState);
			CBranelorUsbListNet.PlugDevice(false);
			Assert.False(ctl.IsDeviceConnected());
			CBranelorUsbListNet.PlugDevice(true);
			Assert.True(ctl.IsDeviceConnected());
			Assert.Equal("DeviceRemoved DeviceArrived", string.Join(" ", states));
		}

		[Fact]
		public void MovesCarrierToWellParkAndHomeAndZToLiquidAndOocyte()
		{
			ControlR2 ctl = NewControl();
			Assert.True(ctl.ConnectDevice(true));
			Assert.True(ctl.HasReferenceXY() && ctl.HasReferenceZ());

			ctl.MoveToWell("B3");
			// B3's plate distance of 14380 + 2 × 9000 is added to the X alignment. In Y, 11240 +
			// 9000 is subtracted from 130000, so the carrier's Y runs against the plate's. Z goes
			// 15000 below its alignment.
			Assert.Equal(10000 + 14380 + 2 * 9000, ctl.PlateCarrier.CurrentPosition.X);
			Assert.Equal(130000 - 11240 - 9000, ctl.PlateCarrier.CurrentPosition.Y);
			Assert.Equal(20000 - 15000, ctl.ZAxis.CurrentPosition);
			ctl.MoveToWell(plate.GetIndexFromWellName("B3"));
			ctl.ZMoveToLiquid();
			// The liquid and oocyte heights add the plate's well-floor distance of 10000 to the Z
			// alignment, then back off by 2000 and 800.
			Assert.Equal(20000 + 10000 - 2000, ctl.ZAxis.CurrentPosition);
			ctl.ZMoveToOocyte();
			Assert.Equal(20000 + 10000 - 800, ctl.ZAxis.CurrentPosition);

			ctl.MoveToParkPos();
			// Park is also measured from the alignment, 97000 in X and 119150 back in Y, with Z at
			// 600. Home returns all three axes to 0.
			Assert.Equal(10000 + 97000, ctl.PlateCarrier.CurrentPosition.X);
			Assert.Equal(130000 - 119150, ctl.PlateCarrier.CurrentPosition.Y);
			Assert.Equal(600, ctl.ZAxis.CurrentPosition);
			ctl.Home();
			Assert.Equal(new[] { 0, 0, 0 }, new[] { ctl.PlateCarrier.CurrentPosition.X, ctl.PlateCarrier.CurrentPosition.Y, ctl.ZAxis.CurrentPosition });
		}

		[Fact]
		public void RecordingDeliversSamplesUntilStopped()
		{
			ControlR2 ctl = NewControl();
			ctl.ConnectDevice(false);
			var samples = new Dictionary<int, int>();
			// Data events arrive on another thread, so the per-channel counts are kept under a
			// lock.
			ctl.EvtNewData += (s, e) => { lock (samples) samples[e.ChID] = (samples.ContainsKey(e.ChID) ? samples[e.ChID] : 0) + e.ADData.Count; };

			ctl.StartRecording(1000);
			Assert.Equal(1000, ctl.GetSampleRate());
			WaitFor(() => { lock (samples) return samples.ContainsKey(PropAmplifier.CHID_IC) && samples.ContainsKey(PropAmplifier.CHID_UV); });
			ctl.StopRecording();
			Assert.False(ctl.RecordingStarted);
			int total;
			// The total is taken right after StopRecording. After 400 ms it must be unchanged, so
			// no data events follow the stop.
			lock (samples) total = samples.Values.Sum();
			Thread.Sleep(400);
			lock (samples) Assert.Equal(total, samples.Values.Sum());
			Assert.True(samples[PropAmplifier.CHID_IC] > 0);
		}

		[Fact]
		public void RtTableRecordsItsStepsAndFinishes()
		{
			ControlR2 ctl = NewControl();
			ctl.ConnectDevice(false);
			RtTable table = new RtTable(false);
			table.AddVoltage(-60);
			table.AddStart();
			table.AddWait(100);
			table.AddVoltage(-20);
			table.AddWait(100);
			table.AddStop();
			int started = 0, finished = 0, icSamples = 0;
			RtTableEventArgs end = null;
			ctl.EvtRtRecordingStarted += (s, e) => started++;
			ctl.EvtRtRecordingFinished += (s, e) => finished++;
			ctl.EvtNewData += (s, e) => { if (e.ChID == PropAmplifier.CHID_IC) icSamples += e.ADData.Count; };
			ctl.EvtRtTableFinished += (s, e) => end = e;

			ctl.StartRtRecording(table, 1000);
			WaitFor(() => end != null);
			Assert.False(end.Canceled);
			// The table's single start step means exactly one recording started and one finished.
			Assert.Equal(1, end.RecordingsStarted);
			Assert.Equal(1, started);
			Assert.Equal(1, finished);
			// Two waits of 100 at a rate of 1000 give the 200 IC samples expected between start
			// and stop.
			Assert.Equal(200, icSamples);
			Assert.False(ctl.RecordingStarted);
		}

		[Fact]
		public void FluidValvesAndPumpsAndGilsonRackTube()
		{
			ControlR2 ctl = NewControl();
			ctl.ConnectDevice(false);
			ctl.OpenValve(3);
			Assert.Equal(3, ctl.FluidControl.GetOpenValve());
			ctl.OpenValve(5);
			// Opening valve 5 closes valve 3, so only one valve is open at a time, and -1 means
			// none is open.
			Assert.False(ctl.FluidControl.IsValveOpen(3));
			Assert.Equal(5, ctl.FluidControl.GetOpenValve());
			ctl.CloseAllValves();
			Assert.Equal(-1, ctl.FluidControl.GetOpenValve());
			ctl.PumpOn(ControlR2.VALVE_PUMP_INDEX, ctl.GetFluidControlMaxValvePumpSpeed());
			Assert.True(ctl.IsPumpOn(ControlR2.VALVE_PUMP_INDEX));
			ctl.PumpOff(ControlR2.VALVE_PUMP_INDEX);
			Assert.False(ctl.IsPumpOn(ControlR2.VALVE_PUMP_INDEX));

			// Slot 1 is given no rack and moving there is accepted, while moving to a tube in slot
			// 2's rack throws ExcRoboControl.
			ctl.Gilson.SetRacks(new List<string> { "Code 20", null, "Code 99" });
			Assert.True(ctl.Gilson.IsRackInSlotInGilsonConfig(0));
			ctl.Gilson.MoveToTube(0, 17);
			ctl.Gilson.MoveToTube(1, 0);
			Assert.Throws<ExcRoboControl>(() => ctl.Gilson.MoveToTube(2, 0));
		}

		[Fact]
		public void InjectionRobotInjectsASampleIntoTwoWells()
		{
			string cfg = Path.Combine(dir, "RoboInject.cfg");
			// The injection robot's configuration is the robot configuration plus empty Injector
			// and ZAxisRI sections.
			File.WriteAllText(cfg, File.ReadAllText(Path.Combine(dir, "Roboocyte2.cfg")) + "[Injector]\n[ZAxisRI]\n");
			ControlRI ri = new ControlRI(cfg, propRobo, plate, new PropRoboinjectDefaults(), Path.Combine(dir, "Firmware"));
			ri.EvtDeviceState += delegate { };
			Assert.True(ri.ConnectDevice(true));

			var wells = new PropWellSampleInfos();
			// Both wells take 50000 of sample 1.
			foreach (int well in new[] { 0, 13 })
			{
				var info = new PropWellSampleInfo { WellID = well, SampleID = 1 };
				info.PropInject.InjectVolume = 50000;
				wells.WellSampleInfos.Add(new WellSampleInfosKey(well, 1), info);
			}
			var samples = new PropSampleList();
			samples.SampleList.Add(1, new PropSample { SampleID = 1 });
			var states = new List<ControlRI.enInjectionState>();
			ri.EvtInjectionState += (s, e) => { lock (states) states.Add(e.InjectionState); };

			ri.StartInjectionProtocol(wells, samples);
			WaitFor(() => { lock (states) return states.Contains(ControlRI.enInjectionState.Finished) || states.Contains(ControlRI.enInjectionState.Error); });
			lock (states)
				Assert.Equal("Started SampleAspirated CellInjected CellInjected Message Finished", string.Join(" ", states));
			Assert.Equal(0, ri.Injector.CurrentVolume);
		}

		[Fact]
		public void RuntimeCheckWarnsAndStopsStatementsOutOfOrder()
		{
			ControlR2 ctl = NewControl();
			RuntimeCheck check = ctl.RuntimeCheck;
			check.Reset();
			check.Enabled = true;
			var warnings = new List<RuntimeCheck.RuntimeCheckEventArgs>();
			check.EvtRuntimeCheck += e => warnings.Add(e);

			// Switching pump 0 on and then asserting it off raises exactly one warning. With
			// checks enabled, ZMoveToLiquid then throws RuntimeException.
			check.SetPump(0, true);
			check.AssurePumpOff(0);
			Assert.Equal(EnSeverity.Warning, Assert.Single(warnings).Severity);
			Assert.Throws<RuntimeException>(() => ctl.ZMoveToLiquid());
		}
	}
}
