/*
 * A DataGridView cell drawn as an image button whose face follows the mouse. The mouse event
 * overrides store a MouseStates value in mouseState and call Invalidate. Paint then reads that
 * state and draws the matching state image, or else the general background image, or else a plain
 * fill. It draws the cell's value as text on top, after an optional shadow pass. The tb-prefixed
 * properties hold the look of the button, and most of their setters call Invalidate so the next
 * Paint uses the new value. Clone copies those settings onto a fresh cell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
namespace quameVik.Components
{
	public class tbDataGridViewButtonCell : tbDataGridViewCell
	{
		/// <summary>
		/// Drawn in the MouseLeave state and also after MouseUp, since Paint maps both states to
		/// this image.
		/// </summary>
		private Image imageMouseLeave;

		/// <summary>
		/// Sets defaults: the background is drawn as one state, text is black and centred, the icon
		/// sits left, the shadow is white and the button is 60 by 24.
		/// </summary>
		public tbDataGridViewButtonCell()
		{
			backgroundImageState = ImageState.OneState;
			buttonText = string.Empty;
			toolTipText = string.Empty;
			textColor = Color.Black;
			textAlign = ContentAlignment.MiddleCenter;
			iconImageAlign = ContentAlignment.MiddleLeft;
			shadowColor = Color.White;
			size = new Size(60, 24);
		}

		private Image imageMouseHover;

		private Image imageMouseDown;

		private Image imageDisabled;

		/// <summary>
		/// Holds the default enum value until a mouse event first sets it; Paint picks the face
		/// image from it.
		/// </summary>
		private MouseStates mouseState;

		private string buttonText;

		private Color textColor;

		private ContentAlignment textAlign;

		private Image iconImage;

		private ContentAlignment iconImageAlign;

		private bool iconHoldPlace;

		private bool iconMore;

		private bool adriftIconWhenHover;

		private string toolTipText;

		private Color toolTipColor;

		private Font toolTipFont;

		private bool showToolTipOnButton;

		private Image backgroundImage;

		private ImageState backgroundImageState;

		private bool isChecked;

		/// <summary>
		/// Passed to every GuiHelper.DrawImage call. It is set through tbSplit, and Clone assigns
		/// it directly.
		/// </summary>
		private tbSplitStructure split;

		/// <summary>
		/// Paint reads only Height from this; the button's width comes from the cell width minus
		/// 20.
		/// </summary>
		private Size size;

		private Color shadowColor;

		private Point shadowOffset;

		private bool shadow;

		private int badgeNumber;

		private ToolTip toolTip;

		private bool isShowAlayse;

		public string tbSplit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return split.GetString;
			}
			set
			{
				// Each assignment builds a new structure from the string, and the getter reads it
				// back through GetString.
				split = new tbSplitStructure(value);
			}
		}

		public Image tbImageMouseLeave
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageMouseLeave;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageMouseLeave = value;
				// The first state image assigned while no background exists also becomes the
				// background, in OneState. For example, setting the hover image and then the leave
				// image leaves the hover image as the background.
				if (backgroundImage == null)
				{
					backgroundImageState = ImageState.OneState;
					backgroundImage = value;
				}
				Invalidate();
			}
		}

		public Image tbImageMouseHover
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageMouseHover;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageMouseHover = value;
				if (backgroundImage == null)
				{
					backgroundImageState = ImageState.OneState;
					backgroundImage = value;
				}
				Invalidate();
			}
		}

		public Image tbImageMouseDown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageMouseDown;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageMouseDown = value;
				if (backgroundImage == null)
				{
					backgroundImageState = ImageState.OneState;
					backgroundImage = value;
				}
				Invalidate();
			}
		}

		public Image tbImageDisabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageDisabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageDisabled = value;
				if (backgroundImage == null)
				{
					backgroundImageState = ImageState.OneState;
					backgroundImage = value;
				}
				Invalidate();
			}
		}

		public Color tbTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return textColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				textColor = value;
				Invalidate();
			}
		}

		public ContentAlignment tbTextAlign
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return textAlign;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				textAlign = value;
				Invalidate();
			}
		}

		public Image tbIconImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return iconImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				iconImage = value;
				Invalidate();
			}
		}

		public ContentAlignment tbIconImageAlign
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return iconImageAlign;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				iconImageAlign = value;
				Invalidate();
			}
		}

		public bool tbIconHoldPlace
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return iconHoldPlace;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				iconHoldPlace = value;
				Invalidate();
			}
		}

		public bool tbIconMore
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return iconMore;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				iconMore = value;
				Invalidate();
			}
		}

		[Description("显示在按钮上的提示文字颜色，仅在允许在按钮上显示提示文本的时候有效")]
		public Color tbToolTipColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return toolTipColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				toolTipColor = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Description("显示在按钮上的提示文字字体，仅在允许在按钮上显示提示文本的时候有效")]
		public Font tbToolTipFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return toolTipFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				toolTipFont = value;
				Invalidate();
			}
		}

		public bool tbShowToolTipOnButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showToolTipOnButton;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showToolTipOnButton = value;
				Invalidate();
			}
		}

		public bool tbAdriftIconWhenHover
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return adriftIconWhenHover;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				adriftIconWhenHover = value;
				Invalidate();
			}
		}

		[Description("是否显示文字阴影")]
		[Browsable(true)]
		public bool tbShadow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return shadow;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				shadow = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Description("文字阴影的颜色")]
		public Color tbShadowColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return shadowColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				shadowColor = value;
				Invalidate();
			}
		}

		[Description("文字阴影和文字的偏移量")]
		[Browsable(true)]
		public Point tbShadowOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return shadowOffset;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				shadowOffset = value;
				Invalidate();
			}
		}

		public int tbBadgeNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return badgeNumber;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Repaints only when the number actually changes, so assigning the same value
				// costs nothing.
				if (badgeNumber != value)
				{
					badgeNumber = value;
					Invalidate();
				}
			}
		}

		public Size tbSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return size;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Like the badge number, this requests a repaint only on a real change.
				if (size != value)
				{
					size = value;
					Invalidate();
				}
			}
		}

		public Image tbBackgroundImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return backgroundImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				backgroundImage = value;
				Invalidate();
			}
		}

		public ImageState tbBackgroundImageState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return backgroundImageState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				backgroundImageState = value;
				Invalidate();
			}
		}

		public bool tbIsShowAlayse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isShowAlayse;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isShowAlayse = value;
			}
		}

		public override object DefaultNewRowValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// New rows start with whatever this call returns; Paint then draws that value as
				// the button text.
				return f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(113906);
			}
		}

		public override Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Values are always reported as strings, and the setter discards any assigned
				// type.
				return typeof(string);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			tbDataGridViewButtonCell a = new tbDataGridViewButtonCell();
			// tbClone runs first. The settings of this class are then copied through the public
			// setters, each of which invalidates the new cell.
			tbClone(a);
			a.tbAdriftIconWhenHover = tbAdriftIconWhenHover;
			a.tbBadgeNumber = tbBadgeNumber;
			a.tbIconHoldPlace = tbIconHoldPlace;
			a.tbIconImage = tbIconImage;
			a.tbIconImageAlign = tbIconImageAlign;
			a.tbIconMore = tbIconMore;
			// These state images are copied before the background. If the source has a disabled
			// image, that setter briefly makes it the clone's background. This stays in effect
			// until the background is assigned further down.
			a.tbImageDisabled = tbImageDisabled;
			a.tbImageMouseDown = tbImageMouseDown;
			a.tbImageMouseHover = tbImageMouseHover;
			a.tbImageMouseLeave = tbImageMouseLeave;
			a.tbShadow = tbShadow;
			a.tbShadowColor = tbShadowColor;
			a.tbShadowOffset = tbShadowOffset;
			a.tbShowToolTipOnButton = tbShowToolTipOnButton;
			// Copied as a field, which skips the string round trip through tbSplit.
			a.split = split;
			a.tbTextAlign = tbTextAlign;
			a.tbTextColor = tbTextColor;
			a.tbToolTipColor = tbToolTipColor;
			a.tbToolTipFont = tbToolTipFont;
			a.tbSize = tbSize;
			// Copying the background after the state images overwrites any background those
			// setters put in place. The state is then restored on the following line.
			a.tbBackgroundImage = tbBackgroundImage;
			a.tbBackgroundImageState = tbBackgroundImageState;
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			base.Paint(g, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			// Total horizontal inset, so the button sits 10 pixels in from each side of the cell.
			int a = 20;
			// Example: a cell at X 100, Y 50, width 120 and height 30, with size.Height 24, gives
			// a rectangle at (110, 53) that is 100 by 24. The top is 50 + (30 - 24) / 2. A cell
			// shorter than size.Height pushes the top above the cell, and a cell narrower than 20
			// gives a negative width. The checked block throws OverflowException if the integer
			// arithmetic overflows.
			Rectangle o = checked(new Rectangle((int)Math.Round((double)cellBounds.X + (double)a / 2.0), (int)Math.Round((double)cellBounds.Y + ((double)cellBounds.Height - (double)size.Height) / 2.0), cellBounds.Width - a, size.Height));
			// A state image is drawn only if it is set. Otherwise the chain falls through to the
			// background image, which uses Enabled and backgroundImageState. State images are
			// always drawn as enabled and in OneState.
			if (imageMouseLeave != null && mouseState == MouseStates.MouseLeave)
			{
				GuiHelper.DrawImage(g, o, split, imageMouseLeave, true, MouseStates.MouseLeave, ImageState.OneState);
			}
			else if (imageMouseHover != null && mouseState == MouseStates.MouseHover)
			{
				GuiHelper.DrawImage(g, o, split, imageMouseHover, true, MouseStates.MouseHover, ImageState.OneState);
			}
			else if (imageMouseDown != null && mouseState == MouseStates.MouseDown)
			{
				GuiHelper.DrawImage(g, o, split, imageMouseDown, true, MouseStates.MouseDown, ImageState.OneState);
			}
			else if (imageMouseLeave != null && mouseState == MouseStates.MouseUp)
			{
				GuiHelper.DrawImage(g, o, split, imageMouseLeave, true, MouseStates.MouseLeave, ImageState.OneState);
			}
			else if (backgroundImage != null)
			{
				GuiHelper.DrawImage(g, o, split, backgroundImage, Enabled, MouseStates.MouseLeave, backgroundImageState);
			}
			else
			{
				// With no image to show, the button area is filled with the grid's own background
				// colour, using a cached brush.
				g.FillRectangle(GuiHelper.GetCacheBrush(DataGridView.BackgroundColor), o);
			}
			// The shadow is skipped on a disabled cell, so disabled text has no shadow.
			if (tbShadow && Enabled)
			{
				// The offset is subtracted, so a positive offset moves the shadow up and left. An
				// offset of (1, 1) with the button at (110, 53) puts the shadow at (109, 52). The
				// shadow is drawn before the main text so that the text covers it.
				Rectangle s = new Rectangle(o.Location - new Size(tbShadowOffset), o.Size);
				// Both text passes draw the value passed to Paint, not buttonText, using the cell style's
				// font.
				GuiHelper.DrawText(g, Conversions.ToString(value), cellStyle.Font, s, tbShadowColor, Color.Transparent, tbTextAlign, Enabled);
			}
			// The main text is drawn in the button rectangle with the chosen colour and alignment,
			// over any shadow.
			GuiHelper.DrawText(g, Conversions.ToString(value), cellStyle.Font, o, tbTextColor, Color.Transparent, tbTextAlign, Enabled);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			// Invalidates only when the state changes, then lets the base cell raise its own
			// handling.
			if (mouseState != MouseStates.MouseDown)
			{
				mouseState = MouseStates.MouseDown;
				Invalidate();
			}
			base.OnMouseDown(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
		{
			// Paint shows the leave image for this state, so a release returns the button to its
			// resting face.
			if (mouseState != MouseStates.MouseUp)
			{
				mouseState = MouseStates.MouseUp;
				Invalidate();
			}
			base.OnMouseUp(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
		{
			// When no left button is held and the background is not the hover image, a repaint is
			// requested even if the state is already MouseHover.
			if (e.Button != MouseButtons.Left)
			{
				if (backgroundImage != imageMouseHover)
				{
					Invalidate();
				}
			}
			// The state becomes MouseHover whatever button is held. Dragging after a press
			// therefore replaces the pressed face with the hover face.
			if (mouseState != MouseStates.MouseHover)
			{
				mouseState = MouseStates.MouseHover;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(int rowIndex)
		{
			// Leaving the cell restores the resting face; the repaint happens only if the state
			// differed.
			if (mouseState != MouseStates.MouseLeave)
			{
				mouseState = MouseStates.MouseLeave;
				Invalidate();
			}
			base.OnMouseLeave(rowIndex);
		}
	}
}
