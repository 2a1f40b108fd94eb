/*
 * Event data carrying an integer action code and a message text.
 */
using System;

namespace RoboCtl
{
    public class AmpErrorEventArgs : EventArgs
    {
        public int action { get; set; }
        public string Msg { get; set; }
    }
}
