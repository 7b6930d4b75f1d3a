/*
 * Declares native entry points into the MobileDevice framework at its fixed system path, plus two
 * managed wrappers over them. All entry points use the Cdecl convention and return either a
 * kAMDError code or a raw pointer. Callers move opaque handles between the calls: a device ref
 * from a notification, an int socket from a started service, an AFC handle from AFCConnectionOpen
 * on that socket, and from that AFC handle the directory, info and file handles. The wrappers
 * decode a directory entry into a string and turn a device value lookup into a managed object.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;

namespace Welmero.Device
{
	/// <summary>
	/// Holds only static members, so it keeps no state of its own; every handle lives with the
	/// caller that received it.
	/// </summary>
	internal class MobileDevice
	{
		#region Imports

		/// <summary>
		/// The marshaller builds a native function pointer from the callback delegate. The caller
		/// must keep that delegate reachable for as long as the subscription lasts, because the
		/// garbage collector cannot see the native reference. The pointer written to
		/// am_device_notification_ptr is the token that AMDeviceNotificationUnsubscribe takes back.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceNotificationSubscribe(DeviceNotificationCallback callback, uint unused1, uint unused2, uint unused3, ref IntPtr am_device_notification_ptr);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceNotificationUnsubscribe(IntPtr am_device_notification_ptr);

		/// <summary>
		/// Registers four callbacks at once, connect and disconnect for each of the two modes. As
		/// with AMDeviceNotificationSubscribe, every delegate passed here must stay reachable while
		/// the registration is live.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMRestoreRegisterForDeviceNotifications(DeviceDFUNotificationCallback dfu_connect,
                                                                                 DeviceRestoreNotificationCallback recovery_connect,
                                                                                 DeviceDFUNotificationCallback dfu_disconnect,
                                                                                 DeviceRestoreNotificationCallback recovery_disconnect,
                                                                                 uint unknown0,              /* Contents unknown. Could be anything. Pass NULL. */
                                                                                 IntPtr user_info); /* Contents unknown. Could be anything, probably NULL.   */

		/// <summary>
		/// The pairing calls each take a device ref obtained from a connect notification and report
		/// their outcome only through the returned kAMDError.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceIsPaired(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDevicePair(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceUnpair(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceValidatePairing(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceRelease(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceConnect(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceDisconnect(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceRetain(IntPtr device);

		/// <summary>
		/// service_name is a native string reference built by the caller, in the way
		/// AMDeviceCopyValue below builds its arguments. The resulting socket is written into the
		/// int by reference, and that int is the type that AFCConnectionOpen,
		/// AMDeviceInstallApplication and AMDPostNotification take.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceStartService(IntPtr device, IntPtr service_name, ref int socket, IntPtr unknown);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceStartSession(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceStopSession(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDeviceInstallApplication(int socket, IntPtr packageName, IntPtr installOption, IntPtr unknown0, IntPtr unknown1);

		/// <summary>
		/// Returns a pointer rather than an error code, so a zero pointer is the only failure
		/// signal the caller gets.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr AMDeviceCopyDeviceIdentifier(IntPtr device);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDPostNotification(int socket, IntPtr serviceName, UInt32 unknown);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDObserveNotification(int socket, IntPtr notification);

		/// <summary>
		/// The callback delegate passed here has the same lifetime rule as the subscription
		/// callbacks: it must stay reachable while notifications can arrive.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AMDListenForNotifications(int socket, DeviceEventSink callback, IntPtr userdata);
        
        /// <summary>
        /// Raw form of the lookup; it returns a zero pointer when no value is produced, which the
        /// managed overload below turns into null.
        /// </summary>
        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr AMDeviceCopyValue(IntPtr device, IntPtr domain, IntPtr cfstring);

		/// <summary>
		/// Unlike AMDeviceStartService, this returns a plain int and writes a connection pointer
		/// instead of a socket. AMDServiceConnectionGetSocket turns that pointer into the int
		/// socket that the AFC calls accept. AMDServiceConnectionGetSecureIOContext yields an int,
		/// the same type as the second argument of AFCConnectionSetSecureContext.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern int AMDeviceSecureStartService(IntPtr device, IntPtr service_name, IntPtr unknown, ref IntPtr socket);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern int AMDServiceConnectionGetSocket(IntPtr socket);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern int AMDServiceConnectionGetSecureIOContext(IntPtr socket);

		/// <summary>
		/// The handle written to afcHandler is the first argument of every AFC call below and is
		/// released with AFCConnectionClose.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCConnectionOpen(int socket, uint io_timeout, ref IntPtr afcHandler);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCConnectionClose(IntPtr afcHandle);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern int AFCConnectionSetSecureContext(IntPtr device, int intResult);

		/// <summary>
		/// The dir handle written here is what AFCDirectoryRead iterates and what AFCDirectoryClose
		/// releases, always together with the same AFC handle.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCDirectoryOpen(IntPtr afcHandle, IntPtr path, ref IntPtr dir);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCDirectoryClose(IntPtr afcHandler, IntPtr dir);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCDirectoryCreate(IntPtr afcHandle, IntPtr path);

		/// <summary>
		/// This raw form writes a pointer to a zero-terminated entry name; the managed overload of
		/// the same name decodes it.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCDirectoryRead(IntPtr afcHandle, IntPtr dir, ref IntPtr dirent);

        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
        internal static extern kAMDError AFCRemovePath(IntPtr afcHandle, IntPtr path);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileInfoOpen(IntPtr afcHandle, IntPtr path, ref IntPtr info);

		/// <summary>
		/// File handles are 64-bit longs, not IntPtr, and each later AFCFileRef call needs both the
		/// AFC handle and this long.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileRefOpen(IntPtr afcHandle, IntPtr path, int mode, int unknown, ref long handle);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileRefClose(IntPtr afcHandle, long handle);

		/// <summary>
		/// The byte array is marshalled as a native array in both directions so the native side can
		/// fill it. len is passed by reference so the native side can update it.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileRefRead(IntPtr afcHandle, long handle, [In, Out, MarshalAs(UnmanagedType.LPArray)]byte[] buffer, ref uint len);

		/// <summary>
		/// The buffer is marshalled in one direction only, so nothing the native side does to it is
		/// copied back.
		/// </summary>
		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileRefWrite(IntPtr afcHandle, long handle, [In, MarshalAs(UnmanagedType.LPArray)]byte[] buffer, uint len);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileRefUnlock(IntPtr afcHandle, long handle);

		[DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileRefTell(IntPtr afcHandle, long handle, ref long position);

        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFlushData(IntPtr afcHandle, long handle);

        /// <summary>
        /// pos is a uint, so a seek target is limited to 0 through 4294967295, while AFCFileRefTell
        /// reports a long.
        /// </summary>
        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCFileRefSeek(IntPtr afcHandle, long handle, uint pos, uint origin);

        /// <summary>
        /// size is also a uint, giving the same 4294967295 limit as AFCFileRefSeek.
        /// </summary>
        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
        internal static extern kAMDError AFCFileRefSetFileSize(IntPtr afcHandle, long handle, uint size);

        /// <summary>
        /// Writes both a buffer pointer and its length by reference, so the caller gets the native
        /// buffer rather than supplying one.
        /// </summary>
        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCGetFileInfo(IntPtr afcHandle, IntPtr path, ref IntPtr buffer, ref UInt32 length);

        /// <summary>
        /// Returns each key and value as pointers through the ref arguments; the dict handle is
        /// released with AFCKeyValueClose.
        /// </summary>
        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCKeyValueRead(IntPtr dict, ref IntPtr key, ref IntPtr retval);

        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
		internal static extern kAMDError AFCKeyValueClose(IntPtr dict);

        /// <summary>
        /// Takes the raw data bytes of a recovery-mode device, which is how
        /// iMobileRecoveryDevice.SerialNumber calls it.
        /// </summary>
        [DllImport("/System/Library/PrivateFrameworks/MobileDevice.framework/MobileDevice", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr AMRecoveryModeDeviceCopySerialNumber(byte[] /* Unknown input must come from device */ am_recovery_device);

		/// <summary>
		/// Returns the contents of the directory.
		/// </summary>
		/// <param name="ptrConn">Intptr instance of the AFC connection to use.</param>
		/// <param name="ptrDirectory">Intptr instance of the reference to the directory to read contents of.</param>
		/// <param name="buffer">Buffer where the contents are to be stored.</param>
		public static kAMDError AFCDirectoryRead(IntPtr ptrConn, IntPtr ptrDirectory, ref string buffer)
		{
			// Starts at zero so a call that does not write the pointer is treated like an empty
			// result by the check below.
			IntPtr raw = IntPtr.Zero;
			kAMDError result = AFCDirectoryRead(ptrConn, ptrDirectory, ref raw);

			// Success with a zero pointer and any error both end in an empty buffer. Callers must
			// therefore tell the cases apart by the returned code, not by the string.
			if (result == kAMDError.kAMDSuccess &&
				raw != IntPtr.Zero)
			{
				// i is the byte offset from raw; for an entry "abc" followed by a zero byte, the
				// loop reads offsets 0 to 3 and stops with three bytes collected.
				int i = 0;
				List<byte> oal = new List<byte>();
				byte data = 0;


				// Collects raw bytes up to the terminating zero before decoding, so a multi-byte
				// UTF-8 character is never split across separate decodes.
				while ((data = Marshal.ReadByte(raw, i)) != 0)
				{
					oal.Add(data);
					i++;
				}

				buffer = Encoding.UTF8.GetString(oal.ToArray());
				oal.Clear();
				oal = null;
			}
			else
			{
				buffer = String.Empty;
			}
			raw = IntPtr.Zero;
			return result;
		}

        /// <summary>
        /// Converts domain and key with CoreFoundation.StringToCFString, calls the native lookup,
        /// and returns the converted managed value, or null when the native call returns a zero
        /// pointer.
        /// </summary>
        public static object AMDeviceCopyValue(IntPtr device, string domain, string key)
        {

            IntPtr domainRef = CoreFoundation.StringToCFString(domain);
            IntPtr keyRef = CoreFoundation.StringToCFString(key);
            IntPtr value = AMDeviceCopyValue(device, domainRef, keyRef);

            if (value != IntPtr.Zero)
            {
                // The pointer is passed by reference because ManagedTypeFromCFType's signature
                // requires it.
                return CoreFoundation.ManagedTypeFromCFType(ref value);
            }

            return null;

        }

		#endregion
	}
}
