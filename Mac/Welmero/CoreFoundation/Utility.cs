/*
 * File-size formatting, ZIP extraction and lookup over SharpZipLib's ZipInputStream, and a
 * sleep-based wait. The filtered unzip overloads lead into the seven-parameter one, which writes
 * only entries that match a filter. It can notify a callback before and after each file, and it
 * can stop once cancelled or once every filter has matched. The overloads without filters extract
 * everything except __MACOSX entries. Both paths drop entries whose resolved path leaves the
 * target folder, create parent folders through Folder.CheckFolder, and return how many files were
 * written.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Collections.Generic;

namespace Welmero.CoreFoundation
{
  public static class Utility
  {
    public static string FormatFileSize(long filesize)
    {
      // Binary units with at most one decimal: 1572864 gives "1.5 MB", 1048576 gives "1 MB"
      // because "0.#" drops a zero decimal, and 1023 gives "1023 Bytes".
      if (filesize >= 1073741824)
      {
        double a = (filesize / (double)(1024 * 1024) / 1024);
        return a.ToString("0.#") + " GB";
      }
      if (filesize >= 1048576)
      {
        double a = (filesize / (double)(1024 * 1024));
        return a.ToString("0.#") + " MB";
      }
      if (filesize >= 1024)
      {
        return (filesize / (double)1024).ToString("0.#") + " KB";
      }
      return string.Format("{0} Bytes", filesize);
    }

    #region 解压
    public static int unzip(string zipfile, string unzipTo, string[] arrFilters)
    {
      return unzip(zipfile, unzipTo, arrFilters, true, true);
    }
    public static int unzip(string zipfile, string unzipTo, string[] arrFilters, bool keepExistingPath, bool overWrite)
    {
      return unzip(zipfile, unzipTo, arrFilters, keepExistingPath, overWrite, null);
    }
    public static int unzip(string zipfile, string unzipTo, string[] arrFilters, bool keepExistingPath, bool overWrite, UnZipEventHandler AddressofUnzipEvent)
    {
      return unzip(zipfile, unzipTo, arrFilters, false, keepExistingPath, overWrite, AddressofUnzipEvent);
    }
    public static int unzip(string zipfile, string unzipTo, string[] arrFilters, bool quitByAllFilterHasDecompressed, bool keepExistingPath, bool overWrite, UnZipEventHandler AddressofUnzipEvent)
    {
      ZipInputStream s = new ZipInputStream(File.OpenRead(zipfile));
      ZipEntry theEntry;
      List<string> lsDeCompressedSrc = new List<string>();
      byte[] data = new byte[4096];
      bool beCanceledUnZip = false;
      int countDecompressed = 0;

      // Null filters extract nothing and return 0, although the archive was already opened above.
      if (arrFilters == null) { s.Close(); return 0; }

      try
      {
        unzipTo = unzipTo.TrimEnd(new char[] { '/' }) + "/";
        for (int i = 0; i <= arrFilters.Length - 1; i++)
        {
          // Filters are lowercased in the caller's own array, and entry names are lowercased too,
          // so matching ignores case.
          arrFilters[i] = arrFilters[i].ToLower();
        }
        while ((theEntry = s.GetNextEntry()) != null)
        {
          string sFileInZipLower = theEntry.Name.ToLower();
          bool mustUnZip = false;
          foreach (string filter in arrFilters)
          {
            // An entry matches when its lowercased name equals a filter, ends with it, starts with
            // it as a top folder or contains it as a folder. For example, "payload" matches
            // "Payload/App/x" and "a/payload/b". Only the first matching filter is recorded.
            if (sFileInZipLower == filter
                || sFileInZipLower.EndsWith(filter)
                || sFileInZipLower.EndsWith("/" + filter)
                || sFileInZipLower.StartsWith(filter + "/")
                || sFileInZipLower.Contains(string.Format("/{0}/", filter))
               )
            {
              mustUnZip = true;
              // Holds the distinct filters that matched any entry, even one skipped further down;
              // this list drives the early stop.
              if (!lsDeCompressedSrc.Contains(filter))
              {
                lsDeCompressedSrc.Add(filter);
              }
              break;
            }
          }
          if (!mustUnZip) { continue; }
          string fileName = string.Empty;
          if (keepExistingPath)
          {
            // keepExistingPath keeps the entry's folders. Otherwise "a/b/c.txt" becomes unzipTo
            // plus "c.txt", so equal file names from different folders land on the same target.
            fileName = unzipTo + theEntry.Name.Replace(@"\", "/");
          }
          else
          {
            fileName = unzipTo + Path.GetFileName(theEntry.Name);
          }
          // Entries such as "../x" that resolve outside unzipTo are skipped.
          if (!IsInsideFolder(fileName, unzipTo)) { continue; }
          if (theEntry.IsFile)
          {
            // With overWrite false, an existing target is skipped before the callback runs and is
            // not counted.
            if (File.Exists(fileName) && !overWrite) { continue; }
            if (AddressofUnzipEvent != null)
            {
              // The callback runs with unziped false before writing and again with true after.
              // CancelUnzip from the second call replaces the first and decides the stop check.
              UnzipEventArgs e = new UnzipEventArgs(theEntry.Name, fileName, mustUnZip, false);
              AddressofUnzipEvent(e);
              mustUnZip = e.MustUnzip;
              beCanceledUnZip = e.CancelUnzip;
            }
            try
            {
              //确认创建目录
              Folder.CheckFolder(fileName.Substring(0, fileName.LastIndexOf("/")));
              // Copies the current entry in 4096-byte chunks; Read returns 0 at the end of the
              // entry, not of the archive.
              using (FileStream streamWriter = File.Create(fileName))
              {
                int size = s.Read(data, 0, data.Length);
                while (size > 0)
                {
                  streamWriter.Write(data, 0, size);
                  size = s.Read(data, 0, data.Length);
                }
                streamWriter.Close();
              }
              // A file is counted only when its copy finishes; a failure for one file is ignored
              // and extraction moves on.
              countDecompressed++;
            }
            catch (Exception ex)
            {
            }
            if (AddressofUnzipEvent != null)
            {
              UnzipEventArgs e = new UnzipEventArgs(theEntry.Name, fileName, mustUnZip, true);
              AddressofUnzipEvent(e);
              mustUnZip = e.MustUnzip;
              beCanceledUnZip = e.CancelUnzip;
            }
            // With filters "a" and "b" and quitByAllFilterHasDecompressed true, extraction stops
            // after the first file written once both filters have matched, since 2 >= 2.
            if (beCanceledUnZip
                || (quitByAllFilterHasDecompressed && lsDeCompressedSrc.Count >= arrFilters.Length) 
              ) { 
              break; 
            }
          }
          else if (theEntry.IsDirectory)
          {
            Folder.CheckFolder(fileName);
          }
        }
      }
      catch (Exception ex)
      {
      }
      // Reached after the last entry or after an exception ended the loop; either way the count so
      // far is returned.
      s.Close();
      return countDecompressed;
    }
    public static int unzip(string zipfile, string unzipTo)
    {
      return unzip(zipfile, unzipTo, true);
    }
    public static int unzip(string zipfile, string unzipTo, bool isUtf8Encoding)
    {
      ZipInputStream s = new ZipInputStream(File.OpenRead(zipfile));
      ZipEntry theEntry;
      int countDecompressed = 0;
      try
      {
          unzipTo = unzipTo.TrimEnd(new char[] { '/' }) + "/";
          do
          {
              theEntry = s.GetNextEntry();

              if (theEntry == null)
              {
                  break;
              }

              // Any entry whose name contains the __MACOSX metadata folder that macOS adds to
              // archives is skipped.
              if (theEntry.Name.Contains("__MACOSX"))
              {
                  continue;
              }

              string fileName = unzipTo + theEntry.Name.Replace(@"\", "/"); ;

              if (!IsInsideFolder(fileName, unzipTo))
              {
                  continue;
              }

              if (theEntry.IsFile)
              {
                  // 解压缩文件
                  try
                  {
                      //确认创建目录
                      Folder.CheckFolder(fileName.Substring(0, fileName.LastIndexOf("/")));
                      using (FileStream streamWriter = File.Create(fileName))
                      {
                          int size = 1024 * 100;
                          byte[] data = new byte[size];

                          size = s.Read(data, 0, data.Length);
                          while (size > 0)
                          {
                              streamWriter.Write(data, 0, size);
                              size = s.Read(data, 0, data.Length);
                          }

                          countDecompressed++;
                          streamWriter.Close();
                      }
                  }
                  catch { }
              }
              else if (theEntry.IsDirectory)
              {
                  //创建目录
                  Folder.CheckFolder(fileName);
              }

          } while (theEntry != null);

      }
      catch (Exception ex)
      {
          // Any stream error returns -1 instead of the partial count, unlike the filtered
          // overload.
          countDecompressed = -1;
      }
      s.Close();
      return countDecompressed;
    }
    private static bool IsInsideFolder(string fileName, string folder)
    {
      // Both paths go through GetFullPath, so ".." collapses: with unzipTo "/tmp/out/", "../etc/x"
      // resolves to "/tmp/etc/x" and fails. The root ends in '/' so "/tmp/outside" does not pass
      // for "/tmp/out". The second test accepts the folder itself, and the comparison is ordinal
      // and case-sensitive.
      string root = Path.GetFullPath(folder).TrimEnd(new char[] { '/' }) + "/";
      string full = Path.GetFullPath(fileName);
      return full.StartsWith(root, StringComparison.Ordinal) || full + "/" == root;
    }
    public static bool zipContains(string zipfile, string value)
    {
      ZipInputStream s = new ZipInputStream(File.OpenRead(zipfile));
      ZipEntry theEntry;
      bool founded = false;
      // Both sides are lowercased. value matches as a top folder, as a folder anywhere in the
      // name, or as any name suffix, so "log" also matches "catalog"; read errors return false.
      value = value.ToLower();
      try
      {
        do
        {
          theEntry = s.GetNextEntry();
          if (theEntry != null)
          {
            string fileName = theEntry.Name.ToLower();
            if (fileName.StartsWith(value + "/")
                || fileName.EndsWith(value)
                || fileName.EndsWith(value + "/")
                || fileName.Contains("/" + value + "/")
              )
            { 
              founded = true;
              break; 
            }
          }
        } while (theEntry != null);
      }
      catch (Exception ex)
      {
        founded = false;
      }
      s.Close();
      return founded;
    }

    #endregion

    /// <summary>
    /// Busy-waits in 50 ms steps. Elapsed time is measured from the UTC clock, so a wait that
    /// crosses midnight lasts the requested time.
    /// </summary>
    public static void WaitSeconds(double timer)
    {
      DateTime g=DateTime.UtcNow;
      do
      {
        // The do-while sleeps at least once, so a timer of 0 or less still waits 50 ms. The wait
        // ends on the first step whose elapsed time exceeds timer.
        System.Threading.Thread.Sleep(50); //50ms
      } while ((DateTime.UtcNow - g).TotalSeconds <= timer);
    }
  }
}
