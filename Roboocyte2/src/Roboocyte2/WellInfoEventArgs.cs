/*
 * Event data pairing a well index with a new WellInfo, timestamped when these arguments are
 * constructed.
 */
using System;

namespace Roboocyte2{

    public class WellInfoEventArgs : EventArgs{

        public int WellIndex { get; private set; }
        public WellInfo WellInfo { get; private set; }

        public WellInfoEventArgs(int wellIndex, string key, string value) {
            WellIndex = wellIndex;
            WellInfo = WellInfo.Create(key, value);

        }
    }
}
