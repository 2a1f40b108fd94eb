using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Robo2FileIO
{
	/// <summary>Reads a raw data file (layout: RawDataIO).</summary>
	public class RawDataReader
	{
		/// <summary>The file header; FormatException if the file is no raw data file or too short.</summary>
		public RawDataFileHdr GetFileHeader(string file)
		{
			using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (BinaryReader r = new BinaryReader(stream, Encoding.UTF8))
			{
				try
				{
					if (!r.ReadBytes(RawDataIO.FileMagic.Length).SequenceEqual(RawDataIO.FileMagic))
						throw new FormatException("Not a raw data file: " + file);
					r.ReadInt64();
					return new RawDataFileHdr
					{
						FPosLastRecordingHdr = r.ReadInt64(),
						ProgramVersion = r.ReadString(),
						Guid = new Guid(r.ReadBytes(16)),
						PlateID = r.ReadString(),
						PlateType = r.ReadString(),
						CreateDate = new DateTime(r.ReadInt64())
					};
				}
				catch (EndOfStreamException)
				{
					throw new FormatException("Raw data file is truncated: " + file);
				}
			}
		}
	}
}
