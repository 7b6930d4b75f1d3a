using System;
using System.IO;
using quameVik.CoreFoundation;

namespace quameVik.Device
{
	/// <summary>
	/// 设备应用的辅助方法（图标缓存等）
	/// </summary>
	public sealed class iPhoneDeviceHelper
	{
		/// <summary>
		/// 获取指定设备应用在本机相应版本图标的缓存路径
		/// </summary>
		public static string GetDevicePngCachePath(string identifier, string strVer)
		{
			string dirIdent = Common.ReplaceWinIllegalName(identifier);
			string dir = Path.Combine(Folder.CacheFolder, "Apps");
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			dir = Path.Combine(dir, dirIdent);
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			// Without a version the icon is kept under the identifier's own name.
			if (string.IsNullOrEmpty(strVer))
			{
				dir = Path.Combine(dir, Common.ReplaceWinIllegalName(string.Format("{0}.png", dirIdent)));
			}
			else
			{
				dir = Path.Combine(dir, Common.ReplaceWinIllegalName(string.Format("{0}.png", strVer)));
			}
			return dir;
		}
	}
}
