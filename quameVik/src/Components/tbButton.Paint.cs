using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    public partial class tbButton
    {
        private bool m_ReadOnly;
        private bool m_ReadOnlyText;
        private Image m_IconReadOnly;
        private bool m_ShowNew;

        /// <summary>
        /// 只读：按钮不响应鼠标和键盘（Enabled 为 false），但仍按可用状态绘制，图标用 tbIconReadOnly
        /// </summary>
        public bool tbReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                m_ReadOnly = value;
                base.Enabled = !value;
                this.Invalidate();
            }
        }

        /// <summary>只读时文字是否以禁用的颜色绘制</summary>
        public bool tbReadOnlyText
        {
            get { return m_ReadOnlyText; }
            set { m_ReadOnlyText = value; this.Invalidate(); }
        }

        /// <summary>只读时显示的图标</summary>
        public Image tbIconReadOnly
        {
            get { return m_IconReadOnly; }
            set { m_IconReadOnly = value; this.Invalidate(); }
        }

        /// <summary>是否在按钮右上角显示“新”标记</summary>
        public bool tbShowNew
        {
            get { return m_ShowNew; }
            set { m_ShowNew = value; this.Invalidate(); }
        }

        /// <summary>
        /// 绘制按钮：背景图（按鼠标状态取帧或取单独的状态图）、图标、“更多”箭头、阴影和文字、
        /// 按钮上的提示文字，最后是气泡数字。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            bool enable = this.Enabled || m_ReadOnly;

            if (m_BackgroundImage != null)
            {
                GuiHelper.DrawImage(g, this.ClientRectangle, m_tbSplit, m_BackgroundImage, enable, m_MouseState, m_BackgroundImageState);
            }
            else
            {
                Image background = m_ImageMouseLeave;
                if (m_MouseState == MouseStates.MouseDown && m_ImageMouseDown != null)
                {
                    background = m_ImageMouseDown;
                }
                else if (m_MouseState == MouseStates.MouseHover && m_ImageMouseHover != null)
                {
                    background = m_ImageMouseHover;
                }
                GuiHelper.DrawImage(g, this.ClientRectangle, m_tbSplit, background, enable);
            }

            int left = this.Padding.Left;
            int right = this.Padding.Right;
            int top = this.Padding.Top;
            int bottom = this.Padding.Bottom;
            string text = m_DisplayText ? (m_Text ?? string.Empty) : string.Empty;
            Size textSize = TextRenderer.MeasureText(text, this.Font);

            m_DrawImage = m_ImageIcon;
            ImageState iconState = m_IconImageState;
            if (m_MouseState == MouseStates.MouseDown && m_ImageIconMouseDown != null)
            {
                m_DrawImage = m_ImageIconMouseDown;
                iconState = ImageState.OneState;
            }
            else if (m_MouseState == MouseStates.MouseHover && m_ImageIconMouseHover != null)
            {
                m_DrawImage = m_ImageIconMouseHover;
                iconState = ImageState.OneState;
            }
            else if (m_ImageIconMouseLeave != null && (m_ImageIcon == null || m_MouseState == MouseStates.MouseLeave))
            {
                m_DrawImage = m_ImageIconMouseLeave;
                iconState = ImageState.OneState;
            }
            if (m_DrawImage == null && m_ImageList != null && m_ImageIndex >= 0 && m_ImageIndex < m_ImageList.Images.Count)
            {
                m_DrawImage = m_ImageList.Images[m_ImageIndex];
                iconState = ImageState.OneState;
            }
            if (m_ReadOnly && m_IconReadOnly != null)
            {
                m_DrawImage = m_IconReadOnly;
                iconState = ImageState.OneState;
            }
            m_RectIcon = Rectangle.Empty;
            if (m_DrawImage != null)
            {
                Size iconSize = new Size(m_DrawImage.Width / (int)iconState, m_DrawImage.Height);
                PointF iconLocation = GuiHelper.CalculateLocation(this.ClientRectangle, iconSize, m_IconImageAlign, this.Padding, textSize, m_IconPlaceText);
                if (m_MouseState == MouseStates.MouseHover && m_AdriftIconWhenHover)
                {
                    iconLocation = new PointF(iconLocation.X - 1f, iconLocation.Y - 1f);
                }
                m_RectIcon = new Rectangle((int)Math.Round(iconLocation.X), (int)Math.Round(iconLocation.Y), iconSize.Width, iconSize.Height);
                Rectangle iconRect = m_RectIcon;
                Image icon = m_DrawImage;
                if (m_MouseState == MouseStates.MouseDown && this.tbImageMouseDownState == ImageState.Scale)
                {
                    iconRect.Inflate(-1, -1);
                }
                else if (m_MouseState == MouseStates.MouseHover && this.tbImageMouseEnterState == ImageState.Brightness)
                {
                    icon = GuiHelper.GetCacheImageBrightness(icon);
                }
                GuiHelper.DrawImage(g, iconRect, tbSplitStructure.Empty, icon, enable, m_MouseState, iconState);
                if (m_IconHoldPlace)
                {
                    switch (m_IconImageAlign)
                    {
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                            left += iconSize.Width + m_IconPlaceText;
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            right += iconSize.Width + m_IconPlaceText;
                            break;
                        case ContentAlignment.TopCenter:
                            top += iconSize.Height + m_IconPlaceText;
                            break;
                        case ContentAlignment.BottomCenter:
                            bottom += iconSize.Height + m_IconPlaceText;
                            break;
                    }
                }
            }

            if (m_IconMore)
            {
                Image more = My.Resources.Resources.icon_more;
                Rectangle moreRect = new Rectangle(this.Width - this.Padding.Right - more.Width, (this.Height - more.Height) / 2, more.Width, more.Height);
                g.DrawImage(more, moreRect, new Rectangle(0, 0, more.Width, more.Height), GraphicsUnit.Pixel);
                right += more.Width + m_IconPlaceText;
            }

            if (text.Length > 0)
            {
                m_DrawFont = this.Font;
                Color textColor = m_Forecolor;
                if (!enable || (m_ReadOnly && m_ReadOnlyText))
                {
                    textColor = m_ForecolorDisable;
                }
                else if (m_MouseState == MouseStates.MouseDown)
                {
                    textColor = m_ForecolorDown;
                }
                else if (m_MouseState == MouseStates.MouseHover)
                {
                    textColor = m_ForecolorHover;
                }
                int toolTipHeight = 0;
                if (m_ShowToolTipOnButton && !string.IsNullOrEmpty(m_ToolTip))
                {
                    toolTipHeight = TextRenderer.MeasureText(m_ToolTip, m_ToolTipFont).Height + m_ToolTipDistance;
                }
                Rectangle textRect = new Rectangle(left, top, Math.Max(this.Width - (left + right), 0), Math.Max(this.Height - (top + bottom) - toolTipHeight, 0));
                if (m_MouseState == MouseStates.MouseDown)
                {
                    textRect.Offset(0, m_TextMouseDownPlace);
                }
                if (m_tbShadow && enable)
                {
                    Rectangle shadowRect = textRect;
                    shadowRect.Offset(m_tbShadowOffset);
                    GuiHelper.DrawText(g, text, m_DrawFont, shadowRect, m_tbShadowColor, Color.Transparent, m_TextAlign, enable, m_EndEllipsis);
                }
                GuiHelper.DrawText(g, text, m_DrawFont, textRect, textColor, Color.Transparent, m_TextAlign, enable, m_EndEllipsis);
                if (toolTipHeight > 0)
                {
                    Rectangle toolTipRect = new Rectangle(left, textRect.Bottom + m_ToolTipDistance, textRect.Width, toolTipHeight - m_ToolTipDistance);
                    GuiHelper.DrawText(g, m_ToolTip, m_ToolTipFont, toolTipRect, m_ToolTipColor, Color.Transparent, m_ShowToolTipTextAlign, enable, m_EndEllipsis);
                }
            }

            if (m_ShowNew)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.FillEllipse(GuiHelper.GetCacheBrush(Color.FromArgb(230, 60, 40)), new Rectangle(this.Width - 8, 1, 6, 6));
            }

            if (m_tbBadgeNumber > 0)
            {
                string number = m_tbBadgeNumber.ToString();
                using (Font badgeFont = new Font(this.Font.FontFamily, m_BadgeFontSize, FontStyle.Bold))
                {
                    Size numberSize = TextRenderer.MeasureText(number, badgeFont);
                    int badgeHeight = m_BadgeRecHeight > 0 ? m_BadgeRecHeight : numberSize.Height;
                    int badgeWidth = Math.Max(numberSize.Width + 4, badgeHeight);
                    Rectangle badgeRect = new Rectangle(this.Width - badgeWidth - 1 + m_tbBadgeNumberOffset.X, 1 + m_tbBadgeNumberOffset.Y, badgeWidth, badgeHeight);
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.FillEllipse(GuiHelper.GetCacheBrush(m_BadgeBackColor), badgeRect);
                    if (m_BadgeBorderColor.A > 0)
                    {
                        g.DrawEllipse(GuiHelper.GetCachePen(m_BadgeBorderColor), badgeRect);
                    }
                    GuiHelper.DrawText(g, number, badgeFont, badgeRect, m_BadgeForeColor, Color.Transparent, ContentAlignment.MiddleCenter);
                }
            }
        }
    }
}
