/*
 * Declares P/Invoke bindings to the CoreFoundation framework and converts between CoreFoundation
 * objects and .NET values, including reading property lists from files or bytes.
 * ManagedTypeFromCFType is the central reader: it compares a handle's type ID against each
 * supported CF type and hands off to a Read helper, and the array and dictionary readers call it
 * again for every element, so nested plists become nested object[] and Dictionary<object, object>
 * values. CFTypeFromManagedType goes the other way, picking a CF constructor by the exact runtime
 * type of the value and recursing through arrays, lists and dictionaries. ReadPList_managed and
 * ManagedPropertyListFromXMLData both load raw bytes into CF, parse them with
 * CFPropertyListCreateFromXMLData and finish in ManagedTypeFromCFType. The only lazily filled
 * shared state is the cached kCFStreamPropertyDataWritten pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using MonoMac.ObjCRuntime;
using System.IO;
using Welmero.CoreFoundation;


namespace Welmero.Device
{
	/// <summary>
	/// Every member is static and the native entry points are internal, so callers outside the
	/// assembly reach CoreFoundation only through the public conversion helpers further down.
	/// </summary>
	public static class CoreFoundation
	{
		#region CF_TYPE_ID APIs
		/// <summary>
		/// Each GetTypeID binding returns the runtime ID of one CF class. ManagedTypeFromCFType
		/// compares a handle's ID against these values on every call to choose a reader.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDictionaryGetTypeID")]
		internal static extern uint CFDictionaryGetTypeID ();
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFArrayGetTypeID")]
		internal static extern uint CFArrayGetTypeID ();

		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFBooleanGetTypeID")]
		internal extern static uint CFBooleanGetTypeID ();

		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFStringGetTypeID")]
		internal static extern uint CFStringGetTypeID ();
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberGetTypeID")]
		internal static extern uint CFNumberGetTypeID ();
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDateGetTypeID")]
		internal static extern uint CFDateGetTypeID ();
		
		#endregion

		#region Array APIs
		/// <summary>
		/// The count comes back as int here. The array readers treat a count of zero or less as "no
		/// array" and return null.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFArrayGetCount")]
		internal static extern int CFArrayGetCount (IntPtr theArray);
		
		/// <summary>
		/// Copies the element pointers in the given range into the caller's buffer without
		/// retaining them. The buffer must hold range-length * IntPtr.Size bytes.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFArrayGetValues")]
		internal static extern void CFArrayGetValues(IntPtr theArray, CFRange range, IntPtr values);
		
		/// <summary>
		/// The capacity and callback pointer go straight to CF. Building arrays from managed
		/// collections is done elsewhere in the CFArray helpers.
		/// </summary>
		[DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFArrayCreateMutable")]
		internal static extern IntPtr CFArrayCreateMutable(IntPtr allocator, int capacity, IntPtr  callback);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFArrayAppendValue")]
		internal static extern IntPtr CFArrayAppendValue(IntPtr theArry, IntPtr values);
		#endregion

		#region Boolean APIs
		
		/// <summary>
		/// Reads a CFBoolean handle as a managed bool. The CharSet setting plays no part, because
		/// no strings are marshalled.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFBooleanGetValue", CharSet=CharSet.Unicode)]
		internal extern static bool CFBooleanGetValue (IntPtr boolean);
		
		#endregion

		#region Dictionary APIs
		/// <summary>
		/// Both callback arguments are raw pointers. Dictionary creation in this file goes through
		/// CFDictionary.CreateMutable instead of calling this directly.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDictionaryCreateMutable")]
		internal static extern IntPtr CFDictionaryCreateMutable (IntPtr allocator, int capacity, IntPtr CFDictionaryKeyCallBacks, IntPtr CFDictionaryValueCallBacks);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDictionaryAddValue")]
		internal static extern IntPtr CFDictionaryAddValue (IntPtr theDict, IntPtr key, IntPtr values);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDictionaryGetCount")]
		internal static extern int CFDictionaryGetCount(IntPtr theDictionary);
		
		/// <summary>
		/// Fills two caller-owned buffers, keys and values, in matching order. Each buffer must
		/// have room for CFDictionaryGetCount pointers.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDictionaryGetKeysAndValues")]
		internal static extern void CFDictionaryGetKeysAndValues(IntPtr theDictionary, IntPtr theKey, IntPtr theValues);
		#endregion

		#region String APIs
		/// <summary>
		/// Called only through CFSTR below. The managed string is marshalled as a C string, and the
		/// result is a CFString handle.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="__CFStringMakeConstantString")]
		internal static extern IntPtr __CFStringMakeConstantString(string cStr);
		#endregion

		#region Number APIs
		/// <summary>
		/// These four bindings share the CFNumberGetValue entry point and differ only in the ref
		/// type. The CFNumberType passed in must name a type of the same byte width as that ref
		/// argument. The bool result reports whether the stored value converted without loss.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberGetValue", SetLastError=true)]
		internal static extern bool CFNumberGetValue_Int(IntPtr  number, CoreFoundation.CFNumberType  theType, ref int valuePtr);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberGetValue", SetLastError=true)]
		internal static extern bool CFNumberGetValue_Long(IntPtr  number, CoreFoundation.CFNumberType  theType, ref long valuePtr);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberGetValue", SetLastError=true)]
		internal static extern bool CFNumberGetValue_Double(IntPtr  number, CoreFoundation.CFNumberType  theType, ref double valuePtr);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberGetValue", SetLastError=true)]
		internal static extern bool CFNumberGetValue_Float(IntPtr  number, CoreFoundation.CFNumberType  theType, ref float valuePtr);
		/// <summary>
		/// The CFNumberCreate overloads copy the referenced value into a new CFNumber. The first
		/// argument is the allocator, and the CFNumberType must match the width of the ref
		/// parameter.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberCreate", SetLastError=true)]
		internal static extern IntPtr CFNumberCreate_Int16(IntPtr number, CoreFoundation.CFNumberType theType, ref Int16 valuePtr);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberCreate", SetLastError=true)]
		internal static extern IntPtr CFNumberCreate_Int32(IntPtr number, CoreFoundation.CFNumberType theType, ref int valuePtr);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberCreate", SetLastError=true)]
		internal static extern IntPtr CFNumberCreate_Int64(IntPtr number, CoreFoundation.CFNumberType theType, ref  Int64 valuePtr);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberCreate", SetLastError=true)]
		internal static extern IntPtr CFNumberCreate_Float(IntPtr number, CoreFoundation.CFNumberType theType, ref float valuePtr);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberCreate", SetLastError=true)]
		internal static extern IntPtr CFNumberCreate_Double(IntPtr number, CoreFoundation.CFNumberType theType, ref Double valuePtr);
		
		/// <summary>
		/// Reports how a CFNumber stores its value. ReadCFNumberFromIntPtr switches on this result
		/// to pick the managed type it returns.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFNumberGetType")]
		internal static extern CoreFoundation.CFNumberType CFNumberGetType(IntPtr srcRef);
		#endregion

		#region Basic APIs
		/// <summary>
		/// CFRelease and CFRetain adjust a CF object's reference count. Nothing in this file calls
		/// them directly.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFRelease", CharSet=CharSet.Unicode)]
		internal static extern IntPtr CFRelease(IntPtr obj);
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFRetain", CharSet=CharSet.Unicode)]
		internal static extern IntPtr CFRetain(IntPtr obj);
		#endregion

		#region Data APIs
		/// <summary>
		/// Used both by ReadCFDataFromIntPtr and by the public DataLength wrapper.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDataGetLength")]
		internal static extern int CFDataGetLength(IntPtr srcRef);
		
		/// <summary>
		/// The returned pointer points into the CFData's own storage, so it stays usable only while
		/// that data object is alive.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDataGetBytePtr")]
		internal static extern IntPtr CFDataGetBytePtr(IntPtr srcRef);
		
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDataGetTypeID")]
		internal static extern uint CFDataGetTypeID();
		#endregion
		
		#region String related APIs
		/// <summary>
		/// The length is counted in UTF-16 code units. The character bindings below take a CFRange
		/// measured in the same units.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFStringGetLength", CharSet=CharSet.Unicode)]
		internal static extern int CFStringGetLength(IntPtr handle);
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFStringGetCharactersPtr", CharSet=CharSet.Unicode)]
		internal static extern IntPtr CFStringGetCharactersPtr(IntPtr handle);
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFStringGetCharacters", CharSet=CharSet.Unicode)]
		internal static extern IntPtr CFStringGetCharacters(IntPtr handle, CFRange range, IntPtr buffer);
		#endregion

		
		/// <summary>
		/// Values are passed unchanged to native calls such as
		/// CFStringCreateFromExternalRepresentation, so they must keep CoreFoundation's numbering.
		/// This file uses only the UTF-8 member.
		/// </summary>
		internal enum CFStringEncoding
		{
		    kCFStringEncodingMacRoman = 0,
		    kCFStringEncodingMacJapanese = 1,
		    kCFStringEncodingMacChineseTrad = 2,
		    kCFStringEncodingMacKorean = 3,
		    kCFStringEncodingMacArabic = 4,
		    kCFStringEncodingMacHebrew = 5,
		    kCFStringEncodingMacGreek = 6,
		    kCFStringEncodingMacCyrillic = 7,
		    kCFStringEncodingMacDevanagari = 9,
		    kCFStringEncodingMacGurmukhi = 10,
		    kCFStringEncodingMacGujarati = 11,
		    kCFStringEncodingMacOriya = 12,
		    kCFStringEncodingMacBengali = 13,
		    kCFStringEncodingMacTamil = 14,
		    kCFStringEncodingMacTelugu = 15,
		    kCFStringEncodingMacKannada = 16,
		    kCFStringEncodingMacMalayalam = 17,
		    kCFStringEncodingMacSinhalese = 18,
		    kCFStringEncodingMacBurmese = 19,
		    kCFStringEncodingMacKhmer = 20,
		    kCFStringEncodingMacThai = 21,
		    kCFStringEncodingMacLaotian = 22,
		    kCFStringEncodingMacGeorgian = 23,
		    kCFStringEncodingMacArmenian = 24,
		    kCFStringEncodingMacChineseSimp = 25,
		    kCFStringEncodingMacTibetan = 26,
		    kCFStringEncodingMacMongolian = 27,
		    kCFStringEncodingMacEthiopic = 28,
		    kCFStringEncodingMacCentralEurRoman = 29,
		    kCFStringEncodingMacVietnamese = 30,
		    kCFStringEncodingMacExtArabic = 31, /* The following use script code 0, smRoman */
		    kCFStringEncodingMacSymbol = 33,
		    kCFStringEncodingMacDingbats = 34,
		    kCFStringEncodingMacTurkish = 35,
		    kCFStringEncodingMacCroatian = 36,
		    kCFStringEncodingMacIcelandic = 37,
		    kCFStringEncodingMacRomanian = 38,
		    kCFStringEncodingMacCeltic = 39,
		    kCFStringEncodingMacGaelic = 40,	/* Aliases */
		    kCFStringEncodingMacFarsi = 0x8C,
		    kCFStringEncodingMacUkrainian = 0x98,	/* The following use script code 0, smRoman */
		    kCFStringEncodingMacInuit = 0xEC,
		    kCFStringEncodingMacVT100 = 0xFC,	/* 0xFD is reserved */
		    kCFStringEncodingMacHFS = 0xFF,
		    kCFStringEncodingISOLatin1 = 0x0201,
		    kCFStringEncodingISOLatin2 = 0x0202,
		    kCFStringEncodingISOLatin3 = 0x0203,
		    kCFStringEncodingISOLatin4 = 0x0204,
		    kCFStringEncodingISOLatinCyrillic = 0x0205,
		    kCFStringEncodingISOLatinArabic = 0x0206,
		    kCFStringEncodingISOLatinGreek = 0x0207,
		    kCFStringEncodingISOLatinHebrew = 0x0208,
		    kCFStringEncodingISOLatin5 = 0x0209,
		    kCFStringEncodingISOLatin6 = 0x020A,
		    kCFStringEncodingISOLatinThai = 0x020B,
		    kCFStringEncodingISOLatin7 = 0x020D,
		    kCFStringEncodingISOLatin8 = 0x020E,
		    kCFStringEncodingISOLatin9 = 0x020F,
		    kCFStringEncodingISOLatin10 = 0x0210,
		    kCFStringEncodingDOSLatinUS = 0x0400, /* code page 437 */
		    kCFStringEncodingDOSGreek = 0x0405, /* code page 737 (formerly code page 437G) */
		    kCFStringEncodingDOSBalticRim = 0x0406, /* code page 775 */
		    kCFStringEncodingDOSLatin1 = 0x0410, /* code page 850, "Multilingual" */
		    kCFStringEncodingDOSGreek1 = 0x0411, /* code page 851 */
		    kCFStringEncodingDOSLatin2 = 0x0412, /* code page 852, Slavic */
		    kCFStringEncodingDOSCyrillic = 0x0413, /* code page 855, IBM Cyrillic */
		    kCFStringEncodingDOSTurkish = 0x0414, /* code page 857, IBM Turkish */
		    kCFStringEncodingDOSPortuguese = 0x0415, /* code page 860 */
		    kCFStringEncodingDOSIcelandic = 0x0416, /* code page 861 */
		    kCFStringEncodingDOSHebrew = 0x0417, /* code page 862 */
		    kCFStringEncodingDOSCanadianFrench = 0x0418, /* code page 863 */
		    kCFStringEncodingDOSArabic = 0x0419, /* code page 864 */
		    kCFStringEncodingDOSNordic = 0x041A, /* code page 865 */
		    kCFStringEncodingDOSRussian = 0x041B, /* code page 866 */
		    kCFStringEncodingDOSGreek2 = 0x041C, /* code page 869, IBM Modern Greek */
		    kCFStringEncodingDOSThai = 0x041D, /* code page 874, also for Windows */
		    kCFStringEncodingDOSJapanese = 0x0420, /* code page 932, also for Windows */
		    kCFStringEncodingDOSChineseSimplif = 0x0421, /* code page 936, also for Windows */
		    kCFStringEncodingDOSKorean = 0x0422, /* code page 949, also for Windows; Unified Hangul Code */
		    kCFStringEncodingDOSChineseTrad = 0x0423, /* code page 950, also for Windows */
		    kCFStringEncodingWindowsLatin1 = 0x0500, /* code page 1252 */
		    kCFStringEncodingWindowsLatin2 = 0x0501, /* code page 1250, Central Europe */
		    kCFStringEncodingWindowsCyrillic = 0x0502, /* code page 1251, Slavic Cyrillic */
		    kCFStringEncodingWindowsGreek = 0x0503, /* code page 1253 */
		    kCFStringEncodingWindowsLatin5 = 0x0504, /* code page 1254, Turkish */
		    kCFStringEncodingWindowsHebrew = 0x0505, /* code page 1255 */
		    kCFStringEncodingWindowsArabic = 0x0506, /* code page 1256 */
		    kCFStringEncodingWindowsBalticRim = 0x0507, /* code page 1257 */
		    kCFStringEncodingWindowsVietnamese = 0x0508, /* code page 1258 */
		    kCFStringEncodingWindowsKoreanJohab = 0x0510, /* code page 1361, for Windows NT */
		    kCFStringEncodingASCII = 0x0600, /* 0..0x7F only */ 
		    kCFStringEncodingANSEL = 0x0601, /* ANSEL (ANSI Z39.47) (Library of Congress MARC/UNICODE) */ 
		    kCFStringEncodingJIS_X0201_76 = 0x0620,
		    kCFStringEncodingJIS_X0208_83 = 0x0621,
		    kCFStringEncodingJIS_X0208_90 = 0x0622,
		    kCFStringEncodingJIS_X0212_90 = 0x0623,
		    kCFStringEncodingJIS_C6226_78 = 0x0624,
		    kCFStringEncodingShiftJIS_X0213 = 0x0628, /* plane 1 only */
		    kCFStringEncodingShiftJIS_X0213_MenKuTen = 0x0629, /* plane 1 & 2 as in MenKuTen notation */
		    kCFStringEncodingGB_2312_80 = 0x0630,
		    kCFStringEncodingGBK_95 = 0x0631, /* annex to GBK */
		    kCFStringEncodingGB_18030_2000 = 0x0632,
		    kCFStringEncodingKSC_5601_87 = 0x0640, /* same as KSC 5601-92 without Johab annex */
		    kCFStringEncodingKSC_5601_92_Johab = 0x0641,
		    kCFStringEncodingCNS_11643_92_P1 = 0x0651, /* CNS 11643-1992 plane 1 */
		    kCFStringEncodingCNS_11643_92_P2 = 0x0652, /* CNS 11643-1992 plane 2 */
		    kCFStringEncodingCNS_11643_92_P3 = 0x0653, /* CNS 11643-1992 plane 3 (was plane 14 in 1986 version) */
		    kCFStringEncodingISO_2022_JP = 0x0820,
		    kCFStringEncodingISO_2022_JP_2 = 0x0821,
		    kCFStringEncodingISO_2022_JP_1 = 0x0822, /* RFC 2237 */
		    kCFStringEncodingISO_2022_JP_3 = 0x0823, /* JIS X0213 encoding in ISO 2022 form */
		    kCFStringEncodingISO_2022_CN = 0x0830,
		    kCFStringEncodingISO_2022_CN_EXT = 0x0831,
		    kCFStringEncodingISO_2022_KR = 0x0840,
		    kCFStringEncodingEUC_JP = 0x0920, /* ISO 646 based */
		    kCFStringEncodingEUC_CN = 0x0930,
		    kCFStringEncodingEUC_TW = 0x0931, /* CNS 11643 plane 1 & 2 in GR */
		    kCFStringEncodingEUC_KR = 0x0940,
		    kCFStringEncodingShiftJIS = 0x0A01, /* plane 1 only; this is really Microsoft code page 932 */
		    kCFStringEncodingKOI8_R = 0x0A02,
		    kCFStringEncodingBig5 = 0x0A03, /* plane 1 only; this is really Microsoft code page 950 */
		    kCFStringEncodingMacRomanLatin1 = 0x0A04, /* Mac OS Roman permuted to align with ISO Latin-1 */
		    kCFStringEncodingHZ_GB_2312 = 0x0A05, /* HZ (RFC 1842, for Chinese mail & news) */
		    kCFStringEncodingBig5_HKSCS_1999 = 0x0A06, /* traditional Chinese with Hong Kong extensions; plane 1 and some plane 2 */
		    kCFStringEncodingVISCII = 0x0A07, /* lacks low-case Latin DOT BELOW letters */
		    kCFStringEncodingKOI8_U = 0x0A08,
		    kCFStringEncodingBig5_E = 0x0A09, /* CNS 11643 plane 1 & 2; for Emacs and Gnus */
		    kCFStringEncodingNextStepLatin = 0x0B01, /* NextStep encoding with Latin (US) as default */
		    kCFStringEncodingNextStepJapanese = 0x0B02, /* NextStep encoding with Japanese as default */
		    kCFStringEncodingEBCDIC_US = 0x0C01, /* plain EBCDIC, using full CP 037 character set */
		    kCFStringEncodingEBCDIC_CP037 = 0x0C02, /* EBCDIC with CR and LF control codes swapped; Character set from CP 037; newline compatible encoding (CP 037 with newline/linefeed swapped) */
		    kCFStringEncodingUTF7 = 0x04000100,
		    kCFStringEncodingUTF7_IMAP = 0x0A10, /* deprecated in favor of kTextEncodingUTF8 */
		    kCFStringEncodingShiftJIS_X0213_00 = 0x0628, /* Deprecated */
		    kCFStringEncodingUTF8 = 0x08000100
		};

		/// <summary>
		/// Selects the output format for CFPropertyListWriteToStream.
		/// </summary>
		internal enum CFPropertyListFormat
		{
			kCFPropertyListOpenStepFormat = 1,
			kCFPropertyListXMLFormat_v1_0 = 100,
			kCFPropertyListBinaryFormat_v1_0 = 200
		}
		/// <summary>
		/// Mirrors CoreFoundation's number type codes. kCFNumberMaxType shares the value 16 with
		/// kCFNumberCGFloatType, so a switch can list only one of the two.
		/// </summary>
		internal enum CFNumberType
		{
			kCFNumberSInt8Type = 1,
			kCFNumberSInt16Type = 2,
			kCFNumberSInt32Type = 3,
			kCFNumberSInt64Type = 4,
			kCFNumberFloat32Type = 5,
			kCFNumberFloat64Type = 6,/* 64-bit IEEE 754 */
			kCFNumberCharType = 7,
			kCFNumberShortType = 8,
			kCFNumberIntType = 9,
			kCFNumberLongType =10,
			kCFNumberLongLongType = 11,
			kCFNumberFloatType = 12,
			kCFNumberDoubleType = 13,
			kCFNumberCFIndexType = 14,
			kCFNumberNSIntegerType = 15,
			kCFNumberCGFloatType = 16,
			kCFNumberMaxType = 16
		}
		/// <summary>
		/// Parsing in this file always passes kCFPropertyListImmutable.
		/// </summary>
		internal enum CFPropertyListMutabilityOptions
		{
			kCFPropertyListImmutable = 0,
			kCFPropertyListMutableContainers = 1,
			kCFPropertyListMutableContainersAndLeaves = 2
		}
		
		/// <summary>
		/// A zero allocator tells CoreFoundation to use its default allocator. That is why the
		/// literal IntPtr.Zero and this field are used interchangeably in the calls below.
		/// </summary>
		public static readonly IntPtr kCFAllocatorDefault = IntPtr.Zero; //IntPtr.Zero
		/// <summary>
		/// Only the POSIX style is used, in ReadPList_managed.
		/// </summary>
		internal enum CFURLPathStyle
		{
			kCFURLPOSIXPathStyle = 0,
			kCFURLHFSPathStyle = 1,
			kCFURLWindowsPathStyle = 2
		}
		[DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFURLCreateWithFileSystemPath", CharSet=CharSet.Unicode)]
		internal static extern IntPtr CFURLCreateWithFileSystemPath (
		    IntPtr allocator,  // allocator to be used in creating URL
		    IntPtr cfstringref,		// POSIX path as a CFString
		    CFURLPathStyle pathstyle, // Using POSIX style path
		    bool isdir);         // Input path is directory

		/// <summary>
		/// On success the function fills resourceData with the file's bytes as a CFData. Passing
		/// zero for desiredProperties asks for no extra properties, and errorCode receives the
		/// failure code.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFURLCreateDataAndPropertiesFromResource")]
		internal static extern bool CFURLCreateDataAndPropertiesFromResource(IntPtr allocator, // CFAllocatorRef
		    IntPtr urlRef, // CFURLRef url
		    ref IntPtr resourceData, ///CFDataRef*
		    ref IntPtr properties, /// CFDictionaryRef*
		    IntPtr desiredProperties, // CFArrayRef
		    ref int errorCode);

		/// <summary>
		/// For a mutable CFData a nonzero capacity is the most bytes it may hold. Callers here pass
		/// exactly the number of bytes they are about to append.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDataCreateMutable")]
		internal static extern  IntPtr CFDataCreateMutable (IntPtr allocator, uint capacity);

		/// <summary>
		/// Every caller in this file passes the mutable CFData as the first argument and a source
		/// byte pointer as the second. The bytes are appended into the data's own storage.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDataAppendBytes")]
		internal static extern void CFDataAppendBytes (IntPtr allocator, IntPtr ptrDest, uint length);

		/// <summary>
		/// Decodes the bytes held in a CFData using the given encoding and returns a new CFString.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFStringCreateFromExternalRepresentation")]
		internal static extern IntPtr CFStringCreateFromExternalRepresentation (IntPtr allocator, IntPtr data, CFStringEncoding encoding);

		/// <summary>
		/// Bound under a different managed name from the native symbol. It parses a CFData holding
		/// a property list and returns the root object, or zero with an error string on failure.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFPropertyListCreateFromXMLData", SetLastError = true)]
		internal static extern IntPtr CFPropertyListCreatePtrFromXMLData (IntPtr allocator, IntPtr datas, CFPropertyListMutabilityOptions option, ref IntPtr errorString);

		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDataCreate")]
		internal static extern IntPtr CFDataCreate (IntPtr allocator, IntPtr buff, int length);

		/// <summary>
		/// Returns seconds relative to CoreFoundation's reference instant. ReadCFDateFromIntPtr
		/// adds them to the same base date it constructs.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDateGetAbsoluteTime")]
		internal static extern double CFDateGetAbsoluteTime (IntPtr srcRef);

		/// <summary>
		/// The diff argument is in seconds from that same reference instant. CFTypeFromManagedType
		/// computes it with DateAndTime.DateDiff.
		/// </summary>
		[DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFDateCreate")]
		internal static extern IntPtr CFDateCreate (IntPtr alloc, double diff);

		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFWriteStreamCreateWithAllocatedBuffers")]
		internal static extern IntPtr CFWriteStreamCreateWithAllocatedBuffers (IntPtr alloc, IntPtr bufferAllocator);

		/// <summary>
		/// Serialises a property list into an open write stream. The int result is the number of
		/// bytes written, and errorString receives any message.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFPropertyListWriteToStream")]
		internal static extern int CFPropertyListWriteToStream (IntPtr propertyList, IntPtr stream, CFPropertyListFormat format, ref IntPtr errorString);

		//Boolean CFWriteStreamOpen (CFWriteStreamRef stream) CF_AVAILABLE(10_2, 2_0);
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFWriteStreamOpen")]
		internal static extern bool CFWriteStreamOpen (IntPtr stream);

		/// <summary>
		/// Closes a stream opened with CFWriteStreamOpen.
		/// </summary>
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFWriteStreamClose")]
		internal static extern bool CFWriteStreamClose (IntPtr stream);

		//CFTypeRef CFWriteStreamCopyProperty (CFWriteStreamRef stream, CFStreamPropertyKey propertyName) CF_AVAILABLE(10_2, 2_0);
		[DllImport ("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation", EntryPoint="CFWriteStreamCopyProperty")]
		internal static extern IntPtr CFWriteStreamCopyProperty(IntPtr stream, IntPtr propertyName);
		/// <summary>
		/// Built once when the class is initialised, through CFSTR.
		/// </summary>
		internal static readonly IntPtr RunLoopModeDefault = CFSTR ("kCFRunLoopDefaultMode");
		//kCFStreamPropertyDataWritten
		private static IntPtr kCFStreamPropertyDataWritten = kCFAllocatorDefault;
		/// <summary>
		/// Wraps the constant-string maker so the rest of the code can create a CFString key from a
		/// managed literal.
		/// </summary>
		internal static IntPtr CFSTR (string cStr)
		{
		    return (CoreFoundation.__CFStringMakeConstantString (cStr));
		}

		/// <summary>
		/// Returns the address stored in the kCFStreamPropertyDataWritten field. On the first call
		/// it resolves that field from the framework's exported symbol of the same name.
		/// </summary>
		internal static IntPtr EnumToCFStreamPropertyDataWritten()
		{
			// A zero field means the symbol has not been looked up yet. Once it holds a nonzero
			// value, later calls skip the lookup and return the cached value.
			if (kCFStreamPropertyDataWritten == IntPtr.Zero) {
				
				const string MacDyLib = "/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation";
				IntPtr libraryHandle = Dlfcn.dlopen (MacDyLib, 0x0);
				if (libraryHandle == IntPtr.Zero) 
					kCFStreamPropertyDataWritten = Marshal.ReadIntPtr (kCFStreamPropertyDataWritten);
				else {
					// Dlfcn.GetIntPtr looks up the named symbol in the opened library and reads
					// the pointer stored there.
					kCFStreamPropertyDataWritten = Dlfcn.GetIntPtr (libraryHandle, "kCFStreamPropertyDataWritten");
					// The library handle is closed once the pointer has been stored in the static
					// field.
					Dlfcn.dlclose (libraryHandle);
				}
			}
			return kCFStreamPropertyDataWritten;
		}
		
		
		/// <summary>
		/// Returns the array's elements as an object[], each converted through
		/// ManagedTypeFromCFType, so nested containers become nested managed objects. A zero handle
		/// or an empty array yields null, which ManagedTypeFromCFType then turns into string.Empty.
		/// So an empty array inside a plist comes back as "".
		/// </summary>
		internal static object ReadCFArrayFromIntPtr (IntPtr srcRef)
		{
		    if (srcRef == IntPtr.Zero) {
		        return (null);
		    }
		
		    object[] tValues = null;
		    int iArryCount = CFArray.GetCount (srcRef);
			if (iArryCount <= 0) {
				return (null);
			}
			tValues = new object[iArryCount];
			
		    // Space for the element pointers is sized at IntPtr.Size bytes each, and each one is read
		    // back at offset i * IntPtr.Size. Both sizes must change together. For example, with
		    // 8-byte pointers 3 elements take 24 bytes and are read at 0, 8 and 16.
		    IntPtr values = Marshal.AllocCoTaskMem (iArryCount * IntPtr.Size);
		    // The range starts at 0 and covers every element, so the buffer receives all
		    // iArryCount pointers in array order.
		    CFArray.GetArrayValues (srcRef, 
		        new CFRange (0, iArryCount), 
		        ref values);
		
		    for (int i = 0; i < iArryCount; i++) {
		        IntPtr refPtr = Marshal.ReadIntPtr (values, i * IntPtr.Size);
		        // Elements are converted in place, and the order of tValues matches the order of
		        // the CF array.
		        tValues[i] = ManagedTypeFromCFType (ref refPtr);
			}
		    return (tValues);
		}

		/// <summary>
		/// Maps a CFNumber to a boxed Single, Double, Int32 or Int64, grouped by storage type.
		/// Every case asks CFNumberGetValue for a fixed target type. When that call reports
		/// failure, tValues stays null. A type code outside the enum's values also leaves null.
		/// </summary>
		internal static object ReadCFNumberFromIntPtr (IntPtr srcRef) {
			if (srcRef == IntPtr.Zero) {
				return null;
			}
			Object tValues = null;
			CoreFoundation.CFNumberType tType = CoreFoundation.CFNumberGetType(srcRef);
			switch (tType) {
			// All three float codes are read as a 32-bit float. For example, a CGFloat holding 1.5
			// returns (Single)1.5.
			case CoreFoundation.CFNumberType.kCFNumberFloat32Type:
			case CoreFoundation.CFNumberType.kCFNumberFloatType:
			case CoreFoundation.CFNumberType.kCFNumberCGFloatType:
			{
				float tRealVal  = 0.0f;
				if (CFNumberGetValue_Float(srcRef,
				                           CoreFoundation.CFNumberType.kCFNumberFloatType,
				                           ref tRealVal))
				{
					tValues = (Single)tRealVal;
				}
				break;
			}
			case CoreFoundation.CFNumberType.kCFNumberFloat64Type:
			case CoreFoundation.CFNumberType.kCFNumberDoubleType:
			{
				double tRealVal  = 0.0d;
				if (CFNumberGetValue_Double(srcRef,
				                            CoreFoundation.CFNumberType.kCFNumberDoubleType,
				                            ref tRealVal)) 
				{
					tValues = (Double)tRealVal;
				}
				break;
			}
			// The 8-, 16- and 32-bit codes, plus char, short, int, long, CFIndex and NSInteger,
			// are all read as a 32-bit int. For example, an SInt16 holding 300 comes back as a
			// boxed Int32 300.
			case CoreFoundation.CFNumberType.kCFNumberSInt8Type:
			case CoreFoundation.CFNumberType.kCFNumberSInt16Type:
			case CoreFoundation.CFNumberType.kCFNumberSInt32Type:
			case CoreFoundation.CFNumberType.kCFNumberCharType:
			case CoreFoundation.CFNumberType.kCFNumberShortType:
			case CoreFoundation.CFNumberType.kCFNumberIntType:
			case CoreFoundation.CFNumberType.kCFNumberLongType:
			case CoreFoundation.CFNumberType.kCFNumberCFIndexType:
			case CoreFoundation.CFNumberType.kCFNumberNSIntegerType:
			{
			    Int32 tIntVal = 0;
			    if (CFNumberGetValue_Int(srcRef, 
			                             CoreFoundation.CFNumberType.kCFNumberIntType, 
			                             ref tIntVal)) {
			        tValues = (Int32)tIntVal;
			    }
			    break;
			}
			// Only the explicit 64-bit codes reach this branch and return Int64.
			case CoreFoundation.CFNumberType.kCFNumberSInt64Type:
			case CoreFoundation.CFNumberType.kCFNumberLongLongType:
			{
			    Int64 tLongVal  = 0;
			    if (CFNumberGetValue_Long(srcRef, 
			                              CoreFoundation.CFNumberType.kCFNumberSInt64Type, 
			                              ref tLongVal)) {
			        tValues = (Int64)tLongVal;
			    }
			    break;
			}
			}
			return tValues;
		}
		
		/// <summary>
		/// A zero handle gives null. Otherwise the text comes from CFString.FetchString.
		/// </summary>
		internal static string ReadCFStringFromIntPtr (IntPtr srcRef)
		{
		    if (srcRef == IntPtr.Zero) {
		        return (null);
		    }
			string tstring = CFString.FetchString(srcRef);
		    return (tstring);
		}
		
		/// <summary>
		/// A zero handle returns new DateTime(), the zero-tick value, rather than null. Otherwise
		/// the absolute time is added as seconds to the base date. For example, timeVal 3600 gives
		/// the base plus one hour, and a negative value gives an earlier time. The result's Kind is
		/// Unspecified.
		/// </summary>
		internal static DateTime ReadCFDateFromIntPtr (IntPtr srcRef)
		{
			DateTime mTime = new DateTime();
			if (srcRef != IntPtr.Zero) {
		    	double timeVal = CoreFoundation.CFDateGetAbsoluteTime (srcRef);
				DateTime tBaseTime = new DateTime (2001, 1, 1, 0, 0, 0);
				mTime = tBaseTime.AddSeconds(timeVal);
			}

		    return (mTime);
		}
		/// <summary>
		/// Converts each key and value through ManagedTypeFromCFType into a Dictionary&lt;object,
		/// object&gt;. A zero handle or an empty dictionary gives null. Keys are never null,
		/// because the converter returns string.Empty rather than null. If two keys convert to
		/// equal values, Add throws. The caller ManagedTypeFromCFType catches and logs that, and
		/// the whole dictionary becomes string.Empty.
		/// </summary>
		internal static object ReadCFDictionaryFromIntPtr (IntPtr srcRef)
		{
		    if (srcRef == IntPtr.Zero) {
		        return (null);
		    }
		    int iArryCount = CFDictionaryGetCount (srcRef);
			if (iArryCount <= 0) {
				return (null);
			}
			
		    // Keys and values each get their own buffer of iArryCount * IntPtr.Size bytes. Entry i of one
		    // buffer pairs with entry i of the other, so both are read at the same offset i * IntPtr.Size.
		    IntPtr keys = Marshal.AllocCoTaskMem (iArryCount * IntPtr.Size);
		    IntPtr values = Marshal.AllocCoTaskMem (iArryCount * IntPtr.Size);
		    // Both buffers are filled in one call, so keys[i] and values[i] belong to the same
		    // entry.
		    CFDictionary.GetKeysAndValues (srcRef, keys, ref values);
		    Dictionary<Object, Object> tValues = new Dictionary<Object, Object>();
		    for (int i = 0; i < iArryCount; i++) {
		        IntPtr keysAtIndxPtr = Marshal.ReadIntPtr (keys, (i * IntPtr.Size));
		        IntPtr valsAtIndxPtr = Marshal.ReadIntPtr (values, (i * IntPtr.Size));
		        Object keyObj = ManagedTypeFromCFType (ref keysAtIndxPtr);
		        Object valueObj = ManagedTypeFromCFType (ref valsAtIndxPtr);
		        tValues.Add (keyObj, valueObj);
		    }
		    return (tValues);
		}
		/// <summary>
		/// Copies a CFData's contents into a new managed array one byte at a time. A zero handle or
		/// zero length gives null, not an empty array.
		/// </summary>
		internal static byte[] ReadCFDataFromIntPtr (IntPtr srcRef)
		{
		    if (srcRef == IntPtr.Zero) {
		        return (null);
		    }
		    int iDataCount = CFDataGetLength (srcRef);
			if (iDataCount <= 0) {
				return (null);
			}

		    // The byte pointer is read while srcRef is still alive, so the copy finishes before
		    // the data can go away.
		    IntPtr refBytePtr = CFDataGetBytePtr (srcRef);
		    byte[] valueBytes = new byte[iDataCount];
			for (int i = 0; i < iDataCount; i++) {
		        valueBytes[i] = Marshal.ReadByte (refBytePtr, i);
		    }
		    return (valueBytes);
		}
		/// <summary>
		/// Encodes the string as UTF-8 into a mutable CFData sized exactly to the byte count, then
		/// decodes that data as a UTF-8 CFString. For example, "é" becomes 2 bytes, so the capacity
		/// is 2. A null or empty string returns IntPtr.Zero, never an empty CFString.
		/// </summary>
		public static IntPtr StringToCFString (string values)
		{
		    IntPtr returnValue = IntPtr.Zero;
		    if (!String.IsNullOrEmpty(values)) {
				byte[] tempValues = Encoding.UTF8.GetBytes(values);
		        int length = tempValues.Length;
				IntPtr data = CFDataCreateMutable (IntPtr.Zero, ((uint)length));
				// The managed array is pinned so its address stays fixed while CF copies the bytes
				// in.
				GCHandle pinned = GCHandle.Alloc(tempValues, GCHandleType.Pinned);
				IntPtr ptrDest = Marshal.UnsafeAddrOfPinnedArrayElement(tempValues,0);;
				CFDataAppendBytes(data, ptrDest, (uint)length);
				// The pin is released right after the append, once the bytes are in the CFData and
				// the array's address is no longer used.
				pinned.Free();
				returnValue = CFStringCreateFromExternalRepresentation (IntPtr.Zero, 
		                                                                   data, 
		                                                                   CFStringEncoding.kCFStringEncodingUTF8);
		    }
		    return (returnValue);
		}

		/// <summary>
		/// Copies a string into CoTaskMem memory and returns the pointer. The caller frees it with
		/// FreeCoTaskMem. A null or empty string gives zero, and a null encoding falls back to
		/// StringToCoTaskMemAnsi.
		/// </summary>
		public static IntPtr StringToHeap (string src, Encoding encode)
		{
			if (string.IsNullOrEmpty (src) == true) {
				return IntPtr.Zero;
			}
			if (encode == null) {
				return Marshal.StringToCoTaskMemAnsi (src);
			}
			// One character's maximum byte count is reserved after the text as a zeroed
			// terminator. For UTF-8 that is 6 bytes, so "abc" needs a 9-byte buffer whose last 6
			// bytes stay zero.
			int TerminalByteSize = encode.GetMaxByteCount (1);
			char[] ch = src.ToCharArray ();
			int reservedWidthSize = encode.GetByteCount (ch) + TerminalByteSize;
			
			byte[] dest = new byte[0];
			dest = new byte[reservedWidthSize];
			int invokedWidthSize = encode.GetBytes (ch, 0, ch.Length, dest, 0);
			// Checks that GetBytes wrote exactly the counted size, so the reserved tail is still
			// all zero.
			if (invokedWidthSize != dest.Length - TerminalByteSize) {
				throw new NotSupportedException ("encoding.GetBytes() doesn't equal encoding.GetByteCount()!");
			}
			IntPtr ret = Marshal.AllocCoTaskMem (dest.Length);
			if (ret == IntPtr.Zero) {
				throw new OutOfMemoryException ();
			}
			Marshal.Copy (dest, 0, ret, dest.Length);
			return ret;
		}
		/// <summary>
		/// Passes straight to CFDataGetLength. The handle must refer to a CFData.
		/// </summary>
		public static int DataLength (IntPtr srcRef)
		{
			return CFDataGetLength (srcRef);
		}

		/// <summary>
		/// Delegates to CFObject.Realease.
		/// </summary>
		public static void Realease (IntPtr obj)
		{
			CFObject.Realease (obj);
		}

		/// <summary>
		/// Ignores zero, so it is safe to call on the zero that StringToHeap returns for null or
		/// empty input.
		/// </summary>
		public static void FreeCoTaskMem (IntPtr ptrMem)
		{
			if (ptrMem != IntPtr.Zero) {
				Marshal.FreeCoTaskMem (ptrMem);
			}
		}
		
		/// <summary>
		/// Builds a mutable CF dictionary with capacity equal to the managed count. Each key and
		/// value is converted through CFTypeFromManagedType, so nested collections become nested CF
		/// containers. A null dictionary gives IntPtr.Zero.
		/// </summary>
		internal static IntPtr CFDictionaryFromManagedDictionary (Dictionary<object, object> srcDicts)
		{
		    if (srcDicts == null) {
		        return (IntPtr.Zero);
		    }
		    IntPtr Dictionary = CFDictionary.CreateMutable (srcDicts.Count);
		    foreach (var kvp in srcDicts) {
		        // AddValues takes the dictionary by ref, and the same handle variable is reused
		        // for every pair.
		        CFDictionary.AddValues (ref Dictionary, CFTypeFromManagedType (kvp.Key), 
										CFTypeFromManagedType (kvp.Value));
		    }
		    return (Dictionary);
		}
		/// <summary>
		/// Converts any supported CF handle to a managed value and never returns null. A zero
		/// handle, an unrecognised type ID, a reader that returns null, or an exception all give
		/// string.Empty. Strings, arrays, numbers, dates, booleans, dictionaries and data are
		/// checked in that order, each against a fresh GetTypeID call.
		/// </summary>
		internal static object ManagedTypeFromCFType (ref IntPtr srcRef)
		{
		    if (srcRef == IntPtr.Zero) {
		        return (string.Empty);
		    }
		    uint typeId = (uint)CFType.GetTypeID (srcRef);
			
		    Object ret = null;
			try {
			    if (typeId == CoreFoundation.CFStringGetTypeID ()) {
			        ret = ReadCFStringFromIntPtr (srcRef);
			    } else if (typeId == CoreFoundation.CFArrayGetTypeID ()) {
			        ret = ReadCFArrayFromIntPtr (srcRef);
			    } else if (typeId == CoreFoundation.CFNumberGetTypeID ()) {
			        ret = ReadCFNumberFromIntPtr (srcRef);
			    } else if (typeId == CoreFoundation.CFDateGetTypeID ()) {
			        ret = ReadCFDateFromIntPtr (srcRef);
			    } else if (typeId == CoreFoundation.CFBooleanGetTypeID ()) {
			        ret = (CFBoolean.GetValue (srcRef));
			    } else if (typeId == CoreFoundation.CFDictionaryGetTypeID ()) {
			        ret = (ReadCFDictionaryFromIntPtr (srcRef));
			    } else if (typeId == CoreFoundation.CFDataGetTypeID ()) {
			        ret = (ReadCFDataFromIntPtr (srcRef));
			    }
			}
			catch (Exception e) {
				// Exceptions from the readers, including duplicate-key failures in nested
				// dictionaries, are logged and end up as string.Empty instead of propagating.
				Welmero.CoreFoundation.Common.Log("", e.Message, e.Source, e.StackTrace);
			}
		    if (ret == null) {
				return string.Empty;
			}

		    return (ret);
		}
		
		/// <summary>
		/// Picks a CF constructor by comparing the exact runtime type, so derived or unlisted types
		/// return IntPtr.Zero. For example, a List&lt;string&gt; returns zero, because only
		/// List&lt;object&gt; matches, and so do an Int16 and a Hashtable. A null value also
		/// returns zero.
		/// </summary>
		public static IntPtr CFTypeFromManagedType (Object objVal)
		{
			if (objVal == null) {
				return (IntPtr.Zero);
			}
		    IntPtr cfType = IntPtr.Zero;
		    Type oType = objVal.GetType ();
		
		    if (oType == typeof(string)) {
		        cfType = (StringToCFString (objVal.ToString ()));
		    } else if (oType == typeof(Int32) ||
				   		oType == typeof(Int64) ||
				   		oType == typeof(Double) ||
				   		oType == typeof(Single)) {
		        // Only Int32, Int64, Double and Single reach CFNumber.CreateNumbers.
		        cfType = (CFNumber.CreateNumbers (objVal));
		    } else if (oType == typeof(Boolean)) {
		        cfType = (CFBoolean.FromBoolean (Convert.ToBoolean (objVal)).Handle);
		    } else if (oType == typeof(DateTime)) {
				// The seconds offset is worked out by formatting the base date and the value as
				// strings and passing both to DateAndTime.DateDiff with interval "s". That result
				// is what CFDateCreate stores.
				DateTime dt = new DateTime(2001,1,1,0,0,0,0);
				string t1 = dt.ToString();
				string t2 = Convert.ToString(objVal);
				double dis = Welmero.CoreFoundation.DateAndTime.DateDiff(t1, t2, "s");
				
		        cfType = CFDateCreate (kCFAllocatorDefault, dis);
		    } else if (oType == typeof(Byte[])) {
				Byte[] btBytes = objVal as Byte[];
				IntPtr ptrDest = Marshal.UnsafeAddrOfPinnedArrayElement(btBytes,0);
				// The mutable data's capacity is the array length, which is exactly the number of
				// bytes appended next.
				cfType = CFDataCreateMutable(kCFAllocatorDefault, (uint)btBytes.Length);
				CFDataAppendBytes(cfType, ptrDest, (uint)btBytes.Length);
		    } else if (oType == typeof(Object[])) {
		        // Object[], ArrayList and List<object> each have their own CFArray helper. All
		        // three are matched by exact type.
		        cfType = (CFArray.CFArrayFromManageArray ((Object[])objVal));
		    } else if (oType == typeof(System.Collections.ArrayList)) {
		        cfType = (CFArray.CFArrayFromManageArrayList (objVal as System.Collections.ArrayList));
		    } else if (oType == typeof(List<object>)) {
		        cfType = (CFArray.CFArrayFromManageList (objVal as List<object>));
		    } else if (oType == typeof(Dictionary<object, object>)) {
		        cfType = (CFDictionaryFromManagedDictionary (objVal as Dictionary<object, object>));
		    }
		    return (cfType);
		}

		/// <summary>
		/// Copies the file to a randomly named ".log" file in Folder.DocumentFolder, parses the
		/// copy as a property list, and returns the root only if it is a dictionary. If the copy
		/// fails, the original path is read instead. Every failure in the parse stage is swallowed
		/// and gives null.
		/// </summary>
		public static object ReadPList_managed (string fileOnPC)
		{
			Dictionary<Object, Object> tRetVal = null;
			string fileCopy;
			Guid guid = Guid.NewGuid();
			fileCopy = guid.ToString("N").ToLower();
			// The GUID in "N" format, lower-cased, gives a 32-character hex file name, so
			// concurrent calls do not share a copy.
			fileCopy = string.Format("{0}/{1}.log", Folder.DocumentFolder, fileCopy);
			try {
				System.IO.File.Copy(fileOnPC, fileCopy, true);
				fileOnPC = fileCopy;
			}
			catch {
				
			}
			
			IntPtr fileUrlObj = IntPtr.Zero;
			try {
				// The path is given with the POSIX path style and marked as not being a
				// directory.
				fileUrlObj = CoreFoundation.CFURLCreateWithFileSystemPath(kCFAllocatorDefault, //  use default allocator 
				                                                          StringToCFString (fileOnPC),
				                                                          CFURLPathStyle.kCFURLPOSIXPathStyle,
				                                                          false); // path is not a directory
				if (fileUrlObj != IntPtr.Zero) {
					int errcode = 0;
					IntPtr resourceData = IntPtr.Zero;
					IntPtr properties = IntPtr.Zero;
					bool status = CoreFoundation.CFURLCreateDataAndPropertiesFromResource(kCFAllocatorDefault,
					                                                                      fileUrlObj, 
					                                                                      ref resourceData, 
					                                                                      ref properties, 
					                                                                      IntPtr.Zero, 
					                                                                      ref errcode);
					
					// Parsing goes ahead only when the read succeeded and actually produced data.
					if (status && resourceData != IntPtr.Zero) {
						IntPtr tErrString = IntPtr.Zero;
						IntPtr tString = CoreFoundation.CFPropertyListCreatePtrFromXMLData (kCFAllocatorDefault, 
						                                                                    resourceData, 
						                                                                    CoreFoundation.CFPropertyListMutabilityOptions.kCFPropertyListImmutable, 
						                                                                    ref  tErrString);
						if (tString != IntPtr.Zero) {
							
							// The as-cast turns a root that is not a dictionary, such as an array,
							// into null.
							tRetVal = ManagedTypeFromCFType (ref tString) as Dictionary<object, object>;
						}
					}   
				}
			} catch {
			}
			// The GUID name belongs only to the copy. If the copy failed, no such file exists and
			// the original is left untouched.
			if (System.IO.File.Exists(fileCopy)) {
				try {
					System.IO.File.Delete(fileCopy);
				}
				catch {
				}
			}
			return tRetVal;
		}

		/// <summary>
		/// Reads the whole file into memory and parses it through the byte-array overload.
		/// FileMode.Open throws when the file is missing, and nothing here catches that.
		/// </summary>
		public static object ManagedPropertyListFromXMLData (string fileOnPC)
		{
			byte[] fileBytes = new byte[0];
			using (var sourceStream = new System.IO.FileStream(fileOnPC, FileMode.Open)) {
				fileBytes = new byte[sourceStream.Length];
				sourceStream.Read(fileBytes, 0, (int)sourceStream.Length);
			}
			return ManagedPropertyListFromXMLData(fileBytes);
		}

		/// <summary>
		/// Wraps the bytes in a mutable CFData of exact capacity and parses them as an immutable
		/// property list. The root, of whatever type, comes back through ManagedTypeFromCFType. A
		/// null array or a failed parse returns null.
		/// </summary>
		public static object ManagedPropertyListFromXMLData (byte[] inBytes)
		{
			if (inBytes == null) 
				return null;
			
			IntPtr data = CFDataCreateMutable (kCFAllocatorDefault, ((uint)inBytes.Length));
			IntPtr ptrDest = Marshal.UnsafeAddrOfPinnedArrayElement(inBytes,0);
			CFDataAppendBytes(data, ptrDest, (uint)inBytes.Length);
			IntPtr errorString = IntPtr.Zero;
			IntPtr propertyList = CoreFoundation.CFPropertyListCreatePtrFromXMLData (kCFAllocatorDefault, 
				                                                                     data, 
				                                                                     CoreFoundation.CFPropertyListMutabilityOptions.kCFPropertyListImmutable, 
				                                                                     ref errorString);
			if (propertyList != IntPtr.Zero) {
				// Unlike ReadPList_managed, the root is returned without a cast, so an array root
				// comes back as object[].
				return (ManagedTypeFromCFType (ref propertyList));
			}
			return (null);
		}
	
	}
}
