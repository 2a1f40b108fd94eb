using Nini.Config;
using RoboPropDll;
using Branelor.Usb;

namespace RoboCtl
{
    /// <summary>
    /// class representing injector device
    /// </summary>
    internal class DeviceInjector
    {
        /// <summary>
        /// Like the carrier, it keeps a simulated position when Simulation is set. There is no
        /// check of usb.Simulation here.
        /// </summary>
        private DeviceUSB usb;

        private int simPosI = 0;
        public bool Simulation { get; set; }

        /// <summary>
        /// ctor. of CLS_Injector; Kopplung an USB-Device-Klasse
        /// </summary>
        /// <param name="Device">USB-Device</param>
        public DeviceInjector(DeviceUSB usb)
        {
            this.usb = usb;
        }

        #region DLL calls

        /// <summary>
        /// gibt aktuelle Position des Injektors
        /// </summary>
        /// <returns>aktuelle Position in Schritten</returns>
        public int GetPositionI()
        {
            if (Simulation)
            {
                return simPosI;
            }
            try
            {
                int pos = 0;
                usb.Port.GetCurrentPositionI(out pos);
                return pos;
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }

        }

        /// <summary>
        /// moves the injector to its reference position
        /// </summary>
        /// <param name="forceRefernece">forces to reference axis</param>
        public void FindReferenceI(bool forceRefernece)
        {
            if (Simulation)
            {
                simPosI = 0;
                return;
            }
            try
            {
                // 0 means not referenced; forceRefernece re-references anyway.
                if (usb.Port.HasRefI() == 0 || forceRefernece)
                {
                    usb.Port.FindReferenceI();
                }
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }

        /// <summary>
        /// Bewegt Injektor auf 
        /// absolute Position ("bewegen an Position X").
        /// </summary>
        /// <param name="i">Positionsparameter</param>
        public void MoveAbsI(int i)
        {
            if (Simulation)
            {
                simPosI = i;
                return;
            }
            try
            {
                // This call is blocking, with no async variant here.
                usb.Port.MoveAbsI(i);
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }

        /// <summary>
        ///  Setzt die R - Maximalgeschwindigkeit.
        ///  Ein Wert kleiner als 500 wird auf 500 gesetzt
        ///  Ein Wert größer als 4095 wird auf 4095 gesetzt
        /// </summary>
        /// <param name="v">Geschwindigkeit</param>
        public void SetVelocityI(int v)
        {
            if (Simulation)
                return;
            try
            {
                // The device clamps the value to 500-4095; it is passed on here unchecked.
                usb.Port.SetVelocityI(v);
            }
            catch (CUsbExceptionNet exc)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, exc.Message);
            }
        }
        #endregion
    }
}
