using System;
using RoboPropDll;

namespace Roboocyte2
{
    /// <summary>
    /// A recording that starts or ends, with the amplifier settings it runs with.
    /// </summary>
    public class RecordingEventArgs : EventArgs
    {
        public PropRecordingInfo RecordingInfo { get; private set; }
        public PropAmplifier PAmplifier { get; private set; }

        public RecordingEventArgs(PropRecordingInfo info, PropAmplifier amp)
        {
            RecordingInfo = info;
            PAmplifier = amp;
        }
    }

    /// <summary>
    /// New amplifier data of a recording of a well.
    /// </summary>
    public class RecDataEventArgs : EventArgs
    {
        public int WellIndex { get; private set; }
        public int RecordingID { get; private set; }
        public RoboCtl.RawDataEventArgs RawDataArgs { get; private set; }
        public bool IsManualMode { get; private set; }

        public RecDataEventArgs(int wellIndex, int recordingID, RoboCtl.RawDataEventArgs rawDataArgs, bool isManualMode)
        {
            WellIndex = wellIndex;
            RecordingID = recordingID;
            RawDataArgs = rawDataArgs;
            IsManualMode = isManualMode;
        }
    }
}
