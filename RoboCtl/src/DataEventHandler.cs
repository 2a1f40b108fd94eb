/*
 * Declares the handler signature for raw data events carrying RawDataEventArgs.
 */
using RoboPropDll;
using Nini.Config;
using Branelor.Usb;

namespace RoboCtl
{
    public delegate void DataEventHandler(object sender, RawDataEventArgs e);
}
