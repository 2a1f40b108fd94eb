/*
 * Buffers amplifier channel samples, shrinks each channel's stream by averaging fixed-size groups,
 * and hands the results to a background thread that raises events in arrival order. Producers call
 * AddToDataQueue, which downsamples data packets per channel under a lock on the queue and
 * enqueues them with recording start, stop and end markers. StartDispatch clears leftover samples,
 * the queue and the per-recording timestamps, then starts DispatchData. DispatchData dequeues one
 * packet at a time, raises the matching event and advances that channel's timestamps by tick times
 * sample count. CalcDsFactor has to have set a channel's factor before that channel's data is
 * added. A Stop packet or StopDispatch ends the thread, which then reports which of the two
 * happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Nini.Config;
using Branelor.Usb;
using RoboPropDll;


namespace RoboCtl
{
    /// <summary>
    /// Producers and the dispatcher thread share the queue and the downsampling buffers. Packets
    /// are dispatched in the order they were enqueued, and the per-channel timestamp dictionaries
    /// carry time across packets.
    /// </summary>
    internal class DataSource
    {
    
            private Queue<DataPacket> dataQueue;        // the data queue in which the dispatcher thread reads data packets from
            private Thread dataDispatchThread;          // the thread that looks for data packets in the queue and raises data events
            /// <summary>
            /// The dispatcher reads this on every pass. Clearing it makes the thread leave after
            /// the packet in hand, and it then reports Cancelled rather than StopPacket.
            /// </summary>
            private volatile bool runDispatch;          // flag asking the dispatcher thread to stop
        // Beginning of fields to be accessed from the dispatcher thread in a thread save manner
            private volatile Dictionary<int, long> timeStampsRecording; // must be reset for each recording
            /// <summary>
            /// Elapsed time per channel id across recordings. Only ResetCumulatedTimeStamps zeroes
            /// it.
            /// </summary>
            private volatile Dictionary<int, long> cumulatedTimeStampsRecording; // must not be reset
        // End of fields to be accessed from the dispatcher thread in a thread save manner
            private PropAmplifier PropAmplifier;
            /// <summary>
            /// Indexed by channel id and filled by CalcDsFactor. Each entry is the number of raw
            /// samples averaged into one output value.
            /// </summary>
            private int[] dsFactor;                     // down sampling factors
            /// <summary>
            /// Per channel, holds the samples that did not fill a whole group. They are carried
            /// over and put in front of the next packet of that channel.
            /// </summary>
            private List<Int32>[] DownSampleRest;       // data not used as basis for a downsampled value
            public event DataEventHandler EvtData;
            public event AmpRecordingEventHandler EvtRtRecordingStarted;
            public event AmpRecordingEventHandler EvtRtRecordingFinished;
            public event EventHandler<DispatchQueueFinishedEventArgs> EvtDispatchQueueFinished;

            /// <summary>
            /// Both dictionaries are pre-filled with the six channel ids, so the dispatcher's
            /// indexer reads for those ids find a key. The arrays are sized NUM_AMP_CHANNELS, so
            /// every chID used with them must be below that count.
            /// </summary>
            public DataSource(PropAmplifier pAmp)
            {
                PropAmplifier = pAmp;
                this.runDispatch = false;
                this.dataDispatchThread = null;
                this.dataQueue = new Queue<DataPacket>();
                dsFactor = new int[PropAmplifier.NUM_AMP_CHANNELS];
                DownSampleRest = new List<Int32>[PropAmplifier.NUM_AMP_CHANNELS];
                for (int c = 0; c < PropAmplifier.NUM_AMP_CHANNELS; c++)
                {
                    DownSampleRest[c] = new List<Int32>();
                }

                this.timeStampsRecording = new Dictionary<int, long>();
                this.cumulatedTimeStampsRecording = new Dictionary<int, long>();
                this.timeStampsRecording.Add(PropAmplifier.CHID_MAGIC1, 0);
                this.timeStampsRecording.Add(PropAmplifier.CHID_UV, 0);
                this.timeStampsRecording.Add(PropAmplifier.CHID_US, 0);
                this.timeStampsRecording.Add(PropAmplifier.CHID_UC, 0);
                this.timeStampsRecording.Add(PropAmplifier.CHID_IC, 0);
                this.timeStampsRecording.Add(PropAmplifier.CHID_MAGIC2, 0);
                this.cumulatedTimeStampsRecording.Add(PropAmplifier.CHID_MAGIC1, 0);
                this.cumulatedTimeStampsRecording.Add(PropAmplifier.CHID_UV, 0);
                this.cumulatedTimeStampsRecording.Add(PropAmplifier.CHID_US, 0);
                this.cumulatedTimeStampsRecording.Add(PropAmplifier.CHID_UC, 0);
                this.cumulatedTimeStampsRecording.Add(PropAmplifier.CHID_IC, 0);
                this.cumulatedTimeStampsRecording.Add(PropAmplifier.CHID_MAGIC2, 0);
            }
            /// <summary>
            /// Drops every packet not yet dispatched, so no event is ever raised for them,
            /// including a pending Stop marker.
            /// </summary>
            public void ClearQueue()
            {
                this.dataQueue.Clear();
            }



            /// <summary>
            /// Zeroes only the per-recording times. The cumulative times keep running.
            /// </summary>
            public void ResetTimestamps()
            {
                this.timeStampsRecording[PropAmplifier.CHID_MAGIC1] = 0;
                this.timeStampsRecording[PropAmplifier.CHID_UV] = 0;
                this.timeStampsRecording[PropAmplifier.CHID_US] = 0;
                this.timeStampsRecording[PropAmplifier.CHID_UC] = 0;
                this.timeStampsRecording[PropAmplifier.CHID_IC] = 0;
                this.timeStampsRecording[PropAmplifier.CHID_MAGIC2] = 0;
            }
            public void ResetCumulatedTimeStamps()
            {
                this.cumulatedTimeStampsRecording[PropAmplifier.CHID_MAGIC1] = 0;
                this.cumulatedTimeStampsRecording[PropAmplifier.CHID_UV] = 0;
                this.cumulatedTimeStampsRecording[PropAmplifier.CHID_US] = 0;
                this.cumulatedTimeStampsRecording[PropAmplifier.CHID_UC] = 0;
                this.cumulatedTimeStampsRecording[PropAmplifier.CHID_IC] = 0;
                this.cumulatedTimeStampsRecording[PropAmplifier.CHID_MAGIC2] = 0;
            }
            /// <summary>
            /// The buffers, queue and timestamps are cleared before the thread starts, so the first
            /// dispatched sample of each channel is stamped at zero.
            /// </summary>
            public void StartDispatch()
            {
                this.ClearDownSampleRest();
                this.dataQueue.Clear();
                this.ResetTimestamps();
                this.runDispatch = true;
                this.dataDispatchThread = new Thread(DispatchData);
                this.dataDispatchThread.Name = "DataSource data dispatch";
                this.dataDispatchThread.Start();
            }
            /// <summary>
            /// Join blocks until the dispatcher leaves its loop, which includes waiting for any
            /// event handler it is running. Packets still queued stay in the queue.
            /// </summary>
            public void StopDispatch()
            {
                this.runDispatch = false;
                if (this.dataDispatchThread != null)
                {
                    this.dataDispatchThread.Join();
                    this.dataDispatchThread = null;
                }
            }
            /// <summary>
            /// Polls every 20 ms until the dispatcher has dequeued everything. This returns once
            /// the last packet is taken out of the queue, which can be before its event handler
            /// finishes. If no dispatch thread exists it returns at once. If the thread has already
            /// exited while packets remain, it returns as well.
            /// </summary>
            public void WaitForDispatchQueueEmpty()
            {
                Queue <DataPacket> internalQueue;
                int queueSize;

                if (this.dataDispatchThread != null)
                {
                    while (true)
                    {
                        queueSize = 0;
                        // The lock is taken on the same queue object that AddToDataQueue and
                        // DispatchData lock, so the count is read consistently with their changes.
                        lock (internalQueue = this.dataQueue)
                        {
                            queueSize = this.dataQueue.Count;
                        }
                        if (queueSize>0 && this.dataDispatchThread != null && this.dataDispatchThread.IsAlive)
                        {
                            Thread.Sleep(20);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            /// <summary>
            /// For Data packets, the new samples are appended to the channel's remainder and
            /// averaged, and sampleCount is overwritten with the number of averaged values. That
            /// count can be zero when fewer than one group's samples are buffered. The remainder
            /// update and the enqueue happen under the same lock, so packets from one channel keep
            /// their order.
            /// </summary>
            public void AddToDataQueue(AmpRecordingEventArgs dataInfo, List<Int32> data, EnDataPacketType packetType)
            {// enqueue container class to raise events from dispatcher
                List<Int32> downSampleData = null;       // raw data to downsample

                lock (this.dataQueue)
                {
                    if (packetType == EnDataPacketType.Data)
                    {
                        DownSampleRest[dataInfo.chID].AddRange(data);
                        downSampleData = Downsample(dataInfo.chID);  // after this the local downsampling buffer does not contain the data anymore(only the remainder)
                        dataInfo.sampleCount = downSampleData.Count;
                        dataQueue.Enqueue(new DataPacket(dataInfo, downSampleData, packetType));
                    }
                    else
                    {
                        // RecStart clears the remainders after its marker is enqueued, so samples
                        // left over from the previous recording are never averaged into the new
                        // one.
                        this.dataQueue.Enqueue(new DataPacket(dataInfo, data, packetType));
                        if (packetType == EnDataPacketType.RecStart)
                        {
                            ClearDownSampleRest();
                        }
                    }
                }
            }


            // clear the down sample remainder buffer
            private void ClearDownSampleRest()
            {
                for (int c = 0; c < PropAmplifier.NUM_AMP_CHANNELS; c++)
                {
                    DownSampleRest[c].Clear();
                }
            }
            /// <summary>
            /// Consumes whole groups from the channel's buffer and keeps only the tail. For
            /// example, factor 4 and samples 1 to 10 give (1+2+3+4)/4 = 2 and (5+6+7+8)/4 = 6, by
            /// integer division, and 9 and 10 stay buffered.
            /// </summary>
            private List<int> Downsample(int chID)
            {
                List<Int32> restList = DownSampleRest[chID];
                // If fewer samples than one group are buffered, no value is produced. For example,
                // with 3 samples and factor 4 the loop averages nothing and the 3 are kept as the
                // rest. With an empty buffer the loop never runs.
                int factor = this.dsFactor[chID];

                List<Int32> outputList = new List<Int32>();
                int srcIndex = 0;
                while (srcIndex < restList.Count)
                {
                    if (restList.Count < srcIndex + factor)
                    {
                        break;
                    }

                    long sum = 0;
                    int i=0;
                    for (i = 0; i < factor; i++)
                    {
                        sum = sum + restList[srcIndex + i];
                    }
                    // After the loop i equals factor. The long division truncates toward zero, so
                    // an average of -2.5 becomes -2.
                    outputList.Add((int)(sum / i));             // calc average with the real number of rows cumulated, could be that we can not downsample the last row

                    srcIndex += factor;
                }

                // save the rest
                List<Int32> dsRest = new List<int>();
                // The loop consumed Count minus Count % factor samples, so this is exactly the
                // number left unaveraged, for example 10 % 4 = 2.
                int rest = restList.Count % this.dsFactor[chID];
                for (int x = 0; x < rest; x++)
                {
                    dsRest.Add(restList[restList.Count - rest + x]);
                }
                // restList is the same list object as DownSampleRest[chID], so the tail is copied
                // out before the list is cleared.
                DownSampleRest[chID].Clear();
                DownSampleRest[chID].AddRange(dsRest);

                return outputList;

            }
            // calculate the downsampling factors
            internal void CalcDsFactor()
            {
                for (int c = 0; c < PropAmplifier.NumAmpChannels; c++)
                {
                    this.dsFactor[c] = PropAmplifier.HwSampleRate / PropAmplifier.ChannelInfo[c].SampleRate;
                }
            }

            /// <summary>
            /// Runs on the dispatch thread until runDispatch is cleared or a Stop packet is
            /// dequeued, and finally raises EvtDispatchQueueFinished with the reason. Only this
            /// thread dequeues, so the count check and the Dequeue can use separate locks.
            /// </summary>
            private void DispatchData()
            {
                DataPacket oneElement;
                bool stopPacketReceived = false;
                int queueCount;

                while (this.runDispatch)
                {
                    queueCount = 0;
                    lock (this.dataQueue)
                    {
                        queueCount = this.dataQueue.Count;
                    }

                    if (queueCount > 0)
                    {                                                                                                                               
                        lock (dataQueue)
                        {
                            oneElement = dataQueue.Dequeue();
                        }
                        // A Stop packet ends the loop at once, with no event and no timestamp
                        // change. Packets queued behind it are left undispatched.
                        if (oneElement.packetType == EnDataPacketType.Stop)
                        {
                            stopPacketReceived = true;
                            break;
                        }
                        // Checked again so that no event is raised once StopDispatch has been
                        // requested. The timestamps below are still updated for this packet.
                        if (this.runDispatch)
                        {
                            if (oneElement.packetType == EnDataPacketType.Data)
                            {
                                // The timestamps passed are read before this packet's duration is
                                // added, so they give the time of the packet's first sample.
                                if (this.EvtData != null)
                                {
                                    // raise the event outside the lock
                                     EvtData(this,
                                             new RawDataEventArgs(oneElement.DataInfo.recType,
                                                                  oneElement.DataInfo.recMode,
                                                                  oneElement.DataInfo.recTag,
                                                                  oneElement.DataInfo.chID,
                                                                  oneElement.DataInfo.RecordingID,
                                                                  this.timeStampsRecording[oneElement.DataInfo.chID],
                                                                  this.cumulatedTimeStampsRecording[oneElement.DataInfo.chID],
                                                                  PropAmplifier.ChannelInfo[oneElement.DataInfo.chID],
                                                                  oneElement.Data));
                                }
                            }
                            else if (oneElement.packetType == EnDataPacketType.RecStart)
                            {
                                if (this.EvtRtRecordingStarted != null)
                                {
                                    AmpRecordingEventArgs start = new AmpRecordingEventArgs(oneElement.DataInfo.recType,
                                                                                oneElement.DataInfo.recMode,
                                                                                oneElement.DataInfo.recTag,
                                                                                oneElement.DataInfo.chID,
                                                                                oneElement.DataInfo.sampleCount,
                                                                                oneElement.DataInfo.WellIndex,
                                                                                oneElement.DataInfo.RecordingID,
                                                                                oneElement.DataInfo.WellRecordingID,
                                                                                oneElement.DataInfo.RelevantVoltage,
                                                                                oneElement.DataInfo.LeakInfo,
                                                                                oneElement.DataInfo.FirstLeakRecordingID,
                                                                                oneElement.DataInfo.IsIVCurve,
                                                                                oneElement.DataInfo.IVCurveID,
                                                                                oneElement.DataInfo.IVRecordingIndex,
                                                                                oneElement.DataInfo.IVProtocolName);
                                    EvtRtRecordingStarted(this, start);
                                }
                            }
                            else if (oneElement.packetType == EnDataPacketType.RecStop)
                            {
                                if (this.EvtRtRecordingFinished != null)
                                {
                                    AmpRecordingEventArgs stop = new AmpRecordingEventArgs(oneElement.DataInfo.recType,
                                                                               oneElement.DataInfo.recMode,
                                                                               oneElement.DataInfo.recTag,
                                                                               oneElement.DataInfo.chID,
                                                                               oneElement.DataInfo.sampleCount,
                                                                               oneElement.DataInfo.WellIndex,
                                                                               oneElement.DataInfo.RecordingID,
                                                                               oneElement.DataInfo.WellRecordingID,
                                                                               oneElement.DataInfo.RelevantVoltage,
                                                                               oneElement.DataInfo.LeakInfo,
                                                                               oneElement.DataInfo.FirstLeakRecordingID,
                                                                               oneElement.DataInfo.IsIVCurve,
                                                                               oneElement.DataInfo.IVCurveID,
                                                                               oneElement.DataInfo.IVRecordingIndex,
                                                                               oneElement.DataInfo.IVProtocolName);
                                    EvtRtRecordingFinished(this, stop);
                                }
                            }
                        }
                        // Reset time stamps for the next recording
                        if (oneElement.packetType == EnDataPacketType.RecStart)
                        {
                            this.ResetTimestamps();
                        }
                        // update time info
                        if (oneElement.packetType == EnDataPacketType.Data)
                        {
                            // correct time stamp

                            long dNsec = (long)(this.PropAmplifier.ChannelInfo[oneElement.DataInfo.chID].Tick * oneElement.Data.Count);
                            timeStampsRecording[oneElement.DataInfo.chID] = this.timeStampsRecording[oneElement.DataInfo.chID] + dNsec;
                            cumulatedTimeStampsRecording[oneElement.DataInfo.chID] = this.cumulatedTimeStampsRecording[oneElement.DataInfo.chID] + dNsec;
                        }
                    }
                    else
                    { // local queue counter was <=0, nothing to do, sleep
                        // An empty queue is polled every 50 ms, so a new packet can wait up to
                        // that long before its event is raised.
                        Thread.Sleep(50);
                    }
                } // end loop over runDispatch flag
                // signal end of queue to finish cleanup in acquisition manager
                if (this.EvtDispatchQueueFinished != null)
                {
                    DispatchQueueFinishedReason reason;
                    // Leaving the loop without a Stop packet means runDispatch was cleared, so the
                    // reason is reported as Cancelled.
                    if(stopPacketReceived)
                    {
                        reason = DispatchQueueFinishedReason.StopPacket;
                    }
                    else
                    {// user abort
                        reason = DispatchQueueFinishedReason.Cancelled;
                    }
                    this.EvtDispatchQueueFinished(this, new DispatchQueueFinishedEventArgs(reason));
                }
            }

    }
}
