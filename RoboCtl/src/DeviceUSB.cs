/*
 * Wraps the USB port object for the configured device type and adds a simulation switch. While
 * Simulation is true, Connect, Disconnect, IsConnected, GetSerialNumber and GetVersions return
 * fixed results without touching Port. Setting Simulation to true disposes and drops the port, and
 * setting it to false creates one if none exists. USB errors from Connect, Disconnect and
 * IsConnected are rethrown as ExcRoboControl with source USBDll.
 */
using System;
using System.Collections.Generic;
using Branelor.Usb;
using RoboPropDll;

namespace RoboCtl
{
    public class DeviceUSB
    {
        #region fields
        private bool simulation;
        private Control.enDeviceType deviceType;
        #endregion fields

        #region properties
        /// <summary>
        /// Null in simulation and for HiClamp; only the Simulation setter assigns it.
        /// </summary>
        public CRoboStatorDeviceNet Port
        {
            get;
            private set;
        }

        public bool Simulation
        {
            get
            {
                return (simulation);
            }
            set
            {
                simulation = value;
                // Port creation depends on deviceType, which the constructor must store before the
                // first set.
                if (simulation)
                {
                    if (Port != null)
                    {
                        Disconnect();
                        Port.Dispose();
                        Port = null;
                    }
                }
                else
                {
                    if (Port == null)
                    {
                        switch (deviceType)
                        {
                            case Control.enDeviceType.Roboocyte2:
                                Port = new CRoboocyte2DeviceNet();
                                break;
                            case Control.enDeviceType.RoboInject:
                                Port = new CRoboInjectDeviceNet();
                                break;
                            // HiClamp creates no port, so Port stays null.
                            case Control.enDeviceType.HiClamp:
                                break;
                        }
                    }                    
                }
            }
        }
        #endregion properties

        #region constructor
        public DeviceUSB(Control.enDeviceType devType)
        {
            deviceType = devType;
            // Goes through the property setter rather than the field, so the port for the device
            // type is created.
            Simulation = false;
        }
        #endregion constructor

        #region public methods
        public uint Connect()
        {
            // In simulation, reports 0 without a port.
            if (simulation) return 0;
            try
            {
                return Port.Connect();
            }
            catch (CUsbExceptionNet e)
            {
                // The USB message is kept; exceptions of other types pass through unchanged.
                throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
            }
        }
        public void Disconnect()
        {
            if (simulation) return;
            try
            {
                Port.Disconnect();
            }
            catch (CUsbExceptionNet e)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
            }
        }
        public bool IsConnected()
        {
            if (simulation) return true;
            try
            {
                return Port.IsConnected();
            }
            catch (CUsbExceptionNet e)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
            }
        }

        internal string GetSerialNumber()
        {
            if (simulation)
                return "0000";
            return (Port.GetSerialNumber());
        }

        internal List<HWVersionInfo> GetVersions()
        {
            List<HWVersionInfo> list = new List<HWVersionInfo>();
            if (simulation)
            {
                // One fixed entry with Major and Minor set.
                HWVersionInfo hwv = new HWVersionInfo();
                hwv.Destination = "Simulation";
                hwv.Major = 1;
                hwv.Minor = 1;
                hwv.Version = "1.1.0.0";
                list.Add(hwv);
            }
            else
            {
                // One entry per driver entry; only Destination and Version are filled, so Major
                // and Minor keep their defaults.
                DriverVersionNet verInfo = Port.GetVersion();
                uint numEntries = verInfo.GetNumEntries();
                for (uint i = 0; i < numEntries; i++)
                {
                    HWVersionInfo hwv = new HWVersionInfo();
                    hwv.Destination = verInfo.GetDestinationName(i);
                    hwv.Version = verInfo.GetVersionString(i);
                    list.Add(hwv);
                }
            }
            return (list);
        }
        #endregion public methods
    }
}
