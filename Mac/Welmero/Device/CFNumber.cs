/*
 * Wraps a CoreFoundation number reference and builds CF numbers from boxed .NET numeric values. An
 * instance releases its handle once, through Dispose or the finalizer. CreateNumbers is static and
 * returns a new handle that no instance stores, so the caller owns it under the CF Create rule.
 */
using System;

namespace Welmero.Device
{
	internal class CFNumber : IDisposable
	{
		/// <summary>
		/// Owned reference; Dispose releases it and then sets it to zero.
		/// </summary>
		internal nint _handle;

		~CFNumber ()
		{
			Dispose (false);
		}

	#region IDisposable implementation
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			// Zeroing after the release turns a second Dispose into a no-op. The SuppressFinalize
			// call in Dispose keeps the finalizer from releasing the handle again.
			if(_handle != IntPtr.Zero)
			{
				CoreFoundation.CFRelease(_handle);
				_handle = IntPtr.Zero;
			}
		}
	#endregion

		/// <summary>
		/// Branches on the exact runtime type. ushort widens to SInt32 and uint to SInt64, so
		/// unsigned values above the signed range still fit; for example, uint 4000000000 becomes
		/// an SInt64. Other types such as byte, ulong, decimal or string fall through and return
		/// zero, and a null argument throws at GetType.
		/// </summary>
		internal static nint CreateNumbers(object objVals)
		{
			Type valueType = objVals.GetType();
			nint number = IntPtr.Zero;

			if(valueType == typeof(short))
			{
				short shortValue = Convert.ToInt16(objVals);
				number = CoreFoundation.CFNumberCreate_Int16(CoreFoundation.kCFAllocatorDefault, CoreFoundation.CFNumberType.kCFNumberSInt16Type, ref shortValue);
			}
			else if(valueType == typeof(int) || valueType == typeof(ushort))
			{
				int intValue = Convert.ToInt32(objVals);
				number = CoreFoundation.CFNumberCreate_Int32(CoreFoundation.kCFAllocatorDefault, CoreFoundation.CFNumberType.kCFNumberSInt32Type, ref intValue);
			}
			else if(valueType == typeof(long) || valueType == typeof(uint))
			{
				long longValue = Convert.ToInt64(objVals);
				number = CoreFoundation.CFNumberCreate_Int64(CoreFoundation.kCFAllocatorDefault, CoreFoundation.CFNumberType.kCFNumberSInt64Type, ref longValue);
			}
			else if(valueType == typeof(float))
			{
				float floatValue = Convert.ToSingle(objVals);
				number = CoreFoundation.CFNumberCreate_Float(CoreFoundation.kCFAllocatorDefault, CoreFoundation.CFNumberType.kCFNumberFloat32Type, ref floatValue);
			}
			else if(valueType == typeof(double))
			{
				double doubleValue = Convert.ToDouble(objVals);
				number = CoreFoundation.CFNumberCreate_Double(CoreFoundation.kCFAllocatorDefault, CoreFoundation.CFNumberType.kCFNumberFloat64Type, ref doubleValue);
			}

			return number;
		}
	}
}
