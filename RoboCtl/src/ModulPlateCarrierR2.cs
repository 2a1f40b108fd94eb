/*
 * Extends the plate carrier module with two fixed targets, a park position and a tube position,
 * read from the "Carrier" settings section and reached through the base class's
 * MoveToPredefinedDistance. ReadConfigFile loads the base settings first and then these positions,
 * so both stay at (0, 0) until it has run.
 */
using RoboPropDll;
using static RoboPropDll.PropRobo;
using Nini.Config;


namespace RoboCtl
{
   public class ModulPlateCarrierR2 : ModulPlateCarrier
   {
      private HWConfig config = new HWConfig();

      public ModulPlateCarrierR2(DeviceUSB deviceUSB, PropPlateCarrier propPlateCarrier)
         : base(deviceUSB, propPlateCarrier)
      {
      }

      public void ReadConfigFile(IniConfigSource cfg)
      {
         base.ReadConfigFile(cfg);
         config.ReadConfigFile(cfg);
      }

      public void MoveToParkPos()
      {
         DebugWriteMovement("MoveToParkPos");
         MoveToPredefinedDistance(config.ParkPos);
      }

      public void MoveToTubePos()
      {
         DebugWriteMovement("MoveToTubePos");
         MoveToPredefinedDistance(config.TubePos);
      }



      private class HWConfig
      {
         public Position ParkPos { get; private set; }
         public Position TubePos { get; private set; }

         public HWConfig()
         {
            ParkPos = new Position(0, 0);
            TubePos = new Position(0, 0);
         }

         public void ReadConfigFile(IniConfigSource cfg)
         {
            // The Position objects created in the constructor are updated in place rather than
            // replaced. Both default to X 97000 and Y 119150 when the keys are missing.
            ParkPos.X = cfg.Configs["Carrier"].GetInt("ParkPosX", 97000);
            ParkPos.Y = cfg.Configs["Carrier"].GetInt("ParkPosY", 119150);

            TubePos.X = cfg.Configs["Carrier"].GetInt("TubePosX", 97000);
            TubePos.Y = cfg.Configs["Carrier"].GetInt("TubePosY", 119150);
         }
      }
   }
}
