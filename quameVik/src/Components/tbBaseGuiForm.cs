/*
 * Paints a skinned WinForms window from images and colours set through designer properties: a
 * nine-slice background, a title-mark image, an aligned watermark, a resize grip and optionally a
 * self-drawn icon and caption. Most property setters store the value and invalidate the form, so
 * OnPaint redraws everything from the stored fields. The watermark's draw point is cached and is
 * recomputed whenever its image, alignment, offset or the form size changes. On load it can
 * replace fonts across the control tree and, for a borderless form with its own title, add the
 * system-menu style so a click on the drawn icon opens that menu. When first shown it registers
 * its function key with the FunctionMapping singleton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using quameVik.Components.My.Resources;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace quameVik.Components
{
    public class tbBaseGuiForm : tbBaseForm
    {
        /// <summary>
        /// The four skin images below stay null until they are set. A null image is skipped in
        /// OnPaint.
        /// </summary>
        private System.Drawing.Image _BACKGROUND = null;
        private System.Drawing.Image _TITLEMARK = null;
        private System.Drawing.Image _WATERMARK = null;
        private System.Drawing.Image _RESIZEMARK = null;

        /// <summary>
        /// Nine-slice margins parsed from the tbSplit string and handed to GuiHelper.DrawImage when
        /// the background is painted.
        /// </summary>
        private tbSplitStructure _SPLIT;
        /// <summary>
        /// Top-left point where the title mark is drawn at its native size. It is not adjusted for
        /// alignment.
        /// </summary>
        private System.Drawing.Point _TITLEMARK_POSITION;
        /// <summary>
        /// Offset set by the user. The point actually drawn is _WATERMARK_LOCATION, which is
        /// derived from this offset, the alignment, the image size and the client area.
        /// </summary>
        private System.Drawing.Point _WATERMARK_POSITION;
        private System.Drawing.ContentAlignment _WATERMARK_ALIGNMENT;
        /// <summary>
        /// Cached result of AdjustWatermarkPosition. It is Point.Empty while no watermark image is
        /// set.
        /// </summary>
        private System.Drawing.Point _WATERMARK_LOCATION;
        private bool m_bShowTitleOnForm = false;
        private System.Drawing.Color m_TitleForeColor;
        private System.Drawing.Color m_TitleBackColor;
        private System.Drawing.Font m_TitleFont;
        private System.Drawing.Point m_TitleLocation;

        /// <summary>
        /// The background and title mark are drawn by default; the watermark is drawn only when
        /// turned on.
        /// </summary>
        private bool m_bTitleMark = true;
        private bool m_bHaveBgImg = true;
        private bool m_bTitleWatermark = false;

        /// <summary>
        /// Registered with FunctionMapping in OnShown. It is read nowhere else in this class.
        /// </summary>
        private quameVik.CoreFoundation.FunctionKey m_key;

        private const uint TPM_LEFTALIGN = 0;
        private const uint TPM_RETURNCMD = 256;
        /// <summary>
        /// WM_SYSCOMMAND (0x112) carries the command chosen from the system menu. WS_SYSMENU
        /// (0x80000) is the window-style bit that gives a window a system menu.
        /// </summary>
        private const uint WM_SYSCOMMAND = 274;
        private const uint WS_SYSMENU = 524288;

        [DllImport("user32.dll", EntryPoint = "GetSystemMenu", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool revert);

        [DllImport("user32.dll", EntryPoint = "GetCursorPos", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
        private static extern bool GetCursorPos(ref System.Drawing.Point point);

        [DllImport("user32.dll", EntryPoint = "TrackPopupMenu", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
        private static extern int TrackPopupMenu(IntPtr hWnd, uint flags, int x, int y, int reserved, IntPtr hMenu, ref Rectangle rect);

        [DllImport("user32.dll", EntryPoint = "SendMessageA", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongA", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
        private static extern int GetWindowLong(HandleRef hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongA", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
        private static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// InitializeComponent runs first, so the title font copies the form's font as it stands at
        /// that moment. The caption defaults to black text with a white shadow, starting at (8,6).
        /// </summary>
        public tbBaseGuiForm()
        {
            this.InitializeComponent();
            this.m_TitleFont = this.Font;
            this.m_TitleForeColor = Color.Black;
            this.m_TitleBackColor = Color.White;
            this.m_TitleLocation = new Point(8, 6);
        }

        /// <summary>
        /// Top-left corner of the 16x16 icon box. The caption is drawn 16 px to its right, and
        /// mouse clicks are hit-tested against this same box.
        /// </summary>
        [Description("Title 位置")]
        public System.Drawing.Point tbTitleLocation
        {
            get
            {
                return this.m_TitleLocation;
            }

            set
            {
                this.m_TitleLocation = value;
                this.Invalidate();
            }
        }

        [Description("是否绘制窗体图形背景 tbGuiBackground")]
        public bool tbisHaveBgImg
        {
            get
            {
                return this.m_bHaveBgImg;
            }

            set
            {
                this.m_bHaveBgImg = value;
                this.Invalidate();
            }
        }

        [Description("是否绘制Title Icon")]
        public bool tbShowTitlemark
        {
            get
            {
                return this.m_bTitleMark;
            }

            set
            {
                this.m_bTitleMark = value;
                this.Invalidate();
            }
        }

        [Description("是否绘制水印")]
        public bool tbShowWatermark
        {
            get
            {
                return this.m_bTitleWatermark;
            }

            set
            {
                this.m_bTitleWatermark = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Painted only while tbisHaveBgImg is true. It is stretched over the client area using the
        /// nine-slice margins from tbSplit.
        /// </summary>
        [Description("窗体图形背景，支持九宫切割，切割参数使用 tbSplit 指定")]
        public System.Drawing.Image tbGuiBackground
        {
            get
            {
                return this._BACKGROUND;
            }

            set
            {
                this._BACKGROUND = value;
                this.Invalidate();
            }
        }

        [Description("在窗体中绘制的标题水印图")]
        public System.Drawing.Image tbGuiTitlemark
        {
            get
            {
                return this._TITLEMARK;
            }

            set
            {
                this._TITLEMARK = value;
                this.Invalidate();
            }
        }

        [Description("在窗体中绘制的水印图")]
        public System.Drawing.Image tbGuiWatermark
        {
            get
            {
                return this._WATERMARK;
            }

            // The location is recomputed before invalidating, so the next paint uses the new image
            // size.
            set
            {
                this._WATERMARK = value;
                this.AdjustWatermarkPosition();
                this.Invalidate();
            }
        }

        [Description("在窗体中绘制的水印图的方向")]
        public System.Drawing.ContentAlignment tbGuiWatermarkAlignment
        {
            get
            {
                return this._WATERMARK_ALIGNMENT;
            }

            set
            {
                this._WATERMARK_ALIGNMENT = value;
                this.AdjustWatermarkPosition();
                this.Invalidate();
            }
        }

        [Description("在窗体中绘制Resize Icon")]
        public System.Drawing.Image tbGuiResizemark
        {
            get
            {
                return this._RESIZEMARK;
            }

            set
            {
                this._RESIZEMARK = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The setter parses the string into a new structure each time. It does not invalidate, so
        /// a new split shows only on the next repaint.
        /// </summary>
        [Description("九宫切割参数，用于指定 tbGuiBackground 的绘图方式。WidthLeft，HeightTop，WidthRight，HeightBotttom")]
        public string tbSplit
        {
            get
            {
                return this._SPLIT.GetString;
            }
            set { _SPLIT = new tbSplitStructure(value); }
        }

        [Description("Titlemark 的位置坐标（离窗体左上角坐标）")]
        public Point tbGuiTitlemarkLocation
        {
            get
            {
                return this._TITLEMARK_POSITION;
            }

            set
            {
                this._TITLEMARK_POSITION = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// This is an offset relative to the alignment anchor, not the final draw point. GuiHelper
        /// turns it into _WATERMARK_LOCATION.
        /// </summary>
        [Description("Watermark 的位置坐标")]
        public Point tbGuiWatermarkLocation
        {
            get
            {
                return this._WATERMARK_POSITION;
            }

            set
            {
                this._WATERMARK_POSITION = value;
                this.AdjustWatermarkPosition();
                this.Invalidate();
            }
        }

        [Description("是否在图形窗体中绘制自己的标题，用于无边框窗体")]
        public bool tbShowTitleOnForm
        {
            get
            {
                return this.m_bShowTitleOnForm;
            }

            set
            {
                this.m_bShowTitleOnForm = value;
                this.Invalidate();
            }
        }

        [Description("自绘窗体标题的字体颜色")]
        public System.Drawing.Color tbTitleForeColor
        {
            get
            {
                return this.m_TitleForeColor;
            }

            set
            {
                this.m_TitleForeColor = value;
                this.Invalidate();
            }
        }

        [Description("自绘窗体标题的阴影颜色")]
        public System.Drawing.Color tbTitleBackColor
        {
            get
            {
                return this.m_TitleBackColor;
            }

            set
            {
                this.m_TitleBackColor = value;
                this.Invalidate();
            }
        }

        [Description("自绘窗体标题的字体")]
        public System.Drawing.Font tbTitleFont
        {
            get
            {
                return this.m_TitleFont;
            }

            set
            {
                this.m_TitleFont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Only the value held when the form is first shown gets registered. Setting it later does
        /// not register again from this class.
        /// </summary>
        public quameVik.CoreFoundation.FunctionKey FunctionMappingKey
        {
            get
            {
                return this.m_key;
            }

            set
            {
                this.m_key = value;
            }
        }

        /// <summary>
        /// The result depends on the current ClientRectangle, so it must run again after every
        /// resize as well as after each watermark setting changes.
        /// </summary>
        private void AdjustWatermarkPosition()
        {
            if (this._WATERMARK != null)
            {
                this._WATERMARK_LOCATION = GuiHelper.CalculateImageLoaction(this.ClientRectangle, this._WATERMARK_POSITION, this._WATERMARK.Size, this._WATERMARK_ALIGNMENT);

            }
            else
            {
                this._WATERMARK_LOCATION = Point.Empty;
            }
        }

        /// <summary>
        /// The base handler runs first, so the client area has its new size before the watermark
        /// point is recomputed.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            AdjustWatermarkPosition();
        }

        /// <summary>
        /// Fonts are replaced only at run time. The designer keeps the fonts set at design time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.AutoSetFont && !base.DesignMode)
            {
                this.ControlCalculateTextFont(this);
            }
            // The style change applies only to a borderless, not yet disposed form that draws its
            // own title. Forms with a border already have a system menu.
            if (this.FormBorderStyle == FormBorderStyle.None && this.tbShowTitleOnForm && !this.IsDisposed)
            {
                System.Runtime.InteropServices.HandleRef intPtr = new HandleRef(this, this.Handle);
                // Index -16 is the window style. WS_SYSMENU is OR'ed in so a borderless window
                // still has a system menu for the title icon click to pop up. Reading this.Handle
                // here creates the handle if it does not exist yet.
                // Mono has no user32 window styles: the form then opens without the system menu.
                try
                {
                    SetWindowLong(intPtr, -16, (GetWindowLong(new HandleRef(this, this.Handle), -16) | (int)WS_SYSMENU));
                }
                catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// WinForms raises Shown only the first time a form is displayed, so the key is added once
        /// per form instance.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            (FunctionMapping.GetInstanse()).AddFunctionMapping(this.m_key);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (this.tbShowTitleOnForm)
            {
                checked
                {
                    // The bounds are strict, so the box edges do not count as hits. With the
                    // default location (8,6), a click counts only for X from 9 to 23 and Y from 7
                    // to 21.
                    if (e.X > this.tbTitleLocation.X && e.X < (this.tbTitleLocation.X + 16) && e.Y > this.tbTitleLocation.Y && e.Y < (this.tbTitleLocation.Y + 16))
                    {
                        Point point = new Point();
                        Rectangle empty = new Rectangle();
                        // GetCursorPos returns screen coordinates, which is what TrackPopupMenu
                        // expects. The menu therefore opens at the pointer, not at the icon.
                        GetCursorPos(ref point);
                        // TPM_RETURNCMD makes TrackPopupMenu return the chosen command id instead
                        // of posting it, and that id is then sent back to this window as
                        // WM_SYSCOMMAND. Dismissing the menu returns 0, which is sent as well.
                        // Mono has no user32 system menu: the click then does nothing.
                        try
                        {
                            SendMessage(this.Handle, (int)WM_SYSCOMMAND, TrackPopupMenu(GetSystemMenu(this.Handle, false), TPM_RETURNCMD, point.X, point.Y, 0, this.Handle, ref empty), 0);
                        }
                        catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The invalidated rectangle starts just right of the icon. Rectangle takes a width and
        /// height, so with the default (8,6) the region starts at x=24, is m_MostLeftButtonPosX
        /// pixels wide and 31 pixels high from y=6.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this.tbShowTitleOnForm)
            {
                this.Invalidate(checked(new Rectangle(this.tbTitleLocation.X + 16, this.tbTitleLocation.Y, this.m_MostLeftButtonPosX, this.tbTitleLocation.Y + 25)));
            }
        }

        /// <summary>
        /// Layers are painted in order, each over the previous one: back colour, skin, title mark,
        /// watermark, resize grip, icon, caption. base.OnPaint is not called, so the Paint event is
        /// not raised from here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // we draw without call OnPaintBack event, so we must call OnPaintBackground
            // manually.
            this.OnPaintBackground(new PaintEventArgs(e.Graphics, this.ClientRectangle));

            if (this.m_bHaveBgImg && this._BACKGROUND != null)
            {
                // The whole client rectangle is filled. The corners and edges are split according
                // to _SPLIT.
                GuiHelper.DrawImage(e.Graphics, this.ClientRectangle, this._SPLIT, this._BACKGROUND);
            }

            if (this.m_bTitleMark && this._TITLEMARK != null)
            {
                e.Graphics.DrawImage(_TITLEMARK, this._TITLEMARK_POSITION.X, this._TITLEMARK_POSITION.Y, _TITLEMARK.Width, _TITLEMARK.Height);
            }

            if (this.m_bTitleWatermark && this._WATERMARK != null)
            {
                Graphics graphics2 = e.Graphics;
                Image src = this._WATERMARK;
                // The whole watermark is copied one-to-one, pixel for pixel, at the cached
                // location.
                Rectangle dst = new Rectangle(this._WATERMARK_LOCATION, this._WATERMARK.Size);
                Point p = new Point(0, 0);
                Size size_1 = this._WATERMARK.Size;

                Rectangle srcRect = new Rectangle(p, size_1);

                graphics2.DrawImage(
                    src,
                    dst,
                    srcRect,
                    System.Drawing.GraphicsUnit.Pixel
                );
            }

            // CanResize comes from the base form. The grip is drawn only when resizing is allowed
            // and an image is set.
            if (this.CanResize && this._RESIZEMARK != null)
            {
                Rectangle destRect;
                // The grip sits 1 px inside the bottom-right corner of the outer form size. For a
                // 300x300 form and a 16x16 grip, it is drawn at (283,283).
                destRect = checked(new Rectangle(this.Width - this._RESIZEMARK.Width - 1, this.Height - this._RESIZEMARK.Height - 1, this._RESIZEMARK.Width, this._RESIZEMARK.Height));
                Rectangle srcRect = new Rectangle(0, 0, this._RESIZEMARK.Width, this._RESIZEMARK.Height);
                e.Graphics.DrawImage(this._RESIZEMARK, destRect, srcRect, System.Drawing.GraphicsUnit.Pixel);
            }

            if (this.m_bShowTitleOnForm)
            {
                if (this.Icon != null)
                {
                    Graphics graphics1 = e.Graphics;
                    // The icon is turned into a new bitmap on every paint and then scaled into the
                    // 16x16 box.
                    Bitmap source = this.Icon.ToBitmap();
                    Rectangle rect = new Rectangle(this.tbTitleLocation.X, this.tbTitleLocation.Y, 16, 16);
                    graphics1.DrawImage(source, rect);
                }
                // The measured height centres the text in the 16 px icon row. For Y=6 and a text
                // height of 13, the text is drawn at y=7.5 and its shadow at y=8.5.
                Size size = e.Graphics.MeasureString(this.Text, this.tbTitleFont).ToSize();
                checked
                {
                    // The shadow is drawn first, 1 px right and 1 px lower, then the caption goes
                    // on top. With X=8 they start at x=26 and x=25.
                    e.Graphics.DrawString(this.Text, this.tbTitleFont, new SolidBrush(this.tbTitleBackColor), (float)(this.tbTitleLocation.X + 16 + 2), (float)(this.tbTitleLocation.Y + (16 - size.Height) / 2.0 + 1.0));
                    e.Graphics.DrawString(this.Text, this.tbTitleFont, new SolidBrush(this.tbTitleForeColor), (float)(this.tbTitleLocation.X + 16 + 1), (float)(this.tbTitleLocation.Y + (16 - size.Height) / 2.0 + 0.0));
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth-first, handling children before their parent. Each control
        /// keeps its font size and style but gets a family built from the default GUI resource for
        /// the current language. A null Language yields an empty language name.
        /// </summary>
        private void ControlCalculateTextFont(Control controlInstance)
        {
            string langString;
            if (Language != null)
            {
                langString = Language.CurrentLanguage.LangName;
            }
            else
            {
                langString = string.Empty;
            }
            foreach (Control control in controlInstance.Controls)
            {
                ControlCalculateTextFont(control);
            }
            // Forms, panels and other scrolling containers keep their own Font. Only a
            // tbBaseGuiForm among them has its title font replaced, which also repaints it through
            // the property setter.
            if (controlInstance is ScrollableControl)
            {
                if (controlInstance is tbBaseGuiForm)
                {
                    var tmpForm = (tbBaseGuiForm)controlInstance;
                    tmpForm.tbTitleFont = Common.CreateFont(ResourceManager.GetResource(Resources.FlagConfigDLL_Default_GUI),
                         controlInstance.Font.Size, controlInstance.Font.Style, langString);
                }
            }
            else
            {
                // Every other control except scroll bars gets its Font replaced.
                if (!(controlInstance is ScrollBar))
                {
                    controlInstance.Font = Common.CreateFont(ResourceManager.GetResource(Resources.FlagConfigDLL_Default_GUI),
                        controlInstance.Font.Size, controlInstance.Font.Style, langString);
                }
            }
        }

        /// <summary>
        /// Gives the designer a 300x300 client area. The constructor calls this before it reads
        /// this.Font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Name = "tbBaseGuiForm";
            this.ResumeLayout(false);
        }
    }
}
