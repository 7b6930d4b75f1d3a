/*
 * Keeps one shared manager that subscribes to the native mobile-device library's notifications and
 * turns them into .NET events and a list of connected devices. StartListen reads the driver DLL's
 * file version into three flags, then registers delegate fields as native callbacks. A connect
 * notification starts a BackgroundWorker that builds or reinitializes an iPhoneDevice, adds it to
 * ConnectedDevices on success and records jailbreak status in an ini file. The worker's completion
 * handler raises ConnectionChanged or ConnectFailed, while disconnects remove the device and
 * recovery-mode notifications raise RecoveryConnectionChanged. Every search or change of the list
 * in this class happens under a lock on ConnectedDevices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

using System.ComponentModel;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Device.Native;

namespace quameVik.Device
{
	public class MobileDeviceManager : IMobileDeviceManager
	{
		/// <summary>
		/// Keyed by native device handle; holds the worker from that handle's latest connect
		/// notification, replaced by a later connect and dropped on disconnect.
		/// </summary>
		private Dictionary<IntPtr, BackgroundWorker> deviceWorkers;

		/// <summary>
		/// Native code keeps calling these delegates after StartListen returns, so they must stay
		/// referenced by fields; a delegate held only in a local could be garbage-collected.
		/// </summary>
		private DeviceNotificationCallback deviceNotificationCallback;
		private DeviceRestoreNotificationCallback recoveryConnectedCallback;
		private DeviceRestoreNotificationCallback recoveryDisconnectedCallback;
		private DeviceDFUNotificationCallback dfuConnectedCallback;
		private DeviceDFUNotificationCallback dfuDisconnectedCallback;

		private List<iPhoneDevice> connectedDevices;
		public List<iPhoneDevice> ConnectedDevices{
			get{
				return connectedDevices;
			}
		}
		public event System.EventHandler DetectDevice;
		public event System.EventHandler ConnectFailed;
		public event System.EventHandler<ConnectionChangedEventArgs> ConnectionChanged;
		public event System.EventHandler<RecoveryConnectionChangedEventArgs> RecoveryConnectionChanged;
		/// <summary>
		/// Gets the subscription handle only after both native registrations succeed;
		/// OnDeviceNotification sets it back to zero on any message other than connect or
		/// disconnect.
		/// </summary>
		private IntPtr notificationHandle;
		/// <summary>
		/// All three flags stay false until StartListen compares the driver version; the first two
		/// are passed to each iPhoneDevice, the third enables the interface-type query.
		/// </summary>
		private bool isDriverV8;
		private bool isDriverV89;
		private bool isDriverV9;
		private Dictionary<object, object> properties;

		/// <summary>
		/// Static, so once StartListen runs on any instance, every later call on any instance
		/// returns at once.
		/// </summary>
		private static bool isListening;
		private static object syncRoot;
		private static MobileDeviceManager instance;

		public MobileDeviceManager()
		{
			this.deviceWorkers = new Dictionary<IntPtr, BackgroundWorker>();
			this.connectedDevices = new List<iPhoneDevice>();
			this.notificationHandle = IntPtr.Zero;
			this.isDriverV8 = false;
			this.isDriverV89 = false;
			this.isDriverV9 = false;
			this.properties = new Dictionary<object, object>();
		}

		/// <summary>
		/// The watched folder is Apple Computer\quameVik, while GetCredentialFilePath points to a
		/// file directly under Apple Computer; OnCredentialFileChanged joins this folder with only
		/// that file's name.
		/// </summary>
		private string GetCredentialFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Apple Computer\\quameVik");
		}

		private string GetCredentialFilePath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Apple Computer\\isntall_credential.txt");
		}

		static MobileDeviceManager()
		{
			isListening = false;
			syncRoot = new object();
		}

		/// <summary>
		/// Double-checked locking: the outer check skips the lock once the instance exists, and the
		/// inner check stops two threads that both saw null from each creating one.
		/// </summary>
		public static MobileDeviceManager Instance()
		{
			if (instance == null)
			{
				object obj = syncRoot;
				Monitor.Enter(obj);
				try
				{
					if (instance == null)
					{
						instance = new MobileDeviceManager();
					}
				}
				finally
				{
					Monitor.Exit(obj);
				}
			}

			return instance;
		}

		/// <summary>
		/// The flag is set before the try, so if any step throws and is logged, later calls still
		/// return at once and do not retry.
		/// </summary>
		public void StartListen()
		{
			if (isListening)
			{
				return;
			}
			isListening = true;
			try
			{
				Version version = new Version(FileVersionInfo.GetVersionInfo(CoreFoundation.AppleMobileDeviceSupport + "/iTunesMobileDevice.dll").FileVersion.Replace(",", "."));

				Version version80 = new Version("8.0.0");
				Version version89 = new Version("8.9.0");
				Version version90 = new Version("9.0.0");
				isDriverV8 = version >= version80;
				isDriverV89 = version >= version89;
				isDriverV9 = version >= version90;

				// Credentials are loaded and the watcher set only if the folder exists at this
				// moment; removing each handler before adding it keeps one handler per event.
				if (Directory.Exists(GetCredentialFolder()))
				{
					LoadCredential();
					FileSystemWatcher watcher = new FileSystemWatcher(GetCredentialFolder());
					watcher.EnableRaisingEvents = true;
					watcher.IncludeSubdirectories = false;
					watcher.Filter = "isntall_credential.txt";
					watcher.Created -= OnCredentialFileChanged;
					watcher.Created += OnCredentialFileChanged;
					watcher.Changed -= OnCredentialFileChanged;
					watcher.Changed += OnCredentialFileChanged;
				}

				if (Directory.Exists(CoreFoundation.AppleMobileDeviceSupport))
				{
					deviceNotificationCallback = OnDeviceNotification;
					recoveryConnectedCallback = OnRecoveryDeviceConnected;
					recoveryDisconnectedCallback = OnRecoveryDeviceDisconnected;
					dfuConnectedCallback = OnDfuDeviceConnected;
					dfuDisconnectedCallback = OnDfuDeviceDisconnected;
					IntPtr t = IntPtr.Zero;

					uint s = 1;
					// t receives the subscription handle; on failure the callback field is cleared
					// and the thrown exception is logged by the catch below.
					kAMDError errorCode = (kAMDError) MobileDeviceNative.AMDeviceNotificationSubscribe(deviceNotificationCallback, 0, s, 0, ref t);
					if (errorCode != kAMDError.kAMDSuccess)
					{
						deviceNotificationCallback = null;
						throw new Exception("MobileDevice AMDeviceNotificationSubscribe failed with code: " + Conversions.ToString((int) errorCode));
					}

					IntPtr restoreNotification = IntPtr.Zero;
					// Registers the DFU and recovery callbacks together; on failure the recovery
					// fields are cleared and the exception logged.
					errorCode = (kAMDError) MobileDeviceNative.AMRestoreRegisterForDeviceNotifications(dfuConnectedCallback, recoveryConnectedCallback, dfuDisconnectedCallback, recoveryDisconnectedCallback, 0, ref restoreNotification);
					if (errorCode != kAMDError.kAMDSuccess)
					{
						recoveryConnectedCallback = null;
						recoveryDisconnectedCallback = null;
						throw new Exception("MobileDevice AMRestoreRegisterForDeviceNotifications failed with code: " + Conversions.ToString((int) errorCode));
					}

					notificationHandle = t;
				}
			}
			catch (Exception x)
			{
				// The exception is logged and swallowed, so StartListen returns normally whether
				// or not the subscriptions succeeded.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(x);
				var ex = x;
				Common.Log(ex.ToString());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}


		private void OnCredentialFileChanged(object sender, FileSystemEventArgs e)
		{
			// Case-insensitive comparison (the true argument) of the changed path against the
			// credential file inside the watched folder; other files cause no reload.
			if (string.Compare(e.FullPath, Path.Combine(GetCredentialFolder(), Path.GetFileName(GetCredentialFilePath())), true) == 0)
			{
				LoadCredential();
			}
		}

		private void LoadCredential()
		{
		}

		/// <summary>
		/// Returns "" when the copy throws or yields zero; otherwise the CoreFoundation string is
		/// converted and then released, since a Copy call hands over ownership of its reference.
		/// </summary>
		private string GetDeviceIdentifier(IntPtr devicePtr)
		{
			string result = "";
			IntPtr intPtr = IntPtr.Zero;
			try
			{
				intPtr = MobileDeviceNative.AMDeviceCopyDeviceIdentifier(devicePtr);
			}
			catch (Exception x)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(x);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				if (intPtr != IntPtr.Zero)
				{
					result = Conversions.ToString(CoreFoundation.ManagedTypeFromCFType(ref intPtr));
					CoreFoundation.CFRelease(intPtr);
				}
			}

			return result;
		}

		/// <summary>
		/// The picture of a device by its product type: the iPad picture for iPad types, the
		/// iPhone picture for all others. The program holds one picture per family, none per colour.
		/// </summary>
		public System.Drawing.Image GetDeviceImage(string productType, string deviceColor)
		{
			if (!string.IsNullOrEmpty(productType) && productType.ToLower().StartsWith("ipad"))
			{
				return global::quameVik.My.Resources.Resources.file_icon_ipad;
			}
			return global::quameVik.My.Resources.Resources.file_icon_iphone;
		}

		public iPhoneDevice DeviceWithIdentifier(string identifier)
		{
			iPhoneDevice result = null;
			// Devices are added on a worker thread and removed on the notification thread, so
			// the list is only read and changed under its own lock.
			lock (this.ConnectedDevices)
			{
				foreach (var a in this.ConnectedDevices)
				{
					// Both sides are lowercased, so the match ignores case; a null identifier
					// throws.
					if (Operators.CompareString(a.Identifier.ToLower(), identifier.ToLower(), false) == 0)
					{
						result = a;
						break;
					}
				}
			}

			return result;
		}

		public iPhoneDevice DeviceWithDeviceRef(IntPtr deviceRef)
		{
			iPhoneDevice result = null;
			lock (this.ConnectedDevices)
			{
				foreach (var a in this.ConnectedDevices)
				{
					// Matches by native handle equality, the same key deviceWorkers uses.
					if (a.GetDeviceHandle() == deviceRef)
					{
						result = a;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns CloseConnections' result, or false when no device matches; lookup and removal
		/// take the lock separately.
		/// </summary>
		public bool RemoveDeviceWithIdentifier(string identifier)
		{
			var a = this.DeviceWithIdentifier(identifier);
			bool result = false;
			if (a != null)
			{
				result = a.CloseConnections();
				lock (this.ConnectedDevices)
				{
					this.ConnectedDevices.Remove(a);
				}
			}

			return result;
		}

		public bool RemoveDeviceWithDeviceRef(IntPtr deviceRef)
		{
			var a = DeviceWithDeviceRef(deviceRef);
			bool result = false;
			if (a != null)
			{
				result = a.CloseConnections();
				lock (this.ConnectedDevices)
				{
					this.ConnectedDevices.Remove(a);
				}
			}

			return result;
		}

		public bool RemoveDeviceWithDeviceInstance(iPhoneDevice deviceInstance)
		{
			bool result = false;
			// The device's connections are closed even if it is no longer in the list.
			if (deviceInstance != null)
			{
				result = deviceInstance.CloseConnections();
				lock (this.ConnectedDevices)
				{
					if (this.ConnectedDevices.Contains(deviceInstance))
					{
						this.ConnectedDevices.Remove(deviceInstance);
					}
				}
			}

			return result;
		}

		private void OnDeviceNotification(ref AMDeviceNotificationCallbackInfo info)
		{
			switch (info.msg)
			{
				// Mode defaults to USB; with a version 9 or later driver the interface type is
				// queried, Wi-Fi connections are ignored, and a failed query leaves USB.
				case ConnectNotificationMessage.Connected:
					ConnectMode mode = ConnectMode.USB;
					if (isDriverV9)
					{
						try
						{
							mode = (ConnectMode) MobileDeviceNative.AMDeviceGetInterfaceType(info.deviceRef);
							if (mode == ConnectMode.WIFI)
							{
								return;
							}
						}
						catch (Exception x)
						{
							Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(x);
							Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
						}
					}

					// DetectDevice fires before any connection work starts.
					var detect = this.DetectDevice;
					if (detect != null)
					{
						detect(this, EventArgs.Empty);
					}

					BackgroundWorker worker = new BackgroundWorker();
					worker.DoWork += ConnectWorker_DoWork;
					worker.RunWorkerCompleted += ConnectWorker_RunWorkerCompleted;
					deviceWorkers[info.deviceRef] = worker;
					// The struct is boxed into the argument array, so the worker gets its own copy
					// of info.
					worker.RunWorkerAsync(new object[] { info, mode });
					break;
				case ConnectNotificationMessage.Disconnected:
					// OnRemoveDevice ignores null, so an unknown handle only drops its worker
					// entry; a running worker is not cancelled.
					iPhoneDevice device = DeviceWithDeviceRef(info.deviceRef);
					OnRemoveDevice(device, (int) info.notificationId);
					if (deviceWorkers.ContainsKey(info.deviceRef))
					{
						deviceWorkers.Remove(info.deviceRef);
					}
					break;
				default:
					notificationHandle = IntPtr.Zero;
					break;
			}
		}

		/// <summary>
		/// Reuses a listed device with the same handle through Initialize, otherwise constructs a
		/// new one; the result pairs the device with the notification id for the completion
		/// handler.
		/// </summary>
		private void ConnectWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				object[] args = (object[]) e.Argument;
				AMDeviceNotificationCallbackInfo info = default(AMDeviceNotificationCallbackInfo);
				if (args[0] != null)
				{
					info = (AMDeviceNotificationCallbackInfo) args[0];
				}
				ConnectMode mode = (ConnectMode) args[1];

				iPhoneDevice device = DeviceWithDeviceRef(info.deviceRef);
				if (device != null)
				{
					device.Initialize(info.deviceRef, isDriverV8, isDriverV89, mode);
				}
				else
				{
					device = new iPhoneDevice(info.deviceRef, isDriverV8, isDriverV89, mode);
				}

				if (device.IsConnected && device.ConnectSuccessed)
				{
					bool hasJailbreak = false;
					lock (ConnectedDevices)
					{
						ConnectedDevices.Add(device);
						int lastIndex = ConnectedDevices.Count - 1;
						// After adding, the whole list is scanned: any jailbroken or Cydia device
						// writes the ini key, none deletes it.
						for (int index = 0; index <= lastIndex; index++)
						{
							if (ConnectedDevices[index].Jailbreaked || ConnectedDevices[index].InstallCydia)
							{
								hasJailbreak = true;
								break;
							}
						}
					}

					if (hasJailbreak)
					{
						IniClass.SetIniSectionKey("Setting", "JailbreakDevice", hasJailbreak.ToString(), Folder.ConfigIniFile);
					}
					else
					{
						IniClass.DeleteSectionKey("Setting", "JailbreakDevice", Folder.ConfigIniFile);
					}
				}

				// If anything above throws, the catch leaves e.Result null.
				e.Result = new object[] { device, info.notificationId };
			}
			catch (Exception x)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(x);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// A null result from a failed DoWork throws on indexing and is swallowed, so neither
		/// ConnectionChanged nor ConnectFailed is raised.
		/// </summary>
		private void ConnectWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				object[] result = (object[]) e.Result;
				iPhoneDevice device = (iPhoneDevice) result[0];
				int notificationID = Conversions.ToInteger(result[1]);
				if (device.ConnectSuccessed)
				{
					var ev = this.ConnectionChanged;
					if (ev != null)
					{
						ev(this, new ConnectionChangedEventArgs(device, notificationID, DeviceAction.kConnected));
					}
				}
				else
				{
					var failed = this.ConnectFailed;
					if (failed != null)
					{
						failed(this, EventArgs.Empty);
					}
				}
			}
			catch (Exception x)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(x);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Handlers of ConnectionChanged run after the device has left ConnectedDevices but before
		/// CloseConnections is called.
		/// </summary>
		public void OnRemoveDevice(iPhoneDevice device, int notificationID)
		{
			if (device != null)
			{
				lock (ConnectedDevices)
				{
					ConnectedDevices.Remove(device);
				}
				var ev = this.ConnectionChanged;
				if (ev != null)
				{
					ev(this, new ConnectionChangedEventArgs(device, notificationID, DeviceAction.kDisConnected));
				}
				device.CloseConnections();
			}
		}

		/// <summary>
		/// Raises the recovery disconnect event for the given device; null is ignored.
		/// </summary>
		public void OnRemoveDeviceRecovery(iPhoneRecoveryDevice device)
		{
			if (device != null)
			{
				var ev = this.RecoveryConnectionChanged;
				if (ev != null)
				{
					ev(this, new RecoveryConnectionChangedEventArgs(device, DeviceAction.kDisConnected));
				}
			}
		}

		/// <summary>
		/// Each notification wraps the native struct in a new iPhoneRecoveryDevice, so connect and
		/// disconnect events for one device carry different wrapper objects.
		/// </summary>
		private void OnRecoveryDeviceConnected(ref AMRecoveryModeDevice device)
		{
			var ev = this.RecoveryConnectionChanged;
			if (ev != null)
			{
				ev(this, new RecoveryConnectionChangedEventArgs(new iPhoneRecoveryDevice(device), DeviceAction.kConnected));
			}
		}

		private void OnRecoveryDeviceDisconnected(ref AMRecoveryModeDevice device)
		{
			var ev = this.RecoveryConnectionChanged;
			if (ev != null)
			{
				ev(this, new RecoveryConnectionChangedEventArgs(new iPhoneRecoveryDevice(device), DeviceAction.kDisConnected));
			}
		}

		private void OnDfuDeviceConnected(ref AMDFUModeDevice device)
		{
		}

		private void OnDfuDeviceDisconnected(ref AMDFUModeDevice device)
		{
		}
	}
}
