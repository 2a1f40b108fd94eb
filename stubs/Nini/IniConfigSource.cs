// Stand-in for the Nini configuration library (Nini.Config, Nini.Ini): reads and writes plain INI
// files with [Section] headers and key = value lines. Comments are not kept on save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Nini.Ini
{
	/// <summary>Malformed INI text.</summary>
	public class IniException : Exception
	{
		public IniException(string message) : base(message) { }
	}
}

namespace Nini.Config
{
	/// <summary>A source of named configs.</summary>
	public interface IConfigSource
	{
		ConfigCollection Configs { get; }
	}

	/// <summary>One section: keys in file order.</summary>
	public interface IConfig
	{
		string Name { get; }
		string GetString(string key, string defaultValue);
		int GetInt(string key, int defaultValue);
		bool GetBoolean(string key, bool defaultValue);
		void Set(string key, object value);
	}

	/// <summary>The sections of a source, by name.</summary>
	public class ConfigCollection : IEnumerable<IConfig>
	{
		private readonly List<IConfig> configs = new List<IConfig>();

		/// <summary>The section, or null when absent.</summary>
		public IConfig this[string name]
		{
			get { return configs.Find(c => c.Name == name); }
		}

		/// <summary>Adds an empty section, or returns the existing one.</summary>
		public IConfig Add(string name)
		{
			IConfig config = this[name];
			if (config == null)
			{
				config = new IniConfig(name);
				configs.Add(config);
			}
			return config;
		}

		public IEnumerator<IConfig> GetEnumerator() { return configs.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	internal class IniConfig : IConfig
	{
		internal readonly List<KeyValuePair<string, string>> Keys = new List<KeyValuePair<string, string>>();

		public IniConfig(string name) { Name = name; }

		public string Name { get; private set; }

		public string GetString(string key, string defaultValue)
		{
			int i = Keys.FindIndex(k => k.Key == key);
			return i < 0 ? defaultValue : Keys[i].Value;
		}

		public int GetInt(string key, int defaultValue)
		{
			string s = GetString(key, null);
			return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture);
		}

		public bool GetBoolean(string key, bool defaultValue)
		{
			string s = GetString(key, null);
			if (s == null)
				return defaultValue;
			switch (s.Trim().ToLowerInvariant())
			{
				case "true": case "1": case "yes": case "on": return true;
				case "false": case "0": case "no": case "off": return false;
				default: throw new FormatException("Not a boolean: " + s);
			}
		}

		public void Set(string key, object value)
		{
			string s = Convert.ToString(value, CultureInfo.InvariantCulture);
			int i = Keys.FindIndex(k => k.Key == key);
			if (i < 0)
				Keys.Add(new KeyValuePair<string, string>(key, s));
			else
				Keys[i] = new KeyValuePair<string, string>(key, s);
		}
	}

	/// <summary>An INI file. A missing file gives an empty source that Save creates.</summary>
	public class IniConfigSource : IConfigSource
	{
		public IniConfigSource(string path)
		{
			SavePath = path;
			Configs = new ConfigCollection();
			if (!File.Exists(path))
				return;
			IConfig current = null;
			int lineNo = 0;
			foreach (string raw in File.ReadAllLines(path))
			{
				lineNo++;
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
					continue;
				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					current = Configs.Add(line.Substring(1, line.Length - 2).Trim());
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq <= 0 || current == null)
					throw new Nini.Ini.IniException(string.Format("{0}, line {1}: cannot parse '{2}'", path, lineNo, raw));
				current.Set(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
			}
		}

		public ConfigCollection Configs { get; private set; }

		/// <summary>The file this source was loaded from and saves to.</summary>
		public string SavePath { get; private set; }

		public void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (IniConfig config in Configs)
			{
				sb.AppendLine("[" + config.Name + "]");
				foreach (var kv in config.Keys)
					sb.AppendLine(kv.Key + " = " + kv.Value);
				sb.AppendLine();
			}
			File.WriteAllText(SavePath, sb.ToString());
		}
	}
}
