using System;
using System.IO;

namespace RoboTools
{
	/// <summary>
	/// Finds a product's configuration files: the common config folder next to the executable
	/// (Roboocyte2.cfg, Plate.ini, Gilson description), the per-user settings folder of the product
	/// and the product's folder under a special folder such as the documents.
	/// </summary>
	public class ConfigFileHelper
	{
		private readonly string iniFileName;
		private readonly string productName;

		public ConfigFileHelper(string iniFileName, string productName)
		{
			this.iniFileName = iniFileName;
			this.productName = productName;
		}

		/// <summary>Path of fileName in the common config folder; "" gives the folder itself.</summary>
		public string GetIniFileName(string fileName)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
		}

		/// <summary>The user's copy of the ini file given to the constructor (see GetUserIniFileName).</summary>
		public string GetUserAppSettingsIniFileName()
		{
			return GetUserIniFileName(iniFileName);
		}

		/// <summary>
		/// Path of fileName in the product's user settings folder (created if missing). A missing user
		/// file is copied from the default of the same name in the common config folder, if there is one.
		/// </summary>
		public string GetUserIniFileName(string fileName)
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), productName);
			Directory.CreateDirectory(dir);
			string userFile = Path.Combine(dir, fileName);
			string defaultFile = GetIniFileName(fileName);
			if (!File.Exists(userFile) && File.Exists(defaultFile))
			{
				File.Copy(defaultFile, userFile);
				// the program writes its settings back, so a read-only default must not give a read-only copy
				File.SetAttributes(userFile, FileAttributes.Normal);
			}
			return userFile;
		}

		/// <summary>The product's folder under the given special folder (created if missing).</summary>
		public string GetIniFileBasePath(Environment.SpecialFolder folder)
		{
			string dir = Path.Combine(Environment.GetFolderPath(folder), productName);
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}
