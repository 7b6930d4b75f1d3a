/*
 * Looks up a screenshot plugin's download URL and file name for an iOS version in a locally cached
 * INI file. When a lookup comes back empty, a background thread fetches the file from the server
 * again and overwrites the cache. The caller polls until that thread signals or ends, then runs
 * the lookup once more. The download URL is stored encrypted and is decrypted with DES after
 * reading.
 */
using System;
using System.IO;
using System.Threading;
using MonoMac.Foundation;
using quameVik.CoreFoundation;

namespace ValroTra
{
	/// <summary>
	/// 截屏工具
	/// </summary>
	public sealed class ScreenshotHelper
	{
		#region 单实例
		private static ScreenshotHelper mScreenshotInstance = null;
		private static readonly object locker = new object ();

		public static ScreenshotHelper GetInstance ()
		{
			if (mScreenshotInstance == null) {
				lock (locker) {
					mScreenshotInstance = new ScreenshotHelper ();
				}
			}
			return mScreenshotInstance;
		}
		#endregion

		public ScreenshotHelper ()
		{

		}
		
		/// <summary>
		/// 截屏ini文件地址
		/// </summary>
		string MounterIniSettingUrl = "http://mounter.example/infopage/mounter.aspx";
		
		/// <summary>
		/// localIni
		/// </summary>
		private string mstrIniFilePath = Folder.Plugins + "mounter.ini";

        /// <summary>
        /// ReadFromServer sets this when it finishes, whether it saved data, got nothing or failed;
        /// the lookup methods clear it before starting a refresh and then poll it.
        /// </summary>
        private bool mIsWriteReady = false;
		private System.Threading.Thread mTdReadFromServer = null;
        private void ReadFromServerThread()
        {
			// A download thread that is still running is left alone rather than starting a second
			// one.
			if(mTdReadFromServer != null &&	mTdReadFromServer.ThreadState != ThreadState.Stopped)
				return;
						
			mTdReadFromServer = new Thread (ReadFromServer);
			mTdReadFromServer.IsBackground = true;
            mTdReadFromServer.Start();
        }

        /// <summary>
        /// 从指定URL上读取文件
        /// </summary>
        private void ReadFromServer()
        {
            try
            {
                // The cache is written only when text comes back, so an empty result leaves the
                // old file in place; a new file replaces the old one, stored as ASCII.
                string strContent = Common.GetContentStringFromUrl(MounterIniSettingUrl, NSStringEncoding.UTF8, 20000);

                if (!string.IsNullOrEmpty(strContent))
                {
					using (StreamWriter sw = new StreamWriter(mstrIniFilePath,false,System.Text.Encoding.ASCII)) {
                        sw.Write(strContent);
                    }
                }
                else
                {
                    Console.WriteLine("网络异常，获取不到配置文件的数据");
                }
                mIsWriteReady = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ReadFromServerThread \t" + ex.ToString());
                mIsWriteReady = true;
            }
		}

		/// <summary>
		/// 获取INI配置文件Section中指定Key对应的值
		/// </summary>
		/// <param name="sectionKey">INI文件Section的Name</param>
		/// <param name="valueKey">Section对应的Key的值</param>
		/// <returns></returns>
		private string GetIniSectionKey (string sectionKey, string valueKey)
		{
			//初始化返回值
			string strDownloadUrl = string.Empty;
			
			// Reads valueKey in section [sectionKey]. Lines are split on CRLF with blank lines
			// dropped, and the value is taken from the line after the header if its key matches,
			// or else from the line after that. For "[7.0]", "FileName=a.deb", "FilePath=xyz",
			// asking for FilePath gives "xyz". A missing file or section, too few lines or any
			// read error gives an empty string.
			if (!File.Exists (mstrIniFilePath)) {
				return strDownloadUrl;
			}
			
			try {
				string strIniContent = string.Empty;
				using (var sr = new StreamReader(mstrIniFilePath,System.Text.Encoding.ASCII,false)) {
					strIniContent = sr.ReadToEnd ();
				}
				if (!string.IsNullOrEmpty (strIniContent)) {
					string[] arrIniContent = strIniContent.Split(new string[]{"\r\n"},StringSplitOptions.RemoveEmptyEntries);
					
					string strFind = string.Format ("[{0}]", sectionKey);
					int nIndex = 0;
					foreach (var str in arrIniContent) {
						if (str == strFind) {
							// When the matching key comes first, only the text between the first
							// and second "=" is kept.
							string[] items = arrIniContent [nIndex + 1].Split ('=');
							if (items [0] == valueKey) {
								strDownloadUrl = items [1];
							} else {
								string delString = string.Format ("{0}=",valueKey);
								items = arrIniContent [nIndex + 2].Split(new string[]{delString},StringSplitOptions.RemoveEmptyEntries);
								strDownloadUrl = items [0];
							}
							break;
						}
						nIndex++;
					}
				}
			} catch {

			}
			return strDownloadUrl;
		}
		
		/// <summary>
		/// 获得截屏软件的下载地址
		/// </summary>
		/// <param name="strVersion">系统版本号</param>
		/// <returns>截屏软件下载URL</returns>
		public string GetScreenshotPluginDownloadUrl (string strVersion)
		{
			// The value is decrypted before the emptiness check, so the cache is refreshed and
			// read again when the decrypted result is empty.
			string strDownloadUrl = GetIniSectionKey (strVersion, "FilePath");
            string cKey = "KEY_HERE";
            strDownloadUrl = Common.DecryptDES(strDownloadUrl, cKey,cKey);
			
			if (strDownloadUrl.Length == 0) {
                mIsWriteReady = false;
                ReadFromServerThread();
                // Polls every 200 ms until ReadFromServer sets the flag or its thread has stopped.
                while (!mIsWriteReady && mTdReadFromServer.IsAlive)
                {
                    Thread.Sleep(200);
                }
				strDownloadUrl = GetIniSectionKey (strVersion, "FilePath");
				strDownloadUrl = Common.DecryptDES(strDownloadUrl, cKey, cKey);
			}
			
			return strDownloadUrl;
		}
		
		/// <summary>
		/// 根据iOS版本号，获取截屏软件的名字
		/// </summary>
		/// <param name="strVersion">iOS系统的版本号</param>
		/// <returns>返回软件的名字</returns>
		public string GetFileNameForVersion (string strVersion)
		{
			// Uses the same lookup-then-refresh steps for the FileName entry, without decryption.
			string strFileName = GetIniSectionKey (strVersion, "FileName");
			if (strFileName.Length == 0) {
                mIsWriteReady = false;
                ReadFromServerThread();
                while (!mIsWriteReady && mTdReadFromServer.IsAlive)
                {
                    Thread.Sleep(200);
                }
				strFileName = GetIniSectionKey (strVersion, "FileName");
			}
			return strFileName;
		}
	}
}
