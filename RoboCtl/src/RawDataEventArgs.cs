using System;
using System.Collections.Generic;
using RoboPropDll;
using System.Runtime.Serialization.Formatters.Binary;
using Nini.Config;

namespace RoboCtl
{
    /// <summary>
    /// This Class is used to transfer information of recording events to its event handlers.
    /// </summary>
    public class RawDataEventArgs : EventArgs
    {
		// enum types to handle recording of formula devices
        public enRecordingType RecType { get; set; }             // recording type of recording control device (trace, meas, peak)
		/// <summary>
		/// These two are public fields and stay writable by handlers, unlike the read-only
		/// properties below.
		/// </summary>
		public enRecordingMode RecMode;    // recording control device (off, on, wait, send blocked, ...)
		public enRecordingTag RecTag;      // Tag in data of recording control devce (start, continue, last, ...)

		/// <summary>
		/// All other values are fixed at construction because their setters are private.
		/// </summary>
		public int ChID { get; private set; }                    // recording channel
		public int RecordingID { get; private set; }			 // recording ID
        public long TimeStampRecording { get; private set; }     // timestamp of this special recording trace
        public long CumulatedTimeStamp { get; private set; }     // timestamp since start experimental data gathering
        public List<int> ADData { get; private set; }            // raw AD data of the recording control device

		public int[] Data{ get; private set; }                   // raw AD data of the recording control device 
        public PropChannel PropChannel { get; private set; }     // Type ChannelRCD, ChannelMEAS or ChannelPEAK

		/// <summary>
		/// set static data 
		/// </summary>
		public RawDataEventArgs(enRecordingType recType, enRecordingMode recMode, enRecordingTag recTag, int chID, int recID, long timeStampRecording, long cumulatedTimeStamp, PropChannel pChannel, List<int> data)
		{
			
			RecType = recType;
			RecMode = recMode;
			RecTag = recTag;
			
			ChID = chID;
			RecordingID = recID;
			TimeStampRecording = timeStampRecording;
            CumulatedTimeStamp = cumulatedTimeStamp;
            ADData = data;
			PropChannel = pChannel;
            // Data is an independent array copy, so changes to the caller's list after
            // construction do not reach it, while ADData still refers to that same list. A null
            // list throws here.
            Data = new int[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                Data[i] = data[i];
            }
		}
       
    }
}
