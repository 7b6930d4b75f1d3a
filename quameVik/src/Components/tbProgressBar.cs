/*
 * Draws a Windows Forms progress bar by painting it in layers in OnPaint: a rounded background,
 * edge shadows, a fill whose width follows Value between Minimum and Maximum, shadows on the fill,
 * top and bottom highlights, two outline strokes and optional text. Most property setters store
 * the new value and call Invalidate, so the next paint reflects it. Value, Minimum and Maximum
 * also raise their own change events. Setting tbIsWaiting switches to a waiting mode in which a
 * timer steps through numbered resource images and OnPaint draws only the current image. The
 * rounded shapes all come from RoundRect.
 */
namespace quameVik.Components
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using global::Microsoft.VisualBasic.CompilerServices;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// DefaultEvent makes the designer create a ValueChanged handler when the control is
    /// double-clicked.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class tbProgressBar : Control
    {
        /// <summary>
        /// Sets the range to 0 to 100 (minimum keeps its zero default), the three colours, and the
        /// static background image used as the wait image until waiting mode starts.
        /// </summary>
        public tbProgressBar()
        {
            // UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint, double buffering
            // avoids flicker across the many layers, and ResizeRedraw repaints on resize because
            // every layer is sized from the control's current Width and Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.maximum = 100;
            this.stateText = string.Empty;
            this.stateTextAlign = ContentAlignment.MiddleCenter;
            this.progressColor = Color.FromArgb(80, 150, 230);
            this.highlightColor = Color.White;
            this.backgroundColor = Color.FromArgb(220, 220, 220);
            this.waitImage = quameVik.Components.My.Resources.Resources.dgv_progress_bg;
        }

        /// <summary>
        /// Stays null until tbIsWaiting is first set to true, and is then reused for every later
        /// waiting period.
        /// </summary>
        private System.Timers.Timer waitTimer;
        
        /// <summary>
        /// Index of the animation frame shown; it starts at 0, so the first tick shows frame 1, and
        /// it is not reset when waiting stops, so a new waiting period carries on from the last
        /// frame.
        /// </summary>
        private int waitFrame;
        
        private bool showText;
        
        private long currentValue;
        
        private long maximum;
        
        private long minimum;
        
        private string stateText;
        
        private ContentAlignment stateTextAlign;
        
        private bool autoProgressText;
        
        private bool autoProgressCenter;
        
        private Color progressColor;
        
        private Color highlightColor;
        
        private Color backgroundColor;
        
        private bool isWaiting;
        
        /// <summary>
        /// Image drawn by OnPaint only while tbIsWaiting is true; the setter and the timer handler
        /// replace it.
        /// </summary>
        private Image waitImage;
        
        /// <summary>
        /// Backing delegates for the three custom events; each setter copies its delegate to a
        /// local before the null check and invocation.
        /// </summary>
        private EventHandler valueChangedHandler;
        
        private EventHandler minChangedHandler;
        
        private EventHandler maxChangedHandler;
        
        [Description("当前进度值.")]
        [DefaultValue(0)]
        [Category("ProgressBar")]
        public long Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.currentValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A value outside Minimum to Maximum is dropped silently, with no exception, no
                // event and no repaint; the bounds are inclusive, so with 0 to 100 both 0 and 100
                // are accepted.
                if (value > this.Maximum)
                {
                    return;
                }
                if (value < this.Minimum)
                {
                    return;
                }
                this.currentValue = value;
                // ValueChanged fires on every accepted assignment, even when the new value equals
                // the old one.
                EventHandler handler = this.valueChangedHandler;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
                this.Invalidate();
            }
        }
        
        [DefaultValue(100)]
        [Category("ProgressBar")]
        [Description("最大值.")]
        public long Maximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.maximum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The stored Value is not clamped here, so lowering Maximum below the current
                // Value leaves Value outside the range until it is set again.
                this.maximum = value;
                EventHandler handler = this.maxChangedHandler;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
                this.Invalidate();
            }
        }
        
        [DefaultValue(0)]
        [Description("最小值.")]
        [Category("ProgressBar")]
        public long Minimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.minimum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with Maximum, Value is left as is, so the new Minimum can end up above it.
                this.minimum = value;
                EventHandler handler = this.minChangedHandler;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
                this.Invalidate();
            }
        }
        
        [DefaultValue(0)]
        [Category("ProgressBar")]
        [Description("状态信息.")]
        public string StateText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.stateText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null is stored as an empty string, so DrawStateText never receives a null
                // StateText.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }
                this.stateText = value;
                this.Invalidate();
            }
        }
        
        [DefaultValue(typeof(System.Drawing.ContentAlignment), "ContentAlignment.MiddleCenter")]
        [Description("状态信息文本对齐方式")]
        [Category("ProgressBar")]
        public ContentAlignment StateTextTextAlign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.stateTextAlign;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.stateTextAlign = value;
                Invalidate();
            }
        }
        
        [Browsable(true)]
        [Category("ProgressBar")]
        [Description("是否自动显示当前进度百分比")]
        [DefaultValue(true)]
        public bool AutoProgressText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.autoProgressText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // When true, DrawStateText ignores StateText and shows the percentage computed
                // from Value instead.
                this.autoProgressText = value;
                Invalidate();
            }
        }
        
        [Browsable(true)]
        [Category("ProgressBar")]
        [Description("显示的文字是否显示在进度中间，而不是整个进度条中间")]
        [DefaultValue(true)]
        public bool AutoProgressCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.autoProgressCenter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // When true, DrawStateText lays the text out over the filled part of the bar
                // instead of over the paint rectangle it is given.
                this.autoProgressCenter = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Controls whether OnPaint calls DrawStateText at all; the setter does not call
        /// Invalidate, so a change shows on the next repaint.
        /// </summary>
        public bool ShowText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.showText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.showText = value;
            }
        }
        
        [DefaultValue(typeof(Color), "0, 211, 40")]
        [Description("The color for the progress bar.210, 000, 000 = Red\n210, 202, 000 = Yellow\n000, 163, 211 = Blue\n000, 211, 040 = Green\n")]
        [Category("ProgressBar")]
        public Color ProgressColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.progressColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.progressColor = value;
                Invalidate();
            }
        }
        
        [DefaultValue(typeof(Color), "White")]
        [Description("The color of the highlights.")]
        [Category("ProgressBar")]
        public Color HighlightColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.highlightColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.highlightColor = value;
                Invalidate();
            }
        }
        
        [DefaultValue(typeof(Color), "201,201,201")]
        [Description("The color of the background.")]
        [Category("ProgressBar")]
        public Color BackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.backgroundColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.backgroundColor = value;
                Invalidate();
            }
        }
        
        public bool tbIsWaiting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isWaiting;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Starting and stopping only affect the timer; the chosen image is shown by the
                // Invalidate at the end.
                this.isWaiting = value;
                if (this.isWaiting)
                {
                    if (this.waitTimer == null)
                    {
                        this.waitTimer = new System.Timers.Timer();
                        this.waitTimer.Interval = 100;
                        // SynchronizingObject makes the timer marshal Elapsed onto the control's
                        // UI thread, so the handler can change waitImage and call Invalidate
                        // without running on a pool thread.
                        this.waitTimer.SynchronizingObject = this;
                        // Removing the handler before adding it keeps exactly one subscription
                        // even if this block ran more than once.
                        this.waitTimer.Elapsed -= new ElapsedEventHandler(this.OnWaitTimerElapsed);
                        this.waitTimer.Elapsed += new ElapsedEventHandler(this.OnWaitTimerElapsed);
                    }
                    // Shows a fixed first image right away, before the first 100 ms tick picks a
                    // numbered frame.
                    this.waitImage = ((Image)(quameVik.Components.My.Resources.Resources.ProgressWaitting001));
                    this.waitTimer.Start();
                }
                else
                {
                    if (this.waitTimer != null)
                    {
                        this.waitTimer.Stop();
                    }
                    // Restores the constructor's background image; the timer object is kept so a
                    // later start reuses it.
                    this.waitImage = ((Image)(quameVik.Components.My.Resources.Resources.dgv_progress_bg));
                }
                Invalidate();
            }
        }
        
        public event EventHandler ValueChanged
        {
            // Explicit accessors keep the handlers in the private field that the Value setter
            // reads.
            add
            {
                this.valueChangedHandler = (EventHandler)Delegate.Combine(this.valueChangedHandler, value);
            }
            remove
            {
                this.valueChangedHandler = (EventHandler)Delegate.Remove(this.valueChangedHandler, value);
            }
        }
        
        public event EventHandler MinChanged
        {
            add
            {
                this.minChangedHandler = (EventHandler)Delegate.Combine(this.minChangedHandler, value);
            }
            remove
            {
                this.minChangedHandler = (EventHandler)Delegate.Remove(this.minChangedHandler, value);
            }
        }
        
        public event EventHandler MaxChanged
        {
            add
            {
                this.maxChangedHandler = (EventHandler)Delegate.Combine(this.maxChangedHandler, value);
            }
            remove
            {
                this.maxChangedHandler = (EventHandler)Delegate.Remove(this.maxChangedHandler, value);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWaitTimerElapsed(object a, System.Timers.ElapsedEventArgs b)
        {
            // Runs on the UI thread through SynchronizingObject. checked makes an integer overflow
            // throw, although the wrap below keeps the counter at 10 or less.
            this.waitFrame = checked((this.waitFrame + 1));
            // The frame goes back to 1 after 10, so the animation loops over frames 1 to 10.
            if (this.waitFrame > 10)
            {
                this.waitFrame = 1;
            }
            // The number is padded to three digits, so frame 3 gives "aero_working003" and frame
            // 10 gives "aero_working010".
            string resourceName = ("aero_working" + this.waitFrame.ToString().PadLeft(3, '0'));
            this.waitImage = ((Image)(quameVik.Components.My.Resources.Resources.ResourceManager.GetObject(resourceName)));
            this.Invalidate();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawBackground(Graphics a)
        {
            // Width and Height are reduced by one so the rounded path stays within the last pixel
            // column and row.
            Rectangle rect = this.ClientRectangle;
            rect.Width = checked((rect.Width - 1));
            rect.Height = checked((rect.Height - 1));
            GraphicsPath path = this.RoundRect(rect, 2f, 2f, 2f, 2f);
            a.FillPath(GuiHelper.GetCacheBrush(this.BackgroundColor), path);
            path.Dispose();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawBackgroundShadow(Graphics a)
        {
            // Two 10 px vertical strips darken the inner left and right edges: the left one fades
            // from dark to transparent going right, and the right one from transparent to dark.
            Rectangle leftRect = new Rectangle(2, 2, 10, checked((this.Height - 5)));
            LinearGradientBrush leftBrush = new LinearGradientBrush(leftRect, Color.FromArgb(30, 0, 0, 0), Color.Transparent, LinearGradientMode.Horizontal);
            // The brush was built for x = 2 while the fill starts at x = 1, so the gradient is
            // offset by one pixel from the strip it fills.
            leftRect.X = checked((leftRect.X - 1));
            a.FillRectangle(leftBrush, leftRect);
            leftBrush.Dispose();
            
            // With Width 200 the right strip covers x 188 to 197, leaving a two-pixel margin
            // before the outline.
            Rectangle rightRect = new Rectangle((checked((this.Width - 12))), 2, 10, checked((this.Height - 5)));
            LinearGradientBrush rightBrush = new LinearGradientBrush(rightRect, Color.Transparent, Color.FromArgb(20, 0, 0, 0), LinearGradientMode.Horizontal);
            a.FillRectangle(rightBrush, rightRect);
            rightBrush.Dispose();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawBar(Graphics a)
        {
            // The fill starts at (1, 2) and is Height - 3 tall, so it sits inside the outer
            // stroke; the width set next replaces the Width - 3 used here.
            Rectangle rect = new Rectangle(1, 2, checked((this.Width - 3)), checked((this.Height - 3)));
            // checked makes a Maximum and Minimum far enough apart to overflow long throw
            // OverflowException instead of wrapping.
            long range = checked(this.Maximum - this.Minimum);
            if ((range > 0L))
            {
                // The fill width is Value minus Minimum divided by the range, times the control width. With
                // Value 50, Minimum 0, Maximum 100 and Width 200, the bar is 100 px wide.
                rect.Width = checked(((int)(Math.Round((double)((this.Value - this.Minimum) * 1f / range * this.Width)))));
            }
            else
            {
                // With Maximum equal to or below Minimum the fill is empty, which also avoids
                // dividing by zero.
                rect.Width = 0;
            }
            a.FillRectangle(GuiHelper.GetCacheBrush(this.ProgressColor), rect);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawBarShadow(Graphics a)
        {
            // A 15 px strip at the left end of the fill whose blend goes transparent, then
            // 40-alpha black at 20 % of its width, then transparent.
            Rectangle leftRect = new Rectangle(1, 2, 15, checked((this.Height - 3)));
            LinearGradientBrush leftBrush = new LinearGradientBrush(leftRect, Color.White, Color.White, LinearGradientMode.Horizontal);
            ColorBlend leftBlend = new ColorBlend(3);
            leftBlend.Colors = new Color[3] {
                    Color.Transparent, 
                    Color.FromArgb(40, 0, 0, 0), 
                    Color.Transparent};
            leftBlend.Positions = new float[3] {
                    0f, 
                    0.2f, 
                    1f};
            leftBrush.InterpolationColors = leftBlend;
            leftRect.X = checked((leftRect.X - 1));
            a.FillRectangle(leftBrush, leftRect);
            leftBrush.Dispose();
            
            long range = checked(this.Maximum - this.Minimum);
            // Both branches below overwrite this X, so only the strip's size and Y are kept.
            Rectangle rightRect = new Rectangle(checked((this.Width - 3)), 2, 15, checked((this.Height - 3)));
            if ((range > 0L))
            {
                // The right strip ends one pixel past the fill's right edge: with Width 200, Value
                // 50 and range 0 to 100 the fill is 100 px, X is 86, and the darkest point at 80 %
                // of 15 px falls at x 98.
                rightRect.X = checked(((int)(Math.Round((double)((this.Value - this.Minimum) * 1f / range * this.Width))) - 14));
            }
            else
            {
                // With an empty range the right strip is drawn at the left edge instead of
                // following the fill.
                rightRect.X = 0;
            }
            LinearGradientBrush rightBrush = new LinearGradientBrush(rightRect, Color.Black, Color.Black, LinearGradientMode.Horizontal);
            ColorBlend rightBlend = new ColorBlend(3);
            rightBlend.Colors = new Color[3] {
                    Color.Transparent, 
                    Color.FromArgb(40, 0, 0, 0), 
                    Color.Transparent};
            rightBlend.Positions = new float[3] {
                    0f, 
                    0.8f, 
                    1f};
            rightBrush.InterpolationColors = rightBlend;
            a.FillRectangle(rightBrush, rightRect);
            rightBrush.Dispose();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawHighlight(Graphics a)
        {
            // A 6 px band along the top with only the top corners rounded, fading from opaque
            // white to half-transparent white.
            Rectangle topRect = new Rectangle(1, 1, checked((this.Width - 1)), 6);
            GraphicsPath topPath = this.RoundRect(topRect, 2f, 2f, 0f, 0f);
            LinearGradientBrush topBrush = new LinearGradientBrush(topRect, Color.White, Color.FromArgb(128, Color.White), LinearGradientMode.Vertical);
            // Clipping to the same path keeps the gradient inside the rounded shape; ResetClip
            // clears it so later layers are not clipped.
            a.SetClip(topPath);
            a.FillPath(topBrush, topPath);
            a.ResetClip();
            topBrush.Dispose();
            topPath.Dispose();
            
            // The bottom band is 6 px tall, starting 8 px above the bottom, with only the bottom
            // corners rounded; it fades from transparent to HighlightColor at alpha 100, while the
            // top band always uses white.
            Rectangle bottomRect = new Rectangle(1, checked((this.Height - 8)), checked((this.Width - 1)), 6);
            GraphicsPath bottomPath = this.RoundRect(bottomRect, 0f, 0f, 2f, 2f);
            LinearGradientBrush bottomBrush = new LinearGradientBrush(bottomRect, Color.Transparent, Color.FromArgb(100, this.HighlightColor), LinearGradientMode.Vertical);
            a.SetClip(bottomPath);
            a.FillPath(bottomBrush, bottomPath);
            a.ResetClip();
            bottomBrush.Dispose();
            bottomPath.Dispose();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawInnerStroke(Graphics a)
        {
            // Inset by one pixel on each side and shrunk by three, the light stroke falls just
            // inside the grey outer stroke from DrawOuterStroke.
            Rectangle rect = this.ClientRectangle;
            rect.X = checked((rect.X + 1));
            rect.Y = checked((rect.Y + 1));
            rect.Width = checked((rect.Width - 3));
            rect.Height = checked((rect.Height - 3));
            GraphicsPath path = this.RoundRect(rect, 2f, 2f, 2f, 2f);
            a.DrawPath(GuiHelper.GetCachePen(Color.FromArgb(100, Color.White)), path);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawOuterStroke(Graphics a)
        {
            // Uses the same rectangle as DrawBackground, so the grey border traces the
            // background's rounded edge.
            Rectangle rect = this.ClientRectangle;
            rect.Width = checked((rect.Width - 1));
            rect.Height = checked((rect.Height - 1));
            GraphicsPath path = this.RoundRect(rect, 2f, 2f, 2f, 2f);
            a.DrawPath(GuiHelper.GetCachePen(Color.FromArgb(178, 178, 178)), path);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawStateText(Graphics a, RectangleF b)
        {
            // The range is computed once and reused for both the percentage and the centred width.
            long range = checked(this.Maximum - this.Minimum);
            string text = this.StateText;
            if (this.AutoProgressText)
            {
                if ((range > 0L))
                {
                    // Value minus Minimum is divided by Maximum minus Minimum and rounded. With Value 25,
                    // Minimum 0 and Maximum 100 this gives "25%".
                    text = (Conversions.ToString(checked(((int)(Math.Round((double)(this.Value - this.Minimum) / (double)(this.Maximum - this.Minimum) * 100d))))) + "%");
                }
                else
                {
                    // An empty or reversed range shows "0%" rather than dividing by zero.
                    text = "0%";
                }
            }
            // Without AutoProgressCenter the text is placed in the rectangle OnPaint passes in,
            // which is the paint clip rectangle.
            float x = b.X;
            float y = b.Y;
            float width = b.Width;
            float height = b.Height;
            if (this.AutoProgressCenter)
            {
                x = 0f;
                y = 0f;
                if ((range > 0L))
                {
                    // The width is the client width times Value divided by the range: with Width
                    // 200, Value 10 and range 0 to 100 this gives 20 px.
                    width = (float)(this.ClientRectangle.Width * (((double)(this.Value)) / ((double)(range))));
                }
                else
                {
                    width = 0f;
                }
                height = this.ClientRectangle.Height;
                SizeF textSize = a.MeasureString(text, this.Font);
                // The text area is widened to the measured text plus 5 px, so for a 25 px wide
                // "10%" the 20 px above becomes 30 px and the text is not squeezed at low values.
                float minWidth = (textSize.Width + 5f);
                if ((width < minWidth))
                {
                    width = minWidth;
                }
            }
            // Each coordinate is rounded to a whole pixel; checked makes a value too large for int
            // throw.
            Rectangle textRect = checked(new Rectangle((int)Math.Round(x), (int)Math.Round(y), (int)Math.Round(width), (int)Math.Round(height)));
            GuiHelper.DrawText(a, text, this.Font, textRect, this.ForeColor, this.BackColor, this.StateTextTextAlign);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private GraphicsPath RoundRect
            (RectangleF a, float b, float e, float g, float i)
        {
            float left = a.X;
            float top = a.Y;
            float width = a.Width;
            float height = a.Height;
            GraphicsPath path = new GraphicsPath();
            // A size of 0 collapses that corner's curve to a point, which is how DrawHighlight
            // gets square bottom or top corners.
            path.AddBezier(left, (top + b), left, top, (left + b), top, (left + b), top);
            path.AddLine((left + b), top, ((left + width) - e), top);
            path.AddBezier(((left + width) - e), top, (left + width), top, (left + width), (top + e), (left + width), (top + e));
            path.AddLine((left + width), (top + e), (left + width), ((top + height) - g));
            path.AddBezier((left + width), ((top + height) - g), (left + width), (top + height), ((left + width) - g), (top + height), ((left + width) - g), (top + height));
            path.AddLine(((left + width) - g), (top + height), (left + i), (top + height));
            path.AddBezier((left + i), (top + height), left, (top + height), left, ((top + height) - i), left, ((top + height) - i));
            // The last line ends where the first curve began, so the outline looks closed without
            // an explicit CloseFigure.
            path.AddLine(left, ((top + height) - i), left, (top + b));
            return path;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsDesignTime()
        {
            return (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics a = e.Graphics;
            // Antialiasing smooths the rounded paths and curves; bicubic interpolation matters
            // when the wait image is scaled.
            a.SmoothingMode = SmoothingMode.AntiAlias;
            a.InterpolationMode = InterpolationMode.HighQualityBicubic;
            if (this.tbIsWaiting)
            {
                // In waiting mode the whole current frame is stretched over the clip rectangle and
                // all other layers are skipped.
                a.DrawImage(this.waitImage, e.ClipRectangle, 
                    new Rectangle(0, 0, this.waitImage.Width, this.waitImage.Height), 
                    GraphicsUnit.Pixel);
                return;
            }
            this.DrawBackground(a);
            this.DrawBackgroundShadow(a);
            this.DrawBar(a);
            this.DrawBarShadow(a);
            this.DrawHighlight(a);
            this.DrawInnerStroke(a);
            this.DrawOuterStroke(a);
            if (this.ShowText)
            {
                this.DrawStateText(a, e.ClipRectangle);
            }
        }
    }
}
