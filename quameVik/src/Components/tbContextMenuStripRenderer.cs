/*
 * Custom renderer that paints menus and tool strips from bitmap resources instead of the
 * professional renderer's gradients. WinForms calls the overrides during painting: the strip
 * background is cleared and filled with a stretched image, and the selected enabled item gets its
 * own highlight image. Icons, check marks and text are then laid out at fixed left offsets, so the
 * check image and the icon share the same spot. Only SelectedItemForeColor and the font created in
 * the constructor affect drawing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace quameVik.Components
{
	
	///<summary>
	///菜单渲染器
	///</summary>
	[ToolboxItem(false)]
	public class tbContextMenuStripRenderer : ToolStripProfessionalRenderer
	{
		
		#region Constructor

		/// <summary>
		/// The font is created once here and assigned to every item's text in OnRenderItemText, so
		/// items ignore their own Font property.
		/// </summary>
		public tbContextMenuStripRenderer()
			: base()
		{
			itemNormalFont = quameVik.CoreFoundation.Common.CreateFont("宋体", 9f, FontStyle.Regular);
		}
		#endregion

		#region Field

		private Color backColor;
		private Color borderColor;
		private Color selectedItemBackColor;
		private Color selectedItemForeColor;
		private Font itemNormalFont;
		#endregion

		#region Property

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}
		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}
		public Color SelectedItemBackColor
		{
			get { return selectedItemBackColor; }
			set { selectedItemBackColor = value; }
		}
		public Color SelectedItemForeColor
		{
			get { return selectedItemForeColor; }
			set { selectedItemForeColor = value; }
		}
		#endregion

		#region Override Method


		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			Graphics g = e.Graphics;
			ToolStrip toolStrip = e.ToolStrip;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// The black clear shows through wherever the background image leaves pixels uncovered
			// or transparent.
			if ((toolStrip is ToolStripDropDown) || (toolStrip is MenuStrip) || (toolStrip is ToolStrip))
			{
				g.Clear(Color.Black);
				Image image = My.Resources.Resources.cms_bg;
				if (image != null)
				{
					Rectangle clientRect = new Rectangle(Point.Empty, new Size(toolStrip.Size.Width, toolStrip.Size.Height));
					// Uses the same split values as the item highlight in
					// OnRenderMenuItemBackground.
					GuiHelper.DrawImage(g, clientRect, new tbSplitStructure(7, 10, 8, 9), image);
				}

			}
			else
			{
				base.OnRenderToolStripBackground(e);
			}

		}
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			ToolStrip ts = (ToolStrip)e.ToolStrip;
			// Drop-downs and menu strips get no border, so the background image forms the whole
			// frame.
			if (ts is ToolStripDropDown || ts is MenuStrip)
			{

			}
			else if (!(ts is ToolStrip))
			{
				base.OnRenderToolStripBorder(e);
			}

		}
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{

			Graphics g = e.Graphics;
			ToolStripItem item = (ToolStripItem)e.Item;
			ToolStrip ts = (ToolStrip)e.ToolStrip;


			g.SmoothingMode = SmoothingMode.HighQuality;
			if ((ts is MenuStrip) || (ts is ToolStripDropDown) || (ts is ToolStrip))
			{

				// Only an enabled, selected item gets a highlight; other items show the strip
				// background drawn earlier.
				if ((item.Enabled) && (e.Item.Selected))
				{
					Image image = My.Resources.Resources.cms_item_bg;
					if (image != null)
					{
						int margin = 5;
						// Insets 5 px on each side and 2 px top and bottom; a 100×24 item gets the
						// rectangle (5, 2, 90, 20).
						Rectangle rectangle = new Rectangle(margin, 2, item.Size.Width - margin * 2, item.Size.Height - 2 * 2);
						GuiHelper.DrawImage(g, rectangle, new tbSplitStructure(7, 10, 8, 9), image);
					}
				}
			}
			else
			{
				base.OnRenderMenuItemBackground(e);
			}
		}
		protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
		{

			Image image = e.Image;
			Graphics g = e.Graphics;
			ToolStripItem item = (ToolStripItem)e.Item;
			ToolStrip ts = (ToolStrip)e.ToolStrip;
			g.SmoothingMode = SmoothingMode.HighQuality;
			if ((ts is MenuStrip) || (ts is ToolStripDropDown) || (ts is ToolStrip))
			{
				// A checked item's icon is skipped because OnRenderItemCheck draws the check image
				// at the same 15 px left offset.
				if ((item is ToolStripMenuItem) && ((ToolStripMenuItem)e.Item).Checked == true)
				{
					return;
				}
				int margin = 15;
				image = e.Image;
				if (image != null)
				{
					// Centres the image vertically at its own size; a 16 px image in a 24 px item
					// gives y = 4.
					var rectangle = new Rectangle(margin, (int)Math.Round((item.Height - image.Height) / 2D), image.Width, image.Height);
					g.DrawImage(image, rectangle);
				}
			}
			else
			{
				base.OnRenderItemImage(e);
			}

		}
		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
		{
			Graphics g = e.Graphics;
			ToolStripItem item = e.Item;
			ToolStrip ts = (ToolStrip)e.ToolStrip;
			g.SmoothingMode = SmoothingMode.HighQuality;
			if ((ts is MenuStrip) || (ts is ToolStripDropDown) || (ts is ToolStrip))
			{
				// Gray for disabled wins over the selected colour; an enabled, unselected item
				// keeps the colour passed in e.TextColor.
				if (e.Item.Enabled == false)
				{
					e.TextColor = Color.Gray;
				}
				else if (((ToolStripItem)e.Item).Selected == true)
				{
					e.TextColor = selectedItemForeColor;
				}
				int textLeft = 30;
				int textRight = 5;
				int textTop = 2;
				// Text starts 30 px in to leave room for the icon or check; a 100×24 item gets
				// (30, 2, 65, 20).
				e.TextRectangle = new Rectangle(textLeft, textTop, item.Size.Width - textLeft - textRight, item.Size.Height - textTop * 2);
				e.TextFont = itemNormalFont;
				// Middle-left flags are OR'd with the item's own TextFormat flags.
				TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, e.TextColor,Color.Transparent, GuiHelper.CreateTextFormatFlags(ContentAlignment.MiddleLeft) | e.TextFormat);
			}
			else
			{
				base.OnRenderItemText(e);
			}

		}
		/// <summary>
		/// Left empty so no image-margin column is painted over the background image.
		/// </summary>
		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
		}
		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			Graphics g = e.Graphics;
			ToolStrip toolStrip = e.ToolStrip;
			g.SmoothingMode = SmoothingMode.HighQuality;

			if ((toolStrip is ToolStripDropDown) || (toolStrip is MenuStrip) || (toolStrip is ToolStrip))
			{
				int margin = 5;
				int height = 0;
				// With height 0 the line sits at half the item height, rounded by Math.Round; a 7
				// px item gives y = 4.
				Point start = new Point(margin, (int)Math.Round((((ToolStripItem)e.Item).Height - height) / 2D));
				Point end = new Point(e.Item.Width - margin, (int)Math.Round((e.Item.Height - height) / 2D));
				g.DrawLine(GuiHelper.GetCachePen(Color.FromArgb(218, 224, 233)), start, end);
			}
			else
			{
				base.OnRenderSeparator(e);
			}
		}
		protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
		{
			Image image;
			MouseStates mouseStates;
			ToolStripItem item = null;

			ToolStrip ts = null;
			Graphics g = e.Graphics;

			ts = (ToolStrip)e.ToolStrip;
			g.SmoothingMode = SmoothingMode.HighQuality;
			item = (ToolStripItem)e.Item;
			if ((ts is MenuStrip) || (ts is ToolStripDropDown) || (ts is ToolStrip))
			{
				image = My.Resources.Resources.cms_item_2_select;
				int margin = 15;
				// The rectangle is half the image's width, and ImageState.TwoState is passed to
				// GuiHelper.DrawImage; the state is MouseHover when the item is selected and
				// MouseLeave otherwise.
				Rectangle rectangle = new Rectangle(margin, (int)Math.Round((item.Height - image.Height) / 2D), (int)Math.Round(image.Width / 2D), image.Height);
				if (item.Selected)
				{
					mouseStates = MouseStates.MouseHover;
				}
				else
				{
					mouseStates = MouseStates.MouseLeave;
				}
				GuiHelper.DrawImage(g, rectangle, new tbSplitStructure(0), image, item.Enabled, mouseStates, ImageState.TwoState);
			}
			else
			{
				base.OnRenderItemCheck(e);
			}

		}
		#endregion

	}
}
