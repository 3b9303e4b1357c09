using System;
using System.IO;

namespace INI {
	/// <summary>
	/// Reads values from a Windows-style .ini file ([Section] lines followed by key=value lines).
	/// </summary>
	public class IniFile {
		public string path;

		public IniFile(string INIPath) {
			path = INIPath;
		}

		/// <summary>
		/// The value of Key in Section, or "" when the file, the section or the key is missing.
		/// Section and key names are compared case-insensitively.
		/// </summary>
		public string IniReadValue(string Section, string Key) {
			if(!File.Exists(path))
				return "";
			bool inSection = false;
			foreach(string raw in File.ReadAllLines(path)) {
				string line = raw.Trim();
				if(line.StartsWith("[") && line.EndsWith("]")) {
					inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
					continue;
				}
				int idx = line.IndexOf('=');
				if(inSection && idx > 0 && string.Equals(line.Substring(0, idx).Trim(), Key, StringComparison.OrdinalIgnoreCase))
					return line.Substring(idx + 1).Trim();
			}
			return "";
		}
	}
}
