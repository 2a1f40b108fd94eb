using Branelor.Usb; 

namespace RoboCtl
{
	/// <summary>
	/// Provides access to the Z-Axis of the manipulator
	/// </summary>
	public class DeviceZAxis
	{
        #region Public Properties
        /// <summary>
        /// Indicates whether the module is in simulation mode. 
        /// In simulation mode no hardware communication occurs. 
        /// </summary>
        public bool Simulation
        {
            get;
            set;
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// the USB interface to the device
        /// </summary>
        private DeviceUSB usb; 

        /// <summary>
        /// the z-position of the z-axis in simulation mode
        /// </summary>
        private int simPosZ;

        /// <summary>
        /// the velocity of the z-axis in simulation mode
        /// </summary>
        private int simVelocity;        	
        #endregion

        #region Construction
        /// <summary>
        /// default constructor
        /// </summary>
        public DeviceZAxis()
		{            
		}

        /// <summary>
        /// creates a <see cref="DeviceZAxis"/> object
        /// </summary>
        /// <param name="usb">the USB interface to the device</param>
        public DeviceZAxis(DeviceUSB usb)
        {
            this.usb = usb;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Set Velocity for z-drive
        /// simulation mode: velocity is stored in simVelocity
        /// </summary>
        /// <param name="v">the velocity to set</param>
        public void SetVelocityZ(int v)
		{
            // In simulation the velocity is only stored and has no effect on the simulated moves.
            if (Simulation == true)
            {
                // Simulation 
                simVelocity = v; 
            }
            else
            {
                try
                {
                    usb.Port.SetVelocityZ(v);
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message); 
                }
            }
		}	

        /// <summary>
        /// Get the current position of the z-axis 
        /// simulation mode: the position stored in simPosZ is returned
        /// </summary>
        /// <returns>the current position of the z-axis</returns>
		public int GetPositionZ()
		{
            if (Simulation)
            {
                return simPosZ;
            }
            else
            {               
                try
                {
                    int pos = 0;
                    usb.Port.GetCurrentPositionZ(out pos);
                    return pos; 
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
                }
            }
        }

        /// <summary>
        /// Initialize the position by findig the reference position. 
        /// simulation mode: the position in simPosZ is reset to zero
        /// </summary>
        /// <param name="forceRefernece">Indicates whether the reference should be searched for even if the drive module indicates that is has already found the reference. </param>
        public void FindReferenceZ(bool forceRefernece)
		{
            if (Simulation == true)
            {
                simPosZ = 0; 
            }
            else
            {
                try
                {
                    // The reference search runs only when the axis reports that it has no
                    // reference, unless it is forced.
                    if (usb.Port.HasRefZ() == 0 || forceRefernece)
                    {
                        usb.Port.FindReferenceZ();
                    }

                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
                }
            }
		}

        /// <summary>
        /// Queries he status of the z-axis 
        /// </summary>
        /// <returns>true if the z-axis has already found the reference position</returns>
		public bool HasReferenceZ()
		{
            if (Simulation)
            {
                return true;
            }
            else
            {
                try
                {
                    // Only a value of exactly 1 counts as having a reference.
                    return (usb.Port.HasRefZ() == 1);
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
                }
            }
		}

        /// <summary>
        /// Sets the destination for a movment of the z-axis. The movement is performed before returning from this function. 
        /// simulation mode: the destination is written to simPosZ
        /// </summary>
        /// <param name="z">the desired destination</param>
		public void MoveAbsZ(int z)
		{
            if (Simulation == true)
            {
                // In simulation, the position jumps to the target at once.
                simPosZ = z; 
            }
            else
            {
                try
                {
                    usb.Port.MoveAbsZ(z);
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
                }
            }
		}	

        /// <summary>
        /// Sets the destination for a movment of the z-axis. The function returns immediately. 
        /// simulation mode: the destination is written to simPosZ
        /// </summary>
        /// <param name="z">the desired destination</param>
		public void MoveAbsZAsync(int z)
		{
            if (Simulation == true)
            {
                simPosZ = z; 
            }
            else
            {

                try
                {
                    // The second argument 0 makes the move return immediately, in contrast to
                    // MoveAbsZ.
                    usb.Port.MoveAbsZ(z, 0); 
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
                }
            }
		}	

        /// <summary>
        /// Stops an pending asynchronous z-movment 
        /// </summary>
		public void StopAsyncMoveZ()
		{
            if (Simulation == true)
            {
                return; 
            }
            else
            {
                try
                {
                    usb.Port.StopMovementZ();
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
                }
            }
		}	
        #endregion
    }
}
