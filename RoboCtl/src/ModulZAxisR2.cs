using System.Diagnostics;
using Nini.Config;
using static RoboPropDll.PropRobo;

namespace RoboCtl
{
    /// <summary>
    /// z-axis of roboocyte 2
    /// </summary>
        public class ModulZAxisR2 : ModulZAxis
    {
        #region Initialization

        HWConfig config = new HWConfig();

        public ModulZAxisR2(DeviceUSB deviceUSB, PropZAxis propZAxis) : base(deviceUSB, propZAxis)
	    {
        }

        public void ReadConfigFile(IniConfigSource cfg)
        {
            base.ReadConfigFile(cfg);
            config.ReadConfigFile(cfg);
        }

        public void ReadUserIniFile(IniConfigSource cfg)
        {
            config.ReadUserIniFile(cfg);
        }
        #endregion

        #region Higher Level Functions

        /// <summary>
        /// electrode moves to surface level of liquid
        /// </summary>
        public void MoveToLiquid()
        {
            int liquidPosition = -config.LiquidPosition + PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToWellFloor;
            MoveAbs(liquidPosition);
        }

        /// <summary>
        /// electrode moves to meta phase level on oocyte inside well
        /// </summary>
        public void MoveToOocyte()
        {
            int oocytePos = -config.OocytePosition + PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToWellFloor;
            MoveAbs(oocytePos);
        }

        #endregion

        #region Positions

        /// <summary>
        /// moves to park position
        /// </summary>
        public void MoveToParkPos()
        {
            DebugWrite("MoveToParkPos");
            MoveAbs(config.ParkPos);
        }

        /// <summary>
        /// moves z axis to position for tube insertion
        /// </summary>
        public void MoveToTubePos()
        {
            DebugWrite("MoveToTubePos");
            MoveAbs(config.TubePos);
        }

        public void MoveToChangeProbePos()
        {
            DebugWrite("MoveToChangeProbePos");
            MoveAbs(config.ChangeProbePos);
        }

        #endregion

        private void DebugWrite(string msg)
        {
            #if DEBUG
            Debug.Write("ZAxisR2: ");
            Debug.Write(msg);
            #endif
        }

        /// <summary>
        /// Contains all configuration values for this modul 
        /// which are stored either 
        /// - in the hw flash config file when read in ReadConfigFile or 
        /// - in the config parameter when used in ReadUserIniFile.
        /// </summary>
        private class HWConfig
        {
            public int LiquidPosition
            {
                get;
                private set;
            }

            public int OocytePosition
            {
                get;
                private set;
            }

            public int ParkPos
            {
                get;
                private set;
            }

            public int TubePos
            {
                get;
                private set;
            }

            public int ChangeProbePos
            {
                get;
                private set;
            }

            public int CarrierTubePosZ
            {
                get;
                private set;
            }

            public int CarrierParkPosZ
            {
                get;
                private set;
            }

            public void ReadConfigFile(IniConfigSource cfg)
            {
                CarrierTubePosZ = cfg.Configs["Carrier"].GetInt("TubePosZ", 0);
                CarrierParkPosZ = cfg.Configs["Carrier"].GetInt("ParkPosZ", 0);
                ParkPos = cfg.Configs["ZAxisR2"].GetInt("ParkPos", 600);
                TubePos = cfg.Configs["ZAxisR2"].GetInt("TubePos", 600);
                ChangeProbePos = cfg.Configs["ZAxisR2"].GetInt("ChangeProbePos", 36000);
            }

            public void ReadUserIniFile(IniConfigSource cfg)
            {
                LiquidPosition = cfg.Configs["Options"].GetInt("ZAxisLiquidPosition", 2000);
                OocytePosition = cfg.Configs["Options"].GetInt("ZAxisOocytePosition", 800);
            }
        }
    }
}
