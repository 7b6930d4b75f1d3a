/*
 * Static helpers for a MonoMac desktop app: launching a path with Process, trimming trailing
 * slashes, appending entries to a per-day log file, fetching URL content, DES-decrypting Base64
 * text and shortening strings for display. Both GetContentStringFromUrl overloads lead into
 * GetContentStringFromUrlWithNSData. That method makes a blocking NSUrlConnection request and
 * reports failure through an NSError rather than an exception. The string overloads then decode
 * the returned bytes with the caller's encoding. Log is the only member that touches shared state,
 * and it serializes every writer on one static lock.
 */
using MonoMac.AppKit;
using MonoMac.Foundation;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Welmero.CoreFoundation
{
  /// <summary>
  /// 公共函数类
  /// </summary>
  public static class Common
  {
    #region vars

    // Locks for thread safe behaviour
    private static Object locker = new Object();
    #endregion

    #region methods

    /// <summary>
    /// 打开资源管理器（如果是共享窗口，请使用“///ip///文件夹名”，如果是绝对窗口，请使用“文件夹名”）
    /// </summary>
    /// <param name="path"></param>
    public static void OpenExplorer(string path)
    {
      Process StartExplorer = new Process();
      // A path starting with two backslashes is treated as a share: each backslash pair becomes
      // "/" and one more "/" is prepended, so "\\host\dir" becomes "//host\dir"; single
      // backslashes are left as they are.
      if (path.StartsWith(@"\\"))
      {
        path = "/" + path.Replace(@"\\", "/");
      }
      else
      {
        path = path.Replace(@"\\", "/");
      }
      StartExplorer.StartInfo.FileName = path;
      StartExplorer.Start();
    }

    public static string TrimEndBlash(string str)
    {
      // TrimEnd removes every trailing '/' in one call, so "a//" becomes "a" and "///" becomes an
      // empty string; str must not be null.
      while (str.EndsWith("/"))
      {
        str = str.TrimEnd(new char[] { '/' });
      }
      return str;
    }

    #region Log
    /// <summary>
    /// 记录Log
    /// </summary>
    /// <param name="pathName"></param>
    public static void Log(string pathName, params object[] objTexts)
    {
      string saveFolderName = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Desktop) + "/logs";
      // A non-empty pathName replaces the default desktop "logs" folder entirely rather than being
      // appended to it.
      if (!string.IsNullOrEmpty(pathName)) { saveFolderName = pathName; }
      // The lock covers both folder creation and the append, so blocks from concurrent callers do
      // not interleave. Errors from CreateDirectory reach the caller, while errors during writing
      // are swallowed by the catch below.
      lock(locker)
      {
        if (!Directory.Exists(saveFolderName))
        {
          Directory.CreateDirectory(saveFolderName);
        }
        try
        {
          // One file per local day, named "log" plus the date as yyyyMMdd and opened in append
          // mode, so each call adds a header line followed by one line per argument.
          string fileName = string.Format("{0}/log{1}.txt", saveFolderName, DateTime.Now.ToString("yyyyMMdd"));
          using (StreamWriter stream = new StreamWriter(fileName, true, Encoding.GetEncoding("gb2312")))
          {
            stream.WriteLine("======= Time:" + DateTime.Now.ToString() + "==========");
            foreach (var objText in objTexts)
            {
              if (objText != null)
              {
                stream.WriteLine(objText.ToString());
              }
              else
              {
                // A null argument still produces a line, so the number of lines always matches the
                // number of arguments.
                stream.WriteLine(string.Format("text's type is {0}, and value is null.",typeof(object).ToString()));
              }
            }
            stream.Flush();
            stream.Close();
          }
        }
        catch (Exception ex)
        {
        }
      }
    }

    #endregion

    #region 网络相关
    /// <summary>
    /// 获取指定URL的字符串内容
    /// </summary>
    /// <param name="url">指定的URL</param>
    /// <returns>指定URL的字符串内容</returns>
    public static string GetContentStringFromUrl(string url, NSStringEncoding encoding, int iTime)
    {
      NSError strError = null;
      // Discards the error for callers that only want the text.
      return GetContentStringFromUrl(url, encoding, iTime, ref strError);
    }
    /// <summary>
    /// 获取指定URL的字符串内容
    /// </summary>
    /// <param name="url">指定的URL</param>
    /// <returns>指定URL的字符串内容</returns>
    public static string GetContentStringFromUrl(string url, NSStringEncoding encoding, int iTime, ref NSError strError)
    {
      string strResult = string.Empty;

      // Returns an empty string, not null, when no data came back; strError then carries the
      // reason.
      NSData nsData = GetContentStringFromUrlWithNSData(url, encoding, iTime, ref strError);
      if (nsData != null)
      {
        NSString strResBody = NSString.FromData(nsData, encoding);
        strResult = strResBody.ToString();
      }
      return strResult;
    }
    /// <summary>
    /// 获取指定URL的字符串内容
    /// </summary>
    /// <param name="url">指定的URL</param>
    /// <returns>指定URL的字符串内容</returns>
    public static NSData GetContentStringFromUrlWithNSData(string url, NSStringEncoding encoding, int iTime, ref NSError strError)
    {
      NSData res = null;
      try
      {
        using (NSAutoreleasePool NsPool = new NSAutoreleasePool())
        {
          NSUrl nsUrl = NSUrl.FromString(url);
          // iTime is the timeout in seconds; ignoring the local cache makes every call go to the
          // server.
          NSUrlRequest nsUrlReq = new NSUrlRequest(nsUrl, NSUrlRequestCachePolicy.ReloadIgnoringLocalCacheData, iTime);
          NSUrlResponse nsResponse = new NSUrlResponse();
          // Blocks the calling thread until the response arrives or the timeout expires.
          res = NSUrlConnection.SendSynchronousRequest(nsUrlReq, out nsResponse, out strError);
        }

      }
      catch (Exception ex)
      {
        // Exceptions are turned into an NSError whose domain is the exception text, with code 0,
        // so callers check a single error channel.
        strError = new NSError((NSString)ex.ToString(), 0);
        Console.WriteLine(ex.ToString());
      }
      return res;
    }
    #endregion

    public static string DecryptDES(string decryptString, string pKey, string iKey)
    {
      try
      {
        // The key is padded with spaces or cut to exactly 8 characters, e.g. "abc" becomes "abc
        // ", to fit the 8-byte DES key; the IV string is used as given, so it has to encode to 8
        // bytes.
        byte[] rgbKey = Encoding.UTF8.GetBytes(pKey.PadRight(8).Substring(0, 8));
        byte[] rgbIV = Encoding.UTF8.GetBytes(iKey);
        byte[] inputByteArray = Convert.FromBase64String(decryptString);
        DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
        System.IO.MemoryStream mStream = new System.IO.MemoryStream();
        CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
        cStream.Write(inputByteArray, 0, inputByteArray.Length);
        cStream.FlushFinalBlock();
        return Encoding.UTF8.GetString(mStream.ToArray());
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
      }
      // On any failure, including malformed Base64, the input is returned unchanged.
      return decryptString;
    }

    //截取指定长度的字加…
    public static string GetShortString(string value, int maxLength, int rightPaddingLength)
    {
      string result = value.Trim();
      if (result.Length > maxLength)
      {
        // Keeps the head and the last rightPaddingLength characters around "...", so the result is
        // exactly maxLength long: 20 characters with maxLength 10 and rightPaddingLength 2 give 5
        // + 3 + 2. This needs maxLength >= rightPaddingLength + 3.
        result = Strings.Left(result, maxLength - rightPaddingLength - 3) + "..." + Strings.Right(result, rightPaddingLength);
      }
      return result;
    }

    #endregion
  }
}
