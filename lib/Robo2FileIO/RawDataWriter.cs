using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using RoboPropDll;

namespace Robo2FileIO
{
	/// <summary>
	/// Writes a raw data file (layout: RawDataIO): recording headers chained through their
	/// next-header positions, each followed by its data blocks.
	/// </summary>
	public class RawDataWriter
	{
		private static readonly XmlSerializer recordingInfoXml = new XmlSerializer(typeof(PropRecordingInfo));
		private FileStream stream;
		private BinaryWriter writer;
		private long fPosCurrentRecordingHdr = RawDataIO.INVALID_FILE_POS;

		/// <summary>Position of the last recording header written, INVALID_FILE_POS if none.</summary>
		public long fPosPreviousRecordingHdr = RawDataIO.INVALID_FILE_POS;
		/// <summary>Position of the field to receive the next header's position, INVALID_FILE_POS if none.</summary>
		public long hdrFPosNextRecordingHdr = RawDataIO.INVALID_FILE_POS;
		public long PosInFileHdrForPosFirstRecordingHdr = RawDataIO.FixedPosInFileHdrForPosFirstRecordingHdr;
		public long PosInFileHdrForPosLastRecordingHdr = RawDataIO.FixedPosInFileHdrForPosLastRecordingHdr;

		/// <summary>Creates the file, or opens an existing one to append to it.</summary>
		public RawDataWriter(string file, bool fileExists)
		{
			Open(file, fileExists ? FileMode.Open : FileMode.Create);
		}

		private void Open(string file, FileMode mode)
		{
			stream = new FileStream(file, mode, FileAccess.ReadWrite, FileShare.Read);
			writer = new BinaryWriter(stream, Encoding.UTF8);
			SeekToEnd();
		}

		/// <summary>Writes the file header at the start of the file, with no recording headers yet.</summary>
		public void WriteFileHdr(RawDataFileHdr hdr)
		{
			stream.Position = 0;
			writer.Write(RawDataIO.FileMagic);
			writer.Write(RawDataIO.INVALID_FILE_POS);
			writer.Write(RawDataIO.INVALID_FILE_POS);
			writer.Write(hdr.ProgramVersion ?? "");
			writer.Write(hdr.Guid.ToByteArray());
			writer.Write(hdr.PlateID ?? "");
			writer.Write(hdr.PlateType ?? "");
			writer.Write(hdr.CreateDate.Ticks);
		}

		/// <summary>Closes the file and opens it again to append.</summary>
		public void ReOpen(string file)
		{
			Close();
			Open(file, FileMode.Open);
		}

		public void SeekToEnd()
		{
			stream.Seek(0, SeekOrigin.End);
		}

		/// <summary>
		/// Appends a recording header, links it from the previous one (or from the file header as
		/// the first) and makes it the file header's last one.
		/// </summary>
		public void WriteRecordingHdr(RawDataRecordingHdr hdr)
		{
			SeekToEnd();
			long pos = stream.Position;
			writer.Write(RawDataIO.RecordingHdrMarker);
			writer.Write(RawDataIO.INVALID_FILE_POS);
			writer.Write(hdr.propRecordingInfo.TimestampStop.Ticks);
			StringWriter xml = new StringWriter();
			recordingInfoXml.Serialize(xml, hdr.propRecordingInfo);
			writer.Write(xml.ToString());
			writer.Write(hdr.propAmplifier.NumAmpChannels);
			foreach (PropChannel ch in hdr.propAmplifier.ChannelInfo)
			{
				writer.Write(ch.SampleRate);
				writer.Write((int)ch.ChUnit);
			}

			if (hdrFPosNextRecordingHdr != RawDataIO.INVALID_FILE_POS)
				Patch(hdrFPosNextRecordingHdr, pos);
			if (fPosPreviousRecordingHdr == RawDataIO.INVALID_FILE_POS)
				Patch(PosInFileHdrForPosFirstRecordingHdr, pos);
			Patch(PosInFileHdrForPosLastRecordingHdr, pos);
			fPosPreviousRecordingHdr = fPosCurrentRecordingHdr = pos;
			hdrFPosNextRecordingHdr = pos + RawDataIO.hdrFPosNextRecordingHdrOffset;
			SeekToEnd();
		}

		/// <summary>Appends a block of samples of channel chID, taken at timeStampRecording.</summary>
		public void WriteData(int chID, long timeStampRecording, int[] data)
		{
			writer.Write(RawDataIO.DataBlockMarker);
			writer.Write(chID);
			writer.Write(timeStampRecording);
			writer.Write(data.Length);
			byte[] bytes = new byte[data.Length * sizeof(int)];
			Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
			writer.Write(bytes);
		}

		/// <summary>Writes the stop time into the recording header written last by this writer.</summary>
		public void UpdateRecordingHeaderAfterStop(DateTime timestampStop)
		{
			if (fPosCurrentRecordingHdr == RawDataIO.INVALID_FILE_POS)
				return;
			Patch(fPosCurrentRecordingHdr + RawDataIO.hdrTimestampStopOffset, timestampStop.Ticks);
			SeekToEnd();
		}

		private void Patch(long pos, long value)
		{
			stream.Position = pos;
			writer.Write(value);
		}

		public void Flush()
		{
			writer.Flush();
		}

		public void Close()
		{
			writer.Close();
		}
	}
}
