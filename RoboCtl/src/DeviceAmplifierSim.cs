/*
 * Generates synthetic amplifier samples on a background thread and feeds them into the inherited
 * dataSource queue as AmpRecordingEventArgs packets. StartRecording runs CreateData, which loops
 * over fixed-length segments of four channels until runCreate is cleared. StartRtRecording runs
 * CreateRtData, which plays an RtTable once: it emits RecStart/RecStop packets, sends six channels
 * of data for each Wait entry, then queues a Stop packet. Both producers build their samples in
 * CalcData, whose waveform depends on SimDataMode and on the shared counters SegmentCount,
 * IVTableIndex and GlobalRecordingCount. The stop methods clear runCreate and join the thread
 * before touching dispatch, and most setters only store a flag that the matching getter returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RoboPropDll;
using System.Threading;

namespace RoboCtl
{
    internal class DeviceAmplifierSim : DeviceAmplifier
    {
        #region fields
        /// <summary>
        /// Producer thread running CreateData or CreateRtData; it is replaced on every start and
        /// joined by the stop methods, which skip the join while it is still null.
        /// </summary>
        private Thread createDataThread;
        /// <summary>
        /// Loop condition of both producers; it is volatile so that a clear from the calling thread
        /// is seen by the producer thread without locking.
        /// </summary>
        private volatile bool runCreate;
        /// <summary>
        /// SegmentCount shifts the ramp, envelope and fault windows in CalcData; StartRecording and
        /// each start entry of an RT table reset it to 0. SampleCount grows by one for every
        /// generated sample.
        /// </summary>
        private int SegmentCount, SampleCount;
        /// <summary>
        /// Incremented on each StartRecording; it scales the fault amplitude of SimDataMode 4, e.g.
        /// the third recording gives 40 * 3 / 5 = 24 times amp.
        /// </summary>
        private int GlobalRecordingCount;
        /// <summary>
        /// Reset by StartIVProtocol and raised by each Start, StartLeakSub and StartLeakMain entry;
        /// SimDataMode 5 lifts its samples by 5 * amp for each step.
        /// </summary>
        private int IVTableIndex;   // index of current IV protocol element

        /// <summary>
        /// Coefficient values kept only so that the getters can return what was last set; they read
        /// 0 before any set.
        /// </summary>
        private int currentPCoeff;
        private int currentICoeff;
        private int currentCXCoeff;
        /// <summary>
        /// Flags that mirror their setters for the getters; axc holds the illumination LED state.
        /// </summary>
        private bool autoCXOn;
        private bool CCGenOn;
        private bool currentSourceRelaisOn;
        private bool blueLEDOn;
        private bool blueLEDToggleSlowOn;
        private bool redLEDOn;
        private bool redLEDToggleSlowOn;
        private bool axc;

        /// <summary>
        /// Sum of per-channel sample counts over the Wait chunks of the current RT table;
        /// StartRtRecording resets it, and it is volatile because the producer thread writes it.
        /// </summary>
        private volatile int GlobalRtSampleCount;
        /// <summary>
        /// Noise source for SimDataMode 4 and 5.
        /// </summary>
        private Random rand;
        #endregion fields

        #region constructor
        /// <summary>
        /// Initialises channel info through PropAmplifier.InitChannels, which CreateRtData later
        /// reads for per-channel sample rates, and clears the counters; the current source relais
        /// starts on and all LEDs start off.
        /// </summary>
        public DeviceAmplifierSim(PropAmplifier pAmp, DeviceUSB usb, long segmentDuration)
            : base(pAmp, usb, segmentDuration)
        {
            IVTableIndex = 0;
            PropAmplifier.InitChannels();
            SampleCount = 0;
            SegmentCount = 0;
            GlobalRecordingCount = 0;

            rand = new Random();

            runCreate = false;
            autoCXOn = false;
            CCGenOn = false;
            currentSourceRelaisOn = true;
            blueLEDOn = false;
            blueLEDToggleSlowOn = false;
            redLEDOn = false;
            redLEDToggleSlowOn = false;
            axc = false;
        }
        #endregion constructor

        #region public interface
        /// <summary>
        /// The simulation has nothing to prepare, so cxOffset is ignored.
        /// </summary>
        internal override void InitAtConnect(ushort cxOffset)
        {
            
        }
        public string GetName()
        {
            return ("Roboocyte2 ClampAmp");
        }
        public string GetVersionString()
        {
            return ("Sim 1.0.0");
        }
        internal override List<int> GetListOfAvailableSampleRates()
        {
            return (PropAmplifier.GetListOfAvailableSampleRates());
        }
        public int GetADBits()
        {
            return (24);
        }
        /// <summary>
        /// Midpoint of the 24-bit range: 1 &lt;&lt; 23 = 8388608.
        /// </summary>
        public int GetADZero()
        {
            return (1 << (GetADBits() - 1));
        }

        /// <summary>
        /// Creates the thread first but starts it only after runCreate is true and dataSource is
        /// prepared; dispatch starts last.
        /// </summary>
        internal override void StartRecording(enRecordingType recType)
        {
            DebugWrite("Amplifier: StartRecording");
            SegmentCount = 0;
            GlobalRecordingCount++;
            createDataThread = new Thread(new ParameterizedThreadStart(CreateData));
            createDataThread.Name = "ClampSim create data";
            // Must be true before Start, or the producer's while check could fail at once and end
            // the thread without any data.
            runCreate = true;
            // Runs before the producer starts, so its first packets enter an emptied queue with
            // reset timestamps.
            dataSource.ClearQueue();
            dataSource.CalcDsFactor();
            dataSource.ResetTimestamps();
            dataSource.ResetCumulatedTimeStamps();
            createDataThread.Start(recType);
            dataSource.StartDispatch();
        }

        internal override void StopRecordingFromMainThread()
        {
            DebugWrite("Amplifier: StopRecordingFromMainThread");
            // As the device does: the dispatch is not joined but ends at a Stop packet, so a data
            // handler waiting for the main thread can return first.
            runCreate = false;
            // Join waits until the producer sees runCreate false, which can take up to one segment
            // sleep; the Stop packet is queued only afterwards, so it follows every data packet.
            if (createDataThread != null)
                createDataThread.Join();
            dataSource.AddToDataQueue(new AmpRecordingEventArgs(enRecordingType.recNone, enRecordingMode.recManual, enRecordingTag.recTest, PropAmplifier.CHID_INVALID, 0,
                -1, -1, -1, 0, null, -1, false, -1, -1, ""), null, EnDataPacketType.Stop);
        }

        /// <summary>
        /// Ends without a Stop packet: once the producer has finished, dispatch is stopped
        /// directly. StopLongTerm and CancelRtRecording both end here.
        /// </summary>
        internal override void StopRecording()
        {
            DebugWrite("Amplifier: StopRecording");
            runCreate = false;
            if (createDataThread != null)
            {
                createDataThread.Join();
            }

            dataSource.StopDispatch();
        }

        /// <summary>
        /// Passes the dispatch-finished notification on through the amplifier's own event.
        /// </summary>
        internal override void HandleDispatchQueueFinished(DispatchQueueFinishedEventArgs e)
        {
            this.OnEvtDispatchQueueFinishedAmp(e);
        }

        /// <summary>
        /// Continuous producer: each pass builds one segment for every channel and then sleeps for
        /// the segment length, so data arrives at about real-time pace until runCreate is cleared.
        /// </summary>
        private void CreateData(object recType)
        {
            dataSource.ResetTimestamps();
            dataSource.ResetCumulatedTimeStamps();
            while (runCreate)
            {
                // segmentDuration is in microseconds: at HwSampleRate 10000 and 100000 µs, 10000 *
                // 100000 / 1000000 = 1000 samples per channel, followed by a 100 ms sleep.
                int numSamples = (int)(PropAmplifier.HwSampleRate * segmentDuration / 1000000);
                // recID -1 marks data outside a numbered recording; CalcData uses 0 in its place.
                CreateChannelData((enRecordingType)recType, numSamples, PropAmplifier.CHID_UV, -1, -1);
                CreateChannelData((enRecordingType)recType, numSamples, PropAmplifier.CHID_US, -1, -1);
                CreateChannelData((enRecordingType)recType, numSamples, PropAmplifier.CHID_UC, -1, -1);
                CreateChannelData((enRecordingType)recType, numSamples, PropAmplifier.CHID_IC, -1, -1);
                Thread.Sleep((int)segmentDuration / 1000);
                SegmentCount++;
            }
        }
        /// <summary>
        /// Generates the samples for one channel and queues them as a Data packet tagged with
        /// recording type, channel and IDs; with numSamples 0 the list is empty.
        /// </summary>
        private void CreateChannelData(enRecordingType recType, int numSamples, int chID, int recID, int wellRecID)
        {
            List<int> data = CalcData(chID, numSamples, recID);
            AmpRecordingEventArgs rt = new AmpRecordingEventArgs(recType, enRecordingMode.OnLine, enRecordingTag.Data, chID, numSamples, -1, recID, wellRecID, 0, null, -1, false, -1, -1, "");
            dataSource.AddToDataQueue(rt, data, EnDataPacketType.Data);
        }

        /// <summary>
        /// Plays the table's entries once, in order: the while runs at most one pass because of the
        /// break after the foreach, and it ends early when runCreate is cleared between entries.
        /// </summary>
        private void CreateRtData(object tableInfo)
        {
            // Counts the recordings opened so far. A start entry uses rtRecNumer +
            // FirstRecordingID and then increments, so the stop and Wait data that follow use
            // rtRecNumer - 1 to name the same recording; with FirstRecordingID 10, the first Start
            // and its Stop get 10 and the next Start gets 11.
            int rtRecNumer = 0;
            RtTable recTable = (RtTable)tableInfo;

            dataSource.ResetTimestamps();

            // Recording type stamped on Wait data; it keeps default(enRecordingType) until the
            // first start entry.
            enRecordingType curRecType = default(enRecordingType);
            while (runCreate)
            {
                int numSamples = 0;
                AmpRecordingEventArgs rt;
                // Counts on from the table's IV recording index, as the device reports it.
                int IVrecID = recTable.IVRecordingIndex;
                foreach (RTTableEntry entry in recTable.RTEntryTable)
                {
                    // Checked once per entry; a Wait already in progress still runs all of its
                    // chunks before this check is reached.
                    if (!runCreate)
                        break;

                    switch (entry.commandType)
                    {
                        case RTCommandType.Start:
                            SegmentCount = 0;
                            // Sample count per recording is the IC channel rate times table
                            // duration in milliseconds, divided by 1000.
                            numSamples = (int)(PropAmplifier.ChannelInfo[PropAmplifier.CHID_IC].SampleRate * recTable.Duration / 1000);
                            // The sample count computed above stays in numSamples for the Stop
                            // packet that follows.
                            curRecType = enRecordingType.IVProtocol;
                            // Start packets carry CHID_INVALID and no data; the matching stop
                            // packets carry CHID_IC.
                            rt = new AmpRecordingEventArgs(enRecordingType.IVProtocol,
                                                           recTable.RecMode,
                                                           recTable.RecTag,
                                                           PropAmplifier.CHID_INVALID,
                                                           numSamples,
                                                           recTable.WellID,
                                                           rtRecNumer + recTable.FirstRecordingID,
                                                           rtRecNumer + recTable.WellRecordingID,
                                                           recTable.RelevantVoltage,
                                                           recTable.LeakSubtractionInfo,
                                                           recTable.FirstLeakRecordingID,
                                                           recTable.IsIVCurve,
                                                           recTable.IVCurveID,
                                                           IVrecID,
                                                           recTable.IVProtocolName);
                            dataSource.AddToDataQueue(rt, null, EnDataPacketType.RecStart);
                            rtRecNumer++;
                            // All three start kinds raise IVTableIndex, but IVrecID advances only
                            // after Start and StartLeakMain, not after StartLeakSub.
                            IVTableIndex++;
                            IVrecID++;
                            break;
                        case RTCommandType.Stop:
                            rt = new AmpRecordingEventArgs(enRecordingType.IVProtocol,
                                                           recTable.RecMode,
                                                           recTable.RecTag,
                                                           PropAmplifier.CHID_IC,
                                                           numSamples,
                                                           recTable.WellID,
                                                           rtRecNumer - 1 + recTable.FirstRecordingID,
                                                           rtRecNumer - 1 + recTable.WellRecordingID,
                                                           recTable.RelevantVoltage,
                                                           recTable.LeakSubtractionInfo,
                                                           recTable.FirstLeakRecordingID,
                                                           recTable.IsIVCurve,
                                                           recTable.IVCurveID,
                                                           IVrecID,
                                                           recTable.IVProtocolName);
                            dataSource.AddToDataQueue(rt, null, EnDataPacketType.RecStop);
                            curRecType = enRecordingType.IVProtocol;
                            break;
                        case RTCommandType.StartLeakSub:
                            SegmentCount = 0;
                            // Leak recordings take their sample rate from channel index 1 instead
                            // of CHID_IC.
                            numSamples = (int)(PropAmplifier.ChannelInfo[1].SampleRate * recTable.Duration / 1000);
                            curRecType = enRecordingType.LeakSub;
                            rt = new AmpRecordingEventArgs(curRecType,
                                                           recTable.RecMode,
                                                           recTable.RecTag,
                                                           PropAmplifier.CHID_INVALID,
                                                           numSamples,
                                                           recTable.WellID,
                                                           rtRecNumer + recTable.FirstRecordingID,
                                                           rtRecNumer + recTable.WellRecordingID,
                                                           recTable.RelevantVoltage,
                                                           recTable.LeakSubtractionInfo,
                                                           recTable.FirstLeakRecordingID,
                                                           recTable.IsIVCurve,
                                                           recTable.IVCurveID,
                                                           IVrecID,
                                                           recTable.IVProtocolName);
                            dataSource.AddToDataQueue(rt, null, EnDataPacketType.RecStart);
                            rtRecNumer++;
                            IVTableIndex++;
                            break;
                        case RTCommandType.StopLeakSub:
                            curRecType = enRecordingType.LeakSub;
                            rt = new AmpRecordingEventArgs(curRecType,
                                                           recTable.RecMode,
                                                           recTable.RecTag,
                                                           PropAmplifier.CHID_IC,
                                                           numSamples,
                                                           recTable.WellID,
                                                           rtRecNumer - 1 + recTable.FirstRecordingID,
                                                           rtRecNumer - 1 + recTable.WellRecordingID,
                                                           recTable.RelevantVoltage,
                                                           recTable.LeakSubtractionInfo,
                                                           recTable.FirstLeakRecordingID,
                                                           recTable.IsIVCurve,
                                                           recTable.IVCurveID,
                                                           IVrecID,
                                                           recTable.IVProtocolName);
                            dataSource.AddToDataQueue(rt, null, EnDataPacketType.RecStop);
                            break;
                        case RTCommandType.StartLeakMain:
                            SegmentCount = 0;
                            numSamples = (int)(PropAmplifier.ChannelInfo[1].SampleRate * recTable.Duration / 1000);
                            curRecType = enRecordingType.LeakMain;
                            rt = new AmpRecordingEventArgs(curRecType,
                                                           recTable.RecMode,
                                                           recTable.RecTag,
                                                           PropAmplifier.CHID_INVALID,
                                                           numSamples,
                                                           recTable.WellID,
                                                           rtRecNumer + recTable.FirstRecordingID,
                                                           rtRecNumer + recTable.WellRecordingID,
                                                           recTable.RelevantVoltage,
                                                           recTable.LeakSubtractionInfo,
                                                           recTable.FirstLeakRecordingID,
                                                           recTable.IsIVCurve,
                                                           recTable.IVCurveID,
                                                           IVrecID,
                                                           recTable.IVProtocolName);
                            dataSource.AddToDataQueue(rt, null, EnDataPacketType.RecStart);
                            rtRecNumer++;
                            IVTableIndex++;
                            IVrecID++;
                            break;
                        case RTCommandType.StopLeakMain:
                            curRecType = enRecordingType.LeakMain;
                            rt = new AmpRecordingEventArgs(curRecType,
                                                           recTable.RecMode,
                                                           recTable.RecTag,
                                                           PropAmplifier.CHID_IC,
                                                           numSamples,
                                                           recTable.WellID,
                                                           rtRecNumer - 1 + recTable.FirstRecordingID,
                                                           rtRecNumer - 1 + recTable.WellRecordingID,
                                                           recTable.RelevantVoltage,
                                                           recTable.LeakSubtractionInfo,
                                                           recTable.FirstLeakRecordingID,
                                                           recTable.IsIVCurve,
                                                           recTable.IVCurveID,
                                                           IVrecID,
                                                           recTable.IVProtocolName);
                            dataSource.AddToDataQueue(rt, null, EnDataPacketType.RecStop);
                            break;
                        case RTCommandType.Wait:
                            // The Wait value is a duration in milliseconds, played in
                            // microseconds; it is emitted in chunks of at most one segment
                            // until nothing remains.
                            Int64 wait = entry.GetWaitValueInmS() * 1000;
                            // Example: a 250 ms wait with a 100000 µs segment becomes 250000 µs
                            // and runs as chunks of 100000, 100000 and 50000. A zero wait still
                            // makes one call, with 0 samples per channel.
                            do
                            {
                                // Wait data is labelled with the most recently opened recording.
                                wait = DataForWait(wait, curRecType, rtRecNumer - 1 + recTable.FirstRecordingID, rtRecNumer - 1 + recTable.WellRecordingID);
                                SegmentCount++;
                            } while (wait != 0);
                            break;
                        case RTCommandType.Voltage:
                            // SetHoldingVoltage only logs here; Current and Valve entries have no
                            // effect.
                            SetHoldingVoltage(entry.GetVoltageValueInmicroV());
                            break;
                        case RTCommandType.Current:
                            break;
                        case RTCommandType.Valve:
                            break;
                    }
                }
                // Ends the outer loop after one pass through the table.
                break;
            }
            // stop rec
            AmpRecordingEventArgs e = new AmpRecordingEventArgs(enRecordingType.IVProtocol, enRecordingMode.OnLine, enRecordingTag.Data, PropAmplifier.CHID_INVALID, 0, -1, -1, -1, 0, null, -1, false, -1, -1, "");
            // Reached both at the end of the table and on cancellation; the thread blocks until
            // dispatch has drained the queue before it reports.
            dataSource.AddToDataQueue(e, null, EnDataPacketType.Stop);
            dataSource.WaitForDispatchQueueEmpty();
            // The second argument is true when runCreate was cleared, meaning the table was
            // cancelled; rtRecNumer reports how many recordings were started.
            OnEvtRtTableFinished(recTable.RecMode, !runCreate, rtRecNumer);
        }

        /// <summary>
        /// Emits one chunk of a wait: at most one segment of samples on six channels, including
        /// MAGIC1 and MAGIC2, which the continuous producer does not send. It then sleeps for the
        /// chunk length and returns the microseconds still left to wait.
        /// </summary>
        private Int64 DataForWait(Int64 wait, enRecordingType recType, int recID, int wellRecID)
        {
            // the wait period may be longer than one segment
            Int64 waitRest;
            Int64 segDuration = segmentDuration;   // use microseconds
            // A wait shorter than a segment is emitted whole and returns 0; a wait exactly one
            // segment long takes the else branch and also returns 0, which ends the caller's loop.
            if (wait < segmentDuration)
            {
                segDuration = wait;
                waitRest = 0;
            }
            else
            {
                waitRest = wait - segmentDuration;
            }
            int numSamples = (int)(PropAmplifier.HwSampleRate * segDuration / 1000000);
            CreateChannelData(recType, numSamples, PropAmplifier.CHID_UV, recID, wellRecID);
            CreateChannelData(recType, numSamples, PropAmplifier.CHID_US, recID, wellRecID);
            CreateChannelData(recType, numSamples, PropAmplifier.CHID_UC, recID, wellRecID);
            CreateChannelData(recType, numSamples, PropAmplifier.CHID_IC, recID, wellRecID);
            CreateChannelData(recType, numSamples, PropAmplifier.CHID_MAGIC1, recID, wellRecID);
            CreateChannelData(recType, numSamples, PropAmplifier.CHID_MAGIC2, recID, wellRecID);
            Thread.Sleep((int)segDuration / 1000);
            SegmentCount++;
            // Adds the per-channel count once per chunk, not once for each of the six channels.
            GlobalRtSampleCount += numSamples;
            return (waitRest);
        }
        
        /// <summary>
        /// Builds numSamples values for one channel. The amplitude is 2345 / (chID + 1) with chID +
        /// 1 oscillations per buffer, so chID 1 gives amplitude 1172.5 and two sine periods. Modes
        /// not handled below leave the ordinary channels at 0.
        /// </summary>
        private List<int> CalcData(int chID, int numSamples, int recID)
        {
            int rid = recID;
            if (recID == -1)
                rid = 0;

            List<int> data = new List<int>(numSamples);
            double amp;
            amp = 2345;
            amp /= (chID + 1);
            double numOscs = chID + 1;
            for (int s = 0; s < numSamples; s++)
            {
                data.Add(0);
                if (chID == PropAmplifier.CHID_MAGIC1)
                {
                    // Rising ramp offset by SegmentCount * (rid + 1); e.g. SegmentCount 3 and rid
                    // 0 start the ramp at 3.
                    data[s] = s + SegmentCount * (rid + 1);
                }
                else if (chID == PropAmplifier.CHID_MAGIC2)
                {
                    // Falling ramp from numSamples down to 1.
                    data[s] = numSamples - s;
                }
                else
                {
                    if (SimDataMode == 0)
                    {
                        data[s] = (int)(amp * Math.Sin(numOscs * 2 * Math.PI * s / (double)(numSamples)));
                    }
                    else if (SimDataMode == 1)
                    {
                        // Envelope step: amp reduced by chID tenths, then divided by numSamples /
                        // 10 using integer division, so 1000 samples divide it by 100.
                        double amp_divisor = amp - chID * amp / 10;
                        if (numSamples > 10)
                            amp_divisor /= numSamples / 10;
                        if (chID == PropAmplifier.CHID_IC)
                        {
                            // Current channel: offset amp + 1000 * (rid % 30) minus a sine whose
                            // envelope grows with the sample position and with SegmentCount % 10,
                            // so the pattern repeats every ten segments.
                            data[s] = (int)(amp + 1000 * (rid % 30) - (amp_divisor * (s + SegmentCount % 10 * numSamples)) * Math.Sin(numOscs * 2 * Math.PI * s / (double)(numSamples)));
                        }
                        else if (chID == PropAmplifier.CHID_UV)
                        {
                            // The voltage channel uses an envelope that shrinks across the same
                            // ten-segment cycle.
                            data[s] = (int)(amp - (amp_divisor * (10 * numSamples - (s + SegmentCount % 10 * numSamples))) * Math.Sin(numOscs * 2 * Math.PI * s / (double)(numSamples)));
                        }
                        else if (chID == PropAmplifier.CHID_US)
                        {
                            data[s] = s;
                        }
                        else if (chID == PropAmplifier.CHID_UC)
                        {
                            data[s] = (int)(-20 * amp * Math.Sin(numOscs * 2 * Math.PI * s / (double)(numSamples)));
                        }
                    }
                    else if (SimDataMode == 2)
                    {
                        // Step pattern: the first tenth is 0, the second tenth is -amp and the
                        // rest is -10; with 1000 samples these are samples 0..99, 100..199 and
                        // 200..999.
                        if (s < numSamples / 10)
                        {
                            data[s] = 0;
                        }
                        else if ((s >= numSamples / 10) && (s < 2 * numSamples / 10))
                        {
                            data[s] = -(int)(amp);
                        }
                        else
                        {
                            data[s] = -10;
                        }
                    }
                    else if (SimDataMode == 3)
                    {
                        int val = (int)(amp) * ((s % numSamples) / (2 * chID)) / numSamples;

                        data[s] = val;
                    }
                    else if (SimDataMode == 4)
                    {
                        // Outside segments 5 to 8, values are random between -(amp * 5 *
                        // SegmentCount / 20) and amp * 5, with the lower bound widening as
                        // segments advance.
                        if ((SegmentCount < 5) || (SegmentCount > 8))
                        {
                            data[s] = rand.Next(-(int)(amp * 5.0 * SegmentCount / 20), (int)amp * 5);

                        }
                        else
                        {
                            // Segments 5 to 8 show a fault. Each segment covers a quarter of a
                            // cosine period, so the four segments trace one full period from 0
                            // down to -2 * ampFault at segment 7 and back.
                            int ampFault = (int)(amp * 40.0 * (GlobalRecordingCount / 5.0));
                            data[s] = (int)(ampFault * Math.Cos((2 * Math.PI) * ((int)(s + (numSamples) * (SegmentCount - 5))) / ((numSamples) * 4)));
                            data[s] -= ampFault;
                        }
                    }
                    else if (SimDataMode == 5)
                    {
                        // Noise around -100, lifted by 5 * amp for each start entry counted in
                        // IVTableIndex, so successive recordings of a table step upward.
                        data[s] =  -100 + rand.Next(-(int)(amp * 5.0 * SegmentCount / 20), (int)amp * 5) + (int)( 5 * amp * IVTableIndex);
                    }
                }

                SampleCount++;
            }

            return (data);
        }

        /// <summary>
        /// Long-term recording uses the continuous producer.
        /// </summary>
        internal override void StartLongTerm()
        {
            DebugWrite("StartLongTerm");
            StartRecording(enRecordingType.LongTerm);
        }

        /// <summary>
        /// Ends through StopRecording, so dispatch is stopped directly, without a Stop packet.
        /// </summary>
        internal override void StopLongTerm()
        {
            DebugWrite("StopLongTerm");
            StopRecording();
        }

        /// <summary>
        /// Only prepares dataSource and restarts the IVTableIndex count; no thread runs until
        /// StartRtRecording.
        /// </summary>
        internal override void StartIVProtocol()
        {
            dataSource.ResetTimestamps();
            dataSource.CalcDsFactor();
            IVTableIndex = 0;
        }

        /// <summary>
        /// Unlike StartRecording, this does not clear the queue and leaves SegmentCount to the
        /// table's start entries; dispatch starts before the producer thread.
        /// </summary>
        internal override void StartRtRecording(RtTable rtTab)
        {
            GlobalRtSampleCount = 0;
            createDataThread = new Thread(new ParameterizedThreadStart(CreateRtData));
            createDataThread.Name = "ClampSim create RT data";
            runCreate = true;
            dataSource.CalcDsFactor();
            dataSource.StartDispatch();
            createDataThread.Start(rtTab);
        }

        /// <summary>
        /// The join can block for the rest of a Wait in progress, because the Wait chunks ignore
        /// runCreate. The producer then queues its Stop packet and waits for the queue to drain,
        /// and after that StopRecording stops dispatch.
        /// </summary>
        internal override void CancelRtRecording()
        {
            StopRecording();
        }

        /// <summary>
        /// DC offset handling has no simulated effect, and the offset getters below report 0.
        /// </summary>
        internal override void StartDCOffsetCalculation()
        {
        }

        internal override void StopDCOffsetCalculation()
        {
        }

        internal override void ClearDCOffset()
        {
        }

        internal override int GetDCOffset_UC()
        {
            return 0;
        }

        internal override int GetDCOffset_UV()
        {
            return 0;
        }

        /// <summary>
        /// Only the mode flag changes; the generated data does not depend on it.
        /// </summary>
        internal override void SetCurrentClamp()
        {
            DebugWrite("SetCurrentClamp");
            isVoltageClamp = false;
        }
        
        internal override void SetVoltageClamp()
        {
            DebugWrite("SetVoltageClamp");
            isVoltageClamp = true;
        }

        internal override bool IsVoltageClamp()
        {
            return (isVoltageClamp);
        }

        /// <summary>
        /// val goes only to DebugWrite, which has an empty body, so nothing is stored.
        /// </summary>
        internal override void SetHoldingCurrent(int val)
        {
            DebugWrite("SetHoldingCurrent: " + val.ToString());
        }

        internal override void SetHoldingVoltage(int val)
        {
            DebugWrite("SetHoldingVoltage: " + val.ToString());
        }

        /// <summary>
        /// Returns the values last passed to SetAmplifierCoefficients.
        /// </summary>
        internal override void GetAmplifierCoefficients(out int PCoeff, out int ICoeff)
        {
            PCoeff = currentPCoeff;
            ICoeff = currentICoeff;
        }

        internal override void SetAmplifierCoefficients(int PCoeff, int ICoeff)
        {
            currentPCoeff = PCoeff;
            currentICoeff = ICoeff;
        }
        
        /// <summary>
        /// The serial number and the status queries below return fixed values.
        /// </summary>
        internal override int GetSerialNumber()
        {
            return 1;
        }

        internal override bool GetSupplyVoltages()
        {
            return true;
        }
        
        /// <summary>
        /// Returns true regardless of the value stored by SetCurrentSourceRelais.
        /// </summary>
        internal override bool GetCurrentSourceRelais()
        {
            return true;
        }

        internal override bool GetBitStream()
        {
            return true;
        }

        internal override void SetAmplifierAutoCrossTalkCompensation(bool on)
        {
            autoCXOn = on;
        }

        /// <summary>
        /// The illumination LED state is kept in axc and read back by GetIlluminationLED.
        /// </summary>
        internal override void SetIlluminationLED(bool on)
        {
            axc = on;
        }
        
        internal override bool GetAmplifierAutoCrossTalkCompensation()
        {
            return (autoCXOn);
        }

        internal override bool GetIlluminationLED()
        {
            return axc;
        }

        internal override void SetCapacitanceGenerator(bool on)
        {
            CCGenOn = on;
        }

        internal override bool GetCapacitanceGenerator()
        {
            return CCGenOn;
        }

        /// <summary>
        /// Reports the same flag as GetCapacitanceGenerator.
        /// </summary>
        internal override bool GetCapacitanceGeneratorVoltage()
        {
            return CCGenOn;
        }

        internal override bool GetResistanceGeneratorCurrent()
        {
            return false;
        }

        internal override bool GetResistanceGeneratorVoltage()
        {
            return false;
        }

        internal override void SetCrossTalkCompensationOffset(int cx)
        {
            currentCXCoeff = cx;
        }

        internal override int GetCrossTalkCompensationOffset()
        {
            return currentCXCoeff;
        }

        internal override void SetCurrentSourceRelais(bool on)
        {
            currentSourceRelaisOn = on;
        }
        
        internal override void SetBlueLED(bool on)
        {
            blueLEDOn = on;
        }

        internal override bool GetBlueLED()
        {
            return (blueLEDOn);
        }

        internal override void SetBlueLEDToggleSlow(bool on)
        {
            blueLEDToggleSlowOn = on;
        }

        internal override bool GetBlueLEDToggleSlow()
        {
            return (blueLEDToggleSlowOn);
        }

        /// <summary>
        /// Fast toggling is never reported as on.
        /// </summary>
        internal override bool GetBlueLEDToggleFast()
        {
            return false;
        }
        
        internal override void SetRedLED(bool on)
        {
            redLEDOn = on;
        }

        internal override bool GetRedLED()
        {
            return (redLEDOn);
        }

        internal override void SetRedLEDToggleSlow(bool on)
        {
            redLEDToggleSlowOn = on;
        }

        internal override bool GetRedLEDToggleSlow()
        {
            return (redLEDToggleSlowOn);
        }

        internal override bool GetRedLEDToggleFast()
        {
            return false;
        }

        /// <summary>
        /// Set points and gains have no simulated value and read as -1.
        /// </summary>
        internal override int GetVoltageSetPoint()
        {
            return (-1);
        }

        internal override int GetCurrentSetPoint()
        {
            return (-1);
        }

        internal override int GetGainP()
        {
            return (-1);
        }

        internal override int GetGainI()
        {
            return (-1);
        }

        /// <summary>
        /// Emulation settings are accepted and ignored.
        /// </summary>
        internal override void Emu_SetCellPotential(int emuCellPotential)
        {
        }
        
        internal override void Emu_SetNoise(int noise)
        {
        }
        
        internal override void Emu_SetDefaultNoise()
        {
        }
        
        /// <summary>
        /// Fixed resistance readings: 475 for C and 123 for V.
        /// </summary>
        internal override int GetResistanceC()
        {
            return 475;
        }
        
        internal override int GetResistanceV()
        {
            return 123;
        }
        
        internal override int GetHwSampleRate()
        {
            return (PropAmplifier.HwSampleRate);
        }
        #endregion public interface

        #region debug
        /// <summary>
        /// Empty body, so every debug message in this class is discarded.
        /// </summary>
        private void DebugWrite(string msg)
        {
        }
        #endregion debug
    }
}
