/*
 * Event data holding two flags, Canceled and UserCanceled, both given in the constructor and
 * writable afterwards.
 */
using System;

namespace RoboScript
{
    internal class IVProtocolEventArgs : EventArgs
    {
        public bool Canceled { get; set; }
        public bool UserCanceled { get; set; }

        public IVProtocolEventArgs(bool canceled, bool userCanceled)
        {
            this.Canceled = canceled;
            this.UserCanceled = userCanceled;
        }
    }
}
