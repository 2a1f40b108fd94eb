using System;
using System.Collections.Generic;
using System.IO;

namespace RoboTools
{
	/// <summary>
	/// Reads a plain INI text: "[Section]" lines and "key=value" lines; lines starting with ';' or '#' are comments.
	/// </summary>
	internal static class IniText
	{
		/// <summary>The sections in file order, each with its keys (case-insensitive).</summary>
		public static List<KeyValuePair<string, Dictionary<string, string>>> Read(string path)
		{
			var sections = new List<KeyValuePair<string, Dictionary<string, string>>>();
			Dictionary<string, string> current = null;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
					continue;
				if (line[0] == '[' && line.EndsWith("]"))
				{
					current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					sections.Add(new KeyValuePair<string, Dictionary<string, string>>(line.Substring(1, line.Length - 2).Trim(), current));
				}
				else if (current != null && line.IndexOf('=') > 0)
				{
					int eq = line.IndexOf('=');
					current[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
			return sections;
		}
	}
}
