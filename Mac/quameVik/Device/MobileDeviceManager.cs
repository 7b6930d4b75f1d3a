/*
 * Tracks mobile devices attached to the Mac by subscribing to native device and restore-mode
 * notifications and raising .NET events for them. StartListen checks that the MobileDevice
 * framework exists, sets version flags and registers the callbacks. NotifyCallback then handles a
 * connect by setting the device up on a BackgroundWorker, whose completion raises
 * ConnectionChanged, and handles a disconnect directly through OnRemoveDevice. The
 * connected-device list is shared between these paths and guarded by a static lock. Dispose
 * unsubscribes the notification handle and empties the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace quameVik.Device
{
	public class MobileDeviceManager : IMobileDeviceManager
	{
        /// <summary>
        /// Handle from AMDeviceNotificationSubscribe; while it is nonzero, Dispose unsubscribes it,
        /// and it is cleared when a message arrives that is neither connect nor disconnect.
        /// </summary>
        private IntPtr mNotificationRef = IntPtr.Zero;
        /// <summary>
        /// Delegates passed to native code are kept in fields so they stay referenced, and so are
        /// not collected, while the native side may still call them.
        /// </summary>
        private DeviceNotificationCallback mDeviceNotificationDelegate;
        private DeviceRestoreNotificationCallback mDeviceRecoveryConnectedDelegate;
        private DeviceRestoreNotificationCallback mDeviceRecoveryDisConnectedDelegate;
        private DeviceDFUNotificationCallback mDeviceDFUConnectedDelegate;
        private DeviceDFUNotificationCallback mDeviceDFUDisConnectedDelegate;
        
        private List<iPhoneDevice> mDeviceConnections;

        /// <summary>
        /// Maps each native device reference to the worker started for its latest connect; the
        /// entry is removed on disconnect.
        /// </summary>
        private Dictionary<IntPtr, BackgroundWorker> mDictDeviceHandle;
        
        /// <summary>
        /// Set once in StartListen from the framework version; miTunes82 and miTunes10 are passed
        /// into each iPhoneDevice, and miTunes10_5 enables the interface-type check on connect.
        /// </summary>
        private bool miTunes10;
        private bool miTunes82;
        private bool miTunes10_5;

        public event ConnectionChangedEventHandler ConnectionChanged;
        public event EventHandler ConnectFailed;
        public event EventHandler DetectDevice;
        public event RecoveryConnectionChangedEventHandler RecoveryConnectionChanged;

        public MobileDeviceManager ()
		{
            mDictDeviceHandle = new Dictionary<IntPtr, BackgroundWorker>();
            mDeviceConnections = new List<iPhoneDevice>();
            mNotificationRef = IntPtr.Zero;
            this.miTunes82 = false;
            this.miTunes10 = false;
            this.miTunes10_5 = false;
        }

        private void NotifyCallback(ref AMDeviceNotificationCallbackInfo callback)
        {
            if(callback.msg == ConnectNotificationMessage.Connected)
            {
                ConnectMode cm = ConnectMode.USB;

                // When miTunes10_5 is set, the interface type is queried and WIFI connections are
                // ignored; if the query throws, USB is assumed.
                if (miTunes10_5)
                {
                    try
                    {
                        cm = (ConnectMode)MobileDevice.AMDeviceGetInterfaceType(callback.deviceRef);
                        if (cm == ConnectMode.WIFI)
                            return;
                    }
                    catch
                    { 
                    }
                }                

                // DetectDevice fires before setup starts, so handlers learn of a connect before
                // ConnectionChanged reports its result.
                if (DetectDevice != null)
                    DetectDevice(this, EventArgs.Empty);

                BackgroundWorker bg = new BackgroundWorker();
                bg.DoWork += OnDoWork;
                bg.RunWorkerCompleted += OnRunWorkerCompleted;
                // The callback struct and mode are packed in an array because RunWorkerAsync takes
                // one argument; OnDoWork unpacks them in the same order.
                bg.RunWorkerAsync(new object[]{ callback, cm });
                // Indexer assignment replaces an earlier worker for the same reference instead of
                // throwing on a duplicate key.
                this.mDictDeviceHandle[callback.deviceRef] = bg;

            }
            else if(callback.msg == ConnectNotificationMessage.Disconnected)
            {
                // An unknown reference yields null here, and OnRemoveDevice then does nothing.
                iPhoneDevice device = DeviceWithDeviceRef(callback.deviceRef);
                this.OnRemoveDevice(device, (int)callback.notificationId);

                if (mDictDeviceHandle.ContainsKey(callback.deviceRef))
                    mDictDeviceHandle.Remove(callback.deviceRef);
            }
            else
            {
                // Any other message clears the stored handle, so Dispose then skips unsubscribing.
                mNotificationRef = IntPtr.Zero;
            }
        }
        /// <summary>
        /// Runs on the worker: a known device is reconnected, otherwise a new one is built; only
        /// devices that are connected and report success join the shared list. The autorelease pool
        /// collects Objective-C objects autoreleased during this background work.
        /// </summary>
        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            using (new MonoMac.Foundation.NSAutoreleasePool())
            {
                try
                {
                    object[] pars = e.Argument as object[];
                    AMDeviceNotificationCallbackInfo callback = (AMDeviceNotificationCallbackInfo)pars[0];
                    ConnectMode cm = (ConnectMode)pars[1];

                    iPhoneDevice lhDevice = DeviceWithDeviceRef(callback.deviceRef);
                    if (lhDevice != null)
                    {
                        lhDevice.ConnectByToUSB(callback.deviceRef, miTunes82, miTunes10, cm);
                    }
                    else
                    {
                        lhDevice = new iPhoneDevice(callback.deviceRef, miTunes82, miTunes10, cm);
                    }

                    if (lhDevice.IsConnected && lhDevice.ConnectSuccessed)
                    {
                        lock (mObjectLock)
                        {
                            mDeviceConnections.Add(lhDevice);
                            foreach (iPhoneDevice dev in mDeviceConnections)
                            {
                                if (dev.Jailbreaked || dev.InstallCydia)
                                    break;
                            }
                        }
                    }
                    // Carries the device and notification id to OnRunWorkerCompleted; if anything
                    // above throws, Result stays null and no event is raised.
                    e.Result = new object[] { lhDevice, callback.notificationId };
                }
                catch
                { 
                }
            }
        }
        /// <summary>
        /// Raises ConnectionChanged with kConnected for every device that produced a result,
        /// including failed ones, then ConnectFailed when ConnectSuccessed is false.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                object[] res = e.Result as object[];
                if (res != null)
                {
                    iPhoneDevice device = res[0] as iPhoneDevice;
                    int notifyId = Convert.ToInt32(res[1]);


                    if (ConnectionChanged != null)
                        ConnectionChanged(this, new ConnectionChangedEventArgs(device, notifyId, DeviceAction.kConnected));

                    if (!device.ConnectSuccessed && ConnectFailed != null)
                        ConnectFailed(this, EventArgs.Empty);
                }

            }
            catch 
            { 
            }
        }
		/// <summary>
		/// Removes the device from the list under the lock; the disconnect event and
		/// DisconnectFromPhone run only when a ConnectionChanged handler is attached.
		/// </summary>
		public void OnRemoveDevice(iPhoneDevice device, int notificationId)
		{
			if (device != null)
			{
				lock (mObjectLock)
				{
					ConnectedDevices.Remove(device);
				}
				if (ConnectionChanged != null)
				{
					ConnectionChanged(this, new ConnectionChangedEventArgs(device, notificationId, DeviceAction.kDisConnected));
                    device.DisconnectFromPhone();
                }
			}
		}
        /// <summary>
        /// Each recovery notification wraps the native struct in a new iPhoneRecoveryDevice, so
        /// connect and disconnect objects for one device are separate instances.
        /// </summary>
        private void RecoveryConnectCallback(ref AMRecoveryModeDevice callback)
        {
            if (RecoveryConnectionChanged != null)
                RecoveryConnectionChanged(this, new RecoveryConnectionChangedEventArgs(new iPhoneRecoveryDevice(callback), DeviceAction.kConnected));
        }

        private void RecoveryDisconnectCallback(ref AMRecoveryModeDevice callback)
        {
            if (RecoveryConnectionChanged != null)
                RecoveryConnectionChanged(this, new RecoveryConnectionChangedEventArgs(new iPhoneRecoveryDevice(callback), DeviceAction.kDisConnected));            
        }
        /// <summary>
        /// The DFU callbacks do nothing but are still registered, as the restore registration call
        /// takes all four delegates.
        /// </summary>
        private void DFUConnectCallback(ref AMDFUModeDevice callback)
        { 
        }
        private void DFUDisconnectCallback(ref AMDFUModeDevice callback)
        { 
        }


        /// <summary>
        /// Checks private frameworks, then public frameworks, then the current directory, returning
        /// true at the first folder found.
        /// </summary>
        private bool FrameworkExist(string framework)
        {
            bool exists = System.IO.Directory.Exists(string.Format("/System/Library/PrivateFrameworks/{0}.framework", framework));
            if (exists)
                return true;
            exists = System.IO.Directory.Exists(string.Format("/System/Library/Frameworks/{0}.framework", framework));
            if (exists)
                return true;
            exists = System.IO.Directory.Exists(string.Format("./{0}.framework", framework));
            return exists;
        }

        /// <summary>
        /// Static, so one lock and one started flag serve every instance of the manager.
        /// </summary>
        private static Object mObjectLock = new Object();
        private static bool mHasStartListen = false; 
        /// <summary>
        /// Linear scan comparing native pointers under the lock; returns null when none matches.
        /// </summary>
        public iPhoneDevice DeviceWithDeviceRef(IntPtr deviceRef)
        {
            lock (mObjectLock)
            {
                foreach (iPhoneDevice dev in this.ConnectedDevices)
                {
                    if (dev.DeviceRef == deviceRef)
                        return dev;
                }
            }
            return null;
        }
        
        public void StartListen()
        {
	        // The flag is set before any work, so a failed subscription is not retried by a later
	        // call.
	        if (mHasStartListen)
		        return;
	        mHasStartListen = true;

            if (this.FrameworkExist("MobileDevice"))
            {
                try
                {
                    Version iver = CoreFoundation.MobileDeviceVersion;
                    Version iver82 = new Version("238.0.0.10");
                    Version iver10 = new Version("396.7.0.3");
                    Version iver105 = new Version("503.1.0.3");
                    this.miTunes82 = (iver >= iver82);
                    this.miTunes10 = (iver >= iver10);
                    this.miTunes10_5 = (iver >= iver105);

                    mDeviceNotificationDelegate = NotifyCallback;
                    mDeviceRecoveryConnectedDelegate = RecoveryConnectCallback;
                    mDeviceRecoveryDisConnectedDelegate = RecoveryDisconnectCallback;
                    mDeviceDFUConnectedDelegate = DFUConnectCallback;
                    mDeviceDFUDisConnectedDelegate = DFUDisconnectCallback;

                    IntPtr notificationRef = IntPtr.Zero;
                    // Errors here are thrown and caught below, so StartListen returns quietly with
                    // the flags as computed.
                    kAMDError err = MobileDevice.AMDeviceNotificationSubscribe(mDeviceNotificationDelegate, 0, 1, 0, ref notificationRef);
                    if (err != kAMDError.kAMDSuccess)
                    {
                        mDeviceNotificationDelegate = null;
                        throw new Exception(string.Format("AMDeviceNotificationSubscribe failed with error number {0}", err.ToString()));
                    }

                    IntPtr restoreNotificationRef = IntPtr.Zero;
                    err = MobileDevice.AMRestoreRegisterForDeviceNotifications(this.mDeviceDFUConnectedDelegate, this.mDeviceRecoveryConnectedDelegate, this.mDeviceDFUDisConnectedDelegate, this.mDeviceRecoveryDisConnectedDelegate, 0, ref restoreNotificationRef);
                    if (err != kAMDError.kAMDSuccess)
                    {
                        mDeviceRecoveryConnectedDelegate = null;
                        mDeviceRecoveryDisConnectedDelegate = null;
                        throw new Exception(string.Format("AMRestoreRegisterForDeviceNotifications failed with error number {0}", err.ToString()));
                    }

                    // Stored only after both registrations succeed, so Dispose unsubscribes only
                    // in that case.
                    this.mNotificationRef = notificationRef;                    
                }
                catch
                { }            
            }
        }
			
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
            if (mNotificationRef != System.IntPtr.Zero)
            {
                MobileDevice.AMDeviceNotificationUnsubscribe(mNotificationRef);
                mNotificationRef = System.IntPtr.Zero;
            }
            
			// RemoveAll with a predicate that always returns true empties the list before the
			// reference is dropped; ConnectedDevices returns null afterwards.
			if (mDeviceConnections != null)
			{
				mDeviceConnections.RemoveAll(MatchAll);
                mDeviceConnections = null;
			}            
            mDeviceNotificationDelegate = null;
		}

		private static bool MatchAll(iPhoneDevice match)
		{
			return true;
		}
		/// <summary>
		/// Returns the live list rather than a copy; the manager itself reads and writes it under
		/// mObjectLock.
		/// </summary>
		public List<iPhoneDevice> ConnectedDevices
		{
			get { return mDeviceConnections; }
		}
	}
}
