using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Components;
using quameVik.CoreFoundation;
#pragma warning disable 67

namespace quameVik.Device
{
	/// <summary>
	/// 本机的应用程序包（.ipa）：从包内 Payload/*.app/Info.plist 读出信息和图标，按标识分组
	/// </summary>
	public class ApplePackageReader : IApplePackageReader
	{
		private readonly Dictionary<string, List<PackageInfo>> mDictPackages = new Dictionary<string, List<PackageInfo>>();
		private bool mHadLoad;
		private bool mIsLoadCompleted;

		public event IApplePackageReader.PackageRemovedEventHandler PackageRemoved;
		public event IApplePackageReader.PackageAddEventHandler PackageAdd;
		public event IApplePackageReader.LoadProgressEventHandler LoadProgress;
		public event IApplePackageReader.PackageReloadCompletedEventHandler PackageReloadCompleted;
		public event IApplePackageReader.PackageNewFilesReloadStartEventHandler PackageNewFilesReloadStart;
		public event IApplePackageReader.PackageNewFilesReloadCompletedEventHandler PackageNewFilesReloadCompleted;

		/// <summary>
		/// 标识 -> 该应用的各个程序包
		/// </summary>
		public Dictionary<string, List<PackageInfo>> DictPackages
		{
			get { return mDictPackages; }
		}

		public bool HadLoad
		{
			get { return mHadLoad; }
		}

		public bool IsLoadCompleted
		{
			get { return mIsLoadCompleted; }
		}

		/// <summary>
		/// 读取文件夹中的程序包；重新读取时先丢弃已读到的
		/// </summary>
		public void Load(string source, bool isReload)
		{
			IApplePackageReader.Action act = isReload ? IApplePackageReader.Action.Reload : IApplePackageReader.Action.AddFiles;
			mIsLoadCompleted = false;
			if (isReload)
			{
				mDictPackages.Clear();
			}
			string[] files = Directory.Exists(source) ? Directory.GetFiles(source, "*.ipa") : new string[0];
			List<PackageInfo> packages = new List<PackageInfo>();
			for (int i = 0; i < files.Length; i++)
			{
				LoadProgress?.Invoke(i + 1, files.Length, source, act, files[i]);
				PackageInfo package = ReadPackage(files[i]);
				if (package != null)
				{
					Add(package);
					packages.Add(package);
				}
			}
			mHadLoad = true;
			mIsLoadCompleted = true;
			PackageReloadCompleted?.Invoke(packages, source);
		}

		public void AddPackage(string strPath)
		{
			AddPackage(new List<string> { strPath });
		}

		public void AddPackage(List<string> lstPath)
		{
			List<PackageInfo> packages = new List<PackageInfo>();
			foreach (string path in lstPath)
			{
				PackageInfo package = ReadPackage(path);
				if (package != null)
				{
					Add(package);
					packages.Add(package);
				}
			}
			PackageAdd?.Invoke(packages);
		}

		/// <summary>
		/// 从列表中去掉这些程序包；Delete 时同时删除其文件
		/// </summary>
		public bool RemovePackage(List<PackageInfo> lstPackages, IApplePackageReader.Action act)
		{
			foreach (PackageInfo package in lstPackages)
			{
				List<PackageInfo> list;
				if (mDictPackages.TryGetValue(package.Identifier, out list) && list.Remove(package) && list.Count == 0)
				{
					mDictPackages.Remove(package.Identifier);
				}
				if (act == IApplePackageReader.Action.Delete && File.Exists(package.PackagePath))
				{
					File.Delete(package.PackagePath);
				}
			}
			PackageRemoved?.Invoke(lstPackages);
			return true;
		}

		/// <summary>
		/// Nothing calls it, and what it collects for a device is not known here.
		/// </summary>
		public void CollectLocalSoft(string strUid)
		{
			throw new NotSupportedException();
		}

		private void Add(PackageInfo package)
		{
			List<PackageInfo> list;
			if (!mDictPackages.TryGetValue(package.Identifier, out list))
			{
				list = new List<PackageInfo>();
				mDictPackages[package.Identifier] = list;
			}
			list.Add(package);
		}

		/// <summary>
		/// The package's Info.plist and icon are unpacked into its cache folder and read from
		/// there; a file that is no package gives null.
		/// </summary>
		private static PackageInfo ReadPackage(string file)
		{
			PackageInfo package = null;
			try
			{
				using (ZipFile zip = new ZipFile(file))
				{
					ZipEntry info = null;
					foreach (ZipEntry entry in zip)
					{
						string[] parts = entry.Name.Split('/');
						if (parts.Length == 3 && parts[0] == "Payload" && parts[1].EndsWith(".app") && parts[2] == "Info.plist")
						{
							info = entry;
							break;
						}
					}
					if (info == null)
					{
						return null;
					}
					string folder = PackageInfoReader.GetPackageInfoCacheFolder(file, string.Empty);
					string plist = folder + "Info.plist";
					Extract(zip, info, plist);
					FileInfo fileInfo = new FileInfo(file);
					package = new PackageInfo();
					package.PackagePath = file;
					package.FileSize = fileInfo.Length;
					package.LastModifyDate = fileInfo.LastWriteTime;
					package.PackageType = PackageType.iPA;
					PackageInfoReader.ReadPackageInfo(ref package, plist);
					if (package.Identifier.Length == 0)
					{
						return null;
					}
					ZipEntry icon = FindIcon(zip, info.Name.Substring(0, info.Name.Length - "Info.plist".Length), CoreFoundation.ReadPlist_managed(plist) as Dictionary<object, object>);
					if (icon != null)
					{
						string iconFile = folder + Path.GetFileName(icon.Name);
						Extract(zip, icon, iconFile);
						package.AppIconUrl = iconFile;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				package = null;
				ProjectData.ClearProjectError();
			}
			return package;
		}

		/// <summary>
		/// The largest PNG directly in the .app folder whose name starts with one of the icon
		/// files the Info.plist names (CFBundleIconFile, CFBundleIconFiles, or those of
		/// CFBundleIcons' primary icon).
		/// </summary>
		private static ZipEntry FindIcon(ZipFile zip, string appFolder, Dictionary<object, object> info)
		{
			List<string> names = new List<string>();
			object value;
			if (info == null)
			{
				return null;
			}
			if (info.TryGetValue("CFBundleIconFile", out value))
			{
				names.Add(Conversions.ToString(value));
			}
			if (info.TryGetValue("CFBundleIcons", out value) && value is Dictionary<object, object>
				&& ((Dictionary<object, object>)value).TryGetValue("CFBundlePrimaryIcon", out value) && value is Dictionary<object, object>)
			{
				((Dictionary<object, object>)value).TryGetValue("CFBundleIconFiles", out value);
				foreach (object name in value as object[] ?? new object[0])
				{
					names.Add(Conversions.ToString(name));
				}
			}
			if (info.TryGetValue("CFBundleIconFiles", out value))
			{
				foreach (object name in value as object[] ?? new object[0])
				{
					names.Add(Conversions.ToString(name));
				}
			}
			ZipEntry icon = null;
			foreach (ZipEntry entry in zip)
			{
				string name = entry.Name.StartsWith(appFolder) ? entry.Name.Substring(appFolder.Length) : "/";
				if (name.IndexOf('/') < 0 && name.EndsWith(".png", StringComparison.OrdinalIgnoreCase)
					&& names.Exists(n => n.Length > 0 && name.StartsWith(Path.GetFileNameWithoutExtension(n)))
					&& (icon == null || entry.Size > icon.Size))
				{
					icon = entry;
				}
			}
			return icon;
		}

		private static void Extract(ZipFile zip, ZipEntry entry, string fileOnPC)
		{
			using (Stream input = zip.GetInputStream(entry))
			using (FileStream output = new FileStream(fileOnPC, FileMode.Create))
			{
				input.CopyTo(output);
			}
		}
	}
}
