/*
 * Declares interop types for native code: Cdecl delegates that native code calls with pointer or
 * by-reference arguments, and sequential structs whose field order and packing fix the native
 * memory layout. The pieces interlock, because DeviceNotification embeds a
 * DeviceNotificationCallback, which in turn receives a ConnectNotificationInfo by reference.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable

namespace NativeCallbacks
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void PointerPairCallback(nint p0, nint p1);
}

namespace DownloadCallbacks
{
    internal delegate void DownloadItemCallback(quameVik.CoreFoundation.MultiThreadDownloadItemInfo p0);
}

namespace DeviceNotificationData
{
    /// <summary>
    /// Pack = 1 removes all padding, so the fields sit back to back in declaration order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ConnectNotificationInfo
    {
        internal nint Device;
        public quameVik.Device.ConnectNotificationMessage Message;
        public uint Code;
    }
}

namespace DeviceNotificationRegistration
{
    /// <summary>
    /// With Pack = 1 the callback pointer lands at offset 12 after three uints, making the struct
    /// 24 bytes in a 64-bit process or 20 in a 32-bit one; the managed delegate must stay
    /// referenced for as long as native code can call it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceNotification
    {
        private uint Unknown0;
        private uint Unknown1;
        private uint Unknown2;
        private DeviceNotificationCallbacks.DeviceNotificationCallback Callback;
        private uint Unknown3;
    }
}

namespace ServiceConnectionData
{
    /// <summary>
    /// No StructLayout is given, so the default sequential layout with natural alignment applies:
    /// in a 64-bit process 4 padding bytes follow Value, placing Context at offset 16 and making
    /// the struct 24 bytes.
    /// </summary>
    internal struct ServiceConnection
    {
        public nint Handle;
        public int Value;
        public nint Context;
    }
}

namespace StructCallbacks
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void StructCallback(ref quameVik.Device.AMRecoveryModeDevice p0);
}

namespace System.Data.SQLite3
{
    public delegate void SQLiteRowUpdatedEventHandler(object sender, System.Data.Common.RowUpdatedEventArgs e);

    public delegate void SQLiteRowUpdatingEventHandler(object sender, System.Data.Common.RowUpdatingEventArgs e);
}

namespace EmptyBufferData
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct EmptyBuffer
    {
        /// <summary>
        /// SizeConst = 0 gives the array no bytes in the native layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0)]
        private byte[] Data;
    }
}

namespace BufferCallbacks
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void BufferCallback(ref FixedBufferData.FixedBuffer128 p0);
}

namespace FixedBufferData
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FixedBuffer128
    {
        /// <summary>
        /// Marshaled inline as a fixed 128-byte block rather than as a pointer to an array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data;
    }
}

namespace DeviceNotificationCallbacks
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DeviceNotificationCallback(ref DeviceNotificationData.ConnectNotificationInfo p0);
}
