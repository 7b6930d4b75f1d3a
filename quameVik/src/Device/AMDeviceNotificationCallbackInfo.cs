/*
 * Marshaled notification record. Its fields are laid out in declaration order with Pack=1, so the
 * native layout must match.
 */
using System;
using System.Runtime.InteropServices;

namespace quameVik.Device
{
	[StructLayout (LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack=1)]
	struct AMDeviceNotificationCallbackInfo {
		/// <summary>
		/// The pointer is 8 bytes on 64-bit, so the struct is 8 + 4 + 4 = 16 bytes there and 12
		/// bytes on 32-bit.
		/// </summary>
		internal IntPtr deviceRef;
		public ConnectNotificationMessage msg;
		public uint notificationId;
	}
}
