// Stand-in for the robot's USB driver library (Branelor.Usb) and its firmware updater
// (BranelorUsbUpdateNetDll). No robot is attached here: this is a plain in-memory device. Every call
// answers, set values read back, moves arrive at once, Connect returns 0, the USB list holds one
// Roboocyte2 device (PlugDevice plugs it out and in) and no firmware update is needed. It produces
// no amplifier data: the program's own amplifier simulation (DeviceAmplifierSim) does that.
using System;
using System.Collections.Generic;

namespace Branelor.Usb
{
	public delegate void OnDeviceArrivalRemoval(CBranelorUsbListEntryNet entry);
	public delegate void OnChannelData(CBranelorUsbDacqNet sender, int queueHandle, int numSamples);
	public delegate void OnError(string msg, int action);

	public enum DeviceEnumNet { BRANELOR_RAM_INJECT, BRANELOR_RAM_ROBOOCYTE }

	public static class UsbDeviceIdsNet
	{
		public const int Branelor_New_Vendor_Id = 7718;
		public const int Branelor_Product_Id_RoboInject = 51201;
		public const int Branelor_Product_Id_Robooycte2 = 51202;
	}

	public class CUsbExceptionNet : Exception
	{
		public CUsbExceptionNet(string message, uint status) : base(message)
		{
			Status = status;
		}

		public uint Status { get; private set; }
	}

	public class CBranelorUsbListEntryNet
	{
		public int VendorId { get; set; }
		public int ProductId { get; set; }
		public string SerialNumber { get; set; }
	}

	/// <summary>
	/// The attached devices: one device of the class asked for while the stand-in device is plugged in.
	/// </summary>
	public class CBranelorUsbListNet
	{
		private static event Action<bool> plugged;
		private static bool attached = true;
		private CBranelorUsbListEntryNet entry;

		public CBranelorUsbListNet()
		{
			plugged += on => (on ? DeviceArrival : DeviceRemoval)?.Invoke(NewEntry(UsbDeviceIdsNet.Branelor_Product_Id_Robooycte2));
		}

		private static CBranelorUsbListEntryNet NewEntry(int productId)
		{
			return new CBranelorUsbListEntryNet
			{
				VendorId = UsbDeviceIdsNet.Branelor_New_Vendor_Id,
				ProductId = productId,
				SerialNumber = CBranelorUsbNet.StandInSerialNumber
			};
		}

		public event OnDeviceArrivalRemoval DeviceArrival;
		public event OnDeviceArrivalRemoval DeviceRemoval;

		/// <summary>
		/// Plugs the stand-in Roboocyte2 in or out: every list raises DeviceArrival or DeviceRemoval.
		/// </summary>
		public static void PlugDevice(bool on)
		{
			attached = on;
			plugged?.Invoke(on);
		}

		public void Initialize(DeviceEnumNet deviceClass)
		{
			entry = NewEntry(deviceClass == DeviceEnumNet.BRANELOR_RAM_INJECT ? UsbDeviceIdsNet.Branelor_Product_Id_RoboInject : UsbDeviceIdsNet.Branelor_Product_Id_Robooycte2);
		}

		public int GetNumberOfDevices()
		{
			return entry == null || !attached ? 0 : 1;
		}

		public CBranelorUsbListEntryNet GetUsbListEntry(int index)
		{
			return entry;
		}
	}

	public class DriverVersionNet
	{
		private readonly string[] names = { "USB", "Firmware" };

		public uint GetNumEntries()
		{
			return (uint)names.Length;
		}

		public string GetDestinationName(uint index)
		{
			return names[index];
		}

		public string GetVersionString(uint index)
		{
			return "1.0.0.0";
		}
	}

	/// <summary>
	/// A USB device: connection state only.
	/// </summary>
	public class CBranelorUsbNet : IDisposable
	{
		internal const string StandInSerialNumber = "SIM0001";
		private bool connected;

		public uint Connect()
		{
			connected = true;
			return 0;
		}

		public void Disconnect()
		{
			connected = false;
		}

		public bool IsConnected()
		{
			return connected;
		}

		public string GetSerialNumber()
		{
			return StandInSerialNumber;
		}

		public DriverVersionNet GetVersion()
		{
			return new DriverVersionNet();
		}

		public void Dispose()
		{
			connected = false;
		}
	}

	/// <summary>
	/// The axes: XY carrier, Z axis and injector, in raw drive units; moves arrive at once.
	/// </summary>
	public class CRoboStatorDeviceNet : CBranelorUsbNet
	{
		private int x, y, z, i;
		private int refXY, refZ, refI;

		public void GetCurrentPositionXY(out int x, out int y) { x = this.x; y = this.y; }
		public int HasRefXY() { return refXY; }
		public void FindReferenceXY() { x = y = 0; refXY = 1; }
		public void MoveAbsXY(int x, int y) { this.x = x; this.y = y; }
		public void MoveAbsXY(int x, int y, int mode) { MoveAbsXY(x, y); }
		public void StopMovementXY() { }
		public void SetVelocityXY(int v) { }
		public void SetCurrentAndAirXY(ushort on) { AirValve = on; }
		public void GetCurrentPositionZ(out int z) { z = this.z; }
		public int HasRefZ() { return refZ; }
		public void FindReferenceZ() { z = 0; refZ = 1; }
		public void MoveAbsZ(int z) { this.z = z; }
		public void MoveAbsZ(int z, int mode) { MoveAbsZ(z); }
		public void StopMovementZ() { }
		public void SetVelocityZ(int v) { }
		public void GetCurrentPositionI(out int i) { i = this.i; }
		public int HasRefI() { return refI; }
		public void FindReferenceI() { i = 0; refI = 1; }
		public void MoveAbsI(int i) { this.i = i; }
		public void SetVelocityI(int v) { }

		protected int AirValve { get; private set; }
	}

	/// <summary>
	/// Air cushion and pump motor bus of a robot.
	/// </summary>
	public class CRoboDeviceNet : CRoboStatorDeviceNet
	{
		private int minPressure;

		public CRoboDeviceNet()
		{
			BranelorBus_MotorControl = new CBranelorBus_MotorControlNet();
		}

		public CBranelorBus_MotorControlNet BranelorBus_MotorControl { get; private set; }

		public int GetAirValve() { return AirValve; }

		/// <summary>
		/// Air pressure [hPa]: ambient, plus the cushion's pressure while it is on.
		/// </summary>
		public int GetAirpressure() { return AirValve == 1 ? 4200 : 1200; }
		public void SetMinPressure(int pressure) { minPressure = pressure; }
		public int GetMinPressure() { return minPressure; }
	}

	public class CRoboocyte2DeviceNet : CRoboDeviceNet
	{
		private readonly CRoboDacqNet dacq = new CRoboDacqNet();
		private readonly CRoboFluidDeviceNet fluid = new CRoboFluidDeviceNet();
		private readonly CGilsonDeviceNet gilson = new CGilsonDeviceNet();
		private bool axisLED;

		public CRoboDacqNet GetRoboDacq() { return dacq; }
		public CRoboFluidDeviceNet GetRoboFluidDevice() { return fluid; }
		public CGilsonDeviceNet GetGilsonDevice() { return gilson; }
		public void SetAxisLED(bool on) { axisLED = on; }
		public bool GetAxisLED() { return axisLED; }
	}

	public class CRoboInjectDeviceNet : CRoboDeviceNet
	{
	}

	/// <summary>
	/// The valves (12, 0-based) and the valve pumps.
	/// </summary>
	public class CRoboFluidDeviceNet
	{
		private readonly bool[] valves = new bool[12];

		public void SetSingleValve(int valve, bool open) { valves[valve] = open; }
		public void CloseAllValves() { Array.Clear(valves, 0, valves.Length); }
		public bool GetSingleValve(int valve) { return valves[valve]; }
		public void SetPumpSpeed(int pump, short speed) { }
	}

	/// <summary>
	/// Motor controllers on the robot's bus, addressed by bus, address and controller; speeds change at once.
	/// </summary>
	public class CBranelorBus_MotorControlNet
	{
		private readonly Dictionary<int, bool> outputs = new Dictionary<int, bool>();
		private readonly Dictionary<int, short> speeds = new Dictionary<int, short>();

		private static int Key(byte bus, byte address, byte controller) { return (bus << 16) | (address << 8) | controller; }

		public void SetMCOutputOnOff(byte bus, byte address, byte controller, bool on) { outputs[Key(bus, address, controller)] = on; }
		public bool GetMCOutputOnOff(byte bus, byte address, byte controller) { bool on; return outputs.TryGetValue(Key(bus, address, controller), out on) && on; }
		public void SetMCRotation(byte bus, byte address, byte controller, int direction) { }
		public void SetMCSpeed(byte bus, byte address, byte controller, short speed) { speeds[Key(bus, address, controller)] = speed; }
		public short GetMCSpeed(byte bus, byte address, byte controller) { short s; return speeds.TryGetValue(Key(bus, address, controller), out s) ? s : (short)0; }
		public short GetMCCurrentSpeed(byte bus, byte address, byte controller) { return GetMCSpeed(bus, address, controller); }
	}

	/// <summary>
	/// The Gilson liquid handler and pump behind the robot: commands are taken, positions and
	/// solenoid valves read back, moves are done at once (the motion status never holds 'R').
	/// </summary>
	public class CGilsonDeviceNet
	{
		private readonly char[] solenoids = { '0', '0' };
		private string xy = "0/0", z = "0";

		public void ConnectSlave(byte id) { }

		public void SendBuffered(string cmd)
		{
			if (cmd.Length == 3 && cmd[0] == 's')
			{
				for (int v = 0; v < 2; ++v)
					if (cmd[v + 1] != 'X')
						solenoids[v] = cmd[v + 1];
			}
			else if (cmd.StartsWith("X"))
				xy = cmd.Substring(1);
			else if (cmd.StartsWith("Z"))
				z = cmd.Substring(1);
			else if (cmd == "H")
			{
				xy = "0/0";
				z = "0";
			}
		}

		public void SendImmediate(char cmd) { }

		public string SendImmediateGetResponse(char cmd)
		{
			switch (cmd)
			{
				case 's': return new string(solenoids);
				case 'X': return xy;
				case 'Z': return z;
				default: return "I";
			}
		}
	}

	/// <summary>
	/// Data acquisition of a robot: sampling and clamp settings, configuration bits and the front display.
	/// </summary>
	public class CBranelorUsbDacqNet
	{
		public enum SampleSize { SampleSizeInt16, SampleSizeInt32 }

		public event OnChannelData ChannelDataEvent;
		public event OnError ErrorEvent;
	}

	public class CRoboDacqNet : CBranelorUsbDacqNet
	{
		private readonly Dictionary<string, int> values = new Dictionary<string, int>();
		private readonly Dictionary<string, bool> bits = new Dictionary<string, bool>();

		private int Get(string name) { int v; return values.TryGetValue(name, out v) ? v : 0; }
		private void Set(string name, int value) { values[name] = value; }
		private bool Bit(string name) { bool b; return bits.TryGetValue(name, out b) && b; }
		private void Bit(string name, bool on) { bits[name] = on; }

		public void GetChannelLayout(out int numChannels, out int chIc, out int chUv, out int chUc, out int chTtl)
		{
			numChannels = 4; chIc = 0; chUv = 1; chUc = 2; chTtl = 3;
		}
		public void GetChannelsInBlock(out int channels) { channels = 8; }
		public void SetSampleRate(int rate) { }
		public void SetSelectedData(int selectedChannels, int queueFrames, int callbackFrames, SampleSize size, int channelsInBlock) { }
		public void StartDacq() { }
		public void StopDacq() { }
		public int[] ChannelBlock_ReadFramesI32(int queueHandle, int numFrames, out int err) { err = 0; return new int[0]; }

		public void TableDefBegin() { }
		public void TableDefEnd() { }
		public void SendStart() { }
		public void SendStop() { }
		public void Table_Wait(uint samples) { }
		public void StartLoop() { }
		public void RunTable() { }
		public void StopLoop() { }
		public void StopTable() { }

		public void SetUClamp(int value) { Set("UClamp", value); }
		public int GetUClamp() { return Get("UClamp"); }
		public void SetIClamp(int value) { Set("IClamp", value); }
		public int GetIClamp() { return Get("IClamp"); }
		public void SetPGain(int value) { Set("PGain", value); }
		public int GetPGain() { return Get("PGain"); }
		public void SetIGain(int value) { Set("IGain", value); }
		public int GetIGain() { return Get("IGain"); }
		public void SetXGain(int value) { Set("XGain", value); }
		public int GetXGain() { return Get("XGain"); }
		public void SetCrossTalkOptimum(int value) { }
		public void SetCrossTalkOffset(int value) { Set("CrossTalkOffset", value); }
		public int GetCrossTalkOffset() { return Get("CrossTalkOffset"); }
		/// <summary>Resistances [Ohm] of the stand-in cell: 1 MOhm current electrode, 0.5 MOhm voltage electrode.</summary>
		public int GetResistanceC() { return 1000000; }
		public int GetResistanceV() { return 500000; }
		public uint GetClampAmpSerialNumber() { return 1; }

		public void SetSimulation(int on) { }
		public void Emu_SetCellPotential(int value) { }
		public void Emu_SetCellResists(int value) { }
		public void Emu_SetElectrodeResists(int value) { }
		public void Emu_SetCellCapacity(int value) { }
		public void Emu_SetNoise(int value) { }

		public bool GetConfigurationBitAxc() { return Bit("Axc"); }
		public void SetConfigurationBitAxc(bool on) { Bit("Axc", on); }
		public bool GetConfigurationBitStream() { return Bit("Stream"); }
		public void SetConfigurationBitStream(bool on) { Bit("Stream", on); }
		public bool GetConfigurationBitSupply() { return Bit("Supply"); }
		public void SetConfigurationBitSupply(bool on) { Bit("Supply", on); }
		public bool GetConfigurationBitCV_Gen() { return Bit("CV_Gen"); }
		public void SetConfigurationBitCV_Gen(bool on) { Bit("CV_Gen", on); }
		public bool GetConfigurationBitCC_Gen() { return Bit("CC_Gen"); }
		public void SetConfigurationBitCC_Gen(bool on) { Bit("CC_Gen", on); }
		public bool GetConfigurationBitRC_Gen() { return Bit("RC_Gen"); }
		public void SetConfigurationBitRC_Gen(bool on) { Bit("RC_Gen", on); }
		public bool GetConfigurationBitRV_Gen() { return Bit("RV_Gen"); }
		public void SetConfigurationBitRV_Gen(bool on) { Bit("RV_Gen", on); }
		public bool GetConfigurationBitRelais() { return Bit("Relais"); }
		public void SetConfigurationBitRelais(bool on) { Bit("Relais", on); }
		public bool GetConfigurationBitBlu_Led() { return Bit("Blu_Led"); }
		public void SetConfigurationBitBlu_Led(bool on) { Bit("Blu_Led", on); }
		public bool GetConfigurationBitBlu_LedToggleSlow() { return Bit("Blu_LedToggleSlow"); }
		public void SetConfigurationBitBlu_LedToggleSlow(bool on) { Bit("Blu_LedToggleSlow", on); }
		public bool GetConfigurationBitBlu_LedToggleFast() { return Bit("Blu_LedToggleFast"); }
		public bool GetConfigurationBitRed_Led() { return Bit("Red_Led"); }
		public void SetConfigurationBitRed_Led(bool on) { Bit("Red_Led", on); }
		public bool GetConfigurationBitRed_LedToggleSlow() { return Bit("Red_LedToggleSlow"); }
		public void SetConfigurationBitRed_LedToggleSlow(bool on) { Bit("Red_LedToggleSlow", on); }
		public bool GetConfigurationBitRed_LedToggleFast() { return Bit("Red_LedToggleFast"); }
		public void SetConfigurationBitRed_LedSaturation(bool on) { }

		public void SetScreen(int screen) { }
		public void SetDisplayText(int field, string text) { }
		public void UpdateDisplay() { }
	}
}

namespace BranelorUsbUpdateNetDll
{
	public delegate void PrepareForFirmwareUpdate(bool prepare);

	/// <summary>
	/// Firmware check of a device: the stand-in device always has the current firmware.
	/// </summary>
	public class CheckForFirmwareUpdate : IDisposable
	{
		public CheckForFirmwareUpdate(Branelor.Usb.CBranelorUsbNet device) { }

		public event PrepareForFirmwareUpdate PrepareForFirmwareUpdateEvent;

		public void SetFirmwarePath(string path) { }
		public void GetNewFirmwareFromIniFile() { }
		public bool CheckFirmwareUpdateNeeded() { return false; }
		public void DoFirmwareUpdate(bool showInfo) { }
		public void Dispose() { }
	}
}
