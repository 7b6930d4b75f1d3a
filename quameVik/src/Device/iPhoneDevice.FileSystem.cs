/*
 * Works with files and folders on a connected device over AFC handles. IsDirectory reads a path's
 * info as key/value pairs, using either a pair iterator or a flat buffer depending on mIsDriverV8,
 * and decides folder status from the st_ifmt entry. The delete, size and folder-creation methods
 * build on IsDirectory and Exists, and the "ByAFC" variants choose between the service handle and
 * mAfcHandle. The remaining methods are pure string helpers that split device paths on '/' or,
 * failing that, '\'.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Device.Native;

namespace quameVik.Device
{
	public partial class iPhoneDevice : DeviceFunction
	{
		/// <summary>
        /// 判断路径是否为文件夹
        /// </summary>
        /// <param name="path">全部路径</param>
        /// <param name="afcHandle">AFC句柄</param>
        /// <param name="e">文件或文件夹信息</param>
        /// <returns>是文件夹返回true否则返回false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDirectory(IntPtr afcHandle, string path, ref iPhoneFileInfo e)
		{
			// The root path returns true before the connection check, and e is left as the caller
			// passed it.
			if (Operators.CompareString(path, "/", false) == 0)
			{
				return true;
			}
			// When disconnected or when the info call fails, e is not assigned and the result is
			// false.
			if (!this.IsConnected)
			{
				return false;
			}

			bool isDirectory = false;
			string info = "";
			// The native copy of the path is freed at the end on both branches, including when the
			// info call fails.
			IntPtr pathPtr = CoreFoundation.StringToHeap(path, Encoding.UTF8);
			string key = "";
			string value = "";
			IntPtr data = IntPtr.Zero;

			// mIsDriverV8 selects the iterator API (AFCFileInfoOpen/AFCKeyValueRead); otherwise
			// AFCGetFileInfo returns one buffer that is walked by offset.
			if (this.mIsDriverV8)
			{
				kAMDError result = (kAMDError)MobileDeviceNative.AFCFileInfoOpen(afcHandle, pathPtr, ref data);
				if (result == kAMDError.kAMDSuccess)
				{
					while (true)
					{
						IntPtr ptr3 = IntPtr.Zero;
						IntPtr ptr5 = IntPtr.Zero;
						MobileDeviceNative.AFCKeyValueRead(data, ref ptr3, ref ptr5);
						key = Marshal.PtrToStringAnsi(ptr3);
						value = Marshal.PtrToStringAnsi(ptr5);
						// A null or empty key marks the end of the pairs; the info handle is then
						// closed.
						if (key == null || key.Length == 0)
						{
							break;
						}
						// Each pair is stored as key=value; — the form iPhoneFileInfo parses.
						info = info + key + "=" + value + ";";
						// Only the st_ifmt key decides the result; other keys are just collected
						// into the info text. A symbolic link counts as a folder when it opens as
						// one.
						if (string.Compare(key, "st_ifmt", true) == 0)
						{
							// S_IFDIR is matched ignoring case, while S_IFLNK is matched
							// case-sensitively, so only the exact "S_IFLNK" is probed with
							// AFCDirectoryOpen.
							if (string.Compare(value, "S_IFDIR", true) == 0)
							{
								isDirectory = true;
							}
							else if (Operators.CompareString(value, "S_IFLNK", false) != 0)
							{
								isDirectory = false;
							}
							else
							{
								IntPtr pIters = IntPtr.Zero;
								if (MobileDeviceNative.AFCDirectoryOpen(afcHandle, pathPtr, ref pIters) != 0)
								{
									isDirectory = false;
								}
								else
								{
									isDirectory = true;
									MobileDeviceNative.AFCDirectoryClose(afcHandle, pIters);
								}
							}
						}
					}
					MobileDeviceNative.AFCKeyValueClose(data);
					e = new iPhoneFileInfo(info, isDirectory);
				}
			}
			else
			{
				uint size = 0;
				kAMDError result = (kAMDError)MobileDeviceNative.AFCGetFileInfo(afcHandle, pathPtr, ref data, ref size);
				if (result == kAMDError.kAMDSuccess)
				{
					// The buffer holds NUL-terminated strings that alternate key and value, e.g.
					// "st_size\01024\0st_ifmt\0S_IFDIR\0": offset goes 0→8→13→21→29, and the loop
					// stops at size. Checked arithmetic throws on overflow.
					uint offset = 0;
					while (offset < size)
					{
						key = Marshal.PtrToStringAnsi(new IntPtr(checked(data.ToInt64() + offset)));
						offset = checked(offset + (uint)(key.Length + 1));
						value = Marshal.PtrToStringAnsi(new IntPtr(checked(data.ToInt64() + offset)));
						offset = checked(offset + (uint)(value.Length + 1));
						info = info + key + "=" + value + ";";
						// Same st_ifmt rule as the iterator branch: directory, other type, or a
						// link that counts as a folder only if it opens as one.
						if (string.Compare(key, "st_ifmt", true) == 0)
						{
							if (string.Compare(value, "S_IFDIR", true) == 0)
							{
								isDirectory = true;
							}
							else if (Operators.CompareString(value, "S_IFLNK", false) != 0)
							{
								isDirectory = false;
							}
							else
							{
								IntPtr pIters = IntPtr.Zero;
								if (MobileDeviceNative.AFCDirectoryOpen(afcHandle, pathPtr, ref pIters) != 0)
								{
									isDirectory = false;
								}
								else
								{
									isDirectory = true;
									MobileDeviceNative.AFCDirectoryClose(afcHandle, pIters);
								}
							}
						}
					}
					e = new iPhoneFileInfo(info, isDirectory);
				}
			}

			CoreFoundation.FreeCoTaskMem(pathPtr);
			return isDirectory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteDirectoryByAFC(string path)
		{
			this.DeleteDirectoryByAFC(path, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteDirectoryByAFC(string path, FileDeleteHandler callback)
		{
			// With the service available, the path is made absolute with a leading "/" on the
			// service handle; otherwise it is passed unchanged to mAfcHandle.
			if (this.mServiceAvailable)
			{
				this.DeleteDirectory(this.mServiceAfcHandle, "/" + path, true, callback);
			}
			else
			{
				this.DeleteDirectory(this.mAfcHandle, path, true, callback);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteDirectory(string path)
		{
			this.DeleteDirectory(this.mServiceAfcHandle, path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteDirectory(IntPtr afcHandle, string path)
		{
			// Removes only when the two-argument IsDirectory overload reports a folder. The result
			// of AFCRemovePath is not checked.
			if (this.IsDirectory(afcHandle, path))
			{
				try
				{
					IntPtr intPtr = CoreFoundation.StringToHeap(path, Encoding.UTF8);
					MobileDeviceNative.AFCRemovePath(afcHandle, intPtr);
					CoreFoundation.FreeCoTaskMem(intPtr);
				}
				catch (Exception ex)
				{
					// Any exception is recorded and immediately cleared, so callers see no error.
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteDirectory(string path, bool recursive)
		{
			this.DeleteDirectory(this.mServiceAfcHandle, path, recursive, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteDirectory(IntPtr afcHandle, string path, bool recursive)
		{
			this.DeleteDirectory(afcHandle, path, recursive, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteDirectory(IntPtr afcHandle, string path, bool recursive, FileDeleteHandler callback)
		{
			// Recursive deletion goes through DeleteDirectoryContent with the callback. The
			// non-recursive path ignores the callback and makes a single removal call.
			if (recursive)
			{
				if (this.IsDirectory(afcHandle, path))
				{
					this.DeleteDirectoryContent(afcHandle, path, callback);
				}
			}
			else
			{
				this.DeleteDirectory(afcHandle, path);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteFileByAFC(string path)
		{
			// Same handle and "/" prefix choice as DeleteDirectoryByAFC.
			if (this.mServiceAvailable)
			{
				this.DeleteFile(this.mServiceAfcHandle, "/" + path);
			}
			else
			{
				this.DeleteFile(this.mAfcHandle, path);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteFile(string path)
		{
			this.DeleteFile(this.mServiceAfcHandle, path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteFile(IntPtr afcHandle, string path)
		{
			// Removal runs only if Exists reports the path. Failures are swallowed the same way as
			// in DeleteDirectory.
			if (this.Exists(afcHandle, path))
			{
				try
				{
					IntPtr intPtr = CoreFoundation.StringToHeap(path, Encoding.UTF8);
					MobileDeviceNative.AFCRemovePath(afcHandle, intPtr);
					CoreFoundation.FreeCoTaskMem(intPtr);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetDirectorySize(string pathOnPhone)
		{
			int num = 0;
			return this.GetDirectorySize(pathOnPhone, ref num);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetDirectorySize(string pathOnPhone, ref int fileCount)
		{
			long num = 0L;
			// Entries from GetFiles are joined to pathOnPhone, so they are treated as names
			// relative to it. Folders recurse, while files add one to fileCount and their size
			// from the info IsDirectory filled in. fileCount accumulates across all levels, and
			// sums are checked, so overflow throws.
			string[] files = this.GetFiles(pathOnPhone, true);
			for (int k = 0; k < files.Length; k++)
			{
				string path = pathOnPhone + "/" + files[k];
				iPhoneFileInfo iPhoneFileInfo = null;
				if (this.IsDirectory(path, ref iPhoneFileInfo))
				{
					num = checked(num + this.GetDirectorySize(path, ref fileCount));
				}
				else
				{
					fileCount = checked(fileCount + 1);
					num = checked(num + GetFileInfoSize(iPhoneFileInfo));
				}
			}
			return num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMobilePath(string strPath)
		{
			// Every "/t" is removed, then "//" pairs are collapsed in one pass. For example,
			// "/t/var//a" becomes "/var/a", "/tmp" becomes "mp", and "///" becomes "//".
			return strPath.Replace("/t", "").Replace("//", "/");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckFolderByAFC(string strFolder)
		{
			this.CheckFolder(strFolder, this.mAfcHandle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckFolder(string strFolder)
		{
			this.CheckFolder(strFolder, this.mServiceAfcHandle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckFolder(string strFolder, IntPtr hAFC)
		{
			// An existing folder returns at once. Otherwise each prefix is built with a leading
			// "/" and created if missing. For example, "a//b/" splits to ["a","b"], giving "/a"
			// then "/a/b".
			if (this.Exists(hAFC, strFolder))
			{
				return;
			}
			string[] ss = strFolder.Split(new char[]
			{
				'/'
			}, StringSplitOptions.RemoveEmptyEntries);
			string text = "";
			for (int num = 0; num < ss.Length; num++)
			{
				text = text + "/" + ss[num];
				if (!this.Exists(hAFC, text))
				{
					this.CreateDirectory(hAFC, text);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string FormatToMobilePath(string strPath)
		{
			// Same transformation as GetMobilePath.
			return strPath.Replace("/t", "").Replace("//", "/");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDirectoryName(string strPath)
		{
			strPath = strPath.TrimEnd(new char[]
			{
				'/'
			});
			// InStrRev is 1-based and returns 0 when nothing is found, and '\' is searched only
			// when no '/' exists. For example, "/var/mobile/" is trimmed to "/var/mobile" with the
			// separator at 5, giving "/var"; "/var" gives "".
			int num2 = Strings.InStrRev(strPath, "/", -1, CompareMethod.Binary);
			if (num2 == 0)
			{
				num2 = Strings.InStrRev(strPath, "\\", -1, CompareMethod.Binary);
			}
			if (num2 <= 0)
			{
				return string.Empty;
			}
			return Strings.Left(strPath, checked(num2 - 1));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFileName(string strPath)
		{
			strPath = strPath.TrimEnd(new char[]
			{
				'/'
			});
			string empty = string.Empty;
			int num = Strings.InStrRev(strPath, "/", -1, CompareMethod.Binary);
			if (num == 0)
			{
				num = Strings.InStrRev(strPath, "\\", -1, CompareMethod.Binary);
			}
			if (num > 0)
			{
				// For "/var/a.txt" the separator is at 5 and the length is 10, so the last 5
				// characters "a.txt" are returned. A path with no separator yields an empty
				// string.
				empty = Strings.Right(strPath, checked(strPath.Length - num));
			}
			return empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFileNameWithoutExtension(string strPath)
		{
			strPath = strPath.TrimEnd(new char[]
			{
				'/'
			});
			string empty = string.Empty;
			int num2 = Strings.InStrRev(strPath, "/", -1, CompareMethod.Binary);
			if (num2 == 0)
			{
				num2 = Strings.InStrRev(strPath, "\\", -1, CompareMethod.Binary);
			}
			if (num2 <= 0)
			{
				return empty;
			}
			empty = Strings.Right(strPath, checked(strPath.Length - num2));
			// Only the last dot is removed: "a.tar.gz" has its dot at 6, giving "a.tar". A name
			// without a separator returns empty.
			int num = Strings.InStrRev(empty, ".", -1, CompareMethod.Binary);
			if (num > 0)
			{
				empty = Strings.Left(empty, checked(num - 1));
			}
			return empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetExtension(string strPath)
		{
			strPath = strPath.TrimEnd(new char[]
			{
				'/'
			});
			int num2 = Strings.InStrRev(strPath, "/", -1, CompareMethod.Binary);
			string empty = string.Empty;
			if (num2 == 0)
			{
				num2 = Strings.InStrRev(strPath, "\\", -1, CompareMethod.Binary);
			}
			if (num2 > 0)
			{
				string fileName = Strings.Right(strPath, checked(strPath.Length - num2));
				int num = Strings.InStrRev(fileName, ".", -1, CompareMethod.Binary);
				if (num > 0)
				{
					// The extension keeps its dot: for "a.txt" the dot is at 2 and the length is
					// 5, so Right(4) gives ".txt". ".profile" returns itself, and a name without a
					// dot returns empty.
					empty = Strings.Right(fileName, checked(fileName.Length - num + 1));
				}
			}
			return empty;
		}
	}
}
