/*
 * Wraps a Core Foundation dictionary handle. The constructor rejects a zero handle and retains it
 * unless the caller passes ownership. Dispose or the finalizer then releases it once and zeroes
 * the handle, so later calls do nothing.
 */
using System;
using MonoMac.ObjCRuntime;

namespace quameVik.Device
{
	[MonoMac.ObjCRuntime.SinceAttribute(3, 2)]
	internal class CFDictionary : IDisposable
	{
		internal IntPtr _handle;
		
		internal CFDictionary (IntPtr handle, bool owns)
		{
			if (handle == IntPtr.Zero)
				throw new ArgumentNullException ("handle");

			_handle = handle;
			if (!owns)
				CoreFoundation.CFRetain (handle);
		}

		~CFDictionary ()
		{
			Dispose (false);
		}

        internal static void GetKeysAndValues(IntPtr srcRef, IntPtr keys, ref IntPtr values)
        {
            CoreFoundation.CFDictionaryGetKeysAndValues(srcRef, keys, values);
        }
		
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}
		
		protected virtual void Dispose (bool disposing)
		{
			if (_handle != IntPtr.Zero) {
				CoreFoundation.CFRelease (_handle);
				_handle = IntPtr.Zero;
			}
		}	
	}
}
