/*
 * Handler for talking status that takes only its argument object.
 */
namespace quameVik.Device
{   
    /// <summary>
    /// Cdecl sets the calling convention a native caller must use when this delegate is marshaled
    /// to a function pointer.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public delegate void TalkingStatusEventHandler(TalkingStatusEventArgs e);
}
