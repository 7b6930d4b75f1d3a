/*
 * A Windows Forms label that can draw an optional icon (static or animated) beside its text, a
 * text shadow, and a one-pixel nudge on hover. It can also grow to fit its content, or scroll
 * overflowing text as a marquee driven by a 500 ms timer. Painting records whether the text
 * overflowed its rectangle, and that flag later decides whether hovering shows a tooltip with the
 * full text and whether timer ticks advance the marquee. In design mode the last manual location
 * and size are remembered so they can be restored when auto-sizing is switched off.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using System.ComponentModel;

namespace quameVik.Components
{
    /// <summary>
    /// Label subclass whose OnPaint draws the icon, shadow and text itself, using the tb-prefixed
    /// properties below.
    /// </summary>
    public class tbLabel : Label
    {
        public object tbTag;
        #region 变量及属性

        /// <summary>
        /// Last mouse state seen. It changes on down, move and leave, and each change triggers a
        /// repaint; only the hover state is read, for the hover nudge.
        /// </summary>
        private MouseStates _MouseState;

        bool _ShowScrolling = false;
        /// <summary>
        /// 显示滚动字幕
        /// </summary>
        public bool tbShowScrolling
        {
            get { return _ShowScrolling; }
            // The timer is created on first use and kept afterwards; removing the handler before
            // adding it keeps the tick from being attached twice.
            set
            {
                _ShowScrolling = value;
                if (mTimer == null)
                {
                    mTimer = new System.Windows.Forms.Timer();
                    mTimer.Interval = 500;
                    mTimer.Tick -= new EventHandler(mTimer_Tick);
                    mTimer.Tick += new EventHandler(mTimer_Tick);
                }
                if (_ShowScrolling)
                    mTimer.Start();
                else
                {
                    // Turning scrolling off resets the marquee to the full text at position zero
                    // and repaints, so no half-scrolled text stays on screen.
                    mTimer.Stop();
                    _RunPosition = 0;
                    _MarqueeText = this.Text;
                    this.Invalidate();
                }
            }
        }


        bool _AuotEllipsis = false;
        /// <summary>
        /// 自动当发现文字显示不全的时候显示提示
        /// </summary>
        public bool AutoEllipsis
        {
            get 
            {
                return _AuotEllipsis; 
            }
            set
            {
                _AuotEllipsis = value;
                
                // The tooltip is created once and reused; it is shown only on hover when the last
                // paint found the text overflowing.
                if (toolTip == null)
                    toolTip = new ToolTip();
                Invalidate();
            }
        }

        public bool tbAutoEllipsis
        {
            get { return this.AutoEllipsis; }
            set { this.AutoEllipsis = value; }
        }

        Image _IconImage = null;
        AnimateImage _IconImageAnimate = null;

        /// <summary>
        /// Location and size recorded in design mode while auto-sizing is off, used to undo
        /// auto-sizing when it is switched off again.
        /// </summary>
        Point _Location;
        Size _Size;

        bool _AutoSize = false;
        /// <summary>
        /// 是否根据图片大小自动调整按钮大小
        /// </summary>
        public bool AutoSize
        {
            get { return _AutoSize; }
            set
            {
                _AutoSize = value;
                AdjustSizeToContent();
                // Turning auto-size off in the designer puts back the remembered bounds. An empty
                // Point or Size means nothing has been recorded yet.
                if (!_AutoSize && this.DesignMode)
                {
                    if (!_Location.IsEmpty)
                        this.Location = _Location;
                    if (!_Size.IsEmpty)
                        this.Size = _Size;
                }
                Invalidate();
            }
        }
        [Browsable(true),Description("是否根据图片大小自动调整按钮大小")]
        public bool tbAutoSize
        {
            get { return this.AutoSize; }
            set { this.AutoSize = value; }
        }
        /// <summary>
        /// 按钮上小图标的图片
        /// </summary>
        [Description("按钮上小图标的图片")]
        public Image tbIconImage
        {
            get { return _IconImage; }
            set
            {
                _IconImage = value;
                // Sizing runs before the animation wrapper is built, because it only needs the
                // image dimensions.
                AdjustSizeToContent();
                if (value != null)
                    _IconImageAnimate = new AnimateImage(value);
                // Non-animated images just repaint; animated ones subscribe a frame handler
                // (detached first so it is not doubled) and start playing.
                if (_IconImageAnimate == null || !_IconImageAnimate.CanAnimate)
                {
                    this.Invalidate();
                    return;
                }
                _IconImageAnimate.OnFrameChanged -= new EventHandler<EventArgs>(_IconImageAnimate_OnFrameChanged);
                _IconImageAnimate.OnFrameChanged += new EventHandler<EventArgs>(_IconImageAnimate_OnFrameChanged);
                _IconImageAnimate.Play();
            }
        }

        ContentAlignment _IconImageAlign = ContentAlignment.MiddleLeft;
        /// <summary>
        /// 按钮上小图标的对齐方式
        /// </summary>
        [Description("按钮上小图标的对齐方式")]
        public ContentAlignment tbIconImageAlign
        {
            get { return _IconImageAlign; }
            set
            {
                _IconImageAlign = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Pixels between the icon and the text. Both sizing and text layout use it.
        /// </summary>
        int _GapForImageText = 0;

        /// <summary>
        /// 按钮上的小图标和文字之间的距离
        /// </summary>
        public int tbIconPlaceText
        {
            get { return _GapForImageText; }
            set
            {
                _GapForImageText = value;
                this.Invalidate();
            }
        }

        bool _HideImage = false;

        /// <summary>
        /// 是否隐藏小图标
        /// </summary>
        [Description("是否隐藏小图标")]
        public bool tbHideImage
        {
            get { return _HideImage; }
            set
            {
                _HideImage = value;
                this.Invalidate();
            }
        }


        bool _ShowShadow = false;
        /// <summary>
        /// 是否显示文字阴影
        /// </summary>

        [Description("是否显示文字阴影")]
        [Browsable(true)]
        public bool tbShadow
        {
            get { return _ShowShadow; }
            set
            {
                _ShowShadow = value;
                this.Invalidate();
            }
        }


        Color _ShadowColor = Color.FromArgb(128, 128, 128);
        /// <summary>
        /// 文字阴影的颜色
        /// </summary>

        [Description("文字阴影的颜色")]
        [Browsable(true)]
        public Color tbShadowColor
        {
            get { return _ShadowColor; }
            set
            {
                _ShadowColor = value;
                this.Invalidate();
            }
        }

        Point _ShadowLocation;
        /// <summary>
        /// 文字阴影和文字的偏移量
        /// </summary>
        [Browsable(true), Description("文字阴影和文字的偏移量")]
        public Point tbShadowOffset
        {
            get { return _ShadowLocation; }
            set
            {
                _ShadowLocation = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// When set, the text shifts one pixel left while the mouse hovers.
        /// </summary>
        private bool _AdriftWhenHover = false;

        public bool tbAdriftWhenHover
        {
            get { return _AdriftWhenHover; }
            set { _AdriftWhenHover = value; }
        }

        #endregion



        #region 私有方法

        ToolTip toolTip = null;

        /// <summary>
        /// Set by OnPaint when the measured text is wider or taller than its drawing rectangle. It
        /// gates both the hover tooltip and marquee advancing.
        /// </summary>
        bool _ShowEllipsis = false;
        /// <summary>
        /// 根据文字和图片调整大小
        /// </summary>
        private void AdjustSizeToContent()
        {
            // Does nothing unless auto-sizing is on and there is text, so an empty label keeps its
            // current size.
            if (!_AutoSize)
                return;
            if (this.Text.Length == 0)
                return;

            Size w = TextRenderer.MeasureText(this.Text, this.Font);
            System.Windows.Forms.Padding p = this.Padding;
            // Worked example: text measured 60x15 with padding 2 on every side gives 64x19. A
            // 16x16 icon with a gap of 4 makes the width 84, and the height becomes 19-15+16 = 20
            // because the icon is taller than the text.
            int ow = p.Horizontal + w.Width;
            int oh = p.Vertical + w.Height;

            if (tbIconImage != null)
            {
                ow += tbIconImage.Width + _GapForImageText;
                if (tbIconImage.Height > w.Height)
                    oh = oh - w.Height + tbIconImage.Height;
            }

            // Maximum and minimum sizes clamp the result only when that dimension is set (greater
            // than zero); the minimum is applied last, so it wins if the two conflict.
            if (this.MaximumSize.Width > 0 && ow > this.MaximumSize.Width)
                ow = this.MaximumSize.Width;
            if (this.MaximumSize.Height > 0 && oh > this.MaximumSize.Height)
                oh = this.MaximumSize.Height;
            if (this.MinimumSize.Width > 0 && ow < this.MinimumSize.Width)
                ow = this.MinimumSize.Width;
            if (this.MinimumSize.Height > 0 && oh < this.MinimumSize.Height)
                oh = this.MinimumSize.Height;

            // Returning early when nothing changed avoids a resize that would raise OnResize for
            // nothing.
            if (this.Width == ow && this.Height == oh)
                return;

            switch (this.TextAlign)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    // For middle alignments only the width changes and the height is kept.
                    this.Size = new Size(ow, this.Height);
                    break;
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                case ContentAlignment.BottomLeft:
                    _Location = this.Location;
                    // For bottom alignments the top moves up by the growth in height, so the
                    // bottom edge stays in place; the old location is saved first.
                    this.Location = new Point(this.Left, this.Top - (oh - this.Height));
                    this.Size = new Size(ow, oh);
                    break;
                default:
                    // All other alignments keep the top-left corner and change both dimensions.
                    this.Size = new Size(ow, oh);
                    break;
            }
        }


        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSizeToContent();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            AdjustSizeToContent();
            _MarqueeText = this.Text;
            _RunPosition = 0;
            // The marquee source is two copies of the text back to back, so a substring taken from
            // any offset up to the text length still begins with visible characters.
            _AllMarqueeText = string.Concat(this.Text, "", this.Text);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            AdjustSizeToContent();
        }

        protected override void Dispose(bool disposing)
        {

            // The tooltip and timer are released only on explicit disposal, not when called from a
            // finalizer.
            base.Dispose(disposing);
            if (!disposing)
                return;
            if (toolTip != null)
                toolTip.Dispose();
            if ((mTimer != null))
            {
                mTimer.Stop();
                mTimer.Dispose();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Only manual moves and resizes in the designer are recorded; sizes produced while
            // auto-sizing are ignored.
            if (this.DesignMode && !this.tbAutoSize)
                _Location = this.Location;
            base.OnLocationChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (this.DesignMode && !this.tbAutoSize)
            {
                this._Size = this.Size;
            }
            base.OnResize(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!DesignMode)
            {
                // While the tooltip shows the full text, the marquee timer is paused.
                if (this.AutoEllipsis && this._ShowEllipsis && toolTip != null)
                {
                    if (mTimer != null)
                        mTimer.Stop();
                    toolTip.Show(Text, this);
                }
            }
            
            base.OnMouseEnter(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {

            if (_MouseState != MouseStates.MouseDown)
            {
                _MouseState = MouseStates.MouseDown;
                this.Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_MouseState != MouseStates.MouseHover)
            {
                _MouseState = MouseStates.MouseHover;
                this.Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if(!DesignMode)
            {
                if (this.AutoEllipsis)
                {
                    // Hiding the tooltip restarts the timer; the tick handler still checks
                    // tbShowScrolling, so text only scrolls if scrolling is enabled.
                    if (this._ShowEllipsis && toolTip != null)
                    {
                        toolTip.Hide(this);
                        if (mTimer != null)
                            mTimer.Start();
                    }
                }
            }
            if (_MouseState != MouseStates.MouseLeave)
            {
                _MouseState = MouseStates.MouseLeave;
                this.Invalidate();
            }
            
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // The background is painted explicitly here, before the icon and text are drawn over
            // it.
            this.OnPaintBackground(e);
            System.Windows.Forms.Padding padding = this.Padding;
            int iml = padding.Left;
            int imt = padding.Top;
            int imr = padding.Right;
            int imb = this.Padding.Bottom;

            Image img = _IconImage;
            //大小
            Size size = TextRenderer.MeasureText(this.Text, this.Font);

            if (this._HideImage == false && _IconImage != null)
            {
                // The icon reserves space by enlarging the text inset. Left alignments move the
                // text right; TopCenter and TopRight move it down by the icon width plus the gap;
                // other alignments leave the text rectangle unchanged.
                switch (_IconImageAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.BottomLeft:
                        iml += img.Width + _GapForImageText;
                        break;
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        imt += img.Width + _GapForImageText;
                        break;
                }

                // GuiHelper.CalculateLocation places the icon from the client area, padding,
                // alignment, text size and gap; the result is rounded to whole pixels.
                PointF pt = GuiHelper.CalculateLocation(this.ClientRectangle, img.Size, _IconImageAlign, this.Padding, size, _GapForImageText);
                Rectangle imgRect = new Rectangle((int)Math.Round(pt.X), (int)Math.Round(pt.Y), img.Width, img.Height);

                // Animated images draw their current frame under a lock on that frame image, and
                // only while enabled. A disabled label draws the static image with the enabled
                // flag false.
                if (this._IconImageAnimate.CanAnimate && this.Enabled)
                {
                    lock (_IconImageAnimate.Image)
                        GuiHelper.DrawImage(g, imgRect, tbSplitStructure.Empty, _IconImageAnimate.Image, true);
                }
                else
                    GuiHelper.DrawImage(g, imgRect, tbSplitStructure.Empty, img, this.Enabled);

            }

            if (this._MouseState == MouseStates.MouseHover && this.tbAdriftWhenHover)
            {
                iml -= 1;
            }

            // Ellipsis formatting is off while scrolling, so the marquee text is clipped rather
            // than shortened with "...".
            TextFormatFlags fm = GuiHelper.CreateTextFormatFlags(this.TextAlign, this.tbAutoEllipsis&&!tbShowScrolling);
            Color clr = this.ForeColor;
            Rectangle rect = new Rectangle(iml, imt, this.Width - iml - imr, this.Height - imt - imb);

            if (!this.Enabled)
            {
                // A disabled label whose fore color equals the Control system color gets a
                // darkened Control color; any other fore color becomes ControlDark.
                if (this.ForeColor == SystemColors.Control)
                {
                    clr = System.Windows.Forms.ControlPaint.Dark(SystemColors.Control);
                }
                else
                {
                    clr = SystemColors.ControlDark;
                }
            }
            // This overflow test uses the full text size, so it stays true while the marquee shows
            // shorter substrings.
            _ShowEllipsis = (rect.Width < size.Width || rect.Height < size.Height);
            // The shadow is drawn first at the offset, so the main text covers it, and it is left
            // out when the label is disabled.
            if (this.tbShadow)
            {
                if (this.Enabled)
                {
                    TextRenderer.DrawText(g, _MarqueeText, this.Font, new Rectangle(rect.Location + new Size(this.tbShadowOffset), rect.Size), this._ShadowColor, Color.Transparent, fm);
                }
            }
            TextRenderer.DrawText(g, _MarqueeText, this.Font, rect, clr, Color.Transparent, fm);

        }
        System.Windows.Forms.Timer mTimer = null;
        string _MarqueeText,_AllMarqueeText;
        int _RunPosition = 0;
        void mTimer_Tick(object sender, EventArgs e)
        {
            // The marquee advances only after a paint has found overflow. This means a label whose
            // text fits never scrolls even with tbShowScrolling on.
            if (this._ShowEllipsis && this.tbShowScrolling && !this.DesignMode)
            {

                _RunPosition += 1;
                // Example: text "abcdef" gives a 12-character source; at position 3 the label
                // shows "defabcdef". Math.Min stops Substring from running past the end.
                _MarqueeText = _AllMarqueeText.Substring(Math.Min(_RunPosition, _AllMarqueeText.Length));
                this.Invalidate();

                // The position returns to zero when it reaches Text.Length + 4 or the length of
                // _AllMarqueeText, whichever is smaller; the Substring call above runs before this
                // check, so it must stay within the length of _AllMarqueeText.
                if (_RunPosition >= Math.Min(this.Text.Length + 4, _AllMarqueeText.Length))
                {
                    // For "abcdef" the limit is min(10, 12) = 10, so positions 1 to 10 are shown
                    // and then the cycle restarts. For "ab" the limit is min(6, 4) = 4, and the
                    // last step shows an empty string.
                    _RunPosition = 0;
                }
            }
        }

        /// <summary>
        /// Each new animation frame only invalidates the label; OnPaint then draws the frame.
        /// </summary>
        void _IconImageAnimate_OnFrameChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        #endregion



    }
}
