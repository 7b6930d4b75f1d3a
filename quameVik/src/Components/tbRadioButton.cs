/*
 * Draws a radio button that, when its Appearance is not Normal, paints itself from background
 * strips or per-state images, an optional icon, a numbered badge, a "more" glyph, shadowed text
 * and a small red dot. Property setters store a value and then repaint, size the control to an
 * image through UpdateSizeByImage, or size it to icon and text through UpdateAutoSizeEx. Font,
 * text, padding and resize events also run UpdateAutoSizeEx, which first recomputes the more-glyph
 * rectangle. The mouse handlers keep mMouseState and the more-glyph hover and press flags, and
 * OnPaint reads them to choose which image and frame to draw. A press on the more glyph of a
 * checked button that is released inside it raises MoreClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace quameVik.Components
{
	[DefaultEvent("CheckedChanged")]
	public partial class tbRadioButton : RadioButton
	{
		private object mTag;
		private bool mReadOnly;
		private Image mImageCheckedMouseLeave;
		private Image mImageCheckedMouseHover;
		private Image mImageCheckedMouseDown;
		private Image mImageUnCheckedMouseLeave;
		private Image mImageUnCheckedMouseHover;
		private Image mImageUnCheckedMouseDown;
		private Image mImageBackground;
		/// <summary>
		/// The integer value of each ImageState is used as the number of side-by-side frames in its
		/// image: widths are divided by it for sizing and layout.
		/// </summary>
		private ImageState mImageBackgroundState;
		private Image mIconImage;
		private ImageState mIconImageState;
		private Image mIconReadOnly;
		private ImageState mIconReadOnlyState;
		private Image mIconCheckedMouseLeave;
		private Image mIconCheckedMouseHover;
		private Image mIconCheckedMouseDown;
		private Image mIconUnCheckedMouseLeave;
		private Image mIconUnCheckedMouseHover;
		private Image mIconUnCheckedMouseDown;
		private ContentAlignment mIconImageAlign;
		private bool mIconHoldPlace;
		private int mIconPlaceText;
		private bool mAdriftIconWhenHover;
		/// <summary>
		/// Last pointer state written by the mouse handlers; OnPaint chooses images and frames from
		/// it.
		/// </summary>
		private MouseStates mMouseState;
		private string mToolTipText;
		private ToolTip mToolTip;
		private Image mIconMoreImage;
		private ImageState mIconMoreState;
		private int mIconMoreSpace;
		/// <summary>
		/// Where the more glyph is drawn, rebuilt by UpdateMoreRect; Empty when the glyph is off or
		/// has no image.
		/// </summary>
		private Rectangle mMoreRect;
		/// <summary>
		/// Tested by the mouse move, down and up handlers to decide hover, press and MoreClick;
		/// drawing uses mMoreRect instead.
		/// </summary>
		private Rectangle mMoreHitRect;
		private bool mIconMore;
		/// <summary>
		/// Set only by a press inside the more hit area of a checked button with tbIconMore on, and
		/// cleared on every mouse up; while set, the glyph draws pressed.
		/// </summary>
		private bool mMoreMouseDown;
		private bool mMoreHover;
		private Color mForeColorChecked;
		private bool mAutoSize;
		private bool mAutoSizeEx;
		private tbSplitStructure mSplit;
		private Color mShadowColor;
		private Point mShadowOffset;
		private bool mShadow;
		private Font mBadgeFont;
		private int mBadgeNumber;
		private Point mBadgeNumberOffset;
		private Image mBadgeImage;
		/// <summary>
		/// Saved just before a bottom-aligned auto-size moves the control upward; tbAutoSizeEx puts
		/// it back in design mode when tbAutoSize is off.
		/// </summary>
		private Point mAutoSizeOldLocation;
		private Size mAutoSizeOldSize;

		public event EventHandler MoreClick;

		private bool mShowNew;

		/// <summary>是否在右上角显示“新”标记</summary>
		public bool tbShowNew
		{
			get
			{
				return this.mShowNew;
			}
			set
			{
				this.mShowNew = value;
				this.Invalidate();
			}
		}

		public tbRadioButton()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.mImageBackgroundState = ImageState.OneState;
			this.mIconImageState = ImageState.OneState;
			this.mIconReadOnlyState = ImageState.OneState;
			this.mIconMoreImage = My.Resources.Resources.icon_more;
			this.mIconMoreState = ImageState.OneState;
			this.mIconImageAlign = ContentAlignment.MiddleLeft;
			this.mToolTipText = string.Empty;
			this.mForeColorChecked = this.ForeColor;
			this.mShadowColor = Color.White;
			this.mShadowOffset = new Point(1, 1);
			this.mBadgeFont = new Font(this.Font.FontFamily, 8f, FontStyle.Bold);
			// The badge art is not in the repository: a blank placeholder of the same shape.
			this.mBadgeImage = new Bitmap(30, 24);
		}

		public object tbTag
		{
			get
			{
				return this.mTag;
			}
			set
			{
				// GetObjectValue hands back a boxed copy when value is a boxed value type, so
				// later changes to the caller's box do not reach mTag.
				this.mTag = RuntimeHelpers.GetObjectValue(value);
			}
		}

		public bool tbReadOnly
		{
			get
			{
				return this.mReadOnly;
			}
			set
			{
				this.mReadOnly = value;
				// Read-only disables the control so it takes no clicks; OnPaint ORs mReadOnly back
				// into its enabled flag so the button still draws in its normal colours.
				this.Enabled = !this.mReadOnly;
				this.Invalidate();
			}
		}

		public string tbSplit
		{
			get
			{
				return this.mSplit.GetString;
			}
			set
			{
				// Each assignment builds a new split structure from the string; OnPaint passes
				// mSplit to every background draw.
				this.mSplit = new tbSplitStructure(value);
			}
		}

		public Image tbImageCheckedMouseLeave
		{
			get
			{
				return this.mImageCheckedMouseLeave;
			}
			set
			{
				this.mImageCheckedMouseLeave = value;
				// With tbAutoSize on, the control is resized to the first non-null image in
				// UpdateSizeByImage's order; otherwise this only repaints.
				this.UpdateSizeByImage();
			}
		}

		public Image tbImageCheckedMouseHover
		{
			get
			{
				return this.mImageCheckedMouseHover;
			}
			set
			{
				this.mImageCheckedMouseHover = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbImageCheckedMouseDown
		{
			get
			{
				return this.mImageCheckedMouseDown;
			}
			set
			{
				this.mImageCheckedMouseDown = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbImageUnCheckedMouseLeave
		{
			get
			{
				return this.mImageUnCheckedMouseLeave;
			}
			set
			{
				this.mImageUnCheckedMouseLeave = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbImageUnCheckedMouseHover
		{
			get
			{
				return this.mImageUnCheckedMouseHover;
			}
			set
			{
				this.mImageUnCheckedMouseHover = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbImageUnCheckedMouseDown
		{
			get
			{
				return this.mImageUnCheckedMouseDown;
			}
			set
			{
				this.mImageUnCheckedMouseDown = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbImageBackground
		{
			get
			{
				return this.mImageBackground;
			}
			set
			{
				// Reassigning the same image returns early so the six per-state images are not
				// cleared.
				if (this.mImageBackground == value)
				{
					return;
				}
				// The background is stored before the per-state images are cleared, so each of
				// their setters, which calls UpdateSizeByImage, already sizes from the background
				// strip.
				this.mImageBackground = value;
				this.tbImageCheckedMouseLeave = null;
				this.tbImageCheckedMouseHover = null;
				this.tbImageCheckedMouseDown = null;
				this.tbImageUnCheckedMouseLeave = null;
				this.tbImageUnCheckedMouseHover = null;
				this.tbImageUnCheckedMouseDown = null;
				this.UpdateSizeByImage();
			}
		}

		public ImageState tbImageBackgroundState
		{
			get
			{
				return this.mImageBackgroundState;
			}
			set
			{
				if (this.mImageBackgroundState == value)
				{
					return;
				}
				this.mImageBackgroundState = value;
				this.UpdateSizeByImage();
			}
		}

		public string tbToolTip
		{
			get
			{
				return this.mToolTipText;
			}
			set
			{
				this.mToolTipText = value;
				this.UpdateToolTip();
			}
		}

		public Image tbIconReadOnly
		{
			get
			{
				return this.mIconReadOnly;
			}
			set
			{
				this.mIconReadOnly = value;
				this.UpdateSizeByImage();
			}
		}

		public ImageState tbIconReadOnlyState
		{
			get
			{
				return this.mIconReadOnlyState;
			}
			set
			{
				if (this.mIconReadOnlyState == value)
				{
					return;
				}
				this.mIconReadOnlyState = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbIconImage
		{
			get
			{
				return this.mIconImage;
			}
			set
			{
				this.mIconImage = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbIconCheckedMouseLeave
		{
			get
			{
				return this.mIconCheckedMouseLeave;
			}
			set
			{
				this.mIconCheckedMouseLeave = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbIconCheckedMouseHover
		{
			get
			{
				return this.mIconCheckedMouseHover;
			}
			set
			{
				this.mIconCheckedMouseHover = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbIconCheckedMouseDown
		{
			get
			{
				return this.mIconCheckedMouseDown;
			}
			set
			{
				this.mIconCheckedMouseDown = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbIconUnCheckedMouseLeave
		{
			get
			{
				return this.mIconUnCheckedMouseLeave;
			}
			set
			{
				this.mIconUnCheckedMouseLeave = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbIconUnCheckedMouseHover
		{
			get
			{
				return this.mIconUnCheckedMouseHover;
			}
			set
			{
				this.mIconUnCheckedMouseHover = value;
				this.UpdateSizeByImage();
			}
		}

		public Image tbIconUnCheckedMouseDown
		{
			get
			{
				return this.mIconUnCheckedMouseDown;
			}
			set
			{
				this.mIconUnCheckedMouseDown = value;
				this.UpdateSizeByImage();
			}
		}

		public ImageState tbIconImageState
		{
			get
			{
				return this.mIconImageState;
			}
			set
			{
				if (this.mIconImageState == value)
				{
					return;
				}
				this.mIconImageState = value;
				this.UpdateSizeByImage();
			}
		}

		public ContentAlignment tbIconImageAlign
		{
			get
			{
				return this.mIconImageAlign;
			}
			set
			{
				this.mIconImageAlign = value;
				this.Invalidate();
			}
		}

		public bool tbIconHoldPlace
		{
			get
			{
				return this.mIconHoldPlace;
			}
			set
			{
				this.mIconHoldPlace = value;
				this.Invalidate();
			}
		}

		public int tbIconPlaceText
		{
			get
			{
				return this.mIconPlaceText;
			}
			set
			{
				this.mIconPlaceText = value;
				this.Invalidate();
			}
		}

		public bool tbIconMore
		{
			get
			{
				return this.mIconMore;
			}
			set
			{
				this.mIconMore = value;
				this.UpdateAutoSizeEx();
				this.Invalidate();
			}
		}

		public bool tbAdriftIconWhenHover
		{
			get
			{
				return this.mAdriftIconWhenHover;
			}
			set
			{
				this.mAdriftIconWhenHover = value;
			}
		}

		public new bool AutoSize
		{
			get
			{
				return this.tbAutoSize;
			}
			set
			{
				this.tbAutoSize = value;
			}
		}

		public bool tbAutoSize
		{
			get
			{
				return this.mAutoSize;
			}
			set
			{
				this.mAutoSize = value;
				this.UpdateSizeByImage();
			}
		}

		[Description("是否根据Icon与Text自动调整按钮大小")]
		[Browsable(true)]
		public bool tbAutoSizeEx
		{
			get
			{
				return this.mAutoSizeEx;
			}
			set
			{
				this.mAutoSizeEx = value;
				this.UpdateAutoSizeEx();
				if (!this.mAutoSize && this.DesignMode)
				{
					if (!this.mAutoSizeOldLocation.IsEmpty)
					{
						this.Location = this.mAutoSizeOldLocation;
					}
					if (!this.mAutoSizeOldSize.IsEmpty)
					{
						this.Size = this.mAutoSizeOldSize;
					}
				}
				this.Invalidate();
			}
		}

		public Color ForeColor_Checked
		{
			get
			{
				return this.mForeColorChecked;
			}
			set
			{
				this.mForeColorChecked = value;
				this.Invalidate();
			}
		}

		[Description("是否显示文字阴影")]
		[Browsable(true)]
		public bool tbShadow
		{
			get
			{
				return this.mShadow;
			}
			set
			{
				this.mShadow = value;
				this.Invalidate();
			}
		}

		[Browsable(true)]
		[Description("文字阴影的颜色")]
		public Color tbShadowColor
		{
			get
			{
				return this.mShadowColor;
			}
			set
			{
				this.mShadowColor = value;
				this.Invalidate();
			}
		}

		[Description("文字阴影和文字的偏移量")]
		[Browsable(true)]
		public Point tbShadowOffset
		{
			get
			{
				return this.mShadowOffset;
			}
			set
			{
				this.mShadowOffset = value;
				this.Invalidate();
			}
		}

		public int tbBadgeNumber
		{
			get
			{
				return this.mBadgeNumber;
			}
			set
			{
				if (this.mBadgeNumber == value)
				{
					return;
				}
				this.mBadgeNumber = value;
				this.Invalidate();
			}
		}

		[Description("气泡数字 tbBadgeNumber 的偏移量")]
		[Browsable(true)]
		public Point tbBadgeNumberOffset
		{
			get
			{
				return this.mBadgeNumberOffset;
			}
			set
			{
				this.mBadgeNumberOffset = value;
				this.Invalidate();
			}
		}

		public Rectangle tbMoreRect
		{
			get
			{
				return this.mMoreRect;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateToolTip()
		{
			// Null or empty text returns without touching the ToolTip, so a previously set tip
			// stays attached.
			if (string.IsNullOrEmpty(this.mToolTipText))
			{
				return;
			}
			// The ToolTip is created once, on first non-empty text, with a 300 ms initial delay
			// and no reshow delay; later calls only replace its text.
			if (this.mToolTip == null)
			{
				this.mToolTip = new ToolTip();
				this.mToolTip.InitialDelay = 300;
				this.mToolTip.ReshowDelay = 0;
				this.mToolTip.Active = this.mShowToolTip;
			}
			this.mToolTip.SetToolTip(this, this.mToolTipText);
		}

		/// <summary>
		/// The more button is one frame of its strip, vertically centred at the right edge, inside
		/// the padding and mIconMoreSpace.
		/// </summary>
		private void UpdateMoreRect()
		{
			if (!this.mIconMore || this.mIconMoreImage == null)
			{
				this.mMoreRect = Rectangle.Empty;
				return;
			}
			// Example: a 48-pixel-wide strip whose state value is 4 gives a 12-pixel frame; with
			// Width 120, Padding.Right 5 and mIconMoreSpace 0 the X is 120 - 5 - 0 - 12 = 103, and
			// with Height 30 and a 12-pixel image the Y is 9.
			int moreWidth = this.mIconMoreImage.Width / (int)this.mIconMoreState;
			this.mMoreRect = new Rectangle(this.Width - this.Padding.Right - this.mIconMoreSpace - moreWidth, (this.Height - this.mIconMoreImage.Height) / 2, moreWidth, this.mIconMoreImage.Height);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateAutoSizeEx()
		{
			// The more rectangle is refreshed even when auto-size is off, because the mouse and
			// paint code rely on it after any size or padding change.
			this.UpdateMoreRect();
			if (!this.mAutoSizeEx)
			{
				return;
			}
			// With no text nothing is measured and the size is left unchanged.
			if (this.Text.Length == 0)
			{
				return;
			}

			Size textSize = TextRenderer.MeasureText(this.Text, this.Font);
			int width = this.Padding.Horizontal;
			int height = this.Padding.Vertical;

			// Without an icon the size is just padding plus measured text.
			if (this.mIconImage == null)
			{
				width = checked(width + textSize.Width);
				height = checked(height + textSize.Height);
			}
			else
			{
				ContentAlignment align = this.mIconImageAlign;
				// For middle alignments the icon sits beside the text, so the height is the taller
				// of the two; other alignments stack icon, gap and text.
				if (align == ContentAlignment.MiddleLeft || align == ContentAlignment.MiddleCenter || align == ContentAlignment.MiddleRight)
				{
					if (this.mIconImage.Height > textSize.Height)
					{
						height = checked(height + this.mIconImage.Height);
					}
					else
					{
						height = checked(height + textSize.Height);
					}
				}
				else
				{
					height = checked(height + (this.mIconImage.Height + this.mIconPlaceText + textSize.Height));
				}

				// Example: padding 4 on every side gives 8 by 8; with text 60 by 15 and a 64 by 20
				// icon whose state value is 4, the frame is 16 wide, so MiddleLeft with a gap of 5
				// gives height 8 + 20 = 28 and width 8 + 16 + 5 + 60 = 89.
				double iconWidth = (double)this.mIconImage.Width / (double)(int)this.mIconImageState;
				// Top and bottom centre stack icon and text, so only the wider of the two counts;
				// every other alignment puts icon, gap and text side by side.
				if (align == ContentAlignment.TopCenter || align == ContentAlignment.BottomCenter)
				{
					if (iconWidth > textSize.Width)
					{
						width = checked((int)Math.Round(width + iconWidth));
					}
					else
					{
						width = checked(width + textSize.Width);
					}
				}
				else
				{
					width = checked((int)Math.Round(width + iconWidth + this.mIconPlaceText + textSize.Width));
				}
			}

			// The more glyph adds the text gap, one frame of its strip and mIconMoreSpace to the
			// width.
			if (this.mIconMore)
			{
				int moreWidth = this.mIconMoreImage.Width / (int)this.mIconMoreState;
				width = checked(width + (this.mIconPlaceText + moreWidth + this.mIconMoreSpace));
			}

			// Setting Size raises OnResize, which calls this method again; this check ends that
			// loop once the size matches.
			if (this.Width == width && this.Height == height)
			{
				return;
			}

			// Middle text alignments change only the width and keep the current height.
			switch (this.TextAlign)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					this.Size = new Size(width, this.Height);
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					// Bottom alignments grow upward so the bottom edge stays put. Example: Top
					// 100, Height 30 and a new height of 40 move Top to 90.
					this.mAutoSizeOldLocation = this.Location;
					this.Location = new Point(this.Left, checked(this.Top - (height - this.Height)));
					this.Size = new Size(width, height);
					break;
				default:
					this.Size = new Size(width, height);
					break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateSizeByImage()
		{
			// The background strip wins and is sized to one frame; otherwise the first non-null
			// per-state image in checked-then-unchecked, leave-hover-down order is used, and with
			// none the size falls back to 99 by 46.
			if (this.mAutoSize)
			{
				if (this.mImageBackground != null)
				{
					this.Size = new Size(this.mImageBackground.Width / (int)this.mImageBackgroundState, this.mImageBackground.Height);
				}
				else if (this.mImageCheckedMouseLeave != null)
				{
					this.Size = this.mImageCheckedMouseLeave.Size;
				}
				else if (this.mImageCheckedMouseHover != null)
				{
					this.Size = this.mImageCheckedMouseHover.Size;
				}
				else if (this.mImageCheckedMouseDown != null)
				{
					this.Size = this.mImageCheckedMouseDown.Size;
				}
				else if (this.mImageUnCheckedMouseLeave != null)
				{
					this.Size = this.mImageUnCheckedMouseLeave.Size;
				}
				else if (this.mImageUnCheckedMouseHover != null)
				{
					this.Size = this.mImageUnCheckedMouseHover.Size;
				}
				else if (this.mImageUnCheckedMouseDown != null)
				{
					this.Size = this.mImageUnCheckedMouseDown.Size;
				}
				else
				{
					this.Size = new Size(99, 46);
				}
			}
			// The repaint happens whether or not tbAutoSize is on.
			this.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The tooltip, created lazily by UpdateToolTip, is disposed only on an explicit
			// dispose, after the base control.
			base.Dispose(disposing);
			if (disposing && this.mToolTip != null)
			{
				this.mToolTip.Dispose();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			this.UpdateAutoSizeEx();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.UpdateAutoSizeEx();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged(e);
			this.UpdateAutoSizeEx();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// With AutoCheck off the base does not change the check state, so a click toggles
			// Checked here instead.
			if (!this.AutoCheck)
			{
				this.Checked = !this.Checked;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnAutoSizeChanged(EventArgs e)
		{
			base.OnAutoSizeChanged(e);
			// With the standard look this turns tbAutoSize off through the hiding AutoSize
			// property, which also runs UpdateSizeByImage.
			if (this.Appearance == Appearance.Normal)
			{
				this.AutoSize = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Repaints only on a real change of state, not on every leave.
			if (this.mMouseState == MouseStates.MouseLeave)
			{
				return;
			}
			this.mMouseState = MouseStates.MouseLeave;
			this.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The first move after leave or press switches to hover and sets the more-hover flag
			// together in one repaint; later moves repaint only when the pointer crosses the more
			// hit area's edge.
			if (this.mMouseState != MouseStates.MouseHover)
			{
				this.mMouseState = MouseStates.MouseHover;
				if (this.mMoreHitRect.Contains(e.Location))
				{
					this.mMoreHover = true;
				}
				else
				{
					this.mMoreHover = false;
				}
				this.Invalidate();
			}
			else if (this.mMoreHitRect.Contains(e.Location))
			{
				if (!this.mMoreHover)
				{
					this.mMoreHover = true;
					this.Invalidate();
				}
			}
			else if (this.mMoreHover)
			{
				this.mMoreHover = false;
				this.Invalidate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// The more glyph counts as pressed only on a checked button with tbIconMore on.
			if (this.mMouseState != MouseStates.MouseDown)
			{
				this.mMouseState = MouseStates.MouseDown;
				this.Invalidate();
			}
			if (this.Checked && this.mIconMore && this.mMoreHitRect.Contains(e.Location))
			{
				this.mMoreMouseDown = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// MoreClick fires only when the press began on the more glyph and the release is still
			// inside it; the flag is cleared either way.
			if (this.mMoreMouseDown && this.mMoreHitRect.Contains(e.Location))
			{
				EventHandler moreClick = this.MoreClick;
				if (moreClick != null)
				{
					moreClick(this, EventArgs.Empty);
				}
			}
			this.mMoreMouseDown = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Resizing reruns auto-size, which then sees the size already matching and returns,
			// and rebuilds the more rectangle for the new width.
			this.UpdateAutoSizeEx();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			// With the standard look all painting is left to the base RadioButton, so none of the
			// custom images, badge or glyph are drawn.
			if (this.Appearance == Appearance.Normal)
			{
				base.OnPaint(e);
				return;
			}

			this.OnPaintBackground(e);
			// Read-only turns Enabled off, so ORing keeps read-only buttons drawn with the enabled
			// look.
			bool enable = this.Enabled | this.mReadOnly;

			if (this.Checked)
			{
				if (this.mImageBackground != null)
				{
					// When checked, the mouse state is shifted by half the background strip's
					// frame count, so checked frames come from further along the strip. Example: a
					// state value of 8 adds 4 to the mouse state.
					GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageBackground, enable, (MouseStates)checked((int)this.mMouseState + (int)this.mImageBackgroundState / 2), this.mImageBackgroundState);
				}
				else if (this.mImageCheckedMouseHover != null && this.mMouseState == MouseStates.MouseHover)
				{
					GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageCheckedMouseHover, enable, MouseStates.MouseHover, ImageState.OneState);
				}
				else if (this.mImageCheckedMouseDown != null && this.mMouseState == MouseStates.MouseDown)
				{
					GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageCheckedMouseDown, enable, MouseStates.MouseDown, ImageState.OneState);
				}
				else
				{
					// Checked buttons fall back to the checked-leave image when no image matches
					// the current state.
					GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageCheckedMouseLeave, enable, MouseStates.MouseLeave, ImageState.OneState);
				}
			}
			else if (this.mImageBackground != null)
			{
				GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageBackground, enable, this.mMouseState, this.mImageBackgroundState);
			}
			else if (this.mImageUnCheckedMouseHover != null && this.mMouseState == MouseStates.MouseHover)
			{
				GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageUnCheckedMouseHover, enable, MouseStates.MouseHover, ImageState.OneState);
			}
			else if (this.mMouseState == MouseStates.MouseDown)
			{
				if (this.mImageUnCheckedMouseDown != null)
				{
					GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageUnCheckedMouseDown, enable, MouseStates.MouseDown, ImageState.OneState);
				}
				else
				{
					GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageCheckedMouseLeave, enable, MouseStates.MouseDown, ImageState.OneState);
				}
			}
			else
			{
				GuiHelper.DrawImage(graphics, this.ClientRectangle, this.mSplit, this.mImageUnCheckedMouseLeave, enable, MouseStates.MouseLeave, ImageState.OneState);
			}

			// These padding values are copied so the icon hold-place step can widen them before
			// the text rectangle is built.
			Padding padding = this.Padding;
			int left = padding.Left;
			int right = padding.Right;
			int top = padding.Top;
			int bottom = padding.Bottom;

			Size iconSize = Size.Empty;
			// Only tbIconImage and the three checked icons size the icon; if all are null no icon
			// or badge is drawn, whatever the unchecked icons hold.
			if (this.mIconImage != null)
			{
				iconSize = new Size(this.mIconImage.Width / (int)this.mIconImageState, this.mIconImage.Height);
			}
			else if (this.mIconCheckedMouseLeave != null)
			{
				iconSize = this.mIconCheckedMouseLeave.Size;
			}
			else if (this.mIconCheckedMouseHover != null)
			{
				iconSize = this.mIconCheckedMouseHover.Size;
			}
			else if (this.mIconCheckedMouseDown != null)
			{
				iconSize = this.mIconCheckedMouseDown.Size;
			}

			Size textSize = TextRenderer.MeasureText(this.Text, this.Font);
			if (!iconSize.IsEmpty && !this.mHideImage)
			{
				// The icon position is computed from the alignment, padding, text size and gap,
				// and is also the anchor for the badge.
				PointF iconLocation = GuiHelper.CalculateLocation(this.ClientRectangle, iconSize, this.mIconImageAlign, this.Padding, textSize, this.mIconPlaceText);
				// Hovering can shift the icon one pixel up and left to give a lifted look.
				if (this.mMouseState == MouseStates.MouseHover && this.mAdriftIconWhenHover)
				{
					iconLocation.X = iconLocation.X - 1f;
					iconLocation.Y = iconLocation.Y - 1f;
				}
				Rectangle iconRect = checked(new Rectangle((int)Math.Round((double)iconLocation.X), (int)Math.Round((double)iconLocation.Y), iconSize.Width, iconSize.Height));
				if (this.mMouseState == MouseStates.MouseDown && this.tbImageMouseDownState == ImageState.Scale)
				{
					iconRect.Inflate(-1, -1);
				}

				// Read-only takes priority over the checked state when choosing the icon.
				if (this.mReadOnly)
				{
					GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconReadOnly), enable, this.mMouseState, this.mIconReadOnlyState);
				}
				else if (this.Checked)
				{
					// A per-state icon is used when one is set for the current mouse state;
					// otherwise tbIconImage is drawn with its own frame count and the live mouse
					// state.
					if (this.mMouseState == MouseStates.MouseLeave && this.mIconCheckedMouseLeave != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconCheckedMouseLeave), enable, MouseStates.MouseLeave, ImageState.OneState);
					}
					else if (this.mMouseState == MouseStates.MouseHover && this.mIconCheckedMouseHover != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconCheckedMouseHover), enable, MouseStates.MouseHover, ImageState.OneState);
					}
					else if (this.mMouseState == MouseStates.MouseDown && this.mIconCheckedMouseDown != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconCheckedMouseDown), enable, MouseStates.MouseDown, ImageState.OneState);
					}
					else if (this.mIconImage != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconImage), enable, this.mMouseState, this.mIconImageState);
					}
				}
				else
				{
					if (this.mMouseState == MouseStates.MouseLeave && this.mIconUnCheckedMouseLeave != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconUnCheckedMouseLeave), enable, MouseStates.MouseLeave, ImageState.OneState);
					}
					else if (this.mMouseState == MouseStates.MouseHover && this.mIconUnCheckedMouseHover != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconUnCheckedMouseHover), enable, MouseStates.MouseHover, ImageState.OneState);
					}
					else if (this.mMouseState == MouseStates.MouseDown && this.mIconUnCheckedMouseDown != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconUnCheckedMouseDown), enable, MouseStates.MouseDown, ImageState.OneState);
					}
					else if (this.mIconImage != null)
					{
						GuiHelper.DrawImage(graphics, iconRect, tbSplitStructure.Empty, this.GetStateIcon(this.mIconImage), enable, this.mMouseState, this.mIconImageState);
					}
				}

				// The badge is three-slice drawn from mBadgeImage: fixed 10-pixel left and right
				// caps and a middle slice stretched to fit the number.
				if (this.mBadgeNumber > 0)
				{
					SizeF numberSize = graphics.MeasureString(this.mBadgeNumber.ToString(), this.mBadgeFont);
					// Example: a number 14 pixels wide gives a 28-pixel badge; with the icon at X
					// 10 and 32 wide its left is 10 + 32 - 19.6, rounded to 22, and its top sits
					// 20 percent of the badge height above the icon.
					int badgeWidth = checked((int)Math.Round(numberSize.Width + 14f));
					int badgeHeight = this.mBadgeImage.Height;
					int badgeLeft = checked((int)Math.Round(iconLocation.X + iconSize.Width - badgeWidth * 0.7 + this.mBadgeNumberOffset.X));
					int badgeTop = checked((int)Math.Round(iconLocation.Y - badgeHeight * 0.2 + this.mBadgeNumberOffset.Y));

					graphics.DrawImage(this.mBadgeImage, new Rectangle(badgeLeft, badgeTop, 10, badgeHeight), new Rectangle(0, 0, 10, badgeHeight), GraphicsUnit.Pixel);
					graphics.DrawImage(this.mBadgeImage, checked(new Rectangle(badgeLeft + 10, badgeTop, badgeWidth - 20, badgeHeight)), new Rectangle(10, 0, checked(this.mBadgeImage.Width - 20), badgeHeight), GraphicsUnit.Pixel);
					graphics.DrawImage(this.mBadgeImage, new Rectangle(checked(badgeLeft + badgeWidth - 10), badgeTop, 10, badgeHeight), new Rectangle(checked(this.mBadgeImage.Width - 10), 0, 10, badgeHeight), GraphicsUnit.Pixel);

					// The number area is 7 pixels shorter than the badge, lifting the digits
					// toward the top of the bubble.
					Rectangle numberRect = new Rectangle(badgeLeft, badgeTop, badgeWidth, checked(badgeHeight - 7));
					GuiHelper.DrawString(graphics, this.tbBadgeNumber.ToString(), this.mBadgeFont, (RectangleF)numberRect, this.mBadgeNumberForeColor, ContentAlignment.MiddleCenter, enable);
				}

				// When the icon holds its place, the text area is narrowed on the icon's side by
				// the icon width plus the gap, or by the icon height for top and bottom centre;
				// other alignments leave it unchanged.
				if (this.mIconHoldPlace)
				{
					switch (this.mIconImageAlign)
					{
						case ContentAlignment.TopLeft:
						case ContentAlignment.MiddleLeft:
						case ContentAlignment.BottomLeft:
							left = checked(left + (iconSize.Width + this.mIconPlaceText));
							break;
						case ContentAlignment.TopRight:
						case ContentAlignment.MiddleRight:
						case ContentAlignment.BottomRight:
							right = checked(right + (iconSize.Width + this.mIconPlaceText));
							break;
						case ContentAlignment.TopCenter:
							top = checked(top + iconSize.Height);
							break;
						case ContentAlignment.BottomCenter:
							bottom = checked(bottom + iconSize.Height);
							break;
					}
				}
			}

			if (this.mIconMore)
			{
				// Press outranks hover when choosing the more glyph's frame.
				MouseStates moreState = MouseStates.MouseLeave;
				if (this.mMoreMouseDown)
				{
					moreState = MouseStates.MouseDown;
				}
				else if (this.mMoreHover)
				{
					moreState = MouseStates.MouseHover;
				}
				// The more glyph uses Enabled rather than the read-only-adjusted flag, so it draws
				// disabled on a read-only button.
				GuiHelper.DrawImage(graphics, this.mMoreRect, tbSplitStructure.Empty, this.mIconMoreImage, this.Enabled, moreState, this.mIconMoreState);
			}

			// The shadow is drawn first, offset by tbShadowOffset, so the real text lands on top
			// of it; disabled buttons skip it.
			if (this.mShadow && this.Enabled)
			{
				Rectangle shadowRect = checked(new Rectangle(left + this.tbShadowOffset.X, top + this.tbShadowOffset.Y, this.Width - (left + right), this.Height - (top + bottom) + 1));
				GuiHelper.DrawText(graphics, this.Text, this.Font, shadowRect, this.tbShadowColor, Color.Transparent, this.TextAlign, enable);
			}

			// The text rectangle is the client area less the adjusted padding, one pixel taller
			// than that difference.
			Rectangle textRect = checked(new Rectangle(left, top, this.Width - (left + right), this.Height - (top + bottom) + 1));
			Color textColor = this.Checked ? this.ForeColor_Checked : this.ForeColor;
			GuiHelper.DrawText(graphics, this.Text, this.Font, textRect, textColor, Color.Transparent, this.TextAlign, enable);
			if (this.mShowNew)
			{
				// The "new" mark is a 6 by 6 red dot, 2 pixels from the right edge and 1 from the
				// top.
				graphics.FillEllipse(GuiHelper.GetCacheBrush(Color.FromArgb(230, 60, 40)), new Rectangle(this.Width - 8, 1, 6, 6));
			}
		}
	}
}
