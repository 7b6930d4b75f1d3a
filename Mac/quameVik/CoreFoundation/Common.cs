/*
 * Helpers for converting strings to numbers, decrypting DES text, fetching URL contents through
 * Foundation, cleaning file names, shortening text, locating bundle resources, detecting a
 * four-byte file trailer, and running SQLite queries. TypeConverter.Str2Int falls back to
 * Str2Float when an integer parse fails. Common caches the version string in a static field after
 * the first read. Sqlite3Class.ExecuteSQL turns the reader from ExecuteReader into a DataTable,
 * and CheckExistData builds on ExecuteSQL. Each of these three reports failure through errMsg or
 * an empty result rather than by throwing.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;
using System.Reflection;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using MonoMac.AppKit;

namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Convert类,重写System.Convert类，减少Try/Catch的使用
	/// </summary>
	public sealed class TypeConverter
	{
		/// <summary>
		/// 字符串转换成整形数据类型
		/// </summary>
		/// <param name="str">需要进行转换的字符串.</param>
		/// <param name="defValue">默认值</param>
		/// <returns>成功返回值,失败返回指定值.</returns>
		public static int Str2Int(string str, int defValue)
		{
			//特殊处理
			if (string.IsNullOrEmpty(str) || str.Trim().Length >= 11
			    || !System.Text.RegularExpressions.Regex.IsMatch(str.Trim(), @"^([-]|[0-9])[0-9]*(\.\w*)?$"))
				return defValue;

			// At this point the trimmed text is under 11 characters and matches the numeric
			// pattern. int.TryParse also accepts surrounding whitespace, so " 42 " returns 42.
			int intValue;
			if (int.TryParse(str, out intValue))
				return intValue;
			// Input such as "12.7" fails the integer parse and is rounded here: Str2Float gives
			// 12.7f and Convert.ToInt32 gives 13. A ten-digit value above int.MaxValue, such as
			// "9999999999", reaches Convert.ToInt32 as a float out of range and raises
			// OverflowException. Str2Float tests the untrimmed string, so " 12.5" returns
			// defValue.
			return Convert.ToInt32(Str2Float(str, defValue));
		}
		/// <summary>
		/// 字符串转换为整型数据类型
		/// </summary>
		/// <param name="str">需要进行转换的字符串.</param>
		/// <returns>成功返回值,失败返回默认值0.</returns>
		public static int Str2Int(string str)
		{
			return Str2Int(str,0);
		}

		//----字符串转其他类型------------------------------
		/// <summary>
		/// 字符串转换为浮点型数据类型
		/// </summary>
		/// <param name="strValue">需要进行转换的字符串.</param>
		/// <param name="defValue">默认值</param>
		/// <returns>成功返回值,失败返回指定默认值.</returns>
		public static float Str2Float(string strValue, float defValue)
		{
			//特殊处理
			if (string.IsNullOrEmpty(strValue) || strValue.Length > 10)
				return defValue;

			// float.TryParse writes 0 into intValue when it fails. Text such as "1.abc", which
			// matches the pattern, therefore returns 0 rather than defValue.
			float intValue = defValue;
			if(!string.IsNullOrEmpty(strValue))
			{
				// The pattern requires a leading '-' or digit, then digits, then an optional '.'
				// followed by word characters.
				bool IsFloat = System.Text.RegularExpressions.Regex.IsMatch(strValue, @"^([-]|[0-9])[0-9]*(\.\w*)?$");
				if(IsFloat)
					float.TryParse(strValue, out intValue);
			}
			return intValue;
		}
	}
	
	public static class Common {
		
		private static readonly object _lockException = new object();
		
		/// <summary>
		/// Stays empty until GetSoftVersion first reads Info.plist. Every later call returns this
		/// cached value.
		/// </summary>
		private static string _softVersion = string.Empty;
		private static string _systemName = string.Empty;
		private static string _macAddress = string.Empty;
		
		#region 加密
		/// <summary>
		/// DES解密
		/// </summary>
		/// <param name="decryptString">密文</param>
		/// <param name="pKey">私钥</param>
		/// <param name="iKey">公钥</param>
		/// <returns>明文</returns>
		public static string DecryptDES (string decryptString, String pKey, String iKey)
		{
			try {
				// The key is padded with spaces or cut to exactly 8 characters, the DES key size.
				// For example, "abc" becomes "abc" followed by five spaces. The IV bytes are taken
				// from iKey unchanged.
				Byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes (pKey.PadRight (8).Substring (0, 8));
				Byte[] rgbIV = System.Text.Encoding.UTF8.GetBytes (iKey);

				// The ciphertext must be Base64. Malformed input throws and is handled by the
				// catch below.
				Byte[] inputByteArray = Convert.FromBase64String (decryptString);

				System.Security.Cryptography.DESCryptoServiceProvider dCSP = new System.Security.Cryptography.DESCryptoServiceProvider ();
				System.IO.MemoryStream mStream = new System.IO.MemoryStream ();

				System.Security.Cryptography.CryptoStream cStream = new System.Security.Cryptography.CryptoStream (mStream,
			                                                                                                      dCSP.CreateDecryptor (rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Write);

				cStream.Write (inputByteArray, 0, inputByteArray.Length);
				cStream.FlushFinalBlock ();
				// Writing through the decrypting CryptoStream and calling FlushFinalBlock removes
				// the padding, so mStream holds exactly the plaintext bytes.
				return System.Text.Encoding.UTF8.GetString (mStream.ToArray ());
			} catch (Exception e) {
				Console.WriteLine (e.ToString ());
			}
			// On any failure (bad Base64, wrong key length, bad padding) the ciphertext itself is
			// returned unchanged.
			return decryptString;
		}

		public static byte[] RgbKey{
			get { return System.Text.Encoding.UTF8.GetBytes(RgbKeyString); }
		}

		public static string RgbKeyString{
			get { return "<RGBKEY>"; }
		}
		#endregion

		#region 打开文件文件到对应的浏览器目录
		public static void OpenExplorer(string path) {
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			// "\\\\" is two backslash characters. For example, \\host\share becomes //host\share:
			// the pair becomes "/" and a leading "/" is added. Single backslashes are left as they
			// are.
			if (path.StartsWith("\\\\"))
			{
				path = "/" + path.Replace("\\\\", "/");
			}else{
				path = path.Replace("\\\\", "/");
			}
			p.StartInfo.FileName = path;
			p.Start();
		}
		#endregion

		#region 获取文件内容
		/// <summary>
		///从网页地址，下载文本文件，获取数据
		/// </summary>
		/// <returns>成功：获取文件信息，失败：为空</returns>
		/// <param name='url'>页面地址</param>
		/// <param name='encoding'>文本编码方式</param>
		/// <param name='iTime'>超时</param>
		public static string GetContentStringFromUrl(string url, NSStringEncoding encoding, int iTime)
		{
			NSError strError = null;
			return GetContentStringFromUrl(url, encoding, iTime,ref strError);
		}
		
		public static string GetContentStringFromUrl(string url, NSStringEncoding encoding, int iTime, ref NSError strError)
		{
			string strData = String.Empty;
			
			// An empty string comes back both when no data arrives and when the bytes cannot be
			// decoded with the given encoding.
			NSData data = GetContentStringFromUrlWithNSData(url, encoding, iTime, ref strError);
			if (data != null) {
				NSString strContent = NSString.FromData (data, encoding);
				if (strContent != null)
					strData = strContent.ToString ();
			}
			
			return strData;
		}
		
		public static NSData GetContentStringFromUrlWithNSData(string url, NSStringEncoding encoding, int iTime, ref NSError strError)
		{
			NSData NSdata = null;
			
			try
			{
				// The autorelease pool drains the Objective-C objects created during this
				// synchronous request when the using block ends.
				using (NSAutoreleasePool pool = new NSAutoreleasePool()) {
					
					NSUrl nsUrl = NSUrl.FromString(url);
					// iTime is the request timeout in seconds. The cache policy forces a fresh
					// load instead of using locally cached data.
					NSUrlRequest request = new NSUrlRequest(nsUrl, NSUrlRequestCachePolicy.ReloadIgnoringLocalCacheData, (double)iTime);
					 
					NSUrlResponse resp = new NSUrlResponse();
					NSdata = NSUrlConnection.SendSynchronousRequest(request, out resp, out strError);
					
					request.Dispose();
					resp.Dispose();
				}
			}
			catch (Exception exp)
			{
				// A managed exception is turned into an NSError whose domain is the exception text
				// and whose code is 0, so callers check only strError.
				strError = new NSError((NSString)exp.ToString (), 0);
				Console.WriteLine(exp.ToString());
			}
			
			return NSdata;
		}
		#endregion
		
		#region 替换windows非法文件名
		/// <summary>
		/// windows环境下文件名非法字符会导致一些问题，将其替换
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		public static string ReplaceWinIllegalName(string strName)
		{
			if (String.IsNullOrEmpty(strName))
				return String.Empty;
			
			// Each character that Windows rejects in file names, plus tab and line breaks, becomes
			// an underscore. For example, a:b?.txt becomes a_b_.txt.
			strName = strName.Replace("\\","_")
				.Replace("/","_")
					.Replace(":","_")
						.Replace("*","_")
							.Replace("?","_")
								.Replace("\"","_")
									.Replace("<","_")
										.Replace(">","_")
											.Replace("|","_")
												.Replace("\t","_")
													.Replace("\n","_")
														.Replace("\r","_");
			
			return strName;
		}
		#endregion

		#region 获取资源路径

		//获取资源文件目录
		public static string GetResourcePath(){
			//替换掉该目录中的最后一级目录，换成Resources 
			string path = Path.GetDirectoryName (Assembly.GetExecutingAssembly ().Location);
			// The last directory of the assembly path is replaced, so /a/b/c becomes
			// /a/b/Resources. A path with no "/" makes LastIndexOf return -1 and Substring throw.
			path = path.Substring (0, path.LastIndexOf ("/")) + "/Resources";
			return path;
		}
		public static string GetLocalStrings (string key)
		{
			return NSBundle.MainBundle.LocalizedString (key, string.Empty);
		}
		/// <summary>
		/// Null and DBNull give defaltValue. Otherwise Convert.ChangeType converts the value, and
		/// any conversion failure is swallowed. For example, GetValue&lt;int&gt;(5L, -1) is 5 and
		/// GetValue&lt;int&gt;("abc", -1) is -1.
		/// </summary>
		public static T GetValue<T>(object dbData, T defaltValue){
			T valueData = defaltValue;
			
			try{
				if (dbData != null && !(dbData is DBNull)){
					valueData = (T)Convert.ChangeType(dbData, typeof(T));
				}
				else{
					valueData = defaltValue;
				}
			}catch{
			}
			
			return valueData;
		}
		#endregion

		#region 判断加密
		public static bool CheckIPAIsEncrypted(string strPath)
		{
			bool bEncrypt = false;
			try{
				// Any I/O error, including a missing file or one shorter than four bytes, leaves
				// the result false.
				using (FileStream stream = new FileStream(strPath, FileMode.Open)){
					bEncrypt = CheckIPAIsEncrypted(stream);
				}
			}catch{
			}
			return bEncrypt;
		}
		public static bool CheckIPAIsEncrypted(FileStream fileStream)
		{
			bool bEncrypt = false;
			
			byte[] buffer = new byte[4];
			
			// Only the final four bytes are read and compared as ASCII with "send". The stream is
			// left positioned at its end.
			fileStream.Seek(-4, SeekOrigin.End);
			fileStream.Read(buffer, 0, buffer.Length);
			
			if (System.Text.Encoding.ASCII.GetString(buffer) == "send"){
				bEncrypt = true;
			}
			
			return bEncrypt;
		}
		#endregion

		#region 截取字符
		public static string GetShortString(string value, int maxLength){
			return GetShortString(value, maxLength, 3);
		}
		
		public static string GetShortString(string value, int maxLength, int rightPaddingLength) {
			string ss= value.Trim();
			// The left piece is maxLength - rightPaddingLength - 3 characters, so the result is
			// exactly maxLength long. For example, maxLength 10 with padding 3 gives 4 characters,
			// "...", then the last 3 characters.
			if (ss.Length > maxLength)
				ss= Strings.Left(ss, maxLength - rightPaddingLength - 3)+ "..."+ Strings.Right(ss, rightPaddingLength);
			return ss;
		}
		#endregion
		
		#region 设备信息
		/// <summary>
		/// 获取软件版本信息
		/// </summary>
		/// <returns></returns>
		public static string GetSoftVersion(){
			// The plist is read only while the cache is empty. It sits in the parent of the
			// assembly directory: /a/b/c leads to /a/b/Info.plist.
			if (string.IsNullOrEmpty (_softVersion)) {
				//获取目录
				string path = Path.GetDirectoryName (Assembly.GetExecutingAssembly ().Location);
				path = path.Substring (0, path.LastIndexOf ("/"));
				string path1 = path + "/Info.plist";
				NSDictionary infoPlist = NSDictionary.FromFile (path1) as NSDictionary;
				_softVersion = infoPlist [new NSString ("CFBundleShortVersionString")].ToString ();
			}
			
			return _softVersion;
		}
		#endregion
	}

	public sealed class Sqlite3Class
	{
		#region 公共函数
		//格式化字符串（处理'号）
		public static string FormateSqlString(string sql){
			if (String.IsNullOrEmpty(sql))
				return String.Empty;
			
			// Doubling each single quote lets a value sit inside a SQL string literal, so O'Brien
			// becomes O''Brien.
			return sql.Replace("'", "''");
		}
		
		//检测数据库中是否存在对应的数据记录
		public static bool CheckExistData(string sql, Mono.Data.Sqlite.SqliteConnection conn, ref string errMsg){
			DataTable dtRecord = Sqlite3Class.ExecuteSQL(sql, conn, ref errMsg);
			// A failed query and a query with no rows both give false.
			return dtRecord != null && dtRecord.Rows.Count > 0;
		}
		
		#region 数据库查询 - ExecuteSQL
		/// <summary>
		/// sqlite数据库查询
		/// </summary>
		/// <param name="sql">执行语句</param>
		/// <param name="conn">数据库连接</param>
		/// <returns></returns>
		public static DataTable ExecuteSQL(string sql, Mono.Data.Sqlite.SqliteConnection conn){
			string errMsg = string.Empty;
			return ExecuteSQL(sql, conn, ref errMsg);
		}
		/// <summary>
		/// sqlite数据库查询
		/// </summary>
		/// <param name="sql">执行语句</param>
		/// <param name="conn">数据库连接</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns></returns>
		public static DataTable ExecuteSQL(string sql, Mono.Data.Sqlite.SqliteConnection conn, ref string errMsg){
			// When ExecuteReader fails, the returned table has no columns and no rows, and the
			// error text is in errMsg.
			DataTable dt = new DataTable();
			
			try{
				using (Mono.Data.Sqlite.SqliteDataReader reader = Sqlite3Class.ExecuteReader(sql, conn, ref errMsg)){
					//this DataTable return data.
					if (reader != null){
						int iFieldCount = reader.FieldCount;
						for (int i = 0; i < iFieldCount; i++){
							// Each column's name and type come from the reader, so the table
							// mirrors the query's result shape.
							dt.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
						}
						dt.BeginLoadData();
						
						// One buffer is refilled for every row. Rows.Add builds a new row from the
						// array's contents.
						object[] values = new object[iFieldCount];
						while (reader.Read()){
							for (int i = 0; i < iFieldCount; i++){
								if(reader.IsDBNull(i))
									values[i] = DBNull.Value;
								else
									values[i] = reader[i];
							}
							dt.Rows.Add(values);
						}
						
						dt.EndLoadData();
						reader.Close();
						reader.Dispose();
					}
				}
			}catch (Exception exp){
				Console.WriteLine(exp.ToString());
			}
			// return datatable.
			return dt;
		}
		#endregion
		
		/// <summary>
		/// 创建连接
		/// </summary>
		/// <param name="connectionString"></param>
		/// <returns></returns>
		public static Mono.Data.Sqlite.SqliteConnection CreateConnection(string connectionString) {
			Mono.Data.Sqlite.SqliteConnection conn = null;
			try{
				conn = new Mono.Data.Sqlite.SqliteConnection(connectionString);
				// Open runs inside the try, so a bad path or connection string lands in the catch.
				conn.Open();
			}catch (Exception exp){
				Console.WriteLine(exp.ToString());
				try{
					if (conn != null && conn.State == ConnectionState.Open){
				conn.Close();
					}
				}catch{
				}
				// Callers receive null when the connection could not be opened.
				conn = null;
			}
			return conn;
		}
		
		/// <summary>
		/// 通过资料库文件创建连接
		/// </summary>
		/// <param name="dbFile">资料库文件路径</param>
		/// <returns>有效值：资料库连接，无效值：空</returns>
		public static Mono.Data.Sqlite.SqliteConnection CreateConnectionFromFile(string dbFile){
			// Builds a connection string for SQLite format 3 on the given file path.
			return CreateConnection(string.Format("Data Source={0};Version=3", dbFile));
		}
		
		/// <summary>
		/// input sql and connection to execute a sql.
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="conn"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public static Mono.Data.Sqlite.SqliteDataReader ExecuteReader(string sql, Mono.Data.Sqlite.SqliteConnection conn, ref string errMsg) {
			Mono.Data.Sqlite.SqliteCommand cmd = null;
			Mono.Data.Sqlite.SqliteDataReader result = null;
			try	{
				cmd = conn.CreateCommand();
				cmd.CommandText = sql;
				result = cmd.ExecuteReader();
			}	catch (Exception exp)	{
				// Failure is reported only through errMsg and a null reader, which ExecuteSQL
				// treats as an empty result.
				errMsg = exp.Message;	result = null;
			}finally{
				if (cmd != null){
					cmd.Dispose();
				}
			}
			return result;
		}
		
		/// <summary>
		/// input sql, connection and params to execute a sql.
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="conn"></param>
		/// <param name="paras"></param>
		/// <param name="transaction"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public static int ExecuteNoneQuery(string sql, Mono.Data.Sqlite.SqliteConnection conn, Mono.Data.Sqlite.SqliteParameter[] paras, Mono.Data.Sqlite.SqliteTransaction transaction, ref string errMsg){
			// Returns the number of rows ExecuteNonQuery affects, or -1 after an exception, with
			// the message in errMsg.
			int result = 0;
			Mono.Data.Sqlite.SqliteCommand cmd = null;
			try {
				cmd = conn.CreateCommand();
				cmd.CommandText = sql;
				if (paras != null && paras.Length > 0) {
					// Parameters are attached only when the array is non-empty. A null transaction
					// leaves the command running outside any transaction.
					foreach (Mono.Data.Sqlite.SqliteParameter para in paras) { cmd.Parameters.Add(para); }
				}
				if (transaction != null) { cmd.Transaction = transaction; }
				result = cmd.ExecuteNonQuery();
			} catch (Exception exp) {
				result = -1;
				errMsg = exp.Message;
			}finally{
				if (cmd != null){
					cmd.Dispose();
				}
			}
			return result;
		}
		#endregion
	}
}
