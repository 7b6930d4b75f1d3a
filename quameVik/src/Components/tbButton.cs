/*
 * A custom-drawn WinForms button that keeps its own text, per-state background and icon images,
 * state colors, tooltip and badge settings in private fields instead of the base Control members.
 * Property setters either request a repaint with Invalidate, or resize the control. AdjustSize
 * sizes it to one frame of the background image or to an icon image. AdjustSizeEx measures text,
 * tooltip, icon and padding. Mouse and focus overrides move the shared m_MouseState between leave,
 * hover and down, and they invalidate only on a real change. In the designer, OnLocationChanged
 * and OnResize record the last location and size so that tbAutoSizeEx can put them back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace quameVik.Components
{
    /// <summary>
    /// 自定义按钮
    /// </summary>
    /// <remarks>
    /// 用以代替.NET 原有的Button对象，根据用户界面要求定制，显示效果更加美观。
    /// 功能如下：
    ///     1.2 tbImageMouseLeave/tbImageMouseHover/tbImageMouseDown，
    ///         鼠标离开/悬停/按下按钮时显示的背景图片。
    ///     1.4 支持显示按钮文字。
    ///         可通过Text属性指定显示文字。
    ///     1.5 支持文字的对齐方式，有9种，可通过tbTextAlign属性进行设置。
    ///         tbTextAlign
    ///     1.6 支持文字去尾省略并显示“...”，当按钮宽度小于文字宽度时应用。
    ///         tbEndEllipsis
    ///     1.7 支持图片大小自动调整按钮大小。
    ///         tbAutoSize
    /// </remarks>
    [DefaultEvent("Click")]
    public partial class tbButton : Control
    {
        #region Window Style

        /// <summary>
        /// 获取或设置一个值，该值指示是否允许此控件获得输入焦点
        /// </summary>
        public bool Selectable
        {
            get
            { 
                // Reads the style bit directly, so it reports the constructor argument until it is
                // changed here.
                return this.GetStyle(ControlStyles.Selectable);
            }
            set
            {
                // SetStyle only updates the managed flags; UpdateStyles reapplies them to the
                // window so the focus behavior changes at once.
                this.SetStyle(ControlStyles.Selectable, value);
                this.UpdateStyles();
            }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Hides Control.Enabled to add a repaint; the comparison skips the invalidate when
                // the value does not change, so state-dependent drawing is refreshed only on an
                // actual switch.
                if (base.Enabled != value)
                {
                    base.Enabled = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region Text Function
        /// <summary>
        /// Backing store shared by Text and tbText; it hides base.Text, and OnTextChanged copies
        /// base.Text in here so the two stay aligned. The constructor starts it as an empty string.
        /// </summary>
        private string m_Text;
        /// <summary>
        /// 获取或设置一个值，改值指示文本的显示的状态
        /// </summary>
        public new string Text
        {
            get { return m_Text;}
            set
            {
                if (m_Text != value)
                {
                    m_Text = value;
                }
                // Measuring and repainting run even when the value is unchanged, so assigning the
                // same text still re-measures the control.
                this.AdjustSizeEx();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 文本是否应用“...”显示
        /// </summary>
        /// <remarks>
        /// 在按钮大小小于文本大小时生效。
        /// </remarks>
        private bool m_EndEllipsis;
        /// <summary>
        /// 设置文本是否应用“...”显示
        /// </summary>
        public bool tbEndEllipsis
        {
            get { return m_EndEllipsis; }
            set { m_EndEllipsis = value; this.Invalidate(); }
        }

        #endregion

        #region Image Function

        #region Icon && Background Images
        private Image m_ImageMouseLeave;
        /// <summary>
        /// 获得或设置鼠标离开时的图片
        /// </summary>
        public Image tbImageMouseLeave
        {
            get { return m_ImageMouseLeave; }
            set
            {
                m_ImageMouseLeave = value;
                // AdjustSize does not read the per-state background images; here it reapplies the
                // sizing rules and triggers a repaint.
                this.AdjustSize();
            }
        }

        private Image m_ImageMouseHover;
        /// <summary>
        /// 获得或设置鼠标悬停时的图片
        /// </summary>
        public Image tbImageMouseHover
        {
            get { return m_ImageMouseHover; }
            set { m_ImageMouseHover = value; this.AdjustSize(); }
        }

        private Image m_ImageMouseDown;
        /// <summary>
        /// 获得或设置鼠标按下时的图片
        /// </summary>
        public Image tbImageMouseDown
        {
            get { return m_ImageMouseDown; }
            set { m_ImageMouseDown = value; this.AdjustSize(); }
        }
        #endregion

        #region Distance AutoSize
        private bool m_AutoSize;

        /// <summary>
        /// 文本是否应用自动调整控件大小
        /// </summary>
        public new bool AutoSize
        {
            get { return m_AutoSize; }
            set
            {
                m_AutoSize = value;
                // Sizes to the whole background image; tbAutoSize then calls AdjustSize, which
                // replaces this with the width divided by the integer value of
                // tbBackgroundImageState.
                if (tbAutoSize  && m_BackgroundImage != null)
                {
                    this.Size = m_BackgroundImage.Size;
                }
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("是否根据图片大小自动调整按钮大小")]
        /// <summary>
        /// 是否应用根据背景图片调整按钮的大小
        /// </summary>
        public bool tbAutoSize
        {
            get { return this.AutoSize; }
            set
            {
                // Order matters: the flag must be stored before AdjustSize, which reads it back
                // through this property.
                this.AutoSize = value;
                this.AdjustSize();
            }
        }
        /// <summary>
        /// m_PointLocation and m_sizeSelected hold the designer location and size recorded by
        /// OnLocationChanged and OnResize, and by AdjustSizeEx before it moves a bottom-aligned
        /// button; an empty value means nothing has been recorded.
        /// </summary>
        private bool m_AutoSizeEx;
        private Point m_PointLocation;
        private Size m_sizeSelected;
        [Description("是否根据Icon与Text自动调整按钮大小")]
        [Browsable(true)]
        public bool tbAutoSizeEx
        {
            get { return m_AutoSizeEx; }
            set
            {
                m_AutoSizeEx = value;
                this.AdjustSizeEx();
                // In the designer with background auto-size off, this puts back the last recorded
                // location and size after measuring; empty values are skipped so that a field
                // never recorded does not move the control to the origin or shrink it to zero.
                if (!m_AutoSize && this.DesignMode)
                {
                    if (!m_PointLocation.IsEmpty)
                    {
                        this.Location = m_PointLocation;
                    }
                    if (!m_sizeSelected.IsEmpty)
                    {
                        this.Size = m_sizeSelected;
                    }
                }
                this.Invalidate();
            }
        }
        #endregion
        #endregion Distance To Text

        #region Distance To Text

        #region Text Color
        /// <summary>
        /// Normal text color; the constructor copies it into the hover and down colors.
        /// </summary>
        private Color m_Forecolor=Color.FromArgb(102, 102, 102);
        private Color m_ForecolorHover;
        private Color m_ForecolorDown;
        private Color m_ForecolorDisable=Color.Gainsboro;
        public Color tbTextColor
        {
            get { return m_Forecolor; }
            set
            {
                if (value != m_Forecolor)
                {
                    // Each derived color follows the new normal color only while it still equals
                    // the old one, that is, while it has not been customized. Example: normal and
                    // hover are both gray and down is red; setting black turns hover black and
                    // leaves down red. Disabled starts as Gainsboro, so it follows only if it had
                    // been set to match.
                    if (m_ForecolorHover == m_Forecolor) m_ForecolorHover = value;
                    if (m_ForecolorDown == m_Forecolor) m_ForecolorDown = value;
                    if (m_ForecolorDisable == m_Forecolor) m_ForecolorDisable = value;
                    m_Forecolor = value;
                }
                this.Invalidate();
            }
        }

        public Color tbTextColorHover
        {
            get { return m_ForecolorHover; }
            // This setter does not invalidate, so the new value shows at the next repaint.
            set { m_ForecolorHover = value; }
        }
        public Color tbTextColorDown
        {
            get { return m_ForecolorDown; }
            set { m_ForecolorDown = value; }
        }

        public Color tbTextColorDisable
        {
            get { return m_ForecolorDisable; }
            set { m_ForecolorDisable = value; this.Invalidate(); }
        }

        #endregion

        #region Text Align

        private ContentAlignment m_TextAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// 按钮文字的对齐方式
        /// </summary>
        /// <remarks>
        /// 内部包含9种对齐方式的组合。
        /// </remarks>
        public ContentAlignment tbTextAlign
        {
            get { return m_TextAlign; }
            set { m_TextAlign = value; this.Invalidate(); }
        }
        #endregion

        /// <summary>
        /// 是否启动按钮文字功能
        /// </summary>
        private bool m_DisplayText=true;
        public bool tbTextEnable
        {
            get { return m_DisplayText; }
            // AdjustSize looks only at images; toggling text here just reapplies sizing and
            // repaints.
            set { m_DisplayText = value; this.AdjustSize(); }
        }

        #endregion

        #region Icon
        private Image m_ImageIcon;
        /// <summary>
        /// 正常显示状态
        /// </summary>
        public Image tbIconImage
        {
            get { return m_ImageIcon; }
            set { m_ImageIcon = value; this.AdjustSize(); }
        }

        private Image m_ImageIconMouseLeave;
        /// <summary>
        /// 鼠标离开时的图片
        /// </summary>
        public Image tbIconMouseLeave
        {
            get { return m_ImageIconMouseLeave; }
            set { m_ImageIconMouseLeave = value; this.AdjustSize(); }
        }

        private Image m_ImageIconMouseHover;
        /// <summary>
        /// 鼠标悬停时的图片
        /// </summary>
        public Image tbIconMouseHover
        {
            get { return m_ImageIconMouseHover; }
            set { m_ImageIconMouseHover = value; this.AdjustSize(); }
        }

        private Image m_ImageIconMouseDown;
        /// <summary>
        /// 鼠标按下时的图片
        /// </summary>
        public Image tbIconMouseDown
        {
            get { return m_ImageIconMouseDown; }
            set { m_ImageIconMouseDown = value;this.AdjustSize(); }
        }

        /// <summary>
        /// The integer value of this enum divides the icon width in AdjustSizeEx; for example, a
        /// 48-pixel-wide icon with a value of 3 counts as 16 pixels.
        /// </summary>
        private ImageState m_IconImageState = ImageState.OneState;
        /// <summary>
        /// 获取或设置图片显示的状态
        /// </summary>
        public ImageState tbIconImageState
        {
            get { return m_IconImageState; }
            set
            {
                // Assigning the current value again does not resize or repaint.
                if (m_IconImageState != value)
                {
                    m_IconImageState = value;
                    this.AdjustSize();
                }
            }
        }

        private ContentAlignment m_IconImageAlign = ContentAlignment.MiddleLeft;

        /// <summary>
        /// 设置图片的位置
        /// </summary>
        public ContentAlignment tbIconImageAlign
        {
            get { return m_IconImageAlign; }
            set { m_IconImageAlign = value; this.Invalidate(); }
        }

        private bool m_IconHoldPlace = false;

        /// <summary>
        /// 属性值，指示是否图片占据文字的位置
        /// </summary>
        /// <remarks>
        /// 当图片的大小大于文本大小时（长或宽）生效
        /// </remarks>
        public bool tbIconHoldPlace
        {
            get { return m_IconHoldPlace; }
            set { m_IconHoldPlace = value; this.Invalidate(); }
        }
        #endregion

        #region Distance Padding Distance Location 

        /// <summary>
        /// Gap in pixels that AdjustSizeEx adds between icon and content, either across or down
        /// depending on tbIconImageAlign, and again before the more-arrow.
        /// </summary>
        private int m_IconPlaceText = 0;
        /// <summary>
        /// 获取或设置一个整数，该整数表示文字与图片的间距
        /// </summary>
        public int tbIconPlaceText
        {
            get { return m_IconPlaceText; }
            set { m_IconPlaceText = value; this.AdjustSize(); }
        }

        #endregion

        #region More Button
        /// <summary>
        /// 显示右边带下拉按钮的图标
        /// </summary>
        private bool m_IconMore = false;
        /// <summary>
        /// 获取或设置一个值，该值指示是否带下拉按钮的图标
        /// </summary>
        public bool tbIconMore
        {
            get { return m_IconMore; }
            set { m_IconMore = value; this.Invalidate(); }
        }
        #endregion

        #region Text ToolTip

        #region External tbToolTip
        /// <summary>
        /// 工具提示的字符串
        /// </summary>
        private string m_ToolTip;
        public string tbToolTip
        {
            get { return m_ToolTip; }
            set
            {
                // Order: store the text, let AdjustSizeEx measure it, then register it with the
                // prompt tooltip.
                m_ToolTip = value;
                this.AdjustSizeEx();
                this.InitToolTip();
            }
        }
        /// <summary>
        /// m_ToolTipPrompt is created lazily by InitToolTip, and m_TextToolTip is created lazily by
        /// OnMouseEnter; Dispose releases both.
        /// </summary>
        ToolTip m_ToolTipPrompt;
        private bool m_ShowTextToolTip;
        private ToolTip m_TextToolTip;
        private void InitToolTip()
        {
            // With empty text nothing is created or registered.
            if (!string.IsNullOrEmpty(m_ToolTip))
            {
                if (m_ToolTipPrompt == null)
                {
                    // Created once and then reused. It is inactive, so SetToolTip stores the text
                    // but nothing shows until Active is set to true; the first show waits 300 ms
                    // and there is no delay between tips.
                    m_ToolTipPrompt = new ToolTip();
                    m_ToolTipPrompt.InitialDelay = 300;
                    m_ToolTipPrompt.ReshowDelay = 0;
                    m_ToolTipPrompt.Active = false;
                }
                m_ToolTipPrompt.SetToolTip(this, m_ToolTip);
            }
        }
        #endregion

        #region Display on tbToolTip
        private Color m_ToolTipColor;
        
        /// <summary>
        /// 显示在按钮上的提示文字颜色，仅在允许在按钮上显示提示文本的时候有效
        /// </summary>
        [Description("显示在按钮上的提示文字颜色，仅在允许在按钮上显示提示文本的时候有效")]
        public Color tbToolTipColor
        {
            get { return m_ToolTipColor; }
            set { m_ToolTipColor = value; this.Invalidate(); }
        }
        private Font m_ToolTipFont;

        /// <summary>
        /// 显示在按钮上的提示文字字体，仅在允许在按钮上显示提示文本的时候有效
        /// </summary>
        [Description("显示在按钮上的提示文字字体，仅在允许在按钮上显示提示文本的时候有效")]
        [Browsable(true)]
        public Font tbToolTipFont
        {
            get { return m_ToolTipFont; }
            set { m_ToolTipFont = value; this.Invalidate(); }
        }
        /// <summary>
        /// Vertical gap in pixels between button text and tooltip text in AdjustSizeEx; the
        /// constructor sets it to 2.
        /// </summary>
        private int m_ToolTipDistance;
        private ContentAlignment m_ShowToolTipTextAlign=ContentAlignment.BottomCenter;
        /// <summary>
        /// 显示在按钮上的提示文字的显示位置，仅在允许在按钮上显示提示文本的时候有效
        /// </summary>
        public ContentAlignment tbToolTipTextAlign
        {
            get { return m_ShowToolTipTextAlign; }
            set { m_ShowToolTipTextAlign = value; this.AdjustSize(); }
        }
        private bool m_ShowToolTipOnButton;
        public bool tbShowToolTipOnButton
        {
            get{ return m_ShowToolTipOnButton; }
            set {m_ShowToolTipOnButton=value; this.Invalidate(); }
        }
        #endregion
        #endregion

        #region Text Icon Adrift
        /// <summary>
        /// 显示按钮上的图片和文字向左下角偏移一个象素，使显示更加灵活。在工具栏和菜单按钮应用时更加直观明显
        /// </summary>
        private bool m_AdriftIconWhenHover = false;
        /// <summary>
        /// 获取或设置一个值，该值指示鼠标悬停是是否按上面说的偏移图片和文字
        /// </summary>
        public bool tbAdriftIconWhenHover
        {
            get { return m_AdriftIconWhenHover; }
            set { m_AdriftIconWhenHover = value; }
        }
        #endregion

        #region Text Shadow
        private bool m_tbShadow;
        /// <summary>
        /// 是否启用文字阴影
        /// </summary>
        [Browsable(true),Description("是否显示文字阴影")]
        public bool tbShadow
        {
            get { return m_tbShadow; }
            set { m_tbShadow = value; this.AdjustSize(); }
        }

        private Color m_tbShadowColor = Color.White;
        /// <summary>
        /// 文字阴影的颜色
        /// </summary>
        [Browsable(true), Description("文字阴影的颜色")]
        public Color tbShadowColor
        {
            get { return m_tbShadowColor; }
            set { m_tbShadowColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 文字阴影的x,y方向偏移
        /// </summary>
        private Point m_tbShadowOffset = new Point(1,1);
        [Description("文字阴影和文字的偏移量"),Browsable(true)]
        public Point tbShadowOffset
        {
            get { return m_tbShadowOffset; }
            set { m_tbShadowOffset = value; this.AdjustSize(); }
        }
        #endregion
        #region Text Badge
        private int m_tbBadgeNumber = 0;
        /// <summary>
        /// 获取或设置一个数字，该数字显示在图标的右上角作为未读的提醒
        /// </summary>
        public int tbBadgeNumber
        {
            get { return m_tbBadgeNumber; }
            set
            {
                // Repaints only when the number actually changes.
                if (m_tbBadgeNumber != value)
                {
                    m_tbBadgeNumber = value;
                    this.Invalidate();
                }
            }
        }
        private Point m_tbBadgeNumberOffset=new Point(0,0);

        /// <summary>
        /// 集气泡数字的偏移量
        /// </summary>
        [Browsable(true),Description("气泡数字 tbBadgeNumber 的偏移量")]
        public Point tbBadgeNumberOffset
        {
            get { return m_tbBadgeNumberOffset; }
            set { m_tbBadgeNumberOffset = value; this.AdjustSize(); }
        }
        #endregion
        #region Text MouseDown Content
        /// <summary>
        /// 在按下鼠标的哪个位置处理命令，1表示按下提示内容，2表示按下图片，3表示整个区域
        /// </summary>
        private int m_TextMouseDownPlace=0;

        /// <summary>
        /// 获取或设置一个整数参数，该参数表示在按下鼠标的哪个位置处理相应命令
        /// </summary>
        public int tbTextMouseDownPlace
        {
            get { return m_TextMouseDownPlace; }
            set { m_TextMouseDownPlace = value; }
        }
        #endregion

        #region Owner Form
        private Form m_OwnerForm;
        /// <summary>
        /// 属性值，指示按钮绑定的窗口
        /// </summary>
        /// <remarks>
        /// 实际所处的窗口对象
        /// </remarks>
        public Form BindingForm
        {
            get { return m_OwnerForm; }
            set { if (m_OwnerForm != value) m_OwnerForm = value; }
        }
        #endregion
        /// <summary>
        /// 在构造按钮的时候，响应一些选项
        /// </summary>
        public tbButton()
            : this(true)
        {
        }

        /// <summary>
        /// selectable 决定按钮能否获得输入焦点（获得焦点时回车相当于单击）
        /// </summary>
        public tbButton(bool selectable)
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the control draw
            // itself in one buffered pass, and ResizeRedraw repaints it on every resize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Selectable, selectable);
            // A transparent BackColor is accepted only because SupportsTransparentBackColor was
            // enabled on the line before; reversing the order makes WinForms throw an
            // ArgumentException.
            this.BackColor = Color.Transparent;
            // Non-null starting values matter, because AdjustSizeEx reads m_Text.Length and
            // measures m_ToolTip.
            m_Text = string.Empty;
            m_ToolTip = string.Empty;
            // Hover and down colors start as copies of the normal color, so the
            // follow-the-old-color rule in tbTextColor applies to them.
            m_ForecolorHover = m_Forecolor;
            m_ForecolorDown = m_Forecolor;
            m_ToolTipColor = m_Forecolor;
            // Captures the Font object current at construction; later changes to Font do not
            // update the tooltip font.
            m_ToolTipFont = this.Font;
            m_ToolTipDistance = 2;
        }


        #region Background Image State Property
        /// <summary>
        /// Current pointer state shared by the mouse and focus handlers; it is protected, so
        /// derived classes can read it.
        /// </summary>
        protected MouseStates m_MouseState;
        private tbSplitStructure m_tbSplit;
        protected Rectangle m_RectIcon;
        private Font m_DrawFont;
        private Image m_DrawImage;


        /// <summary>
        /// 获取或设置分隔结构数组。Default TopLeft,TopRight,BottomLeft,BottomRight
        /// </summary>
        public string tbSplit
        {
            get { return m_tbSplit.GetString; }
            // Each assignment builds a new tbSplitStructure from the string, and the getter
            // returns that structure's GetString.
            set { m_tbSplit = new tbSplitStructure(value); }
        }

        /// <summary>
        /// 获取或设置文字
        /// </summary>
        public string tbText
        {
            get { return m_Text; }
            set
            {
                m_Text = value;
                this.AdjustSizeEx();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置背景图片
        /// </summary>

        private Image m_BackgroundImage;
        /// <summary>
        /// 获取或设置一幅图片，该图片用于绘制按钮的背景效果
        /// </summary>
        public Image tbBackgroundImage
        {
            get { return m_BackgroundImage; }
            set
            {
                // Setting a single background image clears the three per-state background images,
                // so it replaces them.
                m_ImageMouseLeave = null;
                m_ImageMouseHover = null;
                m_ImageMouseDown = null;
                m_BackgroundImage = value;
                this.AdjustSize();
            }
        }

        private ImageState m_BackgroundImageState = ImageState.OneState;
        /// <summary>
        /// 获取或设置背景图片类型
        /// </summary>
        public ImageState tbBackgroundImageState
        {
            get { return m_BackgroundImageState; }
            set {
                m_BackgroundImageState = value; 
                this.AdjustSize();
            }
        }
        #endregion Background Image padding

        #region Adjust Size
        /// <summary>
        /// 根据背景图片或图标调整按钮大小
        /// </summary>
        private void AdjustSize()
        {
            // Priority order is the background image first, then the first non-null icon state
            // image in leave, hover, down order; tbIconImage is not considered. With none of them
            // set the size is left alone, but Invalidate still runs.
            if (this.tbAutoSize)
            {
                if (m_BackgroundImage != null)
                {
                    // The width is divided by the integer value of tbBackgroundImageState; for
                    // example, 240x40 with a value of 3 gives 80x40. That value must be non-zero,
                    // or the integer division throws.
                    this.Size = new Size(m_BackgroundImage.Width / (int)m_BackgroundImageState, m_BackgroundImage.Height);
                }
                else if (m_ImageIconMouseLeave != null)
                {
                    this.Size = m_ImageIconMouseLeave.Size;
                }
                else if (m_ImageIconMouseHover != null)
                {
                    this.Size = m_ImageIconMouseHover.Size;
                }
                else if (m_ImageIconMouseDown != null)
                {
                    this.Size = m_ImageIconMouseDown.Size;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// 根据图标与文字调整按钮大小
        /// </summary>
        private void AdjustSizeEx()
        {
            // Measuring runs only when tbAutoSizeEx is on and there is text; with empty text the
            // current size is kept.
            if (!m_AutoSizeEx || m_Text.Length == 0)
            {
                return;
            }

            // TextRenderer measures with GDI, using the control font for the text and
            // m_ToolTipFont for the tooltip.
            Size textSize = TextRenderer.MeasureText(m_Text, this.Font);
            Size toolTipSize = TextRenderer.MeasureText(m_ToolTip, m_ToolTipFont);
            Size contentSize;
            // When the tooltip is drawn on the button, text and tooltip are stacked: the width is
            // the wider of the two, and the height adds both heights plus m_ToolTipDistance.
            // Example: 60x15 text and 40x12 tooltip give 60x29.
            if (m_ShowToolTipOnButton && !string.IsNullOrEmpty(m_ToolTip))
            {
                int contentWidth = textSize.Width > toolTipSize.Width ? textSize.Width : toolTipSize.Width;
                contentSize = new Size(contentWidth, textSize.Height + m_ToolTipDistance + toolTipSize.Height);
            }
            else
            {
                contentSize = textSize;
            }

            // Padding.Horizontal is left plus right and Padding.Vertical is top plus bottom, so
            // all four sides of padding are included.
            int width = this.Padding.Horizontal;
            int height = this.Padding.Vertical;
            if (m_ImageIcon == null)
            {
                width += contentSize.Width;
                height += contentSize.Height;
            }
            else
            {
                // The Middle alignments place the icon beside the content, so the height is the
                // taller of the two; other alignments stack them. Example: padding 4 on each side,
                // text 60x15, a 48x16 icon with state value 3 (width 16), spacing 4, MiddleLeft:
                // height 8+16=24, width 8+16+4+60=88.
                int iconWidth = m_ImageIcon.Width / (int)m_IconImageState;

                if (m_IconImageAlign == ContentAlignment.MiddleLeft ||
                    m_IconImageAlign == ContentAlignment.MiddleCenter ||
                    m_IconImageAlign == ContentAlignment.MiddleRight)
                {
                    height += Math.Max(m_ImageIcon.Height, contentSize.Height);
                }
                else
                {
                    height += m_ImageIcon.Height + m_IconPlaceText + contentSize.Height;
                }

                // Only TopCenter and BottomCenter share one column; the corner alignments are
                // stacked in height and also add icon and content widths. With the same numbers,
                // TopCenter gives height 8+16+4+15=43 and width 8+max(16,60)=68.
                if (m_IconImageAlign == ContentAlignment.TopCenter ||
                    m_IconImageAlign == ContentAlignment.BottomCenter)
                {
                    width += Math.Max(iconWidth, contentSize.Width);
                }
                else
                {
                    width += iconWidth + m_IconPlaceText + contentSize.Width;
                }
            }

            if (m_IconMore)
            {
                // Room for the more-arrow resource image, placed after the same icon-text gap plus
                // 2 pixels.
                width += m_IconPlaceText + My.Resources.Resources.icon_more.Width + 2;
            }

            // This adds tooltip height whenever tbToolTip is non-empty, even when the stacked case
            // above already counted it.
            if (!string.IsNullOrEmpty(this.tbToolTip))
            {
                height += m_ToolTipDistance + TextRenderer.MeasureText(m_ToolTip, m_ToolTipFont).Height;
            }

            // Returns early when the computed size already matches, which avoids a resize and the
            // OnResize and OnLocationChanged bookkeeping it would trigger.
            if (this.Width == width && this.Height == height)
            {
                return;
            }

            // The branch is chosen by the text alignment, not the icon alignment. The Middle rows
            // change only the width and keep the current height.
            switch (m_TextAlign)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    this.Size = new Size(width, this.Height);
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    // Bottom rows grow upward: the location is saved, then Top moves up by the
                    // height increase so the bottom edge stays in place. Example: going from
                    // height 30 to 43 moves Top up 13.
                    m_PointLocation = this.Location;
                    this.Location = new Point(this.Left, this.Top - (height - this.Height));
                    this.Size = new Size(width, height);
                    break;
                default:
                    // Top rows and any other value keep Top where it is and grow downward.
                    this.Size = new Size(width, height);
                    break;
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; then the two lazily created tooltips are released if they
            // exist.
            base.Dispose(disposing);
            if (disposing)
            {
                if (m_TextToolTip != null)
                {
                    m_TextToolTip.Dispose();
                }
                if (m_ToolTipPrompt != null)
                {
                    m_ToolTipPrompt.Dispose();
                }
            }
        }
        #endregion

        #region Text Update Events
        /// <summary>
        /// 获取文本发生改变时的响应事件
        /// </summary>
        /// <param name="e">参数，此处为无参数事件</param>
        protected  override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Copies base.Text into m_Text when it changes, for example through a Control
            // reference or the designer, and triggers re-measuring and repainting.
            this.tbText = base.Text;
        }
        /// <summary>
        /// 获取字体发生改变的响应事件
        /// </summary>
        /// <param name="e">参数，此处为无参数事件</param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Font and Padding both feed the measurement in AdjustSizeEx, so either change
            // re-measures the control.
            this.AdjustSizeEx();
        }
        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            this.AdjustSizeEx();
        }
        /// <summary>
        /// 获取位置发生改变的响应事件
        /// </summary>
        /// <param name="e">参数，此时为无参事件</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            // In the designer with background auto-size off, records the latest location for
            // tbAutoSizeEx to restore.
            if (this.DesignMode && !tbAutoSize)
            {
                m_PointLocation = this.Location;
            }
            base.OnLocationChanged(e);
        }
        /// <summary>
        /// 获取尺寸发生改变是的响应事件
        /// </summary>
        /// <param name="e">参数，此时为无参事件</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Records the size under the same condition, for the same restore in tbAutoSizeEx.
            if (this.DesignMode && !this.tbAutoSize)
            {
                m_sizeSelected = this.Size;
            }
        }

        #endregion

        #region OnMouseEvent
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Runs at runtime only, and only with m_ShowTextToolTip set; the ToolTip is created on
            // first entry and reused after that.
            if (!this.DesignMode && m_ShowTextToolTip)
            {
                if (m_TextToolTip == null)
                {
                    m_TextToolTip = new ToolTip();
                }
                // Tooltip text, when present and not drawn on the button, appears 15 pixels below
                // the bottom edge; otherwise the button's own text appears at its right edge.
                if (!string.IsNullOrEmpty(m_ToolTip) && !m_ShowToolTipOnButton)
                {
                    m_TextToolTip.Show(m_ToolTip, this, 0, this.Height + 15);
                }
                else
                {
                    m_TextToolTip.Show(m_Text, this, this.Width, 0);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!this.DesignMode && m_ShowTextToolTip && m_TextToolTip != null)
            {
                m_TextToolTip.Hide(this);
            }
            // Any move out of the control resets the state to leave, repainting only if the state
            // was different.
            if (m_MouseState != MouseStates.MouseLeave)
            {
                m_MouseState = MouseStates.MouseLeave;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取鼠标移动时的响应事件
        /// </summary>
        /// <param name="e">参数，此时为鼠标事件参数</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The guard makes the stream of MouseMove events repaint only once per state change;
            // moving while the button is pressed also turns MouseDown back into MouseHover.
            if (m_MouseState != MouseStates.MouseHover)
            {
                m_MouseState = MouseStates.MouseHover;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取鼠标按下时的响应事件
        /// </summary>
        /// <param name="e">参数，此时为鼠标事件参数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_MouseState != MouseStates.MouseDown)
            {
                m_MouseState = MouseStates.MouseDown;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取鼠标松开时的响应事件
        /// </summary>
        /// <param name="e">参数，此时为鼠标事件参数</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Mouse up does not change m_MouseState, so the pressed look stays until the next
            // MouseMove or leave; it only re-registers the tooltip text.
            this.InitToolTip();
        }
        #endregion

        #region OnFocusEvent
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus gained by keyboard or by code counts as hover only when the cursor, converted
            // from screen to client coordinates, is inside the client area.
            if (this.m_MouseState != MouseStates.MouseHover)
            {
                Point p_CursorPosition = this.PointToClient(Cursor.Position);
                Rectangle p_Rectangle = this.ClientRectangle;

                if (p_Rectangle.Contains(p_CursorPosition))
                {
                    this.m_MouseState = MouseStates.MouseHover;
                    this.Invalidate();
                }
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Losing focus resets the state to leave even if the cursor is still over the button.
            if (this.m_MouseState != MouseStates.MouseLeave)
            {
                this.m_MouseState = MouseStates.MouseLeave;
                this.Invalidate();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Return raises Click through OnClick; key events arrive only while the control holds
            // focus, which depends on the Selectable style.
            if (e.KeyCode == Keys.Return)
            {
                this.OnClick(new EventArgs());
            }
        }
        #endregion
    }
}
