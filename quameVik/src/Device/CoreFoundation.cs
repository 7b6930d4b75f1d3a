using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

[assembly: InternalsVisibleTo("Tests")]

namespace quameVik.Device
{
	/// <summary>
	/// The Windows wrapper over CoreFoundation.dll: converts managed values to CoreFoundation
	/// objects and back, and reads and writes property lists. Containers and booleans are made by
	/// parsing small property lists, so no exported data symbol of the library is needed.
	/// </summary>
	internal static class CoreFoundation
	{
		private const string CF = "CoreFoundation.dll";

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void CFRelease(IntPtr obj);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFGetTypeID(IntPtr obj);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFStringGetTypeID();

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFNumberGetTypeID();

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFBooleanGetTypeID();

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFDataGetTypeID();

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFDateGetTypeID();

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFArrayGetTypeID();

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern uint CFDictionaryGetTypeID();

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFStringCreateWithCString(IntPtr allocator, byte[] cStr, CFStringEncoding encoding);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CFStringGetLength(IntPtr str);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool CFStringGetCString(IntPtr str, byte[] buffer, int bufferSize, CFStringEncoding encoding);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr __CFStringMakeConstantString(string cStr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFNumberCreate(IntPtr allocator, CFNumberType theType, ref int valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFNumberCreate(IntPtr allocator, CFNumberType theType, ref long valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFNumberCreate(IntPtr allocator, CFNumberType theType, ref float valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFNumberCreate(IntPtr allocator, CFNumberType theType, ref double valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern CFNumberType CFNumberGetType(IntPtr number);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool CFNumberGetValue(IntPtr number, CFNumberType theType, ref int valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool CFNumberGetValue(IntPtr number, CFNumberType theType, ref long valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool CFNumberGetValue(IntPtr number, CFNumberType theType, ref float valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool CFNumberGetValue(IntPtr number, CFNumberType theType, ref double valuePtr);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool CFBooleanGetValue(IntPtr boolean);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFDateCreate(IntPtr allocator, double at);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern double CFDateGetAbsoluteTime(IntPtr date);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFDataCreate(IntPtr allocator, IntPtr bytes, int length);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFDataCreate(IntPtr allocator, byte[] bytes, int length);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CFDataGetLength(IntPtr data);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFDataGetBytePtr(IntPtr data);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CFArrayGetCount(IntPtr theArray);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFArrayGetValueAtIndex(IntPtr theArray, int idx);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void CFArrayAppendValue(IntPtr theArray, IntPtr value);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CFDictionaryGetCount(IntPtr theDict);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void CFDictionaryGetKeysAndValues(IntPtr theDict, IntPtr keys, IntPtr values);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void CFDictionarySetValue(IntPtr theDict, IntPtr key, IntPtr value);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFPropertyListCreateFromXMLData(IntPtr allocator, IntPtr xmlData, CFPropertyListMutabilityOptions mutabilityOption, ref IntPtr errorString);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFPropertyListCreateXMLData(IntPtr allocator, IntPtr propertyList);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFWriteStreamCreateWithAllocatedBuffers(IntPtr allocator, IntPtr bufferAllocator);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool CFWriteStreamOpen(IntPtr stream);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void CFWriteStreamClose(IntPtr stream);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFWriteStreamCopyProperty(IntPtr stream, IntPtr propertyName);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CFPropertyListWriteToStream(IntPtr propertyList, IntPtr stream, CFPropertyListFormat format, ref IntPtr errorString);

		[DllImport(CF, CallingConvention = CallingConvention.Cdecl)]
		internal static extern IntPtr CFRunLoopGetCurrent();

		/// <summary>
		/// A zero allocator selects the default allocator wherever it is passed.
		/// </summary>
		public static readonly IntPtr kCFAllocatorDefault = IntPtr.Zero;

		/// <summary>
		/// The folder of the device driver library (iTunesMobileDevice.dll), beside the program.
		/// </summary>
		public static readonly string AppleMobileDeviceSupport = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppleMobileDeviceSupport");

		/// <summary>
		/// Stream property keys compare by value, so a string of the same text serves as the key.
		/// </summary>
		internal static readonly IntPtr kCFStreamPropertyDataWritten = CFSTR("kCFStreamPropertyDataWritten");

		private static IntPtr kCFBooleanTrue;
		private static IntPtr kCFBooleanFalse;

		internal static IntPtr CFSTR(string cStr)
		{
			return __CFStringMakeConstantString(cStr);
		}

		private static IntPtr PropertyListFromXMLText(string body, CFPropertyListMutabilityOptions option)
		{
			byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><plist version=\"1.0\">" + body + "</plist>");
			IntPtr data = CFDataCreate(kCFAllocatorDefault, bytes, bytes.Length);
			IntPtr errorString = IntPtr.Zero;
			IntPtr result = CFPropertyListCreateFromXMLData(kCFAllocatorDefault, data, option, ref errorString);
			CFRelease(data);
			return result;
		}

		private static IntPtr CFBooleanFromBoolean(bool value)
		{
			if (kCFBooleanTrue == IntPtr.Zero)
			{
				kCFBooleanTrue = PropertyListFromXMLText("<true/>", CFPropertyListMutabilityOptions.kCFPropertyListImmutable);
				kCFBooleanFalse = PropertyListFromXMLText("<false/>", CFPropertyListMutabilityOptions.kCFPropertyListImmutable);
			}
			return value ? kCFBooleanTrue : kCFBooleanFalse;
		}

		internal static string ReadCFStringFromIntPtr(IntPtr srcRef)
		{
			if (srcRef == IntPtr.Zero)
			{
				return null;
			}
			// A UTF-16 unit takes at most three UTF-8 bytes, plus the terminating zero.
			byte[] buffer = new byte[CFStringGetLength(srcRef) * 3 + 1];
			if (!CFStringGetCString(srcRef, buffer, buffer.Length, CFStringEncoding.kCFStringEncodingUTF8))
			{
				return null;
			}
			int length = Array.IndexOf(buffer, (byte)0);
			return Encoding.UTF8.GetString(buffer, 0, length < 0 ? buffer.Length : length);
		}

		internal static object ReadCFNumberFromIntPtr(IntPtr srcRef)
		{
			switch (CFNumberGetType(srcRef))
			{
				case CFNumberType.kCFNumberFloat32Type:
				case CFNumberType.kCFNumberFloatType:
					float single = 0f;
					return CFNumberGetValue(srcRef, CFNumberType.kCFNumberFloatType, ref single) ? (object)single : null;
				case CFNumberType.kCFNumberFloat64Type:
				case CFNumberType.kCFNumberDoubleType:
				case CFNumberType.kCFNumberCGFloatType:
					double real = 0d;
					return CFNumberGetValue(srcRef, CFNumberType.kCFNumberDoubleType, ref real) ? (object)real : null;
				case CFNumberType.kCFNumberSInt64Type:
				case CFNumberType.kCFNumberLongLongType:
					long wide = 0L;
					return CFNumberGetValue(srcRef, CFNumberType.kCFNumberSInt64Type, ref wide) ? (object)wide : null;
				default:
					int value = 0;
					return CFNumberGetValue(srcRef, CFNumberType.kCFNumberIntType, ref value) ? (object)value : null;
			}
		}

		internal static DateTime ReadCFDateFromIntPtr(IntPtr srcRef)
		{
			// Absolute time counts seconds from 2001-01-01 00:00:00.
			return new DateTime(2001, 1, 1, 0, 0, 0).AddSeconds(CFDateGetAbsoluteTime(srcRef));
		}

		internal static byte[] ReadCFDataFromIntPtr(IntPtr srcRef)
		{
			if (srcRef == IntPtr.Zero)
			{
				return null;
			}
			byte[] bytes = new byte[CFDataGetLength(srcRef)];
			if (bytes.Length > 0)
			{
				Marshal.Copy(CFDataGetBytePtr(srcRef), bytes, 0, bytes.Length);
			}
			return bytes;
		}

		internal static object[] ReadCFArrayFromIntPtr(IntPtr srcRef)
		{
			object[] values = new object[CFArrayGetCount(srcRef)];
			for (int i = 0; i < values.Length; i++)
			{
				IntPtr item = CFArrayGetValueAtIndex(srcRef, i);
				values[i] = ManagedTypeFromCFType(ref item);
			}
			return values;
		}

		internal static Dictionary<object, object> ReadCFDictionaryFromIntPtr(IntPtr srcRef)
		{
			int count = CFDictionaryGetCount(srcRef);
			Dictionary<object, object> values = new Dictionary<object, object>();
			IntPtr keys = Marshal.AllocCoTaskMem(Math.Max(count, 1) * IntPtr.Size);
			IntPtr items = Marshal.AllocCoTaskMem(Math.Max(count, 1) * IntPtr.Size);
			try
			{
				CFDictionaryGetKeysAndValues(srcRef, keys, items);
				for (int i = 0; i < count; i++)
				{
					IntPtr key = Marshal.ReadIntPtr(keys, i * IntPtr.Size);
					IntPtr item = Marshal.ReadIntPtr(items, i * IntPtr.Size);
					values[ManagedTypeFromCFType(ref key)] = ManagedTypeFromCFType(ref item);
				}
			}
			finally
			{
				Marshal.FreeCoTaskMem(keys);
				Marshal.FreeCoTaskMem(items);
			}
			return values;
		}

		/// <summary>
		/// A null reference, or one of no property-list type, comes back as string.Empty.
		/// </summary>
		internal static object ManagedTypeFromCFType(ref IntPtr srcRef)
		{
			if (srcRef == IntPtr.Zero)
			{
				return string.Empty;
			}
			uint typeId = CFGetTypeID(srcRef);
			object result = null;
			if (typeId == CFStringGetTypeID())
			{
				result = ReadCFStringFromIntPtr(srcRef);
			}
			else if (typeId == CFNumberGetTypeID())
			{
				result = ReadCFNumberFromIntPtr(srcRef);
			}
			else if (typeId == CFBooleanGetTypeID())
			{
				result = CFBooleanGetValue(srcRef);
			}
			else if (typeId == CFDataGetTypeID())
			{
				result = ReadCFDataFromIntPtr(srcRef);
			}
			else if (typeId == CFDateGetTypeID())
			{
				result = ReadCFDateFromIntPtr(srcRef);
			}
			else if (typeId == CFArrayGetTypeID())
			{
				result = ReadCFArrayFromIntPtr(srcRef);
			}
			else if (typeId == CFDictionaryGetTypeID())
			{
				result = ReadCFDictionaryFromIntPtr(srcRef);
			}
			return result ?? string.Empty;
		}

		/// <summary>
		/// Null, and types a property list cannot hold, give IntPtr.Zero. The caller releases the
		/// result; a container holds its own references to what it contains.
		/// </summary>
		public static IntPtr CFTypeFromManagedType(object objVal)
		{
			if (objVal == null)
			{
				return IntPtr.Zero;
			}
			if (objVal is string)
			{
				return StringToCFString((string)objVal);
			}
			if (objVal is bool)
			{
				return CFBooleanFromBoolean((bool)objVal);
			}
			if (objVal is int || objVal is short || objVal is byte || objVal is ushort)
			{
				int value = Convert.ToInt32(objVal);
				return CFNumberCreate(kCFAllocatorDefault, CFNumberType.kCFNumberSInt32Type, ref value);
			}
			if (objVal is long || objVal is uint || objVal is ulong)
			{
				long value = Convert.ToInt64(objVal);
				return CFNumberCreate(kCFAllocatorDefault, CFNumberType.kCFNumberSInt64Type, ref value);
			}
			if (objVal is float)
			{
				float value = (float)objVal;
				return CFNumberCreate(kCFAllocatorDefault, CFNumberType.kCFNumberFloat32Type, ref value);
			}
			if (objVal is double)
			{
				double value = (double)objVal;
				return CFNumberCreate(kCFAllocatorDefault, CFNumberType.kCFNumberFloat64Type, ref value);
			}
			if (objVal is DateTime)
			{
				return CFDateCreate(kCFAllocatorDefault, ((DateTime)objVal - new DateTime(2001, 1, 1, 0, 0, 0)).TotalSeconds);
			}
			if (objVal is byte[])
			{
				byte[] bytes = (byte[])objVal;
				return CFDataCreate(kCFAllocatorDefault, bytes, bytes.Length);
			}
			if (objVal is IDictionary)
			{
				IntPtr dict = PropertyListFromXMLText("<dict/>", CFPropertyListMutabilityOptions.kCFPropertyListMutableContainers);
				foreach (DictionaryEntry entry in (IDictionary)objVal)
				{
					IntPtr key = CFTypeFromManagedType(entry.Key);
					IntPtr value = CFTypeFromManagedType(entry.Value);
					if (key != IntPtr.Zero && value != IntPtr.Zero)
					{
						CFDictionarySetValue(dict, key, value);
					}
					ReleaseCreated(entry.Key, key);
					ReleaseCreated(entry.Value, value);
				}
				return dict;
			}
			if (objVal is IEnumerable)
			{
				IntPtr array = PropertyListFromXMLText("<array/>", CFPropertyListMutabilityOptions.kCFPropertyListMutableContainers);
				foreach (object item in (IEnumerable)objVal)
				{
					IntPtr value = CFTypeFromManagedType(item);
					if (value != IntPtr.Zero)
					{
						CFArrayAppendValue(array, value);
					}
					ReleaseCreated(item, value);
				}
				return array;
			}
			return IntPtr.Zero;
		}

		// The shared booleans are not owned by the caller and are never released.
		private static void ReleaseCreated(object objVal, IntPtr cfType)
		{
			if (cfType != IntPtr.Zero && !(objVal is bool))
			{
				CFRelease(cfType);
			}
		}

		public static IntPtr StringToCFString(string values)
		{
			if (values == null)
			{
				return IntPtr.Zero;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(values + "\0");
			return CFStringCreateWithCString(kCFAllocatorDefault, bytes, CFStringEncoding.kCFStringEncodingUTF8);
		}

		/// <summary>
		/// A zero-terminated C string, allocated with AllocHGlobal (the caller frees it with
		/// Marshal.FreeHGlobal); UTF-8 is the one encoding callers ask for.
		/// </summary>
		public static IntPtr Str(string values, CFStringEncoding encoding)
		{
			byte[] bytes = Encoding.UTF8.GetBytes((values ?? "") + "\0");
			IntPtr result = Marshal.AllocHGlobal(bytes.Length);
			Marshal.Copy(bytes, 0, result, bytes.Length);
			return result;
		}

		public static IntPtr StringToHeap(string src, Encoding encode)
		{
			// Null or empty text allocates nothing. With no encoding given, the text is converted
			// to ANSI.
			if (string.IsNullOrEmpty(src))
			{
				return IntPtr.Zero;
			}
			if (encode == null)
			{
				return Marshal.StringToCoTaskMemAnsi(src);
			}
			// One maximum-width character's worth of zero bytes after the text is the terminator.
			int terminalByteSize = encode.GetMaxByteCount(1);
			byte[] dest = new byte[encode.GetByteCount(src) + terminalByteSize];
			encode.GetBytes(src, 0, src.Length, dest, 0);
			IntPtr ret = Marshal.AllocCoTaskMem(dest.Length);
			Marshal.Copy(dest, 0, ret, dest.Length);
			return ret;
		}

		public static void FreeCoTaskMem(IntPtr ptrMem)
		{
			if (ptrMem != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem(ptrMem);
			}
		}

		/// <summary>
		/// Parses XML or binary property-list bytes. Null input or unreadable data returns null.
		/// </summary>
		public static object ManagedPropertyListFromXMLData(byte[] inBytes)
		{
			if (inBytes == null)
			{
				return null;
			}
			IntPtr data = CFDataCreate(kCFAllocatorDefault, inBytes, inBytes.Length);
			IntPtr errorString = IntPtr.Zero;
			IntPtr propertyList = CFPropertyListCreateFromXMLData(kCFAllocatorDefault, data, CFPropertyListMutabilityOptions.kCFPropertyListImmutable, ref errorString);
			CFRelease(data);
			if (propertyList == IntPtr.Zero)
			{
				return null;
			}
			object result = ManagedTypeFromCFType(ref propertyList);
			CFRelease(propertyList);
			return result;
		}

		public static object ManagedPropertyListFromXMLData(string fileOnPC)
		{
			return ManagedPropertyListFromXMLData(File.ReadAllBytes(fileOnPC));
		}

		/// <summary>
		/// The property-list file as a dictionary; a file that cannot be read or whose root is no
		/// dictionary gives null.
		/// </summary>
		public static object ReadPlist_managed(string fileOnPC)
		{
			try
			{
				return ManagedPropertyListFromXMLData(fileOnPC) as Dictionary<object, object>;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The property-list file (XML or binary) as XML text; an empty string when it cannot be
		/// read as a property list.
		/// </summary>
		public static string ReadPlist(string fileOnPC)
		{
			string result = string.Empty;
			try
			{
				byte[] bytes = File.ReadAllBytes(fileOnPC);
				IntPtr data = CFDataCreate(kCFAllocatorDefault, bytes, bytes.Length);
				IntPtr errorString = IntPtr.Zero;
				IntPtr propertyList = CFPropertyListCreateFromXMLData(kCFAllocatorDefault, data, CFPropertyListMutabilityOptions.kCFPropertyListImmutable, ref errorString);
				CFRelease(data);
				if (propertyList != IntPtr.Zero)
				{
					IntPtr xmlData = CFPropertyListCreateXMLData(kCFAllocatorDefault, propertyList);
					result = Encoding.UTF8.GetString(ReadCFDataFromIntPtr(xmlData) ?? new byte[0]);
					CFRelease(xmlData);
					CFRelease(propertyList);
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Writes the value as an XML property list to the file; false when it cannot.
		/// </summary>
		public static bool WritePlist(object value, string fileOnPC)
		{
			IntPtr propertyList = CFTypeFromManagedType(value);
			if (propertyList == IntPtr.Zero)
			{
				return false;
			}
			try
			{
				IntPtr xmlData = CFPropertyListCreateXMLData(kCFAllocatorDefault, propertyList);
				byte[] bytes = ReadCFDataFromIntPtr(xmlData);
				CFRelease(xmlData);
				if (bytes == null)
				{
					return false;
				}
				File.WriteAllBytes(fileOnPC, bytes);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				ReleaseCreated(value, propertyList);
			}
		}
	}

	public enum CFStringEncoding
	{
		kCFStringEncodingUTF8 = 0x08000100
	}
}
