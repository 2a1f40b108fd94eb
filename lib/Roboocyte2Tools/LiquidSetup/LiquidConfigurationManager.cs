using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RoboTools;

namespace Roboocyte2Tools.LiquidSetup
{
	/// <summary>
	/// The liquid configurations of one kind saved as files "*.ext" in a folder, found by name.
	/// </summary>
	public class LiquidConfigurationManager<T> where T : CompoundConfiguration, new()
	{
		private readonly string productName;
		private readonly string productVersion;
		private readonly string fileExtension;
		private readonly Dictionary<string, T> configurations = new Dictionary<string, T>();

		/// <summary>The folder holding the configuration files.</summary>
		public string CompoundConfigurationFilePath { get; set; }

		public LiquidConfigurationManager(string productName, string productVersion, string fileExtension)
		{
			this.productName = productName;
			this.productVersion = productVersion;
			this.fileExtension = fileExtension;
		}

		/// <summary>The configuration with that name, null if none was found by the last scan.</summary>
		public T this[string name]
		{
			get
			{
				T config;
				return name != null && configurations.TryGetValue(name, out config) ? config : null;
			}
		}

		/// <summary>
		/// Loads every configuration file of the folder again (none if the folder is missing). Files
		/// that can't be read are skipped; their paths are added to unreadableFiles when it is given.
		/// </summary>
		public void ScanBackingStoreForCompoundConfigurations(IList<string> unreadableFiles)
		{
			configurations.Clear();
			if (!Directory.Exists(CompoundConfigurationFilePath))
				return;
			foreach (string file in Directory.GetFiles(CompoundConfigurationFilePath, "*." + fileExtension))
			{
				try
				{
					T config = Load(file);
					configurations[config.Name] = config;
				}
				catch (Exception)
				{
					if (unreadableFiles != null)
						unreadableFiles.Add(file);
				}
			}
		}

		/// <summary>The names of the configurations found by the last scan, sorted.</summary>
		public IList<string> GetAllCompoundConfigurationNames()
		{
			return configurations.Keys.OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase).ToList();
		}

		/// <summary>
		/// Writes the configuration to the folder as "Name.ext" (invalid file name characters
		/// replaced by '_'), overwriting a file of that name, and returns the file's path.
		/// </summary>
		public string Save(T config)
		{
			string file = Path.Combine(CompoundConfigurationFilePath, GeneralTools.ReplaceInvalidFileChars(config.Name, '_') + "." + fileExtension);
			var lines = new List<string> { "; " + productName + " " + productVersion + " liquid configuration", "Name=" + config.Name };
			lines.AddRange(config.GetEntries().Select(e => e.Key + "=" + e.Value));
			File.WriteAllLines(file, lines);
			configurations[config.Name] = config;
			return file;
		}

		private static T Load(string file)
		{
			T config = new T();
			foreach (string line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				if (line.StartsWith(";") || eq <= 0)
					continue;
				string key = line.Substring(0, eq).Trim();
				string value = line.Substring(eq + 1);
				if (key == "Name")
					config.Name = value;
				else
					config.SetEntry(key, value);
			}
			if (string.IsNullOrEmpty(config.Name))
				throw new FormatException("No name in liquid configuration " + file);
			return config;
		}
	}
}
