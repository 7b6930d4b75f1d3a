/*
 * Extracts entries from zip archives on disk, tests archives for matching entry names, and counts
 * marker entries or folders to classify a package, using SharpZipLib. The archive operations first
 * try the central-directory reader (ZipFile). When that cannot open the archive or lists no
 * entries, they fall back to a forward-only ZipInputStream scan. The filtered unzip records the
 * header offsets of matching entries from the directory, then reopens the file as a raw stream and
 * seeks to each offset, so only those entries are decompressed. Every extraction path checks
 * targets with IsInsideFolder before writing, and most failures are swallowed through ProjectData,
 * so callers only see counts or booleans.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.CoreFoundation
{
    public partial class Utility
    {
        /// <summary>
        /// Extracts entries whose lowercased names match any filter and returns how many files and
        /// folders it created. Archives that ZipFile cannot open, or that list no entries, are
        /// handed to unzipEX. The optional callback runs before and after each file write. The
        /// handler can skip an entry by clearing MustUnzip, and can stop the whole extraction by
        /// setting CancelUnzip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int unzip(string zipfile, string unzipTo, string[] arrFilters, bool quitByAllFilterHasDecompressed, bool keepExistingPath, bool overWrite, UnZipEventHandler AddressofUnzipEvent)
        {
            // An open failure is swallowed and leaves this null, which routes the call to the
            // unzipEX fallback below.
            ZipFile zipFile = null;
            try
            {
                zipFile = new ZipFile(zipfile);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            if (zipFile == null || zipFile.Count == 0)
            {
                if (zipFile != null)
                {
                    zipFile.Close();
                }
                return unzipEX(zipfile, unzipTo, arrFilters, quitByAllFilterHasDecompressed, keepExistingPath, overWrite, AddressofUnzipEvent);
            }
            // With no filters nothing can match, so the result is 0.
            if (arrFilters == null || arrFilters.Length == 0)
            {
                return 0;
            }

            // Keyed by local header offset, so an entry matched by several filters is stored once;
            // the indexer assignment overwrites instead of throwing on a repeated key.
            Dictionary<long, string> dictZipEntryStartPosition = new Dictionary<long, string>();
            List<string> listMatchFiles = new List<string>();
            // Leaves exactly one trailing backslash: "D:\out\\" and "D:\out" both become
            // "D:\out\".
            unzipTo = unzipTo.TrimEnd(new char[] { '\\' }) + "\\";
            for (int i = 0; i < arrFilters.Length; i++)
            {
                // Filters are lowercased in the caller's array so they compare against the
                // lowercased entry names.
                arrFilters[i] = arrFilters[i].ToLower();
            }

            ZipEntry[] array = zipFile.Cast<ZipEntry>().ToArray();
            foreach (ZipEntry zipEntry in array)
            {
                string entryName = zipEntry.Name.ToLower();
                foreach (string filter in arrFilters)
                {
                    // A filter matches by equality, by suffix, or by one of three patterns built
                    // from fixed strings. The break means the first matching filter claims the
                    // entry.
                    if (Operators.CompareString(entryName, filter, false) == 0
                        || entryName.EndsWith(filter)
                        || CheckTextMatch(entryName, string.Concat(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223712), filter), false)
                        || StartsWithText(entryName, string.Concat(filter, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223718)))
                        || CheckTextMatch(entryName, string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223724), (object)filter), false))
                    {
                        dictZipEntryStartPosition[zipEntry.Offset] = zipEntry.Name;
                        // Records distinct filters that have matched at least once; this is what
                        // the early-exit test below counts.
                        if (!listMatchFiles.Contains(filter))
                        {
                            listMatchFiles.Add(filter);
                        }
                        break;
                    }
                }
                // With filters {"a.txt","b.txt"}, scanning stops once both have matched (2 >= 2),
                // so later entries that would also match are never collected.
                if (quitByAllFilterHasDecompressed && listMatchFiles.Count >= arrFilters.Length)
                {
                    break;
                }
            }
            // The directory reader is closed before the same file is reopened as a raw stream for
            // seeking.
            zipFile.Close();

            FileStream zipStream = File.OpenRead(zipfile);
            ZipInputStream zipInputStream = new ZipInputStream(zipStream);
            byte[] buffer = new byte[4096];
            bool cancelUnzip = false;
            int unzipCount = 0;
            try
            {
                foreach (KeyValuePair<long, string> zipEntryStartPosition in dictZipEntryStartPosition)
                {
                    // Positioning the raw stream at the entry's local header and wrapping a fresh
                    // ZipInputStream makes GetNextEntry return exactly that entry.
                    zipStream.Position = zipEntryStartPosition.Key;
                    zipInputStream = new ZipInputStream(zipStream);
                    ZipEntry zipEntry = zipInputStream.GetNextEntry();
                    // No header at this offset ends the whole loop, so any remaining collected
                    // entries are not extracted.
                    if (zipEntry == null)
                    {
                        break;
                    }
                    // A case-insensitive name comparison confirms the seek landed on the entry
                    // that was collected for this offset; otherwise the offset is skipped.
                    bool mustUnzip = Operators.CompareString(zipEntry.Name, zipEntryStartPosition.Value, true) == 0;
                    if (!mustUnzip)
                    {
                        continue;
                    }

                    string targetPath;
                    // keepExistingPath recreates the archive's folder layout. Otherwise the path
                    // is flattened to the last name, and TrimEnd('/') turns a folder entry
                    // "docs/img/" into "img".
                    if (keepExistingPath)
                    {
                        targetPath = string.Concat(unzipTo, zipEntry.Name.Replace("/", "\\"));
                    }
                    else
                    {
                        targetPath = string.Concat(unzipTo, Path.GetFileName(zipEntry.Name.TrimEnd(new char[] { '/' })));
                    }

                    if (zipEntry.IsFile)
                    {
                        // Existing files are left untouched unless overWrite is set, and such
                        // entries get no callback.
                        if (File.Exists(targetPath) && !overWrite)
                        {
                            continue;
                        }
                        // Targets that resolve outside unzipTo, for example through ".." segments,
                        // are skipped silently.
                        if (!IsInsideFolder(unzipTo, targetPath))
                        {
                            continue;
                        }
                        if (AddressofUnzipEvent != null)
                        {
                            // Pre-write notification, with the fourth argument false. A handler
                            // that clears MustUnzip skips this file, and also setting CancelUnzip
                            // stops the loop.
                            UnzipEventArgs unzipEventArgs = new UnzipEventArgs(zipEntry.Name, targetPath, mustUnzip, false);
                            AddressofUnzipEvent(unzipEventArgs);
                            mustUnzip = unzipEventArgs.MustUnzip;
                            cancelUnzip = unzipEventArgs.CancelUnzip;
                            if (!mustUnzip)
                            {
                                if (cancelUnzip)
                                {
                                    break;
                                }
                                continue;
                            }
                        }
                        try
                        {
                            // Creates the parent folder, meaning the text up to and including the
                            // last backslash of the target path.
                            Folder.CheckFolder(Strings.Left(targetPath, Strings.InStrRev(targetPath, "\\", -1, CompareMethod.Binary)));
                            using (FileStream fileStream = File.Create(targetPath))
                            {
                                int count = zipInputStream.Read(buffer, 0, buffer.Length);
                                while (count > 0)
                                {
                                    fileStream.Write(buffer, 0, count);
                                    count = zipInputStream.Read(buffer, 0, buffer.Length);
                                }
                                fileStream.Close();
                            }
                            // A file is counted only after the copy finishes without an exception.
                            // A failed write is swallowed and not counted, but the post-write
                            // callback below still fires.
                            unzipCount++;
                        }
                        catch (Exception ex2)
                        {
                            ProjectData.SetProjectError(ex2);
                            ProjectData.ClearProjectError();
                        }
                        if (AddressofUnzipEvent != null)
                        {
                            // Post-write notification, with the fourth argument true; a
                            // CancelUnzip set here is honoured by the check after this branch.
                            UnzipEventArgs unzipEventArgs2 = new UnzipEventArgs(zipEntry.Name, targetPath, mustUnzip, true);
                            AddressofUnzipEvent(unzipEventArgs2);
                            mustUnzip = unzipEventArgs2.MustUnzip;
                            cancelUnzip = unzipEventArgs2.CancelUnzip;
                        }
                    }
                    else if (zipEntry.IsDirectory && IsInsideFolder(unzipTo, targetPath))
                    {
                        Folder.CheckFolder(targetPath);
                        unzipCount++;
                    }

                    if (cancelUnzip)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex3)
            {
                ProjectData.SetProjectError(ex3);
                ProjectData.ClearProjectError();
            }
            // Closes the reader wrapping the shared raw stream; the per-entry readers created
            // inside the loop are not closed individually.
            zipInputStream.Close();
            return unzipCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int unzip(string zipfile, string unzipTo)
        {
            return unzip(zipfile, unzipTo, true);
        }

        /// <summary>
        /// Extracts every entry by reading the archive sequentially. It returns the number of files
        /// written (folders are not counted), or -1 when an exception escapes the per-entry
        /// handling, discarding any partial count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int unzip(string zipfile, string unzipTo, bool isUtf8Encoding)
        {
            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipfile));
            int unzipCount = 0;
            try
            {
                // Trims trailing backslashes and appends a fixed suffix so entry names can be
                // concatenated directly.
                unzipTo = string.Concat(unzipTo.TrimEnd(new char[] { '\\' }), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223756));
                // Once set, this flag stays true, so every later entry name passes through
                // ReplaceWinIllegalPath before it becomes a target path.
                bool replaceIllegalPath = false;
                ZipEntry zipEntry;
                do
                {
                    zipEntry = zipInputStream.GetNextEntry();
                    if (zipEntry != null)
                    {
                        string targetPath;
                        if (replaceIllegalPath)
                        {
                            targetPath = string.Concat(unzipTo, ReplaceWinIllegalPath(zipEntry.Name.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223762), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223768))));
                        }
                        else
                        {
                            targetPath = string.Concat(unzipTo, zipEntry.Name.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223774), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223780)));
                        }

                        if (zipEntry.IsFile)
                        {
                            try
                            {
                                // Inside a do-while, continue jumps to the loop condition, so
                                // extraction proceeds with the next entry.
                                if (!IsInsideFolder(unzipTo, targetPath))
                                {
                                    continue;
                                }
                                // Ensures the parent folder exists, taking the text up to the last
                                // occurrence of a fixed separator string.
                                Folder.CheckFolder(Strings.Left(targetPath, Strings.InStrRev(targetPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223786), -1, CompareMethod.Binary)));
                                using (FileStream fileStream = File.Create(targetPath))
                                {
                                    byte[] buffer = new byte[4096];
                                    int count = zipInputStream.Read(buffer, 0, buffer.Length);
                                    while (count > 0)
                                    {
                                        fileStream.Write(buffer, 0, count);
                                        count = zipInputStream.Read(buffer, 0, buffer.Length);
                                    }
                                    unzipCount++;
                                    fileStream.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                ProjectData.ClearProjectError();
                            }
                            continue;
                        }

                        // A folder entry whose raw path does not exist yet switches on name
                        // cleaning for all later entries. The cleaned folder is created only if it
                        // stays inside unzipTo.
                        if (zipEntry.IsDirectory && !CheckFolderExists(targetPath))
                        {
                            replaceIllegalPath = true;
                            targetPath = ReplaceWinIllegalPath(targetPath);
                            if (IsInsideFolder(unzipTo, targetPath))
                            {
                                Folder.CheckFolder(targetPath);
                            }
                        }
                    }
                } while (zipEntry != null);
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                // Errors inside a single file write are caught above; reaching this point means
                // the stream itself failed, so -1 replaces the count.
                unzipCount = -1;
                ProjectData.ClearProjectError();
            }
            zipInputStream.Close();
            return unzipCount;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath, which collapses ".." segments, then does a
        /// case-insensitive prefix test. Base "C:\out" becomes "C:\out\", so "C:\outside\x" is
        /// rejected and "C:\out\..\win\a.dll", which resolves to "C:\win\a.dll", fails too. Paths
        /// that GetFullPath rejects yield false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string targetPath)
        {
            try
            {
                string basePath = Path.GetFullPath(baseFolder);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                return Path.GetFullPath(targetPath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool zipContains(string zipfile, string value)
        {
            return zipContains(zipfile, value, false);
        }

        /// <summary>
        /// Reports whether any lowercased entry name matches value, by suffix, by containment
        /// within fixed delimiters, or by prefix or pattern rules built from fixed strings. An
        /// archive whose directory lists no entries is rescanned sequentially. If ZipFile cannot
        /// open the file, the exception is swallowed and the result is false, without a fallback
        /// scan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool zipContains(string zipfile, string value, bool isEncodingUTF8)
        {
            bool result = false;
            try
            {
                value = value.ToLower();
                ZipFile zipFile = new ZipFile(zipfile);
                if (zipFile.Count <= 0)
                {
                    zipFile.Close();
                    result = zipContainsByStream(zipfile, value, isEncodingUTF8);
                }
                else
                {
                    ZipEntry[] array = zipFile.Cast<ZipEntry>().ToArray();
                    foreach (ZipEntry zipEntry in array)
                    {
                        string entryName = zipEntry.Name.ToLower();
                        if (entryName.StartsWith(string.Concat(value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223792)))
                            || entryName.EndsWith(value)
                            || CheckTextMatch(entryName, string.Concat(value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223798)), false)
                            || entryName.Contains(string.Concat(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223804), value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223810))))
                        {
                            result = true;
                            break;
                        }
                    }
                    zipFile.Close();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// Sequential version of the same match rules that stops at the first matching entry. Any
        /// read failure returns false, even if a match was already found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool zipContainsByStream(string zipfile, string value, bool isEncodingUTF8)
        {
            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipfile));
            bool result = false;
            value = value.ToLower();
            try
            {
                ZipEntry zipEntry;
                do
                {
                    zipEntry = zipInputStream.GetNextEntry();
                    if (zipEntry != null)
                    {
                        string entryName = zipEntry.Name.ToLower();
                        if (StartsWithText(entryName, string.Concat(value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223816)))
                            || entryName.EndsWith(value)
                            || CheckTextMatch(entryName, string.Concat(value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223822)), false)
                            || entryName.Contains(string.Concat(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223828), value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223834))))
                        {
                            result = true;
                            break;
                        }
                    }
                } while (zipEntry != null);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = false;
                ProjectData.ClearProjectError();
            }
            zipInputStream.Close();
            return result;
        }

        /// <summary>
        /// Counts two signature markers, found either by scanning the package archive or by
        /// checking two folders in the cached extraction of the package. The result is Craked when
        /// fewer than two markers are found, when AppleId is empty, or when AppleId equals a fixed
        /// value case-insensitively; otherwise it stays UnCraked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CrakedInfo CheckIPAFileIsCracked(PackageInfo pInfo, bool isNeedUnzipFile = false)
        {
            CrakedInfo result = CrakedInfo.UnCraked;
            int foundCount = 0;
            if (isNeedUnzipFile)
            {
                foundCount = countSignatureEntries(pInfo, ref result);
            }
            else
            {
                // Cache location is CachePackagesFolder followed by the package's file name and a
                // fixed suffix; each of the two expected subfolders adds one to the count.
                string packageFolder = string.Concat(Folder.CachePackagesFolder, Path.GetFileName(pInfo.PackagePath), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223840));
                if (Directory.Exists(string.Concat(packageFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223846))))
                {
                    foundCount++;
                }
                if (Directory.Exists(string.Concat(packageFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223878))))
                {
                    foundCount++;
                }
            }

            if (foundCount < 2 || pInfo.AppleId.Length == 0 || string.Compare(pInfo.AppleId, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223896), true) == 0)
            {
                result = CrakedInfo.Craked;
            }
            return result;
        }

        /// <summary>
        /// Counts entries whose final name equals either of two fixed names, stopping at two. Files
        /// shorter than 8 bytes, or that fail to open, give 0. Before scanning, a fixed marker in
        /// the file's last four bytes triggers reading a length value that is passed with a fixed
        /// key to UpdateInflaterParameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int countSignatureEntries(PackageInfo pInfo, ref CrakedInfo crakedInfo)
        {
            int foundCount = 0;
            try
            {
                FileStream fileStream = File.OpenRead(pInfo.PackagePath);
                ZipInputStream zipInputStream = new ZipInputStream(fileStream);
                if (fileStream.Length >= 8L)
                {
                    byte[] tailBytes = new byte[4];
                    // The last four bytes are read as ASCII and compared with a fixed marker.
                    fileStream.Seek(-4L, SeekOrigin.End);
                    fileStream.Read(tailBytes, 0, tailBytes.Length);
                    if (Operators.CompareString(((Encoding)GetAsciiEncoding()).GetString(tailBytes), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223928), false) == 0)
                    {
                        byte[] lengthBytes = new byte[5];
                        // The length value starts eight bytes from the end, just before the
                        // marker, and is decoded from offset 0 of this buffer.
                        fileStream.Seek(-8L, SeekOrigin.End);
                        fileStream.Read(lengthBytes, 0, lengthBytes.Length);
                        int length = ToInt32At(lengthBytes, 0);
                        UpdateInflaterParameters(zipInputStream, length, Encoding.UTF8.GetBytes(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223940)));
                    }
                    // The tail reads moved the stream position, and ZipInputStream reads from the
                    // current position, so the stream is rewound before entries are scanned.
                    fileStream.Seek(0L, SeekOrigin.Begin);
                    try
                    {
                        ZipEntry zipEntry;
                        do
                        {
                            zipEntry = zipInputStream.GetNextEntry();
                            if (zipEntry != null)
                            {
                                // Trailing slashes are trimmed so a folder entry such as "a/b/"
                                // compares by its last name "b".
                                string fileName = ((string)StringToString(zipEntry.Name)).TrimEnd(new char[] { '/', '\\' });
                                fileName = Path.GetFileName(fileName);
                                if (Operators.CompareString(fileName, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223960), true) == 0
                                    || string.Compare(fileName, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(223992), true) == 0)
                                {
                                    foundCount++;
                                }
                                // Two is the most this method can report, and reaching it ends the
                                // scan early.
                                if (foundCount >= 2)
                                {
                                    break;
                                }
                            }
                        } while (zipEntry != null);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
                zipInputStream.Close();
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                ProjectData.ClearProjectError();
            }
            return foundCount;
        }
    }
}
