/*
 * Manages one iOS device through native MobileDevice calls. Initialize retains the device handle
 * and runs ConnectDevice, which connects, checks pairing, starts a session, opens the service and
 * AFC connections, reads device info and registers a notification listener before ending the
 * session. Sockets and handles live in shared fields: each Open method returns early once its
 * socket is positive, and AFC handles opened with blnInclude are kept by socket in mAfcConnections
 * so CloseAFCConnection can drop them. Exceptions are caught inside each method, and success is
 * reported through return values and ConnectSuccessed.
 */
using quameVik.CoreFoundation;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
        /// <summary>
        /// Set from Initialize's initFlag; mIsDriverV89 below comes from initOption.
        /// </summary>
        internal bool mIsDriverV8;

        private IntPtr mDeviceHandle;

        private bool mIsConnected;

        private bool mIsSessionStarted;

        private bool mIsInfoLoaded;

        private bool mServiceAvailable;

        /// <summary>
        /// The code here sets this to -1, 0 or 1: OpenServiceConnection sets 1 when the service
        /// starts, and tries the icon fallback only while it is -1.
        /// </summary>
        private int mServiceState;

        private Dictionary<CapacityInfoKey, long> mCapacityInfo;

        private iPhoneFile mFile;

        private PHBDeviceColorVariation mColorVariation;

        private int mBufferSize;

        private int mSpringboardSocket;

        private int mNotificationSocket;

        private int mAfcSocket;

        private int mServiceSocket;

        /// <summary>
        /// A socket field counts as open only when it is greater than zero; the Open methods test
        /// for that.
        /// </summary>
        internal int mMobileSyncSocket;

        internal int mScreenshotSocket;

        internal int mImageMounterSocket;

        private IntPtr mAfcHandle;

        /// <summary>
        /// Falls back to mAfcHandle at the end of ConnectDevice when the service connection gave no
        /// handle, so later readers get a usable AFC handle either way.
        /// </summary>
        private IntPtr mServiceAfcHandle;

        private IntPtr mOtherHandle;

        private ConnectMode mConnectMode;

        private string mImagePathEx;

        private Thread mWorkerThread;

        private bool mIsDiskUsageLoaded;

        private ATHostMessage mATHostMessage;

        /// <summary>
        /// Looked up by socket in OpenAFCConnection for the SecureIOContext a WIFI connection
        /// needs.
        /// </summary>
        private Dictionary<int, ServiceInfo> mSocketInfos;

        /// <summary>
        /// Maps a service socket to the AFC handle opened on it; filled by OpenAFCConnection and
        /// emptied by CloseAFCConnection when blnInclude is true.
        /// </summary>
        private Dictionary<int, IntPtr> mAfcConnections;

        private Dictionary<string, FileSharingPackageInfo> mFileSharingPackages;

        private Dictionary<HouseArrestType, AfcInfo> mHouseArrestClients;

        private bool mIsDisconnecting;

        private string mDeviceName;

        private string mProductType;

        private string mProductVersion;

        private string mPartitionType;

        private string mSerialNumber;

        private int mVersionNumber;

        private string mTextB;

        private Thread mWifiThread;

        private object mSyncObject;

        /// <summary>
        /// Holding the callback in a field keeps the delegate given to AMDListenForNotifications
        /// reachable for as long as this object lives.
        /// </summary>
        private DeviceEventSink mNotificationCallback;

        private iPhonePath mPath;

        private bool mIsDriverV89;

        private bool mConnectSuccessed;

        private EventHandler DeviceNameChangedEvent;

        private EventHandler<InstallApplicationCompletedEventArgs> InstallApplicationSucceedEvent;

        private EventHandler<UninstallApplicationCompletedEventArgs> UninstallApplicationSucceedEvent;

        private EventHandler SyncCancelledEvent;

        private object mAppDetailLock;

        private object mAppListLock;

        private object mScreenshotLock;

        [SpecialName]
        private StaticLocalInitFlag mCurrentGroupNameInit;

        [SpecialName]
        private StaticLocalInitFlag mCurrentPageInit;

        [SpecialName]
        private string mCurrentGroupName;

        [SpecialName]
        private string mCurrentPage;

        /// <summary>
        /// The add and remove accessors of all three events are Synchronized, so concurrent
        /// subscribers are serialized on this instance while the delegate list is combined or
        /// trimmed.
        /// </summary>
        public event EventHandler DeviceNameChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            add
            {
                DeviceNameChangedEvent = (EventHandler)Delegate.Combine(DeviceNameChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            remove
            {
                DeviceNameChangedEvent = (EventHandler)Delegate.Remove(DeviceNameChangedEvent, value);
            }
        }

        public event EventHandler<InstallApplicationCompletedEventArgs> InstallApplicationSucceed
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            add
            {
                InstallApplicationSucceedEvent = (EventHandler<InstallApplicationCompletedEventArgs>)Delegate.Combine(InstallApplicationSucceedEvent, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            remove
            {
                InstallApplicationSucceedEvent = (EventHandler<InstallApplicationCompletedEventArgs>)Delegate.Remove(InstallApplicationSucceedEvent, value);
            }
        }

        public event EventHandler<UninstallApplicationCompletedEventArgs> UninstallApplicationSucceed
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            add
            {
                UninstallApplicationSucceedEvent = (EventHandler<UninstallApplicationCompletedEventArgs>)Delegate.Combine(UninstallApplicationSucceedEvent, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            remove
            {
                UninstallApplicationSucceedEvent = (EventHandler<UninstallApplicationCompletedEventArgs>)Delegate.Remove(UninstallApplicationSucceedEvent, value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Initialize(IntPtr deviceHandle, bool initFlag, bool initOption, ConnectMode mode)
        {
            mDeviceHandle = deviceHandle;
            mIsSessionStarted = false;
            mIsDriverV8 = initFlag;
            mIsDriverV89 = initOption;
            mConnectMode = mode;
            mIsDisconnecting = false;
            // Retains the native device so the stored handle stays valid while this object uses
            // it.
            quameVik.Device.Native.MobileDeviceNative.AMDeviceRetain(mDeviceHandle);
            ConnectDevice();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadDeviceInfo()
        {
            // Stays false unless the lower-cased product type equals one fixed string; it is then
            // passed to iPhonePath.
            bool isMatched = false;
            // Appending "" turns a null string from Conversions.ToString into an empty one, so the
            // Len checks below see 0 rather than null.
            mDeviceName = Conversions.ToString(RuntimeHelpers.GetObjectValue(GetDeviceValue(DeviceInfoKey.DeviceName))) + "";
            mProductVersion = Conversions.ToString(GetDeviceValue(DeviceInfoKey.ProductVersion)) + "";
            mProductType = Conversions.ToString(RuntimeHelpers.GetObjectValue(GetDeviceValue(DeviceInfoKey.ProductType))) + "";
            mSerialNumber = Conversions.ToString(GetDeviceValue(DeviceInfoKey.SerialNumber)) + "";
            mPartitionType = Conversions.ToString(CallConcatenateObject(RuntimeHelpers.GetObjectValue(GetDeviceValue(DeviceInfoKey.PartitionType)), ""));
            // With an empty version, mVersionNumber keeps its earlier value, which is 0 on first
            // load.
            if (Microsoft.VisualBasic.Strings.Len(mProductVersion) > 0)
            {
                // After one substring is removed, the text is padded on the right with '0' to at
                // least two characters more than the major version has, and that many are taken
                // before conversion, so "10.0" gives 1000, above "9.3" (930).
                int digits = mProductVersion.Split('.')[0].Length + 2;
                mVersionNumber = CallToInteger(mProductVersion.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(233874), "").PadRight(digits, '0').Substring(0, digits));
            }
            if (Microsoft.VisualBasic.Strings.Len(mProductType) > 0)
            {
                if (string.Compare(mProductType.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(233880), false) == 0)
                {
                    isMatched = true;
                }
            }
            // iPhonePath reads mServiceAvailable, so OpenServiceConnection has to run before this;
            // ConnectDevice keeps that order.
            mPath = new iPhonePath(mVersionNumber, mServiceAvailable, isMatched);
        }

        public bool ConnectSuccessed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mConnectSuccessed;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseAFCConnection(ref IntPtr afcHandle, bool blnInclude = true)
        {
            if (afcHandle == IntPtr.Zero)
            {
                return;
            }
            try
            {
                quameVik.Device.Native.MobileDeviceNative.AFCConnectionClose(afcHandle);
                if (blnInclude)
                {
                    // Only the first socket key mapped to this handle is found, and a key of 0 or
                    // below is never removed.
                    int num = 0;
                    foreach (KeyValuePair<int, IntPtr> current in mAfcConnections)
                    {
                        if (current.Value == afcHandle)
                        {
                            num = current.Key;
                            break;
                        }
                    }
                    if (num > 0)
                    {
                        mAfcConnections.Remove(num);
                    }
                }
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                Exception ex = ex2;
                ProjectData.ClearProjectError();
            }
            afcHandle = IntPtr.Zero;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntPtr OpenAFCConnection(int inSocket, bool blnInclude = true)
        {
            IntPtr intPtr = IntPtr.Zero;
            try
            {
                kAMDError kAMDError = (kAMDError)quameVik.Device.Native.MobileDeviceNative.AFCConnectionOpen(inSocket, 0u, ref intPtr);
                if (kAMDError == quameVik.Device.kAMDError.kAMDSuccess)
                {
                    // In WIFI mode inSocket must already have an entry in mSocketInfos; without
                    // one the lookup throws, the exception is swallowed and the opened handle is
                    // returned without being recorded.
                    if (mConnectMode == quameVik.Device.ConnectMode.WIFI)
                    {
                        int num = quameVik.Device.Native.MobileDeviceNative.AFCConnectionSetSecureContext(intPtr, new IntPtr(mSocketInfos[inSocket].SecureIOContext));
                    }
                    if (blnInclude)
                    {
                        // Indexer assignment replaces any handle already stored for this socket
                        // instead of throwing on a duplicate key.
                        mAfcConnections[inSocket] = intPtr;
                    }
                }
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                Exception ex = ex2;
                ProjectData.ClearProjectError();
            }
            return intPtr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenServiceConnection()
        {
            // A positive socket means the service is already open, so repeated calls during a
            // connect retry do not start it twice.
            if (mServiceSocket > 0)
            {
                return;
            }
            if (StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(233892), ref mServiceSocket, false))
            {
                mServiceAvailable = true;
                mServiceState = 1;
                mServiceAfcHandle = OpenAFCConnection(mServiceSocket, true);
                return;
            }
            mServiceAvailable = false;
            // When the service fails to start, the icon check below runs only in state -1;
            // otherwise the state is left as it was.
            if (mServiceState != -1)
            {
                return;
            }
            Image image = GetIconPNGData(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(233924));
            // A missing icon gives state 0; a loaded icon gives state 1 after the image is
            // disposed.
            if (image == null)
            {
                mServiceState = 0;
            }
            else
            {
                mServiceState = -1;
                image.Dispose();
                mServiceState = 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenAfcService()
        {
            if (mAfcSocket > 0)
            {
                return;
            }
            // On success the new AFC handle becomes mAfcHandle, which ConnectDevice also copies
            // into mServiceAfcHandle when that is still zero.
            if (StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(233960), ref mAfcSocket, false))
            {
                mAfcHandle = OpenAFCConnection(mAfcSocket, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ConnectDevice()
        {
            bool result = false;
            bool retried = false;
            kAMDError kAMDError = kAMDError.kAMDUndefinedError;
            try
            {
                while (true)
                {
                    kAMDError = Connect();
                    if (kAMDError != kAMDError.kAMDSuccess)
                    {
                        // A failed Connect returns straight away, so the Disconnect and handle
                        // fallback after the loop are not reached.
                        return result;
                    }
                    kAMDError = (kAMDError)quameVik.Device.Native.MobileDeviceNative.AMDeviceIsPaired(mDeviceHandle);
                    // When AMDeviceIsPaired returns success, AMDevicePair is called, and its
                    // failure ends the attempt with ConnectSuccessed false.
                    if (kAMDError == kAMDError.kAMDSuccess)
                    {
                        kAMDError = (kAMDError)quameVik.Device.Native.MobileDeviceNative.AMDevicePair(mDeviceHandle);
                        if (kAMDError != kAMDError.kAMDSuccess)
                        {
                            mConnectSuccessed = false;
                            break;
                        }
                    }
                    kAMDError = (kAMDError)quameVik.Device.Native.MobileDeviceNative.AMDeviceValidatePairing(mDeviceHandle);
                    if (kAMDError != kAMDError.kAMDSuccess)
                    {
                        mConnectSuccessed = false;
                        break;
                    }
                    kAMDError = StartSession(false);
                    // A session failure breaks out without changing mConnectSuccessed.
                    if (kAMDError != kAMDError.kAMDSuccess)
                    {
                        break;
                    }
                    if (mConnectMode == quameVik.Device.ConnectMode.WIFI)
                    {
                        mWifiThread = new Thread(KeepAliveLoop);
                        mWifiThread.IsBackground = true;
                        mWifiThread.Start();
                    }
                    OpenServiceConnection();
                    OpenAfcService();
                    // No AFC socket on the first pass stops the session, disconnects, waits one
                    // second and starts over; on the second pass the sequence goes on even if the
                    // socket is still not open.
                    if (mAfcSocket <= 0 && !retried)
                    {
                        retried = true;
                        StopSession();
                        Disconnect();
                        quameVik.CoreFoundation.Utility.WaitSeconds(1.0);
                        continue;
                    }
                    // Runs after OpenServiceConnection so mServiceAvailable is set before
                    // iPhonePath is built.
                    LoadDeviceInfo();
                    if (StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(233990), ref mNotificationSocket, false))
                    {
                        quameVik.Device.Native.MobileDeviceNative.AMDObserveNotification(mNotificationSocket, CoreFoundation.StringToCFString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234064)));
                        // A notification on this socket calls RaiseOnSyncCancelEvent through the
                        // stored delegate.
                        mNotificationCallback = new DeviceEventSink(RaiseOnSyncCancelEvent);
                        quameVik.Device.Native.MobileDeviceNative.AMDListenForNotifications(mNotificationSocket, mNotificationCallback, IntPtr.Zero);
                    }
                    kAMDError = (kAMDError)quameVik.Device.Native.MobileDeviceNative.AMSInitialize();
                    mIsInfoLoaded = true;
                    mConnectSuccessed = true;
                    // result is set before StopSession and Disconnect, so an exception in those
                    // steps is swallowed and true is still returned.
                    result = true;
                    StopSession();
                    break;
                }
                // Reached after every break, so the connection is closed on both success and
                // failure once Connect had succeeded.
                Disconnect();
                if (mServiceAfcHandle == IntPtr.Zero)
                {
                    mServiceAfcHandle = mAfcHandle;
                }
            }
            catch (Exception ex3)
            {
                ProjectData.SetProjectError(ex3);
                Exception ex = ex3;
                ProjectData.ClearProjectError();
            }
            return result;
        }
    }
}
