using Nini.Config;
using Branelor.Usb;
using RoboPropDll;

namespace RoboCtl
{
    /// <summary>
    /// This adds sample tube, rinse and waste targets, each given relative to the adjustment
    /// position through MoveToPredefinedDistance.
    /// </summary>
    public class ModulPlateCarrierRI : ModulPlateCarrier
    {
        #region configuration
        /// <summary>
        /// This hides the base HWConfig. The base config is still read through base.ReadConfigFile.
        /// </summary>
        private class HWConfig
        {                   
            private int SampleDistX;
            private Position SamplePos0;
            public int SamplePosZ { get; private set; }
            
            public int NumberOfSampleTubes { get; private set; }

            public Position Rinse1Pos { get; private set; }
            public int Rinse1PosZ{ get; private set; }

            public Position Rinse2Pos { get; private set; }
            public int Rinse2PosZ { get; private set; }

            public Position WastePos { get; private set; }
            public int WastePosZ { get; private set; }

            public HWConfig()
            {
                 Rinse1Pos = new Position(0, 0);
                 Rinse2Pos = new Position(0, 0);
                 WastePos = new Position(0, 0);
                 SamplePos0 = new Position(0, 0);

                 // This value applies only until ReadConfigFile runs. It is also the default if
                 // the key is missing from the file.
                 NumberOfSampleTubes = 8; // set default val
            }
            
            public void ReadConfigFile(IniConfigSource cfg)
            {
                NumberOfSampleTubes = cfg.Configs["Carrier"].GetInt("NumberOfSampleTubes", 8); 

                // These positions are in the same units as Position, and the X values grow in
                // steps of SampleDistX.
                SamplePos0.X = cfg.Configs["Carrier"].GetInt("SamplePos0X", 10000);
                SamplePos0.Y = cfg.Configs["Carrier"].GetInt("SamplePos0Y", 108000);
                SamplePosZ = cfg.Configs["Carrier"].GetInt("SamplePosZ", 0);

                SampleDistX = cfg.Configs["Carrier"].GetInt("SampleDistX", 10000);

                Rinse1Pos.X = cfg.Configs["Carrier"].GetInt("Rinse1PosX", 100000); //1cm/1000=1mm
                Rinse1Pos.Y = cfg.Configs["Carrier"].GetInt("Rinse1PosY", 108000); //1cm/1000=1mm
                Rinse1PosZ = cfg.Configs["Carrier"].GetInt("Rinse1PosZ", 0); 

                Rinse2Pos.X = cfg.Configs["Carrier"].GetInt("Rinse2PosX", 110000); //1cm/1000=1mm
                Rinse2Pos.Y = cfg.Configs["Carrier"].GetInt("Rinse2PosY", 108000); //1cm/1000=1mm
                Rinse2PosZ = cfg.Configs["Carrier"].GetInt("Rinse2PosZ", 0);
                
                WastePos.X = cfg.Configs["Carrier"].GetInt("WastePosX", 120000); //1cm/1000=1mm
                WastePos.Y = cfg.Configs["Carrier"].GetInt("WastePosY", 108000); //1cm/1000=1mm
                WastePosZ = cfg.Configs["Carrier"].GetInt("WastePosZ", 0);
            }

            /// <summary>
            /// Tubes lie in a row along X. With defaults, index 2 gives X = 10000 + 2*10000 = 30000
            /// and Y = 108000.
            /// </summary>
            public Position GetSamplePosition(int SampleIndex)
            {
                Position ret = new Position();

                // The index is not checked against NumberOfSampleTubes. A negative or too-large
                // index goes on to the range check in MoveAbs.
                ret.X = SamplePos0.X + SampleIndex * SampleDistX;
                ret.Y = SamplePos0.Y;
                return ret;
            }
        }
        #endregion


        private HWConfig config = new HWConfig();

        public int NumberOfSampleTubes {
            get
            {
                return config.NumberOfSampleTubes;
            }
        }

        /// <summary>
        /// This hides the base method rather than overriding it, so a call through a
        /// ModulPlateCarrier reference skips the sample, rinse and waste settings.
        /// </summary>
        public void ReadConfigFile(IniConfigSource cfg)
        {
            // The base settings must be read first, because they set the simulation mode and table
            // range that these moves depend on.
            base.ReadConfigFile(cfg);
            // read config
            config.ReadConfigFile(cfg);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PlateCarrier"/> class.
        /// </summary>
        public ModulPlateCarrierRI(DeviceUSB deviceUSB, PropRobo.PropPlateCarrier propPlateCarrier)
            : base(deviceUSB, propPlateCarrier)
        {
        }

        #region High level methods

        /// <summary>
        /// This function moves the carrier to the position of one of the sample tubes.
        /// The respective tube position is stored in the configuration file.
        /// If the sample tube position is changed relative to the rest of the device,
        /// the position has to be reseted by moving the sample tube to Table range
        /// pos X=0 pos Y =0 and move to specific sample position from there.
        /// </summary>
        /// <param name="TubeIndex">The respectiv tube index</param>
        public void MoveToTube(int TubeIndex)
        {
            Position pos;
            DebugWriteMovement(string.Format("MoveToTube: {0}", TubeIndex));
            pos = config.GetSamplePosition(TubeIndex);
            // The sample offset is applied without A1Offset, unlike wells.
            MoveToPredefinedDistance(pos);
        }

		/// <summary>
		/// This function moves the hotel carrier holding the Rinse1 tube to the rinse1 position
		/// Autoalign coarse position is important.
		/// It uses the predefined position values for the rinse tubes which are stored 
		/// in the configuration file.
		/// </summary>
		public void MoveToRinse1()
		{
			Position pos;
			
			DebugWriteMovement("MoveToRinse1");
			pos = config.Rinse1Pos;
			MoveToPredefinedDistance(pos);
		}

		/// <summary>
		/// This function moves the hotel carrier holding the Rinse2 tube to the rinse2 position
		/// Autoalign coarse position is important.
		/// It uses the predefined position values for the rinse tubes which are stored 
		/// in the configuration file.
		/// </summary>
		public void MoveToRinse2()
		{
			Position pos;
			
			DebugWriteMovement("MoveToRinse2");
			pos = config.Rinse2Pos;
			MoveToPredefinedDistance(pos);
		}

		/// <summary>
		/// This function moves the hotel carrier holding the Waste tube to waste position
		/// Autoalign coarse position is important.
		/// It uses the predefined position values for the waste tubes which are stored 
		/// in the configuration file.
		/// </summary>
		public void MoveToWaste()
		{
			Position pos;
			
			DebugWriteMovement("MoveToWaste");
			pos = config.WastePos;
			MoveToPredefinedDistance(pos);
		}
        #endregion
    }
}
