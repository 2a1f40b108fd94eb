using System;
using System.Collections.Generic;
using System.Data;
using RoboPropDll;

namespace RoboDataReader
{
	/// <summary>
	/// A plate as tables: PlateInfo (one row), Wells, Sample and SampleInfos; the source of a
	/// plate's rows in the database.
	/// </summary>
	public class RoboInjectPlateData
	{
		public DataSet RoboInjectPlateDS { get; private set; }

		public RoboInjectPlateData()
		{
			RoboInjectPlateDS = new DataSet("RoboInjectPlate");
			AddTable("PlateInfo", "PlateID", typeof(string), "PlateGUID", typeof(string), "PlateType", typeof(string),
				"Comment", typeof(string), "PlateDate", typeof(DateTime));
			AddTable("Wells", "WellID", typeof(int), "WellName", typeof(string));
			AddTable("Sample", "SampleID", typeof(int));
			AddTable("SampleInfos", "WellID", typeof(int), "SampleID", typeof(int));
		}

		private void AddTable(string name, params object[] columns)
		{
			DataTable t = RoboInjectPlateDS.Tables.Add(name);
			for (int i = 0; i < columns.Length; i += 2)
				t.Columns.Add((string)columns[i], (Type)columns[i + 1]);
		}

		/// <summary>Fills the tables from plate, which was loaded from plateFile; the GUID is written as a string.</summary>
		public void Load(string plateFile, PlateSettings plate)
		{
			foreach (DataTable t in RoboInjectPlateDS.Tables)
				t.Clear();
			PropPlateInfo info = plate.PlateInfo;
			RoboInjectPlateDS.Tables["PlateInfo"].Rows.Add(info.PlateID, info.guid.ToString(), info.PlateType, info.Comment, info.Date);
			List<string> names = plate.Config.GetWellNames();
			for (int i = 0; i < names.Count; i++)
				RoboInjectPlateDS.Tables["Wells"].Rows.Add(i, names[i]);
			foreach (int id in plate.SampleList.SampleList.Keys)
				RoboInjectPlateDS.Tables["Sample"].Rows.Add(id);
			foreach (PropWellSampleInfo s in plate.WellSampleInfos.WellSampleInfos.Values)
				RoboInjectPlateDS.Tables["SampleInfos"].Rows.Add(s.WellID, s.SampleID);
		}
	}
}
