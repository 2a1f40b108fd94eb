using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;

namespace RoboTools
{
	/// <summary>
	/// File name and folder helpers.
	/// </summary>
	public static class GeneralTools
	{
		/// <summary>Characters not allowed in a Windows file name (plus the control characters).</summary>
		private const string InvalidFileChars = "\"<>|:*?\\/";

		private static bool IsInvalidFileChar(char c)
		{
			return c < ' ' || InvalidFileChars.IndexOf(c) >= 0;
		}

		public static bool ContainsInvalidFileChars(string name)
		{
			return name.Any(IsInvalidFileChar);
		}

		public static string ReplaceInvalidFileChars(string name, char replacement)
		{
			return new string(name.Select(c => IsInvalidFileChar(c) ? replacement : c).ToArray());
		}

		/// <summary>
		/// True if the folder exists and this user can do what the mask asks: list it, and, when the
		/// mask holds a write right, create and delete a file in it.
		/// </summary>
		public static bool AccessPermissionsForDirectoryPathGranted(string dirPath, FileSystemRights mask)
		{
			const FileSystemRights writeRights = FileSystemRights.WriteData | FileSystemRights.AppendData
				| FileSystemRights.WriteExtendedAttributes | FileSystemRights.WriteAttributes;
			try
			{
				if (!Directory.Exists(dirPath))
					return false;
				Directory.GetFileSystemEntries(dirPath);
				if ((mask & writeRights) != 0)
				{
					string probe = Path.Combine(dirPath, Guid.NewGuid().ToString("N") + ".tmp");
					File.WriteAllText(probe, string.Empty);
					File.Delete(probe);
				}
				return true;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}
	}
}
