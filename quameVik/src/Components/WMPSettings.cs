/*
 * Wraps a late-bound player settings object and exposes its values as typed properties. Each
 * getter reads a member through NewLateBinding.LateGet and converts the result with the VB
 * Conversions helpers, and each setter writes through LateSet. Getter and setter use separate
 * GetString ids for their member names. The wrapped object is set once by the constructor and
 * shared by all members, so every read and write goes straight to it with no caching here. Play
 * modes are passed by enum name.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
	public class WMPSettings
	{
		/// <summary>
		/// The target of every late-bound call; assigned only in the constructor and non-null after
		/// it returns.
		/// </summary>
		private object mSettings;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal WMPSettings(object objSettings)
		{
			this.mSettings = null;
			// A null argument fails construction, so no member ever runs against a null target.
			if (objSettings == null)
			{
				throw new Exception(GetString(118678));
			}
			this.mSettings = RuntimeHelpers.GetObjectValue(objSettings);
		}

		/// <summary>
		/// IndexerName makes this indexer appear as isAvailable instead of Item to other .NET
		/// languages; the key string is passed as the single argument of the late-bound get.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("isAvailable")]
		public bool this[string bstrItem]
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToBoolean(NewLateBinding.LateGet(this.mSettings, null, GetString(118746), new object[] { bstrItem }, null, null, null));
			}
		}

		public bool autoStart
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Conversions.ToBoolean accepts any value VB conversion rules allow, such as a
				// number or the string "True", and throws InvalidCastException otherwise.
				return Conversions.ToBoolean(NewLateBinding.LateGet(this.mSettings, null, GetString(118772), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Setters pass the value as a one-element argument array and do no range check, so
				// any limits are left to the wrapped object.
				NewLateBinding.LateSet(this.mSettings, null, GetString(118794), new object[] { value }, null, null);
			}
		}

		public string baseURL
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The converted string is returned as is, with no trimming or validation.
				return Conversions.ToString(NewLateBinding.LateGet(this.mSettings, null, GetString(118816), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(118834), new object[] { value }, null, null);
			}
		}

		public string defaultFrame
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToString(NewLateBinding.LateGet(this.mSettings, null, GetString(118852), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(118880), new object[] { value }, null, null);
			}
		}

		public bool invokeURLs
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToBoolean(NewLateBinding.LateGet(this.mSettings, null, GetString(118908), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(118932), new object[] { value }, null, null);
			}
		}

		public bool mute
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToBoolean(NewLateBinding.LateGet(this.mSettings, null, GetString(118956), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(118968), new object[]
				{
					value
				}, null, null);
			}
		}

		public int playCount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Integer conversion follows VB rules, so a fractional result is rounded to even
				// rather than truncated: 2.5 becomes 2 and 3.5 becomes 4.
				return Conversions.ToInteger(NewLateBinding.LateGet(this.mSettings, null, GetString(118980), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(119002), new object[]
				{
					value
				}, null, null);
			}
		}

		public double rate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Read as double, so fractional values pass through without rounding.
				return Conversions.ToDouble(NewLateBinding.LateGet(this.mSettings, null, GetString(119024), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(119036), new object[]
				{
					value
				}, null, null);
			}
		}

		public int balance
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Uses the same integer read path as playCount; the sign of the returned number is
				// kept, so negative values come back unchanged.
				return Conversions.ToInteger(NewLateBinding.LateGet(this.mSettings, null, GetString(119048), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(119066), new object[]
				{
					value
				}, null, null);
			}
		}

		public int volume
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returned as int with the same VB rounding as playCount.
				return Conversions.ToInteger(NewLateBinding.LateGet(this.mSettings, null, GetString(119084), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(119100), new object[]
				{
					value
				}, null, null);
			}
		}

		public bool enableErrorDialogs
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToBoolean(NewLateBinding.LateGet(this.mSettings, null, GetString(119116), new object[0], null, null, null));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				NewLateBinding.LateSet(this.mSettings, null, GetString(119156), new object[]
				{
					value
				}, null, null);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool getMode(WMPPlayMode mode)
		{
			// The mode goes as its enum member name from ToString, not as its number; an undefined
			// numeric value is sent as its digits, so (WMPPlayMode)99 becomes "99".
			object[] array = new object[] { mode.ToString() };
			return Conversions.ToBoolean(NewLateBinding.LateGet(this.mSettings, null, GetString(119196), array, null, null, null));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void setMode(WMPPlayMode mode, bool varfMode)
		{
			object[] array = new object[] { mode.ToString(), varfMode };
			// The arguments go as the mode name first, then the flag; the final true discards any
			// return value of the call.
			NewLateBinding.LateCall(this.mSettings, null, GetString(119214), array, null, null, null, true);
		}

		/// <summary>
		/// Same id-to-string lookup as in WMPPlaylistCollection; it supplies every member name and
		/// the constructor's error message.
		/// </summary>
		private static string GetString(int id)
		{
			return f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(id);
		}
	}
}
