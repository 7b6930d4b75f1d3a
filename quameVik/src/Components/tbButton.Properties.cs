using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    public partial class tbButton
    {
        /// <summary>菜单（下拉）按钮的默认宽度，与“更多”箭头图 icon_more 同为 16 像素</summary>
        public const int DEFAULT_MENU_BUTTON_WIDTH = 16;

        private tbFlatButtonAppearance m_FlatAppearance = new tbFlatButtonAppearance();
        private Color m_BadgeBackColor = Color.FromArgb(230, 60, 40);
        private Color m_BadgeBorderColor = Color.Transparent;
        private Color m_BadgeForeColor = Color.White;
        private int m_BadgeRecHeight;
        private int m_BadgeFontSize = 7;
        private ImageList m_ImageList;
        private int m_ImageIndex = -1;

        /// <summary>平面样式的外观。按钮全部自绘，没有平面样式的边框，BorderColor 不参与绘制</summary>
        public tbFlatButtonAppearance FlatAppearance
        {
            get { return m_FlatAppearance; }
        }

        public bool UseVisualStyleBackColor { get; set; }
        public ButtonActions tbAction { get; set; }
        public object tbActionParams { get; set; }
        public tbCommon.DisplayModes tbDisplayMode { get; set; }
        public string tbGroupFlag { get; set; }
        public string tbPath { get; set; }
        public object tbTag { get; set; }
        public SimpleLabel.ES_ShadowDirection tbShadowDirection { get; set; }
        public int tbShadowIntensity { get; set; }

        /// <summary>鼠标按下时图标的效果：Scale 时图标四边各缩进 1 像素</summary>
        public ImageState tbImageMouseDownState { get; set; }

        /// <summary>鼠标悬停时图标的效果：Brightness 时图标变亮</summary>
        public ImageState tbImageMouseEnterState { get; set; }

        /// <summary>鼠标进入时是否以提示框显示 tbToolTip（为空时显示按钮文字）</summary>
        public bool tbShowToolTip
        {
            get { return m_ShowTextToolTip; }
            set { m_ShowTextToolTip = value; }
        }

        /// <summary>没有图标（tbIconImage 等）时，从此图片列表按 tbImageIndex 取图标</summary>
        public ImageList tbImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; this.Invalidate(); }
        }

        public int tbImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; this.Invalidate(); }
        }

        /// <summary>气泡数字（tbBadgeNumber）的字号</summary>
        public int tbAlertPromptCoutFontSize
        {
            get { return m_BadgeFontSize; }
            set { m_BadgeFontSize = value; this.Invalidate(); }
        }

        public Color tbBadgeNumberBackgroundColor
        {
            get { return m_BadgeBackColor; }
            set { m_BadgeBackColor = value; this.Invalidate(); }
        }

        public Color tbBadgeNumberBorderColor
        {
            get { return m_BadgeBorderColor; }
            set { m_BadgeBorderColor = value; this.Invalidate(); }
        }

        public Color tbBadgeNumberForeColor
        {
            get { return m_BadgeForeColor; }
            set { m_BadgeForeColor = value; this.Invalidate(); }
        }

        /// <summary>气泡的高度，0 时取数字的高度</summary>
        public int tbBadgeNumberRecHeight
        {
            get { return m_BadgeRecHeight; }
            set { m_BadgeRecHeight = value; this.Invalidate(); }
        }
    }
}
