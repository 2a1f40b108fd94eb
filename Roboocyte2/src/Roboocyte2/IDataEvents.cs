/*
 * Declares four events for a recording source: a recording starting, two kinds of recording end,
 * and new data arriving.
 */
using Robo2DataDisplay;
using System;

namespace Roboocyte2
{
    interface IDataEvents
    {
        event EventHandler<RecordingEventArgs> EvtStartNewRecording;
        event EventHandler<RecordingEventArgs> EvtRecordingFinished;
        event EventHandler<RecordingEventArgs> EvtRtRecordingFinished;
        event EventHandler<RecDataEventArgs> EvtNewData;
    }
}
