using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Roboocyte2Tools.LiquidSetup
{
	/// <summary>
	/// A named liquid configuration. Its file holds "Name=..." and one "key=value" line per entry;
	/// a compound is written as "compound TAB concentration TAB unit".
	/// </summary>
	public abstract class CompoundConfiguration
	{
		public string Name { get; set; }

		/// <summary>The entries to save, in an order that SetEntry can read back.</summary>
		internal abstract IEnumerable<KeyValuePair<string, string>> GetEntries();

		internal abstract void SetEntry(string key, string value);

		internal static string FormatCompound(ValveCompoundInfo c)
		{
			return c.Compound + "\t" + c.Concentration.ToString(CultureInfo.InvariantCulture) + "\t" + c.Unit;
		}

		internal static ValveCompoundInfo ParseCompound(string text)
		{
			string[] parts = text.Split('\t');
			return new ValveCompoundInfo
			{
				Compound = parts[0],
				Concentration = decimal.Parse(parts[1], CultureInfo.InvariantCulture),
				Unit = (ConcentrationUnit)Enum.Parse(typeof(ConcentrationUnit), parts[2])
			};
		}
	}

	/// <summary>
	/// Compounds connected to the RoboFlow valves 1..MaximalCountOfValves. File lines "ValveN=compound".
	/// </summary>
	public class ValveCompoundConfiguration : CompoundConfiguration
	{
		public const int MaximalCountOfValves = 12;
		public static string DefinedFileExtension { get { return "r2valves"; } }

		/// <summary>Valves[v - 1] is valve v; null if nothing is connected.</summary>
		public ValveCompoundInfo[] Valves { get; private set; }

		public ValveCompoundConfiguration()
		{
			Valves = new ValveCompoundInfo[MaximalCountOfValves];
		}

		/// <summary>The compound at valve (1-based), null if none or out of range.</summary>
		public ValveCompoundInfo GetConfigurationForValveNumber(int valve)
		{
			return valve >= 1 && valve <= MaximalCountOfValves ? Valves[valve - 1] : null;
		}

		internal override IEnumerable<KeyValuePair<string, string>> GetEntries()
		{
			for (int v = 1; v <= MaximalCountOfValves; v++)
				if (Valves[v - 1] != null)
					yield return new KeyValuePair<string, string>("Valve" + v, FormatCompound(Valves[v - 1]));
		}

		internal override void SetEntry(string key, string value)
		{
			Valves[int.Parse(key.Substring("Valve".Length)) - 1] = ParseCompound(value);
		}
	}

	/// <summary>
	/// The racks in the Gilson tray slots 1..NumberOfSlots and their tube compounds. File lines
	/// "SlotN=rack TAB number of tubes", then "SlotN.TubeM=compound" (both 1-based).
	/// </summary>
	public class GilsonCompoundConfiguration : CompoundConfiguration
	{
		public const string EmptySlotName = "N/A";
		public static string DefinedFileExtension { get { return "r2gilson"; } }

		/// <summary>Slots[s - 1] is slot s; null for an empty slot.</summary>
		public RackCompoundInfo[] Slots { get; private set; }

		public int NumberOfSlots { get { return Slots.Length; } }

		public GilsonCompoundConfiguration()
		{
			Slots = new RackCompoundInfo[5];
		}

		/// <summary>The rack in slot (1-based), null for an empty slot.</summary>
		public RackCompoundInfo this[int slot]
		{
			get { return Slots[slot - 1]; }
		}

		/// <summary>One rack name per slot, "N/A" for an empty slot.</summary>
		public IList<string> GetRackNames()
		{
			return Slots.Select(s => s == null ? EmptySlotName : s.RackName).ToList();
		}

		/// <summary>The first slot holding a rack (1-based), -1 if none.</summary>
		public int GetFirstValidSlot()
		{
			int index = Array.FindIndex(Slots, s => s != null);
			return index < 0 ? -1 : index + 1;
		}

		internal override IEnumerable<KeyValuePair<string, string>> GetEntries()
		{
			for (int s = 1; s <= NumberOfSlots; s++)
			{
				RackCompoundInfo rack = Slots[s - 1];
				if (rack == null)
					continue;
				yield return new KeyValuePair<string, string>("Slot" + s, rack.RackName + "\t" + rack.NumberOfTubes);
				for (int t = 1; t <= rack.NumberOfTubes; t++)
					if (rack.Tubes[t - 1] != null)
						yield return new KeyValuePair<string, string>("Slot" + s + ".Tube" + t, FormatCompound(rack.Tubes[t - 1]));
			}
		}

		internal override void SetEntry(string key, string value)
		{
			string[] keyParts = key.Substring("Slot".Length).Split(new[] { ".Tube" }, StringSplitOptions.None);
			int slot = int.Parse(keyParts[0]);
			if (keyParts.Length == 1)
			{
				string[] parts = value.Split('\t');
				Slots[slot - 1] = new RackCompoundInfo(parts[0], int.Parse(parts[1]));
			}
			else
				Slots[slot - 1].Tubes[int.Parse(keyParts[1]) - 1] = ParseCompound(value);
		}
	}
}
