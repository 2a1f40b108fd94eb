using System.Threading;
using Nini.Config;
using Branelor.Usb;
using RoboPropDll;

namespace RoboCtl
{
    public class ModulPlateCarrier
    {

        #region configuration
        private class HWConfig
        {
            public bool Simulation { get; private set; }
            public int WaitTimeAfterAirCushionOn { get; private set; }
            public int WaitTimeAfterAirCushionOff { get; private set; }
            public int Velocity { get; private set; }
            public int VelocityManual { get; private set; }
            public int TableXRange { get; private set; }
            public int TableYRange { get; private set; }
            public int SingleStepSize { get; private set; }
            public bool USBSimulation { get; private set; }

            public void ReadConfigFile(IniConfigSource cfg)
            {
                Simulation = cfg.Configs["Driver"].GetBoolean("SimulatePlateCarrier", false); 
                TableXRange = cfg.Configs["General"].GetInt("TableXRange", 0);
                TableYRange = cfg.Configs["General"].GetInt("TableYRange", 0);
                Velocity = cfg.Configs["Carrier"].GetInt("Velocity", 10000);
                VelocityManual = cfg.Configs["Carrier"].GetInt("VelocityManual", 25000);
                WaitTimeAfterAirCushionOff = cfg.Configs["Carrier"].GetInt("WaitTimeAfterAirCushionOff", 0);
                WaitTimeAfterAirCushionOn = cfg.Configs["Carrier"].GetInt("WaitTimeAfterAirCushionOn", 100);
                SingleStepSize = cfg.Configs["Carrier"].GetInt("SingleStepSize", 30);
                USBSimulation = cfg.Configs["Driver"].GetBoolean("USBSimulation", false);
            }
        }
        private HWConfig config = new HWConfig();
        #endregion
        
        public PropPlateConfig PlateDefinition { get; set; }
        
        public PropRobo.PropPlateCarrier PropPlateCarrier { get; private set; }

        private DeviceCarrier device;

        public Position CurrentPosition {
            get
            {
                Position ret = new Position();
                // The drive counts in negative units 1000 times finer than Position. Integer
                // division truncates toward zero, so a raw -12345 reads as 12.
                ret.X = -device.GetPositionXY().X / 1000;
                ret.Y = -device.GetPositionXY().Y / 1000;
                return ret;
            }
        }

        // switch, controls airCushion after 
        public bool AirCushionOnOff { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PlateCarrier"/> class.
        /// </summary>
        public ModulPlateCarrier(DeviceUSB deviceUSB, PropRobo.PropPlateCarrier propPlateCarrier)
        {
            device = new DeviceCarrier(deviceUSB);
            // The config is not read yet at this point, so USBSimulation is false here and this
            // branch cannot fire. Only ReadConfigFile applies simulation.
            if (config.USBSimulation)
            {
                device.Simulation = true; //Test
            }

            PropPlateCarrier = propPlateCarrier;
            // With this default, every MoveAbs switches the cushion on before the move and off
            // after it.
            AirCushionOnOff = true; 
        }

        protected void ReadConfigFile(IniConfigSource cfg)
        {
            config.ReadConfigFile(cfg);
            // Simulation is taken from the file first, and USBSimulation then forces it on
            // regardless. Both flags must be false to drive the real hardware.
            device.Simulation = config.Simulation;
            if (config.USBSimulation)
            {
                device.Simulation = true; //Test
            }
        }

        #region High level methods

        /// <summary>
        /// Gets the air pressure.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ExcRoboControl">in crasesof serious failute</exception>
        public bool GetAirPressure(out int pressure)
        {
            DebugWriteMovement("GetAirPressure");

            return device.GetAirPressure(out pressure);
        }

        /// <summary>
        /// Sets the air cushion.
        /// </summary>
        /// <param name="on">if set to <c>true</c> [on].</param>
        public void AirCushion(bool on)
        {
            DebugWriteMovement("AirCushion " + (on ? "on" : "off"));
            device.AirCushion(on);
        }

        /// <summary>
        /// Determines whether [is air cushion on].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is air cushion on]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAirCushionOn()
        {
            return device.IsAirCushionOn();
        }

        /// <summary>
        /// Driver even after power off remembers is reference was found or not.
        /// If forceReference is true, driver always starts seeking reference
        /// </summary>
        /// <param name="forceReference"></param>
        public void Reference(bool forceReference)
        { 
            DebugWriteMovement("Reference " + (forceReference ? "forced" : "not forced"));

            device.FindReferenceXY(forceReference);
        }

        /// <summary>
        /// Determines whether driver has reference or not
        /// </summary>
        /// <returns></returns>
        public bool HasReference()
        {
            return device.HasReferenceXY();
        }

        /// <summary>
        /// Moves carrier to home position
        /// </summary>
        public void Home()
        {
            DebugWriteMovement("Home"); 
            // Home goes through the same range check, so it always succeeds because 0,0 is never
            // negative or beyond the range.
            MoveAbs(new Position(0, 0));
        }

        /// <summary>
        /// Moves the plate carrier motors to a given position.
        /// Parameters are in [cm]
        /// </summary>
        /// <param name="X">The X.</param>
        /// <param name="Y">The Y.</param>
        public void MoveToPosition(Position pos)
        {
            DebugWriteMovement("MoveToPosition");
            MoveAbs(pos);
        }

        /// <summary>
        /// Moves to absolute stored Adjustment position.
        /// </summary>
        public void MoveToCoarsePosition()
        {
            DebugWriteMovement("MoveToCoarsePosition");
            // This needs AdjustmentPosition to lie inside the table range, or MoveAbs throws.
            MoveAbs(PropPlateCarrier.AdjustmentPosition);
        }

        /// <summary>
        /// Sets the alignment position.
        /// </summary>
        /// <param name="AdjustmentPosition">The adjustment position.</param>
        internal void SetAlignmentPosition()
        {
            DebugWriteMovement(string.Format("SetAdjustment: {0}, {1}", CurrentPosition.X, CurrentPosition.Y));
            // CurrentPosition reads the device again on each access, so the logged value and the
            // stored value come from separate reads.
            PropPlateCarrier.AdjustmentPosition = CurrentPosition;
        }

        /// <summary>
        /// Gets the alignment position.
        /// </summary>
        /// <returns></returns>
        internal Position GetAlignmentPosition()
        {
            return PropPlateCarrier.AdjustmentPosition;
        }

		/// <summary>
		/// Moves one step to the right, if SingleStepSize is defined
		/// </summary>
        public void StepRight()
        {
            // A step to the right lowers X. At X below SingleStepSize, for example X=20 with step
            // 30, the target is -10 and MoveAbs throws, so no move takes place.
            MoveAbs(new Position(CurrentPosition.X - config.SingleStepSize, CurrentPosition.Y));
        }

        /// <summary>
        /// Moves one step to the back, if SingleStepSize is defined
        /// </summary>
        public void StepBack()
        {
            MoveAbs(new Position(CurrentPosition.X, CurrentPosition.Y - config.SingleStepSize));
        }

        /// <summary>
        /// Moves one step forth, if SingleStepSize is defined
        /// </summary>
        public void StepForth()
        {
            // Forth raises Y, so near TableYRange the target goes beyond the range and throws.
            MoveAbs(new Position(CurrentPosition.X, CurrentPosition.Y + config.SingleStepSize));
        }

        /// <summary>
        /// Moves one step to the left, if SingleStepSize is defined
        /// </summary>
        public void StepLeft()
        {
            MoveAbs(new Position(CurrentPosition.X + config.SingleStepSize, CurrentPosition.Y));
        }

        /// <summary>
        /// Moves the carrier right until stop is requested.
        /// </summary>
        public void MoveAsyncRight()
        {
            // Right and back run toward 0 and left and forth toward the range limit. The move ends
            // at the table edge unless StopAsyncMove comes first.
            MoveAbsAsync(new Position(0, CurrentPosition.Y));
        }

        /// <summary>
        /// Moves the carrier left until stop is requested.
        /// </summary>
        public void MoveAsyncLeft()
        {
            // With TableXRange left at its default of 0, the target 0 is accepted but no leftward
            // travel can happen.
            MoveAbsAsync(new Position(config.TableXRange, CurrentPosition.Y));
        }

        /// <summary>
        /// Moves the carrier back until stop is requested.
        /// </summary>
        public void MoveAsyncBack()
        {
            MoveAbsAsync(new Position(CurrentPosition.X, 0));
        }

        /// <summary>
        /// Moves the carrier forth until stop is requested.
        /// </summary>
        public void MoveAsyncForth()
        {
            MoveAbsAsync(new Position(CurrentPosition.X, config.TableYRange));
        }

        /// <summary>
        /// Stops the async move.
        /// </summary>
        public void StopAsyncMove()
        {
            try
            {
                device.StopAsyncMoveXY();
            }
            catch (CUsbExceptionNet ex)
            {
                // USB errors are wrapped so callers only ever see ExcRoboControl from the carrier.
                throw new ExcRoboControl(enExceptionSource.USBDll, ex.Message);
            }
        }
        #endregion
        
        #region Plate functions
        /// <summary>
		/// This function moves the hotel carrier holding a microtiter plate
		/// to a well of the plate. The well is specified with its well name.
		/// Adjustment position is important!
		/// The function uses the dimensions of the microtiter plate that are stored
		/// in the device definition file (*.xds).
		/// NOTE: This function is very time-consuming!
		/// </summary>
		/// <param name="WellName">well name</param>
		public void MoveToWell(string WellName)
        {
            // This throws NullReferenceException if PlateDefinition has not been assigned.
            MoveToWell(PlateDefinition.GetIndexFromWellName(WellName));
        }

		/// <summary>
        /// This function moves the hotel carrier holding a microtiter plate
        /// to a well of the plate. The well is specified with its well index.
        /// Adjustment position is important!
        /// The function uses the dimensions of the microtiter plate that are stored
        /// in the device definition file (*.xds).
        /// NOTE: This function is very time-consuming!
        /// </summary>
        /// <param name="WellIndex">well name</param>
        public void MoveToWell(int WellIndex)
        {
            DebugWriteMovement(string.Format("MoveToWell: {0}", WellIndex));
            // The well distance is measured from A1, so A1Offset is added before converting to
            // table coordinates.
            MoveToPredefinedDistance(PlateDefinition.GetDistance(WellIndex) + PlateDefinition.A1Offset);
        }

		protected void MoveToPredefinedDistance(Position dist)
		{
			// X adds the plate distance and Y subtracts it, because the plate's Y axis runs
			// opposite to the table's Y axis. For example, an adjustment Y of 50000 with a
			// distance Y of 9000 gives a target Y of 41000.
			int x = PropPlateCarrier.AdjustmentPosition.X + PlateDefinition.DistanceZeroToAdjustment.X + dist.X;
			int y = PropPlateCarrier.AdjustmentPosition.Y - PlateDefinition.DistanceZeroToAdjustment.Y - dist.Y;

			this.MoveAbs(new Position(x, y));
		}
        #endregion

        #region Low level methods

        /// <summary>
        /// This uses the same limits as MoveAbs, but it runs at VelocityManual and never switches
        /// the air cushion.
        /// </summary>
        private void MoveAbsAsync(Position pos)
        {
            // check whether position is OK to avoid irreversible damage
            if (pos.X < 0 || pos.Y < 0)
            {
                string msg = string.Format("Try to move to negative coordinates: {0},{1}", pos.X, pos.Y);
                DebugWriteMovement(msg);
                throw new ExcRoboControl(enExceptionSource.Carrier, msg);
            }

            // Both ranges default to 0, so unless they are configured, every target other than 0,0
            // is rejected.
            if (pos.X > config.TableXRange ||
                pos.Y > config.TableYRange)
            {
                string msg = string.Format("Carrier: Try to move outside of table range x: {0}, xrange: {1}, y: {2}, yrange: {3}", pos.X, config.TableXRange, pos.Y, config.TableYRange);
                DebugWriteMovement(msg);
                throw new ExcRoboControl(enExceptionSource.Carrier, msg);
            }

            try
            {
                device.SetVelocityXY(config.VelocityManual);
                // This call returns before the motion ends, and StopAsyncMoveXY halts it.
                device.MoveAbsXYAsync(-pos.X * 1000, -pos.Y * 1000);
            }
            catch (CUsbExceptionNet ex)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, ex.Message);
            }
        }


        /// <summary>
        /// Moves the X/Y axis absolute.
        /// if X or Y become negative after adding offset, then
        /// a high pitched noise may occur and board may overheat.
        /// valid requested value must be in [cm]
        /// </summary>
        /// <param name="X">The X position in cm</param>
        /// <param name="Y">The Y position in cm</param>
        private void MoveAbs(Position pos)
        {
            // check whether position is OK to avoid irreversible damage
            if (pos.X < 0 || pos.Y < 0)
            {
                string msg = string.Format("Try to move to negative coordinates: {0},{1}", pos.X, pos.Y);
                DebugWriteMovement(msg);
                throw new ExcRoboControl(enExceptionSource.Carrier, msg);
            }

            if (pos.X > config.TableXRange ||
                pos.Y > config.TableYRange)
            {
                string msg = string.Format("Carrier: Try to move outside of table range x: {0}, xrange: {1}, y: {2}, yrange: {3}", pos.X, config.TableXRange, pos.Y, config.TableYRange);
                DebugWriteMovement(msg);
                throw new ExcRoboControl(enExceptionSource.Carrier, msg);
            }

            try
            {
                // Velocity and the cushion must be set before the blocking move starts.
                device.SetVelocityXY(config.Velocity);

                // The cushion is only switched on if it is not already on, which avoids the
                // settling wait on moves that follow each other.
                if (AirCushionOnOff && !device.IsAirCushionOn())
                {
                    device.AirCushion(true);
                    // The wait lets the air cushion build up before the carrier moves. Its default
                    // is 100.
                    Thread.Sleep(config.WaitTimeAfterAirCushionOn);
                }

                // Position units are multiplied by 1000 and negated for the drive. Values above
                // int.MaxValue/1000, about 2147483, overflow without being detected.
                device.MoveAbsXY(-pos.X * 1000, -pos.Y * 1000);

                if (AirCushionOnOff)
                {
                    // After each move the cushion is switched off, so the next move always waits
                    // for it again. If the move throws, the cushion stays on.
                    device.AirCushion(false);
                    Thread.Sleep(config.WaitTimeAfterAirCushionOff);
                }
            }
            catch (CUsbExceptionNet ex)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, ex.Message);
            }
        }
        #endregion

        #region Helper methods
        protected void DebugWriteMovement(string msg)
        {
        }
        #endregion

    }
}
