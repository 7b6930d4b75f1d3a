/*
 * Reads disk-usage and battery values from a connected device, brackets sync work with a lock file
 * and notifications, and lists directories over AFC handles. The capacity readers open a
 * connection and session themselves when none is active, and close only the session they opened.
 * GetDeviceUsageCapacity(bool) reads the DiskUsage domain and hands it to RefreshCapacity, which
 * rebuilds the mCapacityInfo cache. StartSync and EndSync share mFile, and EndSync also runs from
 * the sync-cancel callback before SyncCancelled subscribers are told. The listing overloads all
 * end in GetFiles(IntPtr, string, bool), using either mServiceAfcHandle or mAfcHandle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using quameVik.Device.Native;

namespace quameVik.Device
{
    //Main device class.
    public partial class iPhoneDevice : DeviceFunction
    {
        #region Events
        /// <summary>
        /// Handlers are kept in SyncCancelledEvent through Delegate.Combine and Delegate.Remove, so
        /// removing a handler that was never added leaves the list as it was.
        /// </summary>
        public event EventHandler SyncCancelled
        {
            add
            {
                SyncCancelledEvent = (EventHandler)Delegate.Combine(SyncCancelledEvent, value);
            }
            remove
            {
                SyncCancelledEvent = (EventHandler)Delegate.Remove(SyncCancelledEvent, value);
            }
        }

        /// <summary>
        /// Callback that receives the notification name as a CFString pointer; the second pointer
        /// is not read. Only the SecureDownloadsFinishedState name acts: the sync lock is released
        /// through EndSync first, then subscribers are raised with empty EventArgs.
        /// </summary>
        private void RaiseOnSyncCancelEvent(IntPtr state, IntPtr derp)
        {
            if (CoreFoundation.ReadCFStringFromIntPtr(state) == SecureDownloadsFinishedState)
            {
                EndSync();

                // Copying the field to a local means the null check and the call see the same
                // delegate list.
                EventHandler handler = SyncCancelledEvent;

                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }
        #endregion

        #region Initial

        /// <summary>
        /// Clearing first means a null or empty-string input leaves the cache empty rather than
        /// holding old values. Keys outside the eight cases are ignored. A value Convert.ToInt64
        /// cannot parse throws and stops the loop, leaving only the keys stored before it.
        /// </summary>
        void RefreshCapacity(object plistValue)
        {
            KeyValuePair<object, object> item;
            string derp;

            // Clear values.
            mCapacityInfo.Clear();

            if (plistValue == null)
            {
                return;
            }

            if (plistValue is string && string.IsNullOrEmpty(Convert.ToString(plistValue)))
            {
                return;
            }

            // Each element is cast to KeyValuePair<object, object>, so the input must enumerate
            // such pairs; any other element type throws InvalidCastException.
            foreach (KeyValuePair<object, object> item_loopVariable in (IEnumerable)plistValue)
            {
                item = item_loopVariable;
                derp = item.Key.ToString();
                switch (derp)
                {
                    case "TotalDiskCapacity":
                        // For example, the pair "TotalDiskCapacity" = "64000000000" stores
                        // 64000000000 under the matching enum key.
                        mCapacityInfo[CapacityInfoKey.TotalDiskCapacity] = Convert.ToInt64(item.Value);
                        break;
                    case "TotalSystemCapacity":
                        mCapacityInfo[CapacityInfoKey.TotalSystemCapacity] = Convert.ToInt64(item.Value);
                        break;
                    case "TotalDataCapacity":
                        mCapacityInfo[CapacityInfoKey.TotalDataCapacity] = Convert.ToInt64(item.Value);
                        break;
                    case "TotalSystemAvailable":
                        mCapacityInfo[CapacityInfoKey.TotalSystemAvailable] = Convert.ToInt64(item.Value);
                        break;
                    case "TotalDataAvailable":
                        mCapacityInfo[CapacityInfoKey.TotalDataAvailable] = Convert.ToInt64(item.Value);
                        break;
                    case "MobileApplicationUsage":
                        mCapacityInfo[CapacityInfoKey.MobileApplicationUsage] = Convert.ToInt64(item.Value);
                        break;
                    case "AmountDataReserved":
                        mCapacityInfo[CapacityInfoKey.AmountDataReserved] = Convert.ToInt64(item.Value);
                        break;
                    case "AmountDataAvailable":
                        mCapacityInfo[CapacityInfoKey.AmountDataAvailable] = Convert.ToInt64(item.Value);
                        break;
                }
            }
        }
        #endregion

        #region Public Function

        /// <summary>
        /// 获取设备的使用情况
        /// </summary>
        /// <param name="devKey">使用情况的项目</param>
        public long GetDeviceUsageCapacity(CapacityInfoKey devKey)
        {
            // Stays 0 when the value is missing, empty or any step throws, so a result of 0 cannot
            // be told apart from a failure.
            Int64 functionReturnValue = default(Int64);

            try
            {
                bool blnRefresh = false;
                object capacityObj = null;

                // blnRefresh records that this call opened the session, so only that session is
                // closed at the end; a session the caller already had stays open.
                if (!mIsSessionStarted)
                {
                    Connect();
                    StartSession(false);
                    blnRefresh = true;
                }

                // If the session still is not started, nothing is read and 0 is returned.
                if (mIsSessionStarted)
                {
                    // The enum member name is used as the key in the DiskUsage domain, so
                    // CapacityInfoKey names must match the device's key names, such as
                    // TotalDataAvailable.
                    capacityObj = MobileDeviceNative.CopyDeviceValue(mDeviceHandle, Constants.DiskUsage, devKey.ToString());
                    // Convert.ToString turns null into an empty string, so a missing value skips
                    // the conversion and keeps 0.
                    if (!string.IsNullOrEmpty(Convert.ToString(capacityObj)))
                    {
                        functionReturnValue = Convert.ToInt64(capacityObj);
                    }
                }

                if (blnRefresh == true)
                {
                    StopSession();
                    Disconnect();
                }

            }
            catch (Exception)
            {
                functionReturnValue = 0;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// 获取设备的使用情况
        /// </summary>
        /// <param name="blnRefresh">是否重新获取各项使用大小</param>
        public object GetDeviceUsageCapacity(bool blnRefresh = true)
        {
            object disk = null;

            try
            {
                bool blnStartSession = false;
                if (!mIsSessionStarted)
                {
                    Connect();
                    StartSession(false);
                    blnStartSession = true;
                }

                if (mIsSessionStarted)
                {
                    // With blnRefresh, the refresh key is read first and the program pauses half a
                    // second. That first result is overwritten by the full read below.
                    if (blnRefresh)
                    {
                        disk = MobileDeviceNative.CopyDeviceValue(mDeviceHandle, Constants.DiskUsage, Constants.DiskUsageRefreshKey);
                        quameVik.CoreFoundation.Utility.WaitSeconds(0.5);
                    }

                    // With a null key the whole domain value is read, and RefreshCapacity walks it
                    // as key/value pairs.
                    disk = MobileDeviceNative.CopyDeviceValue(mDeviceHandle, Constants.DiskUsage, null);

                    RefreshCapacity(disk);
                }

                if (blnStartSession == true)
                {
                    StopSession();
                    Disconnect();
                }

            }
            catch (Exception)
            {
            }
            // Returns the raw domain value, or null if no session could be started or an exception
            // came before the read; mCapacityInfo is updated as a side effect.
            return disk;
        }

        /// <summary>
        /// 获取设备电池容量
        /// </summary>
        public int BatteryCurrentCapacity()
        {
            // -1 stands for a missing, empty, non-numeric or out-of-range value, and any exception
            // also gives -1.
            int functionReturnValue = -1;

            try
            {
                // The ?? "" turns a missing value into an empty string, so the length check skips
                // the conversion.
                string strValue = Convert.ToString(GetDeviceValue(Constants.DiagnosticsRelayDomain, Constants.Battery_CurrentCapacity) ?? "");

                if (strValue.Length > 0)
                {
                    // Math.Round rounds halves to the even neighbour, so 86.5 becomes 86 and 87.5
                    // becomes 88. The checked cast throws OverflowException beyond int range, and
                    // the catch turns that into -1.
                    functionReturnValue = checked((int)Math.Round(Convert.ToDouble(strValue)));
                }
            }
            catch (Exception)
            {
                functionReturnValue = -1;
            }

            return functionReturnValue;
        }


        /// <summary>
        /// 判断设备是否处于充电中
        /// </summary>
        public bool BatteryIsCharging()
        {
            // Defaults to true, so a missing value, a non-bool value or a failed read all report
            // the device as charging.
            bool functionReturnValue = true;

            try
            {
                object plValue = GetDeviceValue(Constants.DiagnosticsRelayDomain, Constants.Battery_IsCharging);
                // Only a boxed bool counts; a string such as "true" is ignored and the default
                // stands.
                if (plValue != null && plValue is bool)
                {
                    functionReturnValue = Convert.ToBoolean(plValue);
                }
            }
            catch (Exception)
            {
            }

            return functionReturnValue;
        }

        #endregion
        #region File Process life

        public void StartSync()
        {
            IntPtr cfstr = default(IntPtr);

            try
            {

                // The file object is set up only when none exists, so repeated calls do nothing
                // until EndSync clears it. The steps run in order: post the notification, wait,
                // open the sync lock file, post again, wait, then take the lock.
                if (mFile == null)
                {
                    // A new CFString is built for each post and released right after it.
                    cfstr = CoreFoundation.StringToCFString(Constants.AMSvcLabel);
                    kAMDError err = (kAMDError)MobileDeviceNative.AMDPostNotification(mNotificationSocket, cfstr, 0);
                    CoreFoundation.CFRelease(cfstr);
                    Thread.Sleep(200);
                    // If the open throws, the catch leaves mFile null, so a later StartSync tries
                    // the whole sequence again.
                    mFile = (iPhoneFile)CallOpenWrite(this, Constants.AFCCOMM);
                    System.Threading.Thread.Sleep(50);
                    cfstr = CoreFoundation.StringToCFString(Constants.AMSvcLabel);
                    err = (kAMDError)MobileDeviceNative.AMDPostNotification(mNotificationSocket, cfstr, 0);
                    CoreFoundation.CFRelease(cfstr);
                    Thread.Sleep(200);
                    mFile.Lock(40);
                }
            }
            catch (Exception)
            {
            }
        }

        public void EndSync()
        {
            IntPtr cfstr = default(IntPtr);
            try
            {

                // The lock is released while the file is still open, then the file is closed.
                if (mFile != null)
                {
                    mFile.Unlock();
                    mFile.Close();
                }

                // mFile is cleared and the notification is posted even when no file was open, so
                // StartSync can set up again afterwards.
                mFile = null;
                cfstr = CoreFoundation.StringToCFString(Constants.AMSvcLabel);
                kAMDError err = (kAMDError)MobileDeviceNative.AMDPostNotification(mNotificationSocket, cfstr, 0);
                CoreFoundation.CFRelease(cfstr);
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception)
            {
            }

        }
        #endregion


        #region File
        /// <summary>
        /// The plain overloads use mServiceAfcHandle and the ByAFC overloads use mAfcHandle.
        /// Overloads without includeDirectory pass false.
        /// </summary>
        public string[] GetFiles(string path)
        {
            return GetFiles(mServiceAfcHandle, path);
        }
        public string[] GetFilesByAFC(string path)
        {
            return GetFiles(mAfcHandle, path);
        }
        public string[] GetFiles(IntPtr afcHandle, string path)
        {
            return GetFiles(afcHandle, path, false);
        }
        public string[] GetFiles(string path, bool includeDirectory)
        {
            return GetFiles(mServiceAfcHandle, path, includeDirectory);
        }
        public string[] GetFilesByAFC(string path, bool includeDirectory)
        {
            return GetFiles(mAfcHandle, path, includeDirectory);
        }
        /// <summary>
        /// Throws when not connected, and returns an empty array when the directory cannot be
        /// opened.
        /// </summary>
        public string[] GetFiles(IntPtr afcHandle, string path, bool includeDirectory)
        {
            string curStr;
            string fullPath;
            IntPtr dirHandle = default(IntPtr);
            kAMDError ret = kAMDError.kAMDSuccess;

            if (!IsConnected)
            {
                throw new Exception("Didnt Connect");
            }
            // The unmanaged UTF-8 buffer is freed as soon as AFCDirectoryOpen returns.
            IntPtr pStr = CoreFoundation.Str(path, CFStringEncoding.kCFStringEncodingUTF8);
            ret = (kAMDError)MobileDeviceNative.AFCDirectoryOpen(afcHandle, pStr, ref dirHandle);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pStr);

            if (ret != kAMDError.kAMDSuccess)
            {
                return new string[0];
            }
            curStr = null;

            ArrayList files = new ArrayList();

            // Entries are read until the read yields null. That null read is skipped by the filter
            // below and then ends the loop, so an empty directory gives an empty array. The "."
            // and ".." entries are always dropped.
            while (true)
            {
                MobileDeviceNative.ReadDirectoryEntry(afcHandle, dirHandle, ref curStr);

                if ((curStr == null) || (curStr == "..") || (curStr == "."))
                {
                }
                else
                {
                    // With includeDirectory, every entry is kept, subdirectories included, without
                    // a call to IsDirectory. Otherwise each entry costs one IsDirectory query on
                    // its full path.
                    if (includeDirectory == true)
                    {
                        files.Add(curStr);
                    }
                    else
                    {
                        // A slash is added only when path does not already end in one, so "/DCIM"
                        // and "/DCIM/" with "100APPLE" both give "/DCIM/100APPLE". For an empty
                        // path both sides are -1, so the entry name is used alone.
                        if (path.LastIndexOf('/') == path.Length - 1)
                        {
                            fullPath = string.Format("{0}{1}", path, curStr);
                        }
                        else
                        {
                            fullPath = string.Format("{0}/{1}", path, curStr);
                        }

                        if (!IsDirectory(afcHandle, fullPath))
                        {
                            files.Add(curStr);
                        }
                    }
                }

                // Pumps the Windows message queue between reads so a UI thread stays responsive
                // during long listings. UI handlers may therefore run in the middle of the
                // listing.
                System.Windows.Forms.Application.DoEvents();

                if (curStr == null)
                {
                    break;
                }
            }
            // The directory handle is closed after the loop ends on the null read.
            MobileDeviceNative.AFCDirectoryClose(afcHandle, dirHandle);

            return (string[])files.ToArray(typeof(string));
        }

        /// <summary>
        /// Reads the size through mServiceAfcHandle with the path unchanged.
        /// </summary>
        public long FileSize(string path)
        {
            return FileSize(mServiceAfcHandle, path);
        }
        public long FileSizeByAFC(string path)
        {
            // When mServiceAvailable is set, the path is prefixed with ApplicationMediaPath and read
            // through mServiceAfcHandle instead of mAfcHandle.
            if (mServiceAvailable)
            {
                return FileSize(mServiceAfcHandle, Constants.ApplicationMediaPath + path);
            }
            else
            {
                return FileSize(mAfcHandle, path);
            }
        }
        #endregion
    }
}
