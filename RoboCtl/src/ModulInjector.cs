/*
 * Moves an injector axis whose absolute device position is treated as the volume it holds.
 * CurrentVolume reads that position, aspirating raises it and injecting lowers it by the requested
 * volume. ReadConfigFile loads the settings and decides whether the device runs simulated.
 * Aspirate draws the volume plus a safety surplus and then pushes the surplus back out, and Inject
 * checks that the current volume covers the request before it moves. Velocities from settings and
 * callers are divided by 1000 before they reach the device.
 */
using System.Threading;
using Nini.Config;
using RoboPropDll;

namespace RoboCtl
{
   public class ModulInjector
   {
      private DeviceInjector device;
      /// <summary>
      /// Queries the device position on every access. Inject reads it once into currVol so that its
      /// check and its move use the same value.
      /// </summary>
      public long CurrentVolume { get { return device.GetPositionI(); } }
      public int MaxVolume { get { return config.MaxVolume; } }
      public int MinRinseVolume { get { return config.MinimumRinseVolume; } }

      private HWConfig config;

      public ModulInjector(DeviceUSB deviceUSB)
      {
         config = new HWConfig();

         device = new DeviceInjector(deviceUSB);

         if (config.USBSimulation)
         {
            device.Simulation = true;
         }
      }

      public void ReadConfigFile(IniConfigSource cfg)
      {
         config.ReadConfigFile(cfg);

         // Simulation is first taken from the injector flag and then forced on when USB simulation
         // is set, so either flag enables it.
         device.Simulation = config.Simulation;
         if (config.USBSimulation)
         {
            device.Simulation = true;
         }
      }

      public void Reference(bool forceReference)
      {
         DebugWriteMovement("Reference");
         device.FindReferenceI(forceReference);
      }

      public void Home()
      {
         DebugWriteMovement(string.Format("Home", new object[0]));
         // Integer division by 1000, so velocities below 1000 become 0, and the default 70000
         // becomes 70.
         device.SetVelocityI(config.DefaultVelocityRinse / 1000);
         // Home moves to the MaxVolume position and Empty moves to position 0.
         device.MoveAbsI(config.MaxVolume);
      }

      public void Empty()
      {
         DebugWriteMovement(string.Format("Empty", new object[0]));
         device.SetVelocityI(config.DefaultVelocityWaste / 1000);
         device.MoveAbsI(0);
      }

      public void MoveToChangeNeedlePosition()
      {
         DebugWriteMovement("MoveToChangeNeedlePosition");
         device.SetVelocityI(config.DefaultVelocityChangeNeedle / 1000);
         device.MoveAbsI(config.ChangeNeedleVolume);
      }

      public void Aspirate(long volume)
      {
         Aspirate(volume, config.DefaultVelocitySample, 0);
      }

      public void Aspirate(long volume, int velocity)
      {
         Aspirate(volume, velocity, 0);
      }

      public void Aspirate(long volume, int velocity, int postAspiratePause)
      {
         // Worked example with the default safety volume of 1000: a volume of 10000 gives a
         // surplus of 11000. From CurrentVolume 0 the device moves to 11000, waits
         // postAspiratePause ms, and Inject then moves back to 10000, leaving exactly the
         // requested volume. The outer check rejects a surplus above MaxVolume on its own, and the
         // inner check rejects one that would pass MaxVolume from the current position.
         long surplus = volume + config.AspirateSafetyVolume;
         if (surplus <= config.MaxVolume)
         {
            if (CurrentVolume + surplus <= config.MaxVolume)
            {
               DebugWriteMovement(string.Format("Aspirate vol: {0}, current: {1}, surplus: {2}, velocity: {3}", volume, surplus, config.AspirateSafetyVolume, velocity));
               device.SetVelocityI(velocity / 1000);
               // The sum fits an int because it has already been checked against the int
               // MaxVolume.
               device.MoveAbsI((int)(CurrentVolume + surplus));
               Thread.Sleep(postAspiratePause);
               // The surplus is pushed back out at the same velocity used to aspirate it.
               Inject(config.AspirateSafetyVolume, velocity);
            }
            else
            {
               string msg = "Aspiration volume plus current volume exceeds the maximum volume.";
               DebugWriteMovement(string.Format("Aspirate more than max volume, vol: {0}, surplus: {1}, max: {2}", CurrentVolume + volume, config.AspirateSafetyVolume, config.MaxVolume));
               throw new ExcRoboControl(enExceptionSource.Injector, msg);
            }
         }
         else
         {
            string msg = "Try to aspirate more than max volume.";
            DebugWriteMovement(string.Format("Aspirate more than max volume, vol: {0}, surplus: {1}, max: {2}", CurrentVolume + volume, config.AspirateSafetyVolume, config.MaxVolume));
            throw new ExcRoboControl(enExceptionSource.Injector, msg);
         }
      }

      public void AspirateRinseWhileRunning(long volume, int postAspiratePause)
      {
         Aspirate(volume, config.DefaultVelocityRinse, postAspiratePause);
      }

      public void InjectRinseWhileRunning()
      {
         DebugWriteMovement("InjectRinse");
         // Injects the whole current volume, so the move ends at position 0.
         Inject(this.CurrentVolume, this.config.DefaultVelocityRinse);
      }

      public void InjectWaste(long volume)
      {
         // This repeats the check Inject performs itself; this method differs from Inject only in
         // using the waste velocity.
         if (CurrentVolume >= volume)
         {
            DebugWriteMovement(string.Format("InjectWaste: {0}, curr. vol: {1}, vel: {2}", volume, CurrentVolume, config.DefaultVelocityWaste));
            Inject(volume, config.DefaultVelocityWaste);
         }
         else
         {
            string msg = "Try to inject more than the current volume.";
            throw new ExcRoboControl(enExceptionSource.Injector, msg);
         }
      }

      public void Inject(long volume, int velocity)
      {
         long currVol = CurrentVolume;
         if (currVol >= volume)
         {
            DebugWriteMovement(string.Format("Inject: {0}, current: {1}, vel: {2} nl/s", volume, currVol, velocity / 1000));
            device.SetVelocityI(velocity / 1000);
            // Moves to the absolute target currVol minus volume; for example, 11000 current and
            // 1000 to inject give 10000. A volume equal to the current one ends at 0.
            device.MoveAbsI((int)(currVol - volume));
         }
         else
         {
            string msg = "Try to inject more than current volume.";
            throw new ExcRoboControl(enExceptionSource.Injector, msg);
         }
      }

      public void Inject(long volume)
      {
         Inject(volume, config.DefaultVelocitySample);
      }

      public void InjectCell(long volume, int velocity, int preInjectionPause, int postInjectionPause)
      {
         DebugWriteMovement("InjectCell");
         // Pauses are milliseconds passed to Thread.Sleep, which throws for a negative value other
         // than -1.
         Thread.Sleep(preInjectionPause);
         Inject(volume, velocity);
         Thread.Sleep(postInjectionPause);
      }



      private void DebugWriteMovement(string msg)
      {
      }

      /// <summary>
      /// Holds the injector settings, which stay zero or false until ReadConfigFile fills them from
      /// the "Injector" and "Driver" sections. Keys missing from the file take the defaults shown
      /// there.
      /// </summary>
      public class HWConfig
      {
         public bool Simulation { get; private set; }
         public int ChangeNeedleVolume { get; private set; }
         public int DefaultVelocityRinse { get; private set; }
         public int DefaultVelocitySample { get; private set; }
         public int DefaultVelocityWaste { get; private set; }
         public int MinimumSampleVolume { get; private set; }
         public int MinimumRinseVolume { get; private set; }
         public int MaxVolume { get; private set; }
         public int AspirateSafetyVolume { get; private set; }
         public int DefaultVelocityChangeNeedle { get; private set; }
         public bool USBSimulation { get; private set; }

         public HWConfig()
         {
         }

         public void ReadConfigFile(IniConfigSource cfg)
         {
            Simulation = cfg.Configs["Driver"].GetBoolean("SimulateInjector", false);
            ChangeNeedleVolume = cfg.Configs["Injector"].GetInt("ChangeNeedleVolume", 5000000);
            DefaultVelocityRinse = cfg.Configs["Injector"].GetInt("VelocityRinse", 70000);
            DefaultVelocitySample = cfg.Configs["Injector"].GetInt("VelocitySample", 70000);
            DefaultVelocityWaste = cfg.Configs["Injector"].GetInt("VelocityWaste", 70000);
            MaxVolume = cfg.Configs["Injector"].GetInt("MaxVolume", 5000000);
            MinimumSampleVolume = cfg.Configs["Injector"].GetInt("MinimumSampleVolume", 1000);
            MinimumRinseVolume = cfg.Configs["Injector"].GetInt("MinimumRinseVolume", 300000);
            AspirateSafetyVolume = cfg.Configs["Injector"].GetInt("AspirateSafetyVolume", 1000);
            USBSimulation = cfg.Configs["Driver"].GetBoolean("USBSimulation", false);
            DefaultVelocityChangeNeedle = cfg.Configs["Injector"].GetInt("VelocityChangeNeedle", 700000);
         }
      }

   }
}
