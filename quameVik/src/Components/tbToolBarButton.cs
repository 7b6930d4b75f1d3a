using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// tbToolBarPanel 上的按钮：不是控件，由面板按它的位置和图片绘制、判断鼠标；
    /// ClientRectangle 是按钮在面板上的区域。面板在按钮上松开鼠标时调用 MouseDown()，触发 Click。
    /// </summary>
    public class tbToolBarButton
    {
        private Point location;
        private Size size = new Size(20, 20);
        private bool visible = true;
        private bool enabled = true;
        private bool readOnly;
        private string text = string.Empty;
        private string toolTip = string.Empty;
        private Font font = Control.DefaultFont;
        private Color foreColor = Color.Black;
        private ContentAlignment textAlign = ContentAlignment.MiddleLeft;
        private AnchorStyles anchor = AnchorStyles.Left;
        private Image backgroundImage;
        private ImageState backgroundImageState = ImageState.OneState;
        private Image iconImage;
        private ImageState iconImageState = ImageState.OneState;

        public event EventHandler Click;

        public Point Location { get { return location; } set { location = value; } }
        public Size Size { get { return size; } set { size = value; } }
        public int Width { get { return size.Width; } set { size.Width = value; } }
        public int Height { get { return size.Height; } set { size.Height = value; } }
        public Rectangle ClientRectangle { get { return new Rectangle(location, size); } }
        public bool Visible { get { return visible; } set { visible = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }
        public string tbText { get { return text; } set { text = value ?? string.Empty; } }
        public string tbToolTip { get { return toolTip; } set { toolTip = value; } }
        public Font Font { get { return font; } set { font = value; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; } }
        public ContentAlignment tbTextAlign { get { return textAlign; } set { textAlign = value; } }
        public AnchorStyles Anchor { get { return anchor; } set { anchor = value; } }
        public Image tbBackgroundImage { get { return backgroundImage; } set { backgroundImage = value; } }
        public ImageState tbBackgroundImageState { get { return backgroundImageState; } set { backgroundImageState = value; } }
        public Image tbIconImage { get { return iconImage; } set { iconImage = value; } }
        public ImageState tbIconImageState { get { return iconImageState; } set { iconImageState = value; } }
        public Image tbImageMouseLeave { get; set; }
        public Image tbImageMouseHover { get; set; }
        public Image tbImageMouseDown { get; set; }
        public Image tbIconMouseLeave { get; set; }
        public Image tbIconMouseHover { get; set; }
        public Image tbIconMouseDown { get; set; }

        public void MouseDown()
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
