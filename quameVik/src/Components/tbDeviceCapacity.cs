/*
 * A WinForms panel that draws a device's storage use as a segmented bar with labelled categories.
 * It keeps one CapacityItem per category plus a total. Text and icons are drawn first, then the
 * bar: a background image across the whole bar, with each category's slice drawn over it.
 * Item_CapacityChanged recomputes the bar rectangles and repaints, and Item_Invalidated repaints.
 * While canRedraw is false, both handlers skip that work; EndUpdate then catches up in one pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace quameVik.Components
{
	public partial class tbDeviceCapacity : Panel
	{
		
		/// <summary>
		/// Layout areas read by OnPaint and DrawBars. OnResize fills them through LayoutRectangles,
		/// and UpdateBarRectangles recomputes them when a capacity changes.
		/// </summary>
		private Rectangle totalTextRect;
		
		private Rectangle leftRect;
		
		private Rectangle rightRect;
		
		private Rectangle barRect;
		
		private Rectangle audioBarRect;
		
		private Rectangle videoBarRect;

		
		private Rectangle cameraBarRect;
		
		private Rectangle appBarRect;
		
		private Rectangle ebookBarRect;
		
		private Rectangle otherBarRect;
		
		private Rectangle availableBarRect;
		
		private Rectangle audioTextRect;
		
		private Rectangle videoTextRect;
		
		private Rectangle cameraTextRect;
		
		private Rectangle appTextRect;
		
		private Rectangle ebookTextRect;
		
		private Rectangle otherTextRect;
		
		private Rectangle availableTextRect;
		
		/// <summary>
		/// While false, the item handlers neither relayout nor repaint; BeginUpdate clears it and
		/// EndUpdate sets it.
		/// </summary>
		private bool canRedraw;
		
		/// <summary>
		/// Set by Item_CapacityChanged so EndUpdate knows the bar rectangles need recomputing.
		/// </summary>
		private bool capacityChanged;
		
		private CapacityItem totalCapacity;
		
		private CapacityItem audioCapacity;
		
		private CapacityItem videoCapacity;
		
		private CapacityItem cameraCapacity;
		
		private CapacityItem appCapacity;
		
		private CapacityItem ebookCapacity;
		
		private CapacityItem otherCapacity;
		
		private CapacityItem availableCapacity;

		/// <summary>
		/// Passed with the available bar image to GuiHelper.DrawImage to paint the bar background;
		/// BackgroundSplit exposes its GetString.
		/// </summary>
		private tbSplitStructure backgroundSplit;

		/// <summary>
		/// Hidden from the designer's property grid. Like the other category setters, this one only
		/// stores the item and neither relayouts nor repaints.
		/// </summary>
		[Browsable(false)]
		public CapacityItem TotalCapacity
		{
			
			get
			{
				return totalCapacity;
			}
			
			set
			{
				totalCapacity = (value);
			}
		}

		[Browsable(false)]
		public CapacityItem AudioCapacity
		{
			
			get
			{
				return audioCapacity;
			}
			
			set
			{
				audioCapacity = (value);
			}
		}

		[Browsable(false)]
		public CapacityItem VedioCapacity
		{
			
			get
			{
				return videoCapacity;
			}
			
			set
			{
				videoCapacity = (value);
			}
		}

		[Browsable(false)]
		public CapacityItem CameraCapacity
		{
			
			get
			{
				return cameraCapacity;
			}
			
			set
			{
				cameraCapacity = (value);
			}
		}

		[Browsable(false)]
		public CapacityItem AppCapacity
		{
			
			get
			{
				return appCapacity;
			}
			
			set
			{
				appCapacity = (value);
			}
		}

		[Browsable(false)]
		public CapacityItem EBookCapacity
		{
			
			get
			{
				return ebookCapacity;
			}
			
			set
			{
				ebookCapacity = (value);
			}
		}

		[Browsable(false)]
		public CapacityItem OtherCapacity
		{
			
			get
			{
				return otherCapacity;
			}
			
			set
			{
				otherCapacity = (value);
			}
		}

		[Browsable(false)]
		public CapacityItem AvailableCapacity
		{
			
			get
			{
				return availableCapacity;
			}
			
			set
			{
				availableCapacity = (value);
			}
		}

		public string BackgroundSplit
		{
			
			get
			{
				return backgroundSplit.GetString;
			}
		}

		
		private void Item_Invalidated(object sender, EventArgs e)
		{
			if (canRedraw)
			{
				Invalidate();
			}
		}

		
		private void Item_CapacityChanged(object sender, EventArgs e)
		{
			// The flag is set even while updates are suspended, so EndUpdate can still recompute
			// the bars afterwards.
			capacityChanged = true;
			if (canRedraw)
			{
				UpdateBarRectangles();
				Invalidate();
			}
		}

		
		/// <summary>
		/// Scales a capacity to a share of barRect.Width, e.g. 250 of 1000 on a 400 px bar gives
		/// 100. A tiny share such as 1 of 1000 rounds 0.4 to 0, and minWidth raises it to 1. A
		/// total of zero or less gives 0 without dividing. Math.Round rounds midpoints to even, and
		/// the checked cast throws if the result overflows int.
		/// </summary>
		private int GetBarWidth(long capacity, int minWidth = 1)
		{
			int width = 0;
			long total = totalCapacity.Capacity;
			if (total > 0)
			{
				width = checked((int)Math.Round((double)capacity / (double)total * barRect.Width));
				if (width < minWidth)
				{
					width = minWidth;
				}
				return width;
			}
			return 0;
		}

		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Base resize handling runs first, then the rectangles are laid out for the new size.
			LayoutRectangles();
		}

		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			// Only the total label is centred; the category labels use default alignment.
			DrawCapacityText(graphics, totalCapacity, totalTextRect, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			DrawCapacityText(graphics, audioCapacity, audioTextRect, TextFormatFlags.Default);
			DrawCapacityText(graphics, videoCapacity, videoTextRect, TextFormatFlags.Default);
			DrawCapacityText(graphics, cameraCapacity, cameraTextRect, TextFormatFlags.Default);
			DrawCapacityText(graphics, appCapacity, appTextRect, TextFormatFlags.Default);
			DrawCapacityText(graphics, ebookCapacity, ebookTextRect, TextFormatFlags.Default);
			DrawCapacityText(graphics, otherCapacity, otherTextRect, TextFormatFlags.Default);
			DrawCapacityText(graphics, availableCapacity, availableTextRect, TextFormatFlags.Default);
			DrawBars(graphics);
		}

		
		private void DrawBars(Graphics graphics)
		{
			// The available image fills the whole bar first, so any space not covered by a
			// category slice shows as available.
			GuiHelper.DrawImage(graphics, barRect, backgroundSplit, availableCapacity.BarImage);
			// Only the audio slice keeps its left cap; the other slices are drawn without it.
			DrawBar(graphics, audioBarRect, audioCapacity.BarImage, true);
			DrawBar(graphics, videoBarRect, videoCapacity.BarImage, false);
			DrawBar(graphics, cameraBarRect, cameraCapacity.BarImage, false);
			DrawBar(graphics, appBarRect, appCapacity.BarImage, false);
			DrawBar(graphics, ebookBarRect, ebookCapacity.BarImage, false);
			DrawBar(graphics, otherBarRect, otherCapacity.BarImage, false);
		}

		
		/// <summary>
		/// Without a left edge, the image's middle strip (5 px in from each side) is stretched over
		/// rect. With it, a 60 px rect gets the image's first 5 px as a cap plus 55 px of stretched
		/// middle.
		/// </summary>
		private void DrawBar(Graphics graphics, Rectangle rect, Image image, bool drawLeftEdge = false)
		{
			int edge = 5;
			if (!drawLeftEdge)
			{
				graphics.DrawImage(image, rect, new Rectangle(edge, 0, checked(image.Width - edge * 2), image.Height), GraphicsUnit.Pixel);
				return;
			}
			// A slice too narrow for the cap shows just the image's first rect.Width columns.
			if (rect.Width <= edge)
			{
				graphics.DrawImage(image, rect, new Rectangle(0, 0, rect.Width, image.Height), GraphicsUnit.Pixel);
				return;
			}
			graphics.DrawImage(image, new Rectangle(rect.Left, rect.Top, edge, rect.Height), new Rectangle(0, 0, edge, image.Height), GraphicsUnit.Pixel);
			graphics.DrawImage(image, checked(new Rectangle(rect.Left + edge, rect.Top, rect.Width - edge, rect.Height)), new Rectangle(edge, 0, checked(image.Width - edge * 2), image.Height), GraphicsUnit.Pixel);
		}

		
		private void DrawCapacityText(Graphics graphics, CapacityItem item, Rectangle rect, TextFormatFlags flags = TextFormatFlags.Default)
		{
			Rectangle textRect = rect;
			// The icon is drawn at its own size at the rect's top-left. The text moves right by
			// the icon width plus 1 and down 1, and its width shrinks by the icon width.
			if (item.Icon != null)
			{
				Rectangle iconRect = new Rectangle(rect.X, rect.Y, item.Icon.Width, item.Icon.Height);
				textRect = checked(new Rectangle(iconRect.Right + 1, rect.Y + 1, rect.Width - iconRect.Width, rect.Height));
				graphics.DrawImage(item.Icon, iconRect, new Rectangle(0, 0, item.Icon.Width, item.Icon.Height), GraphicsUnit.Pixel);
			}
			if (item.ShowOneLine)
			{
				// Name and capacity text are joined by a looked-up string and drawn in one call.
				TextRenderer.DrawText(graphics, item.Text + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(135922) + item.CapacityText, Font, textRect, ForeColor, BackColor, flags);
				return;
			}
			TextRenderer.DrawText(graphics, item.Text, Font, textRect, ForeColor, BackColor, flags);
			Size size = TextRenderer.MeasureText(item.Text, Font);
			int textHeight = size.Height;
			int spacing = 10;
			Rectangle capacityRect;
			// Capacity text goes textHeight + 10 px below the name; with a 15 px font it starts 25
			// px lower. Centred text keeps the full height, so it stays centred but shifted down.
			// Otherwise the height is reduced by the same amount.
			if ((flags & TextFormatFlags.VerticalCenter) == TextFormatFlags.VerticalCenter)
			{
				capacityRect = checked(new Rectangle(textRect.X, textRect.Y + textHeight + spacing, textRect.Width + 10, textRect.Height));
			}
			else
			{
				capacityRect = checked(new Rectangle(textRect.X, textRect.Y + textHeight + spacing, textRect.Width + 10, textRect.Height - (textHeight + spacing)));
			}
			TextRenderer.DrawText(graphics, item.CapacityText, Font, capacityRect, ForeColor, BackColor, flags);
		}

		
		public void BeginUpdate()
		{
			canRedraw = false;
		}

		
		/// <summary>
		/// Bars are recomputed only if a capacity changed, but the panel is repainted every time.
		/// </summary>
		public void EndUpdate()
		{
			canRedraw = true;
			if (capacityChanged)
			{
				UpdateBarRectangles();
			}
			Invalidate();
		}
	}
}
