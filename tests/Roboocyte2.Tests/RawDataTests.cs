/*
 * Writes a raw data file as recording does, then reads its bytes back to check the linked
 * recording headers. At a fixed position, the file header holds the offset of the first recording
 * header. Each recording header starts with a marker and the offset of the next header, and the
 * chain ends at INVALID_FILE_POS. The test writes two recordings, appends a third through a
 * reopened writer, and checks the chain, the stop times and the first data block after each step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Robo2FileIO;
using RoboPropDll;
using Xunit;

namespace Roboocyte2.Tests
{
	public class RawDataTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "r2raw" + Guid.NewGuid().ToString("N"));

		public RawDataTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		private static RawDataRecordingHdr Header(int recordingID)
		{
			return new RawDataRecordingHdr { propRecordingInfo = new PropRecordingInfo { RecordingID = recordingID }, propAmplifier = new PropAmplifier() };
		}

		/// <summary>Follows the recording headers from the file header; returns their positions and stop times.</summary>
		private static List<long> Chain(string file, List<DateTime> stops, out int[] firstData)
		{
			var list = new List<long>();
			firstData = null;
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				// The Int64 at this fixed position is the offset of the first recording header.
				r.BaseStream.Position = RawDataIO.FixedPosInFileHdrForPosFirstRecordingHdr;
				for (long pos = r.ReadInt64(); pos != RawDataIO.INVALID_FILE_POS; )
				{
					list.Add(pos);
					r.BaseStream.Position = pos;
					// Each header holds a marker, the next header's offset, then the stop time as
					// DateTime ticks.
					Assert.Equal(RawDataIO.RecordingHdrMarker, r.ReadInt32());
					pos = r.ReadInt64();
					stops.Add(new DateTime(r.ReadInt64()));
					if (firstData == null)
					{
						// Only the first header's body is parsed: a length-prefixed XML string
						// containing its RecordingID, a channel count, 8 bytes per channel that
						// are skipped, then the first data block. That block holds a marker, the
						// channel ID, the Int64 passed to WriteData, a sample count and the
						// samples.
						Assert.Contains("<RecordingID>" + (list.Count - 1), r.ReadString());
						int channels = r.ReadInt32();
						r.BaseStream.Position += 8 * channels;
						Assert.Equal(RawDataIO.DataBlockMarker, r.ReadInt32());
						Assert.Equal(PropAmplifier.CHID_IC, r.ReadInt32());
						Assert.Equal(500L, r.ReadInt64());
						firstData = new int[r.ReadInt32()];
						for (int i = 0; i < firstData.Length; i++)
							firstData[i] = r.ReadInt32();
					}
				}
			}
			return list;
		}

		[Fact]
		public void WriteReadAndAppendKeepTheHeaderChain()
		{
			string file = Path.Combine(dir, "P-7." + RawDataIO.RawDataFileExtension);
			Guid guid = Guid.NewGuid();
			DateTime stop0 = new DateTime(2024, 5, 6, 10, 1, 0), stop1 = stop0.AddMinutes(1), stop2 = stop0.AddMinutes(2);

			// As Recorder: new file, two recordings with data, stop times patched in.
			RawDataWriter w = new RawDataWriter(file, false);
			w.WriteFileHdr(new RawDataFileHdr { ProgramVersion = "2.1.0", Guid = guid, PlateID = "P-7", PlateType = "Nunc Standard 12x8", CreateDate = stop0 });
			w.WriteRecordingHdr(Header(0));
			w.WriteData(PropAmplifier.CHID_IC, 500, new[] { 1, -2, 3 });
			w.WriteData(PropAmplifier.CHID_UV, 500, new[] { 4 });
			// The stop time is patched into the header just written, after that recording's data.
			w.UpdateRecordingHeaderAfterStop(stop0);
			w.WriteRecordingHdr(Header(1));
			w.WriteData(PropAmplifier.CHID_IC, 900, new[] { 5 });
			w.UpdateRecordingHeaderAfterStop(stop1);
			w.Flush();
			w.Close();

			RawDataFileHdr hdr = new RawDataReader().GetFileHeader(file);
			Assert.Equal(new object[] { "2.1.0", guid, "P-7", "Nunc Standard 12x8", stop0 }, new object[] { hdr.ProgramVersion, hdr.Guid, hdr.PlateID, hdr.PlateType, hdr.CreateDate });
			var stops = new List<DateTime>();
			List<long> chain = Chain(file, stops, out int[] data);
			Assert.Equal(2, chain.Count);
			// The file header also keeps the last header's offset, which must match the second
			// link in the chain.
			Assert.Equal(hdr.FPosLastRecordingHdr, chain[1]);
			Assert.Equal(new[] { stop0, stop1 }, stops);
			Assert.Equal(new[] { 1, -2, 3 }, data);

			// As Recorder.OpenFile on an existing file: positions restored from the old header, then append.
			w = new RawDataWriter(file, true);
			w.SeekToEnd();
			w.fPosPreviousRecordingHdr = hdr.FPosLastRecordingHdr;
			w.hdrFPosNextRecordingHdr = hdr.FPosLastRecordingHdr + RawDataIO.hdrFPosNextRecordingHdrOffset;
			w.PosInFileHdrForPosFirstRecordingHdr = RawDataIO.FixedPosInFileHdrForPosFirstRecordingHdr;
			w.PosInFileHdrForPosLastRecordingHdr = RawDataIO.FixedPosInFileHdrForPosLastRecordingHdr;
			w.WriteRecordingHdr(Header(2));
			w.WriteData(PropAmplifier.CHID_IC, 100, new[] { 6 });
			w.UpdateRecordingHeaderAfterStop(stop2);
			w.Close();

			stops.Clear();
			chain = Chain(file, stops, out data);
			Assert.Equal(3, chain.Count);
			// The file header's last-header offset now names the appended header.
			Assert.Equal(new RawDataReader().GetFileHeader(file).FPosLastRecordingHdr, chain[2]);
			Assert.Equal(new[] { stop0, stop1, stop2 }, stops);

			// A file of another kind is a format error, as MainFormGUI expects.
			File.WriteAllText(file, "not raw data");
			Assert.Throws<FormatException>(() => new RawDataReader().GetFileHeader(file));
		}
	}
}
