using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic.CompilerServices;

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

		/// <summary>
		/// 获取指定设备上指定应用的图标，并缓存到本机
		/// </summary>
		public static Image GetDevicePNGData(iPhoneDevice device, string identifier, string strVer)
		{
			Image img = null;
			try
			{
				string strPngPath = GetDevicePngCachePath(identifier, strVer);
				if (File.Exists(strPngPath))
				{
					img = Image.FromStream(new MemoryStream(File.ReadAllBytes(strPngPath)));
				}
				else
				{
					img = device.GetIconPNGData(identifier);
					if (img != null)
					{
						img.Save(strPngPath, ImageFormat.Png);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				img = null;
				ProjectData.ClearProjectError();
			}
			return img;
		}

		/// <summary>
		/// 获取本机缓存的应用图标；没有缓存时为 null
		/// </summary>
		public static Image GetDevicePXLPNGIcon(string identifier, string strVer)
		{
			string strPngPath = GetDevicePngCachePath(identifier, strVer);
			if (!File.Exists(strPngPath))
			{
				return null;
			}
			return Image.FromStream(new MemoryStream(File.ReadAllBytes(strPngPath)));
		}

		/// <summary>
		/// 把设备上的应用图标文件保存到本机缓存
		/// </summary>
		public static bool SaveDevicePXLPNGIcon(iPhoneDevice device, string identifier, string strVer, string iconOnPhone)
		{
			return device.DownFromPhone(iconOnPhone, GetDevicePngCachePath(identifier, strVer));
		}

		/// <summary>
		/// 卸载 PXL 程序包：删除设备 PXL 安装目录中标识相同的记录（*.pxl，与 frmDeviceApp 读取的
		/// 一样）及其图标（*_icon.png）
		/// </summary>
		public static bool UnInstallPxl(string identifier, iPhoneDevice device)
		{
			bool removed = false;
			string folder = device.iPath.PxlInstallFolder;
			foreach (string name in device.GetFiles(folder))
			{
				string fileOnPhone = folder + "/" + name;
				string fileOnPC = Path.Combine(Folder.TempFolder, name);
				if (!name.EndsWith(".pxl") || !device.DownFromPhone(fileOnPhone, fileOnPC))
				{
					continue;
				}
				PackageInfo info = new PackageInfo();
				PackageInfoReader.ReadPackageInfo(ref info, fileOnPC);
				if (info.Identifier == identifier)
				{
					device.DeleteFile(fileOnPhone);
					device.DeleteFile(fileOnPhone.Replace(".pxl", "_icon.png"));
					removed = true;
				}
			}
			return removed;
		}

		/// <summary>
		/// 设备能给出该应用的图标即视为已安装
		/// </summary>
		public static bool CheckSoftInstalledByPNGData(iPhoneDevice device, string identifier)
		{
			Image img = device.GetIconPNGData(identifier);
			if (img == null)
			{
				return false;
			}
			img.Dispose();
			return true;
		}

		/// <summary>
		/// 读取各应用的 iTunes 元数据（每个应用只读一次）
		/// </summary>
		public static void GetDeviceITunesMedataInfo(iPhoneDevice device, Dictionary<string, FileSharingPackageInfo> dictPackages)
		{
			foreach (FileSharingPackageInfo package in dictPackages.Values)
			{
				if (!package.HasLoadiTunesMetadata)
				{
					device.UpdateFileSharingPackageInfo(package);
				}
			}
		}

		/// <summary>
		/// 获取设备上开启了文件共享的用户应用（不取图标）
		/// </summary>
		public static List<FileSharingPackageInfo> GetFileSharingPackagesWithoutIcon(iPhoneDevice device, bool bRefresh, bool bDetail)
		{
			if (device == null || !device.IsConnected)
			{
				return null;
			}
			// The first read can come back empty, so it is tried once more after a short wait.
			Dictionary<string, FileSharingPackageInfo> packages = device.InstalledApplications(ApplicationType.User, bRefresh);
			if (packages.Count == 0)
			{
				Utility.WaitSeconds(0.2);
				packages = device.InstalledApplications(ApplicationType.User, bRefresh);
			}
			if (packages.Count > 0 && bDetail)
			{
				device.InstalledApplicationsDetail(ApplicationType.User);
			}
			List<FileSharingPackageInfo> result = new List<FileSharingPackageInfo>();
			foreach (FileSharingPackageInfo package in packages.Values)
			{
				if (package.UIFileSharingEnabled)
				{
					result.Add(package);
				}
			}
			return result;
		}
	}
}
