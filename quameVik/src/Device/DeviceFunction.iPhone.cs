/*
 * Wraps native AFC calls to query and change a device's file system: file size, directory
 * creation, listing and testing subdirectories, renaming, existence checks and file-info lookup.
 * Overloads without a handle use mServiceAfcHandle, while the ByAFC variants use mAfcHandle,
 * except that HasDirectoriesByAFC and RenameByAFC switch to a prefixed path on mServiceAfcHandle
 * when mServiceAvailable is set. Each native call gets its path as a UTF-8 heap buffer from
 * CoreFoundation.StringToHeap, and the buffer is released with FreeCoTaskMem after the call.
 * mIsDriverV8 chooses between a key/value reader API and a flat info buffer. Directory scans open
 * a listing, read entries until a null name, call IsDirectory on each full path, then close the
 * listing.
 */
using System;
using System.Collections;
using System.Text;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Device.Native;
using StringLookup;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
        /// <summary>
        /// 根据给出的文件路径获取文件长度, -1表示该文件不存在
        /// </summary>
        public Int64 FileSize(IntPtr afcHandle, String path)
        {
            IntPtr pList = System.IntPtr.Zero;
            Int64 size = 0L;
            String key = "";
            String output = "";
            Int32 status;
            // mIsDriverV8 picks between the key/value reader API and the flat buffer returned by
            // AFCGetFileInfo; both paths return -1 when the open call fails and 0 when no st_size
            // entry is present.
            if (mIsDriverV8)
            {
                // The path buffer is freed right after the open call and before the status check,
                // so the early return does not skip the release.
                IntPtr fileptr = CoreFoundation.StringToHeap(path, System.Text.Encoding.UTF8);
                status = MobileDeviceNative.AFCFileInfoOpen(afcHandle, fileptr, ref pList);
                CoreFoundation.FreeCoTaskMem(fileptr);
                if (status != 0)
                {
                    return -1;
                }
                // Each pass reads one key/value pair from the reader, and an empty or null key
                // ends the loop. If st_size appears more than once, the last value wins.
                while (true)
                {
                    IntPtr keyPtr = System.IntPtr.Zero;
                    IntPtr valuePtr = System.IntPtr.Zero;
                    MobileDeviceNative.AFCKeyValueRead(pList, ref keyPtr, ref valuePtr);
                    key = Marshal.PtrToStringAnsi(keyPtr);
                    output = Marshal.PtrToStringAnsi(valuePtr);
                    if (string.IsNullOrEmpty(key))
                    {
                        break;
                    }
                    // CompareString with false does a binary, case-sensitive comparison, so only
                    // the exact key st_size matches.
                    if (Operators.CompareString(key, "st_size", false) == 0)
                    {
                        // Convert.ToInt64 throws if the value text is not a valid integer.
                        size = Convert.ToInt64(output);
                    }
                }
                // The reader is closed only after the loop finishes, which is the only way out of
                // this branch once the open call has succeeded.
                MobileDeviceNative.AFCKeyValueClose(pList);
                return size;
            }
            else
            {
                uint num;
                uint dataSize = 0;
                IntPtr intPtr;
                IntPtr fileptr = CoreFoundation.StringToHeap(path, System.Text.Encoding.UTF8);
                status = MobileDeviceNative.AFCGetFileInfo(afcHandle, fileptr, ref pList, ref dataSize);
                CoreFoundation.FreeCoTaskMem(fileptr);
                if (status != 0)
                {
                    return -1;
                }
                num = 0;
                // dataSize is the byte length of a buffer of NUL-terminated strings that alternate
                // key, value, key, value. For example, with "st_size\0" then "1024\0", num goes
                // from 0 to 8 after the key and to 13 after the value, which ends the loop when
                // dataSize is 13.
                while (num < dataSize)
                {
                    intPtr = new IntPtr(pList.ToInt64() + (long)num);
                    key = Marshal.PtrToStringAnsi(intPtr);
                    // The +1 steps past the terminating NUL. In a checked block, a uint overflow
                    // throws OverflowException instead of wrapping.
                    num = checked(num + (uint)(key.Length + 1));
                    intPtr = new IntPtr(pList.ToInt64() + (long)num);
                    output = Marshal.PtrToStringAnsi(intPtr);
                    num = checked(num + (uint)(output.Length + 1));
                    // As in the other branch, a later st_size entry overwrites an earlier one, and
                    // size stays 0 if none is found.
                    if (key != null && Operators.CompareString(key, "st_size", false) == 0)
                    {
                        size = Convert.ToInt64(output);
                    }
                }
                return size;
            }
        }
        /// <summary>
        /// 创建目录
        /// </summary>
        public Boolean CreateDirectoryByAFC(string path)
        {
            // Creates the directory over the mAfcHandle connection, which is the only difference
            // from CreateDirectory(path).
            return this.CreateDirectory(this.mAfcHandle, path);
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        public Boolean CreateDirectory(String path)
        {
            // Uses mServiceAfcHandle. The result is true only when the native create call returns
            // 0.
            return this.CreateDirectory(this.mServiceAfcHandle, path);
        }

        /// <summary>
        /// 使用第三方dll或lib创建目录
        /// </summary>
        public Boolean CreateDirectory(IntPtr afcHandle, string path)
        {
            IntPtr bPath;
            Int32 status = 1;
            bPath = CoreFoundation.StringToHeap(path, System.Text.Encoding.UTF8);
            status = 0;
            // Any nonzero native status becomes false, so callers cannot tell why the creation
            // failed.
            status = MobileDeviceNative.AFCDirectoryCreate(afcHandle, bPath);
            CoreFoundation.FreeCoTaskMem(bPath);

            if (status != 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取指定AFC2连接中指定目录下的所有文件夹
        /// </summary>
        public String[] GetDirectories(String path)
        {
            return this.GetDirectories(this.mServiceAfcHandle, path);
        }
        /// <summary>
        /// 获取指定AFC2连接中指定目录下的所有文件夹
        /// </summary>
        public String[] GetDirectories(IntPtr afcHandle, String path)
        {
            IntPtr ptr;
            System.Collections.ArrayList source;
            string rtnValue;
            string sourcePath;
            IntPtr pList = default(IntPtr);
            // Unlike HasDirectories, which returns false, this overload throws when the device is
            // not connected.
            if (!IsConnected)
            {
                throw new Exception(Strings._43281);
            }

            kAMDError status;
            ptr = CoreFoundation.StringToHeap(path, System.Text.Encoding.UTF8);
            status = (kAMDError)MobileDeviceNative.AFCDirectoryOpen(afcHandle, ptr, ref pList);
            CoreFoundation.FreeCoTaskMem(ptr);
            if (status != kAMDError.kAMDSuccess)
            {
                // A path that cannot be opened as a directory gives an empty array, not an
                // exception.
                return new string[0];
            }
            rtnValue = null;
            source = new System.Collections.ArrayList();
            while (true)
            {
                // ReadDirectoryEntry overwrites rtnValue with the next name, and null marks the
                // end of the listing.
                MobileDeviceNative.ReadDirectoryEntry(afcHandle, pList, ref rtnValue);
                // Two fixed names from Strings are skipped by exact, case-sensitive comparison.
                if (rtnValue != null && Operators.CompareString(rtnValue, Strings._43292, false) != 0 && Operators.CompareString(rtnValue, Strings._43298, false) != 0)
                {
                    sourcePath = String.Empty;
                    // The check picks between two Strings formats depending on whether path
                    // already ends with '/', and the result is the entry's full path.
                    if (path.LastIndexOf('/') != path.Length - 1)
                    {
                        sourcePath = String.Format(Strings._43322, path, rtnValue);
                    }
                    else
                    {
                        sourcePath = string.Format(Strings._43302, path, rtnValue);
                    }
                    // Each entry costs one extra native lookup, and only entries that IsDirectory
                    // accepts are collected, by bare name rather than full path.
                    if (this.IsDirectory(afcHandle, sourcePath))
                    {
                        source.Add(rtnValue);
                    }
                }
                // Application.DoEvents pumps pending Windows Forms messages between entries, so
                // other UI handlers can run, even re-entrantly, during a long listing.
                System.Windows.Forms.Application.DoEvents();
                // The end-of-listing check comes after the work for the entry, so the null read
                // still passes through DoEvents once before the loop exits.
                if (rtnValue == null)
                {
                    break;
                }
            }
            // The listing handle is closed on the normal exit path before the collected names are
            // copied into a string array.
            MobileDeviceNative.AFCDirectoryClose(afcHandle, pList);
            return (string[])source.ToArray(typeof(System.String));
        }
        /// <summary>
        /// 判断一个文件夹是否含有子文件夹;如果参数大于1个以上,则扣除指定的文件夹
        /// </summary>
        public Boolean HasDirectories(String path, params String[] args)
        {
            // Uses mServiceAfcHandle. Any names in args are excluded from the check.
            return this.HasDirectories(this.mServiceAfcHandle, path, args);
        }
        /// <summary>
        /// 判断一个文件夹是否含有子文件夹;如果参数大于1个以上,则扣除指定的文件夹
        /// </summary>
        public Boolean HasDirectoriesByAFC(String path, params String[] args)
        {
            // When mServiceAvailable is set, the path is prefixed with Strings._43309 and sent over the
            // mServiceAfcHandle handle instead of mAfcHandle.
            if (this.mServiceAvailable)
            {
                return this.HasDirectories(this.mServiceAfcHandle, Strings._43309 + path, args);
            }
            return this.HasDirectories(this.mAfcHandle, path, args);
        }

        /// <summary>
        /// 判断是否存在子文目录
        /// </summary>
        public Boolean HasDirectories(IntPtr afcHandle, String path, params String[] args)
        {
            string output = null;
            IntPtr ptr2;
            bool flag = false;
            IntPtr pList = default(IntPtr);
            // When the device is not connected, this returns false, which is the same as for an
            // unreadable path or an empty directory.
            if (!this.IsConnected)
            {
                return false;
            }
            ptr2 = CoreFoundation.StringToHeap(path, System.Text.Encoding.UTF8);
            kAMDError status = (kAMDError)MobileDeviceNative.AFCDirectoryOpen(afcHandle, ptr2, ref pList);
            CoreFoundation.FreeCoTaskMem(ptr2);
            if (status != kAMDError.kAMDSuccess)
            {
                return false;
            }

            while (true)
            {
                MobileDeviceNative.ReadDirectoryEntry(afcHandle, pList, ref output);
                // Two fixed names from Strings are skipped, as in GetDirectories, and the full
                // path is then built the same way.
                if (output != null && Operators.CompareString(output, Strings._43360, false) != 0 && Operators.CompareString(output, Strings._43354, false) != 0)
                {
                    string sourcePath = string.Empty;
                    if (path.LastIndexOf('/') != path.Length - 1)
                    {
                        sourcePath = string.Format(Strings._43384, path, output);
                    }
                    else
                    {
                        sourcePath = string.Format(Strings._43368, path, output);
                    }
                    // The scan stops at the first subdirectory that is not excluded. Non-directory
                    // entries leave flag unchanged.
                    if (IsDirectory(afcHandle, sourcePath))
                    {
                        flag = true;
                        // The exclusion test trims and lowercases both sides, so " Foo" in args
                        // excludes a subdirectory named "foo". A match resets flag to false and
                        // the scan goes on.
                        foreach (var arg in args)
                        {
                            if (Operators.CompareString(output.Trim().ToLower(), arg.Trim().ToLower(), false) == 0)
                            {
                                flag = false;
                            }
                        }
                        // Because of this break, flag is true on exit only when a non-excluded
                        // subdirectory was found. If the listing runs out, flag keeps the false
                        // from its start or from the last excluded match.
                        if (flag)
                        {
                            break;
                        }
                    }
                }

                System.Windows.Forms.Application.DoEvents();

                if (output == null)
                {
                    break;
                }
            }

            // The listing is closed on both exits, after an early break and at the end of entries.
            MobileDeviceNative.AFCDirectoryClose(afcHandle, pList);
            return flag;
        }

        /// <summary>
        /// 修改文件/文件夹名称
        /// </summary>
        public bool RenameByAFC(string sourceName, string destName)
        {
            bool rtn = false;

            if (this.mServiceAvailable)
            {
                // Both names get the same kind of prefix so they resolve on the mServiceAfcHandle
                // connection.
                rtn = this.Rename(this.mServiceAfcHandle, Strings._43391 + sourceName, Strings._43422 + destName);
            }
            else
            {
                rtn = this.Rename(this.mAfcHandle, sourceName, destName);
            }

            return rtn;
        }

        public bool Rename(String sourceName, String destName)
        {
            // Without a handle, the rename goes over mServiceAfcHandle with the names unchanged
            // and no prefix.
            return this.Rename(this.mServiceAfcHandle, sourceName, destName);
        }

        /// <summary>
        /// 修改文件/文件夹名称
        /// </summary>
        public Boolean Rename(IntPtr afcHandle, String sourceName, String destName)
        {
            IntPtr ptr2;
            IntPtr pList;
            Int32 rtn;

            // Both names are encoded as UTF-8; both buffers are freed after the call whatever its
            // result.
            pList = CoreFoundation.StringToHeap(sourceName, System.Text.Encoding.UTF8);
            ptr2 = CoreFoundation.StringToHeap(destName, System.Text.Encoding.UTF8);
            rtn = 0;
            rtn = MobileDeviceNative.AFCRenamePath(afcHandle, pList, ptr2);
            CoreFoundation.FreeCoTaskMem(pList);
            CoreFoundation.FreeCoTaskMem(ptr2);

            // Only a native status of 0 counts as success.
            return rtn == 0;
        }
        /// <summary>
        /// 判断指定的路径的文件夹或文件是否存在
        /// </summary>
        public Boolean ExistsByAFC(String path)
        {
            // Checks existence over mAfcHandle. The overload below returns false when the device
            // is not connected.
            return this.Exists(this.mAfcHandle, path);
        }



        /// <summary>
        /// 根据AFC2的Handle判断指定的路径的文件夹或文件是否存在
        /// </summary>
        public Boolean Exists(String path)
        {
            return this.Exists(this.mServiceAfcHandle, path);
        }

        /// <summary>
        /// 根据AFC2的Handle判断指定的路径的文件夹或文件是否存在
        /// </summary>
        public Boolean Exists(IntPtr afcHandle, String path)
        {
            Boolean rtn = false;
            try
            {
                if (this.IsConnected == false) { return false; }
                IntPtr pList;
                UInt32 size = 0;
                IntPtr ptr2;
                pList = System.IntPtr.Zero;
                ptr2 = CoreFoundation.StringToHeap(path, System.Text.Encoding.UTF8);
                if (this.mIsDriverV8)
                {
                    // Success of the open call alone counts as existence. The key/value reader is
                    // closed at once because its contents are not needed.
                    if (MobileDeviceNative.AFCFileInfoOpen(afcHandle, ptr2, ref pList) == 0)
                    {
                        rtn = true;
                        MobileDeviceNative.AFCKeyValueClose(pList);
                    }
                }
                else
                {
                    // In the non-V8 mode, the flat buffer that AFCGetFileInfo fills is not read;
                    // only the status decides the result.
                    if (MobileDeviceNative.AFCGetFileInfo(afcHandle, ptr2, ref pList, ref size) == 0)
                    {
                        rtn = true;
                    }
                }
                CoreFoundation.FreeCoTaskMem(ptr2);
            }
            catch (Exception exception)
            {
                // Any exception is recorded and then cleared in the Visual Basic runtime error
                // state and swallowed, so the method returns rtn as it stood when the exception
                // was thrown.
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            return rtn;
        }
        /// <summary>
        /// 获取指定路径的文件信息
        /// </summary>
        public iPhoneFileInfo GetFileInfo(String path)
        {
            return this.GetFileInfo(this.mServiceAfcHandle, path);
        }

        /// <summary>
        /// 获取指定路径的文件信息
        /// </summary>
        public iPhoneFileInfo GetFileInfo(IntPtr afcHandle, String path)
        {
            iPhoneFileInfo info = null;
            // The Boolean result is ignored. The method returns whatever the three-argument
            // IsDirectory leaves in info, which stays null if that overload assigns nothing.
            this.IsDirectory(afcHandle, path, ref info);
            return info;
        }
        /// <summary>
        /// 判断指定的目录是否存在．
        /// </summary>
        public Boolean IsDirectory(String path)
        {
            iPhoneFileInfo info = null;
            // Goes through IsDirectory(path, ref info), which uses mServiceAfcHandle, and discards
            // the file info.
            return this.IsDirectory(path, ref info);
        }
        /// <summary>
        /// 强制使用AFC1判断指定是文件夹.
        /// </summary>
        public Boolean IsDirectoryByAFC(String path)
        {
            iPhoneFileInfo info = null;
            // Forces the mAfcHandle connection no matter whether the service connection is
            // available.
            return this.IsDirectory(this.mAfcHandle, path, ref info);
        }

        /// <summary>
        /// 使用第三方lib或dll判断指定是否文件夹
        /// </summary>
        public Boolean IsDirectory(IntPtr afcHandle, String path)
        {
            iPhoneFileInfo info = null;
            return this.IsDirectory(afcHandle, path, ref info);
        }
        /// <summary>
        /// 判断指定的目录是否存在．
        /// </summary>
        public Boolean IsDirectory(String path, ref iPhoneFileInfo e)
        {
            // Like the other handle-less overloads, this one sends the query over
            // mServiceAfcHandle.
            return this.IsDirectory(this.mServiceAfcHandle, path, ref e);
        }
        /// <summary>
        /// 判断指定的目录是否存在．
        /// </summary>
        public Boolean IsDirectoryByAFC(String path, ref iPhoneFileInfo e)
        {
            // Same as the overload above, but over mAfcHandle, so callers can get the file info
            // from that connection too.
            return this.IsDirectory(this.mAfcHandle, path, ref e);
        }
    }
}
