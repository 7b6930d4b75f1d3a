/*
 * Static helpers for a desktop app: opening a path with the OS shell, trimming trailing slashes,
 * appending timestamped log entries to a daily text file, and downloading a URL's body as
 * HTML-decoded text. The methods share no state except the lock that serializes log writes.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;

namespace Welmero.CoreFoundation
{
    public static class CommonHelper
    {
        #region Windows/Mac
        static object locker = new object();
        /// <summary>
        /// Pairs of backslashes become forward slashes, so a leading pair turns into "//", and the
        /// result is started as a process so the shell opens it.
        /// </summary>
        public static void OpenExplorer(String path)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            if (path.StartsWith("\\\\"))
            {
                path = "/" + path.Replace("\\\\", "/");
            }
            else
            {
                path = path.Replace("\\\\", "/");
            }
            p.StartInfo.FileName = path;
            p.Start();
        }

        #endregion
        #region fileHelper
        /// <summary>
        /// Removes every trailing slash, so "a/b//" becomes "a/b".
        /// </summary>
        public static string TrimEndBlash(string str)
        {
            while (str.EndsWith("/"))
            {
                str = str.TrimEnd('/');
            }
            return str;
        }
        #endregion
        #region 日志记录 Log
        /// <summary>
        /// Writes under the desktop "logs" folder unless pathName is non-empty, appending to one
        /// file per day named log plus yyyyMMdd.
        /// </summary>
        public static void Log(string pathName, params object[] objTexts)
        {
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "/logs";
            if (!String.IsNullOrEmpty(pathName))
            {
                path = pathName;
            }
            // The lock keeps concurrent callers in this process from interleaving entries or
            // opening the same file at once.
            lock (locker)
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Exceptions while writing the file are discarded, but creating the directory
                // happens before this block and can still throw.
                try
                {
                    string fileName = string.Format("{0}/log{1}.txt", path, DateTime.Now.ToString("yyyyMMdd"));

                    // Opened in append mode with gb2312 encoding, so earlier entries for the same
                    // day are kept.
                    using (StreamWriter sw = new StreamWriter(fileName, true, Encoding.GetEncoding("gb2312")))
                    {
                        sw.WriteLine("======= Time:" + DateTime.Now.ToString() + "==========");
                        //加日记功能
                        foreach (var item in objTexts)
                        {
                            if (item != null)
                            {
                                sw.WriteLine(item.ToString());
                            }
                            else
                            {
                                // A null argument still leaves a placeholder line, so each entry
                                // has one line per argument.
                                sw.WriteLine(string.Format("text's type is {0}, and value is null.", typeof(object).ToString()));
                            }
                        }
                        sw.Flush();
                        sw.Close();
                    }

                }
                catch (Exception)
                { }
            }
        }
        #endregion

        /// <summary>
        /// 获取http某个URL的内容(指定编码类型和超时时长)
        /// </summary>
        public static string GetContentStringFromUrl(string url, Encoding encoding, int iTime)
        {

            string strError = "";


            // Passes an empty user agent, so the default browser headers are sent, and discards
            // the error text.
            return GetContentStringFromUrl(url, encoding, iTime, "", ref strError);
        }

        /// <summary>
        /// 获取http某个URL的内容(指定编码类型和超时时长)
        /// iTime:用于设置超时，单位毫秒；
        /// </summary>
        public static string GetContentStringFromUrl(string url,
            Encoding encoding, int iTime, string userAgent, ref string strError)
        {
            string result;
            try
            {
                HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);
                http.Timeout = iTime;
                http.AllowAutoRedirect = true;
                http.AllowWriteStreamBuffering = true;
                http.KeepAlive = true;
                // A null userAgent throws here; the catch turns that into an empty result.
                if (userAgent.Length > 0)
                {
                    http.UserAgent = userAgent;
                }
                else
                {
                    http.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/534.24 (KHTML, like Gecko) Chrome/11.0.696.65 Safari/534.24";
                    // The Accept header is sent only together with the default user agent.
                    http.Accept = "application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
                }
                WebResponse resHttp = http.GetResponse();
                Stream stream = resHttp.GetResponseStream();
                StreamReader sr = new StreamReader(stream, encoding);

                string strContent = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                // Entities are decoded, so "&amp;" becomes "&".
                result = HttpUtility.HtmlDecode(strContent);

            }
            catch (Exception ex)
            {
                // Failures return an empty string, the same as an empty page, so callers should
                // check strError to tell them apart.
                strError = ex.ToString();
                result = string.Empty;
            }

            return result;
        }


    }
}
