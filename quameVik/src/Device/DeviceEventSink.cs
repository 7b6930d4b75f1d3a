/*
 * Cdecl callback that receives two raw pointers, which it must interpret itself.
 */
using System;
using System.Runtime.InteropServices;

namespace quameVik.Device
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DeviceEventSink (IntPtr str, IntPtr user);
}
