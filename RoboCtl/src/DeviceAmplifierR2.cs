/*
 * Drives one clamp amplifier through the acquisition object taken from the USB port. It sets clamp
 * mode, gains, LEDs, relays and cross-talk compensation, and turns acquired sample blocks into
 * packets on the base class's data source. StartRecording, StartLongTerm and StartRtRecording size
 * the segment, prepare the data source and then start acquisition; the device then raises
 * roboAmp_ChannelDataEvent for each block. That handler splits interleaved frames into channels,
 * reads the last word of each frame for table recording changes and stop markers, and queues
 * RecStart, Data and RecStop packets. The UC/UV DC offsets measured between
 * StartDCOffsetCalculation and StopDCOffsetCalculation are subtracted from samples by the handler
 * and added to voltage set points.
 */
using System;
using System.Collections.Generic;
using RoboPropDll;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using RoboTools;

using Branelor.Usb;

namespace RoboCtl
{
    class DeviceAmplifierR2 : DeviceAmplifier
    {
        #region Private fields


        /// <summary>
        /// Acquisition object obtained in the constructor; every hardware call in this class goes
        /// through it, and its events feed the data path.
        /// </summary>
        CRoboDacqNet roboAmp;


        /// <summary>
        /// Frames requested per read in the data handler and the block size given to
        /// SetSelectedData; recomputed at each recording start from the hardware sample rate and
        /// segmentDuration.
        /// </summary>
        private int numSamplesPerSegment;
        /// <summary>
        /// Recording type stamped on every packet; set from the argument in StartRecording, and
        /// from the table's start/stop count during table recordings.
        /// </summary>
        private enRecordingType currentRecType;
        /// <summary>
        /// Table being run, or null for manual and continuous recordings; null makes the handler
        /// ignore stop markers and queue Data packets with placeholder metadata.
        /// </summary>
        private RtTable currentRtTable;
        /// <summary>
        /// Number of recording-index changes seen since StartRtRecording; added to FirstRecordingID
        /// and WellRecordingID to number each recording in the packets and passed to
        /// OnEvtRtTableFinished.
        /// </summary>
        private int tableRecordingIndex;

        /// <summary>
        /// Set by StartRtRecording so that the first frame that arrives opens recording 0 with a
        /// RecStart packet instead of being compared with lastTableRecordingIndex.
        /// </summary>
        private bool IsFirstTableRecording;
        /// <summary>
        /// Low 16 bits of the last status word seen; a frame whose low 16 bits differ from this
        /// value starts the next recording.
        /// </summary>
        private int lastTableRecordingIndex;
        private int[] dsFactor;

        private int PGainForVoltageClamp;
        private int IGainForVoltageClamp;

        /// <summary>
        /// Volatile because StartDCOffsetCalculation sets it without the lock while the data
        /// handler reads it on the acquisition callback.
        /// </summary>
        private volatile bool DCOffsetCalculationInProgress;
        /// <summary>
        /// Offset subtracted from every UC sample; the UC average is stored here when
        /// StopDCOffsetCalculation runs.
        /// </summary>
        private int DCOffsetValue_UC;
        /// <summary>
        /// Running sum of raw UC samples during offset measurement; it is a long so that many
        /// frames of 32-bit samples can be added.
        /// </summary>
        private long DCOffsetAverageCalculation_UC;
        /// <summary>
        /// Offset subtracted from every UV sample and added to each voltage set point written to
        /// the device.
        /// </summary>
        private int DCOffsetValue_UV;
        private long DCOffsetAverageCalculation_UV;

        /// <summary>
        /// Frames added to both sums; it is the divisor for the averages and is checked against
        /// zero first.
        /// </summary>
        private int DCOffsetAverageCalculationCounter;
        /// <summary>
        /// Guards the sums, the counter and the flag against the data handler running while
        /// StopDCOffsetCalculation computes the averages.
        /// </summary>
        private readonly object DCOffsetCalculationLock;

        #endregion


        #region Construction

        public DeviceAmplifierR2(PropAmplifier pAmp, DeviceUSB usb, long segmentDuration)
            : base(pAmp, usb, segmentDuration)
        {
           // The acquisition object is taken from the port, so the port passed in must be a
           // CRoboocyte2DeviceNet; the data and error handlers are attached here for the object's
           // whole lifetime.
           CRoboocyte2DeviceNet r2 = usb.Port as CRoboocyte2DeviceNet;

           roboAmp = r2.GetRoboDacq() as CRoboDacqNet; 

            (roboAmp as CBranelorUsbDacqNet).ChannelDataEvent += new OnChannelData(roboAmp_ChannelDataEvent);
            (roboAmp as CBranelorUsbDacqNet).ErrorEvent += new OnError(roboAmp_ErrorEvent);

            currentRecType = default(enRecordingType); 

            DCOffsetCalculationInProgress = false;
            DCOffsetValue_UC = 0; 
            DCOffsetAverageCalculation_UC = 0;
            DCOffsetValue_UV = 0; 
            DCOffsetAverageCalculation_UV = 0;

            DCOffsetCalculationLock = new object();

            dsFactor = new int[PropAmplifier.NUM_AMP_CHANNELS]; 
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Forwards device errors with their action code unchanged to the base class's error
        /// notification.
        /// </summary>
        private void roboAmp_ErrorEvent(string msg, int action)
        {
            this.OnAmpError(msg, action); 
        }

        /// <summary>
        /// Handles one acquired block. It reads numSamplesPerSegment frames from the queue and
        /// splits each frame of NUM_AMP_CHANNELS ints into per-channel lists. The last int of a
        /// frame is a status word: when its top four bits are all set it marks a stop, and a change
        /// in its low 16 bits starts the next table recording. Marker frames are queued as RecStart
        /// or RecStop events and are not added to the sample lists.
        /// </summary>
        private void roboAmp_ChannelDataEvent(CBranelorUsbDacqNet senderDevice, int queueHandle, int numSamples)
        {
            int err; 

            int[] data = roboAmp.ChannelBlock_ReadFramesI32(queueHandle, numSamplesPerSegment, out err); 
            // A failed or empty read drops the whole block; no packet is queued for it.
            if (err != 0 || data == null)
            {
                return;
            }

            List<int>[] s = new List<int>[PropAmplifier.NUM_AMP_CHANNELS];

            // Initialisiere die Liste für die Amplifier-Kanaele
            for (int jj = 0; jj < PropAmplifier.NUM_AMP_CHANNELS; jj++)
            {
                s[jj] = new List<int>();
            }

            bool stopFlagSet = false; 
            bool startFlagSet = false; 
            // Frame count of this block, handed to each RecStart packet as its sample count; it is
            // not the length of the recording.
            int numFrames = data.Length / PropAmplifier.NUM_AMP_CHANNELS;

            // Teile die Daten in die Packets auf. 
            for (int jjj = 0; jjj < data.Length; jjj += PropAmplifier.NUM_AMP_CHANNELS)
            {
                #region RtTable
                // Runs only on the first frame after StartRtRecording. The first frame's index
                // becomes the reference, so the else-if below sees no change on that same frame
                // and does not count it a second time.
                if (IsFirstTableRecording)
                {
                    IsFirstTableRecording = false;
                    lastTableRecordingIndex = data[PropAmplifier.NUM_AMP_CHANNELS - 1] & 0xFFFF;
                    currentRecType = currentRtTable.GetRecordingTypeFromStartStopCount(tableRecordingIndex);
                    AmpRecordingEventArgs rtRecEvent = new AmpRecordingEventArgs(currentRecType, currentRtTable.RecMode, currentRtTable.RecTag, PropAmplifier.CHID_INVALID, numFrames,
                        currentRtTable.WellID,
                        tableRecordingIndex + currentRtTable.FirstRecordingID,
                        tableRecordingIndex + currentRtTable.WellRecordingID,
                        currentRtTable.RelevantVoltage,
                        currentRtTable.LeakSubtractionInfo,
                        currentRtTable.FirstLeakRecordingID,
                        currentRtTable.IsIVCurve,
                        currentRtTable.IVCurveID,
                        currentRtTable.IVRecordingIndex,
                        currentRtTable.IVProtocolName);
                    this.dataSource.AddToDataQueue(rtRecEvent, null, EnDataPacketType.RecStart);
                    startFlagSet = true;
                }

                // The int is widened to long with its sign kept, so a status word such as
                // 0xF0000003 still matches the 0xF0000000 mask. A stop marker counts only during a
                // table recording.
                if ((data[jjj + PropAmplifier.NUM_AMP_CHANNELS - 1] & 0xF0000000L) == 0xF0000000L)
                {
                    if (currentRtTable != null)
                    {
                        stopFlagSet = true;
                    }
                }
                else if ((data[jjj + PropAmplifier.NUM_AMP_CHANNELS - 1] & 0xFFFF) != lastTableRecordingIndex)
                {
                    lastTableRecordingIndex = data[jjj + PropAmplifier.NUM_AMP_CHANNELS - 1] & 0xFFFF;
                    tableRecordingIndex++;

                    if (currentRtTable != null)
                    {
                        currentRecType = currentRtTable.GetRecordingTypeFromStartStopCount(tableRecordingIndex);
                        AmpRecordingEventArgs rtRecEvent = new AmpRecordingEventArgs(
                            currentRecType, currentRtTable.RecMode, currentRtTable.RecTag, PropAmplifier.CHID_INVALID, numFrames,
                            currentRtTable.WellID,
                            tableRecordingIndex + currentRtTable.FirstRecordingID,
                            tableRecordingIndex + currentRtTable.WellRecordingID,
                            currentRtTable.RelevantVoltage,
                            currentRtTable.LeakSubtractionInfo,
                            currentRtTable.FirstLeakRecordingID,
                            currentRtTable.IsIVCurve,
                            currentRtTable.IVCurveID,
                            currentRtTable.IVRecordingIndex,
                            currentRtTable.IVProtocolName
                            );
                        this.dataSource.AddToDataQueue(rtRecEvent, null, EnDataPacketType.RecStart);
                        startFlagSet = true;
                    }
                }
                #endregion RtTable

                // Only frames that neither opened nor closed a recording become samples. UC and UV
                // are stored with their offsets subtracted, and all other channels are stored raw.
                if (!stopFlagSet && !startFlagSet)
                {
                    for (int jjjj = 0; jjjj < PropAmplifier.NUM_AMP_CHANNELS; jjjj++)
                    {
                        if (jjjj == PropAmplifier.CHID_UC) s[jjjj].Add(data[jjj + jjjj] - DCOffsetValue_UC);
                        else if (jjjj == PropAmplifier.CHID_UV) s[jjjj].Add(data[jjj + jjjj] - DCOffsetValue_UV);
                        else s[jjjj].Add(data[jjj + jjjj]);
                    }

                    #region DC Offset calculation
                    // The sums take the raw values, not the corrected ones, so the new average
                    // replaces the old offset and is not added to it.
                    lock (DCOffsetCalculationLock)
                    {
                        if (DCOffsetCalculationInProgress)
                        {
                            DCOffsetAverageCalculation_UC += data[jjj + PropAmplifier.CHID_UC];
                            DCOffsetAverageCalculation_UV += data[jjj + PropAmplifier.CHID_UV];
                            DCOffsetAverageCalculationCounter++; 
                        }
                    }
                    #endregion 
                }

                // The start flag only keeps its own frame out of the lists, so it is cleared for
                // the next frame.
                startFlagSet = false;

                // On a stop, samples collected so far in this block go out first, then a RecStop
                // whose count is channel 0's list length. New lists are created because the queued
                // lists are the ones just handed to the data source.
                if (stopFlagSet)
                {
                    AddPacketsToDataSource(s);
                    AddStopPacket(s[0].Count);

                    // Bereite neue Liste für den nächsten Datenblock vor 
                    s = new List<int>[PropAmplifier.NUM_AMP_CHANNELS];
                    for (int jj = 0; jj < PropAmplifier.NUM_AMP_CHANNELS; jj++)
                    {
                        s[jj] = new List<int>();
                    }
                    stopFlagSet = false;
                }
            }

            // Samples after the last marker are queued as Data packets, and the recording
            // continues into the next block.
            if (s[0].Count > 0)
            {
                AddPacketsToDataSource(s);
            }
        } 
        #endregion





        /// <summary>
        /// Queues the RecStop for the current table recording. It is called only when stopFlagSet
        /// is true, which requires a table, so currentRtTable is not null here.
        /// </summary>
        private void AddStopPacket(int numRecSamples)
        {
            AmpRecordingEventArgs recEvent = new AmpRecordingEventArgs(currentRecType, currentRtTable.RecMode, currentRtTable.RecTag, PropAmplifier.CHID_IC, numRecSamples,
                currentRtTable.WellID,
                tableRecordingIndex + currentRtTable.FirstRecordingID,
                tableRecordingIndex + currentRtTable.WellRecordingID,
                currentRtTable.RelevantVoltage,
                currentRtTable.LeakSubtractionInfo,
                currentRtTable.FirstLeakRecordingID,
                currentRtTable.IsIVCurve,
                currentRtTable.IVCurveID,
                currentRtTable.IVRecordingIndex,
                currentRtTable.IVProtocolName);

            dataSource.AddToDataQueue(recEvent, null, EnDataPacketType.RecStop); 
        }

        /// <summary>
        /// Queues one Data packet per channel. Each packet carries the channel index, the list
        /// length and the list itself. Table recordings carry the table's well and recording IDs,
        /// with voltage 0, no leak info and leak ID -1. Without a table, the packets get test-tag
        /// placeholders with -1 IDs.
        /// </summary>
        private void AddPacketsToDataSource(List<int>[] channelData)
        {

            for (int jj = 0; jj < PropAmplifier.NUM_AMP_CHANNELS; jj++)
            {
                AmpRecordingEventArgs recEvent = null;
                if (currentRtTable != null)
                {
                    recEvent = new AmpRecordingEventArgs(currentRecType, enRecordingMode.recManual, currentRtTable.RecTag, jj, channelData[jj].Count,
                        currentRtTable.WellID, 
                        currentRtTable.FirstRecordingID + tableRecordingIndex,
                        currentRtTable.WellRecordingID + tableRecordingIndex,
                        0, 
                        null,
                        -1,
                        currentRtTable.IsIVCurve,
                        currentRtTable.IVCurveID,
                        currentRtTable.IVRecordingIndex,
                        currentRtTable.IVProtocolName);
                }
                else
                {
                    recEvent = new AmpRecordingEventArgs(currentRecType, enRecordingMode.recManual, enRecordingTag.recTest, jj, channelData[jj].Count,
                        -1, -1, -1, 0, null, -1, false, -1, -1, ""); 
                }
                this.dataSource.AddToDataQueue(recEvent, channelData[jj], EnDataPacketType.Data);
            }
        }


        #region AmplifierRecording
        /// <summary>
        /// Prepares the amplifier after connecting. Acquisition is stopped before configuration
        /// starts. The amplifier ends up in current clamp with the supply, stream, relay,
        /// capacitance generator and cross-talk compensation on. The simulated cell is given fixed
        /// starting values.
        /// </summary>
        internal override void InitAtConnect(ushort cxOffset)
        {
            int NumOfAmpCh;
            int chIcIndex;
            int chUvIndex;
            int chUcIndex;
            int chTtlIndex;

           
            roboAmp.GetChannelLayout(out NumOfAmpCh, out chIcIndex, out chUvIndex, out chUcIndex, out chTtlIndex);  

            PropAmplifier.InitChannels(); 

            roboAmp.StopDacq();

            // The illumination LED bit is read before SetSimulation and written back after it, so
            // the LED keeps the state it had before the connect.
            bool ledIsSwitchedOn = roboAmp.GetConfigurationBitAxc();

            if (ClamAmpSimulation)
            {
                roboAmp.SetSimulation(1);
            }
            else
            {
                roboAmp.SetSimulation(0);
            }
            roboAmp.SetConfigurationBitAxc(ledIsSwitchedOn);

            SetCurrentSourceRelais(true);
            roboAmp.SetConfigurationBitStream(true);
            roboAmp.SetConfigurationBitSupply(true);
            roboAmp.SetConfigurationBitCV_Gen(false);
            roboAmp.SetConfigurationBitRed_LedSaturation(true);

            // The offset is set before auto compensation is switched on, so compensation starts
            // with the caller's cxOffset.
            SetCrossTalkCompensationOffset(cxOffset); 
            SetAmplifierAutoCrossTalkCompensation(true); 

            SetCapacitanceGenerator(true); 

            // SetCurrentClamp writes 0 to both gains, so the voltage-clamp gains are set to their
            // defaults afterwards for the next SetVoltageClamp.
            SetCurrentClamp(); 
            PGainForVoltageClamp = DefaultPGain;
            IGainForVoltageClamp = DefaultIGain;

            roboAmp.Emu_SetCellPotential(0); 
            roboAmp.Emu_SetCellResists(100);
            roboAmp.Emu_SetElectrodeResists(500);
            roboAmp.Emu_SetCellCapacity(300);
            roboAmp.Emu_SetNoise(ClamAmpSimNoise);
        }

        internal override List<int> GetListOfAvailableSampleRates()
        {
            return PropAmplifier.GetListOfAvailableSampleRates(); 
        }

        /// <summary>
        /// Starts a manual or continuous recording. The handler gets no table, so it queues only
        /// Data packets.
        /// </summary>
        internal override void StartRecording(enRecordingType recType)
        {
            DebugWrite("AmplifierR2: StartRecording");
            currentRtTable = null; 

            currentRecType = recType; 

            // segmentDuration is divided by 1,000,000. Example: 10,000 Hz and 100,000 give 1,000
            // frames per block.
            numSamplesPerSegment = (int)(PropAmplifier.HwSampleRate * segmentDuration / 1000000);
            roboAmp.SetSampleRate(PropAmplifier.HwSampleRate); 

            int channelsInBlock;
            roboAmp.GetChannelsInBlock(out channelsInBlock);
            roboAmp.SetSelectedData(channelsInBlock / 2, numSamplesPerSegment * 10, numSamplesPerSegment, CBranelorUsbDacqNet.SampleSize.SampleSizeInt32, channelsInBlock);

            // The queue is cleared, timestamps are reset and dispatch is started before StartDacq,
            // so the first block finds an empty queue and a running dispatcher.
            dataSource.ClearQueue();
            dataSource.CalcDsFactor(); 
            dataSource.ResetTimestamps();
            dataSource.ResetCumulatedTimeStamps(); 
            dataSource.StartDispatch(); 

            roboAmp.StartDacq();
        }

        /// <summary>
        /// Stops acquisition and queues the Stop packet. Unlike StopRecording, it does not wait for
        /// the queue to empty or stop dispatch, except on a USB error, which stops dispatch and is
        /// rethrown.
        /// </summary>
        internal override void StopRecordingFromMainThread()
        {
            try
            {
                DebugWrite("AmplifierR2: StopRecordingFromMainThread");
                roboAmp.StopDacq();

                // Reset cumulated timestamp to zero
                AmpRecordingEventArgs recEvent = new AmpRecordingEventArgs(enRecordingType.recNone, enRecordingMode.recManual, enRecordingTag.recTest, PropAmplifier.CHID_INVALID, 0,
                    -1, -1, -1, 0, null, -1, false, -1, -1, "");

                dataSource.AddToDataQueue(recEvent, null, EnDataPacketType.Stop);
            }
            catch (CUsbExceptionNet)
            {
                dataSource.StopDispatch();
                throw; 
            }
        }

        internal override void HandleDispatchQueueFinished(DispatchQueueFinishedEventArgs e)
        {
            this.OnEvtDispatchQueueFinishedAmp(e); 
        }

        /// <summary>
        /// Full stop: acquisition halts, a Stop packet is queued, queued packets are dispatched
        /// until the queue is empty, and then dispatch ends. A USB error still stops dispatch
        /// before it is rethrown.
        /// </summary>
        internal override void StopRecording()
        {
            try
            {
                DebugWrite("AmplifierR2: StopRecording");
                roboAmp.StopDacq();

                // Reset cumulated timestamp to zero
                AmpRecordingEventArgs recEvent = new AmpRecordingEventArgs(enRecordingType.recNone, enRecordingMode.recManual, enRecordingTag.recTest, PropAmplifier.CHID_INVALID, 0,
                    -1, -1, -1, 0, null, -1, false, -1, -1, "");
                dataSource.AddToDataQueue(recEvent, null, EnDataPacketType.Stop);

                dataSource.WaitForDispatchQueueEmpty();
                dataSource.StopDispatch();
            }
            catch (CUsbExceptionNet)
            {
                dataSource.StopDispatch(); 
                throw; 
            }
        }


        #region LongTerm Recording 
        internal override  void StartLongTerm()
        {
            StartRecording(enRecordingType.recContinous); 
        }

        /// <summary>
        /// Stops acquisition and dispatch at once, without queuing a Stop packet or waiting for
        /// queued packets.
        /// </summary>
        internal override void StopLongTerm()
        {
           try
           {
               DebugWrite("AmplifierR2: StopLongTerm");
               roboAmp.StopDacq(); 
               this.dataSource.StopDispatch(); 

           }
           catch (CUsbExceptionNet)
           {
               dataSource.StopDispatch(); 
               throw; 
           }
        }
        #endregion 

        #region RT-Table recording
        /// <summary>
        /// Runs an RT table to its end on the calling thread. It prepares the data source, resets
        /// the recording counters the handler uses, loads the table into the device and runs it. It
        /// then queues a Stop packet, waits until all packets are dispatched and reports the
        /// outcome. Timestamps are not reset here, unlike in StartRecording.
        /// </summary>
        internal override  void StartRtRecording(RtTable rtTable)
        {
            currentRtTable = rtTable; 
            numSamplesPerSegment = (int)(PropAmplifier.HwSampleRate * segmentDuration / 1000000);

            int channelsInBlock;
            roboAmp.GetChannelsInBlock(out channelsInBlock);
            roboAmp.SetSelectedData(channelsInBlock / 2, numSamplesPerSegment * 10, numSamplesPerSegment, CBranelorUsbDacqNet.SampleSize.SampleSizeInt32, channelsInBlock);

            dataSource.ClearQueue(); 
            dataSource.CalcDsFactor(); 
            dataSource.StartDispatch(); 

            // Reset the table recording index 
            tableRecordingIndex = 0;
            // These are reset before the table starts, because the data handler reads them as soon
            // as blocks arrive.
            lastTableRecordingIndex = -1;
            IsFirstTableRecording = true;

            // Table commands are sent only between TableDefBegin and TableDefEnd. A USB error
            // while sending them is not caught by the handler below.
            roboAmp.TableDefBegin();
            MakeRoboAmpTableDef(rtTable);
            roboAmp.TableDefEnd();

            try
            {
                // Table starten
                roboAmp.StartLoop();
                roboAmp.RunTable();
                roboAmp.StopLoop();

                // Reset cumulated timestamp to zero
                AmpRecordingEventArgs recEvent = new AmpRecordingEventArgs(enRecordingType.recNone, enRecordingMode.recManual, enRecordingTag.recTest, PropAmplifier.CHID_INVALID, 0,
                    -1, -1, -1, 0, null, -1, false, -1, -1, "");
                dataSource.AddToDataQueue(recEvent, null, EnDataPacketType.Stop);

                dataSource.WaitForDispatchQueueEmpty();

                // The code after RunTable treats the table as finished. tableRecordingIndex is
                // passed as the final count of index changes.
                OnEvtRtTableFinished(currentRtTable.RecMode, false, tableRecordingIndex); 
            }
            catch (CUsbExceptionNet excUsb)
            {
                // Error path: the Stop packet is still queued and the queue drained, then the
                // table is reported with canceled set to true before the error is rethrown as
                // ExcRoboControl.
                AmpRecordingEventArgs recEvent = new AmpRecordingEventArgs(enRecordingType.recNone, enRecordingMode.recManual, enRecordingTag.recTest, PropAmplifier.CHID_INVALID, 0,
                    -1, -1, -1, 0, null, -1, false, -1, -1, "");
                dataSource.AddToDataQueue(recEvent, null, EnDataPacketType.Stop);

                dataSource.WaitForDispatchQueueEmpty();
                OnEvtRtTableFinished(currentRtTable.RecMode, true, tableRecordingIndex);
                throw new ExcRoboControl(enExceptionSource.USBDll, "Error running table, status: " + excUsb.Message);
            }
        }
        #endregion 


        #region DC Calculation for Stimulation offset compensation
        /// <summary>
        /// Clears the sums and the old offsets, so samples are stored without any offset while the
        /// measurement runs.
        /// </summary>
        internal override void StartDCOffsetCalculation()
        {
            ClearDCOffset(); 
            DCOffsetCalculationInProgress = true; 
        }

        internal override void StopDCOffsetCalculation()
        {
            lock (DCOffsetCalculationLock)
            {
                DCOffsetCalculationInProgress = false; 

                // With no frames collected, the offsets stay as they were after ClearDCOffset.
                // Example: 4 frames whose raw UV values sum to 2000 give a UV offset of 500.
                if (DCOffsetAverageCalculationCounter > 0)
                {
                    DCOffsetValue_UC = (int)(DCOffsetAverageCalculation_UC / DCOffsetAverageCalculationCounter);
                    DCOffsetValue_UV = (int)(DCOffsetAverageCalculation_UV / DCOffsetAverageCalculationCounter);
                }
            }           
        }

        internal override void ClearDCOffset()
        {
            DCOffsetAverageCalculationCounter = 0; 
            DCOffsetAverageCalculation_UC = 0; 
            DCOffsetValue_UC = 0; 

            DCOffsetAverageCalculation_UV = 0;
            DCOffsetValue_UV = 0; 
        }

        internal override int GetDCOffset_UC()
        {
            return DCOffsetValue_UC; 
        }

        internal override int GetDCOffset_UV()
        {
            return DCOffsetValue_UV; 
        }
        #endregion 


        /// <summary>
        /// Turns table entries into device commands. All three start kinds send Start and all three
        /// stop kinds send Stop. Voltage sets the UV set point, and Current and Valve entries are
        /// skipped.
        /// </summary>
        private void MakeRoboAmpTableDef(RtTable rtTable)
        {
            int cyclicalcount = 0;
            int waitFactor;

            foreach (RTTableEntry entry in rtTable.RTEntryTable)
            {
                switch (entry.commandType)
                {
                    case RTCommandType.Start:
                        // Start Recording 
                        roboAmp.SendStart();
                        break;
                    case RTCommandType.Stop:
                        // Stop Recording 
                        roboAmp.SendStop();
                        break;

                    case RTCommandType.StartLeakSub:
                        roboAmp.SendStart();
                        break;

                    case RTCommandType.StopLeakSub:
                        roboAmp.SendStop();
                        break;

                    case RTCommandType.StartLeakMain:
                        roboAmp.SendStart();
                        break;

                    case RTCommandType.StopLeakMain:
                        roboAmp.SendStop();
                        break;

                    case RTCommandType.Voltage:
                        // Set Voltage
                        roboAmp.SetUClamp(entry.GetVoltageValueInmicroV() * 10 + this.DCOffsetValue_UV);
                        cyclicalcount++;
                        break;

                    // The Wait entry and each Voltage entry since the last wait count as one
                    // sample each and are subtracted from the wait. Example: if the time converts
                    // to 100 samples and one Voltage came before, the device waits 98.
                    case RTCommandType.Wait:
                        cyclicalcount++;
                        waitFactor = Conv.TimeToSamples(entry.GetWaitValueInmS() * 1000L, GetHwSampleRate());   
                        roboAmp.Table_Wait((uint)(waitFactor - cyclicalcount));
                        cyclicalcount = 0;
                        break;

                    case RTCommandType.Current:
                        // no support
                        break;
                    case RTCommandType.Valve:
                        // no support  
                        break;
                }
            }
        }

        /// <summary>
        /// Stops the running table and ends dispatch. Dispatch is stopped whether or not StopTable
        /// throws.
        /// </summary>
        internal override void CancelRtRecording()
        {
            try
            {
                roboAmp.StopTable();
                DebugWrite("AmplifierR2: StopRtRecording");
            }
            catch (CUsbExceptionNet)
            {
                dataSource.StopDispatch();
                throw;
            }
            dataSource.StopDispatch();
        }

        #region Membrane test
        /// <summary>
        /// Only resets timestamps and the downsampling factor. Acquisition is not touched.
        /// </summary>
        internal override void StartIVProtocol()
        {
            dataSource.ResetTimestamps();
            dataSource.CalcDsFactor();
        }

        /// <summary>
        /// In simulation, the device's value is returned as is, without generator switching or
        /// scaling.
        /// </summary>
        internal override int GetResistanceC()
        {
            if (ClamAmpSimulation == true)
            {
                return roboAmp.GetResistanceC(); 
            }

            try
            {
                int p = roboAmp.GetPGain();
                int i = roboAmp.GetIGain();

                // Enable resist measurement (id roboocyte used as feedback resistance) 
                roboAmp.SetConfigurationBitRC_Gen(true);
                roboAmp.SetConfigurationBitRV_Gen(true);
                Thread.Sleep(1000);

                int res = roboAmp.GetResistanceC();

                roboAmp.SetConfigurationBitRC_Gen(false);
                roboAmp.SetConfigurationBitRV_Gen(false);

                roboAmp.SetPGain(p);
                roboAmp.SetIGain(i);

                return res / 1000; 
            }
            catch (CUsbExceptionNet cusb)
            {
                throw new ExcRoboControl(enExceptionSource.ClampAmp, "GetResistanceC " + cusb.Message);
            }
        }

        /// <summary>
        /// Same sequence as GetResistanceC but with a 600 ms settle time; the simulation value is
        /// also returned unscaled.
        /// </summary>
        internal override int GetResistanceV()
        {
            if (ClamAmpSimulation == true)
            {
                return roboAmp.GetResistanceV(); 
            }

            try
            {
                int p = roboAmp.GetPGain();
                int i = roboAmp.GetIGain();

                // Enable resist measurement (id roboocyte used as feedback resistance) 
                roboAmp.SetConfigurationBitRC_Gen(true);
                roboAmp.SetConfigurationBitRV_Gen(true);
                Thread.Sleep(600);

                int res = roboAmp.GetResistanceV();

                roboAmp.SetConfigurationBitRC_Gen(false);
                roboAmp.SetConfigurationBitRV_Gen(false);
                roboAmp.SetPGain(p);
                roboAmp.SetIGain(i);

                return res / 1000;
            }
            catch (CUsbExceptionNet cusb)
            {
                throw new ExcRoboControl(enExceptionSource.ClampAmp, "GetResistanceV " + cusb.Message);
            }
        }
        #endregion 

        #region Amplifier settings
        /// <summary>
        /// Zeroing both gains takes the amplifier out of voltage clamp, and the blue LED goes off.
        /// The relay is switched off only if the current set point reads 0. With a non-zero holding
        /// current it keeps its state.
        /// </summary>
        internal override void SetCurrentClamp()
        {
            DebugWrite("SetCurrentClamp");

            try
            {
                roboAmp.SetPGain(0);
                roboAmp.SetIGain(0);
                roboAmp.SetConfigurationBitBlu_Led(false);

                // Es kann sein, dass die Stromquelle auf einen nicht-0 Wert steht. In diesem Falle 
                // muss die Stromquelle beim Umschalten auch ausgeschaltet werden. 
                int crrt = roboAmp.GetIClamp();
                if (crrt == 0)
                {
                    roboAmp.SetConfigurationBitRelais(false);
                }

                isVoltageClamp = false;
            }
            catch (CUsbExceptionNet cusb)
            {
                throw new ExcRoboControl(enExceptionSource.ClampAmp, "SetCurrentClamp " + cusb.Message);
            }
        }

        /// <summary>
        /// Writes the stored gains and switches the blue LED and the current-source relay on.
        /// </summary>
        internal override void SetVoltageClamp()
        {
            DebugWrite("SetVoltageClamp");
            try
            {
                roboAmp.SetPGain(PGainForVoltageClamp);
                roboAmp.SetIGain(IGainForVoltageClamp);
                roboAmp.SetConfigurationBitBlu_Led(true);
                roboAmp.SetConfigurationBitRelais(true);

                isVoltageClamp = true;
            }
            catch (CUsbExceptionNet cusb)
            {
                throw new ExcRoboControl(enExceptionSource.ClampAmp, "SetVoltageClamp " + cusb.Message);
            }
        }

        internal override bool IsVoltageClamp()
        {
            return isVoltageClamp;
        }

        /// <summary>
        /// The device value is val × 10000, so 3 writes 30000. A zero value also opens the relay,
        /// but a non-zero value does not close it.
        /// </summary>
        internal override void SetHoldingCurrent(int val)
        {
            DebugWrite("SetHoldingCurrent: " + val.ToString()); 

            try
            {
                roboAmp.SetIClamp(val * 10000);

                if (val == 0)
                {
                    roboAmp.SetConfigurationBitRelais(false);
                }
            }
            catch (CUsbExceptionNet cusb)
            {
                throw new ExcRoboControl(enExceptionSource.ClampAmp, "SetHoldingCurrent: " + cusb.Message);
            }
        }

        /// <summary>
        /// The device value is val × 10000 plus the measured UV offset. Example: val 2 with an
        /// offset of 150 writes 20150.
        /// </summary>
        internal override void SetHoldingVoltage(int val)
        {
            DebugWrite("SetHoldingVoltage: " + val.ToString() + "offset: " + DCOffsetValue_UV.ToString()); 
            
            try
            {
                roboAmp.SetUClamp(val * 10000 + DCOffsetValue_UV);
            }
            catch (CUsbExceptionNet cusb)
            {
                throw new ExcRoboControl(enExceptionSource.ClampAmp, "SetHoldingVoltage: " + cusb.Message);
            }
        }

        internal override void GetAmplifierCoefficients(out int PCoeff, out int ICoeff)
        {
            PCoeff = PGainForVoltageClamp;
            ICoeff = IGainForVoltageClamp;
        }

        internal override void SetAmplifierCoefficients(int PCoeff, int ICoeff)
        {
            string str = string.Format("SetAmplifierCoefficients {0}, {1}", PCoeff, ICoeff); 
            DebugWrite(str); 
            
            // The values are stored so that SetVoltageClamp applies them later, and they are also
            // written to the device immediately when in voltage clamp.
            PGainForVoltageClamp = PCoeff;
            IGainForVoltageClamp = ICoeff;
            if (isVoltageClamp)
            {
                roboAmp.SetPGain(PCoeff);
                roboAmp.SetIGain(ICoeff);
            }
        }

        internal override int GetSerialNumber()
        {
            return (int)roboAmp.GetClampAmpSerialNumber();  
        }

        internal override bool GetSupplyVoltages()
        {
            return roboAmp.GetConfigurationBitSupply();
        }

        internal override void SetCurrentSourceRelais(bool on)
        {
            roboAmp.SetConfigurationBitRelais(on); 
        }

        internal override bool GetCurrentSourceRelais()
        {
            return roboAmp.GetConfigurationBitRelais(); 
        }

        internal override bool GetBitStream()
        {
            return roboAmp.GetConfigurationBitStream();
        }

        /// <summary>
        /// Disabling writes 0 to both settings. GetAmplifierAutoCrossTalkCompensation reports
        /// on/off from XGain alone, so a CXGain of 0 reads back as off.
        /// </summary>
        internal override void SetAmplifierAutoCrossTalkCompensation(bool on)
        {
            if (on)
            {
                roboAmp.SetXGain(CXGain);
                roboAmp.SetCrossTalkOptimum(CXOptimum);
            }
            else
            {
                roboAmp.SetXGain(0);
                roboAmp.SetCrossTalkOptimum(0);
            }
        }

        internal override void SetIlluminationLED(bool on)
        {
            roboAmp.SetConfigurationBitAxc(on);
        }

        internal override bool GetAmplifierAutoCrossTalkCompensation()
        {
            return !(roboAmp.GetXGain() == 0);
        }

        internal override bool GetIlluminationLED()
        {
            return roboAmp.GetConfigurationBitAxc(); 
        }

        internal override void SetCrossTalkCompensationOffset(int cx)
        {
            roboAmp.SetCrossTalkOffset(cx); 
        }

        internal override int GetCrossTalkCompensationOffset()
        {
            return roboAmp.GetCrossTalkOffset(); 
        }

        internal override void SetCapacitanceGenerator(bool on)
        {
            roboAmp.SetConfigurationBitCC_Gen(on); 
        }

        internal override bool GetCapacitanceGenerator()
        {
            return roboAmp.GetConfigurationBitCC_Gen(); 
        }

        internal override bool GetCapacitanceGeneratorVoltage()
        {
            return roboAmp.GetConfigurationBitCV_Gen(); 
        }

        internal override bool GetResistanceGeneratorCurrent()
        {
            return roboAmp.GetConfigurationBitRC_Gen(); 
        }

        internal override bool GetResistanceGeneratorVoltage()
        {
            return roboAmp.GetConfigurationBitRV_Gen(); 
        }

        internal override void SetBlueLED(bool on)
        {
            roboAmp.SetConfigurationBitBlu_Led(on); 
        }

        internal override bool GetBlueLED()
        {
            return roboAmp.GetConfigurationBitBlu_Led(); 
        }

        internal override void SetBlueLEDToggleSlow(bool on)
        {
            roboAmp.SetConfigurationBitBlu_LedToggleSlow(on); 
        }

        internal override bool GetBlueLEDToggleSlow()
        {
            return roboAmp.GetConfigurationBitBlu_LedToggleSlow(); 
        }

        internal override bool GetBlueLEDToggleFast()
        {
            return roboAmp.GetConfigurationBitBlu_LedToggleFast(); 
        }

        internal override void SetRedLED(bool on)
        {
            roboAmp.SetConfigurationBitRed_Led(on); 
        }

        internal override bool GetRedLED()
        {
            return roboAmp.GetConfigurationBitRed_Led();
        }

        internal override void SetRedLEDToggleSlow(bool on)
        {
            roboAmp.SetConfigurationBitRed_LedToggleSlow(on); 
        }

        internal override bool GetRedLEDToggleSlow()
        {
            return roboAmp.GetConfigurationBitRed_LedToggleSlow(); 
        }

        internal override bool GetRedLEDToggleFast()
        {
            return roboAmp.GetConfigurationBitRed_LedToggleFast();
        }

        internal override int GetVoltageSetPoint()
        {
            return roboAmp.GetUClamp(); 
        }

        internal override int GetCurrentSetPoint()
        {
            return roboAmp.GetIClamp();
        }

        internal override int GetGainP()
        {
            return roboAmp.GetPGain(); 
        }

        internal override int GetGainI()
        {
            return roboAmp.GetIGain();
        }
        #endregion 


        internal override void Emu_SetCellPotential(int emuCellPotential)
        {
            roboAmp.Emu_SetCellPotential(emuCellPotential); 
        }

        internal override void Emu_SetNoise(int noise)
        {
            roboAmp.Emu_SetNoise(noise); 
        }

        /// <summary>
        /// Restores the noise level that InitAtConnect set for the simulated cell.
        /// </summary>
        internal override void Emu_SetDefaultNoise()
        {
            roboAmp.Emu_SetNoise(ClamAmpSimNoise); 
        }

        internal override int GetHwSampleRate()
        {
            return PropAmplifier.HwSampleRate; 
        }
        #endregion


        /// <summary>
        /// Has an empty body, so the debug messages passed to it are discarded.
        /// </summary>
        private void DebugWrite(string msg)
        {
        }	
    }
}
