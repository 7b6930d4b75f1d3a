/*
 * Wraps a CoreFoundation string reference and converts CF strings into managed strings. The
 * constructor always ends up holding one reference of its own, which Dispose or the finalizer
 * releases. Equality and hashing use the handle, not the text, so two wrappers are equal only when
 * they point at the same CF object. FetchString is static and reads any handle without retaining
 * or releasing it.
 */
using System;
using System.Runtime.InteropServices;
using MonoMac.ObjCRuntime;
using System.Reflection;

namespace Welmero.Device
{
	[DefaultMember("Item")]
	internal class CFString : IDisposable, INativeObject
	{
		internal nint _handle;
		internal string _str;
		
		/// <summary>
		/// When the caller keeps its own reference (owns false), a retain is taken here so the
		/// later CFRelease in Dispose stays balanced.
		/// </summary>
		internal CFString (nint handle, bool owns)
		{
			_handle = handle;
			
			if (!owns)
				CoreFoundation.CFRetain (handle);
		}
		
		~CFString ()
		{
			Dispose (false);
		}

		public nint Handle
		{
			get{return _handle;}
		}
	#region IDisposable implementation
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}
		
		protected virtual void Dispose (bool disposing)
		{
			_str = null;
			if(_handle != IntPtr.Zero)
			{
				CoreFoundation.CFRelease(_handle);
				_handle = IntPtr.Zero;
			}
		}
	#endregion
		
		/// <summary>
		/// Returns null for a zero handle. Otherwise it uses CF's direct UTF-16 pointer when one is
		/// available. If not, it copies strLength UTF-16 units into a temporary buffer at two bytes
		/// each, so 5 characters take 10 bytes.
		/// </summary>
		internal static string FetchString(nint handle)
		{		
			if(handle == IntPtr.Zero) return null;
			
			string str = string.Empty;
			
			//We need to transform a CFString to a local string (System.String), get the length and the ptr of the string
			int strLength = CoreFoundation.CFStringGetLength(handle);
			nint strPtr = CoreFoundation.CFStringGetCharactersPtr(handle);
		
			//If the CFString ptr is not valid
			nint allocatedPtr = IntPtr.Zero;
			if(strPtr == IntPtr.Zero)
			{				
				CFRange range = new CFRange(0, strLength);
				allocatedPtr = Marshal.AllocCoTaskMem(strLength*2); //CFStrings is UTF16
				CoreFoundation.CFStringGetCharacters(handle, range, allocatedPtr);
				strPtr = allocatedPtr;
			}
			
			unsafe
			{
				// The string constructor copies the characters, which is why the temporary buffer
				// can be freed straight after.
				str = new string((char*)(void*)(IntPtr)strPtr, 0, strLength);
			}
			if(allocatedPtr != IntPtr.Zero)
				Marshal.FreeCoTaskMem(allocatedPtr);
			return str;
		}
		
		public override int GetHashCode()
		{
			return _handle.GetHashCode();
		}
		
		/// <summary>
		/// Two wrappers holding different references to equal text are not equal here.
		/// </summary>
		public override bool Equals(object other)
		{
			CFString cf = other as CFString;
			if(cf == null) return false;
			return (IntPtr)cf.Handle == _handle;
		}
		
		/// <summary>
		/// object.Equals deals with nulls before it calls the override, so two nulls compare equal
		/// and null against a wrapper does not.
		/// </summary>
		public static bool operator==(CFString a, CFString b)
		{ 
		  return object.Equals(a, b); 
		} 
		
		public static bool operator!=(CFString a, CFString b)
		{ 
		  return !object.Equals(a, b); 
		} 
	}
}
