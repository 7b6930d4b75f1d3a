/*
 * Two WinForms controls that paint their own background image. tbPanel turns on user painting with
 * double buffering. Its OnPaint draws the background tiled, at natural size, centred, or through
 * GuiHelper.DrawImage using the split settings parsed from the tbSplit string, then draws a
 * watermark on top. The watermark's drawing point is not worked out during painting: every
 * watermark setter and OnResize call _UpdateWatermark, which caches that point in m_pWatermarkDraw
 * and invalidates. WndProc forces repaints after scroll and wheel messages. tbPictureBox replaces
 * PictureBox painting with its own background image whenever one is set, and uses the inherited
 * SizeMode to choose the layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace quameVik.Components
{
    /// <summary>
    /// 可绘图、背景拉伸的面板控件
    /// </summary>
    public class tbPanel : Panel
    {
        /// <summary>
        /// 图片拉伸方式
        /// </summary>
        public enum tbSizeMode
        {
            /// <summary>
            /// 正常显示
            /// </summary>
            Normal,
            /// <summary>
            /// 拉升图片
            /// </summary>
            StretchImage,
            /// <summary>
            /// 居中显示
            /// </summary>
            CenterImage
        }
        /// <summary>构造函数</summary>
        public tbPanel() : base()
        {

            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.UpdateStyles();
            // UserPaint, DoubleBuffer and AllPaintingInWmPaint together make the control paint
            // everything in WM_PAINT into an off-screen buffer, so replacing a full background
            // image does not flicker.
            SetStyle(ControlStyles.UserPaint,true);//使用自定义方式绘制
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint,true);//禁止擦除背景.
            SetStyle(ControlStyles.ResizeRedraw,true);//调整大小时重绘
            // StretchImage is the default, so a new panel sends its background through
            // GuiHelper.DrawImage with an empty split. m_bRepeat is not set here and keeps its
            // default of false.
            _SizeMode = tbSizeMode.StretchImage;
            m_imgBackImage = null;
            m_Split = tbSplitStructure.Empty;
            m_bShowWatermark = false;
            m_imgWatermark = null;
            m_alignWatermark = ContentAlignment.TopLeft;
            m_pWatermark = Point.Empty;
            m_pWatermarkDraw = Point.Empty;
        }

        /// <summary>内部变量:图片拉伸方式</summary>
        private tbSizeMode _SizeMode;

        /// <summary>表面贴附的背景图，用于显示</summary>
        protected Image m_imgBackImage;

        /// <summary>图像分割信息</summary>
        protected tbSplitStructure m_Split;

        /// <summary>是否在窗口中显示图片</summary>
        private bool m_bShowWatermark;

        /// <summary>在窗口中显示的图片</summary>
        private Image m_imgWatermark;

        /// <summary>在窗口中显式图片的方向</summary>
        private ContentAlignment m_alignWatermark;

        /// <summary>在窗口中显示图片的位置</summary>
        private Point m_pWatermark;

        /// <summary>水印图实际绘制的位置</summary>
        private Point m_pWatermarkDraw;

        /// <summary>
        /// 描述背景图片的拉伸情况
        /// </summary>
        [Description("背景图片的切割位置（WidthLeft,HeightTop,WidthRight,HeightBottom）")]
        public string tbSplit
        {
            get { return m_Split.GetString; }
            // Only the split structure is replaced here; no repaint is requested, so the new split
            // appears at the next repaint from some other cause.
            set { m_Split = new tbSplitStructure(value); }
        }
        /// <summary>
        /// 设置、获取图片拉伸方式
        /// </summary>
        public tbSizeMode SizeMode
        {
            get { return _SizeMode; }

            // Changing the mode does not invalidate either, so the new layout shows only at the
            // next repaint.
            set { _SizeMode = value; }

        }

        /// <summary>
        /// 获取、设置面板的背景图，自动更新界面为背景
        /// </summary>
        public Image tbBackgroundImage
        {
            get
            {
                return m_imgBackImage;
            }
            set
            {
                m_imgBackImage = value;
                Invalidate();
            }
        }

        /// <summary>背景图是否平铺（平铺时不按 SizeMode 绘制）</summary>
        private bool m_bRepeat;

        /// <summary>
        /// 获取、设置背景图是否平铺
        /// </summary>
        [Description("背景图是否平铺")]
        public bool tbRepeat
        {
            get { return m_bRepeat; }
            set
            {
                // Tiling takes priority over SizeMode in OnPaint, so while this is true SizeMode
                // has no effect.
                m_bRepeat = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 获取、设置是否在窗口中绘制水印
        /// </summary>
        [Description("是否绘制水印")]
        public bool tbShowWatermark
        {
            get { return m_bShowWatermark; }
            set
            {
                m_bShowWatermark = value;
                _UpdateWatermark();
            }
        }

        /// <summary>
        /// 获取、设置要显示的标记图
        /// </summary>
        [Description("在面板中绘制的水印图")]
        public Image tbWatermark
        {
            get { return m_imgWatermark; }
            set
            {
                m_imgWatermark = value;
                _UpdateWatermark();
            }
        }

        /// <summary>
        /// 获取、设置水印图的对齐方式
        /// </summary>
        [Description("在面板中绘制的水印图的方向")]
        public ContentAlignment tbWatermarkAlignment
        {
            get { return m_alignWatermark; }
            set
            {
                m_alignWatermark = value;
                _UpdateWatermark();
            }
        }

        /// <summary>
        /// 获取、设置水印图片的位置
        /// </summary>
        /// <summary>在面板中绘制的水印图的方向（同 tbWatermarkAlignment）</summary>
        public ContentAlignment tbWatermarkAlign
        {
            // Alias for tbWatermarkAlignment. Setting it goes through that setter, so the drawing
            // point is recalculated in the same way.
            get { return tbWatermarkAlignment; }
            set { tbWatermarkAlignment = value; }
        }

        /// <summary>
        /// This point is passed to GuiHelper.CalculateImageLoaction together with the alignment and
        /// the client rectangle, and the result is what gets drawn.
        /// </summary>
        [Description("Watermark 的位置坐标")]
        public Point tbWatermarkLocation
        {
            get { return m_pWatermark; }
            set
            {
                m_pWatermark = value;
                _UpdateWatermark();
            }
        }

        /// <summary>
        /// 由于水印属性更改而重绘
        /// </summary>
        private void _UpdateWatermark()
        {
            // This runs even while the watermark is hidden, so the cached point is already correct
            // when tbShowWatermark is turned on.
            if (m_imgWatermark != null)
            {
                // Computed from the current ClientRectangle. A point cached before a resize would
                // be stale, which is why OnResize calls this method again.
                m_pWatermarkDraw = GuiHelper.CalculateImageLoaction(ClientRectangle, m_pWatermark, m_imgWatermark.Size, this.m_alignWatermark);
            }
            else
            {
                m_pWatermarkDraw = Point.Empty;
            }
            Invalidate();
        }

        /// <summary>
        /// 控件尺寸大小被改变时调用(重绘控件)
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // The base call comes first so that ClientRectangle already has the new size when the
            // watermark point is recalculated. ResizeRedraw also repaints the control.
            _UpdateWatermark();
        }

        /// <summary>
        /// 重绘控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Only the scaled draws, the split or stretch branch, are affected. The Normal and
            // centred branches draw the image at its own size.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            if (m_imgBackImage != null)
            {
                // Branch order sets the priority: tiling first, then Normal, then CenterImage. Any
                // other SizeMode value, including the default StretchImage, goes to the split
                // drawing.
                if (m_bRepeat)//平铺
                {
                    using (TextureBrush brush = new TextureBrush(m_imgBackImage))
                    {
                        g.FillRectangle(brush, ClientRectangle);
                    }
                }
                else if (SizeMode == tbSizeMode.Normal)//按原始大小显示
                {
                    g.DrawImage(m_imgBackImage, 0, 0, m_imgBackImage.Width, m_imgBackImage.Height);
                }
                else if (SizeMode == tbSizeMode.CenterImage)
                {
                    // The offset is half the leftover space, rounded with Math.Round's to-even
                    // rule. For example, a client width of 300 and an image width of 101 gives
                    // 99.5, which becomes 100. If the image is larger than the client area the
                    // offset is negative and the image is cut off on both sides.
                    g.DrawImage(m_imgBackImage, (int)(Math.Round((ClientRectangle.Width - m_imgBackImage.Width) / 2.0)), (int)(Math.Round((ClientRectangle.Height - m_imgBackImage.Height) / 2.0)));
                }
                else
                {
                    GuiHelper.DrawImage(g, ClientRectangle, m_Split, m_imgBackImage);
                }//End SizeMode

            }
            //InterpolationMode 描述如何显示图片，如果不显式声明，默认模式是高速质量模式
            if (m_bShowWatermark && m_imgWatermark != null)
            {
                // The source rectangle is the whole image and the destination has the same size,
                // so the watermark is drawn unscaled at the cached point, on top of the
                // background.
                g.DrawImage(m_imgWatermark, new Rectangle(m_pWatermarkDraw, m_imgWatermark.Size), new Rectangle(new Point(0, 0), m_imgWatermark.Size), GraphicsUnit.Pixel);//显示水印
            }//END m_imgWatermark
        }//end OnPaint

        /// <summary>
        /// 重写WndProc方法:滚动时重绘面板
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {/* 重要: 一定要首先调用基类的窗口进程处理程序*/
            // The base handler runs first, so the scroll position has already changed before the
            // repaint is requested.
            base.WndProc(ref m);

            /* 自定义处理可以在消息之前或者之后处理 */
            /*******面板滚动时进行的处理*************/
            switch (m.Msg)
            {
                case 0x0114: //WM_HSCROLL  
                case 0x0115: //WM_VSCROLL   
                    {
                        int scrollCode = m.WParam.ToInt32() & 0xFFFF;
                        //SB_LINEUP、SB_LINEDOWN、SB_PAGEUP、SB_PAGEDOWN、SB_THUMBPOSITION
                        if (m.LParam == IntPtr.Zero && scrollCode <= 4)
                        {
                            Invalidate();
                        }
                    }
                    break;
                case 0x020A:  //WM_MOUSEWHEEL   
                    // The wheel only scrolls when a scroll bar is shown, so otherwise there is
                    // nothing to repaint.
                    if (VScroll || HScroll)
                    {
                        Invalidate();
                    }
                    break;
            }//END switch
            return;
        }//end procedure WndProc

    }//end class tbPanel

    /// <summary>
    /// 图片框空间
    /// </summary>
    public class tbPictureBox : PictureBox
    {
        /// <summary>是否自动设置大小位背景图片的大小</summary>
        private bool m_bAutoSizeByBackImg;

        /// <summary>获取、设置是否根据背景图片最动设置控件大小</summary>
        public bool tbAutoSize
        {
            get { return m_bAutoSizeByBackImg; }
            set
            {
                m_bAutoSizeByBackImg = value;
                // The size is copied only at the moment this is set to true and an image already
                // exists. Setting tbBackgroundImage later does not resize the control.
                if (m_bAutoSizeByBackImg == true)
                {
                    if (tbBackgroundImage != null) this.Size = tbBackgroundImage.Size;
                }//end if
            }
        }//End tbAutoSize


        /// <summary>内部变量:背景图片的分隔信息</summary>
        private tbSplitStructure m_Split;

        /// <summary>
        /// 描述背景图片的拉伸情况
        /// </summary>
        [Description("背景图片的切割位置（WidthLeft,HeightTop,WidthRight,HeightBottom）")]
        public string tbSplit
        {
            get { return m_Split.GetString; }
            set { m_Split = new tbSplitStructure(value); }
        }

        /// <summary>内部变量:需要显示的背景图片</summary>
        private Image m_imgBackground = null;

        /// <summary>
        /// 获取、设置需要显示的背景图片
        /// </summary>
        [Description("需要显示的背景图片")]
        public Image tbBackgroundImage
        {
            get { return m_imgBackground; }
            set
            {
                m_imgBackground = value;
                Invalidate();
            }
        }//End tbBackgroundImage

        /// <summary>重绘图片，内部代码多个出口</summary>    
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = default(Graphics);
            if (m_imgBackground != null)
            {
                g = e.Graphics;
                // In this branch base.OnPaint is skipped, so the inherited Image is not drawn and
                // Paint handlers are not raised. Both happen only when no background image is set.
                // The background is painted here manually before the image is drawn.
                OnPaintBackground(e);
                if (SizeMode == PictureBoxSizeMode.Normal)//按原始大小显示
                {
                    g.DrawImage(m_imgBackground, 0, 0, m_imgBackground.Width, m_imgBackground.Height);
                }
                else if (SizeMode == PictureBoxSizeMode.CenterImage)
                {
                    g.DrawImage(m_imgBackground, (int)(Math.Round((ClientRectangle.Width - m_imgBackground.Width) / 2.0)), (int)(Math.Round((ClientRectangle.Height - m_imgBackground.Height) / 2.0)));
                }
                else if (m_Split.WidthLeft == 0 && m_Split.WidthRight == 0)
                {
                    GuiHelper.DrawImage(g, ClientRectangle, m_Split, m_imgBackground);
                }
            }
            else
            {
                // With no background image the control behaves like a plain PictureBox.
                base.OnPaint(e);
            }
        }//End OnPaint

    }//tbPictureBox
}
