/*
 * Translates liquid-handler requests into calls on a DeviceGilson, using positions read from a
 * GilsonALH configuration file. The requests are moves to a rack tube, port, rinse or drain
 * station, or home, plus pump and valve control. The constructor reads the simulation flag from
 * the Driver section and switches to simulation when no device handle is passed; in that case no
 * DeviceGilson is created. Each positioning move first raises the probe with MoveUp, then moves in
 * XY, then lowers to the target Z. SetRacks has to be called before tube lookups, because slots
 * index into that list.
 */
using System;
using System.Collections.Generic;
using Roboocyte2Tools.GilsonAutomaticLiquidHandler;
using Branelor.Usb;
using Nini.Config;


namespace RoboCtl
{
    /// <summary>
    /// Wraps the liquid handler and its pump and valves. In simulation every command only reports
    /// its name and does nothing; valve queries return the state last set.
    /// </summary>
    public class ModuleGilson
    {
        /// <summary>
        /// Holds driver settings read from the configuration source.
        /// </summary>
        public class HWConfig
        {
            public Boolean SimulateGilson { get; private set; }

            public void ReadConfigFile(IniConfigSource cfg)
            {
                // Falls back to false when the key is absent.
                this.SimulateGilson = cfg.Configs["Driver"].GetBoolean("SimulateGilson", false);
            }
        }

        private Boolean Simulation;
        private IList<string> RackTypes;
        private DeviceGilson device;
        /// <summary>
        /// Valve states returned by IsSolenoidValveOn while simulating. Only indexes 0 and 1 exist,
        /// and both start off.
        /// </summary>
        private bool[] simSolenoidValves = new bool[2];

        public GilsonALH GilsonConfig { get; private set; }

        private ModuleGilson.HWConfig config;

        /// <summary>
        /// The GilsonALH file is loaded before the device check, so positions and rack descriptions
        /// are available in simulation too.
        /// </summary>
        public ModuleGilson(IniConfigSource cfg, String configGilsonFileName, CGilsonDeviceNet gilson)
        {
            this.config = new ModuleGilson.HWConfig();
            this.config.ReadConfigFile(cfg);
            this.Simulation = this.config.SimulateGilson;
            this.GilsonConfig = new GilsonALH(configGilsonFileName);
    
            if (gilson == null)
            {
                this.device = null;
                // Without a device handle, simulation is forced regardless of the configuration,
                // so every command returns before touching the null device.
                this.Simulation = true; 
                return;
            }
            this.device = new DeviceGilson(GilsonConfig.LiquidHandlerID, GilsonConfig.PeristalticPumpID, gilson);
        }

        public void SetRacks(IList<string> rackList)
        {
            this.RackTypes = rackList;
        }
        /// <summary>
        /// The slot is a zero-based index into the list given to SetRacks. The result is true when
        /// the configuration describes that rack type.
        /// </summary>
        public Boolean IsRackInSlotInGilsonConfig(int slot)
        {
            RackType r = this.GilsonConfig.GetRackDescription(this.RackTypes[slot]);
            return r != null;
        }
        /// <summary>
        /// A slot whose entry is null is skipped silently. No move happens and no simulation
        /// message is sent.
        /// </summary>
        public void MoveToTube(int slot, int tube)
        {
            if (this.RackTypes[slot] != null)
            {
                RackType r = this.GilsonConfig.GetRackDescription(this.RackTypes[slot]);
                if (r == null)
                {
                    // Slots are reported one-based in the message.
                    throw new ExcRoboControl(enExceptionSource.Gilson, "Rack in slot " + (slot+1).ToString() + " not found");
                }

                // calculate the index
                int trayXOffset = this.GilsonConfig.Tray.Width * slot + this.GilsonConfig.Tray.XOffset;
                int trayYoffset = this.GilsonConfig.Tray.YOffset;
                // For example, with 8 columns, tube 13 lands at row 1, column 5. x then becomes
                // Width*slot + XOffset + RowDistance + RowOffset.
                int rackRow = (tube / r.Columns);       // devide by the number of tubes per row to get the index 
                int rackCol = (tube % r.Columns);       // modulo to get the tube index 
                int x = trayXOffset + r.RowDistance * rackRow + r.RowOffset;        // use RowDistance here as tube distance in a row
                int y = trayYoffset + r.ColumnDistance * rackCol + r.ColumnOffset;  // use ColumnDistance as distance between tubes in the column
                int z = r.DownPos;
                // Positions are computed before this check, so an unknown rack throws even in
                // simulation.
                if (this.Simulation)
                {
                    this.DPSim("MoveToTube: " + slot.ToString() + ":" + tube.ToString());
                    return;
                }

                // The probe is raised first so the XY travel happens at the tray's ZUp height.
                this.MoveUp();
                this.device.MoveXY(x, y);
                this.device.MoveZ(z);
            }
        }

        public void MoveToPort(int port)
        {
            if (this.Simulation)
            {
                this.DPSim("MoveToPort: " + port.ToString());
                return;
            }
            this.MoveUp();
            // Ports are one-based. Port 1 reads TPorts[0].
            this.device.MoveXY(this.GilsonConfig.TPorts[port - 1].XPos, this.GilsonConfig.TPorts[port - 1].YPos);
            this.device.MoveZ(this.GilsonConfig.TPorts[port - 1].ZPos);

        }
        public void MoveToRinse()
        {
            if (this.Simulation)
            {
                this.DPSim("MoveToRinse");
                return;
            }
            this.MoveUp();
            this.device.MoveXY(this.GilsonConfig.RinseStation.XPos, this.GilsonConfig.RinseStation.YPos);
            this.device.MoveZ(this.GilsonConfig.RinseStation.ZPos);
            
        }
        public void MoveToDrain()
        {
            if (this.Simulation)
            {
                this.DPSim("MoveToDrain");
                return;
            }
            this.MoveUp();
            this.device.MoveXY(this.GilsonConfig.RinseStation.DrainXPos, GilsonConfig.RinseStation.DrainYPos);
            this.device.MoveZ(GilsonConfig.RinseStation.DrainZPos); 
        }
        public void MoveHome()
        {
            if (this.Simulation)
            {
                this.DPSim("MoveHome");
                return;
            }
             // Unlike the positioning moves, no MoveUp is issued first.
             this.device.MoveHome();
        }
        public void MoveUp()
        {
            if (this.Simulation)
            { 
                this.DPSim("MoveUp");
                return;
            }
            this.device.MoveZ(this.GilsonConfig.Tray.ZUp);
        }
        public void Reset()
        {
            if (this.Simulation)
            {
                this.DPSim("Reset");
                return;
            }
            this.device.Initialize();
        }

        public void SetPumpSpeed(int speed)
        {
            if (this.Simulation)
            {
                this.DPSim("SetPumpSpeed: " + speed.ToString());
                return;
            }
            this.device.SetPumpSpeed(speed);
        }
        public void SetPumpDirection(int direction)
        {
            if (this.Simulation)
            {
                this.DPSim("SetPumpDirection: " + direction.ToString());
                return;
            }
            this.device.SetPumpDirection(direction);
        }
        public void PumpStop()
        {
            if (this.Simulation)
            {
                this.DPSim("PumpStop");
                return;
            }
            // Stopping is done by setting the speed to zero. The direction setting is left
            // unchanged.
            this.device.SetPumpSpeed(0);
        }

        public bool IsSolenoidValveOn(int index)
        {
            if (this.Simulation)
            {
                this.DPSim("IsSolenoidValveOn: " + index.ToString());
                // Returns the state last set by SolenoidValveOn or SolenoidValveOff, which is
                // initially false.
                return this.simSolenoidValves[index];
            }
            return this.device.IsSolenoidValveOn(index);
        }
        public void SolenoidValveOn(int index)
        {
            if (this.Simulation)
            {
                this.DPSim("SolenoidValveOn: " + index.ToString());
                this.simSolenoidValves[index] = true;
                return;
            }
            this.device.SolenoidValveOn(index);
        }
        public void SolenoidValveOff(int index)
        {
            if (this.Simulation)
            {
                this.DPSim("SolenoidValveOff: " + index.ToString());
                this.simSolenoidValves[index] = false;
                return;
            }
            this.device.SolenoidValveOff(index);
        }

        /// <summary>
        /// Receives each command's text in simulation. The body is empty, so nothing is recorded.
        /// </summary>
        private void DPSim(String msg)
        {
        }
    }
}
