/*
 * Holds one capacity entry (an icon, a bar image, a type, a byte count and a label) and reports
 * changes through two handlers given to the constructor. Assigning Icon or BarImage, or a
 * different Text, invokes RefreshUI. Assigning a different Capacity reformats CapacityText and
 * then invokes CalcCapacity if one is attached. Type and ShowOneLine are only stored.
 */
namespace quameVik.Components
{
	using global::System;
	using global::System.Drawing;
	using global::System.Runtime.CompilerServices;
	using global::Microsoft.VisualBasic.CompilerServices;
	using global::quameVik.CoreFoundation;
	
	public partial class CapacityItem
	{
		private Image _icon;
		
		private Image _barImage;
		
		private DeviceCapacityType _type;
		
		private long _capacity;
		
		private string _capacityText;
		
		private string _text;
		
		private bool _showOneLine;
		
		internal EventHandler RefreshUI;
		
		internal EventHandler CalcCapacity;
		
		public Image Icon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._icon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._icon = value;
				// Fires even when the same image is assigned again, unlike Text and Capacity.
				CapacityItem.InvokeHandler(this.RefreshUI, this, EventArgs.Empty);
			}
		}
		
		public Image BarImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._barImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._barImage = value;
				CapacityItem.InvokeHandler(this.RefreshUI, this, EventArgs.Empty);
			}
		}
		
		public DeviceCapacityType Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._type = value;
			}
		}
		
		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// With textCompare false the comparison is binary, so a value that differs only in
				// letter case still counts as a change and triggers a refresh.
				if (CapacityItem.CompareText(value, this._text, false) != 0)
				{
					this._text = value;
					this.RefreshUI(this, EventArgs.Empty);
				}
			}
		}
		
		public string CapacityText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._capacityText;
			}
		}
		
		public long Capacity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._capacity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Returning on an equal value skips reformatting and a repeated CalcCapacity call.
				if (this._capacity == value)
				{
					return;
				}
				this._capacity = value;
				this._capacityText = Utility.FormatFileSize(value);
				// Negative values and long.MaxValue give empty text. For example, -1 shows
				// nothing, while 1024 is formatted by Utility.FormatFileSize.
				if (this._capacity < 0L || this._capacity == long.MaxValue)
				{
					this._capacityText = "";
				}
				else
				{
					this._capacityText = Utility.FormatFileSize(this._capacity);
				}
				// This handler is still null while the constructor runs, so the initial capacity
				// never raises it.
				if (this.CalcCapacity != null)
				{
					this.CalcCapacity(this, EventArgs.Empty);
				}
			}
		}
		
		public bool ShowOneLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._showOneLine;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._showOneLine = value;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CapacityItem(Image imgIcon, Image imgBar, DeviceCapacityType t, long lngCapacity, string strText, EventHandler refreshUI, EventHandler calcCapacity, bool showOneLine = false)
		{
			CapacityItem.InitializeBase(this);
			this._icon = null;
			this._barImage = null;
			this._type = DeviceCapacityType.Unknown;
			// Because the field starts at -1, a constructor value of -1 hits the equality return
			// and CapacityText stays empty.
			this._capacity = -1L;
			this._capacityText = string.Empty;
			this._text = string.Empty;
			this._showOneLine = false;
			this._icon = imgIcon;
			this._barImage = imgBar;
			this._type = t;
			// Goes through the Capacity setter so that CapacityText is formatted. Both handlers
			// are assigned only after this call.
			CapacityItem.SetCapacity(this, lngCapacity);
			this._text = strText;
			this._showOneLine = showOneLine;
			this.RefreshUI = refreshUI;
			this.CalcCapacity = calcCapacity;
		}
		
		// The obfuscator's form of the base (object) constructor call: nothing more to do.
		private static void InitializeBase(object item)
		{
		}

		/// <summary>
		/// Casts the boxed arguments back to EventHandler and EventArgs and invokes the handler
		/// synchronously.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeHandler(object handler, object sender, object e)
		{
			((EventHandler)handler).Invoke(sender, (EventArgs)e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareText(object left, object right, bool textCompare)
		{
			// Uses Visual Basic string comparison and returns zero when the two strings are equal.
			return Operators.CompareString((string)left, (string)right, textCompare);
		}
		
		/// <summary>
		/// Assigns through the property, so the formatting and the change check both apply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCapacity(object item, long value)
		{
			((CapacityItem)item).Capacity = value;
		}
	}
}
