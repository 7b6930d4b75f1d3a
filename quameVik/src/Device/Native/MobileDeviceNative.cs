/*
 * Declares the native entry points that a device layer calls into: device notification, pairing,
 * session, service and AFC file functions from iTunesMobileDevice.dll, Winsock socket calls from
 * Ws2_32.dll, and host connection messaging from AirTrafficHost.dll. The class is static in use
 * and holds no state, so callers carry the handles returned by one call into the next. The managed
 * wrappers at the end share one pattern: they turn .NET strings or objects into CoreFoundation
 * references through the CoreFoundation helper, make the native call, release the references they
 * created, and return the native status or a converted value. Some native entry points are private
 * and reached only through those wrappers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using quameVik.Device;

namespace quameVik.Device.Native
{
    /// <summary>
    /// Every import here names a fixed DLL and uses CallingConvention.Cdecl; under standard
    /// P/Invoke rules a DLL is loaded on the first call into it, so a missing library surfaces as
    /// DllNotFoundException at that call, not when the class is first touched.
    /// </summary>
    internal class MobileDeviceNative
    {
        /// <summary>
        /// The callback delegate is marshalled as a native function pointer, so the caller must
        /// keep its own reference to the delegate for as long as the subscription can fire;
        /// otherwise the garbage collector may reclaim it while native code still calls it. The
        /// notification argument is passed by reference so a handle can be written back, and that
        /// IntPtr is what AMDeviceNotificationUnsubscribe takes.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceNotificationSubscribe", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceNotificationSubscribe(DeviceNotificationCallback callback, uint unused0, uint unused1, uint unused2, ref IntPtr notification);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceNotificationUnsubscribe", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceNotificationUnsubscribe(IntPtr notification);

        /// <summary>
        /// Four delegates are handed over in one call, two of each delegate type, and each one must
        /// stay referenced by the caller for the life of the registration, for the same
        /// garbage-collection reason as the subscription above.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRestoreRegisterForDeviceNotifications", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRestoreRegisterForDeviceNotifications(DeviceDFUNotificationCallback dfuConnected, DeviceRestoreNotificationCallback recoveryConnected, DeviceDFUNotificationCallback dfuDisconnected, DeviceRestoreNotificationCallback recoveryDisconnected, uint unused, ref IntPtr userInfo);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceIsPaired", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceIsPaired(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDevicePair", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDevicePair(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceUnpair", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceUnpair(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceValidatePairing", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceValidatePairing(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceRelease", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceRelease(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMSInitialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMSInitialize();

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceConnect", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceConnect(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceDisconnect", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceDisconnect(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceRetain", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AMDeviceRetain(IntPtr device);

        /// <summary>
        /// The socket comes back as an int through the ref argument; that int form is what
        /// AMDeviceInstallApplication, AMDPostNotification, AFCConnectionOpen and the Winsock calls
        /// below accept.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceStartService", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceStartService(IntPtr device, IntPtr serviceName, ref int socket, IntPtr unused);

        /// <summary>
        /// Unlike AMDeviceStartService, this yields an IntPtr connection handle through its ref
        /// argument rather than an int socket.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceSecureStartService", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceSecureStartService(IntPtr device, IntPtr serviceName, IntPtr options, ref IntPtr serviceConnection);

        /// <summary>
        /// Turns an IntPtr service connection into the int form that the int-based send, receive
        /// and AFC calls take.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDServiceConnectionGetSocket", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDServiceConnectionGetSocket(IntPtr serviceConnection);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDServiceConnectionGetSecureIOContext", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDServiceConnectionGetSecureIOContext(IntPtr serviceConnection);

        /// <summary>
        /// Two overloads share this entry point: the ref uint form pins one managed 32-bit
        /// variable, so length must not exceed 4, while the IntPtr form works on an unmanaged
        /// buffer the caller allocates and sizes itself.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDServiceConnectionSend", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDServiceConnectionSend(int serviceConnection, ref uint data, int length);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDServiceConnectionSend", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDServiceConnectionSend(int serviceConnection, IntPtr data, int length);

        /// <summary>
        /// The receive pair follows the same rule: with the ref uint form a length above 4 would
        /// let native code write past the 4-byte variable.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDServiceConnectionReceive", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDServiceConnectionReceive(int serviceConnection, ref uint data, int length);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDServiceConnectionReceive", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDServiceConnectionReceive(int serviceConnection, IntPtr data, int length);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCConnectionSetSecureContext", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCConnectionSetSecureContext(IntPtr connection, IntPtr context);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceStartSession", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceStartSession(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceStopSession", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceStopSession(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceGetConnectionID", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceGetConnectionID(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRestoreModeDeviceCreate", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRestoreModeDeviceCreate(uint unused0, int connectionId, uint unused1);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceTransferApplication", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceTransferApplication(IntPtr serviceConnection, IntPtr path, IntPtr options, IntPtr callback, IntPtr context);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceInstallApplication", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceInstallApplication(int socket, IntPtr path, IntPtr options, IntPtr callback, IntPtr context);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceUninstallApplication", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceUninstallApplication(int socket, IntPtr bundleId, IntPtr options, IntPtr callback, IntPtr context);

        /// <summary>
        /// The applications result is passed by reference so the native side can write back a
        /// pointer; the caller is left to convert it into managed data.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceLookupApplications", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceLookupApplications(IntPtr device, IntPtr options, ref IntPtr applications);

        /// <summary>
        /// Returns a raw IntPtr, not a string, so the caller has to convert it, for example through
        /// the CoreFoundation helper.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceCopyDeviceIdentifier", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AMDeviceCopyDeviceIdentifier(IntPtr device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDPostNotification", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDPostNotification(int socket, IntPtr notification, uint userInfo);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDObserveNotification", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDObserveNotification(int socket, IntPtr notification);

        /// <summary>
        /// The DeviceEventSink delegate is marshalled as a function pointer and must stay
        /// referenced by the caller while notifications can arrive.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDListenForNotifications", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDListenForNotifications(int socket, DeviceEventSink callback, IntPtr context);

        /// <summary>
        /// CopyDeviceValue below wraps this import and takes care of creating and releasing the CF
        /// strings for domain and key.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceCopyValue", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AMDeviceCopyValue(IntPtr device, IntPtr domain, IntPtr key);

        /// <summary>
        /// SetDeviceValue below wraps this import and releases all three CF references it builds.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceSetValue", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceSetValue(IntPtr device, IntPtr domain, IntPtr key, IntPtr value);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceEnterRecovery", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceEnterRecovery(IntPtr device);

        /// <summary>
        /// Private: reached only through ScheduleWakeup, which supplies a token already parsed into
        /// property list form.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceWakeupOperationCreateWithToken", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr AMDeviceWakeupOperationCreateWithToken(IntPtr allocator, IntPtr identifier, IntPtr token);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceWakeupOperationSchedule", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceWakeupOperationSchedule(IntPtr operation, IntPtr runLoop, IntPtr mode);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDeviceGetInterfaceType", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDeviceGetInterfaceType(IntPtr device);

        /// <summary>
        /// Opens AFC over the int socket form; the connection handle written back through the ref
        /// argument is the first parameter of every AFC call below.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCConnectionOpen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCConnectionOpen(int socket, uint ioTimeout, ref IntPtr connection);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCConnectionClose", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCConnectionClose(IntPtr connection);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCDeviceInfoOpen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCDeviceInfoOpen(IntPtr connection, ref IntPtr info);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCDirectoryOpen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCDirectoryOpen(IntPtr connection, IntPtr path, ref IntPtr directory);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCDirectoryClose", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCDirectoryClose(IntPtr connection, IntPtr directory);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCDirectoryCreate", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCDirectoryCreate(IntPtr connection, IntPtr path);

        /// <summary>
        /// ReadDirectoryEntry wraps this and decodes the pointer written back into entry as a
        /// zero-terminated UTF-8 name.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCDirectoryRead", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCDirectoryRead(IntPtr connection, IntPtr directory, ref IntPtr entry);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCRemovePath", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCRemovePath(IntPtr connection, IntPtr path);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCRenamePath", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCRenamePath(IntPtr connection, IntPtr oldPath, IntPtr newPath);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileInfoOpen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileInfoOpen(IntPtr connection, IntPtr path, ref IntPtr info);

        /// <summary>
        /// The file handle is a 64-bit long written back by reference; it is the value every
        /// AFCFileRef call below takes.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefOpen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefOpen(IntPtr connection, IntPtr path, int mode, int unused, ref long handle);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefClose", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefClose(IntPtr connection, long handle);

        /// <summary>
        /// The byte array is marshalled as a pointer to its first element, and length is passed by
        /// reference so the native side can report a value back; length must not exceed
        /// buffer.Length, since the native side writes into that array.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefRead", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefRead(IntPtr connection, long handle, byte[] buffer, ref uint length);

        /// <summary>
        /// length here is passed by value and must not exceed buffer.Length.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefWrite", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefWrite(IntPtr connection, long handle, byte[] buffer, uint length);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefLock", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefLock(IntPtr connection, long handle);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefUnlock", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefUnlock(IntPtr connection, long handle);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefTell", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefTell(IntPtr connection, long handle, ref long position);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFlushData", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFlushData(IntPtr connection, long handle);

        /// <summary>
        /// offset is a signed 64-bit value, so negative offsets can be expressed; the codes
        /// accepted for origin are not defined in this class.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefSeek", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefSeek(IntPtr connection, long handle, long offset, uint origin);

        /// <summary>
        /// size is a uint, so no size above 4294967295 bytes can be expressed through this
        /// signature.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCFileRefSetFileSize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCFileRefSetFileSize(IntPtr connection, long handle, uint size);

        /// <summary>
        /// Both buffer and length are passed by reference, so the native side can write back a
        /// pointer and a count together.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCGetFileInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCGetFileInfo(IntPtr connection, IntPtr path, ref IntPtr buffer, ref uint length);

        /// <summary>
        /// key and value are passed by reference so a pair of pointers can be written back on each
        /// call against the dictionary handle.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCKeyValueRead", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCKeyValueRead(IntPtr dictionary, ref IntPtr key, ref IntPtr value);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AFCKeyValueClose", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AFCKeyValueClose(IntPtr dictionary);

        /// <summary>
        /// The recovery-mode calls take the device as a byte array; P/Invoke pins such an array
        /// only for the duration of the call, so native code must not hold on to that pointer
        /// afterwards.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceCopyAuthlnstallPreflightOptions", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AMRecoveryModeDeviceCopyAuthInstallPreflightOptions(byte[] device, IntPtr options, IntPtr result);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceCopyIMEI", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AMRecoveryModeDeviceCopyIMEI(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceCopySerialNumber", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AMRecoveryModeDeviceCopySerialNumber(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceGetLocationID", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeDeviceGetLocationID(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceGetProductID", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeDeviceGetProductID(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceGetProductType", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeDeviceGetProductType(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceGetProgress", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeDeviceGetProgress(byte[] device, IntPtr progress, IntPtr error);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceGetTypeID", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeDeviceGetTypeID();

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceReboot", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeDeviceReboot(byte[] device);

        /// <summary>
        /// autoBoot crosses the boundary as a single byte.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeDeviceSetAutoBoot", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeDeviceSetAutoBoot(byte[] device, byte autoBoot);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMRecoveryModeGetSoftwareBuildVersion", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMRecoveryModeGetSoftwareBuildVersion();

        /// <summary>
        /// The DFU-mode set uses the same byte-array device convention as the recovery-mode set
        /// above.
        /// </summary>
        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDFUModeDeviceCopyAuthlnstallPreflightOptions", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AMDFUModeDeviceCopyAuthInstallPreflightOptions(byte[] device, IntPtr options, IntPtr result);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDFUModeDeviceGetLocationID", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDFUModeDeviceGetLocationID(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDFUModeDeviceGetProductID", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDFUModeDeviceGetProductID(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDFUModeDeviceGetProductType", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDFUModeDeviceGetProductType(byte[] device);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDFUModeDeviceGetProgress", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDFUModeDeviceGetProgress(byte[] device, IntPtr progress, IntPtr error);

        [DllImport("iTunesMobileDevice.dll", EntryPoint = "AMDFUModeDeviceGetTypeID", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AMDFUModeDeviceGetTypeID();

        /// <summary>
        /// The Winsock calls take the same int socket form that AMDeviceStartService returns.
        /// </summary>
        [DllImport("Ws2_32.dll", EntryPoint = "closesocket", CallingConvention = CallingConvention.Cdecl)]
        public static extern int closesocket(int socket);

        /// <summary>
        /// As with AMDServiceConnectionSend, the ref uint overload covers a single 4-byte value and
        /// the IntPtr overload an unmanaged buffer of the given length.
        /// </summary>
        [DllImport("Ws2_32.dll", EntryPoint = "send", CallingConvention = CallingConvention.Cdecl)]
        public static extern int send(int socket, ref uint buffer, int length, int flags);

        [DllImport("Ws2_32.dll", EntryPoint = "send", CallingConvention = CallingConvention.Cdecl)]
        public static extern int send(int socket, IntPtr buffer, int length, int flags);

        /// <summary>
        /// The recv pair follows the same rule: with the ref uint form a length above 4 would write
        /// past the variable.
        /// </summary>
        [DllImport("Ws2_32.dll", EntryPoint = "recv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int recv(int socket, ref uint buffer, int length, int flags);

        [DllImport("Ws2_32.dll", EntryPoint = "recv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int recv(int socket, IntPtr buffer, int length, int flags);

        /// <summary>
        /// Converts a 32-bit value to network (big-endian) byte order; on a little-endian host 1
        /// becomes 0x01000000, and ntohl below reverses it.
        /// </summary>
        [DllImport("Ws2_32.dll", EntryPoint = "htonl", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint htonl(uint value);

        [DllImport("Ws2_32.dll", EntryPoint = "ntohl", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint ntohl(uint value);

        /// <summary>
        /// Private three-argument overload used by CreateHostConnection, which always passes 0 as
        /// the last argument; the public one-argument overload below binds to the same entry point.
        /// </summary>
        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionCreateWithLibrary", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ATHostConnectionCreateWithLibrary(IntPtr library, IntPtr udid, int unused);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionCreateWithLibrary", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ATHostConnectionCreateWithLibrary(IntPtr library);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionSendPowerAssertion", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ATHostConnectionSendPowerAssertion(IntPtr connection, IntPtr enable);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionSendHostInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ATHostConnectionSendHostInfo(IntPtr connection, IntPtr hostInfo);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionReadMessage", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ATHostConnectionReadMessage(IntPtr connection);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionSendSyncRequest", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ATHostConnectionSendSyncRequest(IntPtr connection, IntPtr dataclasses, IntPtr anchors, IntPtr hostInfo);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionSendMetadataSyncFinished", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ATHostConnectionSendMetadataSyncFinished(IntPtr connection, IntPtr syncTypes, IntPtr anchors);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionGetGrappaSessionId", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ATHostConnectionGetGrappaSessionId(IntPtr connection);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionRetain", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ATHostConnectionRetain(IntPtr connection);

        /// <summary>
        /// Private: SendFileError builds the CF strings for this call and releases them afterwards.
        /// </summary>
        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionSendFileError", CallingConvention = CallingConvention.Cdecl)]
        private static extern int ATHostConnectionSendFileError(IntPtr connection, IntPtr assetId, IntPtr dataclass, int errorCode);

        /// <summary>
        /// Private: reached through SendAssetCompleted.
        /// </summary>
        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionSendAssetCompleted", CallingConvention = CallingConvention.Cdecl)]
        private static extern int ATHostConnectionSendAssetCompleted(IntPtr connection, IntPtr assetId, IntPtr dataclass, IntPtr path);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATCFMessageGetName", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ATCFMessageGetName(IntPtr message);

        /// <summary>
        /// The parameter name goes in as a CF reference, so a caller has to create one, for example
        /// with CoreFoundation.StringToCFString, and release it afterwards.
        /// </summary>
        [DllImport("AirTrafficHost.dll", EntryPoint = "ATCFMessageGetParam", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ATCFMessageGetParam(IntPtr message, IntPtr name);

        /// <summary>
        /// Private: each 64-bit double reaches the native side as two int halves, which
        /// SendFileProgress computes.
        /// </summary>
        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionSendFileProgress", CallingConvention = CallingConvention.Cdecl)]
        private static extern int ATHostConnectionSendFileProgress(IntPtr connection, IntPtr assetId, IntPtr dataclass, int progressLow, int progressHigh, int totalLow, int totalHigh);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionRelease", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ATHostConnectionRelease(IntPtr connection);

        [DllImport("AirTrafficHost.dll", EntryPoint = "ATHostConnectionInvalidate", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ATHostConnectionInvalidate(IntPtr connection);

        /// <summary>
        /// Reads one directory entry through AFCDirectoryRead and returns the native status
        /// unchanged, with the entry name decoded into entryName.
        /// </summary>
        public static int ReadDirectoryEntry(IntPtr connection, IntPtr directory, ref string entryName)
        {
            IntPtr buffer = IntPtr.Zero;
            // A non-zero status or a zero pointer ends the read: entryName becomes null and the
            // status comes back as is, so a zero status paired with a null name is how a caller
            // learns that no entry was produced.
            int result = AFCDirectoryRead(connection, directory, ref buffer);
            if (result != 0 || buffer == IntPtr.Zero)
            {
                entryName = null;
                return result;
            }

            // Bytes are copied one at a time up to the first zero byte, and the terminator is left
            // out; for the bytes 0x61 0x62 0x00 the list holds 0x61 0x62 and the name becomes
            // "ab".
            int offset = 0;
            List<byte> bytes = new List<byte>();
            while (Marshal.ReadByte(buffer, offset) != 0)
            {
                bytes.Add(Marshal.ReadByte(buffer, offset));
                // checked makes an overflowing offset throw OverflowException instead of wrapping
                // to a negative read position.
                offset = checked(offset + 1);
            }
            // Decoding runs once over all gathered bytes, so multi-byte UTF-8 characters come out
            // whole.
            entryName = Encoding.UTF8.GetString(bytes.ToArray());
            return result;
        }

        /// <summary>
        /// Reads one value for a domain and key and converts it to a managed object; it returns
        /// string.Empty when the native call yields no value.
        /// </summary>
        public static object CopyDeviceValue(IntPtr device, string domain, string key)
        {
            object value;
            // Both strings become CF references owned by this method, and they are released below
            // once the native call returns.
            IntPtr domainRef = CoreFoundation.StringToCFString(domain);
            IntPtr keyRef = CoreFoundation.StringToCFString(key);
            IntPtr valueRef = AMDeviceCopyValue(device, domainRef, keyRef);

            // The input references are released before the result is looked at, so they are freed
            // on both return paths; the zero checks keep CFRelease from running on a reference
            // that was never created.
            if (domainRef != IntPtr.Zero)
            {
                CoreFoundation.CFRelease(domainRef);
            }
            if (keyRef != IntPtr.Zero)
            {
                CoreFoundation.CFRelease(keyRef);
            }

            // A missing value returns string.Empty rather than null, so a caller cannot tell an
            // absent key from a key whose value is an empty string.
            if (valueRef == IntPtr.Zero)
            {
                return string.Empty;
            }

            // valueRef is passed by reference, so the CFRelease that follows acts on whatever
            // value the conversion leaves in it.
            value = CoreFoundation.ManagedTypeFromCFType(ref valueRef);
            CoreFoundation.CFRelease(valueRef);
            return value;
        }

        /// <summary>
        /// Returns true only when AMDeviceSetValue reports status 0; the native code is not passed
        /// on to the caller.
        /// </summary>
        public static bool SetDeviceValue(IntPtr device, string domain, string key, object value)
        {
            bool success = true;
            IntPtr domainRef = CoreFoundation.StringToCFString(domain);
            IntPtr keyRef = CoreFoundation.StringToCFString(key);
            // The managed value is converted to a CF type, so its runtime type decides what kind
            // of CF object the device receives.
            IntPtr valueRef = CoreFoundation.CFTypeFromManagedType(value);

            if (AMDeviceSetValue(device, domainRef, keyRef, valueRef) != 0)
            {
                success = false;
            }

            // All three references are released after the call whether it succeeded or not, each
            // guarded against zero.
            if (domainRef != IntPtr.Zero)
            {
                CoreFoundation.CFRelease(domainRef);
            }
            if (keyRef != IntPtr.Zero)
            {
                CoreFoundation.CFRelease(keyRef);
            }
            if (valueRef != IntPtr.Zero)
            {
                CoreFoundation.CFRelease(valueRef);
            }
            return success;
        }

        /// <summary>
        /// Builds a wakeup operation from an identifier and a token and schedules it on the calling
        /// thread's run loop, returning the scheduling status.
        /// </summary>
        public static int ScheduleWakeup(string identifier, object token)
        {
            int result = 0;
            IntPtr identifierRef = CoreFoundation.CFTypeFromManagedType(identifier);
            // The token is first converted to a CF type and then parsed as XML property list data,
            // so it has to convert to something that parser accepts.
            IntPtr tokenRef = CoreFoundation.CFTypeFromManagedType(token);
            IntPtr error = IntPtr.Zero;
            // default(CFPropertyListMutabilityOptions) passes the zero value of that enum; error
            // is passed by reference so the parser can write back an error object.
            IntPtr tokenData = CoreFoundation.CFPropertyListCreateFromXMLData(IntPtr.Zero, tokenRef, default(CFPropertyListMutabilityOptions), ref error);
            IntPtr operation = AMDeviceWakeupOperationCreateWithToken(IntPtr.Zero, identifierRef, tokenData);

            // When no operation is created, nothing is scheduled and the method returns the
            // initial 0.
            if (operation != IntPtr.Zero)
            {
                IntPtr mode = CoreFoundation.CFSTR(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253188));
                // Work scheduled on a CFRunLoop only proceeds while that loop runs in the given
                // mode, so the operation depends on the calling thread's run loop.
                IntPtr runLoop = CoreFoundation.CFRunLoopGetCurrent();
                result = AMDeviceWakeupOperationSchedule(operation, runLoop, mode);
            }

            // The three references created above are released whether or not scheduling took
            // place.
            CoreFoundation.CFRelease(tokenData);
            CoreFoundation.CFRelease(tokenRef);
            CoreFoundation.CFRelease(identifierRef);
            return result;
        }

        /// <summary>
        /// Opens a host connection for a library and device identifier and returns the native
        /// handle as is.
        /// </summary>
        public static IntPtr CreateHostConnection(string library, string udid)
        {
            IntPtr libraryRef = CoreFoundation.StringToCFString(library);
            IntPtr udidRef = CoreFoundation.StringToCFString(udid);
            // Calls the private three-argument overload with 0 as its last argument.
            IntPtr connection = ATHostConnectionCreateWithLibrary(libraryRef, udidRef, 0);
            // The two CF strings are only needed for the call itself and are released right after
            // it.
            CoreFoundation.CFRelease(udidRef);
            CoreFoundation.CFRelease(libraryRef);
            return connection;
        }

        /// <summary>
        /// Wraps ATHostConnectionSendFileError: it converts both strings to CF references, sends
        /// the error code, then releases both references and returns the native status.
        /// </summary>
        public static int SendFileError(IntPtr connection, string assetId, string dataclass, int errorCode)
        {
            IntPtr assetIdRef = CoreFoundation.StringToCFString(assetId);
            IntPtr dataclassRef = CoreFoundation.StringToCFString(dataclass);
            int result = ATHostConnectionSendFileError(connection, assetIdRef, dataclassRef, errorCode);
            CoreFoundation.CFRelease(assetIdRef);
            CoreFoundation.CFRelease(dataclassRef);
            return result;
        }

        /// <summary>
        /// Same pattern as SendFileError, with a third CF string for the path; all three references
        /// are released after the call.
        /// </summary>
        public static int SendAssetCompleted(IntPtr connection, string assetId, string dataclass, string path)
        {
            IntPtr assetIdRef = CoreFoundation.StringToCFString(assetId);
            IntPtr dataclassRef = CoreFoundation.StringToCFString(dataclass);
            IntPtr pathRef = CoreFoundation.StringToCFString(path);
            int result = ATHostConnectionSendAssetCompleted(connection, assetIdRef, dataclassRef, pathRef);
            CoreFoundation.CFRelease(assetIdRef);
            CoreFoundation.CFRelease(dataclassRef);
            CoreFoundation.CFRelease(pathRef);
            return result;
        }

        /// <summary>
        /// Sends progress and total as doubles split into 32-bit halves, because the native
        /// signature takes each value as two ints.
        /// </summary>
        public static int SendFileProgress(IntPtr connection, string assetId, string dataclass, double progress, double total)
        {
            IntPtr assetIdRef = CoreFoundation.StringToCFString(assetId);
            IntPtr dataclassRef = CoreFoundation.StringToCFString(dataclass);

            // The halves follow BitConverter's machine byte order: on a little-endian host 1.0
            // (0x3FF0000000000000) gives progressLow 0 and progressHigh 1072693248, and 2.0 gives
            // totalLow 0 and totalHigh 1073741824.
            byte[] progressBytes = BitConverter.GetBytes(progress);
            byte[] totalBytes = BitConverter.GetBytes(total);
            int progressLow = BitConverter.ToInt32(progressBytes, 0);
            int progressHigh = BitConverter.ToInt32(progressBytes, 4);
            int totalLow = BitConverter.ToInt32(totalBytes, 0);
            int totalHigh = BitConverter.ToInt32(totalBytes, 4);

            // Each value is passed low half first, then high half, matching the parameter order of
            // the private import.
            int result = ATHostConnectionSendFileProgress(connection, assetIdRef, dataclassRef, progressLow, progressHigh, totalLow, totalHigh);
            CoreFoundation.CFRelease(assetIdRef);
            CoreFoundation.CFRelease(dataclassRef);
            return result;
        }
    }
}
