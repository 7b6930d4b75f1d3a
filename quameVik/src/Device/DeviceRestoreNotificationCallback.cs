/*
 * Cdecl callback given a reference to the 128-byte recovery-mode block.
 */
using System.Runtime.InteropServices;

namespace quameVik.Device
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void DeviceRestoreNotificationCallback (ref AMRecoveryModeDevice callback_info);
}
