using System;
using System.Collections;
using System.IO;

namespace Ini
{
	/// <summary>
	/// Reads and writes keys of an INI file ("[Section]" lines, then "Key=Value" lines). A
	/// missing file, section or key reads as "". Backslashes in the path also work where the
	/// folder separator is "/".
	/// </summary>
	public class IniFile
	{
		public string path;

		public IniFile(string INIPath)
		{
			path = INIPath.Replace('\\', Path.DirectorySeparatorChar);
		}

		public string IniReadValue(string Section, string Key)
		{
			string section = "";

			if (!File.Exists(path))
			{
				return "";
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string text = line.Trim();
				if (text.StartsWith("[") && text.EndsWith("]"))
				{
					section = text.Substring(1, text.Length - 2);
				}
				else if (text.IndexOf('=') > 0 && string.Equals(section, Section, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(text.Substring(0, text.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
				{
					return text.Substring(text.IndexOf('=') + 1).Trim();
				}
			}
			return "";
		}

		/// <summary>
		/// Replaces the key's line, or adds it at the end of its section, or adds the section at
		/// the end of the file.
		/// </summary>
		public void IniWriteValue(string Section, string Key, string Value)
		{
			ArrayList lines = new ArrayList();
			string section = "";
			int insertAt = -1;

			if (File.Exists(path))
			{
				lines.AddRange(File.ReadAllLines(path));
			}
			for (int n = 0; n < lines.Count; n++)
			{
				string text = ((string)lines[n]).Trim();
				if (text.StartsWith("[") && text.EndsWith("]"))
				{
					section = text.Substring(1, text.Length - 2);
					if (string.Equals(section, Section, StringComparison.OrdinalIgnoreCase))
					{
						insertAt = n + 1;
					}
				}
				else if (string.Equals(section, Section, StringComparison.OrdinalIgnoreCase))
				{
					if (text.IndexOf('=') > 0 && string.Equals(text.Substring(0, text.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
					{
						lines[n] = Key + "=" + Value;
						File.WriteAllLines(path, (string[])lines.ToArray(typeof(string)));
						return;
					}
					if (text.Length > 0)
					{
						insertAt = n + 1;
					}
				}
			}
			if (insertAt < 0)
			{
				lines.Add("[" + Section + "]");
				insertAt = lines.Count;
			}
			lines.Insert(insertAt, Key + "=" + Value);
			File.WriteAllLines(path, (string[])lines.ToArray(typeof(string)));
		}
	}
}
