using System;
using System.IO;
using System.Xml.Serialization;

namespace RoboPropDll
{
	/// <summary>Header of a saved XML file: the program that wrote it and when.</summary>
	public class XmlFileHeader
	{
		public string Product { get; set; }
		public string ProductVersion { get; set; }
		public DateTime FileDate { get; set; }

		public void InitForRobo2(string product, string version)
		{
			Product = product;
			ProductVersion = version;
			FileDate = DateTime.Now;
		}
	}

	/// <summary>Outcome of a save: OK, or the error message.</summary>
	public class ResultTuple
	{
		private readonly bool ok;

		public ResultTuple(bool ok, string message)
		{
			this.ok = ok;
			Message = message;
		}

		public string Message { get; private set; }

		public bool IsOK() { return ok; }
	}

	/// <summary>Identity of a plate.</summary>
	public class PropPlateInfo
	{
		public string PlateID { get; set; }
		/// <summary>The Plate.ini type; null for a plate not yet created.</summary>
		public string PlateType { get; set; }
		public string Comment { get; set; }
		public Guid guid { get; set; }
		public DateTime Date { get; set; }
		public int Rows { get; set; }
		public int Columns { get; set; }
	}

	/// <summary>
	/// The plate document: identity, geometry, wells, samples and recordings. Plate files are XML
	/// with root Plate. The injection format (RoboinjectV2) holds header, plate info, wells and
	/// samples; the Roboocyte2 format adds the Roboocyte2 header and the recording infos. Files of
	/// program version 1 (Roboocyte2Header/ProductVersion 1.x) kept no recordings.
	/// </summary>
	public class PlateSettings
	{
		/// <summary>The XML layout of a plate file.</summary>
		[XmlRoot("Plate")]
		public class PlateFile
		{
			public XmlFileHeader XmlHeader;
			public PropPlateInfo PlateInfo;
			public PropWellList Wells;
			public PropWellSampleInfos WellSampleInfos;
			public PropSampleList SampleList;
			public XmlFileHeader Roboocyte2Header;
			public PropRecordingInfos RecordingInfos;
		}

		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(PlateFile));

		/// <summary>Extension of plate files, without the dot.</summary>
		public static string FileExtension = "rpf";
		/// <summary>The ini file with the plate geometries.</summary>
		public static string PlateFileName = "Plate.ini";

		/// <summary>Kept for the life of the document: plate loads refill it.</summary>
		public PropPlateConfig Config { get; private set; } = new PropPlateConfig();
		public PropPlateInfo PlateInfo { get; private set; } = new PropPlateInfo();
		public PropWellList Wells { get; private set; } = new PropWellList();
		public PropWellSampleInfos WellSampleInfos { get; set; } = new PropWellSampleInfos();
		public PropSampleList SampleList { get; private set; } = new PropSampleList();
		public PropRecordingInfos RecordingInfos { get; set; } = new PropRecordingInfos();
		/// <summary>File header, written with every save.</summary>
		public XmlFileHeader XmlHeader { get; private set; } = new XmlFileHeader();
		/// <summary>Header of the Roboocyte2 part.</summary>
		public XmlFileHeader Roboocyte2Header { get; private set; } = new XmlFileHeader();

		public void InitRoboocyte2Header(XmlFileHeader header)
		{
			Roboocyte2Header = header;
		}

		/// <summary>Creates NumRows x NumCols wells, row by row.</summary>
		public void InitializePropWells(PropPlateConfig config)
		{
			Wells = new PropWellList();
			for (int i = 0; i < config.NumRows * config.NumCols; i++)
				Wells.WellList.Add(new PropWell { Index = i });
		}

		/// <summary>Creates the sample tubes 1..numberOfSampleTubes.</summary>
		public void InitializeSampleList(int numberOfSampleTubes)
		{
			SampleList = new PropSampleList();
			for (int id = 1; id <= numberOfSampleTubes; id++)
				SampleList.SampleList[id] = new PropSample { SampleID = id };
		}

		public ResultTuple SaveForRoboocyte2(string file)
		{
			return Save(file, true);
		}

		public ResultTuple SaveForRoboinjectV2(string file)
		{
			return Save(file, false);
		}

		/// <summary>Loads a plate file and the geometry of its plate type. Item2 is the error.</summary>
		public Tuple<bool, string> LoadForRoboocyte2(string plateFile, string plateIniFile)
		{
			return Load(plateFile, plateIniFile, false);
		}

		/// <summary>Loads a plate file of program version 1; the plate starts without recordings.</summary>
		public Tuple<bool, string> LoadForRoboocyte2V1(string plateFile, string plateIniFile)
		{
			return Load(plateFile, plateIniFile, true);
		}

		private ResultTuple Save(string file, bool withRoboocyte2)
		{
			PlateFile f = new PlateFile
			{
				XmlHeader = XmlHeader,
				PlateInfo = PlateInfo,
				Wells = Wells,
				WellSampleInfos = WellSampleInfos,
				SampleList = SampleList,
				Roboocyte2Header = withRoboocyte2 ? Roboocyte2Header : null,
				RecordingInfos = withRoboocyte2 ? RecordingInfos : null
			};
			try
			{
				using (StreamWriter w = new StreamWriter(file))
					serializer.Serialize(w, f);
				return new ResultTuple(true, string.Empty);
			}
			catch (Exception ex)
			{
				return new ResultTuple(false, "Cannot save plate file " + file + ": " + ex.Message);
			}
		}

		private Tuple<bool, string> Load(string plateFile, string plateIniFile, bool v1)
		{
			PlateFile f;
			try
			{
				using (StreamReader r = new StreamReader(plateFile))
					f = (PlateFile)serializer.Deserialize(r);
			}
			catch (Exception ex)
			{
				return Tuple.Create(false, "Cannot read plate file: " + (ex.InnerException ?? ex).Message);
			}
			if (f.PlateInfo == null || !Config.ReadFromIni(f.PlateInfo.PlateType, plateIniFile))
				return Tuple.Create(false, "Unknown plate type in " + plateFile);
			XmlHeader = f.XmlHeader ?? new XmlFileHeader();
			PlateInfo = f.PlateInfo;
			Wells = f.Wells ?? new PropWellList();
			WellSampleInfos = f.WellSampleInfos ?? new PropWellSampleInfos();
			SampleList = f.SampleList ?? new PropSampleList();
			if (f.Roboocyte2Header != null)
				Roboocyte2Header = f.Roboocyte2Header;
			RecordingInfos = v1 || f.RecordingInfos == null ? new PropRecordingInfos() : f.RecordingInfos;
			return Tuple.Create(true, string.Empty);
		}
	}
}
