using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace quameVik.CoreFoundation
{
	/// <summary>
	/// 公共函数类 (the Windows side of 001's Common: the members the Windows code calls)
	/// </summary>
	public static class Common
	{
		private static readonly object _lockException = new object();

		private static string _softVersion = string.Empty;
		private static string _macAddress = string.Empty;

		public static byte[] RgbKey
		{
			get { return Encoding.UTF8.GetBytes(RgbKeyString); }
		}

		public static string RgbKeyString
		{
			get { return "<RGBKEY>"; }
		}

		#region 数据转换
		public static T GetValue<T>(object dbData, T defaltValue)
		{
			T valueData = defaltValue;
			try
			{
				if (dbData != null && !(dbData is DBNull))
				{
					valueData = (T)Convert.ChangeType(dbData, typeof(T));
				}
			}
			catch
			{
			}
			return valueData;
		}

		/// <summary>
		/// windows环境下文件名非法字符会导致一些问题，将其替换
		/// </summary>
		public static string ReplaceWinIllegalName(string strName)
		{
			if (String.IsNullOrEmpty(strName))
				return String.Empty;

			strName = strName.Replace("\\", "_")
				.Replace("/", "_")
					.Replace(":", "_")
						.Replace("*", "_")
							.Replace("?", "_")
								.Replace("\"", "_")
									.Replace("<", "_")
										.Replace(">", "_")
											.Replace("|", "_")
												.Replace("\t", "_")
													.Replace("\n", "_")
														.Replace("\r", "_");
			return strName;
		}

		public static string FormatDeleteMessage(string path)
		{
			return "正在删除：" + path;
		}
		#endregion

		#region Log
		public static void Log(string msg)
		{
			WriteLog("log", msg);
		}

		public static void LogException(string msg)
		{
			LogException(msg, string.Empty);
		}

		public static void LogException(string msg, string funcName)
		{
			WriteLog("exception", funcName + "\r\n" + msg);
		}

		/// <summary>
		/// One file a day under the document folder's Log folder; write errors are swallowed.
		/// </summary>
		private static void WriteLog(string kind, string text)
		{
			lock (_lockException)
			{
				try
				{
					string folder = Folder.DocumentFolder + "\\Log";
					Folder.CheckFolder(folder);
					string fileName = string.Format("{0}\\{1}{2}.txt", folder, kind, DateTime.Now.ToString("yyyyMMdd"));
					File.AppendAllText(fileName, "======= Time:" + DateTime.Now.ToString() + "==========\r\n" + text + "\r\n", Encoding.UTF8);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region 序列化
		public static void Serialize<T>(string path, T obj)
		{
			using (FileStream stream = new FileStream(path, FileMode.Create))
			{
				new BinaryFormatter().Serialize(stream, obj);
			}
		}

		public static T Deserialize<T>(string path)
		{
			T result = default(T);
			try
			{
				if (File.Exists(path))
				{
					using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
					{
						result = (T)new BinaryFormatter().Deserialize(stream);
					}
				}
			}
			catch
			{
			}
			return result;
		}
		#endregion

		#region 界面
		public static Font CreateFont(string familyName, float size, FontStyle style)
		{
			return CreateFont(familyName, size, style, string.Empty);
		}

		/// <summary>
		/// Chinese languages get the GB2312 character set, the others the default one.
		/// </summary>
		public static Font CreateFont(string familyName, float size, FontStyle style, string langName)
		{
			byte charSet = (byte)((langName ?? "").ToLower().StartsWith("zh") ? 134 : 1);
			if (string.IsNullOrEmpty(familyName))
			{
				familyName = SystemFonts.DefaultFont.FontFamily.Name;
			}
			return new Font(familyName, size, style, GraphicsUnit.Point, charSet);
		}

		public static Form CheckFormExist(Type formType)
		{
			foreach (Form frm in Application.OpenForms)
			{
				if (frm.GetType() == formType)
				{
					return frm;
				}
			}
			return null;
		}

		public static Image ImageFromFile(string path)
		{
			return Utility.GetImageFormFile(path);
		}

		public static Image ReduceImageSize(Image sourceImage, Size desSize, bool iPhoneThumbnail, bool returnDestineSizeImage)
		{
			return Utility.GetThumbnail(sourceImage, desSize, iPhoneThumbnail, returnDestineSizeImage);
		}

		public static void OpenExplorer(string path)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.FileName = path;
			p.Start();
		}
		#endregion

		#region 网络
		public static bool NetworkIsAvailable()
		{
			return Http.IsConnected;
		}

		/// <summary>
		/// Returns null when the image cannot be had within iTime milliseconds.
		/// </summary>
		public static Image DownloadImage(string url, int iTime)
		{
			Image img = null;
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Timeout = iTime;
				using (WebResponse response = request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				{
					MemoryStream ms = new MemoryStream();
					stream.CopyTo(ms);
					ms.Position = 0;
					img = Image.FromStream(ms);
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString() + " " + url);
			}
			return img;
		}

		public static string GetMacAddress()
		{
			if (string.IsNullOrEmpty(_macAddress))
			{
				try
				{
					foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
					{
						if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.GetPhysicalAddress().GetAddressBytes().Length > 0)
						{
							_macAddress = nic.GetPhysicalAddress().ToString();
							break;
						}
					}
				}
				catch
				{
				}
			}
			return _macAddress;
		}
		#endregion

		#region 设备信息
		/// <summary>
		/// 获取软件版本信息
		/// </summary>
		public static string GetSoftVersion()
		{
			if (string.IsNullOrEmpty(_softVersion))
			{
				_softVersion = Application.ProductVersion;
			}
			return _softVersion;
		}
		#endregion

		#region 判断加密
		public static bool CheckIPAIsEncrypted(string strPath)
		{
			bool bEncrypt = false;
			try
			{
				using (FileStream stream = new FileStream(strPath, FileMode.Open))
				{
					bEncrypt = CheckIPAIsEncrypted(stream);
				}
			}
			catch
			{
			}
			return bEncrypt;
		}

		public static bool CheckIPAIsEncrypted(FileStream fileStream)
		{
			bool bEncrypt = false;
			byte[] buffer = new byte[4];
			fileStream.Seek(-4, SeekOrigin.End);
			fileStream.Read(buffer, 0, buffer.Length);
			if (Encoding.ASCII.GetString(buffer) == "send")
			{
				bEncrypt = true;
			}
			return bEncrypt;
		}
		#endregion
	}
}
