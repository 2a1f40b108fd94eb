using Nini.Config;

namespace RoboPropDll
{
	/// <summary>
	/// Robot settings kept in the user ini: the alignment positions and jog speeds of the carrier
	/// and the Z axis. Alignment positions set later are written back to that ini.
	/// </summary>
	public class PropRobo
	{
		/// <summary>Jog speed of the GUI; Range1/Range2 are the Z-axis names of Slow/Fast.</summary>
		public enum enSpeedSetting
		{
			Slow = 0,
			Fast = 1,
			Range1 = Slow,
			Range2 = Fast
		}

		/// <summary>XY carrier settings.</summary>
		public class PropPlateCarrier
		{
			private readonly PropRobo owner;
			private Position adjustmentPosition = new Position();

			internal PropPlateCarrier(PropRobo owner) { this.owner = owner; }

			/// <summary>The XY alignment position (µm); setting it saves it to the ini.</summary>
			public Position AdjustmentPosition
			{
				get { return adjustmentPosition; }
				set
				{
					adjustmentPosition = value;
					owner.Save();
				}
			}

			public enSpeedSetting SpeedSetting { get; set; }

			/// <summary>Repeat interval (ms) of single steps while a jog button is held.</summary>
			public int SingleStepMovementTimerInterval { get; set; }
		}

		/// <summary>Z axis settings.</summary>
		public class PropZAxis
		{
			private readonly PropRobo owner;
			internal int adjustmentPosition;

			internal PropZAxis(PropRobo owner) { this.owner = owner; }

			/// <summary>The Z alignment position (µm); setting it saves it to the ini.</summary>
			public int AdjustmentPosition
			{
				get { return adjustmentPosition; }
				set
				{
					adjustmentPosition = value;
					owner.Save();
				}
			}

			public enSpeedSetting SpeedSetting { get; set; }
		}

		private const string CARRIER = "Carrier";
		private const string ZAXIS = "ZAxis";

		public PropRobo()
		{
			PlateCarrier = new PropPlateCarrier(this);
			ZAxis = new PropZAxis(this);
		}

		/// <summary>The user ini the values are read from and saved to.</summary>
		public IniConfigSource IniFile { get; set; }

		public string InifilePath { get { return IniFile.SavePath; } }

		public PropPlateCarrier PlateCarrier { get; private set; }

		public PropZAxis ZAxis { get; private set; }

		/// <summary>
		/// Reads the values from IniFile and writes them back, so missing keys get their defaults in
		/// the file.
		/// </summary>
		public void ReadFromIni()
		{
			IConfig c = IniFile.Configs.Add(CARRIER);
			PlateCarrier.AdjustmentPosition.X = c.GetInt("AdjustmentPositionX", 10000);
			PlateCarrier.AdjustmentPosition.Y = c.GetInt("AdjustmentPositionY", 100000);
			PlateCarrier.SpeedSetting = (enSpeedSetting)c.GetInt("SpeedSetting", (int)enSpeedSetting.Slow);
			PlateCarrier.SingleStepMovementTimerInterval = c.GetInt("SingleStepMovementTimerInterval", 200);
			IConfig z = IniFile.Configs.Add(ZAXIS);
			ZAxis.adjustmentPosition = z.GetInt("AdjustmentPosition", 20000);
			ZAxis.SpeedSetting = (enSpeedSetting)z.GetInt("SpeedSetting", (int)enSpeedSetting.Slow);
			Save();
		}

		private void Save()
		{
			if (IniFile == null)
				return;
			IConfig c = IniFile.Configs.Add(CARRIER);
			c.Set("AdjustmentPositionX", PlateCarrier.AdjustmentPosition.X);
			c.Set("AdjustmentPositionY", PlateCarrier.AdjustmentPosition.Y);
			c.Set("SpeedSetting", (int)PlateCarrier.SpeedSetting);
			c.Set("SingleStepMovementTimerInterval", PlateCarrier.SingleStepMovementTimerInterval);
			IConfig z = IniFile.Configs.Add(ZAXIS);
			z.Set("AdjustmentPosition", ZAxis.AdjustmentPosition);
			z.Set("SpeedSetting", (int)ZAxis.SpeedSetting);
			IniFile.Save();
		}
	}
}
