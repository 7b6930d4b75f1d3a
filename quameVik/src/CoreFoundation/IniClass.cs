using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace quameVik.CoreFoundation
{
	/// <summary>
	/// ini 文件读写 ([section] and key=value lines; section and key names ignore case).
	/// </summary>
	public class IniClass
	{
		private static readonly object _lock = new object();

		public static string GetIniSectionKey(string section, string key, string iniFile)
		{
			List<string> lines = ReadLines(iniFile);
			int index = FindKey(lines, section, key);
			if (index < 0)
			{
				return string.Empty;
			}
			string line = lines[index];
			return line.Substring(line.IndexOf('=') + 1).Trim();
		}

		public static string[] GetIniSectionAllKey(string section, string iniFile)
		{
			List<string> lines = ReadLines(iniFile);
			List<string> keys = new List<string>();
			int start = FindSection(lines, section);
			if (start >= 0)
			{
				for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
				{
					int pos = lines[i].IndexOf('=');
					if (pos > 0)
					{
						keys.Add(lines[i].Substring(0, pos).Trim());
					}
				}
			}
			return keys.ToArray();
		}

		public static bool SetIniSectionKey(string section, string key, string value, string iniFile)
		{
			lock (_lock)
			{
				try
				{
					List<string> lines = ReadLines(iniFile);
					string text = key + "=" + value;
					int index = FindKey(lines, section, key);
					if (index >= 0)
					{
						lines[index] = lines[index].Substring(0, lines[index].IndexOf('=') + 1) + value;
					}
					else
					{
						int start = FindSection(lines, section);
						if (start < 0)
						{
							lines.Add("[" + section + "]");
							lines.Add(text);
						}
						else
						{
							int end = start + 1;
							while (end < lines.Count && !IsSection(lines[end]))
							{
								end++;
							}
							lines.Insert(end, text);
						}
					}
					Folder.CheckFolder(Path.GetDirectoryName(iniFile));
					File.WriteAllLines(iniFile, lines.ToArray(), Encoding.UTF8);
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		public static bool DeleteSectionKey(string section, string key, string iniFile)
		{
			lock (_lock)
			{
				try
				{
					List<string> lines = ReadLines(iniFile);
					int index = FindKey(lines, section, key);
					if (index >= 0)
					{
						lines.RemoveAt(index);
						File.WriteAllLines(iniFile, lines.ToArray(), Encoding.UTF8);
					}
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		private static List<string> ReadLines(string iniFile)
		{
			List<string> lines = new List<string>();
			try
			{
				if (File.Exists(iniFile))
				{
					lines.AddRange(File.ReadAllLines(iniFile, Utility.CheckFileEncoding(iniFile)));
				}
			}
			catch (Exception)
			{
			}
			return lines;
		}

		private static bool IsSection(string line)
		{
			line = line.Trim();
			return line.StartsWith("[") && line.EndsWith("]");
		}

		private static int FindSection(List<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				if (IsSection(lines[i]) && string.Compare(lines[i].Trim().Trim('[', ']').Trim(), section, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		private static int FindKey(List<string> lines, string section, string key)
		{
			int start = FindSection(lines, section);
			if (start >= 0)
			{
				for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
				{
					int pos = lines[i].IndexOf('=');
					if (pos > 0 && string.Compare(lines[i].Substring(0, pos).Trim(), key, true) == 0)
					{
						return i;
					}
				}
			}
			return -1;
		}
	}
}
