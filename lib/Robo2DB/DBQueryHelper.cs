/*
 * Turns each row of the dataset's Plates table into a DBPlateInfo, in table order, for listing
 * plates.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Robo2DB
{
	/// <summary>One plate of the database, as listed by DlgDBPlates.</summary>
	public class DBPlateInfo
	{
		public string PlateID { get; set; }
		public DateTime PlateDate { get; set; }
		public string Comment { get; set; }
		public string R2Version { get; set; }
		public string PlateGuid { get; set; }
	}

	public static class DBQueryHelper
	{
		/// <summary>The plates of the loaded Plates table.</summary>
		public static List<DBPlateInfo> GetPlateInfo(Roboocyte2DataSet ds)
		{
			var list = new List<DBPlateInfo>();
			foreach (DataRow r in ds.Tables["Plates"].Rows)
			{
				// The as casts turn DBNull or other non-string values into null, and a date cell
				// that does not hold a DateTime becomes DateTime.MinValue.
				list.Add(new DBPlateInfo
				{
					PlateID = r["PlateID"] as string,
					PlateDate = r["PlateDate"] is DateTime ? (DateTime)r["PlateDate"] : DateTime.MinValue,
					Comment = r["Comment"] as string,
					R2Version = r["R2Version"] as string,
					PlateGuid = r["PlateGuid"] as string
				});
			}
			return list;
		}
	}
}
