/*
 * Reads app metadata for a package file on disk. GetPackageInfo extracts the plists and the other
 * listed entries into a per-file cache folder. ReadPackageInfo then fills one PackageInfo from
 * iTunesMetadata.plist and info.plist in turn, and the result is copied into a
 * FileSharingPackageInfo with file size, date, icon path and the CheckIPAFileIsCracked result. An
 * empty marker file named after the package's byte size records the extraction.
 * CheckCacheInfoOverdue compares that marker to skip extraction while the size is unchanged, and
 * WritePackageInfoSize rewrites it after each extraction.
 */
using System;
using System.Collections.Generic;
using Mono.Unix.Native;
using System.IO;

using quameVik.CoreFoundation;

namespace quameVik.Device
{
    public class PackageInfoReader
    {
        /// <summary>
        /// Local offset from UTC in whole hours, captured once at type initialization from the
        /// current time zone; every PurchaseDate read later is shifted by it.
        /// </summary>
        static int _UTC2LocalTime = 0;
        static PackageInfoReader()
        {
            // Only the Hours component of the offset is kept, so a +05:30 zone yields 5 and the
            // half hour is dropped.
            _UTC2LocalTime = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours;
            _UTC2LocalTime = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours;
        }

        /// <summary>
        /// Decides whether the cached extraction must be redone. It returns true when the cache
        /// folder is missing, holds no *.dt marker, or the first marker's numeric name differs from
        /// fileSize; a marker 1048576.dt with fileSize 1048576 returns false. Any exception, such
        /// as a marker name that is not a number, is caught and leaves the result false.
        /// </summary>
        static bool CheckCacheInfoOverdue(string outPackageInfoPath, long fileSize)
        {
            bool retOverdue = false;

            long cachePackageFileSize = 0;

            try
            {
                if (Directory.Exists(outPackageInfoPath))
                {
                    string[] fArray = Directory.GetFiles(outPackageInfoPath, "*.dt");

                    // Only the first marker found is parsed; WritePackageInfoSize normally leaves
                    // a single one in the folder.
                    foreach (string fName in fArray)
                    {
                        cachePackageFileSize = Convert.ToInt64(Path.GetFileNameWithoutExtension(fName));
                        break;
                    }

                    if (cachePackageFileSize == 0 || cachePackageFileSize != fileSize)
                    {
                        retOverdue = true;
                    }
                }
                else
                    retOverdue = true;
            }
            catch (Exception ex)
            {
            }

            return retOverdue;

        }


        /// <summary>
        /// Creates the cache folder if needed and deletes every existing *.dt marker, ignoring any
        /// that fail to delete. It then creates an empty marker named after the size, e.g.
        /// Game.ipa/1048576.dt inside the cache. The path is plain concatenation, so
        /// outPackageInfoPath must end with a separator. All errors are swallowed.
        /// </summary>
        static void WritePackageInfoSize(string outPackageInfoPath, long fileSize)
        {

            try
            {
                if (!Directory.Exists(outPackageInfoPath))
                {
                    Directory.CreateDirectory(outPackageInfoPath);
                }

                string[] fArray = Directory.GetFiles(outPackageInfoPath, "*.dt");

                foreach (string fName in fArray)
                {
                    try
                    {
                        System.IO.File.Delete(fName);
                    }
                    catch
                    {
                    }
                }
                using (FileStream fs = new FileStream(string.Format("{0}{1}.dt", outPackageInfoPath, fileSize), FileMode.Create))
                {
                }
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Fills pack from one plist and returns silently if the file is missing, pack is null or
        /// the plist does not parse to a dictionary. Later keys overwrite earlier ones. AppleId,
        /// the fallback names, Version and AppIconUrl are written only while empty, so over two
        /// calls the first file decides those and the second overrides the rest.
        /// </summary>
        public static void ReadPackageInfo(ref PackageInfo pack, string fName)
        {
            if (!File.Exists(fName))
                return;

            if (pack == null)
                return;
            Dictionary<object, object> mDict = CoreFoundation.ManagedPropertyListFromXMLData(fName) as Dictionary<object, object>;
            if (mDict != null)
            {
                if (string.IsNullOrEmpty(pack.AppleId) && mDict.ContainsKey("appleId"))
                {
                    pack.AppleId = Convert.ToString(mDict["appleId"]);

                }
                // Falls back to the AppleID nested under downloadInfo and accountInfo; the casts
                // assume both levels are dictionaries and throw otherwise.
                if (string.IsNullOrEmpty(pack.AppleId) && mDict.ContainsKey("com.apple.iTunesStore.downloadInfo"))
                {
                    if (((Dictionary<object, object>)mDict["com.apple.iTunesStore.downloadInfo"]).ContainsKey("accountInfo") && ((Dictionary<object, object>)((Dictionary<object, object>)mDict["com.apple.iTunesStore.downloadInfo"])["accountInfo"]).ContainsKey("AppleID"))
                    {
                        pack.AppleId = Convert.ToString(((Dictionary<object, object>)((Dictionary<object, object>)mDict["com.apple.iTunesStore.downloadInfo"])["accountInfo"])["AppleID"]);
                    }
                }
                if (mDict.ContainsKey("itemName"))
                {
                    pack.Name = Convert.ToString(mDict["itemName"]);

                }
                // CFBundleDisplayName is applied after itemName, so it wins when both are present,
                // regardless of any name already set.
                if (mDict.ContainsKey("CFBundleDisplayName"))
                {
                    pack.Name = Convert.ToString(mDict["CFBundleDisplayName"]);

                }
                // The fallback names apply only while no name is set, and the last key present
                // wins: RDPxlPackageName beats CFBundleName, which beats UIRoleDisplayName.
                if (string.IsNullOrEmpty(pack.Name))
                {
                    if (mDict.ContainsKey("UIRoleDisplayName"))
                    {
                        pack.Name = Convert.ToString(mDict["UIRoleDisplayName"]);
                    }
                    if (mDict.ContainsKey("CFBundleName"))
                    {
                        pack.Name = Convert.ToString(mDict["CFBundleName"]);
                    }
                    if (mDict.ContainsKey("RDPxlPackageName"))
                    {
                        pack.Name = Convert.ToString(mDict["RDPxlPackageName"]);
                    }
                }

                if (string.IsNullOrEmpty(pack.Version))
                {
                    // The short version string is taken only when it is a string. CFBundleVersion
                    // and then RDPxlPackageVersion overwrite it when present, so the last of the
                    // three present keys wins.
                    if (mDict.ContainsKey("CFBundleShortVersionString"))
                    {
                        object cfVer = mDict["CFBundleShortVersionString"];
                        if (cfVer != null && cfVer.GetType() == typeof(string))
                        {
                            pack.Version = cfVer.ToString();
                        }
                    }


                    if (mDict.ContainsKey("CFBundleVersion"))
                    {
                        pack.Version = Convert.ToString(mDict["CFBundleVersion"]);
                    }

                    if (mDict.ContainsKey("RDPxlPackageVersion"))
                    {
                        pack.Version = Convert.ToString(mDict["RDPxlPackageVersion"]);
                    }
                }


                if (mDict.ContainsKey("CFBundleIdentifier"))
                {
                    pack.Identifier = Convert.ToString(mDict["CFBundleIdentifier"]);
                }

                if (mDict.ContainsKey("artistName"))
                {
                    pack.ArtistName = Convert.ToString(mDict["artistName"]);
                }

                if (mDict.ContainsKey("artistId"))
                {
                    pack.ArtistId = Convert.ToString(mDict["artistId"]);
                }

                if (mDict.ContainsKey("genre"))
                {
                    pack.Genre = Convert.ToString(mDict["genre"]);
                }
                if (mDict.ContainsKey("genreId"))
                {
                    pack.GenreId = Convert.ToString(mDict["genreId"]);
                }
                if (mDict.ContainsKey("itemId"))
                {
                    pack.ItemId = Convert.ToString(mDict["itemId"]);
                }
                if (mDict.ContainsKey("priceDisplay"))
                {
                    pack.Price = Convert.ToString(mDict["priceDisplay"]);
                }
                if (mDict.ContainsKey("purchaseDate"))
                {
                    try
                    {
                        // Shifts the parsed date by the whole-hour UTC offset; a value that cannot
                        // be converted gets the fixed date in the catch block instead.
                        pack.PurchaseDate = Convert.ToDateTime(mDict["purchaseDate"]).AddHours(_UTC2LocalTime);
                    }
                    catch
                    {
                        pack.PurchaseDate = Convert.ToDateTime("2000-01-01 00:00:00");

                    }

                }
                if (mDict.ContainsKey("MinimumOSVersion"))
                {
                    pack.MinimumOSVersion = Convert.ToString(mDict["MinimumOSVersion"]);
                }
                // CFBundleIconFile is checked first and CFBundleIconFiles only when it is absent;
                // either may hold a single string or an array.
                string strBundleIconFile = string.Empty;
                if (mDict.ContainsKey("CFBundleIconFile"))
                {
                    if (mDict["CFBundleIconFile"].GetType() == typeof(string))
                    {
                        strBundleIconFile = Convert.ToString(mDict["CFBundleIconFile"]);
                    }
                    else
                    {
                        // From an array, the first name containing neither Icon-Small nor
                        // iTunesArtwork is chosen, else the first entry; Icon-Small.png, Icon.png
                        // gives Icon.png. The foreach casts every entry to string, so a non-string
                        // entry throws.
                        object[] mArray = (object[])mDict["CFBundleIconFile"];
                        if (mArray.Length > 0)
                        {
                            foreach (string str in mArray)
                            {
                                if (!str.Contains("Icon-Small") && !str.Contains("iTunesArtwork"))
                                {
                                    strBundleIconFile = str;
                                    break;
                                }
                            }
                            if (strBundleIconFile.Length == 0)
                            {
                                strBundleIconFile = Convert.ToString(mArray[0]);
                            }
                        }
                    }
                }
                else
                {
                    if (mDict.ContainsKey("CFBundleIconFiles"))
                    {

                        if (mDict["CFBundleIconFiles"].GetType() == typeof(string))
                        {
                            strBundleIconFile = Convert.ToString(mDict["CFBundleIconFiles"]);
                        }
                        else
                        {
                            object[] mArray = (object[])mDict["CFBundleIconFiles"];
                            if (mArray.Length > 0)
                            {
                                foreach (string str in mArray)
                                {
                                    if (!str.Contains("Icon-Small") && !str.Contains("iTunesArtwork"))
                                    {
                                        strBundleIconFile = str;
                                        break;
                                    }
                                }

                                if (strBundleIconFile.Length == 0)
                                {
                                    strBundleIconFile = Convert.ToString(mArray[0]);
                                }
                            }
                        }
                    }
                }
                // A name without a png, jpg, jpeg, gif, tif or tiff extension gets .png appended,
                // so Icon becomes Icon.png. If no icon key yields a name, icon.png is used.
                if (strBundleIconFile.Length > 0)
                {
                    if (!strBundleIconFile.EndsWith(".png", StringComparison.CurrentCultureIgnoreCase) &&
                        !strBundleIconFile.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase) &&
                        !strBundleIconFile.EndsWith(".jpeg", StringComparison.CurrentCultureIgnoreCase) &&
                        !strBundleIconFile.EndsWith(".gif", StringComparison.CurrentCultureIgnoreCase) &&
                        !strBundleIconFile.EndsWith(".tif", StringComparison.CurrentCultureIgnoreCase) &&
                        !strBundleIconFile.EndsWith(".tiff", StringComparison.CurrentCultureIgnoreCase)
                        )
                    {
                        strBundleIconFile = strBundleIconFile + ".png";
                    }
                }
                else
                {
                    strBundleIconFile = "icon.png";
                }

                // AppIconUrl is filled only while empty, so the first read that reaches this point
                // fixes it; GetPackageInfo later turns it into a cache path. AppIconUrl must be
                // non-null here.
                if (pack.AppIconUrl.Length == 0)
                    pack.AppIconUrl = strBundleIconFile;

                if (mDict.ContainsKey("UIDeviceFamily"))
                {
                    // A scalar UIDeviceFamily is wrapped into a one-element array so scalars and
                    // arrays are handled alike; OnlyforiPad is true only for exactly one entry
                    // equal to 2.
                    System.Array mArray = (mDict["UIDeviceFamily"] as System.Array) ?? new object[] { mDict["UIDeviceFamily"] };
                    if (mArray.Length > 0)
                    {
                        pack.OnlyforiPad = (Convert.ToInt32(mArray.GetValue(0)) == 2 && mArray.Length == 1);
                    }
                }


                // Two entries map to Both whatever their values, a single 2 maps to iPad, and
                // anything else, such as a single 1, maps to iPhone.
                if (mDict.ContainsKey("UIDeviceFamily"))
                {
                    System.Array mArray = (mDict["UIDeviceFamily"] as System.Array) ?? new object[] { mDict["UIDeviceFamily"] };
                    if (mArray.Length == 2)
                    {
                        pack.UIDeviceFamily = quameVik.CoreFoundation.UIDeviceFamily.Both;
                    }
                    else if (mArray.Length == 1 && Convert.ToInt32(mArray.GetValue(0)) == 2)
                    {
                        pack.UIDeviceFamily = quameVik.CoreFoundation.UIDeviceFamily.iPad;
                    }
                    else
                    {
                        pack.UIDeviceFamily = quameVik.CoreFoundation.UIDeviceFamily.iPhone;
                    }
                }
                if (mDict.ContainsKey("UIFileSharingEnabled"))
                {
                    object mbln = mDict["UIFileSharingEnabled"];
                    // A boolean is taken as is, a string counts as true only for YES or true in
                    // any case, and any other type leaves the flag unchanged.
                    if (mbln.GetType() == typeof(System.Boolean))
                    {
                        pack.UIFileSharingEnabled = Convert.ToBoolean(mbln);
                    }
                    else if (mbln.GetType() == typeof(System.String))
                    {
                        pack.UIFileSharingEnabled = string.Compare(Convert.ToString(mbln), "YES", true) == 0 || string.Compare(Convert.ToString(mbln), "true", true) == 0;
                    }
                }

                if (mDict.ContainsKey("CFBundleExecutable"))
                {
                    pack.ExecutableName = Convert.ToString(mDict["CFBundleExecutable"]);
                }


                // Only the first URL type with a CFBundleURLSchemes key is used, then the loop
                // breaks. An array is appended only if UrlSchemes was empty at its first scheme; a
                // single string is always appended. a, b on an empty value gives a,b after
                // trimming the trailing comma. Any exception, such as a non-dictionary entry, is
                // caught and stops processing.
                if (mDict.ContainsKey("CFBundleURLTypes"))
                {
                    try
                    {
                        bool blnOnlyGetCFBundleURLSchemesFirst = false;
                        System.Array mArryOfBundleURLTypes = mDict["CFBundleURLTypes"] as System.Array;
                        foreach (Dictionary<object, object> dictOfCFBundleURLSchemes in mArryOfBundleURLTypes)
                        {
                            if (dictOfCFBundleURLSchemes.ContainsKey("CFBundleURLSchemes"))
                            {
                                Type dictType = dictOfCFBundleURLSchemes["CFBundleURLSchemes"].GetType();
                                if (dictType.IsArray)
                                {
                                    System.Array mArryOfCFBundleURLSchemes = (dictOfCFBundleURLSchemes["CFBundleURLSchemes"] as System.Array);
                                    foreach (string item in mArryOfCFBundleURLSchemes)
                                    {
                                        if (pack.UrlSchemes.Length == 0)
                                            blnOnlyGetCFBundleURLSchemesFirst = true;
                                        if (blnOnlyGetCFBundleURLSchemesFirst)
                                            pack.UrlSchemes += string.Format("{0},", item);
                                    }
                                }
                                else if (dictType == typeof(System.String))
                                {
                                    pack.UrlSchemes += string.Format("{0},", Convert.ToString(dictOfCFBundleURLSchemes["CFBundleURLSchemes"]));
                                }
                                pack.UrlSchemes = pack.UrlSchemes.TrimEnd(',');
                                break;
                            }

                        }
                    }
                    catch
                    {

                    }
                }
                if (mDict.ContainsKey("s"))
                {
                    pack.StoreId = Convert.ToString(mDict["s"]);
                }
                if (mDict.ContainsKey("softwareVersionExternalIdentifier"))
                {
                    // The value is parsed as an Int32 outside any try block, so a non-numeric
                    // identifier throws out of this method.
                    pack.VersionId = Convert.ToInt32(Convert.ToString(mDict["softwareVersionExternalIdentifier"]));
                }


            }

        }

        /// <summary>
        /// 取得 Package 的 Info
        /// </summary>
        /// <param name="fileOnPC"></param>
        /// <returns></returns>
        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC)
        {
            // Each shorter overload passes false for the options it lacks, ending in the
            // four-argument version.
            return GetPackageInfo(fileOnPC, false);
        }

        /// <summary>
        /// 取得 Package 的 Info
        /// </summary>
        /// <param name="fileOnPC"></param>
        /// <returns></returns>
        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC, bool readNew)
        {
            return GetPackageInfo(fileOnPC, readNew, false);
        }

        /// <summary>
        /// 取得 Package 的 Info
        /// </summary>
        /// <param name="fileOnPC"></param>
        /// <returns></returns>
        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC, bool readNew, bool isCheckCrack)
        {
            return GetPackageInfo(fileOnPC, readNew, isCheckCrack, false);
        }

        /// <summary>
        /// 取得 Package 的 Info
        /// </summary>
        /// <param name="fileOnPC"></param>
        /// <returns></returns>
        public static FileSharingPackageInfo GetPackageInfo(string fileOnPC, bool readNew, bool isCheckCrack, bool blnFamily)
        {
            // Starts from a fresh info object, which a missing file returns unfilled. Other
            // extensions than pxl, zip and ipa, including .deb, return once the file fields,
            // ApplicationType and PackageType are set.
            FileSharingPackageInfo mFileSharingPackageInfo = new FileSharingPackageInfo();


            if (File.Exists(fileOnPC))
            {
                FileInfo finfo = new FileInfo(fileOnPC);
                mFileSharingPackageInfo.PackagePath = fileOnPC;
                mFileSharingPackageInfo.FileSize = finfo.Length;
                mFileSharingPackageInfo.LastModifyDate = finfo.LastWriteTime;

                mFileSharingPackageInfo.ApplicationType = ApplicationType.Core;

                string strExt = Path.GetExtension(fileOnPC);

                // One cache folder per package file name, such as CachePackagesFolder plus
                // Game.ipa/. The trailing slash lets later code append file names by
                // concatenation, and same-named packages in different folders share it.
                string outPackageInfoPath = string.Format("{0}{1}/", Folder.CachePackagesFolder, Path.GetFileName(fileOnPC));

                bool writeNewInfo = false;
                // A .zip file takes part in extraction below but gets no PackageType here.
                if (string.Compare(strExt, ".ipa", true) == 0)
                {
                    mFileSharingPackageInfo.PackageType = PackageType.IPA;

                }
                else if (string.Compare(strExt, ".pxl", true) == 0)
                {
                    mFileSharingPackageInfo.PackageType = PackageType.PXL;

                }
                else if (string.Compare(strExt, ".deb", true) == 0)
                {
                    mFileSharingPackageInfo.PackageType = PackageType.DEB;

                }

                if (string.Compare(strExt, ".pxl", true) == 0 || string.Compare(strExt, ".zip", true) == 0 || string.Compare(strExt, ".ipa", true) == 0)
                {
                    // Extracts when readNew forces it or the size marker does not match; otherwise
                    // the previously cached plists are read as they stand.
                    if (readNew == true || CheckCacheInfoOverdue(outPackageInfoPath, finfo.Length))
                    {
                        List<string> mList = new List<string>();
                        mList.Add("app/_CodeSignature");
                        mList.Add("app/SC_Info");
                        // If unzip returns zero or less, the method ends with only the file fields
                        // set and no marker written, so the next call tries again.
                        if (quameVik.CoreFoundation.Utility.unzip(fileOnPC, outPackageInfoPath, new string[] {"app/Info.plist",
                                                                                                        "iTunesMetadata.plist",
                                                                                                        "app/_CodeSignature/",
                                                                                                        "app/SC_Info/"}, mList, true, false, true) <= 0)
                        {
                            mList.Clear();
                            return mFileSharingPackageInfo;
                        }
                        mList.Clear();
                        writeNewInfo = true;
                        // The marker is written only after a successful extraction and records
                        // finfo.Length, which CheckCacheInfoOverdue compares on later calls.
                        WritePackageInfoSize(outPackageInfoPath, finfo.Length);

                    }

                }
                else
                {
                    return mFileSharingPackageInfo;


                }

                string fPath = outPackageInfoPath + "iTunesMetadata.plist";
                // One PackageInfo copy goes through both reads, iTunesMetadata.plist first and
                // info.plist second. The write-once fields keep the metadata values while the rest
                // take the info.plist values, and after each read the copy is written back into
                // the result.
                PackageInfo mNewPackageInfo = mFileSharingPackageInfo.CopyTo();
                if (File.Exists(fPath))
                {
                    ReadPackageInfo(ref mNewPackageInfo, fPath);
                    mNewPackageInfo.CopyTo(mFileSharingPackageInfo);
                }
                fPath = outPackageInfoPath + "info.plist";
                if (File.Exists(fPath))
                {
                    ReadPackageInfo(ref mNewPackageInfo, fPath);
                    mNewPackageInfo.CopyTo(mFileSharingPackageInfo);
                }


                if (mFileSharingPackageInfo.AppIconUrl.Length > 0)
                {
                    // Turns the relative icon name into a cache path; a name that resolves outside
                    // the cache folder, such as ../x.png, becomes an empty string and is never
                    // extracted.
                    string iconPath = outPackageInfoPath + mFileSharingPackageInfo.AppIconUrl;
                    if (!IsInsideFolder(outPackageInfoPath, iconPath))
                    {
                        iconPath = string.Empty;
                    }
                    else if (!File.Exists(iconPath) || readNew == true)
                    {
                        // A missing or forced icon is extracted from the archive's app/ folder
                        // with any leading slash removed; if it still does not exist the path is
                        // cleared.
                        quameVik.CoreFoundation.Utility.unzip(fileOnPC, outPackageInfoPath, new string[] { "app/" + mFileSharingPackageInfo.AppIconUrl.TrimStart('/') }, true, false, true);
                        if (!File.Exists(iconPath))
                            iconPath = string.Empty;
                    }
                    mFileSharingPackageInfo.AppIconUrl = iconPath;
                }


                // && binds tighter than ||, so the check runs after every fresh extraction, or on
                // a cached read only when isCheckCrack is set and the status is still Unknow. The
                // second argument is true only in the cached case.
                if (writeNewInfo || mFileSharingPackageInfo.CrackedInfo == IPAFileCrackedInfo.Unknow && isCheckCrack)
                {
                    mFileSharingPackageInfo.CrackedInfo = quameVik.CoreFoundation.Utility.CheckIPAFileIsCracked(mFileSharingPackageInfo, !writeNewInfo);
                }
                // Deleting the cache folder also removes the size marker, so the next call for
                // this file extracts again, and the AppIconUrl set above then names a deleted
                // file.
                if (blnFamily)
                {
                    if (Directory.Exists(outPackageInfoPath))
                        Directory.Delete(outPackageInfoPath, true);
                }



                // Falls back to the file name without its extension, so Game.ipa gives Game.
                if (mFileSharingPackageInfo.Name.Length == 0)
                {
                    mFileSharingPackageInfo.Name = Path.GetFileNameWithoutExtension(mFileSharingPackageInfo.PackagePath);
                }

            }

            return mFileSharingPackageInfo;
        }

        /// <summary>
        /// Compares full paths ordinally after forcing a trailing separator on the folder, so
        /// /cache/A/ does not accept /cache/AB/x; any path error returns false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string fullFolder = Path.GetFullPath(folder);
                if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    fullFolder += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.Ordinal);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds its path from CacheFolder plus Packages/ and the file name, and deletes that
        /// folder with its contents if it exists, ignoring failures.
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
                catch
                {

                }

            }
        }


    }
}
