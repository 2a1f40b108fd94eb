using System;
using System.Text;
using RoboPropDll;

namespace Robo2FileIO
{
	/// <summary>
	/// Layout of a raw data file. File header: magic "R2RAWDAT", position of the first and of the
	/// last recording header (long), then program version, plate GUID, plate ID, plate type and
	/// creation date. Recording header: RecordingHdrMarker, position of the next recording header
	/// (long), stop time (ticks), the recording info as XML and the amplifier channels (sample rate
	/// and unit). Data block: DataBlockMarker, channel, time stamp, count and the samples (int).
	/// Strings are BinaryWriter strings (UTF-8); a missing position is INVALID_FILE_POS.
	/// </summary>
	public static class RawDataIO
	{
		public const string RawDataFileExtension = "r2raw";
		public const long INVALID_FILE_POS = -1;
		public static readonly byte[] FileMagic = Encoding.ASCII.GetBytes("R2RAWDAT");
		public const long FixedPosInFileHdrForPosFirstRecordingHdr = 8;
		public const long FixedPosInFileHdrForPosLastRecordingHdr = 16;
		public const int RecordingHdrMarker = 0x52484452;
		public const int DataBlockMarker = 0x44415441;
		/// <summary>Offset of the next-header position inside a recording header.</summary>
		public const long hdrFPosNextRecordingHdrOffset = 4;
		/// <summary>Offset of the stop time inside a recording header.</summary>
		public const long hdrTimestampStopOffset = 12;
	}

	/// <summary>The file header.</summary>
	public class RawDataFileHdr
	{
		public string ProgramVersion { get; set; }
		public Guid Guid { get; set; }
		public string PlateID { get; set; }
		public string PlateType { get; set; }
		public DateTime CreateDate { get; set; }
		/// <summary>Position of the last recording header, INVALID_FILE_POS if none.</summary>
		public long FPosLastRecordingHdr { get; set; }
	}

	/// <summary>What a recording header holds.</summary>
	public class RawDataRecordingHdr
	{
		public PropRecordingInfo propRecordingInfo;
		public PropAmplifier propAmplifier;
	}
}
