/*
 * Static forwarding helpers for iPhoneDevice: most methods take their arguments as object, cast
 * them to the types the real call needs, and hand back that call's result, boxed to object when it
 * is a reference type. The helpers keep no state and never call one another. Their targets are
 * iPhoneDevice instance members, iPhoneFile streams, MobileDeviceNative and CoreFoundation native
 * calls, Visual Basic runtime string and conversion functions, file system calls and SharpZipLib
 * zip streams. Every method is marked NoInlining, so the JIT keeps it as a separate call instead
 * of folding its body into the caller. The casts are checked only at run time, so a wrong argument
 * type throws InvalidCastException, and a null target throws NullReferenceException at the
 * forwarded call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;

using quameVik.CoreFoundation;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
    	/// <summary>
    	/// The kAMDError status from Connect is returned as is, so the caller has to test it for
    	/// failure.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static kAMDError CallConnect(object a)
        {
            return ((iPhoneDevice)a).Connect();
        }

    	/// <summary>
    	/// The key is cast to string, but the value e is passed through uncast, so any boxed value
    	/// can reach SetDeviceValue.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallSetDeviceValue(object a, object b, object e)
        {
            return ((iPhoneDevice)a).SetDeviceValue((string)b, e);
        }

    	/// <summary>
    	/// Unlike CallSetDeviceValue, this goes straight to the native layer with a raw device
    	/// handle: b and e are cast to strings and g is passed through as an object.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallAMDeviceSetValue(IntPtr a, object b, object e, object g)
        {
            return quameVik.Device.Native.MobileDeviceNative.SetDeviceValue(a, (string)b, (string)e, g);
        }

    	/// <summary>
    	/// Works with the non-generic IEnumerable, so any collection can be used. The enumerator
    	/// comes back as object and is meant to be driven by CallMoveNext.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetEnumerator(object a)
        {
            return ((IEnumerable)a).GetEnumerator();
        }

    	/// <summary>
    	/// Uses VB conversion rules, so "42" and boxed numbers are both accepted. Fractions use
    	/// banker's rounding: 2.5 gives 2 and 3.5 gives 4.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CallToLong(object a)
        {
            return Conversions.ToLong(a);
        }

    	/// <summary>
    	/// Returns false once the enumerator passes the last element. Items are then read from the
    	/// enumerator's Current as object.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallMoveNext(object a)
        {
            return ((IEnumerator)a).MoveNext();
        }

    	/// <summary>
    	/// Native counterpart of the value setter above. The result comes back as object, so the
    	/// caller must cast or convert it.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallAMDeviceCopyValue(IntPtr a, object b, object e)
        {
            return quameVik.Device.Native.MobileDeviceNative.CopyDeviceValue(a, (string)b, (string)e);
        }

    	/// <summary>
    	/// VB &amp; semantics: both operands are turned into strings, so "v" &amp; 5 gives "v5",
    	/// and a null operand counts as an empty string.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallConcatenateObject(object a, object b)
        {
            return Operators.ConcatenateObject(a, b);
        }

    	/// <summary>
    	/// Returns a native CFString pointer for the managed string, for use with native calls that
    	/// take CF types.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr CallStringToCFString(object a)
        {
            return CoreFoundation.StringToCFString((string)a);
        }

    	/// <summary>
    	/// This overload opens a device file for writing without an explicit AFC handle.
    	/// CallOpenWriteOnHandle is the variant that takes one.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallOpenWrite(object a, object b)
        {
            return iPhoneFile.OpenWrite((iPhoneDevice)a, (string)b);
        }

    	/// <summary>
    	/// The tries count is passed unchanged to iPhoneFile.Lock. CallUnlock is the matching
    	/// release for the same file object.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallLock(object a, int tries)
        {
            ((iPhoneFile)a).Lock(tries);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallUnlock(object a)
        {
            ((iPhoneFile)a).Unlock();
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallEndSync(object a)
        {
            ((iPhoneDevice)a).EndSync();
        }

    	/// <summary>
    	/// GetFiles overload on a given AFC handle. It returns the list as object, which is
    	/// typically walked with CallGetEnumerator and CallMoveNext.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetFiles(object a, IntPtr afcHandle, object b)
        {
            return ((iPhoneDevice)a).GetFiles(afcHandle, (string)b);
        }

    	/// <summary>
    	/// Same target as CallGetFiles, plus the includeDirectory flag, which picks the
    	/// three-argument GetFiles overload.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetFilesIncludingDirectories(object a, IntPtr afcHandle, object b, bool includeDirectory)
        {
            return ((iPhoneDevice)a).GetFiles(afcHandle, (string)b, includeDirectory);
        }

        /// <summary>
        /// Hands out the shared UTF-8 encoding as object, to be passed as the encoding argument of
        /// CallStringToHeap or as the target of CallGetString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }

    	/// <summary>
    	/// The second argument must be an Encoding, for example the one from GetUtf8Encoding, or
    	/// the cast throws.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr CallStringToHeap(object a, object b)
        {
            return CoreFoundation.StringToHeap((string)a, (Encoding)b);
        }

    	/// <summary>
    	/// ArrayList.Add returns the index of the new element: the first add to an empty list
    	/// returns 0, the next returns 1.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallArrayListAdd(object a, object b)
        {
            return ((ArrayList)a).Add(b);
        }

    	/// <summary>
    	/// Resolves a metadata type token inside the module that holds iPhoneDevice. A token that
    	/// is not valid in that module throws instead of returning a default.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle CallResolveTypeHandle(int token)
        {
            return typeof(iPhoneDevice).Module.ResolveType(token).TypeHandle;
        }

    	/// <summary>
    	/// Pairs with CallResolveTypeHandle to turn a token into a usable Type object.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type CallGetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

    	/// <summary>
    	/// Returns the device-side size as a long, so files over 2 GB do not overflow.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CallFileSize(object a, IntPtr afcHandle, object b)
        {
            return ((iPhoneDevice)a).FileSize(afcHandle, (string)b);
        }

    	/// <summary>
    	/// Casts to string before converting, so a boxed number fails here with
    	/// InvalidCastException while CallToLong would accept it.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CallStringToLong(object a)
        {
            return Conversions.ToLong((string)a);
        }

    	/// <summary>
    	/// The result is the bool from Rename, with b as the old path and e as the new one, in that
    	/// order.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallRename(object a, IntPtr afcHandle, object b, object e)
        {
            return ((iPhoneDevice)a).Rename(afcHandle, (string)b, (string)e);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallExists(object a, IntPtr afcHandle, object b)
        {
            return ((iPhoneDevice)a).Exists(afcHandle, (string)b);
        }

    	/// <summary>
    	/// The handler argument must be a FileDeleteHandler or null. The recursive flag is passed
    	/// to DeleteDirectory unchanged.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallDeleteDirectoryWithHandler(object a, IntPtr afcHandle, object b, bool recursive, object e)
        {
            ((iPhoneDevice)a).DeleteDirectory(afcHandle, (string)b, recursive, (FileDeleteHandler)e);
        }

    	/// <summary>
    	/// GetFiles overload that takes a path and the directory flag but no AFC handle.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetFilesByPath(object a, object b, bool includeDirectory)
        {
            return ((iPhoneDevice)a).GetFiles((string)b, includeDirectory);
        }

    	/// <summary>
    	/// Reads st_size straight from the file info object, with no device call.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetFileInfoSize(object a)
        {
            return ((iPhoneFileInfo)a).st_size;
        }

    	/// <summary>
    	/// The argument order differs from the AFC calls above: the path comes before the handle
    	/// here.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallCheckFolder(object a, object b, IntPtr hAFC)
        {
            ((iPhoneDevice)a).CheckFolder((string)b, hAFC);
        }

    	/// <summary>
    	/// Plain string concatenation, so a null part adds nothing: "a" + null + "c" gives "ac".
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallConcat3(object a, object b, object e)
        {
            return (string)a + (string)b + (string)e;
        }

    	/// <summary>
    	/// Strips the given characters from the end only. For example, "/var/mobile/" with {'/'}
    	/// gives "/var/mobile". A null array trims whitespace.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallTrimEnd(object a, object b)
        {
            return ((string)a).TrimEnd((char[])b);
        }

    	/// <summary>
    	/// InStrRev is 1-based and returns 0 when there is no match, and a start of -1 searches
    	/// from the end. For example, "/a/b" searching "/" gives 3.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallInStrRev(object a, object b, int e, CompareMethod g)
        {
            return Strings.InStrRev((string)a, (string)b, e, g);
        }

    	/// <summary>
    	/// Left takes the first b characters. With the position 3 from InStrRev on "/a/b",
    	/// Left("/a/b", 2) gives the parent "/a".
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallLeft(object a, int b)
        {
            return Strings.Left((string)a, b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallDeleteFile(object a, object b)
        {
            ((iPhoneDevice)a).DeleteFile((string)b);
        }

    	/// <summary>
    	/// The returned FileStream must be closed by the caller. A missing file throws
    	/// FileNotFoundException.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallFileOpenRead(object a)
        {
            return File.OpenRead((string)a);
        }

    	/// <summary>
    	/// Returns how many bytes were actually read, which can be less than g. A return of 0 means
    	/// the end of the stream.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallFileStreamRead(object a, object b, int e, int g)
        {
            return ((FileStream)a).Read((byte[])b, e, g);
        }

    	/// <summary>
    	/// Mid is 1-based and takes the rest of the string from position b: Mid("/a/b", 4) gives
    	/// "b".
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallMid(object a, int b)
        {
            return Strings.Mid((string)a, b);
        }

    	/// <summary>
    	/// Timer is seconds since midnight as a double. An elapsed time measured across midnight
    	/// comes out negative.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTimer()
        {
            return DateAndTime.Timer;
        }

    	/// <summary>
    	/// The setters and getters below fill a shared DataTransferEventArgs that a transfer
    	/// updates before each progress callback.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransferFileSize(object a, long value)
        {
            ((DataTransferEventArgs)a).FileSize = value;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransferLastTransSize(object a, int value)
        {
            ((DataTransferEventArgs)a).LastTransSize = value;
        }

    	/// <summary>
    	/// Calls the progress handler synchronously. A null handler throws NullReferenceException,
    	/// so the caller must check it first.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeDataTransfer(object a, object b)
        {
            ((DataTransferEventHandler)a).Invoke((DataTransferEventArgs)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransferTransSize(object a, long value)
        {
            ((DataTransferEventArgs)a).TransSize = value;
        }

    	/// <summary>
    	/// Current offset within the open device file, usable as bytes transferred so far.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetFilePosition(object a)
        {
            return ((iPhoneFile)a).Position;
        }

    	/// <summary>
    	/// Paired with GetTransferFileSize, this gives progress. For example, 512 transferred of
    	/// 2048 is 25 percent.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTransferTransSize(object a)
        {
            return ((DataTransferEventArgs)a).TransSize;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTransferFileSize(object a)
        {
            return ((DataTransferEventArgs)a).FileSize;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFileClose(object a)
        {
            ((iPhoneFile)a).Close();
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallExceptionToString(object a)
        {
            return ((Exception)a).ToString();
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallLongToString(long a)
        {
            return Conversions.ToString(a);
        }

    	/// <summary>
    	/// Returns the full paths of files in that directory only. Subdirectories and their
    	/// contents are not included.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallDirectoryGetFiles(object a)
        {
            return Directory.GetFiles((string)a);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileInfoLinkTarget(object a)
        {
            return ((iPhoneFileInfo)a).LinkTarget;
        }

    	/// <summary>
    	/// Lets a progress handler stop a transfer by setting Cancel. The transfer loop reads it
    	/// back through this getter.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetTransferCancel(object a)
        {
            return ((DataTransferEventArgs)a).Cancel;
        }

    	/// <summary>
    	/// File.Delete does not throw when the file is already missing, but it throws if the
    	/// directory part of the path does not exist.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFileDelete(object a)
        {
            File.Delete((string)a);
        }

    	/// <summary>
    	/// Creates any missing parent directories and does nothing if the directory already exists.
    	/// The DirectoryInfo is returned as object.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallDirectoryCreate(object a)
        {
            return Directory.CreateDirectory((string)a);
        }

    	/// <summary>
    	/// Reads a whole device file, reporting progress through the optional handler e. The result
    	/// is returned as object.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallReadFileFromPhone(object a, IntPtr afcHandle, object b, object e)
        {
            return ((iPhoneDevice)a).ReadFileFromPhone(afcHandle, (string)b, (DataTransferEventHandler)e);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallOpenRead(object a, IntPtr afcHandle, object b)
        {
            return iPhoneFile.OpenRead((iPhoneDevice)a, afcHandle, (string)b);
        }

    	/// <summary>
    	/// Reads from the device file into the buffer at the given offset and returns the count
    	/// read, which can be short.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallFileRead(object a, object b, int offset, int count)
        {
            return ((iPhoneFile)a).Read((byte[])b, offset, count);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransferSpeed(object a, int value)
        {
            ((DataTransferEventArgs)a).Speed = value;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a)
        {
            return ((Exception)a).Message;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallDownFromPhone(object a, object b, object e)
        {
            return ((iPhoneDevice)a).DownFromPhone((string)b, (string)e);
        }

    	/// <summary>
    	/// Memory from AllocCoTaskMem must be released with CallFreeCoTaskMem. The garbage
    	/// collector never frees it.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr CallAllocCoTaskMem(int a)
        {
            return Marshal.AllocCoTaskMem(a);
        }

    	/// <summary>
    	/// Used to compare a native result with IntPtr.Zero or another handle.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PointersEqual(IntPtr a, IntPtr b)
        {
            return a == b;
        }

    	/// <summary>
    	/// On a 64-bit process, a pointer value outside the int range throws OverflowException
    	/// here.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int PointerToInt32(IntPtr a)
        {
            return (int)a;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFreeCoTaskMem(IntPtr a)
        {
            Marshal.FreeCoTaskMem(a);
        }

    	/// <summary>
    	/// Converts a managed value to a native CF object pointer through CoreFoundation.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr CallCFTypeFromManagedType(object a)
        {
            return CoreFoundation.CFTypeFromManagedType(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIdentifier(object a)
        {
            return ((iPhoneDevice)a).Identifier;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetHasLoadiTunesMetadata(object a)
        {
            return ((FileSharingPackageInfo)a).HasLoadiTunesMetadata;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static ApplicationType GetApplicationType(object a)
        {
            return ((PackageInfo)a).ApplicationType;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPackageIdentifier(object a)
        {
            return ((PackageInfo)a).Identifier;
        }

    	/// <summary>
    	/// Handle-based DownFromPhone overload, where b and e are the two path strings, in order.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallDownFromPhoneOnHandle(object a, IntPtr afcHandle, object b, object e)
        {
            return ((iPhoneDevice)a).DownFromPhone(afcHandle, (string)b, (string)e);
        }

    	/// <summary>
    	/// The next three setters store store metadata on a PackageInfo. The version id is an int,
    	/// and the ids are strings.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPackageAppleId(object a, object b)
        {
            ((PackageInfo)a).AppleId = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPackageStoreId(object a, object b)
        {
            ((PackageInfo)a).StoreId = (string)b;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPackageVersionId(object a, int b)
        {
            ((PackageInfo)a).VersionId = b;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallCreateDirectory(object a, IntPtr afcHandle, object b)
        {
            return ((iPhoneDevice)a).CreateDirectory(afcHandle, (string)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetString(object a, object b)
        {
            return ((Encoding)a).GetString((byte[])b);
        }

    	/// <summary>
    	/// SharpZipLib returns null from GetNextEntry once the archive has no more entries, which
    	/// ends the caller's entry loop.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetNextEntry(object a, bool b)
        {
            return ((ZipInputStream)a).GetNextEntry();
        }

    	/// <summary>
    	/// Directories in the archive give false, so the caller can skip them and only extract file
    	/// data.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetZipEntryIsFile(object a)
        {
            return ((ZipEntry)a).IsFile;
        }

    	/// <summary>
    	/// Reads decompressed data of the current entry. A return of 0 means that entry is
    	/// finished.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallZipRead(object a, object b, int e, int g)
        {
            return ((ZipInputStream)a).Read((byte[])b, e, g);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetDirectoryName(object a, object b)
        {
            return ((iPhoneDevice)a).GetDirectoryName((string)b);
        }

    	/// <summary>
    	/// The handle-based twin of CallOpenWrite, writing through the supplied AFC connection.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallOpenWriteOnHandle(object a, IntPtr afcHandle, object b)
        {
            return iPhoneFile.OpenWrite((iPhoneDevice)a, afcHandle, (string)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallDeleteFileOnHandle(object a, IntPtr afcHandle, object b)
        {
            ((iPhoneDevice)a).DeleteFile(afcHandle, (string)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransferSuccess(object a, bool value)
        {
            ((DataTransferEventArgs)a).Success = value;
        }

        /// <summary>
        /// Local wall-clock time, unlike GetTimer, which counts seconds from midnight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallLog(object a)
        {
            Common.Log((string)a);
        }

    	/// <summary>
    	/// Copies the accumulated bytes into a new array, so later changes to the list do not
    	/// affect it.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallByteListToArray(object a)
        {
            return ((List<byte>)a).ToArray();
        }

    	/// <summary>
    	/// Writes count bytes from offset in the buffer to the open device file.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFileWrite(object a, object b, int offset, int count)
        {
            ((iPhoneFile)a).Write((byte[])b, offset, count);
        }

    	/// <summary>
    	/// Keeps only the last path part: "C:\apps\x.ipa" gives "x.ipa".
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetFileName(object a)
        {
            return Path.GetFileName((string)a);
        }

    	/// <summary>
    	/// Checks through Utility whether the archive at a contains the entry b.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallZipContains(object a, object b)
        {
            return Utility.zipContains((string)a, (string)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallFileExists(object a)
        {
            return File.Exists((string)a);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallReadPlist(object a)
        {
            return CoreFoundation.ReadPlist_managed((string)a);
        }

    	/// <summary>
    	/// Raises the install event with b as the sender. A null handler throws.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeInstallApplication(object a, object b, object e)
        {
            ((InstallApplicationEventHandler)a).Invoke(b, (InstallApplicationEventArgs)e);
        }

    	/// <summary>
    	/// CopyToPhone overload that reports progress through the DataTransferEventHandler g.
    	/// CallCopyToPhone is the variant without it.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallCopyToPhoneWithProgress(object a, IntPtr afcHandle, object b, object e, object g)
        {
            return ((iPhoneDevice)a).CopyToPhone(afcHandle, (string)b, (string)e, (DataTransferEventHandler)g);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallCopyToPhone(object a, IntPtr afcHandle, object b, object e)
        {
            return ((iPhoneDevice)a).CopyToPhone(afcHandle, (string)b, (string)e);
        }

    	/// <summary>
    	/// The result includes the dot: "x.ipa" gives ".ipa", and a name without an extension gives
    	/// an empty string.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetExtension(object a)
        {
            return Path.GetExtension((string)a);
        }

    	/// <summary>
    	/// Extracts the archive at a into b and returns the int result from Utility.unzip.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallUnzip(object a, object b)
        {
            return Utility.unzip((string)a, (string)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetInstallCydia(object a)
        {
            return ((iPhoneDevice)a).InstallCydia;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallCheckIPAIsEncrypted(object a)
        {
            return Common.CheckIPAIsEncrypted((string)a);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr CallGetAfcHandle(object a)
        {
            return ((iPhoneDevice)a).GetAfcHandle();
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallValidatePackage(object a, object b)
        {
            return ((iPhoneDevice)a).ValidatePackage((string)b);
        }

    	/// <summary>
    	/// Forwards three path strings, an install event handler and a transfer handler, in that
    	/// order, to RestoreAppContainer.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallInstallApplicationCore(object a, object b, object e, object g, object i, object m)
        {
            ((iPhoneDevice)a).RestoreAppContainer((string)b, (string)e, (string)g, (InstallApplicationEventHandler)i, (DataTransferEventHandler)m);
        }

    	/// <summary>
    	/// With b false, a directory that is not empty throws IOException. With b true, its
    	/// contents are removed too.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallDirectoryDelete(object a, bool b)
        {
            Directory.Delete((string)a, b);
        }

    	/// <summary>
    	/// The socket number is passed through, and the message object b is handed to
    	/// send_message_managed uncast.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallSendMessage(object a, int sock, object b)
        {
            return ((iPhoneDevice)a).send_message_managed(sock, b);
        }

    	/// <summary>
    	/// Raises a talking-status event synchronously, and a null handler throws.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeTalkingStatus(object a, object b)
        {
            ((TalkingStatusEventHandler)a).Invoke((TalkingStatusEventArgs)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallRemoveArchive(object a, object b, object e)
        {
            return ((iPhoneDevice)a).RemoveArchive((string)b, (TalkingStatusEventHandler)e);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallIsDirectory(object a, object b)
        {
            return ((iPhoneDevice)a).IsDirectory((string)b);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallDeleteDirectory(object a, object b, bool recursive)
        {
            ((iPhoneDevice)a).DeleteDirectory((string)b, recursive);
        }

    	/// <summary>
    	/// Counterpart to CallSendMessage on the same socket number. The received message is
    	/// returned as object.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallReceiveMessage(object a, int sock)
        {
            return ((iPhoneDevice)a).receive_message(sock);
        }

    	/// <summary>
    	/// VB integer conversion with banker's rounding, so 1.5 gives 2 and 2.5 gives 2. Values
    	/// outside the int range throw OverflowException.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallToInteger(object a)
        {
            return Conversions.ToInteger(a);
        }

    	/// <summary>
    	/// The stream must stay open for as long as the returned Image is used, because the image
    	/// can read from it later.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallImageFromStream(object a)
        {
            return Image.FromStream((Stream)a);
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductVersion(object a)
        {
            return ((iPhoneDevice)a).ProductVersion;
        }

    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallObjectListToArray(object a)
        {
            return ((List<object>)a).ToArray();
        }

    	/// <summary>
    	/// The data object b is passed to SendSpringboardData uncast, and its bool result is
    	/// returned.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallSendObject(object a, object b)
        {
            return ((iPhoneDevice)a).SendSpringboardData(b);
        }
    }
}
