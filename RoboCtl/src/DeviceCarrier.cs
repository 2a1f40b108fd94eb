using Nini.Config;
using RoboPropDll;
using Branelor.Usb;
using System.Threading;

namespace RoboCtl
{
    /// <summary>
    /// class representing carrier device
    /// </summary>
    public class DeviceCarrier
    {
        /// <summary>
        /// There are two simulation flags: this class's own Simulation property and usb.Simulation.
        /// Some methods check only the first.
        /// </summary>
        private DeviceUSB usb;

        private Position simPosXY;
        private bool simAirCushiom = false;
        private int simMinAirPressure;

        public bool Simulation { get; set; }

        /// <summary>
        /// ctor. of CLS_Carrier; Kopplung an USB-Device-Klasse
        /// </summary>
        /// <param name="Device">USB-Device</param>
        public DeviceCarrier(DeviceUSB usb)
        {
            this.usb = usb;
            simPosXY = new Position();
        }

        #region DLL calls

        /// <summary>
        /// returns the current carrier position
        /// </summary>
        /// <returns>present position in steps</returns>
        public Position GetPositionXY()
        {
            if (Simulation)
            {
                // Returns the same simulated Position instance each time, so callers that change
                // it also change the simulated state.
                return simPosXY;
            }
            try
            {
                int x = 0, y = 0;
                usb.Port.GetCurrentPositionXY(out x, out y);
                return new Position(x, y);
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }

        }

        /// <summary>
        /// moves the carrier to its reference position
        /// </summary>
        /// <param name="forceRefernece">references even if the carrier already has a reference</param>
        public void FindReferenceXY(bool forceRefernece)
        {
            if (Simulation)
            {
                simPosXY.X = 0;
                simPosXY.Y = 0;
                return;
            }
            // When only the USB layer simulates, referencing is skipped without changing any
            // position.
            if (!usb.Simulation)
            {
                try
                {
                    // The device reports 0 when not referenced; forceRefernece re-runs the
                    // reference anyway.
                    if (usb.Port.HasRefXY() == 0 || forceRefernece)
                    {
                        // The air cushion is raised for the reference run and lowered afterwards.
                        // If FindReferenceXY throws, the cushion stays out.
                        AirCushion(true);
                        usb.Port.FindReferenceXY();
                        AirCushion(false);
                    }
                }
                catch (CUsbExceptionNet exc)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
                }
            }
        }

        /// <summary>
        /// checks wether the carrier has been referenced in this session.
        /// </summary>
        /// <returns>true if carrier has been referenced, false if not</returns>
        public bool HasReferenceXY()
        {
            if (Simulation)
            {
                return true;
            }
            if (!usb.Simulation)
            {
                try
                {
                        // Only an exact value of 1 counts as referenced.
                        return (usb.Port.HasRefXY() == 1);
                }
                catch (CUsbExceptionNet exc)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
                }
            }
            else
            {
                // A simulated USB layer always reports the carrier as referenced.
                return true;
            }
        }

        /// <summary>
        /// basic movement command for the carrier
        /// </summary>
        /// <param name="X">destination in steps</param>
        /// <param name="Y">destination in steps</param>
        public void MoveAbsXY(int x, int y)
        {
            if (Simulation)
            {
                simPosXY.X = x;
                simPosXY.Y = y;
                return;
            }
            try
            {
                usb.Port.MoveAbsXY(x, y);
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }

        /// <summary>
        /// Starts a non-blocking movement of the carrier to the given position. 
        /// </summary>
        /// <param name="X">destination x</param>
        /// <param name="Y">destination y</param>
        public void MoveAbsXYAsync(int x, int y)
        {
            if (Simulation)
            {
                simPosXY.X = x;
                simPosXY.Y = y;
                return;
            }
            try
            {
                // The extra 0 argument selects the non-blocking overload, so the call returns
                // while the carrier still moves.
                usb.Port.MoveAbsXY(x, y, 0);
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }

        /// <summary>
        /// Stops all carrier movement
        /// </summary>
        public void StopAsyncMoveXY()
        {
            // In simulation the move has already completed, so there is nothing to stop.
            if (Simulation)
                return;
            try
            {
                usb.Port.StopMovementXY();
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }


        /// <summary>
        /// Sets the max move speed of the carrier. Value will only be accepted if within 50 <= v <= 65535. Standard is 600.
        /// </summary>
        /// <param name="v"> the new speed value</param>
        public void SetVelocityXY(int v)
        {
            if (Simulation)
                return;
            try
            {
                usb.Port.SetVelocityXY(v);
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }

        /// <summary>
        /// pushs out or retracts air cushion
        /// </summary>
        /// <param name="Open"> true pushes air cushion out</param>
        public void AirCushion(bool open)
        {
            if (Simulation)
            {
                simAirCushiom = open;
                return;
            }
            if (!usb.Simulation)
            {
                try
                {
                    if (open)
                    {
                        // 1 pushes the cushion out and 0 retracts it.
                        usb.Port.SetCurrentAndAirXY((ushort)1);
                    }
                    else
                    {
                        usb.Port.SetCurrentAndAirXY((ushort)0);
                    }
                }
                catch (CUsbExceptionNet exc)
                {
                    // Only this wrapper passes on the device status from the USB exception.
                    throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message, exc.Status);
                }
            }
        }

        /// <summary>
        /// is air cushion out
        /// </summary>
        public bool IsAirCushionOn()
        {
            if (Simulation)
            {
                return simAirCushiom;
            }
            try
            {
                // Only the value 1 counts as open. The port is cast to CRoboDeviceNet to reach
                // GetAirValve.
                if (((CRoboDeviceNet)usb.Port).GetAirValve() == 1)
                    return true;
                return false;
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }


        /// <summary>
        /// enhances the air pressure of the pump and evaluate the loss of the pressure
        /// </summary>
        /// <param name="Pressure"> returns the pressure drop</param>
        public bool GetAirPressure(out int pressure)
        {
            if (Simulation)
            {
                // Simulation always reports a 3000 pressure drop and success.
                pressure = 3000;
                return true;
            }
            // USB errors are swallowed step by step, so a failed read leaves that reading at 0.
            // The method then returns false.
            int pressure1 = 0, pressure2 = 0;
            bool result = true;

            try
            {
                // First reading is with the cushion retracted, after 200 ms to settle. The second
                // is with it out. Their difference is the reported value.
                AirCushion(false);
                Thread.Sleep(200);
                pressure1 = (int)(((CRoboDeviceNet)usb.Port).GetAirpressure());
                pressure = pressure1;
            }
            catch (CUsbExceptionNet)
            {
                result = false;
            }

            try
            {
                AirCushion(true);
            }
            catch (CUsbExceptionNet)
            {
            }

            try
            {
                Thread.Sleep(200);
                pressure2 = (int)(((CRoboDeviceNet)usb.Port).GetAirpressure());
            }
            catch (CUsbExceptionNet)
            {
                result = false;
            }

            try
            {
                // The cushion is always retracted at the end, even if an earlier step failed.
                AirCushion(false);
            }
            catch (CUsbExceptionNet)
            {
            }

            // For example, 1200 with the cushion retracted and 4200 with it out gives 3000. A
            // negative difference is clamped to 0.
            pressure = pressure2 - pressure1;
            if (pressure < 0)
                pressure = 0;
            return result;
        }

        public void SetMinPressure(int val)
        {
            if (Simulation)
            {
                simMinAirPressure = val;
                return;
            }
            try
            {
                ((CRoboDeviceNet)usb.Port).SetMinPressure(val);
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }
        public int GetMinPressure()
        {
            if (Simulation)
            {
                return simMinAirPressure;
            }
            try
            {
                return ((CRoboDeviceNet)usb.Port).GetMinPressure();
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }

        }
        #endregion
    }
}
