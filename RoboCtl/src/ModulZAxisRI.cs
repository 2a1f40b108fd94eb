/*
 * Extends the Z axis with target positions for tube aspiration, two rinse stations and waste, read
 * from the ZAxisRI, ZAxis and Carrier sections of an INI source. Each station target is the axis
 * adjustment position, plus the plate-floor distance, plus the carrier's Z offset, plus the
 * station offset. ReadConfigFile must run before the moves, because the HWConfig values stay 0
 * until then.
 */
using Branelor.Usb;
using Nini.Config;
using RoboPropDll;
using RoboTools;

namespace RoboCtl
{
    public class ModulZAxisRI : ModulZAxis
    {
        /// <summary>
        /// Holds the configured offsets; only ReadConfigFile writes the properties, and each
        /// missing key falls back to the default given beside it.
        /// </summary>
        class HWConfig
        {
            public int TubeAspiratePos { get; private set; }
            public int Rinse1Pos { get; private set; }
            public int Rinse2Pos { get; private set; }
            public int WastePos { get; private set; }
            public int ChangeNeedlePos { get; private set; }
            public int DefaultVelocity { get; private set; }
            public int CarrierSamplePosZ { get; private set; }
            public int CarrierRinse1PosZ { get; private set; }
            public int CarrierRinse2PosZ { get; private set; }
            public int CarrierWastePosZ { get; private set; }
            public void ReadConfigFile(IniConfigSource cfg)
            {
                TubeAspiratePos = cfg.Configs["ZAxisRI"].GetInt("TubeAspiratePos", 1000);
                Rinse1Pos = cfg.Configs["ZAxisRI"].GetInt("Rinse1Pos", 1000);
                Rinse2Pos = cfg.Configs["ZAxisRI"].GetInt("Rinse2Pos", 2000);
                WastePos = cfg.Configs["ZAxisRI"].GetInt("WastePos", 5000);
                ChangeNeedlePos = cfg.Configs["ZAxisRI"].GetInt("ChangeNeedlePos", 25000);
                // Velocity comes from the shared ZAxis section and is used only for the
                // needle-change move.
                DefaultVelocity = cfg.Configs["ZAxis"].GetInt("Velocity", 30);
                CarrierSamplePosZ = cfg.Configs["Carrier"].GetInt("SamplePosZ", 0);
                CarrierRinse1PosZ = cfg.Configs["Carrier"].GetInt("Rinse1PosZ", 0);
                CarrierRinse2PosZ = cfg.Configs["Carrier"].GetInt("Rinse2PosZ", 0);
                CarrierWastePosZ = cfg.Configs["Carrier"].GetInt("WastePosZ", 0);
            }
        }
        #region fields
        HWConfig config = new HWConfig();
        #endregion fields

        #region constructor
        public ModulZAxisRI(DeviceUSB deviceUSB, PropRobo.PropZAxis propZAxis)
            : base(deviceUSB, propZAxis)
        {
        }
        #endregion constructor

        #region public methods
        public void ReadConfigFile(IniConfigSource cfg)
        {
            // Reads the base settings first, then this axis's extra positions.
            base.ReadConfigFile(cfg);
            config.ReadConfigFile(cfg);
        }

        public void MoveToTubeAspiratePos()
        {
            // Example: adjustment 10000, plate-floor distance 2000, carrier sample Z 0 and the
            // default aspirate offset 1000 give a target of 13000.
            MoveAbs(PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToPlateFloor +
                config.CarrierSamplePosZ + config.TubeAspiratePos);
        }
        public void MoveToRinse1Pos()
        {
            MoveAbs(PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToPlateFloor +
                config.CarrierRinse1PosZ + config.Rinse1Pos);
        }
        public void MoveToRinse2Pos()
        {
            MoveAbs(PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToPlateFloor +
                config.CarrierRinse2PosZ + config.Rinse2Pos);
        }
        public void MoveToWastePos()
        {
            MoveAbs(PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToPlateFloor +
                config.CarrierWastePosZ + config.WastePos);
        }
        #endregion public methods

        #region debug
        /// <summary>
        /// Empty body, so the message is discarded.
        /// </summary>
        private void DebugWriteMovement(string msg)
        {
        }
        #endregion debug

        #region test methods
        public void MoveToChangeNeedlePosition()
        {
            DebugWriteMovement("MoveToChangeNeedlePosition");
            // ChangeNeedlePos is an absolute target, not offset by the adjustment position or
            // carrier, and the move uses the configured velocity (default 30).
            MoveAbs(config.ChangeNeedlePos, config.DefaultVelocity);
        }

        #endregion test methods
    }
}
