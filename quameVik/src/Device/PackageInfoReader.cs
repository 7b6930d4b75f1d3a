/*
 * Reads metadata for a package file on the PC without installing it, and caches the extracted
 * files per package. GetPackageInfo sorts packages by extension. It then extracts a few entries
 * into a folder under Folder.CachePackagesFolder named after the file, and reads up to two
 * property lists with ReadPackageInfo into one FileSharingPackageInfo. Extraction runs again only
 * when asked to or when IsCacheOutdated finds that the size in the marker file no longer matches
 * the package; WriteCacheSizeMarker records that size after each successful extraction. Purchase
 * dates are shifted by the shared TimeZoneHours offset.
 */
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace quameVik.Device
{
    /// <summary>
    /// Static helpers only; the sole shared state is the time-zone offset, which is set once and
    /// only read afterwards.
    /// </summary>
    public class PackageInfoReader
    {
        /// <summary>
        /// Local UTC offset in hours. It is added only to purchase dates that the property-list
        /// parser returns as DateTime values, not to dates given as strings.
        /// </summary>
        private static double TimeZoneHours;

        static PackageInfoReader()
        {
            // The offset is read once, when the type is first used, so a daylight-saving change
            // while the program runs is not picked up. Minutes are kept as part of an hour, so an
            // offset of +5:30 is stored as 5.5.
            PackageInfoReader.TimeZoneHours = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
        }

        /// <summary>
        /// 取得PackageInfo缓存文件夹。
        /// </summary>
        public static string GetPackageInfoCacheFolder(string fileOnPC, string strFamily)
        {
            // The folder is named after the package's file name with its extension but without its
            // directory, so packages with the same name in different directories share one cache
            // folder.
            string text = Folder.CachePackagesFolder + Path.GetFileName(fileOnPC) + "\\";
            if (!Directory.Exists(text))
            {
                try
                {
                    Directory.CreateDirectory(text);
                }
                catch (Exception ex)
                {
                    // A failed creation is recorded and then cleared from the Visual Basic error
                    // state, so it is ignored and the path is still returned.
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
            if (!string.IsNullOrEmpty(strFamily))
            {
                text = text + strFamily + "\\";
                if (!Directory.Exists(text))
                {
                    try
                    {
                        Directory.CreateDirectory(text);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// The shorter overloads fill in defaults and call the next one: readNew false, then
        /// isCheckCrack false, then an empty family.
        /// </summary>
        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC)
        {
            return PackageInfoReader.GetPackageInfo(fileOnPC, false);
        }

        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC, bool readNew)
        {
            return PackageInfoReader.GetPackageInfo(fileOnPC, readNew, false);
        }

        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC, bool readNew, bool isCheckCrack)
        {
            return PackageInfoReader.GetPackageInfo(fileOnPC, readNew, isCheckCrack, string.Empty);
        }

        /// <summary>
        /// strFamily is passed along but not used in this body; the cache folder here is always the
        /// one without a family subfolder.
        /// </summary>
        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC, bool readNew, bool isCheckCrack, string strFamily)
        {
            FileSharingPackageInfo fileSharingPackageInfo = new FileSharingPackageInfo();
            // A missing file yields a new, empty info object rather than null, so callers need no
            // null check.
            if (!File.Exists(fileOnPC))
            {
                return fileSharingPackageInfo;
            }

            FileInfo fileInfo = new FileInfo(fileOnPC);
            fileSharingPackageInfo.PackagePath = fileOnPC;
            fileSharingPackageInfo.FileSize = fileInfo.Length;
            fileSharingPackageInfo.LastModifyDate = fileInfo.LastWriteTime;
            // Every package is marked as a user application before any metadata is read.
            fileSharingPackageInfo.ApplicationType = ApplicationType.User;

            string text = Path.GetExtension(fileOnPC).ToLower();
            // The same path GetPackageInfoCacheFolder builds when no family is given; it is built
            // here without creating the folder.
            string text2 = Folder.CachePackagesFolder + Path.GetFileName(fileOnPC) + "\\";
            // Becomes true only when this call has just extracted files, and it decides how the
            // crack check runs at the end.
            bool flag = false;
            string Left = text;

            // The lowercase extension chooses the package type; an extension that matches none of
            // the three comparisons leaves the type unset.
            if (Left == "")
            {
                fileSharingPackageInfo.PackageType = PackageType.iPA;
            }
            else if (Left == "")
            {
                fileSharingPackageInfo.PackageType = PackageType.PXL;
            }
            else if (Left == "")
            {
                fileSharingPackageInfo.PackageType = PackageType.Deb;
            }

            // Any other extension returns early with only path, size, date and application type
            // filled in, and no extraction happens.
            if (text != "" && text != "" && text != "")
            {
                return fileSharingPackageInfo;
            }

            // Extracts again when the caller asks for it, or when the cache folder or its size
            // marker is missing or records a different size.
            if (readNew || PackageInfoReader.IsCacheOutdated(text2, fileInfo.Length))
            {
                string[] files = new string[4]
                {
                    "",
                    "",
                    "",
                    ""
                };
                // A result of zero or less ends the call with the partly filled info. The marker
                // is not written, so the next call tries extracting again.
                if (Utility.unzip(fileOnPC, text2, files, true, false, true, (UnZipEventHandler)null) <= 0)
                {
                    return fileSharingPackageInfo;
                }
                flag = true;
                // The marker is written only after a successful extraction, so a later call with
                // the same file size reuses these files.
                PackageInfoReader.WriteCacheSizeMarker(text2, fileInfo.Length);
            }

            PackageInfo packageInfo;
            // Two property lists are read one after the other into the same object. Fields that
            // ReadPackageInfo fills only when empty keep the value from the first list, while
            // fields it always assigns take the value from the second.
            string plistPath = text2 + "";
            if (File.Exists(plistPath))
            {
                // The ref parameter is typed as the base class, so the object passes through a
                // local of that type. ReadPackageInfo never replaces the object itself, so the
                // cast back succeeds.
                packageInfo = fileSharingPackageInfo;
                PackageInfoReader.ReadPackageInfo(ref packageInfo, plistPath);
                fileSharingPackageInfo = (FileSharingPackageInfo)packageInfo;
            }

            plistPath = text2 + "";
            if (File.Exists(plistPath))
            {
                packageInfo = fileSharingPackageInfo;
                PackageInfoReader.ReadPackageInfo(ref packageInfo, plistPath);
                fileSharingPackageInfo = (FileSharingPackageInfo)packageInfo;
            }

            if (fileSharingPackageInfo.AppIconUrl.Length > 0)
            {
                // The icon value from the property list is treated as relative to the cache
                // folder.
                string text3 = text2 + fileSharingPackageInfo.AppIconUrl;
                // A name that resolves outside the cache folder, for example through
                // parent-directory segments, is dropped and the icon is left empty.
                if (!PackageInfoReader.IsPathInsideFolder(text3, text2))
                {
                    text3 = "";
                }
                else if (!File.Exists(text3) || readNew)
                {
                    // The archive entry name is a fixed prefix followed by the icon name with
                    // leading slashes removed.
                    string[] iconFiles = new string[1]
                    {
                        "" + fileSharingPackageInfo.AppIconUrl.TrimStart('/')
                    };
                    // The unzip result is ignored; only whether the file now exists decides
                    // whether the icon is kept.
                    Utility.unzip(fileOnPC, text2, iconFiles, true, false, true, (UnZipEventHandler)null);
                    if (!File.Exists(text3))
                    {
                        text3 = "";
                    }
                }
                // After this, AppIconUrl holds either a full local path inside the cache folder or
                // an empty string.
                fileSharingPackageInfo.AppIconUrl = text3;
            }

            // After a fresh extraction the crack check always runs. With a reused cache it runs
            // only if the state is still unknown and the caller asked for it. The second argument
            // is false in the first case and true in the second.
            if (flag)
            {
                fileSharingPackageInfo.CrackedInfo = Utility.CheckIPAFileIsCracked(fileSharingPackageInfo, !flag);
            }
            else if (fileSharingPackageInfo.CrackedInfo == CrakedInfo.Unknow && isCheckCrack)
            {
                fileSharingPackageInfo.CrackedInfo = Utility.CheckIPAFileIsCracked(fileSharingPackageInfo, !flag);
            }
            return fileSharingPackageInfo;
        }

        /// <summary>
        /// Merges one property list into an existing info object. Some fields are filled only when
        /// empty and others are always overwritten, so the order of calls decides which file wins.
        /// A missing file, a null object or a list that fails to parse changes nothing.
        /// </summary>
        public static void ReadPackageInfo(ref PackageInfo packageInfo, string file)
        {
            if (!File.Exists(file))
            {
                return;
            }
            if (packageInfo == null)
            {
                return;
            }

            Dictionary<object, object> dictionary2 = (Dictionary<object, object>)CoreFoundation.ManagedPropertyListFromXMLData(file);
            if (dictionary2 == null)
            {
                return;
            }

            // AppleId is tried from three places in turn: the top level, then the nested
            // dictionary, then a path two levels deep. Each try runs only while the value is still
            // empty.
            if (packageInfo.AppleId == null || packageInfo.AppleId.Length == 0)
            {
                if (dictionary2.ContainsKey(""))
                {
                    packageInfo.AppleId = Conversions.ToString(dictionary2[""]);
                }
            }

            // A DateTime value is moved by the local offset; with an offset of 5.5 hours, 08:00
            // becomes 13:30. Other values are converted as they are.
            if (dictionary2.ContainsKey("purchaseDate"))
            {
                try
                {
                    object objectValue = RuntimeHelpers.GetObjectValue(dictionary2["purchaseDate"]);
                    if (objectValue is DateTime)
                    {
                        packageInfo.PurchaseDate = Conversions.ToDate(dictionary2["purchaseDate"]).AddHours((double)PackageInfoReader.TimeZoneHours);
                    }
                    else
                    {
                        packageInfo.PurchaseDate = Conversions.ToDate(dictionary2["purchaseDate"]);
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // 2001-1-1 marks a date that could not be read; the nested dictionary below
                    // checks for exactly this value.
                    packageInfo.PurchaseDate = Conversions.ToDate("2001-1-1");
                    ProjectData.ClearProjectError();
                }
            }

            Dictionary<object, object> dictionary3 = null;
            if (dictionary2.ContainsKey(""))
            {
                dictionary3 = (Dictionary<object, object>)dictionary2[""];
            }
            if (dictionary3 != null)
            {
                if ((packageInfo.AppleId == null || packageInfo.AppleId.Length == 0)
                    && dictionary3.ContainsKey("")
                    && ((Dictionary<object, object>)dictionary3[""]).ContainsKey(""))
                {
                    packageInfo.AppleId = Conversions.ToString(((Dictionary<object, object>)((Dictionary<object, object>)dictionary2[""])[""])[""]);
                }

                // The nested purchaseDate is used only when the current date equals the 2001-1-1
                // marker, for example after the conversion above failed.
                if (DateTime.Equals(packageInfo.PurchaseDate, Conversions.ToDate("2001-1-1")) && dictionary3.ContainsKey("purchaseDate"))
                {
                    try
                    {
                        object objectValue2 = RuntimeHelpers.GetObjectValue(dictionary3["purchaseDate"]);
                        if (objectValue2 is DateTime)
                        {
                            packageInfo.PurchaseDate = Conversions.ToDate(dictionary3["purchaseDate"]).AddHours((double)PackageInfoReader.TimeZoneHours);
                        }
                        else
                        {
                            packageInfo.PurchaseDate = Conversions.ToDate(dictionary3["purchaseDate"]);
                        }
                    }
                    catch (Exception ex2)
                    {
                        ProjectData.SetProjectError(ex2);
                        packageInfo.PurchaseDate = Conversions.ToDate("2001-1-1");
                        ProjectData.ClearProjectError();
                    }
                }
            }

            if (packageInfo.AppleId == null || packageInfo.AppleId.Length == 0)
            {
                if (dictionary2.ContainsKey("")
                    && ((Dictionary<object, object>)dictionary2[""]).ContainsKey("")
                    && ((Dictionary<object, object>)((Dictionary<object, object>)dictionary2[""])[""]).ContainsKey(""))
                {
                    packageInfo.AppleId = Conversions.ToString(((Dictionary<object, object>)((Dictionary<object, object>)dictionary2[""])[""])[""]);
                }
            }

            // CFBundleDisplayName always replaces the name. The other keys are tried in order only
            // while the name is still empty.
            if (dictionary2.ContainsKey("CFBundleDisplayName"))
            {
                packageInfo.Name = Conversions.ToString(dictionary2["CFBundleDisplayName"]);
            }
            if (packageInfo.Name == null || packageInfo.Name.Length == 0)
            {
                if (dictionary2.ContainsKey("bundleDisplayName"))
                {
                    packageInfo.Name = Conversions.ToString(dictionary2["bundleDisplayName"]);
                }
            }
            if (packageInfo.Name == null || packageInfo.Name.Length == 0)
            {
                if (dictionary2.ContainsKey("itemName"))
                {
                    packageInfo.Name = Conversions.ToString(dictionary2["itemName"]);
                }
            }
            if (packageInfo.Name == null || packageInfo.Name.Length == 0)
            {
                if (dictionary2.ContainsKey("CFBundleName"))
                {
                    packageInfo.Name = Conversions.ToString(dictionary2["CFBundleName"]);
                }
            }
            if (packageInfo.Name == null || packageInfo.Name.Length == 0)
            {
                if (dictionary2.ContainsKey(""))
                {
                    packageInfo.Name = Conversions.ToString(dictionary2[""]);
                }
            }

            // CFBundleShortVersionString is accepted only when it is a string. Otherwise the next
            // keys are tried, and their values are converted whatever their type.
            if (packageInfo.Version == null || packageInfo.Version.Length == 0)
            {
                if (dictionary2.ContainsKey("CFBundleShortVersionString"))
                {
                    object objectValue3 = RuntimeHelpers.GetObjectValue(dictionary2["CFBundleShortVersionString"]);
                    if (objectValue3 is string)
                    {
                        packageInfo.Version = Conversions.ToString(objectValue3);
                    }
                }
            }
            if (packageInfo.Version == null || packageInfo.Version.Length == 0)
            {
                if (dictionary2.ContainsKey("softwareVersion"))
                {
                    packageInfo.Version = Conversions.ToString(dictionary2["softwareVersion"]);
                }
            }
            if (packageInfo.Version == null || packageInfo.Version.Length == 0)
            {
                if (dictionary2.ContainsKey("bundleShortVersionString"))
                {
                    packageInfo.Version = Conversions.ToString(dictionary2["bundleShortVersionString"]);
                }
            }

            // The identifier, artist, genre, item id, price and minimum OS fields are overwritten
            // whenever the key is present, so the last list read wins.
            if (dictionary2.ContainsKey("CFBundleIdentifier"))
            {
                packageInfo.Identifier = Conversions.ToString(dictionary2["CFBundleIdentifier"]);
            }
            if (dictionary2.ContainsKey("artistName"))
            {
                packageInfo.ArtistName = Conversions.ToString(dictionary2["artistName"]);
            }
            if (dictionary2.ContainsKey("artistId"))
            {
                packageInfo.ArtistId = Conversions.ToString(dictionary2["artistId"]);
            }
            if (dictionary2.ContainsKey(""))
            {
                packageInfo.Genre = Conversions.ToString(dictionary2[""]);
            }
            if (dictionary2.ContainsKey("genreId"))
            {
                packageInfo.GenreId = Conversions.ToString(dictionary2["genreId"]);
            }
            // itemId is preferred; playlistId is used only when itemId is absent.
            if (dictionary2.ContainsKey("itemId"))
            {
                packageInfo.ItemId = Conversions.ToString(dictionary2["itemId"]);
            }
            else if (dictionary2.ContainsKey("playlistId"))
            {
                packageInfo.ItemId = Conversions.ToString(dictionary2["playlistId"]);
            }
            if (dictionary2.ContainsKey("price-display"))
            {
                packageInfo.Price = Conversions.ToString(dictionary2["price-display"]);
            }
            if (dictionary2.ContainsKey("MinimumOSVersion"))
            {
                packageInfo.MinimumOSVersion = Conversions.ToString(dictionary2["MinimumOSVersion"]);
            }

            // The icon name comes from the first of two keys that is present. Each may hold a
            // single string or an array of names.
            string iconFile = "";
            if (dictionary2.ContainsKey(""))
            {
                if (dictionary2[""] is string)
                {
                    iconFile = Conversions.ToString(dictionary2[""]);
                }
                else
                {
                    // The loop skips names that contain one marker and takes the first remaining
                    // name that lacks a second marker. If none qualifies, the first element is
                    // used.
                    object[] iconList = (object[])dictionary2[""];
                    if (iconList.Length > 0)
                    {
                        for (int i = 0; i < iconList.Length; i++)
                        {
                            string iconName = Conversions.ToString(iconList[i]);
                            if (iconName.Contains(""))
                            {
                                continue;
                            }
                            if (!iconName.Contains(""))
                            {
                                iconFile = iconName;
                                break;
                            }
                        }
                        if (iconFile.Length == 0)
                        {
                            iconFile = Conversions.ToString(iconList[0]);
                        }
                    }
                }
            }
            else if (dictionary2.ContainsKey(""))
            {
                if (dictionary2[""] is string)
                {
                    iconFile = Conversions.ToString(dictionary2[""]);
                }
                else
                {
                    // Here the first name that contains neither marker wins, with the same
                    // fallback to the first element.
                    object[] iconFiles = (object[])dictionary2[""];
                    if (iconFiles.Length > 0)
                    {
                        for (int j = 0; j < iconFiles.Length; j++)
                        {
                            string iconName2 = Conversions.ToString(iconFiles[j]);
                            if (iconName2.Contains("") || iconName2.Contains(""))
                            {
                                continue;
                            }
                            iconFile = iconName2;
                            break;
                        }
                        if (iconFile.Length == 0)
                        {
                            iconFile = Conversions.ToString(iconFiles[0]);
                        }
                    }
                }
            }

            // An empty result becomes a fixed default. A name without any of the six accepted
            // endings (compared in lowercase) gets a suffix appended.
            if (iconFile.Length <= 0)
            {
                iconFile = "";
            }
            else if (!iconFile.ToLower().EndsWith("") && !iconFile.ToLower().EndsWith("")
                && !iconFile.ToLower().EndsWith("")
                && !(iconFile.ToLower().EndsWith("") || iconFile.ToLower().EndsWith("") || iconFile.ToLower().EndsWith("")))
            {
                iconFile += "";
            }

            // Only an empty AppIconUrl is set, so the icon found in the first list read is kept.
            if (packageInfo.AppIconUrl.Length == 0)
            {
                packageInfo.AppIconUrl = iconFile;
            }

            if (dictionary2.ContainsKey("UIDeviceFamily"))
            {
                // A single value is wrapped so it can be counted like an array. Two entries mean
                // both device types; exactly one entry equal to 2 means iPad; anything else, such
                // as a single 1 or three entries, means iPhone.
                Array array = dictionary2["UIDeviceFamily"] as Array ?? new object[] { dictionary2["UIDeviceFamily"] };
                if (array.Length == 2)
                {
                    packageInfo.UIDeviceFamily = UIDeviceFamily.iPhoneAndiPad;
                }
                else if (array.Length == 1 && Conversions.ToInteger(array.GetValue(0)) == 2)
                {
                    packageInfo.UIDeviceFamily = UIDeviceFamily.iPad;
                }
                else
                {
                    packageInfo.UIDeviceFamily = UIDeviceFamily.iPhone;
                }
            }

            if (dictionary2.ContainsKey(""))
            {
                object objectValue4 = RuntimeHelpers.GetObjectValue(dictionary2[""]);
                // A boolean is taken as it is. A string counts as true if it matches either of two
                // literals, ignoring case. Any other type leaves the field unchanged.
                if (objectValue4 is bool)
                {
                    packageInfo.UIFileSharingEnabled = Conversions.ToBoolean(objectValue4);
                }
                else if (objectValue4 is string)
                {
                    packageInfo.UIFileSharingEnabled = string.Compare(Conversions.ToString(objectValue4), "", true) == 0
                        || string.Compare(Conversions.ToString(objectValue4), "", true) == 0;
                }
            }

            if (dictionary2.ContainsKey("CFBundleExecutable"))
            {
                packageInfo.ExecutableName = Conversions.ToString(dictionary2["CFBundleExecutable"]);
            }

            if (dictionary2.ContainsKey(""))
            {
                try
                {
                    bool flag = false;
                    // Only the first URL type entry that contains the scheme key is read; the
                    // break below leaves the loop after it.
                    Array urlTypes = (Array)dictionary2[""];
                    foreach (object urlType in urlTypes)
                    {
                        Dictionary<object, object> dictionary4 = (Dictionary<object, object>)urlType;
                        if (!dictionary4.ContainsKey(""))
                        {
                            continue;
                        }
                        if (dictionary4[""] is Array)
                        {
                            Array schemes = (Array)dictionary4[""];
                            foreach (object scheme in schemes)
                            {
                                string schemeName = Conversions.ToString(scheme);
                                // Schemes from an array are appended only when UrlSchemes was
                                // empty as the first scheme was reached, so a value from an
                                // earlier list blocks them. A single string scheme is appended in
                                // any case.
                                if (packageInfo.UrlSchemes.Length == 0)
                                {
                                    flag = true;
                                }
                                if (flag)
                                {
                                    packageInfo.UrlSchemes = packageInfo.UrlSchemes + string.Format("", schemeName);
                                }
                            }
                        }
                        else if (dictionary4[""] is string)
                        {
                            packageInfo.UrlSchemes = packageInfo.UrlSchemes + string.Format("", RuntimeHelpers.GetObjectValue(dictionary4[""]));
                        }
                        // Trailing commas left by the format are removed.
                        packageInfo.UrlSchemes = packageInfo.UrlSchemes.TrimEnd(',');
                        break;
                    }
                }
                catch (Exception ex3)
                {
                    // A cast failure inside the URL types leaves whatever schemes were appended
                    // before it.
                    ProjectData.SetProjectError(ex3);
                    ProjectData.ClearProjectError();
                }
            }

            if (dictionary2.ContainsKey(""))
            {
                packageInfo.StoreId = Conversions.ToString(dictionary2[""]);
            }
            if (dictionary2.ContainsKey(""))
            {
                packageInfo.VersionId = Conversions.ToInteger(Conversions.ToString(dictionary2[""]));
            }
        }

        /// <summary>
        /// Guards the icon path used in GetPackageInfo. Any exception, such as from an invalid
        /// path, returns false, which the caller treats as a rejection.
        /// </summary>
        private static bool IsPathInsideFolder(string path, string folder)
        {
            try
            {
                string fullFolder = Path.GetFullPath(folder);
                // The trailing separator is added so that C:\cache\app does not match
                // C:\cache\app2\x.png.
                if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    fullFolder += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                // The comparison ignores case.
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Clears old marker files and creates a new empty file whose name encodes the package
        /// size. IsCacheOutdated reads the size back from that name.
        /// </summary>
        private static void WriteCacheSizeMarker(string folder, long fileSize)
        {
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                string[] files = Directory.GetFiles(folder, "", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        // Each deletion that fails is ignored on its own, so the remaining files
                        // are still tried.
                        File.Delete(files[i]);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
                // The file stays empty; only its name carries data.
                using (FileStream fileStream = new FileStream(string.Format("", folder, fileSize), FileMode.Create))
                {
                }
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns true when the cache must be rebuilt: the folder is missing, there is no marker,
        /// or the recorded size differs.
        /// </summary>
        private static bool IsCacheOutdated(string folder, long fileSize)
        {
            bool result = false;
            long cachedSize = -1L;
            try
            {
                if (!Directory.Exists(folder))
                {
                    result = true;
                }
                else
                {
                    string[] files = Directory.GetFiles(folder, "", SearchOption.TopDirectoryOnly);
                    if (files.Length > 0)
                    {
                        // Only the first matching file is read. Val parses the leading digits of
                        // the name without extension, so a marker named 1048576 matches a
                        // 1048576-byte package and differs from a 1048577-byte one.
                        cachedSize = checked((long)Math.Round(Conversion.Val(Path.GetFileNameWithoutExtension(files[0]))));
                    }
                    // No marker leaves cachedSize at -1, which always counts as outdated.
                    if (cachedSize == -1L || cachedSize != fileSize)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here, including overflow from the checked cast, leaves the result
                // at false, so the existing cache is reused.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            return result;
        }
    }
}
