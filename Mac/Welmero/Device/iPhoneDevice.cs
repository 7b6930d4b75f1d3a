/*
 * Wraps one connected iOS device in a managed object that drives the native MobileDevice
 * connection, session and service calls, and layers file, sync-notification, screenshot and
 * disk-image operations on top of them. The constructor retains the device reference and runs
 * ConnectToPhone, which pairs, starts the afc2 and AFC file services, reads basic device values
 * and subscribes to sync-cancel notifications. The service-starting methods follow one bracket:
 * Connect, StartSession, start a named service to get a socket, then stop the session and
 * disconnect while the socket stays open. The flags mIsConnectActive and mIsSessionActive let
 * nested calls reuse a connection or session that is already open. File methods take an AFC
 * handle, and their handle-less overloads use mHandleAfc2, which ConnectToPhone points at
 * mHandleAfc when afc2 could not be opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
using System.Threading;
using MonoMac.AppKit;
using MonoMac.Foundation;
using Welmero.CoreFoundation;

namespace Welmero.Device
{
    public class iPhoneDevice
    {
        #region 变量

        #region Handle Fields

        /// <summary>
        /// Service sockets start at 0, meaning not started; the create and start methods treat any
        /// value above 0 as an open socket and return early instead of starting the service again.
        /// </summary>
        private int mSocketAfc = 0;
        private int mSocketAfc2 = 0;
        private int mSocketScreenshot = 0;
        private int mSocketImageMounter = 0;

        #endregion

        #region Boolean Fields

        /// <summary>
        /// Chooses which native file-info API is used: AFCFileInfoOpen with a key/value iterator
        /// when true, AFCGetFileInfo with a packed string buffer when false.
        /// </summary>
        private bool miTunes82 = false;
        /// <summary>
        /// Mirror the native session and connection state so StartSession and Connect skip the
        /// native call when already open and the matching stop calls can clear them; StartService
        /// and GetDeviceValue read them to decide whether they must open and later close the
        /// bracket themselves.
        /// </summary>
        private bool mIsSessionActive = false;
        private bool mIsConnected = false;
        private bool mJailbreaked = false;
        private bool mConnectSuccessed = false;
        private bool mIsConnectActive = false;

        #endregion

        #region Integer Fields

        /// <summary>
        /// Tri-state result of the afc2 probe in CreateAFC2: -1 until probed, 1 when afc2 started
        /// or the icon lookup returned an image, 0 when the lookup returned null.
        /// </summary>
        private int mInstallCydia = -1;
        /// <summary>
        /// Integer form of ProductVersion computed in InitVariable and passed to iPhonePath; it
        /// stays 0 when the device reports no version.
        /// </summary>
        private int mVersionNumber = 0;

        #endregion

        #region String Fields

        private string mDeviceName = string.Empty;
        private string mProductType = string.Empty;
        private string mProductVersion = string.Empty;
        private string mPartitionType = string.Empty;
        private string mSerialNumber = string.Empty;
        private int mSocketNotifications = 0;
        private int _socketAfcHouseArrest = 0;

        #endregion


        #region Other Fields

        /// <summary>
        /// Checked by DisconnectFromDevice, which stops it when it is not 0; it starts at -1 rather
        /// than 0.
        /// </summary>
        private int _socketAfc = -1; //AFC服务句柄
        /// <summary>
        /// In WIFI mode ConnectToPhone starts a heartbeat thread and OpenAFCConnection attaches the
        /// service's secure IO context to each AFC connection.
        /// </summary>
        private ConnectMode mConnectMode = ConnectMode.USB;
        /// <summary>
        /// When true the private StartService tries AMDeviceSecureStartService first and uses
        /// AMDeviceStartService only when that call fails.
        /// </summary>
        private bool miTunes10 = true;

        private PHBDeviceColorVariation _deviceColor = PHBDeviceColorVariation.Default;
        private Stopwatch _watch = new Stopwatch();
        /// <summary>
        /// Serializes the private StartService so the heartbeat thread and callers on other threads
        /// do not interleave Connect, StartSession and Disconnect on the same device reference.
        /// </summary>
        private object mServiceLock = new object();
        /// <summary>
        /// Filled by the private StartService for each non-heartbeat socket started through the
        /// secure API; OpenAFCConnection reads the SecureIOContext from it in WIFI mode, and
        /// StopService removes entries.
        /// </summary>
        private Dictionary<int, ServiceInfo> mDictSocketAndServiceInfo = new Dictionary<int, ServiceInfo>();
        /// <summary>
        /// Socket-to-handle registry kept by OpenAFCConnection and CloseAFCConnection when their
        /// blnInclude argument is true; house-arrest handles pass false and stay out of it.
        /// </summary>
        private Dictionary<int, IntPtr> mDictAfcSocketAndConnHandle = new Dictionary<int, IntPtr>();
        /// <summary>
        /// One cached house-arrest container per HouseArrestType; GetAfcByFileSharing reuses the
        /// entry while the bundle ID matches and the handle is open.
        /// </summary>
        private Dictionary<HouseArrestType, AfcInfo> mDictHouseArrest = new Dictionary<HouseArrestType, AfcInfo>();

        /// <summary>
        /// sock连接
        /// </summary>
        private Dictionary<int, IntPtr> _dictAfcSocketHandle;

        /// <summary>
        /// Holding the callback delegate in a field keeps it reachable for as long as this object
        /// lives, which the native notification listener needs because it calls back into it later.
        /// </summary>
        private DeviceEventSink DeviceHandleEventSink;

        public event EventHandler SyncCancelled;

        public event EventHandler<InstallApplicationCompletedEventArgs> InstallApplicationSucceed;

        #endregion

        #region MobileDevice Fields

        #region Handles

        IntPtr mDeviceRef = IntPtr.Zero;

        IntPtr _afcHandle = IntPtr.Zero;
        IntPtr _handleHourseArrest = IntPtr.Zero;

        /// <summary>
        /// Handle on the regular AFC service opened by CreateAFC; CopyToPhoneByAFC and
        /// CheckFolderByAFC use it.
        /// </summary>
        IntPtr mHandleAfc = IntPtr.Zero;
        /// <summary>
        /// Handle on the afc2 service when the device provides one; ConnectToPhone copies
        /// mHandleAfc into it when afc2 failed, so the default-handle file methods still work.
        /// </summary>
        IntPtr mHandleAfc2 = IntPtr.Zero;

        #endregion


        #endregion

        #region Mobile Fields

        /// <summary>
        /// Lock file held during a sync; EndSync unlocks and closes it, and Dispose closes it.
        /// </summary>
        iPhoneFile syncLockdown = null;

        #endregion

        /// <summary>
        /// Device path helper built in InitVariable from the version number, jailbreak flag and
        /// iPad flag; ClearAppCache uses it to resolve the staging folder.
        /// </summary>
        iPhonePath miPath;
        #region 线程

        /// <summary>
        /// WIFI链接是通过此方法与iOS保持心跳
        /// </summary>
        Thread mWIFIHeartbeatThread = null;
        #endregion

        #endregion

        #region 属性

        /// <summary>
        /// Not cached: each read copies the identifier from the native device and converts it,
        /// returning an empty string when the copy yields a null pointer.
        /// </summary>
        public string Identifier
        {
            get
            {
                return GetUniqueDeviceID();
            }
        }

        public bool IsConnected { get { return mIsConnected; } }

        public bool Jailbreaked { get { return mJailbreaked; } }

        public string DeviceName
        {
            get
            {
                // The value is cached only when non-empty, so a device that returns nothing is
                // asked again on every read; the same lazy pattern backs ProductType,
                // ProductVersion and SerialNumber.
                if (string.IsNullOrEmpty(mDeviceName))
                {
                    mDeviceName = GetDeviceValue(DeviceInfoKey.DeviceName).ToString();
                }
                return mDeviceName;
            }
        }

        internal IntPtr DeviceRef { get { return mDeviceRef; } }

        /// <summary>
        /// Evaluated on each read; see GetColor for when the device is actually queried.
        /// </summary>
        public PHBDeviceColorVariation DeviceColor { get { return GetColor(); } }

        public string ProductType
        {
            get
            {
                if (string.IsNullOrEmpty(mProductType))
                {
                    mProductType = GetDeviceValue(DeviceInfoKey.ProductType).ToString();
                }
                return mProductType;
            }
        }

        public string ProductVersion
        {
            get
            {
                if (string.IsNullOrEmpty(mProductVersion))
                {
                    mProductVersion = GetDeviceValue(DeviceInfoKey.ProductVersion).ToString();
                }
                return mProductVersion;
            }
        }

        public string SerialNumber
        {
            get
            {
                if (string.IsNullOrEmpty(mSerialNumber))
                {
                    mSerialNumber = GetDeviceValue(DeviceInfoKey.SerialNumber).ToString();
                }

                return mSerialNumber;
            }
        }



        #endregion

        #region 构造

        /// <summary>
        /// Construction does the whole connect sequence synchronously, and its result is not
        /// returned, so callers check IsConnected afterwards.
        /// </summary>
        public iPhoneDevice(IntPtr deviceRef, bool iTunes82)
        {
            mDeviceRef = deviceRef;
            miTunes82 = iTunes82;
            mIsSessionActive = false;
            _dictAfcSocketHandle = new Dictionary<int, IntPtr>();
            // Retaining the reference keeps the native device object alive for this wrapper;
            // DisconnectFromDevice is where the matching AMDeviceRelease happens.
            MobileDevice.AMDeviceRetain(mDeviceRef);
            ConnectToPhone();
        }
        #endregion

        /// <summary>
        /// Raises InstallApplicationSucceed with a success flag of true and the given identifier
        /// and item dictionary.
        /// </summary>
        public void DoApplicationCompletedEvent(string ident, Dictionary<object, object> dictSoftItem)
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot turn the invocation into a null call.
            EventHandler<InstallApplicationCompletedEventArgs> handler = InstallApplicationSucceed;
            if (handler != null)
            {
                handler(this, new InstallApplicationCompletedEventArgs(true, ident, dictSoftItem));
            }
        }

        #region 初始化

        #region 手机信息

        /// <summary>
        /// Returns an empty string when the native call gives a null pointer, so Identifier never
        /// returns null.
        /// </summary>
        private string GetUniqueDeviceID()
        {
            string strUdid = string.Empty;
            IntPtr hIdentifier = MobileDevice.AMDeviceCopyDeviceIdentifier(mDeviceRef);
            if (IntPtr.Zero != hIdentifier)
            {
                strUdid = CoreFoundation.ManagedTypeFromCFType(ref hIdentifier).ToString();
            }
            return strUdid;
        }

        private PHBDeviceColorVariation GetColor()
        {
            // The device is queried only when its DeviceClass equals "iPhone" ignoring case and no
            // color has been stored yet; other classes return the stored value, which starts as
            // Default.
            if (string.Compare(GetDeviceValue(DeviceInfoKey.DeviceClass).ToString(), "iPhone", true) == 0 && _deviceColor == PHBDeviceColorVariation.Default)
            {
                // Mapping, compared ignoring case: "black" gives Black, "white" or
                // "iPodShinyMetal" gives White, and anything else leaves Default, so an unknown
                // color is looked up again on the next read.
                string strColor = GetDeviceValue(DeviceInfoKey.DeviceColor).ToString();
                if (string.Compare(strColor, "black", true) == 0)
                {
                    _deviceColor = PHBDeviceColorVariation.Black;
                }
                else if (string.Compare(strColor, "white", true) == 0 || string.Compare(strColor, "iPodShinyMetal", true) == 0)
                {
                    _deviceColor = PHBDeviceColorVariation.White;
                }
                else
                {
                    _deviceColor = PHBDeviceColorVariation.Default;
                }
            }
            return _deviceColor;
        }

        /// <summary>
        /// 基本的初始化操作
        /// </summary>
        private void InitVariable()
        {
            // Runs from ConnectToPhone after CreateAFC2, so mJailbreaked already holds the afc2
            // result when it is passed to iPhonePath below.
            if (string.IsNullOrEmpty(mDeviceName))
            {
                mDeviceName = GetDeviceValue(DeviceInfoKey.DeviceName).ToString();
            }
            // PartitionType, ProductType, ProductVersion and SerialNumber are read again here even
            // if a property getter cached them earlier, refreshing the cached fields.
            mPartitionType = GetDeviceValue(DeviceInfoKey.PartitionType).ToString();
            mProductType = GetDeviceValue(DeviceInfoKey.ProductType).ToString();
            mProductVersion = GetDeviceValue(DeviceInfoKey.ProductVersion).ToString();
            mSerialNumber = GetDeviceValue(DeviceInfoKey.SerialNumber).ToString();

            if (mProductVersion.Length > 0)
            {
                // The version string becomes a single integer by dropping the dots and
                // right-padding to two digits more than the major version has. For example, "9.0" becomes "90" and then
                // "900", "8.4.1" becomes "841", and "10.3.3" becomes "1033". Short versions
                // therefore compare on the same scale as three-part ones, but a two-digit major
                // version gives a longer number.
                mVersionNumber = TypeConverterHelper.Str2Int(ProductVersion.Replace(".", string.Empty).PadRight(ProductVersion.Split('.')[0].Length + 2, '0'));
            }

            bool isIpad = false;
            // Only a ProductType that starts with "ipad" ignoring case selects the iPad path layout.
            if (mProductType.Length > 0 && ProductType.StartsWith("ipad", StringComparison.OrdinalIgnoreCase))
            {
                isIpad = !isIpad;
            }
            // The path helper is built once per connection with the values known at this point; a
            // later change to mJailbreaked does not reach it.
            miPath = new iPhonePath(mVersionNumber, mJailbreaked, isIpad);

        }
        #endregion



        #region 服务

        /// <summary>
        /// 创建AFC2服务，如果创建不成功则表示手机未安装Cydia
        /// </summary>
        private void CreateAFC2()
        {
            // Returns early when a socket is already held, so repeated connects do not start afc2
            // twice.
            if (mSocketAfc2 > 0)
            {
                return;
            }
            // Starting afc2 succeeds only on devices that provide that service; success marks the
            // device as jailbroken and opens a registered AFC handle on the socket.
            if (StartService("com.apple.afc2", ref mSocketAfc2, false))
            {
                mJailbreaked = true;
                mInstallCydia = 1;
                mHandleAfc2 = OpenAFCConnection(mSocketAfc2);
            }
            else
            {
                mJailbreaked = false;
                // The icon probe runs only while mInstallCydia is still -1, so later connects keep
                // the first answer; the returned image is disposed at once because only its
                // presence matters.
                if (mInstallCydia == -1)
                {
                    NSImage image = iPhoneImages.GetIconPNGData(mSocketAfc2, "com.saurik.Cydia");
                    if (image != null)
                    {
                        image.Dispose();
                        mInstallCydia = 1;
                    }
                    else
                    {
                        mInstallCydia = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 创建AFC服务
        /// </summary>
        private void CreateAFC()
        {
            // Same guard as CreateAFC2: a socket above 0 means the AFC service is already open.
            if (mSocketAfc > 0)
            {
                return;
            }
            if (StartService("com.apple.afc", ref mSocketAfc, false))
            {
                mHandleAfc = this.OpenAFCConnection(mSocketAfc);
            }
        }

        /// <summary>
        /// Closes the native AFC connection and, when blnInclude is true, removes its entry from
        /// the socket registry by searching for the matching handle value; the caller's variable is
        /// set to IntPtr.Zero even if closing throws, and a zero handle is left untouched.
        /// </summary>
        public void CloseAFCConnection(ref IntPtr afcHandle, bool blnInclude = true)
        {
            if (afcHandle != IntPtr.Zero)
            {
                try
                {
                    MobileDevice.AFCConnectionClose(afcHandle);
                    if (blnInclude)
                    {
                        int iSock = 0;
                        foreach (KeyValuePair<int, IntPtr> pair in this.mDictAfcSocketAndConnHandle)
                        {
                            if (pair.Value == afcHandle)
                            {
                                iSock = pair.Key;
                                break;
                            }
                        }
                        // A handle found under socket 0, or not found at all, leaves the registry
                        // unchanged because 0 is also the not-found value.
                        if (iSock > 0)
                        {
                            this.mDictAfcSocketAndConnHandle.Remove(iSock);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                afcHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// open afc connection with socket
        /// </summary>
        /// <param name="inSocket"></param>
        /// <param name="blnInclude"></param>
        /// <returns></returns>
        public IntPtr OpenAFCConnection(int inSocket, bool blnInclude = true)
        {
            // Returns IntPtr.Zero when the native open fails; on success the handle is returned
            // and, with blnInclude true, recorded against the socket so CloseAFCConnection can
            // remove it later.
            IntPtr handleAfc = IntPtr.Zero;
            try
            {
                kAMDError amdErr = MobileDevice.AFCConnectionOpen(inSocket, 0, ref handleAfc);
                if (amdErr == kAMDError.kAMDSuccess)
                {
                    if (this.mConnectMode == ConnectMode.WIFI)
                    {
                        // In WIFI mode the socket must have been started through the private
                        // StartService with blnHeartbeat false, since only that path records the
                        // ServiceInfo read here.
                        MobileDevice.AFCConnectionSetSecureContext(handleAfc, this.mDictSocketAndServiceInfo[inSocket].SecureIOContext);
                    }
                    if (blnInclude)
                    {
                        this.mDictAfcSocketAndConnHandle[inSocket] = handleAfc;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return handleAfc;
        }

        internal bool ConnectToPhone()
        {
            // Connect failure returns false at once; pairing, validation or session failures jump
            // to the disconnect label, skipping device-value loading and notification setup, so
            // mIsConnected stays false.
            bool blnConnected = false;
            bool blnConnectActive = false;
            kAMDError amdErr = kAMDError.kAMDUndefinedError;
            try
            {

                // The loop runs at most twice: when the first pass ends without an AFC socket, the
                // session and connection are torn down, the code waits one second and tries the
                // whole sequence again, and the second pass leaves the loop whatever the AFC
                // result.
                while (true)
                {
                    amdErr = Connect();
                    if (amdErr != kAMDError.kAMDSuccess)
                    {
                        return blnConnected;
                    }
                    amdErr = MobileDevice.AMDeviceIsPaired(mDeviceRef);
                    if (amdErr == kAMDError.kAMDSuccess)
                    {
                        amdErr = MobileDevice.AMDevicePair(mDeviceRef);
                        if (amdErr != kAMDError.kAMDSuccess)
                        {
                            mConnectSuccessed = false;
                            goto tagDisconnect;
                        }
                    }
                    amdErr = MobileDevice.AMDeviceValidatePairing(mDeviceRef);
                    if (amdErr != kAMDError.kAMDSuccess)
                    {
                        mConnectSuccessed = false;
                        goto tagDisconnect;
                    }


                    amdErr = StartSession();

                    if (amdErr != kAMDError.kAMDSuccess)
                    {
                        goto tagDisconnect;
                    }
                    // The heartbeat thread is created on each pass that reaches this point in WIFI
                    // mode, so a second pass starts a second thread.
                    if (this.mConnectMode == ConnectMode.WIFI)
                    {
                        this.mWIFIHeartbeatThread = new Thread(WIFIHeartbeatThread);
                        this.mWIFIHeartbeatThread.IsBackground = true;
                        this.mWIFIHeartbeatThread.Start();
                    }


                    // afc2 is tried before AFC so the jailbreak flag is set before InitVariable
                    // builds the path helper.
                    CreateAFC2();
                    CreateAFC();

                    if (mSocketAfc > 0 || blnConnectActive)
                    {
                        break;
                    }
                    blnConnectActive = true;
                    this.StopSession();
                    this.Disconnect();
                    Utility.WaitSeconds(1d);
                }

                // Reached only after the loop, where the connection and session opened above are
                // still active, so each GetDeviceValue call inside reuses them instead of
                // reconnecting.
                InitVariable();


                // The notification socket stays open after the session ends; the listener delivers
                // messages to DeviceNotification, and the stored sink keeps that delegate alive.
                if (
                    StartService("com.apple.mobile.notification_proxy", ref mSocketNotifications, false)
                    )
                {
                    MobileDevice.AMDObserveNotification(mSocketNotifications, CoreFoundation.StringToCFString("com.apple.itunes-client.syncCancelRequest"));
                    DeviceHandleEventSink = DeviceNotification;
                    MobileDevice.AMDListenForNotifications(mSocketNotifications, DeviceHandleEventSink, IntPtr.Zero);
                }

                mIsConnected = true;
                blnConnected = true;
                // Both success and failure paths end with the session stopped and the connection
                // closed; only the service sockets opened above remain.
                StopSession();
            tagDisconnect: Disconnect();
                // Without afc2 the default-handle file methods would act on a zero handle, so they
                // are pointed at the regular AFC handle instead.
                if (mHandleAfc2 == IntPtr.Zero)
                {
                    mHandleAfc2 = mHandleAfc;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return blnConnected;
        }

        #endregion

        #endregion

        /// <summary>
        /// 开启线程 用于和socket保持连接
        /// </summary>
        private void WIFIHeartbeatThread()
        {
            // Runs forever on a background thread so it does not keep the process alive; every
            // three seconds it starts and stops the installation proxy service to keep the WIFI
            // link in use, passing blnHeartbeat true so these sockets are not recorded in the
            // ServiceInfo map. Any exception ends the loop after being logged.
            try
            {
                while (true)
                {
                    int sock = 0;
                    if (StartService("com.apple.mobile.installation_proxy", ref sock, true))
                    {
                        StopService(ref sock);
                    }
                    Thread.Sleep(3000);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        #region WelmeRoArchitect

        /// <summary>
        /// 对iTunes 8.2版本进行了额外处理，很大程序上是为了兼容iPad。此方法是对iTunes 8.2进行处理的
        /// </summary>
        internal bool OpenFileInfoOfiTunes82(IntPtr afcHandle, string path, ref string attr)
        {
            // The path is marshalled to an unmanaged UTF-8 buffer that is freed at the release
            // label on every path, including when the native call succeeds but returns a null
            // iterator.
            IntPtr hPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
            IntPtr ptrInfoHandle = IntPtr.Zero;
            bool blnRes = false;
            if (MobileDevice.AFCFileInfoOpen(afcHandle, hPath, ref ptrInfoHandle) == kAMDError.kAMDSuccess)
            {
                if (ptrInfoHandle == IntPtr.Zero)
                {
                    goto tagRelease;
                }
                StringBuilder sb = new StringBuilder();

                // Every pair read is appended to attr as key=value; pairs, and the st_ifmt entry
                // alone decides the result: "S_IFDIR" (any case) gives true, "S_IFLNK" gives true
                // only if the path can be opened as a directory, any other type gives false.
                while (true)
                {
                    IntPtr hKey = IntPtr.Zero, hValue = IntPtr.Zero;
                    kAMDError err = MobileDevice.AFCKeyValueRead(ptrInfoHandle, ref hKey, ref hValue);
                    if (err != kAMDError.kAMDSuccess)
                    {
                        break;
                    }
                    string strKey = Marshal.PtrToStringAnsi(hKey);
                    string strValue = Marshal.PtrToStringAnsi(hValue);
                    if (string.IsNullOrEmpty(strKey))
                    {
                        // An empty key marks the end of the key/value list. Read failures also
                        // end the loop.
                        break;
                    }
                    sb.Append(strKey).Append("=").Append(strValue).Append(";");
                    if (string.Compare(strKey, "st_ifmt", true) == 0)
                    {
                        if (string.Compare(strValue, "S_IFDIR", true) == 0)
                        {
                            blnRes = true;
                        }
                        else if (string.Compare(strValue, "S_IFLNK") == 0) //symbolic link 
                        {
                            IntPtr ptrReadHandle = new IntPtr();
                            err = MobileDevice.AFCDirectoryOpen(afcHandle, hPath, ref ptrReadHandle);
                            if (err == kAMDError.kAMDSuccess)
                            {
                                blnRes = true;
                                MobileDevice.AFCDirectoryClose(afcHandle, ptrReadHandle);
                            }
                            else
                            {
                                blnRes = false;
                            }
                        }
                        else
                        {
                            blnRes = false;
                        }
                    }
                }
                // attr is assigned only when the native open succeeded and returned a handle, so
                // on failure the caller's string keeps its prior value.
                MobileDevice.AFCKeyValueClose(ptrInfoHandle);
                attr = sb.ToString();
            }

        tagRelease:
            CoreFoundation.FreeCoTaskMem(hPath);
            return blnRes;
        }
        /// <summary>
        /// 未对iTunes 8.2版本进行了额外处理，很大程序上是为了兼容iPad。此方法是对iTunes 8.2进行处理的
        /// </summary>
        /// <param name="path"></param>
        /// <param name="attr"></param>
        /// <returns></returns>
        internal bool GetFileInfoOfNotiTunes82(IntPtr afcHandle, string path, ref string attr)
        {
            // Same result rules and attr format as OpenFileInfoOfiTunes82, but reads a single
            // buffer of count bytes holding alternating null-terminated key and value strings
            // instead of a key/value iterator.
            IntPtr hPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
            IntPtr tmpFileInfo = IntPtr.Zero;
            bool retVal = false;
            UInt32 count = 0, idx = 0;
            // A failed native call falls through with retVal false and attr unchanged.
            if (MobileDevice.AFCGetFileInfo(afcHandle, hPath, ref tmpFileInfo, ref count) != kAMDError.kAMDSuccess)
            {
            }
            else
            {
                if (tmpFileInfo == IntPtr.Zero)
                {
                    goto tagRelease;
                }
                StringBuilder sb = new StringBuilder();

                // idx should never exceed count. if it does we have a serious weect
                while (idx < count)
                {
                    // key
                    string key = string.Empty, value = string.Empty;

                    // Each step reads a key, moves past its terminator, then reads the value the
                    // same way; for example a buffer starting "st_size\0" then "1024\0" gives key
                    // "st_size" with idx moving 0 to 8, then value "1024" with idx moving 8 to 13.
                    IntPtr tmpStr = new IntPtr(tmpFileInfo.ToInt32() + idx);
                    key = Marshal.PtrToStringAnsi(tmpStr);
                    idx += (UInt32)key.Length + 1;


                    tmpStr = new IntPtr(tmpFileInfo.ToInt32() + idx);
                    value = Marshal.PtrToStringAnsi(tmpStr);
                    idx += (UInt32)value.Length + 1;

                    sb.Append(key).Append("=").Append(value).Append(";");

                    // The type is compared case-insensitively against "S_IFDIR" but
                    // case-sensitively against "S_IFLNK", matching the iTunes 8.2 variant.
                    if (string.Compare(key, "st_ifmt", true) == 0)
                    {
                        if (string.Compare(value, "S_IFDIR", true) == 0)
                        {
                            retVal = true;
                        }
                        else if (string.Compare(value, "S_IFLNK") == 0) //symbolic link 
                        {
                            IntPtr readHandle = new IntPtr();
                            kAMDError err = MobileDevice.AFCDirectoryOpen(afcHandle, hPath, ref readHandle);
                            if (err == kAMDError.kAMDSuccess)
                            {
                                retVal = true;
                                MobileDevice.AFCDirectoryClose(afcHandle, readHandle);
                            }
                            else
                            {
                                retVal = false;
                            }
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                }

                MobileDevice.AFCKeyValueClose(tmpFileInfo);
                attr = sb.ToString();
            }

        tagRelease:
            CoreFoundation.FreeCoTaskMem(hPath);
            return retVal;
        }

        private bool InternalDeleteDirectory(IntPtr afcHandle, string path, FileDeleteHandler callback)
        {
            // Returns false when the device is not connected or the directory cannot be opened; in
            // both cases nothing is deleted.
            if (!IsConnected)
            {
                return false;
            }
            IntPtr handle = new IntPtr();
            handle = IntPtr.Zero;
            kAMDError err = kAMDError.kAMDSuccess;
            IntPtr tmpPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);

            err = MobileDevice.AFCDirectoryOpen(afcHandle, tmpPath, ref handle);
            // if this directory isn't found, do a silent fail
            CoreFoundation.FreeCoTaskMem(tmpPath);

            if (err != kAMDError.kAMDSuccess)
            {
                return false;
            }


            // Entries are gathered first and deleted only after the directory handle is closed, so
            // removal does not happen while the listing is still being read.
            string strItem = null;
            List<string> dirList = new List<string>();
            List<string> fileList = new List<string>();
            FileDeleteEventArgs eventArgs = new FileDeleteEventArgs(path);
            // The read loop ends when AFCDirectoryRead leaves strItem null; "." and ".." are
            // skipped, and a disconnect between reads returns false.
            do
            {
                if (!IsConnected)
                {
                    return false;
                }
                MobileDevice.AFCDirectoryRead(afcHandle, handle, ref strItem);
                if ((strItem != null) && (strItem != ".") && (strItem != ".."))
                {
                    string fullPath = string.Empty;
                    // The join avoids a doubled slash: "/a/" plus "b" gives "/a/b", and "/a" plus
                    // "b" gives "/a/b" too.
                    if (path.LastIndexOf('/') == path.Length - 1)
                    {
                        fullPath = string.Format("{0}{1}", path, strItem);
                    }
                    else
                    {
                        fullPath = string.Format("{0}/{1}", path, strItem);
                    }

                    if (this.IsDirectory(afcHandle, fullPath))
                    {
                        dirList.Add(fullPath);
                    }
                    else
                    {
                        fileList.Add(fullPath);
                    }
                }
            }
            while (strItem != null);

            //close dir handle
            MobileDevice.AFCDirectoryClose(afcHandle, handle);

            // One event-args object is reused for every callback in this level; setting Cancel in
            // any callback stops the walk and returns false, leaving anything not yet removed in
            // place.
            foreach (string fileString in fileList)
            {
                if (callback != null)
                {
                    eventArgs.FilePath = fileString;
                    callback(eventArgs);
                    if (eventArgs.Cancel)
                    {
                        return false;
                    }
                }
                this.DeleteFile(afcHandle, fileString);
            }

            // Subdirectories are emptied and removed depth-first before this directory, so each
            // directory is empty by the time DeleteDirectory is called on it; a false result from
            // any child stops the remaining siblings.
            foreach (string item in dirList)
            {
                if (!InternalDeleteDirectory(afcHandle, item, callback))
                {
                    return false;
                }
            }
            // The directory itself gets one last callback, with FilePath set to its own path,
            // before it is removed.
            if (callback != null)
            {
                eventArgs.FilePath = path;
                callback(eventArgs);
                if (eventArgs.Cancel)
                {
                    return false;
                }
            }
            DeleteDirectory(afcHandle, path);

            return true;
        }

        #region 服务

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <param name="sock">socket句柄</param>
        /// <returns>是否成功</returns>
        internal bool StartService(ref int sock, string serviceName)
        {
            // Legacy service start returning the socket through sock; a positive sock counts as
            // already started and returns true without touching the device.
            bool blnOpen = false;
            if (sock <= 0)
            {
                if (!(Connect() == kAMDError.kAMDSuccess))
                {
                    return false;
                }

                if (StartSession() != kAMDError.kAMDSuccess)
                {
                    Disconnect();
                    return false;
                }

                IntPtr hServiceName = CoreFoundation.StringToCFString(serviceName);
                if (MobileDevice.AMDeviceStartService(mDeviceRef, hServiceName, ref sock, IntPtr.Zero) == kAMDError.kAMDSuccess)
                {
                    blnOpen = true;
                }
                // When the service did not start, the session and connection are closed right
                // away; the lines after then stop them again.
                if (!blnOpen)
                {
                    DisconnectBySelf();
                }
                // If stopping the session or disconnecting reports an error, the new socket is
                // closed and false is returned even when the service itself started.
                if (StopSession() != kAMDError.kAMDSuccess || Disconnect() != kAMDError.kAMDSuccess)
                {
                    blnOpen = false;
                    StopService(ref sock);
                    Disconnect();
                }
            }
            else
            {
                blnOpen = true;
            }
            return blnOpen;
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="serviceSocket"></param>
        /// <param name="blnHeartbeat"></param>
        /// <returns></returns>
        private bool StartService(string serviceName, ref int serviceSocket, bool blnHeartbeat)
        {
            // Serialized by mServiceLock; an existing socket above 0 returns true without a new
            // start, and a non-positive value starts the service and writes the new socket back
            // through serviceSocket.
            bool blnOpen = false, blnDisconnect = false;
            lock (mServiceLock)
            {
                if (serviceSocket > 0)
                {
                    blnOpen = true;
                    Console.WriteLine("StartService DO_EXIST A");
                    goto tagEnd;
                }
                // blnConnected and blnStartSession record whether this call opened the connection
                // or session, so only those are closed at the end and a caller's open bracket is
                // left intact.
                bool blnConnected = false;
                bool blnStartSession = false;
                kAMDError amdErr = kAMDError.kAMDSuccess;

                while (true)
                {
                    #region Connect

                    if (!mIsConnectActive)
                    {
                        amdErr = Connect();
                        if (amdErr == kAMDError.kAMDSuccess)
                        {
                            blnConnected = true;
                        }
                        else
                        {
                            Console.WriteLine("StartService failed B " + amdErr);
                            goto tagEnd;
                        }
                    }

                    #endregion

                    #region StartSession

                    // A failed session start is retried once after disconnecting; the second
                    // failure jumps to the disconnect label and returns false.
                    if (!mIsSessionActive)
                    {
                        amdErr = StartSession(blnHeartbeat);
                        if (amdErr == kAMDError.kAMDSuccess)
                        {
                            // The flag starts false and is flipped at most once per call, because
                            // the loop only repeats after a failed session start.
                            blnStartSession = !blnStartSession;

                        }
                        else
                        {
                            if (blnDisconnect)
                            {
                                Console.WriteLine("StartService failed A" + amdErr);
                                goto tagDisconnect;
                            }
                            Disconnect();
                            Console.WriteLine("StartService failed RETRY" + amdErr.ToString());
                            blnDisconnect = true;
                            continue;
                        }
                    }

                    #endregion

                    #region AMDeviceStartService
                    IntPtr hService = new IntPtr();
                    amdErr = (kAMDError)MobileDevice.AMDeviceSecureStartService(mDeviceRef, CoreFoundation.StringToCFString(serviceName), IntPtr.Zero, ref hService);

                    // With the secure API, the socket comes from the service connection, and a
                    // socket of 0 or less leaves blnOpen false without trying the legacy API; the
                    // legacy call is used only when miTunes10 is false or the secure call failed.
                    if (miTunes10 && amdErr == kAMDError.kAMDSuccess)
                    {
                        serviceSocket = MobileDevice.AMDServiceConnectionGetSocket(hService);
                        if (serviceSocket > 0)
                        {
                            // Heartbeat sockets are closed right after opening, so their
                            // ServiceInfo is not stored.
                            if (!blnHeartbeat)
                            {
                                ServiceInfo si = new ServiceInfo();
                                si.hService = hService;
                                si.SecureIOContext = MobileDevice.AMDServiceConnectionGetSecureIOContext(hService);
                                this.mDictSocketAndServiceInfo[serviceSocket] = si;
                            }
                            blnOpen = true;
                        }
                    }
                    else
                    {
                        amdErr = MobileDevice.AMDeviceStartService(mDeviceRef, CoreFoundation.StringToCFString(serviceName), ref serviceSocket, IntPtr.Zero);
                        if (amdErr == kAMDError.kAMDSuccess)
                        {
                            blnOpen = true;
                        }
                    }

                    #endregion

                    // The session is stopped only if this call started it, and the connection
                    // below is closed only if this call opened it.
                    if (blnStartSession)
                    {
                        StopSession();
                    }
                    break;
                }

            tagDisconnect:
                if (blnConnected)
                {
                    Disconnect();
                }

            }
        tagEnd: return blnOpen;
        }
        #endregion

        /// <summary>
        /// 关闭服务
        /// </summary>
        /// <param name="sock">socket句柄</param>
        /// <returns>是否成功</returns>
        internal bool StopService(ref int sock)
        {
            // Closes the socket through iMobileSocket and sets sock to 0 and returns true only
            // when that close reports success; exceptions are swallowed and give false.
            bool blnClosed = false;
            if (sock >= int.MinValue && sock <= int.MaxValue)
            {
                try
                {
                    if (iMobileSocket.Close(sock))
                    {
                        sock = 0;
                        blnClosed = true;
                    }
                    // Runs after sock may have been set to 0 above, so the ServiceInfo lookup uses
                    // the updated value.
                    if (this.mDictSocketAndServiceInfo.ContainsKey(sock))
                    {
                        this.mDictSocketAndServiceInfo.Remove(sock);
                    }
                }
                catch { }
            }
            return blnClosed;
        }

        #region 连接信息

        /// <summary>
        /// 关闭设备连接
        /// </summary>
        /// <returns></returns>
        internal bool DisconnectFromDevice()
        {
            // Does work only on the first call while mIsConnected is true, clearing that flag
            // first so another call does nothing; returns true after full teardown and false when
            // already disconnected or when any step throws.
            try
            {
                Console.WriteLine("DisconnectFromDevice");

                if (mIsConnected)
                {
                    mIsConnected = false;

                    if (_dictAfcSocketHandle != null)
                    {
                        // Handles in this map are closed along with their sockets, and the map is
                        // set to null afterwards, so it cannot be reused once the device has been
                        // disconnected.
                        foreach (var item in _dictAfcSocketHandle)
                        {
                            if (item.Value == IntPtr.Zero)
                            {
                                continue;
                            }
                            MobileDevice.AFCConnectionClose(item.Value);
                            iMobileSocket.Close(item.Key);
                        }
                        _dictAfcSocketHandle = null;
                    }
                    if (_socketAfcHouseArrest != 0)
                    {
                        this.StopService(ref _socketAfcHouseArrest);
                        _socketAfcHouseArrest = 0;
                    }

                    if (_socketAfc != 0)
                    {
                        this.StopService(ref _socketAfc);
                        _socketAfc = 0;
                    }
                    

                    if (mSocketNotifications != 0)
                    {
                        this.StopService(ref mSocketNotifications);
                        mSocketNotifications = 0;
                    }

                    DisconnectBySelf();

                    // Releasing the reference here pairs with the retain in the constructor; after
                    // this the wrapper holds no device reference.
                    if (mDeviceRef != IntPtr.Zero)
                    {
                        MobileDevice.AMDeviceRelease(mDeviceRef);
                        mDeviceRef = IntPtr.Zero;
                    }
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        internal int ConnectBySelf(ref int sock, string serviceItem)
        {
            // Returns 1 when a new service was started, 0 when sock was already positive, and -1
            // on any failure. On success the connection and session are left open, and
            // DisconnectBySelf closes them.
            int ret = -1;

            if (sock <= 0)
            {
                if (!(Connect() == kAMDError.kAMDSuccess))
                {
                    return -1;
                }
                if (StartSession() != kAMDError.kAMDSuccess)
                {
                    Disconnect();
                    return -1;
                }

                IntPtr hService = CoreFoundation.StringToCFString(serviceItem);
                if (MobileDevice.AMDeviceStartService(mDeviceRef, hService, ref sock, IntPtr.Zero) == kAMDError.kAMDSuccess)
                {
                    ret = 1;
                }
                if (ret == -1)
                {
                    DisconnectBySelf();
                }


            }
            else
            {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Session first, then connection, the reverse of the order they are opened.
        /// </summary>
        internal void DisconnectBySelf()
        {
            StopSession();
            Disconnect();
        }

        #endregion

        /// <summary>
        /// The handle is zeroed only when the native close reports success, so a failed close
        /// leaves the caller's value unchanged.
        /// </summary>
        internal bool CloseConnection(ref IntPtr handleConn)
        {
            if (MobileDevice.AFCConnectionClose(handleConn) == kAMDError.kAMDSuccess)
            {
                handleConn = IntPtr.Zero;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the house-arrest AFC handle before stopping its socket, the reverse of how
        /// CreateAfcByFileSharing opens them.
        /// </summary>
        internal void CloseHouseArrest()
        {
            if (_handleHourseArrest != IntPtr.Zero)
            {
                this.CloseConnection(ref _handleHourseArrest);
            }
            if (_socketAfcHouseArrest > 0)
            {
                this.StopService(ref _socketAfcHouseArrest);
            }
        }

        #endregion

        #region 文件操作

        public string GetDirectoryName(string pathString)
        {
            // Any trailing slash is trimmed first so a folder path yields its parent rather than
            // itself; with no slash found the result is empty.
            pathString = Common.TrimEndBlash(pathString);
            int Index = Strings.InstrRev(pathString, "/", -1);
            if (Index > 0)
            {
                return Strings.Left(pathString, Index);
            }
            return string.Empty;
        }

        public string[] GetFiles(string path, bool includeDir)
        {
            return GetFiles(mHandleAfc2, path, includeDir);
        }

        public string[] GetFiles(IntPtr afcHandle, string path, bool includeDir)
        {
            // Unlike most file methods, which return false when disconnected, this one throws.
            if (!mIsConnected)
            {
                throw new Exception("Not connected to mobile");
            }
            IntPtr handle;
            handle = IntPtr.Zero;

            IntPtr tmpPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
            // The unmanaged path is freed as soon as the open call returns, since the native
            // directory handle does not need it afterwards.
            kAMDError err = MobileDevice.AFCDirectoryOpen(afcHandle, tmpPath, ref handle);
            CoreFoundation.FreeCoTaskMem(tmpPath);
            tmpPath = IntPtr.Zero;
            // A directory that cannot be opened, including a missing path, gives an empty array
            // rather than an exception.
            if (err != kAMDError.kAMDSuccess)
            {
                return new string[0] { };
            }

            string strName = string.Empty;
            List<string> fileList = new List<string>();
            // Reading stops at the first null or empty name; the list holds bare entry names
            // without the parent path and without "." or "..".
            do
            {
                MobileDevice.AFCDirectoryRead(afcHandle, handle, ref strName);
                if (!string.IsNullOrEmpty(strName) && strName != "." && strName != "..")
                {
                    fileList.Add(strName);
                }
            }
            while (!string.IsNullOrEmpty(strName));

            MobileDevice.AFCDirectoryClose(afcHandle, handle);

            // AFCDirectoryClose has already released the directory handle; only the local reference is cleared.
            if (handle != IntPtr.Zero)
            {
                handle = IntPtr.Zero;
            }

            return fileList.ToArray();
        }

        /// <summary>
        /// Returns the info object IsDirectory builds; its attr string is empty when the native
        /// info lookup failed.
        /// </summary>
        public iPhoneFileInfo GetFileInfo(string path)
        {
            iPhoneFileInfo fInfo = null;
            this.IsDirectory(path, ref fInfo);
            return fInfo;
        }

        public bool Exists(string path)
        {
            return Exists(mHandleAfc2, path);
        }

        /// <summary>
        /// Success of the native info call is treated as existence; the API depends on miTunes82,
        /// and any exception is logged and reported as false.
        /// </summary>
        public bool Exists(IntPtr afcHandle, string path)
        {
            bool blnExits = false;
            try
            {
                if (!IsConnected)
                {
                    return blnExits;
                }
                uint infoCount = 0;
                IntPtr FileInfo = IntPtr.Zero;
                IntPtr tmpPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);

                if (miTunes82)
                {
                    if (MobileDevice.AFCFileInfoOpen(afcHandle, tmpPath, ref FileInfo) == kAMDError.kAMDSuccess)
                    {
                        blnExits = true;
                    }
                }
                else
                {
                    if (MobileDevice.AFCGetFileInfo(afcHandle, tmpPath, ref FileInfo, ref infoCount) == kAMDError.kAMDSuccess)
                    {
                        blnExits = true;
                    }
                }
                CoreFoundation.FreeCoTaskMem(tmpPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return blnExits;
        }

        public bool IsDirectory(string path)
        {
            iPhoneFileInfo fInfo = null;
            return IsDirectory(path, ref fInfo);
        }

        public bool IsDirectory(IntPtr afcHandle, string path)
        {
            iPhoneFileInfo fInfo = null;
            return IsDirectory(afcHandle, path, ref fInfo);
        }

        public bool IsDirectory(string path, ref iPhoneFileInfo fInfo)
        {
            return IsDirectory(mHandleAfc2, path, ref fInfo);
        }

        /// <summary>
        /// The root is reported as a directory without a device call. For any other path fInfo is
        /// always replaced, built from the attribute string and the directory result.
        /// </summary>
        public bool IsDirectory(IntPtr afcHandle, string path, ref iPhoneFileInfo fInfo)
        {
            if (path == "/")
            {
                return true;
            }
            bool blnDir = false;
            string attr = string.Empty;

            if (miTunes82)
            {
                blnDir = OpenFileInfoOfiTunes82(afcHandle, path, ref attr);
            }
            else
            {
                blnDir = GetFileInfoOfNotiTunes82(afcHandle, path, ref attr);
            }
            fInfo = new iPhoneFileInfo(attr, blnDir); ;
            return blnDir;
        }

        public void DeleteDirectory(string path)
        {
            DeleteDirectory(mHandleAfc2, path);
        }

        /// <summary>
        /// Removes the path only if IsDirectory says it is one; the native result is not checked
        /// and exceptions are logged, so a failed removal is silent.
        /// </summary>
        public void DeleteDirectory(IntPtr afcHandle, string path)
        {
            if (IsDirectory(afcHandle, path))
            {
                try
                {
                    IntPtr tmpPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
                    MobileDevice.AFCRemovePath(afcHandle, tmpPath);
                    CoreFoundation.FreeCoTaskMem(tmpPath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        public void DeleteDirectory(string path, bool recursive)
        {
            DeleteDirectory(mHandleAfc2, path, recursive, null);
        }

        /// <summary>
        /// With recursive false this is the plain removal above; with true the whole tree under a
        /// directory path is deleted through InternalDeleteDirectory, whose false result on cancel
        /// or disconnect is dropped here.
        /// </summary>
        public void DeleteDirectory(IntPtr afcHandle, string path, bool recursive, FileDeleteHandler callback)
        {
            if (!recursive)
            {
                DeleteDirectory(afcHandle, path);
            }
            else
            {
                if (IsDirectory(afcHandle, path))
                {
                    InternalDeleteDirectory(afcHandle, path, callback);
                }
            }
        }

        public void DeleteFile(string path)
        {
            DeleteFile(mHandleAfc2, path);
        }

        /// <summary>
        /// Removal is attempted only when Exists reports the path; failures are logged, not thrown.
        /// </summary>
        public void DeleteFile(IntPtr afcHandle, string path)
        {
            if (Exists(afcHandle, path))
            {
                try
                {

                    IntPtr tmpPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
                    MobileDevice.AFCRemovePath(afcHandle, tmpPath);
                    CoreFoundation.FreeCoTaskMem(tmpPath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        public bool CreateDirectory(string path)
        {
            return this.CreateDirectory(mHandleAfc2, path);
        }

        public bool CreateDirectory(IntPtr afcHandle, string path)
        {
            // The unmanaged path buffer is checked for zero before use; the result is true only
            // when the native create reports success, so an existing folder may report false.
            IntPtr hPath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
            if (hPath == IntPtr.Zero)
            {
                return false;
            }
            kAMDError err = MobileDevice.AFCDirectoryCreate(afcHandle, hPath);
            if (err == kAMDError.kAMDSuccess)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// When the full path is missing, each prefix is checked from the root down and created if
        /// absent; for example "/PublicStaging/a" checks "/PublicStaging" and then
        /// "/PublicStaging/a". A leading slash is always added, so a relative argument is treated
        /// as absolute.
        /// </summary>
        public void CheckFolder(string strFolder, IntPtr hAFC)
        {
            if (!Exists(hAFC, strFolder))
            {
                string[] list = strFolder.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                string strPath = string.Empty;
                foreach (string strItem in list)
                {
                    strPath += "/" + strItem;
                    if (!Exists(hAFC, strPath))
                    {
                        CreateDirectory(hAFC, strPath);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the regular AFC handle, whose root is the media folder, rather than afc2.
        /// </summary>
        public void CheckFolderByAFC(string strFolder)
        {
            CheckFolder(strFolder, mHandleAfc);
        }

        private void CreateAfcByFileSharing(string bundleId, ref int inSocket, ref IntPtr hHouseArrest)
        {
            // Any previous container handle and socket are closed first; the handle is left at
            // zero, so a failure below returns with hHouseArrest zero.
            CloseAFCConnection(ref hHouseArrest, false);
            StopService(ref inSocket);
            if (!StartService("com.apple.mobile.house_arrest", ref inSocket, false))
            {
                return;
            }
            bool blnSuccessed = false;
            try
            {
                var dict = new Dictionary<object, object>();
                dict.Add("Command", "VendContainer");
                dict.Add("Identifier", bundleId);
                if (iMobileSocket.send_message_managed(inSocket, dict))
                {
                    IDictionary<object, object> resp = null;
                    // Replies are read until one carries Status "complete" (any case) or until
                    // receive returns null; an Error reply keeps the result false but reading
                    // continues.
                    do
                    {
                        resp = (Dictionary<object, object>)iMobileSocket.receive_message(inSocket);
                        if (resp != null)
                        {
                            if (resp.ContainsKey("Status"))
                            {
                                var status = resp["Status"].ToString();
                                if (status.ToLower() == "complete")
                                {
                                    blnSuccessed = true;
                                    break;
                                }
                            }
                            else if (resp.ContainsKey("Error"))
                            {
                                blnSuccessed = false;
                            }
                        }

                    } while (resp != null);
                }
            }
            catch (Exception ex)
            {
                blnSuccessed = false;
                Console.WriteLine(ex.ToString());
            }
            if (blnSuccessed)
            {
                // The AFC handle is opened on the house-arrest socket itself and is not added to
                // the socket registry, which CloseAFCConnection with blnInclude false matches.
                hHouseArrest = OpenAFCConnection(inSocket, false);
            }
        }

        /// <summary>
        /// 获取应用程序 AFC 服务句柄
        /// </summary>
        /// <param name="bundleId">应用程序Bundle ID</param>
        /// <param name="type">Type</param>
        /// <returns>AFC服务句柄</returns>
        public IntPtr GetAfcByFileSharing(string bundleId, HouseArrestType type = HouseArrestType.None)
        {
            // The cached entry is rebuilt when the bundle ID differs or its handle is zero. Since
            // there is one slot per type, asking for bundle "b" after "a" with the same type
            // closes the container for "a" first; the returned handle is zero when vending failed.
            AfcInfo info = null;
            if (mDictHouseArrest.ContainsKey(type))
            {
                info = mDictHouseArrest[type];
                if (info.bundleID != bundleId || info.hAfc == IntPtr.Zero)
                {
                    info.bundleID = bundleId;
                    CreateAfcByFileSharing(bundleId, ref info.inSocket, ref info.hAfc);
                }
            }
            else
            {
                info = new AfcInfo();
                info.bundleID = bundleId;
                this.mDictHouseArrest[type] = info;
                CreateAfcByFileSharing(bundleId, ref info.inSocket, ref info.hAfc);
            }
            return info.hAfc;
        }

        public void ClearAppCache()
        {
            this.ClearAppCache(false);
        }

        public void ClearAppCache(bool allflag)
        {
            // The staging folder path is resolved through miPath, so InitVariable must have run;
            // file names are appended directly to it.
            string strStagingDirectory = miPath.GetDevicePath("/var/mobile/Media/PublicStaging/");

            if (!Exists(strStagingDirectory))
            {
                return;
            }
            string[] subFileArray = GetFiles(strStagingDirectory, true);
            foreach (string strFile in subFileArray)
            {
                string suffile = string.Format("{0}{1}", strStagingDirectory, strFile);
                if (string.IsNullOrEmpty(suffile))
                {
                    continue;
                }
                // Without allflag only entries whose names start with "tb." (any case) are
                // removed; with allflag every entry goes, folders recursively.
                if (allflag || strFile.StartsWith("tb.", true, null))
                {
                    if (IsDirectory(suffile))
                    {
                        DeleteDirectory(suffile, true);
                    }
                    else
                    {
                        DeleteFile(suffile);
                    }
                }
            }
        }

        #endregion

        #region Device Info

        /// <summary>
        /// Retrieve an Value from the device.
        /// </summary>
        /// <param name="key">The key value of a ValueINfo struct.</param>
        /// <returns>The value. If the key is not found, null is returned.</returns>
        public object GetDeviceValue(DeviceInfoKey key)
        {
            // Uses the empty domain and the enum member name as the key.
            return GetDeviceValue(string.Empty, key.ToString());
        }

        /// <summary>
        /// Retrieve an propertys value from the device.
        /// </summary>
        /// <param name="domain">Which domain the vale belongs to.</param>
        /// <param name="key">The name of the property.</param>
        /// <returns>The value of the peroperty.</returns>
        public object GetDeviceValue(string domain, string key)
        {
            // A session already open is reused and left open; otherwise this call connects, starts
            // a session and closes both afterwards.
            object retObj = null;

            bool closeSession = false;

            if (!mIsSessionActive)
            {
                if (Connect() == kAMDError.kAMDSuccess)
                {
                    closeSession = StartSession() == kAMDError.kAMDSuccess;
                }
            }

            // If connecting or starting the session failed, no value is read and the result is the
            // empty string.
            if (mIsSessionActive)
            {
                retObj = MobileDevice.AMDeviceCopyValue(mDeviceRef, domain, key);
            }

            if (closeSession)
            {
                DisconnectBySelf();
            }
            // Null is replaced by an empty string so property getters can call ToString on the
            // result without a null check.
            if (retObj == null)
            {
                retObj = string.Empty;
            }

            return retObj;
        }

        public kAMDError Connect()
        {
            // When a connection is already active the native call is skipped and success is
            // returned, which makes nested Connect calls harmless.
            kAMDError ret = kAMDError.kAMDSuccess;
            try
            {
                if (mIsConnectActive == false)
                {
                    ret = MobileDevice.AMDeviceConnect(mDeviceRef);

                    if (ret == kAMDError.kAMDSuccess)
                    {
                        mIsConnectActive = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return ret;
        }
        public kAMDError Disconnect()
        {
            kAMDError ret = kAMDError.kAMDSuccess;
            // The flag is cleared before the native call, so a failed or throwing disconnect still
            // lets the next Connect try again.
            mIsConnectActive = false;
            try
            {
                ret = MobileDevice.AMDeviceDisconnect(mDeviceRef);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            return ret;
        }

        public kAMDError StartSession(bool blnHeartbeat = false)
        {
            kAMDError ret = kAMDError.kAMDSuccess;
            try
            {
                // Like Connect, a session already marked active returns success without a native
                // call; blnHeartbeat does not change what this method does.
                if (mIsSessionActive == false)
                {
                    ret = MobileDevice.AMDeviceStartSession(mDeviceRef);
                    switch (ret)
                    {
                        case kAMDError.kAMDSuccess:
                            mIsSessionActive = true;
                            break;
                        // A rejected host identity triggers unpair, pair and one more session
                        // attempt. A success on that retry is returned and also sets
                        // mIsSessionActive.
                        case kAMDError.kAMDInvalidHostIDError:
                            if (MobileDevice.AMDeviceUnpair(mDeviceRef) == kAMDError.kAMDSuccess)
                            {
                                if (MobileDevice.AMDevicePair(mDeviceRef) == kAMDError.kAMDSuccess)
                                {
                                    ret = MobileDevice.AMDeviceStartSession(mDeviceRef);
                                    if (ret == kAMDError.kAMDSuccess)
                                    {
                                        mIsSessionActive = true;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return ret;
        }

        public kAMDError StopSession()
        {
            kAMDError ret = kAMDError.kAMDSuccess;
            // Cleared before the native call for the same reason as in Disconnect.
            mIsSessionActive = false;
            try
            {
                ret = MobileDevice.AMDeviceStopSession(mDeviceRef);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return ret;
        }

        #endregion

        public void EndSync()
        {
            // The lock file is unlocked before it is closed; syncLockdown is cleared either way,
            // so a second EndSync skips this part.
            if (syncLockdown != null)
            {
                syncLockdown.Unlock();
                syncLockdown.Close();
            }
            syncLockdown = null;
            // The sync-finished notification goes out on the notification socket opened in
            // ConnectToPhone, and the thread then sleeps 200 ms.
            IntPtr message = CoreFoundation.StringToCFString(MobileServiceNames.AMSVC_MOBDEV_SYNCFINISH);
            MobileDevice.AMDPostNotification(mSocketNotifications, message, 0);

            System.Threading.Thread.Sleep(200);
        }

        #region 同步回调

        /// <summary>
        /// 设备通知
        /// </summary>
        /// <param name="ptrStr"></param>
        /// <param name="ptrUser"></param>
        private void DeviceNotification(IntPtr ptrStr, IntPtr ptrUser)
        {
            // Called by the native notification listener; only the sync-cancel message, compared
            // ignoring case, is acted on, and only when SyncCancelled has subscribers, in which
            // case the sync is ended before the event is raised.
            string strMessage = CoreFoundation.ReadCFStringFromIntPtr(ptrStr);
            if (string.Compare(strMessage, MobileServiceNames.AMSVC_SYNCCALCELREQUEST, true) == 0 && SyncCancelled != null)
            {
                EndSync();
                SyncCancelled(this, new EventArgs());
            }
        }
        #endregion

        #region Dispose

        ~iPhoneDevice() { Dispose(false); }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only clears managed fields and closes syncLockdown; native handles are not closed here,
        /// and DisconnectFromDevice is where sockets, AFC handles and the device reference are
        /// released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

            if (mDeviceRef != IntPtr.Zero)
            {
                mDeviceRef = IntPtr.Zero;
            }
            if (_afcHandle != IntPtr.Zero)
            {
                _afcHandle = IntPtr.Zero;
            }
            if (_handleHourseArrest != IntPtr.Zero)
            {
                _handleHourseArrest = IntPtr.Zero;
            }
            if (_dictAfcSocketHandle != null)
            {
                _dictAfcSocketHandle.Clear();
                _dictAfcSocketHandle = null;
            }
            if (syncLockdown != null)
            {
                syncLockdown.Close();
                syncLockdown = null;
            }
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// The copy buffer is this value plus one byte: 0x1fffff + 1 = 2097152 bytes, 2 MiB per
        /// read.
        /// </summary>
        public static readonly long mDataTransfer_Buffer_Size = 0x1fffff;

        // 方法

        /// <summary>
        /// 本地向IOS拷贝文件
        /// </summary>
        /// <param name="strPathOnPC">本地文件路径</param>
        /// <param name="strPathOnPhone">目的文件路径</param>
        /// <returns></returns>
        public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone)
        {
            // Convenience overload with no progress callback; cancel and error state are
            // discarded.
            bool blnCancel = false;
            ErrorType errType = ErrorType.Unknown;
            List<string> succeedListFile = null;
            return CopyToPhoneByAFC(strPathOnPC, strPathOnPhone, null, ref succeedListFile, ref blnCancel, ref errType);
        }

        public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone, DataTransferEventHandler progressCallback, ref List<string> succeedListFile, ref bool blnCancel, ref ErrorType errType)
        {
            bool blnRes = false;
            // The first attempt uses the regular AFC handle with strPathOnPhone relative to the
            // media folder.
            if (this.CopyToPhone(mHandleAfc, strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile, ref blnCancel))
            {
                blnRes = true;
            }
            else if (!blnCancel && this.mJailbreaked && errType != ErrorType.DiskIsFull)
            {
                // For example "/PublicStaging/x.dmg" becomes
                // "/var/mobile/Media/PublicStaging/x.dmg", the same file seen through afc2.
                string strDevicePath = "/var/mobile/Media" + strPathOnPhone;

                bool blnDel = false;
                // An existing target is removed through afc2 before retrying over AFC; if nothing
                // was removed, or that retry fails, the file is written directly through afc2 to
                // the full path.
                if (this.Exists(mHandleAfc2, strDevicePath))
                {
                    this.DeleteFile(strDevicePath);
                    blnDel = true;
                }

                if (blnDel && this.CopyToPhone(mHandleAfc, strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile))
                {
                    blnRes = true;
                }
                else if (this.CopyToPhone(mHandleAfc2, strPathOnPC, strDevicePath, progressCallback, ref succeedListFile))
                {
                    blnRes = true;
                }
            }

            return blnRes;
        }

        public bool CopyToPhone(string fileOnPC, string fileOnPhone)
        {
            List<string> succeedListFile = null;
            return CopyToPhone(mHandleAfc2, fileOnPC, fileOnPhone, null, ref succeedListFile);
        }

        public bool CopyToPhone(IntPtr afcHandle, string fileOnPC, string fileOnPhone)
        {
            List<string> succeedListFile = null;
            return CopyToPhone(afcHandle, fileOnPC, fileOnPhone, null, ref succeedListFile);
        }

        public bool CopyToPhone(IntPtr afcHandle, string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback)
        {
            List<string> succeedListFile = null;
            return CopyToPhone(afcHandle, fileOnPC, fileOnPhone, progressCallback, ref succeedListFile);
        }

        public bool CopyToPhone(IntPtr afcHandle, string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback, ref List<string> succeedListFile)
        {
            bool blnCancel = false;
            return CopyToPhone(afcHandle, fileOnPC, fileOnPhone, progressCallback, ref succeedListFile, ref blnCancel);
        }

        private bool CopyToPhone(IntPtr afcHandle, string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback, ref List<string> succeedListFile, ref bool blnCancel)
        {
            // A fresh 2 MiB buffer is allocated on every call, including the recursive calls made
            // for folders.
            byte[] byteBuffers = new byte[mDataTransfer_Buffer_Size + 1L];
            bool blnCopyRecy = true;

            // strFileName is the tail of fileOnPC from the position InstrRev reports for its last
            // slash; it is appended only when fileOnPhone ends with a slash, so "/Docs/" names a
            // folder to copy into.
            string strFileName = fileOnPC.Substring(Strings.InstrRev(fileOnPC, "/", -1));
            if (fileOnPhone.EndsWith("/"))
            {
                fileOnPhone += strFileName;
            }

            if (File.Exists(fileOnPC))
            {
                DataTransferEventArgs eDataTransferEvent = new DataTransferEventArgs(fileOnPhone, fileOnPC);
                using (FileStream stream3 = File.OpenRead(fileOnPC))
                {
                    iPhoneFile file2 = null;
                    try
                    {
                        // Opening the remote file inside the try means a failed open falls to the
                        // catch, which marks the copy failed without deleting anything.
                        file2 = iPhoneFile.OpenWrite(this, afcHandle, fileOnPhone);

                        int size = stream3.Read(byteBuffers, 0, byteBuffers.Length);
                        double startTime = DateAndTime.Timer;
                        long dataSize = 0;
                        int speed = 0;
                        eDataTransferEvent.FileSize = stream3.Length;
                        while (size > 0)
                        {
                            // Speed is averaged over windows of at least one second: for example
                            // 6291456 bytes after 1.5 s gives 4194304 bytes per second, after
                            // which the window restarts; between windows the last speed is
                            // reported again.
                            if (progressCallback != null)
                            {
                                dataSize += size;
                                double Every = DateAndTime.Timer - startTime;
                                if (Every >= 1.0f)
                                {
                                    speed = Convert.ToInt32(dataSize / Every);
                                    startTime = DateAndTime.Timer;
                                    dataSize = 0;
                                }

                                eDataTransferEvent.Speed = speed;
                                eDataTransferEvent.LastTransSize = size;
                                // The callback runs before each chunk is written; setting Cancel
                                // deletes the partial remote file and reports the cancel through
                                // blnCancel.
                                progressCallback(eDataTransferEvent);
                                if (eDataTransferEvent.Cancel)
                                {
                                    DeleteFile(afcHandle, fileOnPhone);
                                    blnCancel = true;
                                    blnCopyRecy = false;
                                    break;
                                }
                            }
                            file2.Write(byteBuffers, 0, size);
                            eDataTransferEvent.TransSize += size;
                            #region 磁盘空间判断
                            // Every time the transferred total is an exact multiple of 100 MiB,
                            // which with full 2 MiB reads is every 50 chunks, the remote position
                            // is compared with the total; a position of 0 or behind the total is
                            // treated as a full disk.
                            if ((eDataTransferEvent.TransSize % (100 * 1024 * 1024)) == 0)
                            {
                                long iPosition = file2.Position;
                                if (iPosition == 0L || iPosition < eDataTransferEvent.TransSize)
                                {
                                    eDataTransferEvent.ErrorType = ErrorType.DiskIsFull;
                                    throw new Exception("磁盘空间不足！");
                                }
                            }
                            #endregion
                            size = stream3.Read(byteBuffers, 0, byteBuffers.Length);
                        }
                        // TransSize is set to the file size for the final report even when the
                        // loop stopped early.
                        eDataTransferEvent.LastTransSize = 0;
                        eDataTransferEvent.TransSize = eDataTransferEvent.FileSize;

                        // After a normal loop a remote position that differs from the local size
                        // is treated as a full disk; this also sets blnCancel, which stops the
                        // callers' folder loops.
                        if (!eDataTransferEvent.Cancel && eDataTransferEvent.FileSize != file2.Position)
                        {
                            eDataTransferEvent.ErrorType = ErrorType.DiskIsFull;
                            blnCancel = true;

                            throw new Exception("磁盘空间不足！");
                        }

                        file2.Close();
                    }
                    catch (Exception ex)
                    {
                        // On any failure the remote file is closed and deleted so no partial copy
                        // remains, and the message is stored for the final progress report.
                        if (file2 != null)
                        {
                            file2.Close();
                            DeleteFile(afcHandle, fileOnPhone);
                        }
                        blnCopyRecy = false;
                        eDataTransferEvent.LastErrMsg = ex.Message;
                        eDataTransferEvent.Success = blnCopyRecy;
                    }
                }
                // The callback gets one final report after the file is closed, which carries
                // Success false and the error message when the copy failed.
                if (progressCallback != null)
                {
                    progressCallback(eDataTransferEvent);
                }
                if (blnCopyRecy && succeedListFile != null)
                {
                    succeedListFile.Add(fileOnPhone);
                }
            }
            else if (Directory.Exists(fileOnPC))
            {
                // The remote folder is created if missing, but it is added to succeedListFile even
                // when creation failed.
                if (!this.Exists(afcHandle, fileOnPhone))
                {
                    if (!this.CreateDirectory(afcHandle, fileOnPhone))
                    {
                        blnCopyRecy = false;
                    }
                }
                if (succeedListFile != null)
                {
                    succeedListFile.Add(fileOnPhone);
                }
                string endString = fileOnPhone;
                if (!endString.EndsWith("/"))
                {
                    endString = fileOnPhone + "/";
                }
                // Files at this level are copied before subfolders; each child call gets the
                // folder path with a trailing slash so the child's own name is appended.
                string[] files = Directory.GetFiles(fileOnPC);
                foreach (string item in files)
                {
                    // A failed child marks the result false but the loop continues; only blnCancel
                    // stops it, and a cancel during files skips all subfolders.
                    if (!CopyToPhone(afcHandle, item, endString, progressCallback, ref succeedListFile, ref blnCancel))
                    {
                        blnCopyRecy = false;
                    }
                    if (blnCancel)
                    {
                        goto tagRelease;
                    }
                }
                string[] directories = Directory.GetDirectories(fileOnPC);
                foreach (string directoryString in directories)
                {
                    if (!this.CopyToPhone(afcHandle, directoryString, endString, progressCallback, ref succeedListFile, ref blnCancel))
                    {
                        blnCopyRecy = false;
                    }
                    if (blnCancel)
                    {
                        break;
                    }
                }
            }
            else
            {
                // A source that is neither a file nor a folder gives false without touching the
                // device.
                blnCopyRecy = false;
            }
        tagRelease: byteBuffers = null;
            return blnCopyRecy;
        }

        #endregion

        #region ScreenShot


        /// <summary>
        /// The screenshot socket is opened once and reused; on first start the service's initial
        /// message is read and discarded before the version exchange.
        /// </summary>
        public bool StartScreenshot()
        {
            Console.WriteLine("StartScreenshot:" + mDeviceRef.ToString());
            if (this.mSocketScreenshot > 0)
            {
                return true;
            }
            bool result = this.StartService("com.apple.mobile.screenshotr", ref this.mSocketScreenshot, false);
            if (result)
            {
                iMobileSocket.receive_message(this.mSocketScreenshot);
                this.SendMessageVersionExchange(this.mSocketScreenshot, 100);
            }
            return result;
        }

        /// <summary>
        /// Screenshot requests share one socket, so the lock keeps each request paired with its own
        /// reply.
        /// </summary>
        readonly object mLockScreenshot = new object();
        public NSImage GetScreenshotImage()
        {
            NSImage ret = null;

            lock (mLockScreenshot)
            {
                try
                {
                    // The request is the list "DLMessageProcessMessage" followed by a dictionary
                    // whose MessageType is "ScreenShotRequest".
                    if (StartScreenshot())
                    {

                        Dictionary<object, object> dict = new Dictionary<object, object>();
                        dict.Add("MessageType", "ScreenShotRequest");

                        List<object> list = new List<object>();
                        list.Add("DLMessageProcessMessage");
                        list.Add(dict);
                        if (iMobileSocket.send_message_managed(this.mSocketScreenshot, list))
                        {
                            object result = iMobileSocket.receive_message(this.mSocketScreenshot);
                            if (result != null)
                            {
                                object[] objArrResults = result as object[];
                                if (objArrResults != null)
                                {
                                    // The reply is expected to be an array whose second element is
                                    // a dictionary holding the image bytes under "ScreenShotData";
                                    // any other shape throws, is logged, and gives null.
                                    Dictionary<object, object> dictMessage = objArrResults[1] as Dictionary<object, object>;
                                    byte[] screenShotData = dictMessage["ScreenShotData"] as byte[];

                                    // The pool scopes the autoreleased native objects made while
                                    // building the image; the NSImage is returned to the caller.
                                    using (new NSAutoreleasePool())
                                    {
                                        ret = new NSImage(NSData.FromArray(screenShotData));
                                        screenShotData = null;
                                    }


                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("GetScreenshotImage:" + ex.ToString());
                }
            }
            return ret;
        }

        #endregion

        #region ImageMounter

        /// <summary>
        /// Reuses the open image mounter socket when present; otherwise starts the service through
        /// the private StartService.
        /// </summary>
        internal bool StartMobileImageMounter()
        {
            if (this.mSocketImageMounter > 0)
            {
                return true;
            }
            return this.StartService("com.apple.mobile.mobile_image_mounter", ref this.mSocketImageMounter, false);
        }
        /// <summary>
        /// A Hangup command is sent before the socket is closed; the field is reset to 0 and true
        /// is returned in every case.
        /// </summary>
        internal bool CloseImageMounter()
        {
            if (this.mSocketImageMounter > 0)
            {
                Dictionary<object, object> dict = new Dictionary<object, object>();
                dict.Add("Command", "Hangup");
                iMobileSocket.send_message_managed(this.mSocketImageMounter, dict);

                this.StopService(ref this.mSocketImageMounter);
            }
            this.mSocketImageMounter = 0;
            return true;
        }

        public bool SendMobileImageMounter(string strImagePath, string strImageSignature)
        {
            // Both the image and its signature file must exist locally before the service is
            // started.
            if (!(File.Exists(strImagePath) && File.Exists(strImageSignature)))
            {
                return false;
            }
            if (!StartMobileImageMounter())
            {
                return false;
            }
            // The image is copied over AFC, whose root is the media folder, so
            // "/PublicStaging/name" on AFC is "/var/mobile/Media/PublicStaging/name" in the mount
            // request.
            string strPayloadName = "/PublicStaging/" + Path.GetFileName(strImagePath);
            string strImageFilePath = "/var/mobile/Media" + strPayloadName;

            CheckFolderByAFC("/PublicStaging");

            // A failed copy returns before the mount request, leaving the mounter socket open for
            // the next call to reuse.
            if (!this.CopyToPhoneByAFC(strImagePath, strPayloadName))
            {
                return false;
            }
            bool blnRes = false;
            byte[] signature;

            // The signature file is read whole into memory and sent as raw bytes.
            using (FileStream file = new FileStream(strImageSignature, FileMode.Open))
            {
                signature = new byte[file.Length];
                file.Read(signature, 0, signature.Length);
            }


            Dictionary<object, object> dict = new Dictionary<object, object>();
            dict.Add("Command", "MountImage");
            dict.Add("ImagePath", strImageFilePath);
            dict.Add("ImageSignature", signature);
            dict.Add("ImageType", "Developer");

            if (iMobileSocket.send_message_managed(mSocketImageMounter, dict))
            {
                object resp = iMobileSocket.receive_message(mSocketImageMounter);

                try
                {
                    Dictionary<object, object> respDict = resp as Dictionary<object, object>;
                    // Success needs a dictionary reply whose Status is exactly "Complete"; a reply
                    // that is not a dictionary throws, is logged and gives false.
                    if (respDict.ContainsKey("Status") && Convert.ToString(respDict["Status"]) == "Complete")
                    {
                        blnRes = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            // The mounter is closed after the request whatever its outcome, so each mount starts a
            // new service session.
            CloseImageMounter();
            return blnRes;
        }


        #endregion

        #region DLMessageVersionExchange

        /// <summary>
        /// Sends the list "DLMessageVersionExchange", "DLVersionsOk", 100 and returns the device's
        /// reply, or null when sending fails; the version number sent is fixed at 100.
        /// </summary>
        internal object SendMessageVersionExchange(int inSocket, int verminor)
        {
            object ret = null;
            List<object> list = new List<object>();
            list.Add("DLMessageVersionExchange");
            list.Add("DLVersionsOk");
            list.Add(100);
            if (iMobileSocket.send_message_managed(inSocket, list))
            {
                ret = iMobileSocket.receive_message(inSocket);
            }
            return ret;
        }
        #endregion
    }


}
