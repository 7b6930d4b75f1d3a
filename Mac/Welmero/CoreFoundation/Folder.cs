/*
 * Computes the app's per-user folders under Library/Application Support and under the system temp
 * directory. Every property except DocumentFolder calls CheckFolder on each read and returns a
 * path ending in "/". CheckFolder creates any missing ancestors one level at a time.
 */
using System;
using System.IO;

namespace Welmero.CoreFoundation
{
  public sealed class Folder
  {
    #region Paths

    public static string CacheFolder
    {
      get
      {
        // DocumentFolder has no trailing slash, so the added slash gives ".../Welmero/Caches/".
        string path = string.Format("{0}/Caches/", DocumentFolder);
        // The result of CheckFolder is ignored, so the path is returned even if it could not be
        // created.
        CheckFolder(path);
        return path;
      }
    }

    public static string TempFolder
    {
      get
      {

        // Path.GetTempPath ends with a separator here, so nothing is inserted before "Welmero/".
        string path = string.Format("{0}Welmero/", Path.GetTempPath());
        CheckFolder(path);
        Console.WriteLine("TempFolder:" + path);
        return path;
      }
    }

    public static string DocumentFolder
    {
      get
      {
        // The home folder is trimmed of any trailing '/' and given exactly one, so "/Users/x" and
        // "/Users/x/" both lead to ".../Library/Application Support/..." with no trailing slash;
        // nothing is created here.
        string path = string.Format("{0}Library/Application Support/Welmero"
          , Environment.GetFolderPath(Environment.SpecialFolder.Personal).TrimEnd(new char[] { '/' }) + "/");
        return path;
      }
    }

    public static string PublicStaging
    {
      get
      {
        // Reading TempFolder here also creates and logs the temp folder before this subfolder.
        var path = string.Format("{0}PublicStaging/", TempFolder);
        CheckFolder(path);
        Console.WriteLine("PublicStaging:" + path);
        return path;
      }
    }

    public static string Plugins
    {
      get
      {
        string path = string.Format("{0}/Plugins/", (DocumentFolder));
        CheckFolder(path);
        return path;
      }
    }

    #endregion


    #region Files

    public static bool CheckFolder(string path)
    {
      try
      {
        if (!Directory.Exists(path))
        {
          // Backslashes become '/' and empty segments are dropped. Each prefix is rebuilt with a
          // leading '/' unless it starts with "~", so "/a/b/c/" yields "/a", "/a/b" and "/a/b/c".
          string[] arrPath = path.Replace("\\", "/").Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
          for (int i = 1; i <= arrPath.Length; i++)
          {
            string p = string.Join("/", arrPath, 0, i);
            if (!p.StartsWith("~") && !p.StartsWith("/"))
            {
              p = "/" + p;
            }

            if (!string.IsNullOrEmpty(p) && p != "~" && !Directory.Exists(p))
            {
              try
              {
                // A failure at one level is ignored; the final Directory.Exists decides the
                // result.
                Directory.CreateDirectory(p);
              }
              catch (Exception ex)
              {
              }
            }

          }
          return Directory.Exists(path);
        }
        return true;

      }
      catch
      {
        // Any other exception, such as the one from a null path, returns false.
        return false;
      }
    }

    #endregion
  }
}
