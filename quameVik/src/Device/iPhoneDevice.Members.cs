using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
	/// <summary>
	/// Members the other parts call but no part declares: the constructor the manager uses, the
	/// house-arrest helper, and the small helpers of the sync, install and delete paths.
	/// </summary>
	public partial class iPhoneDevice : DeviceFunction
	{
		/// <summary>
		/// Notification name that ends a running sync (com.apple.itunes-client.syncCancelRequest).
		/// </summary>
		private static readonly string SecureDownloadsFinishedState = "com.apple.itunes-client.syncCancelRequest";

		/// <summary>
		/// The service that answers the Browse command for the installed-application list.
		/// </summary>
		private static readonly string HUB_SERVER_SBSERVICES = "com.apple.mobile.installation_proxy";

		/// <summary>
		/// Sets up the tables and locks the parts share, then retains and connects the device.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public iPhoneDevice(IntPtr deviceHandle, bool initFlag, bool initOption, ConnectMode mode)
		{
			mCapacityInfo = new Dictionary<CapacityInfoKey, long>();
			mSocketInfos = new Dictionary<int, ServiceInfo>();
			mAfcConnections = new Dictionary<int, IntPtr>();
			mHouseArrestClients = new Dictionary<HouseArrestType, AfcInfo>();
			mATHostMessage = new ATHostMessage();
			mSyncObject = new object();
			mAppDetailLock = new object();
			mAppListLock = new object();
			mScreenshotLock = new object();
			mCurrentGroupNameInit = new StaticLocalInitFlag();
			mCurrentPageInit = new StaticLocalInitFlag();
			// -1 marks the Cydia state as not yet probed; OpenServiceConnection probes it once.
			mServiceState = -1;
			// Transfers read and write 0x1FFFFF + 1 bytes (2 MiB) at a time.
			mBufferSize = 0x1FFFFF;
			mPartitionType = "";
			Initialize(deviceHandle, initFlag, initOption, mode);
		}

		/// <summary>
		/// Marks the device as going away, so long AFC loops stop at their next CheckQuitState.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BeginDisconnect()
		{
			mIsDisconnecting = true;
		}

		/// <summary>
		/// Ends a long AFC loop once BeginDisconnect has run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckQuitState()
		{
			if (mIsDisconnecting)
			{
				throw new OperationCanceledException();
			}
		}

		/// <summary>
		/// Ends a device-link session (mobile sync, screenshot) with a disconnect message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SendDisconnect(int handle, string message)
		{
			List<object> command = new List<object>();
			command.Add("DLMessageDisconnect");
			command.Add(message);
			return send_message_managed(handle, command);
		}

		/// <summary>
		/// Opens the app's container through the house-arrest service. The earlier container
		/// connection of the entry is closed first; on failure hHouseArrest stays zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateAfcByFileSharing(string bundleId, ref int inSocket, ref IntPtr hHouseArrest)
		{
			CloseAFCConnection(ref hHouseArrest, false);
			StopService(ref inSocket);
			if (!StartService("com.apple.mobile.house_arrest", ref inSocket, false))
			{
				return;
			}
			bool succeeded = false;
			try
			{
				Dictionary<object, object> request = new Dictionary<object, object>();
				request.Add("Command", "VendContainer");
				request.Add("Identifier", bundleId);
				if (send_message_managed(inSocket, request))
				{
					IDictionary<object, object> response = null;
					// Replies are read until one reports Status "complete" or none is left; an
					// Error reply clears success but keeps reading.
					do
					{
						response = (Dictionary<object, object>)receive_message(inSocket);
						if (response != null)
						{
							if (response.ContainsKey("Status"))
							{
								if (response["Status"].ToString().ToLower() == "complete")
								{
									succeeded = true;
									break;
								}
							}
							else if (response.ContainsKey("Error"))
							{
								succeeded = false;
							}
						}
					}
					while (response != null);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				succeeded = false;
				ProjectData.ClearProjectError();
			}
			if (succeeded)
			{
				hHouseArrest = OpenAFCConnection(inSocket, false);
			}
		}

		/// <summary>
		/// A package that is not encrypted can be unpacked straight onto the device.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool ValidatePackage(string packagePath)
		{
			return !CallCheckIPAIsEncrypted(packagePath);
		}

		/// <summary>
		/// True in a debug build.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool is_releasedebug()
		{
#if DEBUG
			return true;
#else
			return false;
#endif
		}

		/// <summary>
		/// Keeps the icon of a package just installed in the local icon cache, under its identifier
		/// and version.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetAppIconCache(string packagePath)
		{
			FileSharingPackageInfo info = PackageInfoReader.GetPackageInfo(packagePath);
			if (info != null && info.AppIcon != null && !string.IsNullOrEmpty(info.Identifier))
			{
				info.AppIcon.Save(iPhoneDeviceHelper.GetDevicePngCachePath(info.Identifier, info.Version), System.Drawing.Imaging.ImageFormat.Png);
			}
		}

		/// <summary>
		/// The named folder of this device's own cache on the computer (one folder per device
		/// identifier); with blnCreate it is created when missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DirectoryInfo GetCacheFolder(string folderName, bool blnCreate)
		{
			DirectoryInfo dir = new DirectoryInfo(Path.Combine(Path.Combine(Folder.CacheFolder, Common.ReplaceWinIllegalName(this.Identifier)), folderName));
			if (blnCreate && !dir.Exists)
			{
				dir.Create();
			}
			return dir;
		}

		/// <summary>
		/// Deletes from the app container each path listed, one per line, in the local file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteAFCFile(IntPtr afcHandle, string listFile, string folderOnPhone)
		{
			foreach (string line in File.ReadAllLines(listFile))
			{
				if (line.Trim().Length > 0)
				{
					DeleteFile(afcHandle, folderOnPhone.TrimEnd('/') + "/" + line.Trim().TrimStart('/'));
				}
			}
		}
	}
}
