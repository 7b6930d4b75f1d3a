/*
 * Cdecl callback given a reference to the 16- or 12-byte notification record.
 */
using System.Runtime.InteropServices;

namespace quameVik.Device
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void DeviceNotificationCallback (ref AMDeviceNotificationCallbackInfo callback_info);
}
