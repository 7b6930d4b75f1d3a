using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 图片复选框：按选中状态和鼠标状态取背景图和图标绘制（与 tbRadioButton 相同的画法）；
    /// 一张图片都没有设置时按标准复选框绘制。
    /// </summary>
    public class tbCheckBox : CheckBox
    {
        private MouseStates mMouseState = MouseStates.MouseLeave;
        private tbSplitStructure mSplit;
        private bool mReadOnly;

        public tbCheckBox()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            this.tbImageBackgroundState = ImageState.OneState;
            this.tbIconCheckedState = ImageState.OneState;
            this.tbIconUnCheckedState = ImageState.OneState;
            this.tbIconImageAlign = ContentAlignment.MiddleLeft;
            this.tbShadowColor = Color.White;
            this.tbShadowOffset = new Point(1, 1);
            this.ForeColor_Checked = this.ForeColor;
        }

        public Color ForeColor_Checked { get; set; }
        public bool tbAdriftIconWhenHover { get; set; }
        public bool tbAutoSize { get; set; }
        public bool tbAutoSizeEx { get; set; }
        public Image tbBackgroundImage { get; set; }
        public Image tbImageBackground { get; set; }
        public ImageState tbImageBackgroundState { get; set; }
        public Image tbImageCheckedMouseLeave { get; set; }
        public Image tbImageCheckedMouseHover { get; set; }
        public Image tbImageCheckedMouseDown { get; set; }
        public Image tbImageUnCheckedMouseLeave { get; set; }
        public Image tbImageUnCheckedMouseHover { get; set; }
        public Image tbImageUnCheckedMouseDown { get; set; }
        public Image tbIconCheckedMouseLeave { get; set; }
        public Image tbIconCheckedMouseHover { get; set; }
        public ImageState tbIconCheckedState { get; set; }
        public Image tbIconUnCheckedMouseLeave { get; set; }
        public Image tbIconUnCheckedMouseHover { get; set; }
        public Image tbIconUnCheckedMouseDown { get; set; }
        public ImageState tbIconUnCheckedState { get; set; }
        public ContentAlignment tbIconImageAlign { get; set; }
        public bool tbIconHoldPlace { get; set; }
        public int tbIconPlaceText { get; set; }
        public bool tbShadow { get; set; }
        public Color tbShadowColor { get; set; }
        public Point tbShadowOffset { get; set; }

        public string tbSplit
        {
            get { return mSplit.GetString; }
            set { mSplit = new tbSplitStructure(value); }
        }

        public string tbText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>只读：不响应输入，但按可用状态绘制</summary>
        public bool tbReadOnly
        {
            get { return mReadOnly; }
            set
            {
                mReadOnly = value;
                this.Enabled = !value;
                this.Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            mMouseState = MouseStates.MouseHover;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            mMouseState = MouseStates.MouseLeave;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            mMouseState = MouseStates.MouseDown;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            mMouseState = MouseStates.MouseHover;
            Invalidate();
        }

        private Image PickByState(Image leave, Image hover, Image down)
        {
            if (mMouseState == MouseStates.MouseDown && down != null)
            {
                return down;
            }
            if (mMouseState == MouseStates.MouseHover && hover != null)
            {
                return hover;
            }
            return leave;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image background = tbImageBackground ?? tbBackgroundImage;
            Image image = Checked ? PickByState(tbImageCheckedMouseLeave, tbImageCheckedMouseHover, tbImageCheckedMouseDown) : PickByState(tbImageUnCheckedMouseLeave, tbImageUnCheckedMouseHover, tbImageUnCheckedMouseDown);
            Image icon = Checked ? PickByState(tbIconCheckedMouseLeave, tbIconCheckedMouseHover, null) : PickByState(tbIconUnCheckedMouseLeave, tbIconUnCheckedMouseHover, tbIconUnCheckedMouseDown);
            if (background == null && image == null && icon == null)
            {
                base.OnPaint(e);
                return;
            }
            Graphics g = e.Graphics;
            bool enable = this.Enabled || mReadOnly;
            this.OnPaintBackground(e);
            if (background != null)
            {
                // A strip whose second half holds the checked frames, as in tbRadioButton.
                MouseStates state = Checked ? (MouseStates)((int)mMouseState + (int)tbImageBackgroundState / 2) : mMouseState;
                GuiHelper.DrawImage(g, ClientRectangle, mSplit, background, enable, state, tbImageBackgroundState);
            }
            else if (image != null)
            {
                GuiHelper.DrawImage(g, ClientRectangle, mSplit, image, enable);
            }
            int left = Padding.Left;
            if (icon != null)
            {
                ImageState iconState = Checked ? tbIconCheckedState : tbIconUnCheckedState;
                Size iconSize = new Size(icon.Width / (int)iconState, icon.Height);
                Rectangle iconRect = new Rectangle(left, (Height - iconSize.Height) / 2, iconSize.Width, iconSize.Height);
                if (mMouseState == MouseStates.MouseHover && tbAdriftIconWhenHover)
                {
                    iconRect.Offset(-1, -1);
                }
                GuiHelper.DrawImage(g, iconRect, tbSplitStructure.Empty, icon, enable, mMouseState, iconState);
                if (tbIconHoldPlace)
                {
                    left += iconSize.Width + tbIconPlaceText;
                }
            }
            Rectangle textRect = Rectangle.FromLTRB(left, Padding.Top, Width - Padding.Right, Height - Padding.Bottom);
            if (tbShadow && Enabled)
            {
                Rectangle shadow = textRect;
                shadow.Offset(tbShadowOffset);
                GuiHelper.DrawText(g, Text, Font, shadow, tbShadowColor, Color.Transparent, TextAlign, enable);
            }
            GuiHelper.DrawText(g, Text, Font, textRect, Checked ? ForeColor_Checked : ForeColor, Color.Transparent, TextAlign, enable);
        }
    }
}
