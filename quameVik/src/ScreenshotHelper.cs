using System;
using System.IO;
using System.Text;
using System.Threading;
using quameVik.CoreFoundation;

namespace quameVik
{
	/// <summary>
	/// 截屏工具: where the screenshot package for an iOS version is downloaded from and what it is
	/// called, read from the mounter ini the server gives (kept as Plugins\mounter.ini).
	/// </summary>
	public sealed class ScreenshotHelper
	{
		private static ScreenshotHelper mScreenshotInstance = null;
		private static readonly object locker = new object();

		public static ScreenshotHelper GetInstance()
		{
			if (mScreenshotInstance == null)
			{
				lock (locker)
				{
					mScreenshotInstance = new ScreenshotHelper();
				}
			}
			return mScreenshotInstance;
		}

		/// <summary>
		/// 截屏ini文件地址 (on the server of WebUrl)
		/// </summary>
		private string MounterIniSettingUrl
		{
			get { return WebUrl.Server + "/infopage/mounter.aspx"; }
		}

		private string mstrIniFilePath = Path.Combine(Folder.Plugins, "mounter.ini");
		private bool mIsWriteReady = false;
		private Thread mTdReadFromServer = null;

		private void ReadFromServerThread()
		{
			if (mTdReadFromServer != null && mTdReadFromServer.ThreadState != ThreadState.Stopped)
				return;
			mTdReadFromServer = new Thread(ReadFromServer);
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
				string strContent = Utility.GetContentStringFromUrl(MounterIniSettingUrl, Encoding.UTF8, 20000);
				if (!string.IsNullOrEmpty(strContent))
				{
					Folder.CheckFolder(Folder.Plugins);
					using (StreamWriter sw = new StreamWriter(mstrIniFilePath, false, Encoding.ASCII))
					{
						sw.Write(strContent);
					}
				}
			}
			catch (Exception ex)
			{
				Common.LogException(ex.ToString());
			}
			mIsWriteReady = true;
		}

		/// <summary>
		/// 获取INI配置文件Section中指定Key对应的值
		/// </summary>
		private string GetIniSectionKey(string sectionKey, string valueKey)
		{
			string strValue = string.Empty;
			if (!File.Exists(mstrIniFilePath))
			{
				return strValue;
			}
			try
			{
				string[] arrIniContent = File.ReadAllText(mstrIniFilePath, Encoding.ASCII).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				string strFind = string.Format("[{0}]", sectionKey);
				int nIndex = 0;
				foreach (var str in arrIniContent)
				{
					if (str == strFind)
					{
						string[] items = arrIniContent[nIndex + 1].Split('=');
						if (items[0] == valueKey)
						{
							strValue = items[1];
						}
						else
						{
							items = arrIniContent[nIndex + 2].Split(new string[] { valueKey + "=" }, StringSplitOptions.RemoveEmptyEntries);
							strValue = items[0];
						}
						break;
					}
					nIndex++;
				}
			}
			catch
			{
			}
			return strValue;
		}

		/// <summary>
		/// Reads the key; when the local ini lacks it, the ini is fetched from the server again.
		/// </summary>
		private string GetIniValue(string strVersion, string valueKey)
		{
			string strValue = GetIniSectionKey(strVersion, valueKey);
			if (strValue.Length == 0)
			{
				mIsWriteReady = false;
				ReadFromServerThread();
				while (!mIsWriteReady && mTdReadFromServer.IsAlive)
				{
					Thread.Sleep(200);
				}
				strValue = GetIniSectionKey(strVersion, valueKey);
			}
			return strValue;
		}

		/// <summary>
		/// 获得截屏软件的下载地址
		/// </summary>
		public string GetScreenshotPluginDownloadUrl(string strVersion)
		{
			string cKey = "KEY_HERE";
			return Utility.DecryptDES(GetIniValue(strVersion, "FilePath"), cKey, cKey);
		}

		/// <summary>
		/// 根据iOS版本号，获取截屏软件的名字
		/// </summary>
		public string GetFileNameForVersion(string strVersion)
		{
			return GetIniValue(strVersion, "FileName");
		}
	}
}
