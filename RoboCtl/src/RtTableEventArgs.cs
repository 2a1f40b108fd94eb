/*
 * Carries the result of a finished RT table run: the recording mode, whether the run was canceled,
 * and how many recordings were started.
 */
using RoboPropDll;
using System.Diagnostics;

namespace RoboCtl
{
    public class RtTableEventArgs
    {
        public readonly enRecordingMode RecMode;

        public readonly bool Canceled;

        public readonly int RecordingsStarted;

        //
        // Summary:
        //     Constructor
        public RtTableEventArgs(enRecordingMode recMode, bool canceled, int recStarted)
        {
            Canceled = canceled;
            RecordingsStarted = recStarted;
            RecMode = recMode;
        }

        /// <summary>
        /// The Conditional attribute drops calls to this method from builds without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public void DebugDump()
        {
        }
    }



}
