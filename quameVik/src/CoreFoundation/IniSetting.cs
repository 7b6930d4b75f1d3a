using System;
using System.Windows.Forms;
using quameVik.CoreFoundation;

namespace quameVik
{
	/// <summary>
	/// The program's settings, kept in config.ini (Folder.ConfigIniFile).
	/// </summary>
	public class IniSetting
	{
		public static View GetFileManagerViewMode()
		{
			View mode = View.LargeIcon;
			Enum.TryParse(IniClass.GetIniSectionKey("Setting", "FileManagerViewMode", Folder.ConfigIniFile), out mode);
			return mode;
		}

		public static void SetFileManagerViewMode(View mode)
		{
			IniClass.SetIniSectionKey("Setting", "FileManagerViewMode", mode.ToString(), Folder.ConfigIniFile);
		}

		public static void SetFileManagerSelectedTag(string tag)
		{
			IniClass.SetIniSectionKey("Setting", "FileManagerSelectedTag", tag, Folder.ConfigIniFile);
		}

		public static bool GetScreenshotShell()
		{
			return IniClass.GetIniSectionKey("Setting", "ScreenshotShell", Folder.ConfigIniFile) != false.ToString();
		}

		public static void SetScreenshotShell(bool isScreenshotShell)
		{
			IniClass.SetIniSectionKey("Setting", "ScreenshotShell", isScreenshotShell.ToString(), Folder.ConfigIniFile);
		}

		/// <summary>
		/// The sales information last found for a device, or null when none is kept.
		/// </summary>
		public static SalesInfoPara GetSalesInfo(string identifier)
		{
			string section = "SalesInfo_" + identifier;
			if (IniClass.GetIniSectionAllKey(section, Folder.ConfigIniFile).Length == 0)
			{
				return null;
			}
			SalesInfoPara para = new SalesInfoPara();
			para.PurchaseDate = IniClass.GetIniSectionKey(section, "PurchaseDate", Folder.ConfigIniFile);
			para.LastUnbrickDate = IniClass.GetIniSectionKey(section, "LastUnbrickDate", Folder.ConfigIniFile);
			para.CovEndDate = IniClass.GetIniSectionKey(section, "CovEndDate", Folder.ConfigIniFile);
			para.PurchCountry = IniClass.GetIniSectionKey(section, "PurchCountry", Folder.ConfigIniFile);
			return para;
		}

		public static void SetSalesInfo(string identifier, SalesInfoPara para)
		{
			string section = "SalesInfo_" + identifier;
			IniClass.SetIniSectionKey(section, "PurchaseDate", para.PurchaseDate, Folder.ConfigIniFile);
			IniClass.SetIniSectionKey(section, "LastUnbrickDate", para.LastUnbrickDate, Folder.ConfigIniFile);
			IniClass.SetIniSectionKey(section, "CovEndDate", para.CovEndDate, Folder.ConfigIniFile);
			IniClass.SetIniSectionKey(section, "PurchCountry", para.PurchCountry, Folder.ConfigIniFile);
		}
	}
}
