/*
 * Holds thin wrappers that mostly take arguments typed as object, cast them to a concrete type and
 * forward to a single call on zip, stream, encoding, DES, data table, regex, web, drawing, file
 * system or registry members. This lets callers that hold only object references reach those
 * members. A cast to the wrong type throws InvalidCastException, and a null argument passes the
 * cast but makes a member call throw NullReferenceException. The file also declares two enums.
 */
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace quameVik.CoreFoundation
{
	public partial class Utility
	{
		/// <summary>
		/// Read this after InvokeUnzipHandler. Read before it, the value is false, because the
		/// constructor leaves the cancel flag unset.
		/// </summary>
		internal static bool GetCancelUnzip(object args)
		{
			return ((UnzipEventArgs)args).CancelUnzip;
		}

		internal static void CloseZipFile(object zip)
		{
			((ZipFile)zip).Close();
		}

		/// <summary>
		/// Enumerates the ZipFile as ZipEntry items and copies them all into a ZipEntry[], which is
		/// returned as object.
		/// </summary>
		internal static object GetZipEntries(object zip)
		{
			return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<ZipEntry>((ZipFile)zip));
		}

		/// <summary>
		/// ToLower uses the current culture's casing rules.
		/// </summary>
		internal static object ToLowerText(object text)
		{
			return ((string)text).ToLower();
		}

		internal static bool StartsWithText(object text, object value)
		{
			return ((string)text).StartsWith((string)value);
		}

		internal static object GetEntryName(object entry)
		{
			return ((ZipEntry)entry).Name;
		}

		/// <summary>
		/// Returns a negative number, zero or a positive number. With ignoreCase true, "A" and "a"
		/// compare as 0.
		/// </summary>
		internal static int CompareText(object first, object second, bool ignoreCase)
		{
			return string.Compare((string)first, (string)second, ignoreCase);
		}

		internal static object GetFileNameOf(object path)
		{
			return Path.GetFileName((string)path);
		}

		internal static bool IsEntryFile(object entry)
		{
			return ((ZipEntry)entry).IsFile;
		}

		internal static bool PathFileExists(object path)
		{
			return File.Exists((string)path);
		}

		internal static void InvokeUnzipHandler(object handler, object args)
		{
			((UnZipEventHandler)handler).Invoke((UnzipEventArgs)args);
		}

		/// <summary>
		/// Searches backward from the 1-based start position and returns a 1-based index, or 0 when
		/// the text is not found. A start of -1 searches from the end, so "a/b/c" with "/" returns
		/// 4.
		/// </summary>
		internal static int InStrRevText(object text, object find, int start, CompareMethod compare)
		{
			return Strings.InStrRev((string)text, (string)find, start, compare);
		}

		internal static void WriteFileStream(object stream, object buffer, int offset, int count)
		{
			((FileStream)stream).Write((byte[])buffer, offset, count);
		}

		internal static bool GetMustUnzip(object args)
		{
			return ((UnzipEventArgs)args).MustUnzip;
		}

		internal static void CloseZipInputStream(object stream)
		{
			((ZipInputStream)stream).Close();
		}

		/// <summary>
		/// Returns the first length characters, or the whole string when it is shorter. A negative
		/// length throws ArgumentException.
		/// </summary>
		internal static object LeftText(object text, int length)
		{
			return Strings.Left((string)text, length);
		}

		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		internal static bool CheckFolderExists(object path)
		{
			return Folder.CheckFolder((string)path);
		}

		internal static bool CheckTextMatch(object first, object second, bool flag)
		{
			return IsTextMatch((string)first, (string)second, flag);
		}

		/// <summary>
		/// With textCompare true the comparison ignores case, so "Abc" and "abc" match. With false
		/// they do not.
		/// </summary>
		private static bool IsTextMatch(string first, string second, bool textCompare)
		{
			return Operators.CompareString(first, second, textCompare) == 0;
		}

		internal static object OpenReadFile(object path)
		{
			return File.OpenRead((string)path);
		}

		/// <summary>
		/// GetNextEntry returns null once there are no more entries, which ends a read loop.
		/// </summary>
		internal static object GetNextZipEntry(object stream, bool flag)
		{
			return ((ZipInputStream)stream).GetNextEntry();
		}

		internal static object GetPackagePath(object package)
		{
			return ((PackageInfo)package).PackagePath;
		}

		internal static object GetPackageAppleId(object package)
		{
			return ((PackageInfo)package).AppleId;
		}

		internal static object GetAsciiEncoding()
		{
			return Encoding.ASCII;
		}

		/// <summary>
		/// Reads four bytes starting at index, so index must be no greater than the array length
		/// minus 4.
		/// </summary>
		internal static int ToInt32At(object bytes, int index)
		{
			return BitConverter.ToInt32((byte[])bytes, index);
		}

		internal static object GetEncodingBytes(object encoding, object text)
		{
			return ((Encoding)encoding).GetBytes((string)text);
		}

		/// <summary>
		/// Decodes data as UTF-8 and stores the result as the zip stream's password, which is used
		/// when encrypted entries are read.
		/// </summary>
		internal static void UpdateInflaterParameters(object stream, long value, object data)
		{
			((ZipInputStream)stream).Password = Encoding.UTF8.GetString((byte[])data);
		}

		/// <summary>
		/// For a string, ToString returns the same instance.
		/// </summary>
		internal static object StringToString(object text)
		{
			return ((string)text).ToString();
		}

		internal static object CallEncryptDES(object data, object key, object iv)
		{
			return EncryptDES((byte[])data, (byte[])key, (byte[])iv);
		}

		internal static object ToBase64Text(object bytes)
		{
			// Every 3 input bytes become 4 characters. For example, 5 bytes give 8 characters
			// ending in one '=' pad.
			return Convert.ToBase64String((byte[])bytes);
		}

		internal static void WriteCryptoStream(object stream, object buffer, int offset, int count)
		{
			((CryptoStream)stream).Write((byte[])buffer, offset, count);
		}

		/// <summary>
		/// Writes the final padded block. Call it once, after all writes and before
		/// MemoryStreamToArray reads the bytes, or the output is missing its last block.
		/// </summary>
		internal static void FlushCryptoStream(object stream)
		{
			((CryptoStream)stream).FlushFinalBlock();
		}

		/// <summary>
		/// ToArray copies the stream's whole contents no matter where its current position is.
		/// </summary>
		internal static object MemoryStreamToArray(object stream)
		{
			return ((MemoryStream)stream).ToArray();
		}

		internal static object CallDecryptDES(object data, object key, object iv)
		{
			return DecryptDES((byte[])data, (byte[])key, (byte[])iv);
		}

		internal static object GetEncodingString(object encoding, object bytes)
		{
			return ((Encoding)encoding).GetString((byte[])bytes);
		}

		/// <summary>
		/// DES takes an 8-byte key and an 8-byte IV.
		/// </summary>
		internal static object CreateDesDecryptor(object provider, object key, object iv)
		{
			return ((DESCryptoServiceProvider)provider).CreateDecryptor((byte[])key, (byte[])iv);
		}

		internal static object GetComputerFileSystem(object computer)
		{
			return ((ServerComputer)computer).FileSystem;
		}

		internal static object GetSpecialFolderPath(Environment.SpecialFolder folder)
		{
			return Environment.GetFolderPath(folder);
		}

		internal static Type GetTypeOfHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Returns full paths of the immediate subdirectories only, without recursing.
		/// </summary>
		internal static object GetSubDirectories(object path)
		{
			return Directory.GetDirectories((string)path);
		}

		internal static object GetTableColumns(object table)
		{
			return ((DataTable)table).Columns;
		}

		internal static void AddTableColumn(object columns, object column)
		{
			((DataColumnCollection)columns).Add((DataColumn)column);
		}

		internal static object NewTableRow(object table)
		{
			return ((DataTable)table).NewRow();
		}

		/// <summary>
		/// Gives the zero-based position of the capture in the input string.
		/// </summary>
		internal static int GetCaptureIndex(object capture)
		{
			return ((Capture)capture).Index;
		}

		/// <summary>
		/// The column name must exist in the row's table, or the indexer throws ArgumentException.
		/// </summary>
		internal static void SetRowValue(object row, object columnName, object value)
		{
			((DataRow)row)[(string)columnName] = value;
		}

		internal static object CaptureToString(object capture)
		{
			return ((Capture)capture).ToString();
		}

		/// <summary>
		/// An unknown group name yields a Group whose Success is false rather than null, so check
		/// it with IsGroupSuccess.
		/// </summary>
		internal static object GetGroupByName(object groups, object name)
		{
			return ((GroupCollection)groups)[(string)name];
		}

		internal static object GetTableRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		/// <summary>
		/// The row should come from NewTableRow on the same table. Adding the same row twice
		/// throws.
		/// </summary>
		internal static void AddTableRow(object rows, object row)
		{
			((DataRowCollection)rows).Add((DataRow)row);
		}

		/// <summary>
		/// The sort text lists column names with optional ASC or DESC, for example "Name ASC, Size
		/// DESC". Every named column must exist.
		/// </summary>
		internal static void SetViewSort(object view, object sort)
		{
			((DataView)view).Sort = (string)sort;
		}

		internal static object CallGetContentStringFromUrl(object url, object encoding, int iTime)
		{
			return GetContentStringFromUrl((string)url, (Encoding)encoding, iTime);
		}

		internal static object CreateWebRequest(object url)
		{
			return WebRequest.Create((string)url);
		}

		internal static object GetWebResponseStream(object response)
		{
			return ((WebResponse)response).GetResponseStream();
		}

		internal static object GetNextMatch(object match)
		{
			return ((Match)match).NextMatch();
		}

		internal static bool IsGroupSuccess(object group)
		{
			return ((Group)group).Success;
		}

		internal static object GetTableDefaultView(object table)
		{
			return ((DataTable)table).DefaultView;
		}

		internal static void DrawImageAt(object graphics, object image, int x, int y)
		{
			((Graphics)graphics).DrawImage((Image)image, x, y);
		}

		internal static object GetRegistryValueNames(object key)
		{
			return ((RegistryKey)key).GetValueNames();
		}

		/// <summary>
		/// The first four members take 0 to 3 implicitly, and the other groups are set apart at 10,
		/// 20, 100 and 200.
		/// </summary>
		public enum SoftInstallType
		{
			Unknow,
			UnInstall91,
			Installed91,
			OnceInstall91,
			InstallediTools = 10,
			UnInstalliTools = 20,
			InstalledPP = 100,
			UnInstalledPP = 200
		}

		/// <summary>
		/// Get follows Method and so becomes 2. The values 1, 2, 4 and 8 equal those of
		/// Microsoft.VisualBasic.CallType, so casting between the two enums keeps each value's
		/// meaning.
		/// </summary>
		public enum enmCallType
		{
			Method = 1,
			Get,
			Set = 8,
			Let = 4
		}
	}
}
