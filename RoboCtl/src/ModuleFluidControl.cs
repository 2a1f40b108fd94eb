using Nini.Config;
using Branelor.Usb;

using System.ComponentModel;     // BackgroundWork/ReportProgress
using System.Threading;          // member: class Thread

namespace RoboCtl
{
    /// <summary>
    /// The Roboflow module.
    /// </summary>
    public class ModuleFluidControl
    {
        /// <summary>
        /// Null whenever the module runs in simulation; every device call is guarded by the
        /// Simulation check.
        /// </summary>
        private DeviceFluidControl device;


        /// <summary>
        /// values read from the config file
        /// </summary> 
        private HWConfig config;

        /// <summary>
        /// flag indication if the module is in simulation mode 
        /// </summary>
        private bool Simulation;


        private bool[] ValveStates;
        private bool[] PumpStates;
        private int[] PumpSpeeds;

        /// <summary>
        /// Constructor for ModuleFluidControl class
        /// </summary>
        /// <param name="roboFlow">the fluid device, null for simulation</param>
        /// <param name="cBranelorBus_MotorControlNet">the object that controls the USB connection</param>
        /// <param name="cfg">the INI file config object</param>
        public ModuleFluidControl(CRoboFluidDeviceNet roboFlow, CBranelorBus_MotorControlNet cBranelorBus_MotorControlNet, Nini.Config.IniConfigSource cfg)
        {
            config = new HWConfig();
            config.ReadConfigFile(cfg);

            // Simulation is on if either config flag is set or no device was passed.
            Simulation = config.Simulation;
            if (config.USBSimulation)
            {
                Simulation = true;
            }

            if (roboFlow == null)
            {
                device = null;
                Simulation = true;
            }
            else
            {
                device = new DeviceFluidControl(roboFlow, cBranelorBus_MotorControlNet);
            }

            // Simulated valve states only; one flag per configured valve, all closed at start.
            ValveStates = new bool[config.NumberOfValves];
            // Two pumps; pump indices index these arrays directly, so only 0 and 1 are valid.
            PumpStates = new bool[2];
            PumpStates[0] = false;
            PumpStates[1] = false;

            PumpSpeeds = new int[2];
            PumpSpeeds[0] = 0;
            PumpSpeeds[1] = 0;
        }

        public void OpenValve(int valve)
        {
            if (Simulation)
            {
                CloseAllValves();
                ValveStates[valve] = true;
                return;
            }

            device.OpenValve(valve);
        }

        /// <summary>
        /// return number of Valves
        /// </summary>
        public int GetNumberOfValves()
        {
            return config.NumberOfValves;
        }

        /// <summary>
        /// return maximum speed of the Valves-Pump
        /// </summary>
        public short GetMaxValvePumpSpeed()
        {
            return config.MaxValvePumpSpeed;
        }

        /// <summary>
        /// return maximum speed of the Waste-Pump
        /// </summary>
        public short GetMaxWastePumpSpeed()
        {
            return config.MaxWastePumpSpeed;
        }

        /// <summary>
        /// return default speed of the Valve-Pump
        /// (This is the standard speed used by infusion or by filling well with liquid)
        /// </summary>
        public short GetDefaultValvePumpSpeed()
        {
            return config.DefaultValvePumpSpeed;
        }

        /// <summary>
        /// return default speed of the Waste-Pump
        /// (This is the standard speed used by removing waste-liquid from wells)
        /// </summary>
        public short GetDefaultWastePumpSpeed()
        {
            return config.DefaultWastePumpSpeed;
        }

        /// <summary>
        /// get current open valve;
        /// oly one valve can be open at a time;
        /// used for RoboCtl.OpenValve
        /// </summary>
        /// <returns>index of open valve
        ///          if there is no open valve, -1 will be returned
        /// </returns>
        public int GetOpenValve()
        {
            // Returns the first open valve found, scanning from index 0.
            for (int i = 0; i < GetNumberOfValves(); i++)
            {
                if (IsValveOpen(i))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Close all Valves
        /// </summary>
        public void CloseAllValves()
        {
            if (Simulation)
            {
                for (int i = 0; i < GetNumberOfValves(); i++)
                {
                    ValveStates[i] = false;
                }
                return;
            }

            device.CloseAllValves();
        }

        /// <summary>
        /// check if a single valve is open
        /// </summary>
        /// <param name="valve">the valve</param>
        /// <returns> true if the valve is open
        ///           false if the valve is close
        /// </returns> 
        public bool IsValveOpen(int valve)
        {
            if (Simulation)
            {
                return ValveStates[valve];
            }

            return device.GetSingleValve(valve);
        }

        /// <summary>
        /// check if pump is on
        /// </summary>
        /// <param name="pumpIndex">the pump</param>
        /// <returns> true if the pump is on
        ///           false if the pump is off
        /// </returns> 
        public bool IsPumpOn(int pumpIndex)
        {
            if (Simulation)
            {
                return PumpStates[pumpIndex];
            }

            return device.IsPumpOn(pumpIndex);
        }

        /// <summary>
        /// switch pump on at given speed (switch off first, which stops the pump)
        /// </summary>
        /// <param name="index">the pumptype</param>
        /// <param name="speed">the pump speed</param>
        public void PumpOn(int index, short speed)
        {
            short speed2 = speed;
            if (index == ControlR2.WASTE_PUMP_INDEX)
            {
                // The waste pump runs with the negated speed; speeds stay within short, so e.g.
                // 1000 becomes -1000.
                speed2 = (short)-speed;  // WastePump uses negative speed
            }

            if (Simulation)
            {
                // Simulation records only on/off, not the speed.
                PumpStates[index] = true;
                return;
            }

            device.Pump(index, true, speed2);
        }

        /// <summary>
        /// switch pump on with new speed (no switch off in between)
        /// </summary>
        /// <param name="index">the pumptype</param>
        /// <param name="speed">the pump speed</param>
        public void SetPumpSpeed(int index, short speed)
        {
            short speed2 = speed;
            if (index == ControlR2.WASTE_PUMP_INDEX)
            {
                speed2 = (short)-speed;  // WastePump uses negative speed
            }

            if (Simulation)
            {
                PumpStates[index] = true;
                return;
            }

            device.SetPumpSpeed(index, true, speed2);
        }

        /// <summary>
        /// switch pump off
        /// </summary>
        /// <param name="index">the pumptype</param>
        public void PumpOff(int index)
        {
            if (Simulation)
            {
                PumpStates[index] = false;
                return;
            }

            // Off is sent as the same pump command with speed 0.
            device.Pump(index, false, 0);
        }


        //--------------------------------------------------------------------
        /// <summary>
        /// Struct holding values read from config file
        /// </summary>
        private class HWConfig
        {
            /// <summary> indicating the maximum speed of waste-pump </summary>
            public short MaxWastePumpSpeed { get; private set; }
            /// <summary> indicating the maximum speed of valve-pump </summary>
            public short MaxValvePumpSpeed { get; private set; }
            /// <summary> indicating the default speed of waste-pump </summary>
            public short DefaultWastePumpSpeed { get; private set; }
            /// <summary> indicating the default speed of valve-pump </summary>
            public short DefaultValvePumpSpeed { get; private set; }

            /// <summary> indicating if the hardware module is used in simulation mode </summary>
            public bool Simulation { get; private set; }
            /// <summary> indicating if the USB module is used in simulation mode </summary>
            public bool USBSimulation { get; private set; }

            /// <summary>
            /// read config variables from config file, set local variables
            /// </summary>
            /// <param name="cfg"></param>
            public void ReadConfigFile(Nini.Config.IniConfigSource cfg)
            {
                // is the hardware module simulated only
                Simulation = cfg.Configs["Driver"].GetBoolean("SimulateRoboflow", false);
                // is the USB interface simulated only 
                USBSimulation = cfg.Configs["Driver"].GetBoolean("USBSimulation", false);

                // Config integers are cast to short; values beyond 32767 wrap instead of failing.
                MaxValvePumpSpeed = (short)cfg.Configs["Roboflow"].GetInt("MaxValvePumpSpeed", 10000);
                MaxWastePumpSpeed = (short)cfg.Configs["Roboflow"].GetInt("MaxWastePumpSpeed", 20000);
                DefaultValvePumpSpeed = (short)cfg.Configs["Roboflow"].GetInt("DefaultValvePumpSpeed", 1000);
                DefaultWastePumpSpeed = (short)cfg.Configs["Roboflow"].GetInt("DefaultWastePumpSpeed", 1000);
            }

            /// <summary>
            /// Fixed at 12 valves; not read from the config file.
            /// </summary>
            public int NumberOfValves = 12;

        } // HWConfig
    }
}
