using System.Linq;
using System.Xml.Linq;

namespace RoboTools
{
	/// <summary>
	/// Recognises plate files of older program versions.
	/// </summary>
	public static class Compatibility
	{
		/// <summary>
		/// True for a plate file written by version 1: its Roboocyte2Header element holds a
		/// ProductVersion whose major number is 1.
		/// </summary>
		public static bool IsFormatV1(string plateFile)
		{
			XElement version = XDocument.Load(plateFile).Descendants("Roboocyte2Header").Elements("ProductVersion").FirstOrDefault();
			return version != null && version.Value.Trim().Split('.')[0] == "1";
		}
	}
}
