/*
 * Wraps a single double as a JSON number value, tagged with JsonTypeCode.Number through the base
 * constructor. Every integer constructor and implicit conversion widens to double and passes it to
 * the double constructor, so that double is the only instance state. Equality, ordering and
 * hashing all compare that double, and Write outputs it as culture-invariant text. Explicit
 * conversions turn it back into the numeric types and throw on null.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation
{
    [Serializable]
    [DebuggerDisplay("{_value}")]
    public sealed partial class JsonNumber : JsonTypeSkeleton, IComparable<IJsonNumber>, IJsonType, IJsonNumber, IEquatable<IJsonNumber>, IFormattable, IEquatable<double>, IComparable<double>
	{
		/// <summary>
		/// Set only by the constructor, so an instance does not change once built. Every
		/// comparison, hash and text form reads it through Value.
		/// </summary>
		private double _value;

		/// <summary>
		/// Shared instances created once in the static constructor at the end of the class. Being
		/// readonly references, they cannot be swapped for other objects, and the double they wrap
		/// cannot change.
		/// </summary>
		public static readonly JsonNumber MinValue;

		public static readonly JsonNumber Zero;

		public static readonly JsonNumber MaxValue;

		public double Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._value;
			}
		}

		/// <summary>
		/// All other constructors chain here, so the base type code is set in one place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(double value) : base(JsonTypeCode.Number)
		{
			this._value = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(byte value) : this((double)value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(sbyte value) : this((double)value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(short value) : this((double)value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(ushort value) : this((double)value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(int value) : this((double)value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(uint value) : this((double)value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(long value) : this((double)value)
		{
		}

		/// <summary>
		/// A double holds integers exactly only up to 2^53, so large ulong and long inputs are
		/// rounded. For example, ulong.MaxValue becomes 18446744073709551616.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsonNumber(ulong value) : this((double)value)
		{
		}

		/// <summary>
		/// Passes the culture-invariant text from ToString to the writer, so the output does not
		/// depend on the thread's current culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(IJsonWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			writer.WriteValue(this.ToString());
		}

		/// <summary>
		/// Invariant culture keeps the decimal point a dot: 1.5 gives "1.5" even where the current
		/// culture would print "1,5".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			double value = this.Value;
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Unlike ToString(), this uses the caller's format and provider, so the result may contain
		/// a culture-specific separator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(string format, IFormatProvider formatProvider)
		{
			double value = this.Value;
			return value.ToString(format, formatProvider);
		}

		/// <summary>
		/// Matches only objects whose runtime type is exactly this type, then defers to the typed
		/// overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() != base.GetType())
			{
				return false;
			}
			return this.Equals((JsonNumber)obj);
		}

		/// <summary>
		/// Uses double ==, so a NaN value is unequal to everything, itself included, while 0.0 and
		/// -0.0 count as equal. CompareTo instead treats two NaNs as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(JsonNumber other)
		{
			return other != null && this.Value == other.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(IJsonNumber other)
		{
			return other != null && this.Value == other.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(double other)
		{
			return this.Value == other;
		}

		/// <summary>
		/// A null argument sorts after this instance: the method returns -1 rather than throwing.
		/// Otherwise double.CompareTo decides, which places NaN below every other number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(JsonNumber other)
		{
			if (other == null)
			{
				return -1;
			}
			double value = this.Value;
			return value.CompareTo(other.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(IJsonNumber other)
		{
			if (other == null)
			{
				return -1;
			}
			double value = this.Value;
			return value.CompareTo(other.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(double other)
		{
			double value = this.Value;
			return value.CompareTo(other);
		}

		/// <summary>
		/// Hashes the wrapped double, matching the value-based Equals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			double value = this.Value;
			return value.GetHashCode();
		}

		/// <summary>
		/// Casting to object forces a reference comparison; without it, a == b here would call the
		/// overloaded operator again and recurse without end. The same reference, including both
		/// null, is equal; exactly one null is unequal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Equals(JsonNumber a, JsonNumber b)
		{
			if ((object)a == (object)b)
			{
				return true;
			}
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			return a.Value == b.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(JsonNumber a, JsonNumber b)
		{
			return JsonNumber.Equals(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(JsonNumber a, JsonNumber b)
		{
			return !JsonNumber.Equals(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(byte value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(sbyte value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(short value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(ushort value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(int value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(uint value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(long value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(ulong value)
		{
			return new JsonNumber(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(double value)
		{
			return new JsonNumber(value);
		}

		/// <summary>
		/// Turns a JsonNull into a null reference rather than a JsonNumber. An explicit numeric
		/// conversion of that result then throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator JsonNumber(JsonNull value)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator double(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return value.Value;
		}

		/// <summary>
		/// This and each integer conversion below truncate the fraction toward zero: 3.9 gives 3
		/// and -3.9 gives -3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator byte(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (byte)value.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator sbyte(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (sbyte)value.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator short(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (short)value.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator ushort(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (ushort)value.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator int(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (int)value.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator uint(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (uint)value.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator long(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (long)value.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static explicit operator ulong(JsonNumber value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return (ulong)value.Value;
		}

		/// <summary>
		/// Runs once, before the type is first used, and fills the three shared readonly instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static JsonNumber()
		{
			JsonNumber.MinValue = new JsonNumber(double.MinValue);
			JsonNumber.Zero = new JsonNumber(0.0);
			JsonNumber.MaxValue = new JsonNumber(double.MaxValue);
		}
	}
}
