/*
 * Wraps a Core Foundation string handle, retaining it unless ownership is passed in and releasing
 * it once on dispose. Wrappers compare equal by handle identity. A static helper copies a
 * CFString's UTF-16 characters into a managed string.
 */
using System;
using System.Runtime.InteropServices;
using MonoMac.ObjCRuntime;

namespace quameVik.Device
{
	[System.Reflection.DefaultMemberAttribute ("Item")]
	internal class CFString : IDisposable, INativeObject
	{
		internal IntPtr _handle; 
		internal string _str;

		/// <summary>
		/// Returns null for a zero handle. Otherwise it reads the length in UTF-16 units and uses
		/// the string's internal character pointer when one is exposed. If not, it copies the
		/// characters into a temporary buffer of len * 2 bytes (10 bytes for 5 characters) and
		/// frees that buffer once the managed string is built.
		/// </summary>
		internal unsafe static string FetchString(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;

			string ret = string.Empty;
			int len = CoreFoundation.CFStringGetLength(handle);

			//1) quick way out:
			IntPtr fastHandle = CoreFoundation.CFStringGetCharactersPtr(handle);
			IntPtr slowHandle = IntPtr.Zero;
			if (fastHandle == IntPtr.Zero)
			{
				CFRange range = new CFRange(0, len);
				slowHandle = Marshal.AllocCoTaskMem(len * 2/*sizeof(UniChar)*/);
				CoreFoundation.CFStringGetCharacters(handle, range, slowHandle);
				fastHandle = slowHandle;
			}
			//and despite this weird interface, there doesn’t seem to be no way to
			//create a unicode string out of buffer in place:
			ret = new string((char*)fastHandle, 0, len);
			if (slowHandle != IntPtr.Zero)
				Marshal.FreeCoTaskMem(slowHandle);
			return ret;
		}

		/// <summary>
		/// Retaining a borrowed handle keeps the single CFRelease in Dispose balanced.
		/// </summary>
		internal CFString (IntPtr handle, bool owns)
		{
			_handle = handle;
			if (!owns)
				CoreFoundation.CFRetain (handle);
		}

		~CFString ()
		{
			Dispose (false);
		}

		public System.IntPtr Handle {
			get { return _handle; }
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			_str = null;
			if (_handle != IntPtr.Zero) {
				CoreFoundation.CFRelease (_handle);
				_handle = IntPtr.Zero;
			}
		}

		#region Comparisons

		public override int GetHashCode()
		{
			return _handle.GetHashCode();
		}

		/// <summary>
		/// Wrappers are equal only when they hold the same handle, which matches GetHashCode. The
		/// null test goes through operator ==, which calls the static object.Equals and so returns
		/// false without calling back into this method.
		/// </summary>
		public override bool Equals(object other)
		{
			CFString o = other as CFString;

			if (o == (CFString)null)
				return false;

			return o.Handle == _handle;
		}
        public static bool operator ==(CFString a, CFString b)
        {
            return object.Equals(a, b);
        }
        public static bool operator !=(CFString a, CFString b)
        {
            return !object.Equals(a, b);
        }
		#endregion
	}
}
