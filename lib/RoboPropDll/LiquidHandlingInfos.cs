using System.Collections.Generic;

namespace RoboPropDll
{
	/// <summary>A valve opened, with the recording it belongs to (-1: outside a recording).</summary>
	public class ValveEvent
	{
		/// <summary>0-based valve.</summary>
		public int Valve { get; set; }
		public int RecordingID { get; set; }
	}

	/// <summary>A Gilson tube approached, with the recording it belongs to (-1: outside a recording).</summary>
	public class GilsonTubeEvent
	{
		/// <summary>0-based slot and tube.</summary>
		public int Slot { get; set; }
		public int Tube { get; set; }
		public int RecordingID { get; set; }
	}

	/// <summary>The valves and Gilson tubes used during a script run, tagged with their recordings.</summary>
	public class LiquidHandlingInfos
	{
		/// <summary>Offset from the 0-based valve, slot and tube to the user's 1-based numbers.</summary>
		public const int VALVE_OFF_BY_ONE = 1;
		public const int INVALID_SLOT_ID = -1;
		public const int INVALID_TUBE_ID = -1;
		public const int INVALID_VALVE_ID = -1;

		public List<ValveEvent> Valves { get; set; } = new List<ValveEvent>();
		public List<GilsonTubeEvent> GilsonTubes { get; set; } = new List<GilsonTubeEvent>();

		/// <summary>True between SetRecordingStarted and SetRecordingFinished.</summary>
		public bool RecordingRunning { get; set; }

		public void Reset()
		{
			Valves.Clear();
			GilsonTubes.Clear();
			RecordingRunning = false;
		}

		public void Add(int valve, int recordingID)
		{
			Valves.Add(new ValveEvent { Valve = valve, RecordingID = recordingID });
		}

		public void AddGilsonTube(int slot, int tube, int recordingID)
		{
			GilsonTubes.Add(new GilsonTubeEvent { Slot = slot, Tube = tube, RecordingID = recordingID });
		}

		/// <summary>The valve opened last, or INVALID_VALVE_ID.</summary>
		public int GetLatestOpenedValveID()
		{
			return Valves.Count == 0 ? INVALID_VALVE_ID : Valves[Valves.Count - 1].Valve;
		}

		public void SetRecordingStarted()
		{
			RecordingRunning = true;
		}

		public void SetRecordingFinished()
		{
			RecordingRunning = false;
		}
	}
}
