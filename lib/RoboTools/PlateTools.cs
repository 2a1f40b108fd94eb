using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RoboTools
{
	/// <summary>
	/// Helpers for plate types and plate files.
	/// </summary>
	public static class PlateTools
	{
		/// <summary>The plate types defined in the plate ini file: its section names; empty if the file is missing.</summary>
		public static List<string> GetPlateNames(string plateIniFile)
		{
			if (!File.Exists(plateIniFile))
				return new List<string>();
			return new Nini.Config.IniConfigSource(plateIniFile).Configs.Select(c => c.Name).ToList();
		}

		/// <summary>
		/// The ID after lastUsedPlateID: its trailing number counted up, keeping leading zeros
		/// ("Plate009" gives "Plate010"); an ID without trailing digits gets "1" appended.
		/// </summary>
		public static string GenerateAutoIncrementedPlateID(string lastUsedPlateID)
		{
			int start = lastUsedPlateID.Length;
			while (start > 0 && char.IsDigit(lastUsedPlateID[start - 1]))
				start--;
			if (start == lastUsedPlateID.Length)
				return lastUsedPlateID + "1";
			string digits = lastUsedPlateID.Substring(start);
			string next = (decimal.Parse(digits) + 1).ToString().PadLeft(digits.Length, '0');
			return lastUsedPlateID.Substring(0, start) + next;
		}

		/// <summary>platesDir\plateID.ext, with characters invalid in file names replaced by '_'.</summary>
		public static string GetFilenameInPlatesdirectoryFromPlateID(string plateID, string platesDir, string ext)
		{
			return Path.Combine(platesDir, GeneralTools.ReplaceInvalidFileChars(plateID, '_') + "." + ext);
		}
	}
}
