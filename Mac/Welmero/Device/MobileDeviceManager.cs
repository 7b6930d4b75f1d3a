/*
 * Watches for devices being connected and removed, and keeps a list of those that are connected.
 * StartListen first checks that the framework exists, then stores callback delegates in fields,
 * subscribes to device notifications and registers the recovery and DFU callbacks. On connect,
 * NotifyCallback wraps the native ref in an iPhoneDevice, keeps it if it reports itself connected,
 * and raises ConnectionChanged. On disconnect it finds the device by ref, raises the event, then
 * disconnects and removes it. Dispose unsubscribes and empties the list; iMobileRecoveryDevice
 * fetches a recovery-mode serial number on first request.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Welmero.Device
{
    /// <summary>
    /// The device list is shared directly through ConnectedDevices and is changed from the native
    /// notification callbacks.
    /// </summary>
    public class MobileDeviceManager: IDisposable,IMobileInterface
    {
        // members
        private List<iPhoneDevice> _deviceConnections;

        /// <summary>
        /// These fields keep the delegates passed to native code reachable for the manager's
        /// lifetime; without them the garbage collector could free a delegate whose function
        /// pointer the framework still calls.
        /// </summary>
        private DeviceNotificationCallback _deviceNotificationDelegate;
        private DeviceRestoreNotificationCallback _deviceRecoveryConnectedDelegate;
        private DeviceRestoreNotificationCallback _deviceRecoveryDisConnectedDelegate;
        private DeviceDFUNotificationCallback _deviceDFUConnectedDelegate;
        private DeviceDFUNotificationCallback _deviceDFUDisConnectedDelegate;

        /// <summary>
        /// Nonzero only after both registrations in StartListen succeed; Dispose unsubscribes only
        /// when it is set.
        /// </summary>
        private IntPtr _notificationRef = IntPtr.Zero;
        /// <summary>
        /// Never reassigned, so every iPhoneDevice this manager creates receives true.
        /// </summary>
        private bool _iTunes82 = true;

        /// <summary>
        /// Detects when a device connects or disconnects.
        /// </summary>
        public event ConnectionChangedEventHandler ConnectionChanged;

        /// <summary>
        /// Detects when a device is being restored.
        /// </summary>
        private event RecoveryConnectionChangedEventHandler RecoveryConnectionChanged;

        /// <summary>
        /// Initializes a new instance of the MobileDevice class.
        /// </summary>
        public MobileDeviceManager()
        {
            _deviceConnections = new List<iPhoneDevice>();
        }

        /// <summary>
        /// Dispose(bool) does not branch on disposing, so the finalizer runs the same cleanup as an
        /// explicit Dispose.
        /// </summary>
        ~MobileDeviceManager()
        {
            Dispose(false);
        }

        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            // Skips the finalizer after an explicit dispose. A second run would find the handle
            // zero and the list null and do nothing anyway.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the monitor.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Resetting the handle after unsubscribing ensures that a repeated Dispose does not
            // unsubscribe twice.
            if (_notificationRef != IntPtr.Zero)
            {
                MobileDevice.AMDeviceNotificationUnsubscribe(_notificationRef);
                _notificationRef = IntPtr.Zero;
            }
            
            if (_deviceConnections != null)
            {
                // Empties the list without calling DisconnectFromDevice on its entries.
                // ConnectedDevices returns null from here on.
                _deviceConnections.RemoveAll(MatchAll);
                _deviceConnections = null;
            }

            _deviceDFUConnectedDelegate = null;
            _deviceDFUDisConnectedDelegate = null;
            _deviceNotificationDelegate = null;
            _deviceRecoveryConnectedDelegate = null;
            _deviceRecoveryDisConnectedDelegate = null;

        }

        /// <summary>
        /// Predicate that accepts every element, so RemoveAll clears the whole list.
        /// </summary>
        private static bool MatchAll(iPhoneDevice match)
        {
            return true;
        }
        
        #endregion

        /// <summary>
        /// Determines if the given framework is present on the system or beside the program.
        /// </summary>
        /// <returns>"True" if the framework exists, otherwise "False".</returns>
        private bool FrameworkExist(string framework)
        {
          // Checks three places in order and stops at the first hit. The last one is relative, so
          // it is resolved against the process's current working directory.
          bool exists = Directory.Exists(string.Format("/System/Library/PrivateFrameworks/{0}.framework",framework));

			if (exists)
				return true;

			exists = Directory.Exists(string.Format("/System/Library/Frameworks/{0}.framework", framework));

			if (exists)
				return true;

          exists = Directory.Exists(string.Format("./{0}.framework", framework));

          if (exists)
            return true;

          return false;
        }

        /// <summary>
        /// Starts listening to the AppleMobileDevice services for connections.
        /// </summary>
        /// <exception cref="System.Exception">AMDeviceNotificationSubscribe has failed with the following error.</exception>
        public void StartListen()
        {
            // When the framework is not found, the method returns without subscribing or throwing,
            // and _notificationRef stays zero.
            if (FrameworkExist("MobileDevice"))
            {
                // The delegates are stored in fields before being handed to native code, so they
                // stay alive as long as the manager.
                _deviceNotificationDelegate = new DeviceNotificationCallback(NotifyCallback);
                _deviceRecoveryConnectedDelegate = RecoveryConnectCallback;
                _deviceRecoveryDisConnectedDelegate = RecoveryDisconnectCallback;
                _deviceDFUConnectedDelegate = DFUConnectCallback;
                _deviceDFUDisConnectedDelegate = DFUDisconnectCallback;

                IntPtr notificationRef = IntPtr.Zero;
                kAMDError retVal =
                    MobileDevice.AMDeviceNotificationSubscribe(_deviceNotificationDelegate, 0, 1, 0, ref notificationRef);

                // On failure the error value is put into the exception text and the handle is not
                // stored.
                if (retVal != kAMDError.kAMDSuccess)
                {
                    _deviceNotificationDelegate = null;

                    throw new Exception(string.Format("AMDeviceNotificationSubscribe failed with error number {0}",
                                                      retVal));
                }

                retVal = MobileDevice.AMRestoreRegisterForDeviceNotifications(_deviceDFUConnectedDelegate,
                                                                              _deviceRecoveryConnectedDelegate,
                                                                              _deviceDFUDisConnectedDelegate,
                                                                              _deviceRecoveryDisConnectedDelegate, 0,
                                                                              IntPtr.Zero);
                
                // When recovery registration fails, the recovery delegates are cleared and the
                // method throws before the handle is stored.
                if (retVal != kAMDError.kAMDSuccess)
                {
                    _deviceRecoveryConnectedDelegate = null;
                    _deviceRecoveryDisConnectedDelegate = null;

                    throw new
                        Exception(string.
                                      Format("AMRestoreRegisterForDeviceNotifications failed with error number {0}",
                                             retVal));
                }

                // Stored last, so a nonzero handle means both registrations succeeded.
                _notificationRef = notificationRef;
            }
        }
  
        /// <summary>
        /// Returns the list of connected devices.
        /// </summary>
        public List<iPhoneDevice> ConnectedDevices
        {
            get {
                // Returns the live list itself, so callers see later additions and removals, and
                // null once Dispose has run.
                return this._deviceConnections;
            }
        }

        /// <summary>
        /// Linear search by pointer equality that returns the first match, or null when the ref is
        /// not in the list.
        /// </summary>
        public iPhoneDevice DeviceWithDeviceRef(IntPtr deviceRef) {
            iPhoneDevice retVal = null;

            foreach (iPhoneDevice dev in _deviceConnections) {
                if (deviceRef == dev.DeviceRef) {
                    retVal = dev;
                    break;
                }
            }
            return retVal;
        }

        #region callbacks and event triggers

        /// <summary>
        /// Callback from the AMDNotificationsSubscribe method.
        /// </summary>
        /// <param name="callback"></param>
        private void NotifyCallback(ref AMDeviceNotificationCallbackInfo callback)
        {
            if (callback.msg == ConnectNotificationMessage.Connected)
            {
                // The event below is raised for every new device, but only devices reporting
                // IsConnected are added to the list.
                iPhoneDevice d = new iPhoneDevice(callback.deviceRef, _iTunes82);

                if (d.IsConnected)
                {
                    _deviceConnections.Add(d);
                }


                bool jailBreak = false;

                foreach (iPhoneDevice device in _deviceConnections)
                { 
                 
                    if (device.Jailbreaked)
                    {
                        jailBreak = device.Jailbreaked;
                        break;
                    
                    }
                    
                }


                if (ConnectionChanged != null)
                {
                    ConnectionChanged(this, new ConnectionChangedEventArgs(d, callback.notificationId, DeviceAction.kConnected));
                }
            }
            else if (callback.msg == ConnectNotificationMessage.Disconnected)
            {
                // A ref that was never added, such as a device that did not report IsConnected,
                // gives null, and then no event is raised.
                iPhoneDevice d = DeviceWithDeviceRef(callback.deviceRef);

                if (d != null)
                {
                    // The event is raised before DisconnectFromDevice and removal, so handlers
                    // still find the device in ConnectedDevices.
                    if (ConnectionChanged != null)
                    {
                        ConnectionChanged(this, new ConnectionChangedEventArgs(d, callback.notificationId, DeviceAction.kDisConnected));
                    }
                    d.DisconnectFromDevice();
                    ConnectedDevices.Remove(d);
                }
                d = null;
            }
            else
            {
                // Any other message clears the stored handle, after which Dispose no longer
                // unsubscribes.
                _notificationRef = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Callback for the actual restore mode event.
        /// </summary>
        /// <param name="callback">The callback event type.</param>
        private void RecoveryConnectCallback(ref AMRecoveryModeDevice callback)
        {
            // A new iMobileRecoveryDevice is built for each event, and only when a handler is
            // attached, so a connect and a disconnect of the same device give separate objects.
            if (RecoveryConnectionChanged != null)
            {
                RecoveryConnectionChanged(this,
                                          new
                                              RecoveryConnectionChangedEventArgs(
                                              new iMobileRecoveryDevice(callback),
                                              DeviceAction.kConnected));
            }
        }

        /// <summary>
        /// Callback for the actual restore mode event.
        /// </summary>
        /// <param name="callback">The callback event type.</param>
        private void RecoveryDisconnectCallback(ref AMRecoveryModeDevice callback)
        {
            if (RecoveryConnectionChanged != null)
            {
                RecoveryConnectionChanged(this,
                                          new RecoveryConnectionChangedEventArgs(new iMobileRecoveryDevice(callback),
                                                                                 DeviceAction.kDisConnected));
            }
        }

        /// <summary>
        /// Callback for the actual restore mode event.
        /// </summary>
        /// <param name="callback">The callback event type.</param>
        private void DFUConnectCallback(ref AMDFUModeDevice callback)
        {
        }

        /// <summary>
        /// Callback for the actual restore mode event.
        /// </summary>
        /// <param name="callback">The callback event type.</param>
        private void DFUDisconnectCallback(ref AMDFUModeDevice callback)
        {
        }

        #endregion
    }
    /// <summary>
    /// Represents a recovery mode requested by the user.
    /// </summary>
    public class iMobileRecoveryDevice
    {
        // Members
        private byte[] _recoveryDevice;

        // Member values.
        private string _serialNumber = string.Empty;
        private string _IMEI = string.Empty;

        /// <summary>
        /// Initalizes a new instance of the RecoveryDevice class.
        /// </summary>
        /// <param name="dev">Callback for reconnecting a device in recovery mode.</param>
        public iMobileRecoveryDevice(AMRecoveryModeDevice dev)
        {
            // Keeps a reference to the same data array that is later passed to
            // AMRecoveryModeDeviceCopySerialNumber.
            _recoveryDevice = dev.data;
        }

        #region Properties

		/// <summary>
		/// Returns the serial number of the device.
		/// </summary>
        public string SerialNumber
        {
            get
            {
                // An empty string also means "not yet fetched", so when the native lookup returns
                // zero, each later read asks the device again.
                if (string.IsNullOrEmpty(_serialNumber))
                {
                    IntPtr serial = MobileDevice.AMRecoveryModeDeviceCopySerialNumber(_recoveryDevice);

                    if (serial != IntPtr.Zero)
                    {
                        // The converted CF value is stored as text, so later reads return it
                        // without calling into native code.
                        _serialNumber = CoreFoundation.ManagedTypeFromCFType(ref serial).ToString();
                    }
                    else
                    {
                        _serialNumber = string.Empty;
                    }
                }
                return _serialNumber;
            }
        }

        #endregion
    }
}
