/*
 * Opaque 128-byte block for a recovery-mode device, held inline by ByValArray.
 */
using System.Runtime.InteropServices;

namespace quameVik.Device
{
	[StructLayout (LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack=1)]
	struct AMRecoveryModeDevice {
		[MarshalAs (UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] data;
	}
}
