/*
 * Opaque 128-byte block for a DFU-mode device, and the cdecl callback that receives it by
 * reference.
 */
using System.Runtime.InteropServices;

namespace quameVik.Device
{
	[StructLayout (LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack=1)]
	struct AMDFUModeDevice {
		/// <summary>
		/// ByValArray keeps the 128 bytes inline in the struct, so the struct is exactly 128 bytes
		/// with no pointer.
		/// </summary>
		[MarshalAs (UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] data;
	}
	
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal	delegate void DeviceDFUNotificationCallback (ref AMDFUModeDevice callback_info);
}
