/*
 * Wraps a late-bound object and exposes its network statistics and proxy settings as typed
 * members. Each getter asks the object for a member by name through NewLateBinding.LateGet. That
 * name is the string WVBxsgea6 returns for a fixed number, and the result is converted with Visual
 * Basic conversion rules. The two settable properties and the set methods send values the same way
 * through LateSet or LateCall. The wrapped object is the only state, so every member acts on one
 * instance, and Create returns null instead of a wrapper when given null.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
	public partial class WMPNetwork
	{
		/// <summary>
		/// Target of every late-bound call in this class; assigned only by the constructor and
		/// never replaced afterwards.
		/// </summary>
		private object _objectNetwork;

		/// <summary>
		/// Keeps the reference without checking it; Create is the factory that turns a null input
		/// into a null result.
		/// </summary>
		internal WMPNetwork(object network)
		{
			_objectNetwork = network;
		}

		/// <summary>
		/// Hands back the wrapped object itself so callers can reach members that this class does
		/// not map to typed properties.
		/// </summary>
		public object ObjectNetwork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _objectNetwork;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static WMPNetwork Create(object a)
		{
			// IIf evaluates both branches before choosing, so a wrapper is constructed even when a
			// is null, but only the null branch is returned in that case; GetObjectValue leaves a
			// reference unchanged and copies a boxed value type.
			return (WMPNetwork)Interaction.IIf(a == null, (object)null, (object)new WMPNetwork(RuntimeHelpers.GetObjectValue(a)));
		}

		public int bandWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads the member named by WVBxsgea6(115776) with no arguments;
				// Conversions.ToInteger converts the boxed result, so a null result gives 0 and a
				// double such as 2.5 rounds to the even 2.
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115776), new object[0], null, null, null));
			}
		}

		public int bitRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115798), new object[0], null, null, null));
			}
		}

		public int bufferingCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Same pattern as bandWidth: one argument-free late-bound read per property,
				// differing only in the number that selects the member name.
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115816), new object[0], null, null, null));
			}
		}

		public int bufferingProgress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115848), new object[0], null, null, null));
			}
		}

		public int bufferingTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115886), new object[0], null, null, null));
			}
			// The setter resolves its member name from 115918, a different number than the
			// getter's 115886, so reading and writing go through separate name lookups.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				object left = _objectNetwork;
				string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115918);
				object[] array = new object[1]
				{
					(object)value
				};
				object[] arguments = array;
				// LateSet assigns the single boxed int as the new value of the named member;
				// nothing is read back.
				NewLateBinding.LateSet(left, null, memberName, arguments, null, null);
			}
		}

		public int downloadProgress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115950), new object[0], null, null, null));
			}
		}

		public int encodedFrameRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115986), new object[0], null, null, null));
			}
		}

		public int frameRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116022), new object[0], null, null, null));
			}
		}

		public int framesSkipped
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116044), new object[0], null, null, null));
			}
		}

		public int lostPackets
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116074), new object[0], null, null, null));
			}
		}

		public int maxBandwidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116100), new object[0], null, null, null));
			}
			// Setter for maxBandwidth, built like the bufferingTime setter but with its own name
			// number 116128.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				object left = _objectNetwork;
				string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116128);
				object[] array = new object[1]
				{
					(object)value
				};
				object[] arguments = array;
				// The explicit (Type)null cast only picks the LateSet overload; it has the same
				// meaning as the plain null in the bufferingTime setter.
				NewLateBinding.LateSet(left, (Type)null, memberName, arguments, null, null);
			}
		}

		public int maxBitRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116156), new object[0], null, null, null));
			}
		}

		public int receivedPackets
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116180), new object[0], null, null, null));
			}
		}

		public int receptionQuality
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116214), new object[0], null, null, null));
			}
		}

		public int recoveredPackets
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116250), new object[0], null, null, null));
			}
		}

		public string sourceProtocol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The only string property; Conversions.ToString applies Visual Basic rules to
				// whatever type the late-bound member returns, so a numeric result comes back as
				// its text.
				return Conversions.ToString(NewLateBinding.LateGet(_objectNetwork, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116286), new object[0], null, null, null));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getProxyBypassForLocal(string bstrProtocol)
		{
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116318);
			object[] array = new object[1]
			{
				(object)bstrProtocol
			};
			object[] arguments = array;
			// Copy-back flags for the late binder, one per argument; each true entry allows that
			// argument slot to be treated as by-reference, and after the call the flag reports
			// whether a value was written back into the array.
			bool[] array2 = new bool[1]
			{
				true
			};
			// Passes bstrProtocol as the single argument to the named member; the return value,
			// not the argument, carries the answer.
			object result = NewLateBinding.LateGet(left, (Type)null, memberName, arguments, (string[])null, (Type[])null, array2);
			if (array2[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array[0]), typeof(string));
			// Conversions.ToBoolean accepts numeric results as well, so 0 becomes false and any
			// nonzero number becomes true.
			return Conversions.ToBoolean(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getProxyExceptionList(string bstrProtocol)
		{
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116366);
			object[] array = new object[1]
			{
				(object)bstrProtocol
			};
			object[] arguments = array;
			bool[] array2 = new bool[1]
			{
				true
			};
			// Same call shape as getProxyBypassForLocal, with the member name taken from 116366
			// and the result converted to a string.
			object left2 = NewLateBinding.LateGet(left, (Type)null, memberName, arguments, (string[])null, (Type[])null, array2);
			if (array2[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array[0]), typeof(string));
			return Conversions.ToString(left2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getProxyName(string bstrProtocol)
		{
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116412);
			object[] array = new object[1]
			{
				(object)bstrProtocol
			};
			object[] arguments = array;
			bool[] array2 = new bool[1]
			{
				true
			};
			// Uses the member name from 116412; otherwise identical to getProxyExceptionList.
			object left2 = NewLateBinding.LateGet(left, (Type)null, memberName, arguments, (string[])null, (Type[])null, array2);
			if (array2[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array[0]), typeof(string));
			return Conversions.ToString(left2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getProxyPort(string bstrProtocol)
		{
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116440);
			object[] array = new object[1]
			{
				(object)bstrProtocol
			};
			object[] arguments = array;
			bool[] array2 = new bool[1]
			{
				true
			};
			// The port comes back as a boxed value and is converted to int, so a value the late
			// binder returns as a string, such as "8080", becomes 8080.
			object result = NewLateBinding.LateGet(left, (Type)null, memberName, arguments, (string[])null, (Type[])null, array2);
			if (array2[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array[0]), typeof(string));
			return Conversions.ToInteger(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getProxySettings(string bstrProtocol)
		{
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116468);
			object[] array = new object[1]
			{
				(object)bstrProtocol
			};
			object[] arguments = array;
			bool[] array2 = new bool[1]
			{
				true
			};
			// Same as getProxyPort but with name number 116468; the int result is returned without
			// any range check.
			object result = NewLateBinding.LateGet(left, (Type)null, memberName, arguments, (string[])null, (Type[])null, array2);
			if (array2[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array[0]), typeof(string));
			return Conversions.ToInteger(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setProxyBypassForLocal(string bstrProtocol, bool fBypassForLocal)
		{
			// The call proceeds only when RjJeEhjwm(1616) returns true; otherwise the method
			// returns without touching the wrapped object.
			if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(1616))
				return;
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116504);
			object[] array2 = new object[2]
			{
				(object)bstrProtocol,
				(object)fBypassForLocal
			};
			// Two copy-back flags match the two arguments, protocol and bypass flag, in the same
			// order as array2.
			bool[] array = new bool[2]
			{
				true,
				true
			};
			// LateCall is given IgnoreReturn true, so any value the named member returns is
			// discarded and this method has no result.
			NewLateBinding.LateCall(left, (Type)null, memberName, array2, (string[])null, (Type[])null, array, true);
			if (array[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[0]), typeof(string));
			if (array[1])
				fBypassForLocal = (bool)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[1]), typeof(bool));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setProxyExceptionList(string bstrProtocol, string pbstrExceptionList)
		{
			// Gated like setProxyBypassForLocal: the late-bound call happens only when
			// RjJeEhjwm(1620) returns true.
			if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(1620))
				return;
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116532);
			object[] array2 = new object[2]
			{
				(object)bstrProtocol,
				(object)pbstrExceptionList
			};
			bool[] array = new bool[2]
			{
				true,
				true
			};
			// Sends protocol and exception list as two arguments in that order to the member named
			// by 116532.
			NewLateBinding.LateCall(left, (Type)null, memberName, array2, (string[])null, (Type[])null, array, true);
			if (array[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[0]), typeof(string));
			if (array[1])
				pbstrExceptionList = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[1]), typeof(string));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setProxyName(string bstrProtocol, string bstrProxyName)
		{
			// Here the test is reversed: the method returns early when RjJeEhjwm(1624) is true and
			// makes the call only when it is false.
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(1624))
				return;
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116560);
			object[] array2 = new object[2]
			{
				(object)bstrProtocol,
				(object)bstrProxyName
			};
			bool[] array = new bool[2]
			{
				true,
				true
			};
			// Sends protocol then proxy name to the member named by 116560, discarding any return
			// value.
			NewLateBinding.LateCall(left, (Type)null, memberName, array2, (string[])null, (Type[])null, array, true);
			if (array[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[0]), typeof(string));
			if (array[1])
				bstrProxyName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[1]), typeof(string));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setProxyPort(string bstrProtocol, int lProxyPort)
		{
			// Returns early when RjJeEhjwm(1628) is true, the same polarity as setProxyName.
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(1628))
				return;
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116588);
			// The port is boxed as an int, so the late binder sees a 32-bit integer argument
			// rather than a string.
			object[] array2 = new object[2]
			{
				(object)bstrProtocol,
				(object)lProxyPort
			};
			bool[] array = new bool[2]
			{
				true,
				true
			};
			NewLateBinding.LateCall(left, (Type)null, memberName, array2, (string[])null, (Type[])null, array, true);
			if (array[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[0]), typeof(string));
			if (array[1])
				lProxyPort = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[1]), typeof(int));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setProxySettings(string bstrProtocol, int lProxySetting)
		{
			// Returns early when RjJeEhjwm(1632) is true, so the setting is sent only when that
			// check yields false.
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(1632))
				return;
			object left = _objectNetwork;
			string memberName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116616);
			object[] array2 = new object[2]
			{
				(object)bstrProtocol,
				(object)lProxySetting
			};
			bool[] array = new bool[2]
			{
				true,
				true
			};
			// Sends protocol and the integer setting to the member named by 116616; the setting
			// value is passed through unchecked.
			NewLateBinding.LateCall(left, (Type)null, memberName, array2, (string[])null, (Type[])null, array, true);
			if (array[0])
				bstrProtocol = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[0]), typeof(string));
			if (array[1])
				lProxySetting = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array2[1]), typeof(int));
		}
	}
}
