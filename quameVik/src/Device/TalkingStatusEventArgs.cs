using System.Runtime.InteropServices;

namespace quameVik.Device
{
	/// <summary>
	/// Cdecl must match the native caller when this delegate is passed as a callback.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void TalkingStatusEventHandler(TalkingStatusEventArgs e);
}
