using System.Collections.Generic;
using Nini.Config;

namespace RoboPropDll
{
	/// <summary>
	/// Geometry of a plate type, read from its section of Plate.ini. Wells are numbered row by row
	/// from A1; distances are in µm.
	/// </summary>
	public class PropPlateConfig
	{
		private int wellDistanceX, wellDistanceY;

		/// <summary>The plate type name, i.e. the Plate.ini section.</summary>
		public string Plate { get; private set; }
		public int NumRows { get; private set; }
		public int NumCols { get; private set; }
		/// <summary>Row captions A, B, ...</summary>
		public List<string> RowLabels { get; private set; } = new List<string>();
		/// <summary>Column captions 1, 2, ...</summary>
		public List<string> ColLabels { get; private set; } = new List<string>();
		/// <summary>Offset of well A1 from the plate's reference corner.</summary>
		public Position A1Offset { get; private set; } = new Position();
		/// <summary>Distance from the carrier zero to the alignment position.</summary>
		public Position DistanceZeroToAdjustment { get; private set; } = new Position();
		public int DistanceAdjustmentToWellFloor { get; private set; }
		public int DistanceAdjustmentToTravelPosition { get; private set; }
		public int DistanceAdjustmentToPlateFloor { get; private set; }

		/// <summary>
		/// Reads the plate type from the ini file. False when the file or the type is missing.
		/// </summary>
		public bool ReadFromIni(string plateType, string plateIniFile)
		{
			IConfig c = new IniConfigSource(plateIniFile).Configs[plateType];
			if (c == null)
				return false;
			Plate = plateType;
			NumRows = c.GetInt("NumRows", 8);
			NumCols = c.GetInt("NumCols", 12);
			wellDistanceX = c.GetInt("WellDistanceX", 9000);
			wellDistanceY = c.GetInt("WellDistanceY", 9000);
			A1Offset = new Position(c.GetInt("A1OffsetX", 0), c.GetInt("A1OffsetY", 0));
			DistanceZeroToAdjustment = new Position(c.GetInt("DistanceZeroToAdjustmentX", 0), c.GetInt("DistanceZeroToAdjustmentY", 0));
			DistanceAdjustmentToWellFloor = c.GetInt("DistanceAdjustmentToWellFloor", 0);
			DistanceAdjustmentToTravelPosition = c.GetInt("DistanceAdjustmentToTravelPosition", 0);
			DistanceAdjustmentToPlateFloor = c.GetInt("DistanceAdjustmentToPlateFloor", 0);
			RowLabels = new List<string>();
			for (int r = 0; r < NumRows; r++)
				RowLabels.Add(((char)('A' + r)).ToString());
			ColLabels = new List<string>();
			for (int col = 1; col <= NumCols; col++)
				ColLabels.Add(col.ToString());
			return true;
		}

		/// <summary>All well names in index order (A1, A2, ..., B1, ...).</summary>
		public List<string> GetWellNames()
		{
			List<string> names = new List<string>();
			foreach (string row in RowLabels)
				foreach (string col in ColLabels)
					names.Add(row + col);
			return names;
		}

		public string GetWellNameFromIndex(int index)
		{
			return RowLabels[index / NumCols] + ColLabels[index % NumCols];
		}

		/// <summary>The index of the well, or -1 for an unknown name.</summary>
		public int GetIndexFromWellName(string wellName)
		{
			return GetWellNames().IndexOf(wellName);
		}

		/// <summary>Offset of the well from A1.</summary>
		public Position GetDistance(int wellIndex)
		{
			return new Position(wellIndex % NumCols * wellDistanceX, wellIndex / NumCols * wellDistanceY);
		}
	}
}
