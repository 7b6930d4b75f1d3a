/*
 * Wraps a late-bound media collection object and exposes typed methods over it. Each method gets a
 * member name from f.JtMidv0XUB6QW9I6gvS.WVBxsgea6 and invokes that member through NewLateBinding.
 * Query methods pass their string arguments with copy-back enabled, then wrap the result in
 * WMPMedia or WMPPlaylist. getAttributeStringCollection instead walks the returned object item by
 * item into a List<string>. The static helpers at the end forward to the Visual Basic runtime and
 * are shared by several instance methods, and every call targets the single object held in
 * mCollection.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
namespace quameVik.Components
{
	public class WMPMediaCollection
	{
		/// <summary>
		/// The late-bound target for every call in this class; it is assigned only in the
		/// constructor.
		/// </summary>
		private object mCollection;

		/// <summary>
		/// Internal, so instances are created only from within this assembly, around an object
		/// obtained elsewhere.
		/// </summary>
		internal WMPMediaCollection(object collection)
		{
			mCollection = collection;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WMPMedia add(string bstrURL)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115410);
			object[] args = new object[] {
				bstrURL
			};
			object[] argValues = args;
			var callArgs = argValues;
			// One flag per argument: it allows the binder to copy a by-reference result back into
			// the argument array, and after the call it shows whether that happened.
			var copyBack = new bool[] {
				true
			};
			object result = NewLateBinding.LateGet(collection, null, methodName, callArgs, null, null, copyBack);
			// While the flag is still set, the value left in the argument slot is converted to
			// string and assigned back to the parameter.
			if (copyBack[0])
				bstrURL = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(argValues[0]), typeof(string));
			// The result is unwrapped with GetObjectValue and turned into a WMPMedia by its
			// FromObject factory, unlike the playlist methods, which call the WMPPlaylist
			// constructor.
			return WMPMedia.FromObject(GetValue(result));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WMPPlaylist getAll()
		{
			// The member takes no arguments, so an empty array is passed and no copy-back flags
			// are needed.
			return new WMPPlaylist(GetValue(InvokeGet(mCollection, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115420), new object[0], null, null, null)));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WMPPlaylist getByName(string bstrName)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115436);
			object[] args = new object[] {
				bstrName
			};
			object[] argValues = args;
			var callArgs = argValues;
			var copyBack = new bool[] {
				true
			};
			// Same pattern as add, but routed through the InvokeGet and ChangeType helpers, which
			// forward to the same runtime calls.
			object result = InvokeGet(collection, null, methodName, callArgs, null, null, copyBack);
			if (copyBack[0])
				bstrName = (string)ChangeType(RuntimeHelpers.GetObjectValue(argValues[0]), typeof(string));
			return new WMPPlaylist(GetValue(result));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WMPPlaylist getByGenre(string bstrGenre)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115458);
			object[] args = new object[] {
				bstrGenre
			};
			object[] argValues = args;
			var callArgs = argValues;
			var copyBack = new bool[] {
				true
			};
			object result = NewLateBinding.LateGet(collection, null, methodName, callArgs, null, null, copyBack);
			if (copyBack[0])
				bstrGenre = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(argValues[0]), typeof(string));
			return new WMPPlaylist(GetValue(result));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WMPPlaylist getByAuthor(string bstrAuthor)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115482);
			object[] args = new object[] {
				bstrAuthor
			};
			object[] argValues = args;
			var callArgs = argValues;
			var copyBack = new bool[] {
				true
			};
			object result = InvokeGet(collection, null, methodName, callArgs, null, null, copyBack);
			if (copyBack[0])
				bstrAuthor = (string)ChangeType(GetValue(argValues[0]), typeof(string));
			return new WMPPlaylist(RuntimeHelpers.GetObjectValue(result));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WMPPlaylist getByAlbum(string bstrAlbum)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115508);
			object[] args = new object[] {
				bstrAlbum
			};
			object[] argValues = args;
			var callArgs = argValues;
			var copyBack = new bool[] {
				true
			};
			object result = InvokeGet(collection, null, methodName, callArgs, null, null, copyBack);
			if (copyBack[0])
				bstrAlbum = (string)Conversions.ChangeType(GetValue(argValues[0]), typeof(string));
			return new WMPPlaylist(RuntimeHelpers.GetObjectValue(result));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WMPPlaylist getByAttribute(string bstrAttribute, string bstrValue)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115532);
			object[] args = new object[] {
				bstrAttribute,
				bstrValue
			};
			object[] argValues = args;
			var callArgs = argValues;
			// Two flags, one per argument; each is checked separately below.
			var copyBack = new bool[] {
				true,
				true
			};
			object result = NewLateBinding.LateGet(collection, null, methodName, callArgs, null, null, copyBack);
			if (copyBack[0])
				bstrAttribute = (string)ChangeType(RuntimeHelpers.GetObjectValue(argValues[0]), typeof(string));
			if (copyBack[1])
				bstrValue = (string)ChangeType(RuntimeHelpers.GetObjectValue(argValues[1]), typeof(string));
			return new WMPPlaylist(RuntimeHelpers.GetObjectValue(result));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> getAttributeStringCollection(string bstrAttribute, string bstrMediaType)
		{
			List<string> values = new List<string>();
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115564);
			object[] args = new object[] {
				bstrAttribute,
				bstrMediaType
			};
			var copyBack = new bool[] {
				true,
				true
			};
			// The argument array is passed directly, so any value the binder writes back lands in
			// args itself and is read from there below.
			object result = NewLateBinding.LateGet(collection, null, methodName, args, null, null, copyBack);
			if (copyBack[0])
				bstrAttribute = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(string));
			if (copyBack[1])
				bstrMediaType = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(string));
			object attributeValues = RuntimeHelpers.GetObjectValue(result);
			// The last index is the count read from the returned object minus one. A count of 3
			// gives 2, and the loop visits 0, 1 and 2; a count of 0 gives -1, the loop is skipped
			// and an empty list is returned.
			int last = Conversions.ToInteger(Operators.SubtractObject(NewLateBinding.LateGet(attributeValues, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115624), new object[0], null, null, null), 1));
			// checked makes an overflow of the index throw OverflowException instead of wrapping.
			for (int index = 0; index <= last; index = checked(index + 1))
			{
				var itemName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115638);
				object[] itemArgs = new object[] {
					index
				};
				var itemCopyBack = new bool[] {
					true
				};
				// Each item is fetched by index with its own copy-back flag; a value written back
				// replaces the loop index before the next increment.
				object item = NewLateBinding.LateGet(attributeValues, null, itemName, itemArgs, null, null, itemCopyBack);
				if (itemCopyBack[0])
					index = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(itemArgs[0]), typeof(int));
				values.Add(Conversions.ToString(item));
			}
			return values;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getMediaAtom(string bstrItemName)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115650);
			object[] args = new object[] {
				bstrItemName
			};
			object[] argValues = args;
			var callArgs = argValues;
			var copyBack = new bool[] {
				true
			};
			object result = NewLateBinding.LateGet(collection, null, methodName, callArgs, null, null, copyBack);
			if (copyBack[0])
				bstrItemName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(argValues[0]), typeof(string));
			// Converted with Visual Basic integer rules rather than a plain cast, so any value
			// those rules accept, such as a numeric string, yields an int, and other values throw.
			return ToInteger(result);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove(WMPMedia pItem)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115678);
			// The media's underlying object is paired with false. setDeleted sends the same
			// two-slot shape with true, so the two calls differ only in this flag and the member
			// name.
			object[] args = new object[] {
				GetValue(GetMediaObject(pItem)),
				false
			};
			// ignoreReturn is true, so the binder does not need the result, and no copy-back array
			// is given.
			InvokeCall(collection, null, methodName, args, null, null, null, true);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setDeleted(WMPMedia pItem)
		{
			object collection = mCollection;
			var methodName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115694);
			object[] args = new object[] {
				GetValue(pItem.ObjectMedia),
				true
			};
			InvokeCall(collection, null, methodName, args, null, null, null, true);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetValue(object value)
		{
			// GetObjectValue returns a boxed copy for value types and the same reference
			// otherwise, so callers never share a boxed struct with the late-bound result.
			return RuntimeHelpers.GetObjectValue(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeGet(object target, Type type, object name, object args, object argNames, object typeArgs, object copyBack)
		{
			// The object-typed parameters are cast to their real string, array and Type[] types; a
			// null stays null, and any other mismatched type throws InvalidCastException.
			return NewLateBinding.LateGet(target, type, (string)name, (object[])args, (string[])argNames, (Type[])typeArgs, (bool[])copyBack);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ChangeType(object value, Type type)
		{
			return Conversions.ChangeType(value, type);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInteger(object value)
		{
			return Conversions.ToInteger(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMediaObject(object media)
		{
			// The argument must be a WMPMedia, and anything else fails the cast; null casts
			// through and then throws NullReferenceException when ObjectMedia is read.
			return RuntimeHelpers.GetObjectValue(((WMPMedia)media).ObjectMedia);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeCall(object target, Type type, object name, object args, object argNames, object typeArgs, object copyBack, bool ignoreReturn)
		{
			// Same forwarding as InvokeGet, for LateCall, with ignoreReturn passed through so the
			// binder knows whether the result is needed.
			return NewLateBinding.LateCall(target, type, (string)name, (object[])args, (string[])argNames, (Type[])typeArgs, (bool[])copyBack, ignoreReturn);
		}
	}
}
