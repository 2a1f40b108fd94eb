using Branelor.Usb;
using BranelorUsbUpdateNetDll;
using RoboPropDll;
using RoboTools;
using System;
using System.Collections.Generic;
using System.IO;

namespace RoboCtl
{
    /// <summary>
    /// Die abstrakte Kontrollklasse bietet einen vereinfachten Zugriff zum Betrieb des Gerätes.
    /// </summary>
    public abstract class Control
    {
        #region Class
        /// <summary>
        /// Payload of EvtDeviceState. The two-argument constructor leaves IsError false and
        /// ErrorMessage empty, so a consumer can check IsError alone without a null check.
        /// </summary>
        public class DeviceStateEventArgs : EventArgs
        {
            public enDeviceState DeviceState { get; private set; }
            public string SerialNumber { get; private set; }
            public bool IsError { get; private set; }
            public string ErrorMessage { get; private set; }

            public DeviceStateEventArgs(enDeviceState state, string serial)
            {
                this.DeviceState = state; this.SerialNumber = serial;
                IsError = false; ErrorMessage = string.Empty;
            }


            /// <summary>
            /// Used when a device arrived but connecting it threw. DeviceState is still
            /// DeviceArrived, so a consumer has to look at IsError to tell a usable device from a
            /// failed one.
            /// </summary>
            public DeviceStateEventArgs(enDeviceState state, string serial, bool error, string msg)
            {
                this.DeviceState = state; this.SerialNumber = serial;
                IsError = error; ErrorMessage = msg;
            }
        }

        #endregion

        #region Events
        public delegate void DeviceStateEventHandler(object sender, DeviceStateEventArgs e);
        #endregion

        #region Enums
        public enum enDeviceState
        {
            DeviceArrived,
            DeviceRemoved
        }

        public enum enDeviceType
        {
            RoboInject,
            Roboocyte2,
            HiClamp
        }
        #endregion

        #region Atributes
        /// <summary>
        /// This list does two jobs. It raises arrival and removal events, and the arrival handler
        /// re-initializes it to look up the serial number of entry 0.
        /// </summary>
        private CBranelorUsbListNet usbList = new CBranelorUsbListNet();
        private string firmwarePath;
        /// <summary>
        /// Set and cleared through PrepareForFirmwareUpdateEvent. While it is true, both USB
        /// handlers ignore events, so the re-enumeration during a firmware update does not
        /// disconnect the device or reconnect it in a loop.
        /// </summary>
        private bool infirmwareupdate;

        protected DeviceUSB deviceUSB;
        protected Logger UsbLogger;
        #endregion

        /// <summary>
        /// Der Konstruktor der abstrakten Kontrollklasse.
        /// </summary>
        /// <param name="propRobo">Rohwerte aus der INI Datei.</param>
        /// <param name="firmwarePath">Pfad zum Firmware Ordner.</param>
        /// <param name="devType">Gerätetyp des RoboInject Gerätes.</param>
        protected Control(PropRobo propRobo, string firmwarePath, enDeviceType devType)
        {
            // The USB log goes into the directory that holds the INI file, as "UsbLog.log".
            string directory = Path.GetDirectoryName(propRobo.InifilePath);
            UsbLogger = new Logger();
            UsbLogger.Initialize(directory, "UsbLog.log");
            this.firmwarePath = firmwarePath;
            deviceUSB = new DeviceUSB(devType);

            // The handlers are attached at the end of the constructor, after deviceUSB exists,
            // because both handlers use deviceUSB.
            usbList.DeviceArrival += new OnDeviceArrivalRemoval(UsbList_DeviceArrival);
            usbList.DeviceRemoval += new OnDeviceArrivalRemoval(UsbList_DeviceRemoval);
        }

        /// <summary>
        /// Event Handler falls ein USB Gerät entfernt wird.
        /// </summary>
        /// <param name="listEntry">Erste Geräteliste.</param>
        private void UsbList_DeviceRemoval(CBranelorUsbListEntryNet listEntry)
        {
            // Removal during a firmware update is expected, so deviceUSB is kept and no
            // DeviceRemoved event is raised.
            if (!infirmwareupdate)
            {
                // This filter uses literal vendor and product ids, while the arrival handler uses
                // the UsbDeviceIdsNet constants. If the ids change, both places have to be kept
                // consistent.
                if (listEntry.VendorId == 7718)
                {
                    if (listEntry.ProductId == 51202 || listEntry.ProductId == 51201)
                    {
                        UsbLogger.LogInformation(1000, "Robo device removal:" + listEntry.ProductId);
                        deviceUSB.Disconnect();
                        DeviceStateEventArgs e = new DeviceStateEventArgs(enDeviceState.DeviceRemoved, listEntry.SerialNumber);
                        // This raises the event without a null check, so it throws if
                        // EvtDeviceState has no subscriber.
                        this.EvtDeviceState(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// Event Handler falls ein USB Gerät angeschlossen wird.
        /// </summary>
        /// <param name="listEntry">Erste Geräteliste.</param>
        private void UsbList_DeviceArrival(CBranelorUsbListEntryNet listEntry)
        {
            if (!infirmwareupdate)
            {
                // Only an injector arrival connects with homing (ConnectDevice(true)). A Roboocyte
                // 2 arrival below connects without homing.
                if (listEntry.VendorId == UsbDeviceIdsNet.Branelor_New_Vendor_Id && listEntry.ProductId == UsbDeviceIdsNet.Branelor_Product_Id_RoboInject)
                {
                    // Re-initializing the list limits it to this device class. Entry 0 is then
                    // taken as the device that just arrived, so with several matching devices the
                    // reported serial number may belong to another one.
                    usbList.Initialize(Branelor.Usb.DeviceEnumNet.BRANELOR_RAM_INJECT);
                    if (usbList.GetNumberOfDevices() > 0)
                    {
                        try
                        {
                            UsbLogger.LogInformation(1000, "Injector device arrival");
                            // If the connect result is non-zero, nothing is raised at all. Only
                            // ExcRoboControl is turned into an error event, and other exceptions
                            // leave the handler.
                            if (ConnectDevice(true))
                            {
                                DeviceStateEventArgs e = new DeviceStateEventArgs(enDeviceState.DeviceArrived, usbList.GetUsbListEntry(0).SerialNumber);
                                this.EvtDeviceState(this, e);
                            }
                        }
                        catch (ExcRoboControl excRobo)
                        {
                            // The error is reported with DeviceState DeviceArrived and IsError
                            // true. The serial number comes from entry 0 again.
                            DeviceStateEventArgs e = new DeviceStateEventArgs(enDeviceState.DeviceArrived, usbList.GetUsbListEntry(0).SerialNumber, true, excRobo.Message);
                            this.EvtDeviceState(this, e);
                        }
                    }
                }
                else if (listEntry.VendorId == UsbDeviceIdsNet.Branelor_New_Vendor_Id && listEntry.ProductId == UsbDeviceIdsNet.Branelor_Product_Id_Robooycte2)
                {
                    usbList.Initialize(Branelor.Usb.DeviceEnumNet.BRANELOR_RAM_ROBOOCYTE);
                    if (usbList.GetNumberOfDevices() > 0)
                    {
                        try
                        {
                            UsbLogger.LogInformation(1000, "Roboocyte device arrival");
                            if (ConnectDevice(false))
                            {
                                DeviceStateEventArgs e = new DeviceStateEventArgs(enDeviceState.DeviceArrived, usbList.GetUsbListEntry(0).SerialNumber);
                                this.EvtDeviceState(this, e);
                            }
                        }
                        catch (ExcRoboControl excRobo)
                        {
                            DeviceStateEventArgs e = new DeviceStateEventArgs(enDeviceState.DeviceArrived, usbList.GetUsbListEntry(0).SerialNumber, true, excRobo.Message);
                            this.EvtDeviceState(this, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  EventHandler zum initiieren der Startvorgänge nachdem ein Gerät verbunden wurde
        /// </summary>
        protected abstract void ConnectActions();

        /// <summary>
        /// Fragt ab ob eine Gerät verbunden ist, oder nicht.
        /// </summary>
        /// <returns>Returniert false wenn das Gerät nicht mehr verbunden ist.</returns>
        public bool IsDeviceConnected()
        {
            return deviceUSB.IsConnected();
        }

        /// <summary>
        /// Verbindet das Gerät am USB.
        /// </summary>
        /// <param name="withReference">Setzt das Gerät in eine Referenzposition.</param>
        /// <returns>Returniert true wenn Gerät erfolgreich verbunden wurde; ansonsten false.</returns>
        public bool ConnectDevice(bool withReference)
        {
            // A return code of 0 means connected. Any other code makes ConnectDevice return false
            // without an exception.
            uint res = deviceUSB.Connect();
            bool result = (res == 0);
            if (result == true)
            {
                // The order matters: the firmware is checked and updated first, then the subclass
                // start-up runs, then the axes are homed. This way ConnectActions and Reference
                // always talk to the updated firmware.
                try
                {
                    FirmwareUpgrade();
                    ConnectActions();

                    if (withReference == true)
                        this.Reference(false);
                }
                catch (CUsbExceptionNet e)
                {
                    throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Trennt das Gerät vom Usb.
        /// </summary>
        public void DisconnectDevice()
        {
            deviceUSB.Disconnect();
        }

        /// <summary>
        /// Liest die Seriennummer des USB Chips aus.
        /// </summary>
        /// <returns>Returniert die Seriennummer.</returns>
        public string GetSerialNumber()
        {
            return deviceUSB.GetSerialNumber();
        }

        /// <summary>
        /// Liest die HW Versionen aus den Modulen.
        /// </summary>
        /// <returns>Returniert eine Liste von HWVersionInfo.</returns>
        public List<HWVersionInfo> GetVersions()
        {
            try
            {
                return deviceUSB.GetVersions();
            }
            catch (CUsbExceptionNet e)
            {
                throw new ExcRoboControl(enExceptionSource.USBDll, e.Message);
            }
        }

        #region Reference (abstract)
        public abstract void Reference(bool forceReference);
        #endregion

        #region FirmwareUpgrade
        /// <summary>
        /// Führt ein Firmware Updates anhand der entsprechenden Firmware Files im Ordner "Roboocyte Firmware".
        /// (Es finden einige Steps statt, um neue Firmware am Gerät zu laden - siehe Firmware.pdf im Target-Ordner)
        /// </summary>
        protected void FirmwareUpgrade()
        {
            // A null Port skips the update check entirely, and connecting continues.
            if (deviceUSB.Port != null)
            {
                using (BranelorUsbUpdateNetDll.CheckForFirmwareUpdate check = new BranelorUsbUpdateNetDll.CheckForFirmwareUpdate((CBranelorUsbNet)deviceUSB.Port))
                {
                    check.SetFirmwarePath(this.firmwarePath);
                    // The target firmware version is read from the INI file in the firmware
                    // folder. The update runs only if the device reports that it differs.
                    check.GetNewFirmwareFromIniFile();
                    if (check.CheckFirmwareUpdateNeeded())
                    {
                        // This is subscribed before DoFirmwareUpdate so that infirmwareupdate is
                        // already set when the device re-enumerates during the update.
                        check.PrepareForFirmwareUpdateEvent += new PrepareForFirmwareUpdate(PrepareForFirmwareUpdateEvent);
                        // 'true' -> Info-Meldungen ausgeben
                        // 'false' -> keine Rückfrage und keine Info-Ausgabe; bei Firmware-Update ist immer auch das FPGA zu aktualisieren
                        // , ansonsten kann das Gerät/FW ungültig werden!
                        check.DoFirmwareUpdate(true);
                    }
                }
            }
        }

        /// <summary>
        /// The update library calls this with true before the update and with false after it.
        /// Between the two calls the USB arrival and removal handlers do nothing.
        /// </summary>
        private void PrepareForFirmwareUpdateEvent(bool prepare)
        {
            infirmwareupdate = prepare;
        }
        #endregion

        #region EventDefinitions
        public event DeviceStateEventHandler EvtDeviceState;
        #endregion
    }
}
