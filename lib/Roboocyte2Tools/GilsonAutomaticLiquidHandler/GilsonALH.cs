using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Nini.Config;

namespace Roboocyte2Tools.GilsonAutomaticLiquidHandler
{
	/// <summary>
	/// Description of a Gilson automatic liquid handler, read from its INI-style description file:
	/// [Device] (bus IDs, MaxPumpSpeed), [Tray], [RinseStation], [Port n] sections in port order and
	/// one [Rack name] section per rack type. Positions are in 0.1 mm.
	/// </summary>
	public class GilsonALH
	{
		private readonly Dictionary<string, RackType> racks = new Dictionary<string, RackType>();

		public int LiquidHandlerID { get; private set; }
		public int PeristalticPumpID { get; private set; }
		public int MaxPumpSpeed { get; private set; }
		public TrayType Tray { get; private set; }
		public RinseStationType RinseStation { get; private set; }
		/// <summary>The injection ports; port n is TPorts[n - 1].</summary>
		public PortType[] TPorts { get; private set; }

		/// <summary>Path of the description file of a Gilson type in the config folder, e.g. "Gilson_GX-271.cfg".</summary>
		public static string GetCfgFileName(string gilsonType, string appPath)
		{
			return Path.Combine(appPath, "Gilson_" + gilsonType + ".cfg");
		}

		public GilsonALH(string cfgFileName)
		{
			var ports = new List<PortType>();
			foreach (IConfig k in new IniConfigSource(cfgFileName).Configs)
			{
				if (k.Name == "Device")
				{
					LiquidHandlerID = Int(k, "LiquidHandlerID");
					PeristalticPumpID = Int(k, "PeristalticPumpID");
					MaxPumpSpeed = Int(k, "MaxPumpSpeed");
				}
				else if (k.Name == "Tray")
					Tray = new TrayType { Width = Int(k, "Width"), XOffset = Int(k, "XOffset"), YOffset = Int(k, "YOffset"), ZUp = Int(k, "ZUp") };
				else if (k.Name == "RinseStation")
					RinseStation = new RinseStationType { XPos = Int(k, "XPos"), YPos = Int(k, "YPos"), ZPos = Int(k, "ZPos"),
						DrainXPos = Int(k, "DrainXPos"), DrainYPos = Int(k, "DrainYPos"), DrainZPos = Int(k, "DrainZPos") };
				else if (k.Name.StartsWith("Port "))
					ports.Add(new PortType { XPos = Int(k, "XPos"), YPos = Int(k, "YPos"), ZPos = Int(k, "ZPos") });
				else if (k.Name.StartsWith("Rack "))
					racks[k.Name.Substring(5).Trim()] = new RackType { Columns = Int(k, "Columns"), RowDistance = Int(k, "RowDistance"), RowOffset = Int(k, "RowOffset"),
						ColumnDistance = Int(k, "ColumnDistance"), ColumnOffset = Int(k, "ColumnOffset"), DownPos = Int(k, "DownPos") };
			}
			TPorts = ports.ToArray();
		}

		/// <summary>The names of the rack types, in file order.</summary>
		public IList<string> RackTypeNames { get { return new List<string>(racks.Keys); } }

		/// <summary>The rack type of that name, or null if the description has none.</summary>
		public RackType GetRackDescription(string rackTypeName)
		{
			RackType r;
			return rackTypeName != null && racks.TryGetValue(rackTypeName, out r) ? r : null;
		}

		private static int Int(IConfig keys, string key)
		{
			string value = keys.GetString(key, null);
			if (value == null)
				throw new InvalidDataException("Gilson description: missing key " + key);
			return int.Parse(value, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>Geometry of a rack type. Tube t lies in row t / Columns (along X) and column t % Columns (along Y).</summary>
	public class RackType
	{
		public int Columns { get; set; }
		public int RowDistance { get; set; }
		public int RowOffset { get; set; }
		public int ColumnDistance { get; set; }
		public int ColumnOffset { get; set; }
		/// <summary>Probe height inside a tube.</summary>
		public int DownPos { get; set; }
	}

	/// <summary>The tray: slot n starts at X = Width * n + XOffset, Y = YOffset.</summary>
	public class TrayType
	{
		public int Width { get; set; }
		public int XOffset { get; set; }
		public int YOffset { get; set; }
		/// <summary>Safe probe height for moves.</summary>
		public int ZUp { get; set; }
	}

	/// <summary>An injection port.</summary>
	public class PortType
	{
		public int XPos { get; set; }
		public int YPos { get; set; }
		public int ZPos { get; set; }
	}

	/// <summary>Rinse station and its drain.</summary>
	public class RinseStationType
	{
		public int XPos { get; set; }
		public int YPos { get; set; }
		public int ZPos { get; set; }
		public int DrainXPos { get; set; }
		public int DrainYPos { get; set; }
		public int DrainZPos { get; set; }
	}
}
