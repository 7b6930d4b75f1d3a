/*
 * Reads app metadata from .ipa, .pxl and .zip archives into a PackageInfo, caching the extracted
 * plists in a per-file-name folder under the cache folder. GetPackageInfo decides whether the
 * cache is stale by comparing the archive length with the name of a marker file, "<size>.dt". When
 * the cache is stale, or readNew is set, it rewrites the marker and extracts the app Info.plist
 * and iTunesMetadata.plist. ReadPackageInfo then merges both plists into one object; some fields
 * keep the first value found and others take the last. The icon is extracted only once its file
 * name is known from the plist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Welmero.CoreFoundation;

namespace Welmero.Device
{
	/// <summary>
	/// Package info reader.
	/// </summary>
	public class PackageInfoReader
	{	
		//What is the localtime, since the purchaseDate is in UTC
		private static int _UTC2LocalTime = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours; 
		
                            
		/// <summary>
		/// GetPackageinfo from a package file, plist in packages.
		/// </summary>                  
		public static PackageInfo GetPackageInfo(string fileOnPC)                       
		{                       
			// The overload chain defaults readNew and isCracked to false.
			return GetPackageInfo(fileOnPC, false);
		}

		public static PackageInfo GetPackageInfo(string fileOnPC, bool readNew)
		{
			return GetPackageInfo(fileOnPC, readNew, false);
		}
		
		public static PackageInfo GetPackageInfo(string fileOnPC, bool readNew, bool isCracked) 
		{
           	// A missing file gives null. Every other early exit returns a PackageInfo with at most
           	// PackageType set.
           	if (!File.Exists(fileOnPC)) 
           		return null;

			//package info
			PackageInfo packageInfo = new PackageInfo();
			
			FileInfo fileInfo = new FileInfo(fileOnPC);

			//Get package file extend name
			string packageExt = Path.GetExtension(fileOnPC);
			//Get the file save path
			string outPackageInfoPath = string.Format("{0}Packages/{1}/", Folder.CacheFolder, Path.GetFileName(fileOnPC));
			
			// Case-insensitive. A .zip archive gets no PackageType here but is still extracted
			// below.
			if(0 == string.Compare(packageExt, ".ipa", true))
				packageInfo.PackageType = PackageType.IPA;
			else if(0 == string.Compare(packageExt, ".pxl", true))
				packageInfo.PackageType = PackageType.PXL;
			else if(0 == string.Compare(packageExt, ".deb", true))
				packageInfo.PackageType = PackageType.DEB;

			//.deb don't need zip extraction at present
			if (0 == string.Compare(packageExt, ".pxl", true) || 
				0 == string.Compare(packageExt, ".zip", true) || 
				0 == string.Compare(packageExt, ".ipa", true))
			{
				// The cache folder is keyed by file name alone, and the marker adds the byte
				// length, so a replaced archive is read again only when its size changes or
				// readNew is set.
				if (readNew || CheckCacheInfoOverdue(outPackageInfoPath, fileInfo.Length))
				{
					// The marker is written before extraction.
					WritePackageInfoSize(outPackageInfoPath, fileInfo.Length);
					
	                // A result of zero or less returns the object without PackagePath or FileSize.
	                if(Utility.unzip(fileOnPC, outPackageInfoPath, new string[] { "app/Info.plist", "iTunesMetadata.plist"}, true, false, true, null) <= 0) 
						return packageInfo;

				}
	        }
			else
			{
				// .deb and unrecognised extensions are not extracted.
				return packageInfo;
			}

			//decode info.plist of application
			string fName = outPackageInfoPath + "info.plist";
			if (File.Exists(fName))
			{
				// Info.plist is read first, so its version and icon name take priority. The later
				// metadata read fills only empty fields, except for the fields that are
				// overwritten unconditionally.
				ReadPackageInfo(ref packageInfo, fName);

				//get application icon
				if (packageInfo.AppIconUrl.Length > 0)
				{
					// Example: icon name "Icon-72.png" maps to the archive entry "app/Icon-72.png"
					// and to the local file <cache>Icon-72.png.
					string filePath = outPackageInfoPath + packageInfo.AppIconUrl;
					if (!File.Exists(filePath) || readNew)
					{
						Utility.unzip(fileOnPC, outPackageInfoPath, new string[] { "app/" + packageInfo.AppIconUrl.TrimStart(new char[] { '/' }) }, true, false, true, null);
					}
					
					// Holds the local path even when extraction produced no file. Because the
					// value is now non-empty, the second plist read cannot replace it.
					packageInfo.AppIconUrl = filePath;
				}
			}

			//decode other info from iTunesMetadata.plist
			fName = outPackageInfoPath + "iTunesMetadata.plist";
			if (File.Exists(fName))
			{
				ReadPackageInfo(ref packageInfo, fName);
			}
			
			packageInfo.PackagePath = fileOnPC;
			packageInfo.FileSize = (new FileInfo(fileOnPC)).Length;
			// 2000-01-01 is the value ReadPackageInfo stores when purchaseDate cannot be
			// converted. In that case, or for cracked packages, the archive's last write time is
			// used instead.
			if (isCracked || packageInfo.PurchaseDate == Convert.ToDateTime("2000-01-01 00:00:00")) {
				packageInfo.PurchaseDate = fileInfo.LastWriteTime;
			}
			return packageInfo;
		}

		/// <summary>
		/// Builds the same cache path as GetPackageInfo. Delete errors are ignored.
		/// </summary>
		public static void RemoveCachePackageInfo(string fileOnPC)
		{
			string outPackageInfoPath = string.Format("{0}Packages/{1}/", Folder.CacheFolder, Path.GetFileName(fileOnPC));
			if (Directory.Exists(outPackageInfoPath))
			{
				try
				{
					Directory.Delete(outPackageInfoPath, true);
				}
				catch { }
			}
		}


		/// <summary>
		/// Gets the package info from plist file. 
		/// </summary>
		private static void ReadPackageInfo(ref PackageInfo packageInfo, string fName)
		{
			if ( !File.Exists(fName) || packageInfo == null) 
				return;
			
			// If the root of the plist is not a dictionary, nothing is read.
			Dictionary<Object, Object> data = CoreFoundation.ManagedPropertyListFromXMLData(fName) as Dictionary<Object, Object>;
			if (data != null)
			{
				// A top-level appleId wins. The nested downloadInfo/accountInfo/AppleID is tried
				// only while AppleId is still empty, and a nested value that is not a dictionary
				// throws InvalidCastException.
				if (string.IsNullOrEmpty(packageInfo.AppleId) && data.ContainsKey("appleId"))
					packageInfo.AppleId = Convert.ToString(data["appleId"]);

				if (string.IsNullOrEmpty(packageInfo.AppleId) 
					&& data.ContainsKey("com.apple.iTunesStore.downloadInfo") 
					&& ((Dictionary<Object, Object>)data["com.apple.iTunesStore.downloadInfo"]).ContainsKey("accountInfo")
					&& ((Dictionary<Object, Object>)((Dictionary<Object, Object>)data["com.apple.iTunesStore.downloadInfo"])["accountInfo"]).ContainsKey("AppleID"))
					packageInfo.AppleId = Convert.ToString(((Dictionary<Object, Object>)((Dictionary<Object, Object>)data["com.apple.iTunesStore.downloadInfo"])["accountInfo"])["AppleID"]);

				// itemName always overwrites. Otherwise the name falls back in turn to
				// UIRoleDisplayName, CFBundleDisplayName and CFBundleName.
				if (data.ContainsKey("itemName"))
					packageInfo.Name = Convert.ToString(data["itemName"]);
				if (string.IsNullOrEmpty(packageInfo.Name) && data.ContainsKey("UIRoleDisplayName"))
					packageInfo.Name = Convert.ToString(data["UIRoleDisplayName"]);
				if (string.IsNullOrEmpty(packageInfo.Name) && data.ContainsKey("CFBundleDisplayName"))
					packageInfo.Name = Convert.ToString(data["CFBundleDisplayName"]);
				if (string.IsNullOrEmpty(packageInfo.Name) && data.ContainsKey("CFBundleName"))
					packageInfo.Name = Convert.ToString(data["CFBundleName"]);

				// The short version is taken only when it is a string. CFBundleVersion is the
				// fallback.
				if (string.IsNullOrEmpty(packageInfo.Version) && data.ContainsKey("CFBundleShortVersionString"))
				{
					object obj = data["CFBundleShortVersionString"];
					if (obj != null && obj.GetType() == typeof(string))
						packageInfo.Version = obj.ToString();
				}
				if (string.IsNullOrEmpty(packageInfo.Version) && data.ContainsKey("CFBundleVersion"))
					packageInfo.Version = Convert.ToString(data["CFBundleVersion"]);

				// From here through MinimumOSVersion, each plist that contains the key overwrites
				// the earlier value.
				if (data.ContainsKey("CFBundleIdentifier"))
					packageInfo.Identifier = Convert.ToString(data["CFBundleIdentifier"]);
				if (data.ContainsKey("artistName"))
					packageInfo.ArtistName = Convert.ToString(data["artistName"]);
				if (data.ContainsKey("artistId"))
					packageInfo.ArtistId = Convert.ToString(data["artistId"]);
				if (data.ContainsKey("genre"))
					packageInfo.Genre = Convert.ToString(data["genre"]);
				if (data.ContainsKey("genreId"))
					packageInfo.GenreId = Convert.ToString(data["genreId"]);
				if (data.ContainsKey("itemId"))
					packageInfo.ItemId = Convert.ToString(data["itemId"]);
				if (data.ContainsKey("priceDisplay"))
					packageInfo.Price = Convert.ToString(data["priceDisplay"]);
				if (data.ContainsKey("purchaseDate"))
				{
					try
					{
						// The shift uses only the whole hours of the UTC offset, taken once when
						// the type loads. For example, an offset of +5:30 adds 5 hours.
						packageInfo.PurchaseDate = Convert.ToDateTime(data["purchaseDate"]).AddHours(_UTC2LocalTime);
					}catch
					{
						packageInfo.PurchaseDate = Convert.ToDateTime("2000-01-01 00:00:00");
					}
				}
				if (data.ContainsKey("MinimumOSVersion"))
					packageInfo.MinimumOSVersion = Convert.ToString(data["MinimumOSVersion"]);
				//for applications
				string iconFile = string.Empty;
				// CFBundleIconFile is preferred over CFBundleIconFiles. Either one may be a string
				// or an array, and only the first entry of an array is used. A value that is
				// neither throws InvalidCastException.
				if(data.ContainsKey("CFBundleIconFile"))
				{
					if(data["CFBundleIconFile"].GetType() == typeof(string))
						iconFile = Convert.ToString(data["CFBundleIconFile"]);
					else
					{
						Object[] arrayFiles = (Object[])data["CFBundleIconFile"];
						if(arrayFiles.Length > 0)
							iconFile = Convert.ToString(arrayFiles[0]);
					}
				}
				else if(data.ContainsKey("CFBundleIconFiles"))
				{
					if(data["CFBundleIconFiles"].GetType() == typeof(string))
						iconFile = Convert.ToString(data["CFBundleIconFiles"]);
					else
					{
						Object[] arrayFiles = (Object[])data["CFBundleIconFiles"];
						if(arrayFiles.Length > 0)
							iconFile = Convert.ToString(arrayFiles[0]);
					}
				}
				if(iconFile.Length > 0)
				{					
					// Example: "Icon-72" becomes "Icon-72.png", while "icon.JPG" stays as it is.
					// When no icon key is found, "icon.png" is used.
					if(!iconFile.EndsWith(".png", StringComparison.OrdinalIgnoreCase)
						&& !iconFile.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase)
						&& !iconFile.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) 
						&& !iconFile.EndsWith(".gif", StringComparison.OrdinalIgnoreCase)
						&& !iconFile.EndsWith(".tif", StringComparison.OrdinalIgnoreCase)
						&& !iconFile.EndsWith(".tiff", StringComparison.OrdinalIgnoreCase))
						iconFile += ".png";//not find suffix with icon,may be .png,antherwise see more.
				}else
				{
					iconFile = "icon.png";
				}
				
				// Keeps the first non-empty name, so the metadata plist cannot replace the name
				// that came from Info.plist.
				if (packageInfo.AppIconUrl.Length == 0)
					packageInfo.AppIconUrl = iconFile;//just get name, new get data from package
				
				// A scalar value is wrapped into a one-element array. OnlyforiPad is true only for
				// exactly one entry equal to 2: [2] or 2 gives true, [1,2] gives false.
				if(data.ContainsKey("UIDeviceFamily"))
				{
					Array arrayValues = data["UIDeviceFamily"] as Array;			
					if(arrayValues == null)
						arrayValues = new object[] { data["UIDeviceFamily"] };
					if(arrayValues.Length > 0)
						packageInfo.OnlyforiPad = (Convert.ToInt32(arrayValues.GetValue(0)) == 2 && arrayValues.Length == 1);
				}

				// Two entries always map to IphoneAndIpad, whatever their values. A single 2 maps
				// to OnlyForIpad, and any other case, including an empty array, maps to
				// OnlyForIphone.
				if(data.ContainsKey("UIDeviceFamily"))
				{
					System.Array arrayValues = data["UIDeviceFamily"] as System.Array;			

					if(arrayValues == null)
						arrayValues = new object[] { data["UIDeviceFamily"] };
					if(arrayValues.Length == 2) 
					{
						packageInfo.UIDeviceFamily = UIDeviceFamily.IphoneAndIpad;
					}
					else if(arrayValues.Length == 1 && Convert.ToInt32(arrayValues.GetValue(0)) == 2)
					{
						packageInfo.UIDeviceFamily = UIDeviceFamily.OnlyForIpad;
					}
					else
					{
						packageInfo.UIDeviceFamily = UIDeviceFamily.OnlyForIphone;
					}
				}
			}
		}  
		
		
		/// <summary>
		/// Removes old .dt markers and creates an empty file named after the size, such as
		/// "1048576.dt". Every error is swallowed, so a failed write only means the archive is
		/// extracted again on the next call.
		/// </summary>
		private static void WritePackageInfoSize(string outPackageInfoPath, long fileSize)
		{
			try
			{
				if (!Directory.Exists(outPackageInfoPath))
				{
					Directory.CreateDirectory(outPackageInfoPath);
				}
				string[] files = Directory.GetFiles(outPackageInfoPath, "*.dt");
				foreach (string filePath in files)
				{
					try
					{
						File.Delete(filePath);
					}
					catch { }
				}
				using (FileStream fs = new FileStream(
							string.Format("{0}{1}.dt", outPackageInfoPath, fileSize),
							FileMode.Create))
				{ }
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Returns true when the folder is missing, when it has no marker (size stays 0) or when
		/// the first marker's size differs from fileSize. A marker name that is not a number throws
		/// into the catch, which returns false.
		/// </summary>
		private static bool CheckCacheInfoOverdue(string outPackageInfoPath, long fileSize)
		{
			bool isOverdue = false;
			long cacheFileSize = 0;
			try
			{
				if (Directory.Exists(outPackageInfoPath))
				{
					string[] files = Directory.GetFiles(outPackageInfoPath, "*.dt");
					for (int i = 0; i < files.Length; i++)
					{
						string cacheSizeFile = files[i];
						cacheFileSize = Convert.ToInt64(Path.GetFileNameWithoutExtension(cacheSizeFile));
						break;
					}
					if (cacheFileSize == 0 || cacheFileSize != fileSize)
					{
						isOverdue = true;
					}
				}
				else
				{
					isOverdue = true;
				}
			}
			catch (Exception)
			{
			}
			return isOverdue;
		}
	}
}
