/*
 * Builds the amplifier driver from settings when it is constructed. It reads the "Driver" and
 * "Amplifier" sections, creates a fresh PropAmplifier, and picks a simulated device when either
 * amplifier or USB simulation is set, otherwise the hardware device on the given USB connection.
 * The remaining settings are then copied onto whichever device was chosen, so the simulated and
 * hardware devices receive the same gains and simulation options.
 */
using RoboPropDll;
using Nini.Config;

namespace RoboCtl
{
   class ModuleAmplifier
   {
      public PropAmplifier PropAmplifier;
      public DeviceAmplifier device;
      private HWConfig config;
      public ModuleAmplifier(DeviceUSB deviceUSB, IniConfigSource cfg)
      {
         config = new HWConfig();
         config.ReadConfigFile(cfg);

         PropAmplifier = new PropAmplifier();
         // The simulated device receives null in place of the USB connection. Both variants get
         // the same segment duration and share the PropAmplifier created just above.
         if (config.SimulateAmplifier || config.USBSimulation)
            device = new DeviceAmplifierSim(PropAmplifier, null, config.SegmentDuration);
         else
            device = new DeviceAmplifierR2(PropAmplifier, deviceUSB, config.SegmentDuration);

         device.SimDataMode = config.SimDataMode;
         device.ClamAmpSimulation = config.ClampAmpSimulation;
         device.ClamAmpSimNoise = config.ClamAmpSimNoise;
         device.DefaultPGain = config.DefaultPGain;
         device.DefaultIGain = config.DefaultIGain;
         device.CXOptimum = config.CXOptimum;
         device.CXGain = config.CXGain;
      }

      public class HWConfig
      {
         public bool SimulateAmplifier { get; private set; }
         public int SimDataMode { get; private set; }
         public bool USBSimulation { get; private set; }
         public bool ClampAmpSimulation { get; private set; }
         public int ClamAmpSimNoise { get; private set; }
         public int SegmentDuration { get; private set; }
         public int DefaultPGain { get; private set; }
         public int DefaultIGain { get; private set; }
         public int CXOptimum { get; private set; }
         public int CXGain { get; private set; }

         public HWConfig()
         {
         }

         public void ReadConfigFile(IniConfigSource cfg)
         {
            SimulateAmplifier = cfg.Configs["Driver"].GetBoolean("SimulateAmplifier", false);
            SimDataMode = cfg.Configs["Amplifier"].GetInt("SimDataMode", 1);
            USBSimulation = cfg.Configs["Driver"].GetBoolean("USBSimulation", false);
            ClampAmpSimulation = cfg.Configs["Amplifier"].GetBoolean("ClampAmpSimulation", false);
            SegmentDuration = cfg.Configs["Amplifier"].GetInt("SegmentDuration", 200000);
            ClamAmpSimNoise = cfg.Configs["Amplifier"].GetInt("ClampAmpSimNoise", 0);
            DefaultPGain = cfg.Configs["Amplifier"].GetInt("DefaultPGain", 1000);
            DefaultIGain = cfg.Configs["Amplifier"].GetInt("DefaultIGain", 100);
            CXOptimum = cfg.Configs["Amplifier"].GetInt("CXOptimum", 400000);
            CXGain = cfg.Configs["Amplifier"].GetInt("CXGain", 8);
         }
      }

   }
}
