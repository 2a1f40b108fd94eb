/*
 * Writes raw measurement data to one raw-data file per plate, driven by recording events from
 * IDataEvents. OpenFile must run before any event arrives. It either creates the file with a new
 * file header, or copies an existing file to a .bak and positions the writer at the end, chained
 * to the last recording header. A start event writes a recording header at once, except in manual
 * mode, where the header waits for the first data. Data events append samples, and finish events
 * stamp the stop time and flush. IOExceptions inside the event handlers are reported through
 * EvtRecorderError instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Robo2FileIO;
using RoboPropDll;

namespace Roboocyte2
{
    class Recorder
    {
        RawDataWriter rdwriter;
        string rawDataFileName;
        /// <summary>
        /// Manual-mode header waiting to be written; non-null only between a manual start and its
        /// first data or its finish.
        /// </summary>
        RawDataRecordingHdr currentRecHeader;
        /// <summary>
        /// Set once the pending manual-mode header reaches the file; the finish handler needs it to
        /// decide whether a header exists to stamp.
        /// </summary>
        bool MMHeaderWritten;
        public event Action<string> EvtRecorderError;

        /// <summary>
        /// Real-time finish and normal finish share one handler, so both update the header the same
        /// way.
        /// </summary>
        public Recorder(IDataEvents iData)
        {
            //event for raw data recording
            iData.EvtStartNewRecording += new EventHandler<RecordingEventArgs>(iData_EvtStartRecording);
            iData.EvtNewData += new EventHandler<RecDataEventArgs>(iData_EvtNewData);
            iData.EvtRecordingFinished += new EventHandler<RecordingEventArgs>(iData_EvtRecordingFinished);
            iData.EvtRtRecordingFinished += new EventHandler<RecordingEventArgs>(iData_EvtRtRecordingFinished);
        }

        public void OpenFile(string pathPlateFiles, PropPlateInfo plateInfo, string plateFilename)
        {
            // Only the file name of plateFilename is kept, e.g. "plates" and "old/p1.plt" give
            // "plates/p1" with the raw-data extension.
            string myPathName = Path.Combine(pathPlateFiles, Path.GetFileName(plateFilename));
            rawDataFileName = Path.ChangeExtension(myPathName, RawDataIO.RawDataFileExtension);
            bool fileExists = File.Exists(Path.ChangeExtension(myPathName, RawDataIO.RawDataFileExtension));
            long oldLastRecordingHdrFPos = RawDataIO.INVALID_FILE_POS;
            if (fileExists)
            {
                string backupFilename = rawDataFileName + ".bak";
                // Overwrites any earlier .bak before the writer touches the file.
                MakeBackupFile(rawDataFileName, backupFilename);

                RawDataReader r = new RawDataReader();
                RawDataFileHdr rawDataFileHdrOld = r.GetFileHeader(rawDataFileName);
                // Read before the writer opens the file, so new recordings can be chained after
                // the last existing one.
                oldLastRecordingHdrFPos = rawDataFileHdrOld.FPosLastRecordingHdr;
            }
            rdwriter = new RawDataWriter(rawDataFileName, fileExists);
            if (!fileExists)
            {
                oldLastRecordingHdrFPos = RawDataIO.INVALID_FILE_POS;
                RawDataFileHdr newHeader = new RawDataFileHdr();
                newHeader.ProgramVersion = Application.ProductVersion;
                newHeader.Guid = plateInfo.guid;
                newHeader.PlateID = plateInfo.PlateID;
                newHeader.PlateType = plateInfo.PlateType;
                newHeader.CreateDate = DateTime.Now;
                rdwriter.WriteFileHdr(newHeader);
            }
            else
            {
                SetWriterPositions(oldLastRecordingHdrFPos);
            }
            // Clears any pending manual-mode header left over from a previous file.
            currentRecHeader = null;
            MMHeaderWritten = false;
        }

        /// <summary>
        /// Requires an earlier OpenFile, since it reuses rawDataFileName and rdwriter; the backup
        /// goes to a separate .tmp so the .bak from opening is kept.
        /// </summary>
        public void ReOpenFile()
        {
            string newbackup = rawDataFileName + ".tmp";
            MakeBackupFile(rawDataFileName, newbackup);

            RawDataReader r = new RawDataReader();
            RawDataFileHdr rawDataFileHdrOld = r.GetFileHeader(rawDataFileName);
            long oldLastRecordingHdrFPos = rawDataFileHdrOld.FPosLastRecordingHdr;

            rdwriter.ReOpen(rawDataFileName);
            SetWriterPositions(oldLastRecordingHdrFPos);
            currentRecHeader = null;
            MMHeaderWritten = false;
        }

        /// <summary>
        /// Appends at the end of the file. The next-header pointer is placed at the last recording
        /// header's position plus a fixed offset. It stays invalid when the file has no recording
        /// header yet.
        /// </summary>
        private void SetWriterPositions(long FPosLastRecordingHdr)
        {
            rdwriter.SeekToEnd();
            rdwriter.fPosPreviousRecordingHdr = FPosLastRecordingHdr;
            if (FPosLastRecordingHdr == RawDataIO.INVALID_FILE_POS)
            {
                rdwriter.hdrFPosNextRecordingHdr = RawDataIO.INVALID_FILE_POS;
            }
            else
            {
                rdwriter.hdrFPosNextRecordingHdr = FPosLastRecordingHdr + RawDataIO.hdrFPosNextRecordingHdrOffset;
            }
            rdwriter.PosInFileHdrForPosFirstRecordingHdr = RawDataIO.FixedPosInFileHdrForPosFirstRecordingHdr;
            rdwriter.PosInFileHdrForPosLastRecordingHdr = RawDataIO.FixedPosInFileHdrForPosLastRecordingHdr;
        }

        /// <summary>
        /// Copy failures are swallowed, so a missing backup never stops the raw file from being
        /// opened.
        /// </summary>
        private void MakeBackupFile(string rawDataFileName, string rawDataBackupFileName)
        {
            try
            {
                File.Copy(rawDataFileName, rawDataBackupFileName, true);
            }
            catch (SystemException) { }
        }

        private void iData_EvtStartRecording(object sender, RecordingEventArgs e)
        {
            RawDataRecordingHdr p = new RawDataRecordingHdr();
            p.propRecordingInfo = e.RecordingInfo;
            p.propAmplifier = e.PAmplifier;

            if (e.RecordingInfo.RecMode == enRecordingMode.Manual)
            {
                //in Manual mode, the Recording Header gets written AFTER the first sweep was measured
                currentRecHeader = p;
                MMHeaderWritten = false;
            }
            else
            {
                // Clears the pending header so a later manual-mode check in the data handler
                // cannot write a stale one.
                currentRecHeader = null;
                try { rdwriter.WriteRecordingHdr(p); }
                catch (IOException err)
                {
                    if (EvtRecorderError != null) { EvtRecorderError("Error in Start Recording.\n" + err.Message); }
                }
            }
        }
        private void iData_EvtNewData(object sender, RecDataEventArgs e)
        {
            //filter enRecordingType.AmpParam
            if (e.RawDataArgs.RecType == enRecordingType.AmpParam) { return; }

            // If the header write fails, the header stays pending and is retried on the next data
            // event.
            if (e.IsManualMode && currentRecHeader != null)
            {
                //if manual mode and the current Header is != null, write header now
                try
                {
                    rdwriter.WriteRecordingHdr(currentRecHeader);
                    currentRecHeader = null;
                    MMHeaderWritten = true;
                }
                catch (IOException err)
                {
                    if (EvtRecorderError != null) { EvtRecorderError("Error writing recording header.\n" + err.Message); }
                }
            }

            // Data is written even when the header write above failed.
            try { rdwriter.WriteData(e.RawDataArgs.ChID, e.RawDataArgs.TimeStampRecording, e.RawDataArgs.Data); }
            catch (IOException err)
            {
                if (EvtRecorderError != null) { EvtRecorderError("Error writing data.\n" + err.Message); }
            }
        }

        private void iData_EvtRecordingFinished(object sender, RecordingEventArgs e)
        {
            try
            {
                // Only continuous mode, or manual mode whose header was actually written, gets a
                // stop timestamp. Other modes and manual recordings without data skip it.
                if (e.RecordingInfo.RecMode == enRecordingMode.Continous ||
                    (e.RecordingInfo.RecMode == enRecordingMode.Manual && MMHeaderWritten == true))
                {
                    //in Continous-Mode and in Manual-Mode with the MMHeaderWritten, the TimeStampStop can get written
                    rdwriter.UpdateRecordingHeaderAfterStop(e.RecordingInfo.TimestampStop);
                }
                currentRecHeader = null;	//the recording has finished without having started a measurement in MM
                // Reached only when the update above did not throw, so a failed update also skips
                // the flush.
                rdwriter.Flush();
            }
            catch (IOException err)
            {
                if (EvtRecorderError != null) { EvtRecorderError("Error updating recording header.\n" + err.Message); }
            }
        }

        private void iData_EvtRtRecordingFinished(object sender, RecordingEventArgs e)
        {
            iData_EvtRecordingFinished(sender, e);
        }

        public void CloseFile()
        {
            // Must follow OpenFile; rdwriter is null before that.
            rdwriter.Close();
        }
    }
}
