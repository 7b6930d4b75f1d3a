/*
 * Static drawing helpers for owner-drawn WinForms controls. Brushes, pens, disabled images and
 * brightened images are kept in static dictionaries keyed by Color or by Image, shared by every
 * caller for the life of the process; the shown code never removes an entry. The main DrawImage
 * cuts one state cell out of a strip image and paints it into a rectangle, keeping the split
 * borders and stretching the rest; when drawing disabled it takes the cell from the cached greyed
 * copy made by GetCachemageDisabled. DrawText and DrawString swap in a grey colour for disabled
 * text and build their format from CreateTextFormatFlags or CreateStringFormat. ImagesMerge stacks
 * images on a background drawn through DrawImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace quameVik.Components
{
	public class GuiHelper
	{
        private static Dictionary<Size, Image> sizeImageCache = new Dictionary<Size, Image>();

		public GuiHelper()
		{
		}


		//创建单色版的图片，按钮的禁用状态
        private static Dictionary<Image, Image> disabledImageCache = new Dictionary<Image, Image>();
		/// <summary>
		/// Returns the greyed copy of srcImage, building it through CreateDisabledImage on the
		/// first request and reusing it afterwards. The key is the Image object passed in, so two
		/// different Image objects holding the same picture each get their own entry. The returned
		/// bitmap is shared by all later callers, so disposing it would break them. A null srcImage
		/// fails in the dictionary lookup, which is why DrawImage checks for null before it gets
		/// here.
		/// </summary>
		public static Image GetCachemageDisabled(Image srcImage)
		{
			Image result = default(Image);
			if (!disabledImageCache.ContainsKey(srcImage))
			{
                result = CreateDisabledImage(srcImage);
				// Storing the result here means a control that repaints often creates the grey
				// copy only once per source image.
				disabledImageCache.Add(srcImage, result);
			}
			else
			{
				result = disabledImageCache[srcImage];
			}
			return result;
		}

		//创建画刷
        private static Dictionary<Color, SolidBrush> brushCache = new Dictionary<Color, SolidBrush>();
		/// <summary>
		/// Returns one SolidBrush per Color value, created on the first request. Color equality
		/// compares the colour's name and known-colour state as well as its ARGB value, so
		/// Color.Red and Color.FromArgb(255, 0, 0) each get a separate brush. The brush is shared
		/// with every other caller, including DrawString, so it must not be disposed or changed.
		/// </summary>
		public static SolidBrush GetCacheBrush(Color color)
		{
			SolidBrush result = default(SolidBrush);
			if (!brushCache.ContainsKey(color))
			{
				result = new SolidBrush(color);
				brushCache.Add(color, result);
			}
			else
			{
				result = brushCache[color];
			}
			return result;
		}

		//获取画笔
        private static Dictionary<Color, Pen> penCache = new Dictionary<Color, Pen>();
		/// <summary>
		/// Returns a shared one-pixel Pen per Color, created on the first request. Changing Width
		/// or DashStyle on the returned pen would also change it for every other caller that asks
		/// for the same colour.
		/// </summary>
		public static Pen GetCachePen(Color color)
		{
			Pen result = default(Pen);
			if (penCache.ContainsKey(color))
			{
				result = penCache[color];
			}
			else
			{
				result = new Pen(color);
				penCache.Add(color, result);
			}
			return result;
		}


		//创建单色版的图片
        public static Image CreateDisabledImage(Image aImage)
		{
			// A null image is returned as null and nothing is cached. Any other image gives a new
			// bitmap of the same size, which the caller owns.
			Image result = default(Image);
			if (aImage == null)
			{
				return aImage;
			}
			// A 32-bit ARGB target keeps the transparent areas of the source transparent, so the
			// greyed copy can be drawn over any background.
			result = new Bitmap(aImage.Width, aImage.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
			{
				// ControlPaint renders the whole source greyed at the origin. The size is
				// unchanged, so cell offsets worked out on the source still fit this copy.
				ControlPaint.DrawImageDisabled(g, aImage, 0, 0, Color.White);
			}
			return result;
		}

		//创建变亮的图片，按钮的悬停效果（ImageState.Brightness）
        private static Dictionary<Image, Image> brightImageCache = new Dictionary<Image, Image>();
		/// <summary>
		/// A copy of the image with each colour channel raised by a fifth of full scale (alpha kept),
		/// cached per Image instance like GetCachemageDisabled.
		/// </summary>
		public static Image GetCacheImageBrightness(Image srcImage)
		{
			Image result;
			// The lookup is by Image object, as in GetCachemageDisabled, so the bitmap built here
			// is shared and must not be disposed by callers.
			if (!brightImageCache.TryGetValue(srcImage, out result))
			{
				result = new Bitmap(srcImage.Width, srcImage.Height, PixelFormat.Format32bppArgb);
				using (Graphics g = Graphics.FromImage(result))
				using (ImageAttributes attributes = new ImageAttributes())
				{
					// The fifth row of the matrix adds a constant to red, green and blue on a 0 to
					// 1 scale. 0.2 is 51 of 255, so a channel of 100 becomes 151 and a channel of
					// 220 is clamped at 255.
					attributes.SetColorMatrix(new ColorMatrix(new float[][] { new float[] { 1, 0, 0, 0, 0 }, new float[] { 0, 1, 0, 0, 0 }, new float[] { 0, 0, 1, 0, 0 }, new float[] { 0, 0, 0, 1, 0 }, new float[] { 0.2f, 0.2f, 0.2f, 0, 1 } }));
					// The source rectangle is given in pixels and is the same size as the
					// destination, so the picture is copied without scaling.
					g.DrawImage(srcImage, new Rectangle(0, 0, srcImage.Width, srcImage.Height), 0, 0, srcImage.Width, srcImage.Height, GraphicsUnit.Pixel, attributes);
				}
				brightImageCache.Add(srcImage, result);
			}
			return result;
		}

		//按照资源文档的方式，绘制图片，除边框之外不进行任何拉伸
        public static void DrawImage(Graphics g, Rectangle clientRect, tbSplitStructure split, Image bgImage)
        {
            // Draws enabled, in the leave state, with the whole image treated as a single cell
            // laid out horizontally.
            DrawImage(g, clientRect, split, bgImage, true, MouseStates.MouseLeave, ImageState.OneState, ImageLayout.Horizontal);
        }

        public static void DrawImage(Graphics g, Rectangle clientRect, tbSplitStructure split, Image bgImage, bool enable)
        {
            DrawImage(g, clientRect, split, bgImage, enable, MouseStates.MouseLeave, ImageState.OneState, ImageLayout.Horizontal);
        }

        /// <summary>
        /// Lets the caller pick the state cell while keeping the horizontal strip layout.
        /// </summary>
        public static void DrawImage(Graphics g, Rectangle clientRect, tbSplitStructure split, Image bgImage, bool enable, MouseStates currentState, ImageState totalState)
        {
            DrawImage(g, clientRect, split, bgImage, enable, currentState, totalState, ImageLayout.Horizontal);
        }

        /// <summary>
        /// srcImage is a strip of equal cells, one per state, laid side by side (Horizontal) or
        /// stacked. The cell count is the integer value of totalState, and (int)currentState picks
        /// the cell. The cell is then drawn in one of four ways, chosen by which split values are
        /// zero: stretched whole, as a vertical three-slice, as a horizontal three-slice, or as a
        /// nine-slice. Corner and edge sizes come from split and are not scaled along their own
        /// axis.
        /// </summary>
        public static void DrawImage(Graphics g, Rectangle clientRect, tbSplitStructure split, Image srcImage, bool enable, MouseStates currentState, ImageState totalState, ImageLayout imgLayout)
		{
			if (srcImage == null)
			{
				return;
			}
			//鼠标位置
			int mouseIndex = (int)currentState;
			int totalStateCount = (int)totalState;
			Image image = srcImage;
			// When disabled, the mouse state is ignored and the four named totalState values map
			// to index 0, 1, 2 and 3. Any other totalState keeps the index from currentState.
			if (!enable)
			{
				//禁用状态使用最后一个子图
				switch (totalState)
				{
					case ImageState.OneState:
						mouseIndex = 0;
						break;
					case ImageState.TwoState:
						mouseIndex = 1;
						break;
					case ImageState.ThreeState:
						mouseIndex = 2;
						break;
					case ImageState.FourState:
						mouseIndex = 3;
						break;
				}
			}
			// Clamps an index past the strip to the last cell. For example, a pressed state on a
			// two-cell strip draws cell 1.
			if (mouseIndex >= totalStateCount)
			{
				mouseIndex = totalStateCount - 1;
			}
			int horizontalIndex = 0;
			int verticalIndex = 0;
			int horizontalCount = 1;
			int verticalCount = 1;
			// Only the strip's own axis is divided. The other axis always holds a single cell at
			// offset 0.
			if (imgLayout == ImageLayout.Horizontal)
			{
				horizontalIndex = mouseIndex;
				horizontalCount = totalStateCount;
			}
			else
			{
				verticalIndex = mouseIndex;
				verticalCount = totalStateCount;
			}
			//子图的宽度和高度
			int imgWidth = image.Width / horizontalCount;
			// The integer division drops any leftover pixels. A 300×40 strip with 3 cells gives
			// 100×40 cells, index 2 starts at x=200, and a 301-pixel strip ignores its last
			// column.
			int imgHeight = image.Height / verticalCount;
			int offsetX = imgWidth * horizontalIndex;
			int offsetY = imgHeight * verticalIndex;
			// The swap to the grey copy comes after the geometry is worked out. That is fine
			// because the grey copy is the same size as the source, so the offsets still fit.
			if (!enable)
			{
				image = GetCachemageDisabled(srcImage);
			}
			// With no split borders, the selected cell is scaled as a whole to fill clientRect.
			if (split.IsEmpty)
			{
				//这里是4个数据都为空
				g.DrawImage(image, clientRect, new Rectangle(offsetX, offsetY, imgWidth, imgHeight), GraphicsUnit.Pixel);
				return;
			}

			// Reached when WidthLeft or WidthRight is zero. The cell is cut into top, middle and
			// bottom bands, each scaled to the full client width. If the client is shorter than
			// HeightTop, only the top of the cell is drawn, cropped to the client height. The
			// bands meet only when HeightVertical equals HeightTop plus HeightBottom, because the
			// middle band starts at HeightTop and is clientRect.Height - HeightVertical tall.
			if (split.WidthLeft == 0 || split.WidthRight == 0)
			{
				//这里是图片被拉伸的类型是一个纵向的类型
				if (clientRect.Height < split.HeightTop)
				{
					//绘制的大小小于子图上边的数据
					g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, clientRect.Height), new Rectangle(offsetX, offsetY, imgWidth, clientRect.Height), GraphicsUnit.Pixel);
				}
				else
				{
					//绘制区域画的上部分
					g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, split.HeightTop), new Rectangle(offsetX, offsetY, imgWidth, split.HeightTop), GraphicsUnit.Pixel);
				}
				// The source middle is imgHeight - HeightVertical, capped at the destination
				// middle height. A short client therefore crops the middle instead of squashing
				// it. With imgHeight 40, top 10, bottom 10 and HeightVertical 20, a client height
				// of 30 copies 10 source rows 1:1, while a height of 100 stretches 20 rows to 80.
				// For heights between HeightTop and HeightVertical, the remaining rows are filled
				// from the start of the cell's bottom band instead.
				if (clientRect.Height >= split.HeightVertical)
				{
					int tagHeight = imgHeight - split.HeightVertical;
					if (tagHeight > clientRect.Height - split.HeightVertical)
					{
						tagHeight = clientRect.Height - split.HeightVertical;
					}
					//绘制区域画的中部
					g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y + split.HeightTop, clientRect.Width, clientRect.Height - split.HeightVertical), new Rectangle(offsetX, offsetY + split.HeightTop, imgWidth, tagHeight), GraphicsUnit.Pixel);
					//绘制区域画的下部分
					g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y + clientRect.Height - split.HeightBottom, clientRect.Width, split.HeightBottom), new Rectangle(offsetX, offsetY + imgHeight - split.HeightBottom, imgWidth, split.HeightBottom), GraphicsUnit.Pixel);
				}
				else if (clientRect.Height > split.HeightTop)
				{
					//绘制区域画的下部分
					g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y + split.HeightTop, clientRect.Width, clientRect.Height - split.HeightTop), new Rectangle(offsetX, offsetY + imgHeight - split.HeightBottom, imgWidth, clientRect.Height - split.HeightTop), GraphicsUnit.Pixel);
				}
				return;
			}

			// Reached only when both side widths are non-zero but HeightTop or HeightBottom is
			// zero. This is the horizontal three-slice: left, middle and right columns, each
			// scaled to the full client height. A client narrower than WidthLeft gets only the
			// cropped left edge of the cell. The columns meet only when WidthHorizontal equals
			// WidthLeft plus WidthRight.
			if (split.HeightTop == 0 || split.HeightBottom == 0)
			{
				//这里是图片被拉伸的类型是横向的类型
				if (clientRect.Width < split.WidthLeft)
				{
					//绘制的大小小于子图左边的数据
					g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, clientRect.Height), new Rectangle(offsetX, offsetY, clientRect.Width, imgHeight), GraphicsUnit.Pixel);
				}
				else
				{
					//绘制区域画的左边
					g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y, split.WidthLeft, clientRect.Height), new Rectangle(offsetX, offsetY, split.WidthLeft, imgHeight), GraphicsUnit.Pixel);
				}
				// The centre column is capped like the vertical case. With imgWidth 60, left and
				// right 10 and WidthHorizontal 20, a client width of 30 copies 10 source columns
				// unscaled, while a width of 200 stretches 40 columns to 180. Below
				// WidthHorizontal, the space after the left edge is filled from the start of the
				// cell's right edge.
				if (clientRect.Width >= split.WidthHorizontal)
				{
					int centerWidth = imgWidth - split.WidthHorizontal;
					if (centerWidth > clientRect.Width - split.WidthHorizontal)
					{
						centerWidth = clientRect.Width - split.WidthHorizontal;
					}
					//绘制区域画的中部
					g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y, clientRect.Width - split.WidthHorizontal, clientRect.Height),
						new Rectangle(offsetX + split.WidthLeft, offsetY, centerWidth, imgHeight), GraphicsUnit.Pixel);
					//绘制区域画的右边
					g.DrawImage(image, new Rectangle(clientRect.X + clientRect.Width - split.WidthRight, clientRect.Y, split.WidthRight, clientRect.Height),
						new Rectangle(offsetX + imgWidth - split.WidthRight, offsetY, split.WidthRight, imgHeight), GraphicsUnit.Pixel);
				}
				else if (clientRect.Width > split.WidthLeft)
				{
					//绘制区域画的右边
					g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y, clientRect.Width - split.WidthLeft, clientRect.Height),
						new Rectangle(offsetX + imgWidth - split.WidthRight, offsetY, clientRect.Width - split.WidthLeft, imgHeight), GraphicsUnit.Pixel);
				}
				// Returns so that the nine-slice code below runs only when all four split values
				// are non-zero.
				return;
			}

			//四边都有边框的类型
			int leftWidth = clientRect.Width < split.WidthLeft ? clientRect.Width : split.WidthLeft;
			// Nine-slice path. leftWidth, the smaller of the client width and WidthLeft, is used
			// only as the source width of the left column. The destination left column always
			// keeps WidthLeft.
			int tagWidth;

			//绘制区域画的左上部分
			g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y, split.WidthLeft, split.HeightTop), new Rectangle(offsetX, offsetY, leftWidth, split.HeightTop), GraphicsUnit.Pixel);
			// Top row. When the client is at least WidthHorizontal wide, it draws a stretched or
			// cropped top edge plus the top-right corner. When it is only wider than WidthLeft,
			// the leftover width is copied 1:1 from the cell just after the left corner, and no
			// right corner is drawn.
			if (clientRect.Width >= split.WidthHorizontal)
			{
				tagWidth = imgWidth - split.WidthHorizontal;
				if (tagWidth > clientRect.Width - split.WidthHorizontal)
				{
					tagWidth = clientRect.Width - split.WidthHorizontal;
				}
				//绘制区域画的中上部分
				g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y, clientRect.Width - split.WidthHorizontal, split.HeightTop), new Rectangle(offsetX + split.WidthLeft, offsetY, tagWidth, split.HeightTop), GraphicsUnit.Pixel);
				//绘制区域画的右上部分
				g.DrawImage(image, new Rectangle(clientRect.X + clientRect.Width - split.WidthRight, clientRect.Y, split.WidthRight, split.HeightTop), new Rectangle(offsetX + imgWidth - split.WidthRight, offsetY, split.WidthRight, split.HeightTop), GraphicsUnit.Pixel);
			}
			else if (clientRect.Width > split.WidthLeft)
			{
				//绘制区域画的上部分剩余
				g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y, clientRect.Width - split.WidthLeft, split.HeightTop), new Rectangle(offsetX + split.WidthLeft, offsetY, clientRect.Width - split.WidthLeft, split.HeightTop), GraphicsUnit.Pixel);
			}

			// The middle-row source height is worked out once and shared by its left, centre and
			// right pieces, with the same cap as in the three-slice path. This row is drawn
			// without comparing clientRect.Height to HeightVertical.
			int tagHeight2 = imgHeight - split.HeightVertical;
			if (tagHeight2 > clientRect.Height - split.HeightVertical)
			{
				tagHeight2 = clientRect.Height - split.HeightVertical;
			}
			//绘制区域画的左边
			g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y + split.HeightTop, split.WidthLeft, clientRect.Height - split.HeightVertical), new Rectangle(offsetX, offsetY + split.HeightTop, leftWidth, tagHeight2), GraphicsUnit.Pixel);
			// Middle row, with the same width cases as the top row. The centre piece is scaled on
			// both axes to fill everything inside the borders.
			if (clientRect.Width >= split.WidthHorizontal)
			{
				tagWidth = imgWidth - split.WidthHorizontal;
				if (tagWidth > clientRect.Width - split.WidthHorizontal)
				{
					tagWidth = clientRect.Width - split.WidthHorizontal;
				}
				//绘制区域画的中部
				g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y + split.HeightTop, clientRect.Width - split.WidthHorizontal, clientRect.Height - split.HeightVertical), new Rectangle(offsetX + split.WidthLeft, offsetY + split.HeightTop, tagWidth, tagHeight2), GraphicsUnit.Pixel);
				//绘制区域画的右边
				g.DrawImage(image, new Rectangle(clientRect.X + clientRect.Width - split.WidthRight, clientRect.Y + split.HeightTop, split.WidthRight, clientRect.Height - split.HeightVertical), new Rectangle(offsetX + imgWidth - split.WidthRight, offsetY + split.HeightTop, split.WidthRight, tagHeight2), GraphicsUnit.Pixel);
			}
			else if (clientRect.Width > split.WidthLeft)
			{
				//绘制区域画的中部剩余
				g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y + split.HeightTop, clientRect.Width - split.WidthLeft, clientRect.Height - split.HeightVertical), new Rectangle(offsetX + split.WidthLeft, offsetY + split.HeightTop, clientRect.Width - split.WidthLeft, tagHeight2), GraphicsUnit.Pixel);
			}

			//绘制区域画的左下部分
			g.DrawImage(image, new Rectangle(clientRect.X, clientRect.Y + clientRect.Height - split.HeightBottom, split.WidthLeft, split.HeightBottom), new Rectangle(offsetX, offsetY + imgHeight - split.HeightBottom, leftWidth, split.HeightBottom), GraphicsUnit.Pixel);
			// Bottom row, pinned to the bottom of the client and taken from the last HeightBottom
			// rows of the cell. Its width cases are the same as the top row's.
			if (clientRect.Width >= split.WidthHorizontal)
			{
				tagWidth = imgWidth - split.WidthHorizontal;
				if (tagWidth > clientRect.Width - split.WidthHorizontal)
				{
					tagWidth = clientRect.Width - split.WidthHorizontal;
				}
				//绘制区域画的中下部分
				g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y + clientRect.Height - split.HeightBottom, clientRect.Width - split.WidthHorizontal, split.HeightBottom), new Rectangle(offsetX + split.WidthLeft, offsetY + imgHeight - split.HeightBottom, tagWidth, split.HeightBottom), GraphicsUnit.Pixel);
				//绘制区域画的右下部分
				g.DrawImage(image, new Rectangle(clientRect.X + clientRect.Width - split.WidthRight, clientRect.Y + clientRect.Height - split.HeightBottom, split.WidthRight, split.HeightBottom), new Rectangle(offsetX + imgWidth - split.WidthRight, offsetY + imgHeight - split.HeightBottom, split.WidthRight, split.HeightBottom), GraphicsUnit.Pixel);
			}
			else if (clientRect.Width > split.WidthLeft)
			{
				//绘制区域画的下部分剩余
				g.DrawImage(image, new Rectangle(clientRect.X + split.WidthLeft, clientRect.Y + clientRect.Height - split.HeightBottom, clientRect.Width - split.WidthLeft, split.HeightBottom), new Rectangle(offsetX + split.WidthLeft, offsetY + imgHeight - split.HeightBottom, clientRect.Width - split.WidthLeft, split.HeightBottom), GraphicsUnit.Pixel);
			}
		}

        //画字符(带绘图区和是否启用区别)
        public static void DrawText(Graphics g, string aText, Font aFont, Rectangle aRect, Color aForeColor, Color aBackColor, ContentAlignment aAlign)
        {
            // Draws as enabled, with no ellipsis, on a single line.
            DrawText(g, aText, aFont, aRect, aForeColor, aBackColor, aAlign, true);
        }

        public static void DrawText(Graphics g, string aText, Font aFont, Rectangle aRect, Color aForeColor, Color aBackColor, ContentAlignment aAlign, bool aEnabled)
        {
            DrawText(g, aText, aFont, aRect, aForeColor, aBackColor, aAlign, aEnabled, false);
        }

        public static void DrawText(Graphics g, string aText, Font aFont, Rectangle aRect, Color aForeColor, Color aBackColor, ContentAlignment aAlign, bool aEnabled, bool blnEndEllipsis)
        {
            DrawText(g, aText, aFont, aRect, aForeColor, aBackColor, aAlign, aEnabled, blnEndEllipsis, true);
        }
        /// <summary>
        /// Draws with TextRenderer (GDI), which paints aBackColor behind the text within aRect. The
        /// flags come from CreateTextFormatFlags with blnNoPrefix false, so an '&amp;' underlines
        /// the next character here. The public CreateTextFormatFlags overloads default to the
        /// opposite.
        /// </summary>
        public static void DrawText(Graphics g, string aText, Font aFont, Rectangle aRect, Color aForeColor, Color aBackColor, ContentAlignment aAlign, bool aEnabled, bool blnEndEllipsis, bool blnSingleLine)
        {
            TextFormatFlags aTTD = default(TextFormatFlags);
            // Disabled text that uses the Control colour becomes a darker shade of it, and any
            // other colour becomes ControlDark. The equality test only matches the named system
            // colour, not an equal ARGB value.
            if (!aEnabled)
            {
                if (aForeColor == SystemColors.Control)
                {
                    aForeColor = ControlPaint.Dark(SystemColors.Control);
                }
                else
                {
                    aForeColor = SystemColors.ControlDark;
                }
            }
            aTTD = CreateTextFormatFlags(aAlign, blnEndEllipsis, false, blnSingleLine);
            TextRenderer.DrawText(g, aText, aFont, aRect, aForeColor, aBackColor, aTTD);
        }

        //画字符(带绘图区和是否启用区别)

        public static void DrawString(Graphics g, string aText, Font aFont, RectangleF aRect, Color aForeColor, ContentAlignment aAlign)
        {
            // Draws as enabled, with wrapping on.
            DrawString(g, aText, aFont, aRect, aForeColor, aAlign, true);
        }
        public static void DrawString(Graphics g, string aText, Font aFont, RectangleF aRect, Color aForeColor, ContentAlignment aAlign, bool aEnabled)
        {
            DrawString(g, aText, aFont, aRect, aForeColor, aAlign, aEnabled, false);
        }
        /// <summary>
        /// Draws with GDI+ using the cached brush for the final colour, so no brush is created per
        /// call. The StringFormat shows hotkey prefixes, so an '&amp;' underlines the next
        /// character. The disabled colour follows the same rule as DrawText.
        /// </summary>
        public static void DrawString(Graphics g, string aText, Font aFont, RectangleF aRect, Color aForeColor, ContentAlignment aAlign, bool aEnabled, bool noWrap)
        {
            StringFormat SSF = default(StringFormat);
            SSF = CreateStringFormat(aAlign, noWrap);
            if (!aEnabled)
            {
                if (aForeColor == SystemColors.Control)
                {
                    aForeColor = ControlPaint.Dark(SystemColors.Control);
                }
                else
                {
                    aForeColor = SystemColors.ControlDark;
                }
            }
            g.DrawString(aText, aFont, GetCacheBrush(aForeColor), aRect, SSF);
        }
        //渲染鼠标图标
        //图标根据bitmap进行3:1拉伸
        //1，2，3分别是鼠标正常，放上去，按下去3个状态的图标，需要按照此数字进行转换
        public static Image GetMouseStateImage(Image sourceImage, int imageIndex, int maxStateCount = 3)
        {
            // Copies one cell of a horizontal state strip into a new bitmap that the caller owns.
            // A null image or a negative index returns null. imageIndex is zero-based. The cell
            // width is the strip width divided by maxStateCount, rounded. A 90-pixel strip gives
            // 30-pixel cells, with index 1 covering x 30 to 59. A 100-pixel strip gives 33-pixel
            // cells, so column 99 is never used.
            Image result = default(Image);
            if (sourceImage == null)
            {
                return result;
            }
            if (imageIndex < 0)
            {
                return result;
            }
            result = new Bitmap((int)Math.Round((sourceImage.Width / (double)maxStateCount)), sourceImage.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(sourceImage, new Rectangle(0, 0, result.Width, result.Height), new Rectangle(result.Width * imageIndex, 0, result.Width, result.Height), GraphicsUnit.Pixel);
            }
            return result;
        }
        #region "创建文本&字符串格式化模型"
        /// <summary>
        /// Defaults to an end ellipsis, no prefix handling and wrapping allowed.
        /// </summary>
        public static TextFormatFlags CreateTextFormatFlags(ContentAlignment align)
        {
            return CreateTextFormatFlags(align, true);
        }
        public static TextFormatFlags CreateTextFormatFlags(ContentAlignment align, bool blnEndEllipsis)
        {
            return CreateTextFormatFlags(align, blnEndEllipsis, true);
        }
        public static TextFormatFlags CreateTextFormatFlags(ContentAlignment align, bool blnEndEllipsis, bool blnNoPrefix)
        {
            return CreateTextFormatFlags(align, blnEndEllipsis, blnNoPrefix, false);
        }
        /// <summary>
        /// TextFormatFlags.Default, Left and Top are all zero, so left and top alignment is what
        /// remains when no horizontal or vertical flag is added. Any alignment value outside the
        /// nine named ones therefore produces top-left. The three option flags are added after
        /// alignment and do not affect each other.
        /// </summary>
        public static TextFormatFlags CreateTextFormatFlags(ContentAlignment align, bool blnEndEllipsis, bool blnNoPrefix, bool blnSingleLine)
        {
            TextFormatFlags aTTD = default(TextFormatFlags);
            aTTD = TextFormatFlags.Default;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    {
                        aTTD = aTTD | TextFormatFlags.Top | TextFormatFlags.Default;
                        break;
                    }

                case ContentAlignment.TopCenter:
                    {
                        aTTD = aTTD | TextFormatFlags.Default | TextFormatFlags.HorizontalCenter;
                        break;
                    }

                case ContentAlignment.TopRight:
                    {
                        aTTD = aTTD | TextFormatFlags.Default | TextFormatFlags.Right;
                        break;
                    }

                case ContentAlignment.MiddleLeft:
                    {
                        aTTD = aTTD | TextFormatFlags.VerticalCenter | TextFormatFlags.Default;
                        break;
                    }

                case ContentAlignment.MiddleCenter:
                    {
                        aTTD = aTTD | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
                        break;
                    }

                case ContentAlignment.MiddleRight:
                    {
                        aTTD = aTTD | TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                        break;
                    }

                case ContentAlignment.BottomLeft:
                    {
                        aTTD = aTTD | TextFormatFlags.Bottom | TextFormatFlags.Default;
                        break;
                    }

                case ContentAlignment.BottomCenter:
                    {
                        aTTD = aTTD | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                        break;
                    }

                case ContentAlignment.BottomRight:
                    {
                        aTTD = aTTD | TextFormatFlags.Bottom | TextFormatFlags.Right;
                        break;
                    }

            }
            if (blnEndEllipsis)
            {
                aTTD = aTTD | TextFormatFlags.EndEllipsis;
            }
            if (blnNoPrefix)
            {
                aTTD = aTTD | TextFormatFlags.NoPrefix;
            }
            if (blnSingleLine)
            {
                aTTD = aTTD | TextFormatFlags.SingleLine;
            }
            return aTTD;
        }

        /// <summary>
        /// Alignment sets the horizontal position and LineAlignment the vertical: Near, Center and
        /// Far map to left or top, centre and right or bottom. A new StringFormat starts at
        /// Near/Near, so an unlisted alignment gives top-left.
        /// </summary>
        public static StringFormat CreateStringFormat(ContentAlignment align, bool noWrap)
        {
            StringFormat result = default(StringFormat);
            result = new StringFormat();
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    {
                        result.Alignment = StringAlignment.Near;
                        result.LineAlignment = StringAlignment.Near;
                        break;
                    }

                case ContentAlignment.TopCenter:
                    {
                        result.Alignment = StringAlignment.Center;
                        result.LineAlignment = StringAlignment.Near;
                        break;
                    }

                case ContentAlignment.TopRight:
                    {
                        result.Alignment = StringAlignment.Far;
                        result.LineAlignment = StringAlignment.Near;
                        break;
                    }

                case ContentAlignment.MiddleLeft:
                    {
                        result.Alignment = StringAlignment.Near;
                        result.LineAlignment = StringAlignment.Center;
                        break;
                    }

                case ContentAlignment.MiddleCenter:
                    {
                        result.Alignment = StringAlignment.Center;
                        result.LineAlignment = StringAlignment.Center;
                        break;
                    }

                case ContentAlignment.MiddleRight:
                    {
                        result.Alignment = StringAlignment.Far;
                        result.LineAlignment = StringAlignment.Center;
                        break;
                    }

                case ContentAlignment.BottomLeft:
                    {
                        result.Alignment = StringAlignment.Near;
                        result.LineAlignment = StringAlignment.Far;
                        break;
                    }

                case ContentAlignment.BottomCenter:
                    {
                        result.Alignment = StringAlignment.Center;
                        result.LineAlignment = StringAlignment.Far;
                        break;
                    }

                case ContentAlignment.BottomRight:
                    {
                        result.Alignment = StringAlignment.Far;
                        result.LineAlignment = StringAlignment.Far;
                        break;
                    }

            }
            if (noWrap)
            {
                result.FormatFlags = result.FormatFlags | StringFormatFlags.NoWrap;
            }
            // Shows the hotkey prefix, so an '&' in the text underlines the next character instead
            // of being drawn.
            result.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            return result;
        }

        /// <summary>计算匹配位置
        /// 计算图片或文本应该放置的位置
        /// </summary>
        /// <param name="rect">区域，将根据此区域进行定位</param>
        /// <param name="textSize">匹配对象尺寸，图片尺寸或文本尺寸</param>
        /// <param name="align">对齐方式</param>
        /// <returns>定位坐标</returns>
        public static PointF CalculateLocation(Rectangle rect, SizeF textSize, ContentAlignment align)
        {
            Padding padding = new Padding(0);
            // The shorter overloads pass an empty Size and 0, so MiddleCenter becomes rect.X plus
            // padding.Left on the horizontal axis.
            return CalculateLocation(rect, textSize, align, padding, Size.Empty, 0);
        }
        public static PointF CalculateLocation(Rectangle rect, SizeF textSize, ContentAlignment align, Padding padding)
        {
            return CalculateLocation(rect, textSize, align, padding, new Size(), 0);
        }
        /// <summary>
        /// Places an object of size cSize inside rect. Padding is applied only on the edge the
        /// object is aligned to, and the centred axes ignore it. MiddleCenter does not centre
        /// horizontally: x is rect.X plus padding.Left plus textSize.Width plus iconPlaceText.
        /// Example: rect (10, 20, 100, 40), cSize 30×12, MiddleRight with a right padding of 5
        /// gives (75, 34). The result is rounded to whole pixels.
        /// </summary>
        public static PointF CalculateLocation(Rectangle rect, SizeF cSize, ContentAlignment align, Padding padding, Size textSize, int iconPlaceText)
        {
            float x = rect.X;
            float y = rect.Y;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    x = rect.X;
                    y = rect.Y;
                    x += padding.Left;
                    y += padding.Top;
                    break;
                case ContentAlignment.TopCenter:
                    x = rect.X;
                    y = rect.Y;
                    x += (rect.Width - cSize.Width) / 2;
                    y += padding.Top;
                    break;
                case ContentAlignment.TopRight:
                    x = rect.X;
                    y = rect.Y;
                    x += rect.Width - cSize.Width - padding.Right;
                    y += padding.Top;
                    break;
                case ContentAlignment.MiddleLeft:
                    x = rect.X;
                    y = rect.Y;
                    x += padding.Left;
                    y += (rect.Height - cSize.Height) / 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    x = rect.X;
                    y = rect.Y;
                    x += padding.Left + textSize.Width + iconPlaceText;
                    y += (rect.Height - cSize.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    x = rect.X;
                    y = rect.Y;
                    x += rect.Width - cSize.Width - padding.Right;
                    y += (rect.Height - cSize.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    x = rect.X;
                    y = rect.Y;
                    x += padding.Left;
                    y += rect.Height - cSize.Height - padding.Bottom;
                    break;
                case ContentAlignment.BottomCenter:
                    x = rect.X;
                    y = rect.Y;
                    x += (rect.Width - cSize.Width) / 2;
                    y += rect.Height - cSize.Height - padding.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    x = rect.X;
                    y = rect.Y;
                    x += rect.Width - cSize.Width - padding.Right;
                    y += rect.Height - cSize.Height - padding.Bottom;
                    break;
            }
            Point p = new Point((int)Math.Round(x), (int)Math.Round(y));
            return p;
        }




        /// <summary>
        /// pos works as a margin. Its X is measured from the left or right edge and its Y from the
        /// top or bottom edge, and a centred axis ignores it. Positions are worked out relative to
        /// rect and then shifted by rect.Location. Example: rect (5, 5, 100, 50), image 20×20,
        /// BottomRight, pos (4, 3) gives (76, 27), then (81, 32). An unlisted alignment returns
        /// rect.Location.
        /// </summary>
        public static Point CalculateImageLoaction(Rectangle rect, Point pos, Size imgSize, ContentAlignment align)
        {
            Point ret = new Point();
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    ret = pos;
                    break;
                case ContentAlignment.TopCenter:
                    ret = new Point((rect.Width - imgSize.Width) / 2, pos.Y);
                    break;
                case ContentAlignment.TopRight:
                    ret = new Point(rect.Width - imgSize.Width - pos.X, pos.Y);
                    break;
                case ContentAlignment.MiddleLeft:
                    ret = new Point(pos.X, (rect.Height - imgSize.Height) / 2);
                    break;
                case ContentAlignment.MiddleCenter:
                    ret = new Point((rect.Width - imgSize.Width) / 2, (rect.Height - imgSize.Height) / 2);
                    break;
                case ContentAlignment.MiddleRight:
                    ret = new Point(rect.Width - imgSize.Width - pos.X, (rect.Height - imgSize.Height) / 2);
                    break;
                case ContentAlignment.BottomLeft:
                    ret = new Point(pos.X, rect.Height - imgSize.Height - pos.Y);
                    break;
                case ContentAlignment.BottomCenter:
                    ret = new Point((rect.Width - imgSize.Width) / 2, rect.Height - imgSize.Height - pos.Y);
                    break;
                case ContentAlignment.BottomRight:
                    ret = new Point(rect.Width - imgSize.Width - pos.X, rect.Height - imgSize.Height - pos.Y);
                    break;
            }
            return ret + (Size)rect.Location;
        }
        #endregion




		#region 合并图片集
		/// <summary>
		/// Stacks the images vertically at the narrowest width, keeping each aspect ratio, with 8
		/// pixels between images and a 12-pixel margin all round. The background is white, with the
		/// weibo_merge_bg resource drawn over it. A single image is returned as the same object,
		/// not a copy. An empty array gives a 24×24 image with only the background.
		/// </summary>
		public static Image ImagesMerge(Image[] imgs)
		{
			Graphics g = null;
			Image resultImage = null;
			//边框宽度
			int point = 12;
			//图片之间的距离
			int space = 8;
			//新图片的宽度
			int newWidth = 0;
			//新图片的高度
			int newHeight = 0;
			if (imgs.Length == 1)
			{
				return imgs[0];
			}
			//取最窄的图片宽度作为新图片的宽度
			foreach (Image img in imgs)
			{
				if (newWidth == 0 || newWidth > img.Width)
					newWidth = img.Width;
			}
			//按新宽度求生成图片的高度
			for (int k = 0; k <= imgs.Length - 1; k++)
			{
				int h = imgs[k].Height;
				if (imgs[k].Width != newWidth)
				{
					// Scales the height to the new width and truncates. A 400×300 image at a new
					// width of 200 becomes 150 high, and a 600×1000 image becomes 333.
					h = (int)Math.Round(Math.Truncate((float)imgs[k].Height / imgs[k].Width * newWidth));
				}
				newHeight = newHeight + h + space;
			}
			//剪掉多余的高度
			if (imgs.Length > 0)
			{
				// Removes the gap added after the last image. Heights of 150, 100 and 50 give 324
				// - 8 = 316, so the bitmap is newWidth + 24 by 340.
				newHeight = newHeight - space;
			}
			//重设新图片的大小
            resultImage = new Bitmap(newWidth + point * 2, newHeight + point * 2);
			//先画背景
            g = Graphics.FromImage(resultImage);
			// Bicubic interpolation smooths the downscaling of the wider images.
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, newWidth + point * 2, newHeight + point * 2));
			// Passes 12 for all four split values, so the resource is drawn through DrawImage's
			// split-border logic instead of being scaled whole.
			DrawImage(g, new Rectangle(0, 0, newWidth + point * 2, newHeight + point * 2), new tbSplitStructure(point, point, point, point), My.Resources.Resources.weibo_merge_bg);
			//按照新宽度合并图片
			for (int j = 0, i = point; j <= imgs.Length - 1; j++)
			{
				int h = 0;
				if (imgs[j].Width != newWidth)
				{
					h = (int)Math.Round(Math.Truncate((float)imgs[j].Height / (imgs[j].Width) * newWidth));
				}
				else
				{
					h = imgs[j].Height;
				}
				g.DrawImage(imgs[j], new RectangleF(point, i, newWidth, h), new RectangleF(0, 0, imgs[j].Width, imgs[j].Height), GraphicsUnit.Pixel);
				i = i + (h + space);
			}
			// Only the Graphics is released here. The merged bitmap belongs to the caller.
			g.Dispose();
			return resultImage;
		}
		#endregion




	}
}
