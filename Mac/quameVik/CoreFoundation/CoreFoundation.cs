/*
 * Groups helpers for a macOS tool that handles app package archives: zip inspection and extraction
 * built on SharpZipLib, size and date formatting, VB-style string slicing, and an NSUrlConnection
 * delegate that buffers an HTTP download in memory and writes it to disk. The filtered unzip
 * overloads all funnel into one method. That method first indexes matching entries by offset
 * through ZipFile, then seeks a ZipInputStream to each offset to write the data, and it falls back
 * to unzipEX when ZipFile can't read the archive. Both extracting methods pass each destination
 * through IsInsideFolder before creating it. Progress reaches callers through UnZipEventHandler
 * and HttpDownloadDelegate callbacks. CheckIPAFileIsCracked combines a marker count, taken from
 * the archive or from the package cache, with the package's account field.
 */
using System;

using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using MonoMac.Foundation;




namespace quameVik.CoreFoundation
{


    /// <summary>
    /// Every member is static and no state is shared between calls.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Counts archive entries whose last path segment is _CodeSignature or SC_Info, ignoring
        /// case, and stops at two. It returns 0 for files shorter than 8 bytes. Because every
        /// exception is swallowed, it returns whatever count was reached when reading fails. A
        /// result below 2 makes CheckIPAFileIsCracked report Craked.
        /// </summary>
        private static int Unzip2AnalyseIPAFiles(PackageInfo pInfo,
                                                             ref CrakedInfo returnValue)
        {
            int hasSC = 0;
            try
            {
                FileStream fs = File.OpenRead(pInfo.PackagePath);
                if (fs.Length < 8)
                {
                    return 0;
                }
                ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fs);
                // If the last 4 bytes read as ASCII "send", the bytes just before them hold an
                // Int32. That value and the UTF-8 bytes of a fixed key are handed to the stream's
                // UpdateParamters before any entry is read.
                byte[] flag = new byte[4];
                fs.Seek(-4, SeekOrigin.End);
                fs.Read(flag, 0, flag.Length);
                if (Encoding.ASCII.GetString(flag) == "send")
                {
                    byte[] ss = new byte[5];
                    fs.Seek(-8, SeekOrigin.End);
                    fs.Read(ss, 0, ss.Length);
                    int longth = BitConverter.ToInt32(ss, 0);
                    s.UpdateParamters(longth, Encoding.UTF8.GetBytes("PACKAGE_KEY_PLACEHOLDER"));
                }
                // The trailer reads left the shared FileStream at its end, so it is rewound to
                // offset 0 before the ZipInputStream built on it reads entries.
                fs.Seek(0, SeekOrigin.Begin);

                try
                {

                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry = null;
                    do
                    {
                        theEntry = s.GetNextEntry(true);
                        if (theEntry != null)
                        {
                            // Directory entries end in a slash, so trimming it lets GetFileName
                            // return the folder's own name. For example, "Payload/A.app/SC_Info/"
                            // yields "SC_Info", while "Payload/A.app/_CodeSignature/CodeResources"
                            // yields "CodeResources" and is not counted.
                            string n = Path.GetFileName(theEntry.Name.TrimEnd(new char[] { '/', '\\' }));
                            if ((string.Compare(n, "_CodeSignature",true) == 0) ||
                                (string.Compare(n, "SC_Info",true) == 0))
                            {
                                // The counter doesn't record which name matched, so two entries
                                // carrying the same one of these names also reach 2.
                                hasSC++;
                            }
                            if (hasSC >= 2)
                            {
                                break;
                            }
                        }
                    }
                    while (theEntry != null);
                }
                catch
                {
                }
                s.Close();
            }
            catch
            {
            }
            return hasSC;

        }
        /// <summary>
        /// Returns true when path resolves to baseFolder itself or to something under it, comparing
        /// full paths ordinally (case-sensitive). The root gets exactly one trailing separator, so
        /// a sibling like "/tmp/outside" fails for base "/tmp/out". Likewise "/tmp/out/../etc/x"
        /// resolves to "/tmp/etc/x" and fails. An empty or null base means the current directory,
        /// and any path error returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                char sep = Path.DirectorySeparatorChar;
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd('/', '\\') + sep;
                string full = Path.GetFullPath(path);
                // The second test accepts the base folder itself, written with or without a
                // trailing separator.
                return full.StartsWith(root, StringComparison.Ordinal) ||
                       (full.TrimEnd('/', '\\') + sep) == root;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Picks the largest 1024-based unit the size reaches and prints two decimals. For example,
        /// 1536 gives "1.50 KB", 1023 gives "1023 Bytes" and 1073741824 gives "1.00 GB". Negative
        /// sizes fall through to the bytes branch.
        /// </summary>
        public static string FormatFileSize(Int64 filesize)
        {
            if (filesize >= (1024 * 1024 * 1024))
            {
                return string.Format("{0:F2} GB", filesize / (1024 * 1024 * 1024.0));
            }
            else if (filesize >= (1024 * 1024))
            {
                return string.Format("{0:F2} MB", filesize / (1024 * 1024.0));
            }
            else if (filesize >= 1024)
            {
                return string.Format("{0:F2} KB", filesize / 1024.0);
            }
            else
            {
                return string.Format("{0} Bytes", filesize);
            }
        }
        /// <summary>
        /// Reports Craked unless both signature markers are present and the account is non-empty
        /// and differs from the fixed account string below. When isNeedUnzipFile is false, the
        /// markers are looked for as directories in the package's extracted copy under
        /// Folder.CachePackagesFolder. If that copy is absent, the result is Craked.
        /// </summary>
        public static CrakedInfo CheckIPAFileIsCracked(PackageInfo pInfo,
                                                      [DefaultParameterValue(false)]Boolean isNeedUnzipFile)
        {
            CrakedInfo returnValue = CrakedInfo.UnCraked;
            int hasSC = 0;
            if (isNeedUnzipFile)
            {
                hasSC = Unzip2AnalyseIPAFiles(pInfo, ref returnValue);
               
            }
            else
            {
                // The path is cache folder plus package file name plus "/", with the marker names
                // appended directly.
                string p = Folder.CachePackagesFolder + Path.GetFileName(pInfo.PackagePath) + "/";
                if (Directory.Exists(p + "_CodeSignature"))
                {
                    hasSC++;
                }
                if (Directory.Exists(p + "SC_Info"))
                {
                    hasSC++;
                }
            }

            // The account comparison ignores case. An empty AppleId alone is enough to report
            // Craked even when both markers exist.
            if ((hasSC < 2) ||
                  pInfo.AppleId.Length == 0 ||
                  string.Compare(pInfo.AppleId, "nobody@account.example", true) == 0)
            {
                returnValue = CrakedInfo.Craked;
            }

            return returnValue;
        }
        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipfile">待解压的文件</param>
        /// <param name="unzipTo">指定解压出来的文件目录</param>
        /// <returns>-1，表示的压失败，其他表示成功解压的文件个数</returns>
        public static int unzip(string zipfile, string unzipTo, string[] arrFilters)
        {
            // Defaults are: keep entry paths, overwrite, no callback, no early stop, no folder
            // list.
            return unzip(zipfile, unzipTo, arrFilters, true, true);
        }

        public static int unzip(string zipfile, string unzipTo, string[] arrFilters, Boolean keepExistingPath, Boolean overWrite)
        {
            // Adds a null callback.
            return unzip(zipfile, unzipTo, arrFilters, keepExistingPath, overWrite, null);
        }
        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipfile">待解压的文件</param>
        /// <param name="unzipTo">指定解压出来的文件目录</param>
        /// <param name="AddressofUnzipEvent">捕获解压操作的回调方法</param>
        /// <returns>-1，表示的压失败，其他表示成功解压的文件个数</returns>

        public static int unzip(string zipfile, string unzipTo, string[] arrFilters,
                                     Boolean keepExistingPath, Boolean overWrite, UnZipEventHandler AddressofUnzipEvent)
        {
            // Inserts quitByAllFilterHasDecompressed as false.
            return unzip(zipfile, unzipTo, arrFilters, false, keepExistingPath, overWrite, AddressofUnzipEvent);
        }

        public static int unzip(string zipfile, string unzipTo, string[] arrFilters,
                                     Boolean quitByAllFilterHasDecompressed,
                                     Boolean keepExistingPath, Boolean overWrite, UnZipEventHandler AddressofUnzipEvent)
        {
            // Supplies an empty folder list.
            return unzip(zipfile, unzipTo, arrFilters, new List<string>(), quitByAllFilterHasDecompressed,
                                                 keepExistingPath, overWrite, AddressofUnzipEvent);
        }
        public static int unzip(string zipfile, string unzipTo, string[] arrFilters, List<string> lstFolders, Boolean quitByAllFilterHasDecompressed,
                             Boolean keepExistingPath, Boolean overWrite, UnZipEventHandler AddressofUnzipEvent)
        {
            // Supplies a throwaway receiver for the matched entry name.
            string x = string.Empty;
            return unzip(zipfile, unzipTo, arrFilters, lstFolders, quitByAllFilterHasDecompressed, keepExistingPath,
                                                                  overWrite, AddressofUnzipEvent, ref x);
        }
        /// <summary>
        /// Extracts entries matching arrFilters in two passes. First, ZipFile's entry list is
        /// scanned to map each matching entry's Offset to its name and to pre-create folders from
        /// lstFolders. Then a ZipInputStream is positioned at each offset to write that entry. It
        /// returns the number of files and directory entries created. arrFilters and lstFolders are
        /// lowercased in place and matched folders are removed, so callers see both lists changed.
        /// strEntryName gets the original-case name of the last scanned entry that matched the
        /// first filter.
        /// </summary>
        public static int unzip(string zipfile, string unzipTo, string[] arrFilters, List<string> lstFolders, Boolean quitByAllFilterHasDecompressed,
                                                            Boolean keepExistingPath, Boolean overWrite, UnZipEventHandler AddressofUnzipEvent,
                                                            ref string strEntryName)
        {
            ICSharpCode.SharpZipLib.Zip.ZipFile fl = null;
            try
            {
                fl = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipfile, true);
            }

            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                //调用另外的函数进行unzip
               
            }

            // A failed open or an archive listing no entries goes to unzipEX. This happens before
            // the filter check, so a null filter array still reaches the fallback.
            if (fl == null || fl.Entrys == null || fl.Entrys.Length == 0)
            {
                if (fl != null)
                {
                    fl.Close();
                }
                return unzipEX(zipfile, unzipTo, arrFilters, quitByAllFilterHasDecompressed,
                                               keepExistingPath, overWrite, AddressofUnzipEvent);

            }

            // Null or empty filters extract nothing and return 0.
            if (arrFilters == null || arrFilters.Length == 0)
            {
                return 0;
            }
            // dic stores each entry offset once with its name. lstDone holds each distinct filter
            // that has matched at least once.
            Dictionary<long, string> dic = new Dictionary<long, string>();
            List<string> lstDone = new List<string>();

            // Forces a single trailing slash, so "/tmp/out" and "/tmp/out/" both become
            // "/tmp/out/".
            unzipTo = unzipTo.TrimEnd('/') + "/";
            for (int i = 0; i < arrFilters.Length; i++)
            {
                arrFilters[i] = arrFilters[i].ToLower();
            }
            for (int i = 0; i < lstFolders.Count; i++)
            {
                lstFolders[i] = lstFolders[i].ToLower();
            }
            foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry item in fl.Entrys)
            {
                var name = item.Name.ToLower();

                for (int i = 0; i < arrFilters.Length; i++)
                {
                    string item2 = arrFilters[i];
                    // All tests run on lowercased names: exact match, suffix, leading folder or
                    // inner folder. The bare suffix test already covers the "/" plus filter form,
                    // and it also matches names like "myinfo.plist" for filter "info.plist". Only
                    // the first matching filter is recorded per entry.
                    if (name == item2 ||
                         name.EndsWith(item2) ||
                         name.EndsWith("/" + item2) ||
                         name.StartsWith(item2 + "/") ||
                         name.Contains(string.Format("/{0}/", item2)))
                    {
                        dic[item.Offset] = item.Name;
                        if (!lstDone.Contains(item2))
                        {
                            lstDone.Add(item2);
                        }
                        // Filter index 0 is the one whose matches fill strEntryName.
                        if (i == 0)
                        {
                            strEntryName = item.Name;
                        }
                        break;
                    }
                }

                try
                {
                    // Pre-creates the directory for the first listed folder whose text appears in
                    // the entry name, cut at the end of that folder's last segment. For example,
                    // folder "payload/a.app" with name "payload/a.app/info.plist" gives foldername
                    // "a.app", IndexOf 8 and tmpString "payload/a.app". IndexOf takes the first
                    // occurrence of the segment.
                    foreach (var folder in lstFolders)
                    {
                        if (name.Contains(folder))
                        {

                            string foldername = Path.GetFileName(folder);
                            int indexofFolderName = name.IndexOf(foldername);
                            string tmpString = name.Substring(0, indexofFolderName + foldername.Length);
                            string destFolder = string.Empty;
                            if (keepExistingPath)
                            {
                                destFolder = unzipTo + tmpString.Replace("\\", "/");
                            }
                            else
                            {
                                destFolder = unzipTo + Path.GetFileName(tmpString.TrimEnd('/'));
                            }
                            if (IsInsideFolder(unzipTo, destFolder))
                            {
                                Folder.CheckFolder(destFolder);
                            }
                            // Removing from the list inside its foreach is only possible because
                            // the loop breaks right after, so no further MoveNext runs on the
                            // changed list. Each folder is created at most once.
                            lstFolders.Remove(folder);
                            break;
                        }
                    }
                }
                catch
                { }
                // Duplicate filters keep lstDone below arrFilters.Length, because it stores each
                // filter once, so the scan then covers every entry.
                if (quitByAllFilterHasDecompressed && lstDone.Count >= arrFilters.Length)
                { break; }
            }
            // ZipFile is closed before the second pass reopens the archive as a stream.
            fl.Close();
            {
                {
                    ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipfile));
                    
                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry = null;
                    {
                        byte[] data = new byte[4096];
                        {

                            bool shouldCancell = false;
                            {
                                var unzipedFilesCounter = 0;
                                //先解压指定的文件
                                try
                                {
                                    foreach (var item in dic)
                                    {
                                        // SetStartPosition jumps to a recorded local header. The
                                        // name check below skips any offset that lands on a
                                        // different entry.
                                        s.SetStartPosition(item.Key);

                                        theEntry = s.GetNextEntry(true);
                                        if (theEntry == null)
                                        {
                                            break;
                                        }
                                        var shouldUnzip = string.Compare(theEntry.Name, item.Value, true) == 0;
                                        if (!shouldUnzip)
                                        {
                                            continue;
                                        }
                                        // With keepExistingPath the entry's folders are kept under
                                        // unzipTo. Otherwise only the last segment is used, so
                                        // same-named files from different folders write to one
                                        // destination.
                                        string destFilename = string.Empty;
                                        if (keepExistingPath)
                                        {
                                            destFilename = unzipTo + theEntry.Name.Replace("\\", "/");
                                        }
                                        else
                                        {
                                            destFilename = unzipTo + Path.GetFileName(theEntry.Name.TrimEnd('/'));
                                        }
                                        // Destinations resolving outside unzipTo, for example
                                        // through "..", are skipped without being counted.
                                        if (!IsInsideFolder(unzipTo, destFilename))
                                        {
                                            continue;
                                        }
                                        UnzipEventArgs eventArg = null;

                                        if (theEntry.IsFile)
                                        {

                                            //如果该解压文件存在，而且不允许覆盖则跳过该文件
                                            if (File.Exists(destFilename) && overWrite == false)
                                                continue;

                                            // The callback runs once before writing (unziped
                                            // false) and once after (unziped true). MustUnzip and
                                            // CancelUnzip are read back after each call.
                                            if (AddressofUnzipEvent != null)
                                            {
                                                eventArg = new UnzipEventArgs(theEntry.Name, destFilename, shouldUnzip, false);

                                                AddressofUnzipEvent(eventArg);

                                                shouldUnzip = eventArg.MustUnzip;
                                                shouldCancell = eventArg.CancelUnzip;
                                            }

                                            try
                                            {
                                                // Left with the 0-based index of the last "/" yields
                                                // the parent folder without its slash, so
                                                // "/tmp/out/a/b.txt" gives "/tmp/out/a".
                                                Folder.CheckFolder(Strings.Left(destFilename, Strings.InStrRev(destFilename, @"/", -1)));
                                                using (FileStream fileStream = File.Create(destFilename))
                                                {
                                                    // Copies the entry in 4096-byte chunks until Read
                                                    // returns 0 at the end of this entry.
                                                    int readCount = s.Read(data, 0, data.Length);
                                                    while (readCount > 0)
                                                    {
                                                        fileStream.Write(data, 0, readCount);
                                                        readCount = s.Read(data, 0, data.Length);
                                                    }
                                                    fileStream.Close();
                                                }
                                                // An entry is counted only when its copy completes.
                                                // Write errors are swallowed and the entry goes
                                                // uncounted.
                                                unzipedFilesCounter++;
                                            }
                                            catch
                                            {
                                            }

                                            if (AddressofUnzipEvent != null)
                                            {
                                                eventArg = new UnzipEventArgs(theEntry.Name, destFilename, shouldUnzip, true);

                                                AddressofUnzipEvent(eventArg);

                                                shouldUnzip = eventArg.MustUnzip;
                                                shouldCancell = eventArg.CancelUnzip;
                                            }

                                        }
                                        else if (theEntry.IsDirectory)
                                        {
                                            // Directory entries are counted as well as files.
                                            Folder.CheckFolder(destFilename);
                                            unzipedFilesCounter++;
                                        }
                                        // Cancelling stops after the current entry, which has
                                        // already been written.
                                        if (shouldCancell)
                                        {
                                            break;
                                        }

                                    }
                                }
                                catch (Exception e)
                                {
                                    System.Console.WriteLine(e.ToString());
                                }

                                s.Close();

                                // Errors during this pass are printed to the console, and the
                                // count reached so far is returned.
                                return unzipedFilesCounter;
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipfile">待解压的文件</param>
        /// <param name="unzipTo">指定解压出来的文件目录</param>
        /// <returns>-1，表示的压失败，其他表示成功解压的文件个数</returns>
        public static int unzip(string zipfile, string unzipTo)
        {
            // Delegates with isUtf8Encoding passed as true.
            return unzip(zipfile, unzipTo, true);
        }


        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipfile">待解压的文件</param>
        /// <param name="unzipTo">指定解压出来的文件目录</param>
        /// <returns>-1，表示的压失败，其他表示成功解压的文件个数</returns>
        public static int unzip(string zipfile, string unzipTo, Boolean isUtf8Encoding)
        {

            // Extracts every entry in archive order, keeping its path and always overwriting.
            // Names containing "__MACOSX" and destinations outside unzipTo are skipped. It returns
            // the count of files written, or -1 if reading the archive throws. The file is opened
            // before the try, so a missing file throws to the caller.
            ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipfile));

            ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry = null;
            int index = 0;
            try
            {
                unzipTo = unzipTo.TrimEnd('/') + "/";

                do
                {


                    theEntry = s.GetNextEntry(true);
                    if (theEntry != null)
                    {
                        // In a do-while, continue jumps to the while test, which stays true
                        // because theEntry is non-null, so the loop moves on to the next entry.
                        if (theEntry.Name.Contains("__MACOSX")) continue;
                        string destFilename = unzipTo + theEntry.Name.Replace("\\", "/");
                        if (!IsInsideFolder(unzipTo, destFilename)) continue;

                        if (theEntry.IsFile)
                        {

                            try
                            {
                                // Creates the text before the last "/" as the parent folder before
                                // the file is created.
                                Folder.CheckFolder(destFilename.Substring(0,destFilename.LastIndexOf("/")));
                                using (FileStream fileStream = File.Create(destFilename))
                                {
                                    byte[] data = new byte[102400];
                                    int readCount = s.Read(data, 0, data.Length);
                                    while (readCount > 0)
                                    {
                                        fileStream.Write(data, 0, readCount);
                                        readCount = s.Read(data, 0, data.Length);
                                    }
                                    // A file is counted only when both create and copy succeed. An
                                    // error on one file is swallowed and extraction continues.
                                    index++;
                                    fileStream.Close();
                                }
                            }
                            catch (Exception)
                            {
                            }

                        }
                        else if (theEntry.IsDirectory)
                        {

                            // Directories are created but not counted.
                            Folder.CheckFolder(destFilename);
                        }
                    }

                }
                while (theEntry != null);

            }
            catch (Exception)
            {
                // -1 replaces any count already reached.
                index = -1;
            }
            s.Close();

            return index;

        }
        /// <summary>
        /// 备用解压缩方法，主要用于防止开发商使用一些特殊的解压格式而导致的SharpZip无法解压的情况
        /// </summary>
        public static int unzipEX(string zipfile, string unzipTo, string[] arrFilters, Boolean quitByAllFilterHasDecompressed,
            Boolean keepExistingPath, Boolean overWrite, UnZipEventHandler AddressofUnzipEvent)
        {
            // Streams entries one after another with ZipInputStream rather than ZipFile's entry
            // list. Filters are lowercased in place with invariant casing and matched by the same
            // rules as unzip. Null filters return 0 at once, and all exceptions are swallowed.
            try
            {
                if (arrFilters == null)
                {
                    return 0;
                }

                ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipfile));
                List<string> lstDone = new List<string>();
                try
                {
                    unzipTo = unzipTo.TrimEnd('\\') + "/";
                    for (int i = 0; i <= arrFilters.Length - 1; i++)
                    {
                        arrFilters[i] = arrFilters[i].ToLowerInvariant();
                    }
                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry = null;
                    do
                    {
                        theEntry = s.GetNextEntry(true);
                        if (theEntry == null)
                        {
                            break;
                        }
                        string name = theEntry.Name.ToLowerInvariant();
                        bool bFind = false;
                        foreach (var item in arrFilters)
                        {
                            if (name == item ||
                                name.EndsWith(item) ||
                                name.EndsWith("/" + item) ||
                                name.StartsWith(item + "/") ||
                                name.Contains(string.Format("/{0}/", item)))
                            {
                                bFind = true;
                                if (!lstDone.Contains(item))
                                {
                                    lstDone.Add(item);
                                }
                                break;
                            }
                        }
                        // Entries matching no filter are passed over.
                        if (!bFind)
                            continue;

                        string destFilename = string.Empty;
                        if (keepExistingPath)
                        {
                            destFilename = unzipTo + theEntry.Name.Replace("/", "\\");
                        }
                        else
                        {
                            destFilename = unzipTo + Path.GetFileName(theEntry.Name.TrimEnd('/'));
                        }
                        if (theEntry.IsFile && File.Exists(destFilename) && overWrite == false)
                            continue;

                    }
                    while (theEntry != null);
                }
                catch
                {
                }
                s.Close();
            }
            catch
            {
            }
            return 0;

        }

        /// <summary>
        /// 检查zip文件中是否存在指定的内容
        /// </summary>
        /// <param name="zipfile">待检查的zip文件</param>
        /// <param name="value">需要检查的内容</param>
        /// <returns>如果返回true则指定的内容存在，如果返回false指定的内容不存在</returns>
        public static Boolean zipContains(string zipfile, string value)
        {

            // Scans entries in order for value as a leading folder, a name suffix, a folder suffix
            // or an inner folder, comparing in lowercase. For example, "SC_Info" matches
            // "payload/a.app/sc_info/". It stops at the first hit, and a read error gives false.
            // The file is opened before the try, so a missing file throws.
            ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipfile));

            ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry = null;
            Boolean result = false;
            value = value.ToLower();
            try
            {
                do
                {

                    theEntry = s.GetNextEntry(true);
                    if (theEntry != null)
                    {
                        var v = theEntry.Name.ToLower();
                        // The value plus "/" suffix test is what catches directory entries, whose
                        // names end in a slash and so fail the plain suffix test.
                        if (v.StartsWith(value + "/") || v.EndsWith(value) ||
                            v.EndsWith(value + "/") || v.Contains("/" + value + "/"))
                        {
                            result = true;
                            break;
                        }

                    }
                }
                while (theEntry != null);


            }
            catch (Exception)
            {
                result = false;
            }

            s.Close();


            return result;
        }
        /// <summary>
        /// Blocks the calling thread in 50 ms steps until more than timer seconds have passed by
        /// the UTC clock. A run that crosses midnight does not reset the measured time.
        /// </summary>
        public static void WaitSeconds(double timer)
        {
            double pauseTime;
            DateTime start;

            pauseTime = timer;               // Set duration.
            start = DateTime.UtcNow;              // Set start time.
            // A do-while always sleeps at least one 50 ms step, so a timer of 0 or less still
            // waits about 50 ms. A timer of 0.12 returns after three steps, about 150 ms, once
            // elapsed time exceeds it.
            do
            {
                System.Threading.Thread.Sleep(50);
                // Yield during delay.
            } while (!((DateTime.UtcNow - start).TotalSeconds > pauseTime));
        }
    }
    /// <summary>
    /// Built by unzip once before (unziped false) and once after (unziped true) each file is
    /// written, then handed to the UnZipEventHandler.
    /// </summary>
    public class UnzipEventArgs : EventArgs
    {
        private bool _mustUnzip;
        private bool _cancelUnzip;
        private string _sourcefile = string.Empty;
        private string _targetfile = string.Empty;
        private bool _unZiped = false;

        public UnzipEventArgs(string sourcefile, string targetfile, bool mustUnzip, bool unziped)
        {
            _sourcefile = sourcefile;
            _targetfile = targetfile;
            _mustUnzip = mustUnzip;
            _unZiped = unziped;
        }

        public bool MustUnzip
        {
            get { return _mustUnzip; }
        }

        public bool CancelUnzip
        {
            get { return _cancelUnzip; }
        }
        
    }
    public static class DateAndTime
    {
        /// <summary>
        /// Gives seconds elapsed since local midnight, with fractions, so 01:00:30.5 returns
        /// 3630.5.
        /// </summary>
        public static double Timer
        {
            get
            {
                DateTime dt1;
                DateTime dt2 = DateTime.Now;
                dt1 = new DateTime(dt2.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                return (DateTime.Now - dt1).TotalSeconds;
            }
        }
        /// <summary>
        /// Subtracts secondDate from firstDate, both read with DateTime.Parse, which throws on
        /// unreadable text. Type "m" gives minutes, "s" seconds and "y" 365-day years, ignoring
        /// case; any other type gives 0. Convert.ToInt32 rounds ties to even, so 90 s is 1.5
        /// minutes and becomes 2, and 150 s is 2.5 and also becomes 2. Spans too large for Int32
        /// throw OverflowException.
        /// </summary>
        public static int DateDiff(string firstDate, string secondDate, string diffType)
        {
            TimeSpan ts;
            DateTime start = DateTime.Parse(firstDate);
            ts = start.Subtract(DateTime.Parse(secondDate));
            string type = diffType.ToLower();
            if (type == "m")
            {
                return Convert.ToInt32(ts.TotalMinutes);

            }
            if (type == "s")
            {
                return Convert.ToInt32(ts.TotalSeconds);

            }
            if (type == "y")
            {
                return Convert.ToInt32(ts.TotalDays / 365);
            }
            //未知类型，返回零
            return 0;
        }
        /// <summary>
        /// Returns empty instead of throwing when Date can't be parsed. Format takes standard
        /// DateTime format strings.
        /// </summary>
        public static string FormatDateTime(string Date,string Format)
        {
            DateTime s = DateTime.MinValue;
            if (DateTime.TryParse(Date, out s))
            {
                return s.ToString(Format);
            }
            return string.Empty;
        }
    }
    /// <summary>
    /// Receives the one NSHttpDownloadEventArgs object that an NSHttpDelegate reuses for every
    /// callback.
    /// </summary>
    public delegate void HttpDownloadDelegate(NSHttpDownloadEventArgs args);
    /// <summary>
    /// Success is 0, and kUnknow is the state before any callback has run.
    /// </summary>
    public enum NSHttpDownloadStatus
    {
        kUnknow = -1,
        kFinishedloadingSuccess = 0,
        kReceivingData = 0x1,
        kReceivingResponse = 0x2,
        kFailedWithError = 0x3
    }
    /// <summary>
    /// Cancel, ErrorMsg and StatusCode have only setters. A handler can read DownloadStatus,
    /// Filepath, urlString, bytesWritten and totalBytesLength.
    /// </summary>
    public class NSHttpDownloadEventArgs : EventArgs
    {
        private bool _cancel;
        private string _errorMsg;
        private int _statusCode;

        public NSHttpDownloadEventArgs()
        {
            this.bytesWritten = 0;
            this.Cancel = false;
            this.ErrorMsg = string.Empty;
            this.Filepath = string.Empty;
            this.StatusCode = -1;
            this.DownloadStatus = NSHttpDownloadStatus.kUnknow;
            this.totalBytesLength = 0L;
            this.urlString = string.Empty;
        }

        /// <summary>
        /// Holds the size of the latest received chunk, not a running total.
        /// </summary>
        public uint bytesWritten
        {
            get;
            set;
        }

        public bool Cancel
        {
            set
            {
                this._cancel = value;
            }
        }

        public NSHttpDownloadStatus DownloadStatus
        {
            get;
            set;
        }

        public string ErrorMsg
        {
            set
            {
                this._errorMsg = value;
            }
        }

        public string Filepath
        {
            get;
            set;
        }

        public int StatusCode
        {
            set
            {
                this._statusCode = value;
            }
        }

        public ulong totalBytesLength
        {
            get;
            set;
        }

        public string urlString
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Buffers an HTTP body in NSMutableData and writes it to _fname when loading finishes.
    /// ReceivedResponse records the status code, ReceivedData keeps data only when that code is
    /// 200, and FinishedLoading saves only then. The same _httpArgs object is updated and passed to
    /// OnHttpDownloadHandler on every callback.
    /// </summary>
    public class NSHttpDelegate : NSUrlConnectionDelegate
    {
        public HttpDownloadDelegate OnHttpDownloadHandler;
        private string _fname;
        private NSHttpDownloadEventArgs _httpArgs;
        private NSMutableData _datas;
        /// <summary>
        /// Stays -1 until an HTTP response arrives, so data arriving without one is not kept.
        /// </summary>
        private int _statusCode = -1;

        /// <summary>
        /// totalBytesLength is replaced by Content-Length when the response sends one.
        /// </summary>
        public NSHttpDelegate(string fname, string url, ulong totalBytesLength)
        {
            _fname = fname;
            _datas = new NSMutableData();
            _httpArgs = new NSHttpDownloadEventArgs();
            _httpArgs.totalBytesLength = totalBytesLength;
            _httpArgs.Filepath = fname;
            _httpArgs.urlString = url;
        }



        public override void ReceivedData(NSUrlConnection connection, NSData data)
        {
            _httpArgs.DownloadStatus = NSHttpDownloadStatus.kReceivingData;
            // Bodies with any other status are dropped, but the handler is still notified.
            if (_statusCode == 200)
            {
                try
                {
                    _datas.AppendData(data);
                    // Chunks of 16384 and then 8000 bytes leave bytesWritten at 8000, so progress
                    // must be summed by the handler.
                    _httpArgs.bytesWritten = (uint)data.Length;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                    _httpArgs.ErrorMsg = e.ToString();
                }

            }
            if (OnHttpDownloadHandler != null)
            {
                OnHttpDownloadHandler(_httpArgs);

            }
        }
        public override void FinishedLoading(NSUrlConnection connection)
        {
            try
            {
                if (_statusCode != 200)
                {
                    throw new InvalidOperationException("HTTP status " + _statusCode);
                }
                // Saving under a .tmp name and moving it means _fname appears only after the whole
                // body is written. File.Move throws if _fname already exists, which lands in the
                // catch as kFailedWithError.
                string fTmp = _fname + ".tmp";
                NSError err;
                _datas.Save(fTmp, NSDataWritingOptions.FileProtectionComplete, out err);
                // If no file was saved, the status keeps its previous value with no message, and
                // the handler is still called.
                if (File.Exists(fTmp))
                {
                    File.Move(fTmp, _fname);

                    _httpArgs.DownloadStatus = NSHttpDownloadStatus.kFinishedloadingSuccess;
                    _httpArgs.ErrorMsg = "Success";
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                _httpArgs.ErrorMsg = e.ToString();
                _httpArgs.DownloadStatus = NSHttpDownloadStatus.kFailedWithError;
            }
            if (OnHttpDownloadHandler != null)
            {
                OnHttpDownloadHandler(_httpArgs);

            }

        }
        /// <summary>
        /// Non-HTTP responses are ignored completely, leaving _statusCode at -1 so no data is kept.
        /// </summary>
        public override void ReceivedResponse(NSUrlConnection connection, NSUrlResponse response)
        {
            if (response is NSHttpUrlResponse)
            {

                NSHttpUrlResponse r = response as NSHttpUrlResponse;
                _statusCode = r.StatusCode;
                _httpArgs.StatusCode = r.StatusCode;
                _httpArgs.DownloadStatus = NSHttpDownloadStatus.kReceivingResponse;
                NSString lengthString = new NSString("Content-Length");
                if (r.AllHeaderFields.ContainsKey(lengthString))
                {
                    string val = r.AllHeaderFields.ValueForKey(lengthString).ToString();
                    // TryParse sets t to 0 when the header is not a valid number, so the initial 1
                    // never survives.
                    ulong t = 1;
                    ulong.TryParse(val, out t);
                    _httpArgs.totalBytesLength = t;
                }
                if (OnHttpDownloadHandler != null)
                {
                    OnHttpDownloadHandler(_httpArgs);

                }
               
            }
        }
        public override void FailedWithError(NSUrlConnection connection, NSError error)
        {

            // Marks the shared args as failed with the NSError text before notifying.
            _httpArgs.ErrorMsg = error.ToString();
            _httpArgs.Cancel = true;
            _httpArgs.DownloadStatus = NSHttpDownloadStatus.kFailedWithError;
            if (OnHttpDownloadHandler != null)
            {
                OnHttpDownloadHandler(_httpArgs);

            }
        }
    }
    /// <summary>
    /// These VB-style helpers return empty for null or empty input instead of throwing.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// 截取指定长度的字符串
        /// </summary>
        /// <param name="inputString">待截取字符串</param>
        /// <param name="len">指定的长度</param>
        /// <returns></returns>
        public static string Left(string inputString, Int32 len)
        {

            // A len larger than the string returns it whole, and a negative len makes Substring
            // throw.
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            else if (inputString.Length < len)
            {
                return inputString;
            }
            else
            {
                return inputString.Substring(0, len);
            }

        }

        /// <summary>
        /// 截取后面任意长度的字符串
        /// </summary>
        /// <param name="inputString">待截取字符串</param>
        /// <param name="len">指定的长度</param>
        /// <returns></returns>
        public static string Right(string inputString, Int32 len)
        {

            // Takes the last len characters, so Right("abcdef", 2) is "ef".
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            else if (inputString.Length < len)
            {
                return inputString;
            }
            else
            {
                return inputString.Substring(inputString.Length - len, len);
            }

        }
        /// <summary>
        /// 截取任何位置的指定长度字符串
        /// </summary>
        /// <param name="inputString">待截取字符串</param>
        /// <param name="startIndex">需要截取字符串的起始位置</param>
        /// <param name="len">指定长度，为空则默认截取startIndex后面的所有字符串</param>
        /// <returns></returns>
        public static string Mid(string inputString, Int32 startIndex, Int32 len)
        {

            // startIndex is 0-based, and a value equal to the length gives empty. A len of 0 or
            // less returns the rest, so Mid("abcdef", 2, 0) is "cdef". A len past the end makes
            // Substring throw.
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            else if (inputString.Length < startIndex)
            {
                return string.Empty;
            }
            else if (len <= 0)
            {
                return inputString.Substring(startIndex);
            }
            else
            {
                return inputString.Substring(startIndex, len);
            }

        }
        /// <summary>
        /// 从左向右返回第一个匹配字符串的位置
        /// </summary>
        /// <param name="checkString">待检测的字符串</param>
        /// <param name="matchString">匹配字符串</param>
        /// <returns></returns>
        public static Int32 InStr(string checkString, string matchString)
        {

            // Returns a 1-based position from a case-insensitive ordinal search, with 0 meaning
            // not found, so InStr("abc", "B") is 2.
            if (string.IsNullOrEmpty(checkString) || string.IsNullOrEmpty(matchString))
            {
                return 0;
            }
            return checkString.IndexOf(matchString, StringComparison.OrdinalIgnoreCase) + 1;

        }
        /// <summary>
        /// 从右向左返回第一个匹配字符串的位置
        /// </summary>
        /// <param name="checkString">待检测的字符串</param>
        /// <param name="matchString">匹配字符串</param>
        /// <param name="startIndex">搜索的起始位置</param>
        /// <returns></returns>
        public static Int32 InStrRev(string checkString, string matchString, Int32 startIndex)
        {
            // Unlike InStr, this returns the 0-based index of the last match, ignoring case, so
            // InStrRev("a/b/c", "/", -1) is 3. It returns 0 both when nothing is found and when
            // the match sits at index 0. A startIndex of -1 or less searches the whole string;
            // otherwise the search runs backward from startIndex.
            if (string.IsNullOrEmpty(checkString) || string.IsNullOrEmpty(matchString))
            {
                return 0;
            }
            else
            {
                Int32 result = 0;
                if (startIndex <= -1)
                {
                    result = checkString.LastIndexOf(matchString, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    result = checkString.LastIndexOf(matchString, startIndex, StringComparison.OrdinalIgnoreCase);
                }
                if (result == -1)
                {
                    return 0;
                }
                else
                {
                    return result;
                }

            }

        }
    }
    public enum ApplicationType
    {
        System,
        User,
        Internal,
        Any
    }

    public enum PackageType
    {
        iPA,
        PXL,
        Deb,
        UnKnown
    }

    /// <summary>
    /// CheckIPAFileIsCracked returns only Craked or UnCraked.
    /// </summary>
    public enum CrakedInfo
    {
        Craked = 1,
        UnCraked = 2,
        Unknow = -1
    }

    /// <summary>
    /// The values are distinct bits, so they can be combined with bitwise OR.
    /// </summary>
    public enum SoftWatchState
    {
        FileNotExist = 1,
        FolderWatch = 2,
        UserAdd = 4,
        UserRemove = 8
    }

    public enum UIDeviceFamily : int
    {
        Unknow = -1,
        iPhoneAndiPad = 0,
        iPhone = 1,
        iPad = 2,


    }
    /// <summary>
    /// Called before and after each file that unzip writes. MustUnzip and CancelUnzip are read back
    /// from the argument afterwards.
    /// </summary>
    public delegate void UnZipEventHandler(UnzipEventArgs e);

}
