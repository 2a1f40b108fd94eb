using System;
using System.Data;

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
	}
}
