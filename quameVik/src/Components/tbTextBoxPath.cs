using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 路径输入框：文本框为空且没有焦点时显示水印文字（WaterText）；文字改变时触发 PathTextChanged，
    /// 文本框的按键转为本控件的 KeyDown；右侧可显示“添加到收藏”按钮（AddToMyFavorite）。
    /// </summary>
    public class tbTextBoxPath : Control
    {
        private TextBox mTextBox;
        private tbButton mFavorite;
        private ToolTip mToolTip;
        private string mFilePath = string.Empty;
        private string mWaterText = string.Empty;
        private Color mWaterTextColor = Color.Silver;
        private Font mWaterTextFont;
        private bool mShowAddToMyFavorite;

        public event EventHandler AddToMyFavorite;
        public event EventHandler PathTextChanged;

        public tbTextBoxPath()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            mTextBox = new TextBox();
            mTextBox.BorderStyle = BorderStyle.None;
            mTextBox.TextChanged += new EventHandler(TextBox_TextChanged);
            mTextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            mTextBox.GotFocus += new EventHandler(TextBox_FocusChanged);
            mTextBox.LostFocus += new EventHandler(TextBox_FocusChanged);
            mFavorite = new tbButton();
            mFavorite.Size = new Size(16, 16);
            mFavorite.Cursor = Cursors.Hand;
            mFavorite.Visible = false;
            mFavorite.Click += new EventHandler(Favorite_Click);
            Controls.Add(mTextBox);
            Controls.Add(mFavorite);
            Size = new Size(165, 22);
        }

        public override string Text
        {
            get { return mTextBox.Text; }
            set { mTextBox.Text = value; Invalidate(); }
        }

        /// <summary>显示的路径</summary>
        public string FilePath
        {
            get { return mFilePath; }
            set
            {
                mFilePath = value ?? string.Empty;
                Text = mFilePath;
            }
        }

        public string WaterText
        {
            get { return mWaterText; }
            set { mWaterText = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>水印文字（同 WaterText）</summary>
        public string SearchTipText
        {
            get { return WaterText; }
            set { WaterText = value; }
        }

        public Color WaterTextColor
        {
            get { return mWaterTextColor; }
            set { mWaterTextColor = value; Invalidate(); }
        }

        public Font WaterTextFont
        {
            get { return mWaterTextFont ?? Font; }
            set { mWaterTextFont = value; Invalidate(); }
        }

        public bool ReadOnly
        {
            get { return mTextBox.ReadOnly; }
            set { mTextBox.ReadOnly = value; }
        }

        public int MaxLength
        {
            get { return mTextBox.MaxLength; }
            set { mTextBox.MaxLength = value; }
        }

        public override bool Focused
        {
            get { return mTextBox.Focused; }
        }

        public bool ShowAddToMyFavorite
        {
            get { return mShowAddToMyFavorite; }
            set
            {
                mShowAddToMyFavorite = value;
                mFavorite.Visible = value;
                LayoutParts();
            }
        }

        /// <summary>“添加到收藏”按钮的背景图（多态图，状态数见 tbAddToMyFavoriteBgImageState）</summary>
        public Image tbAddToMyFavoriteBg
        {
            get { return mFavorite.tbBackgroundImage; }
            set { mFavorite.tbBackgroundImage = value; }
        }

        public Image tbAddToMyFavoriteBackgroundImage
        {
            get { return mFavorite.tbBackgroundImage; }
            set { mFavorite.tbBackgroundImage = value; }
        }

        public Image tbAddToMyFavoriteBgImageNormal
        {
            get { return mFavorite.tbImageMouseLeave; }
            set { mFavorite.tbImageMouseLeave = value; }
        }

        public Image tbAddToMyFavoriteBgImageHilight
        {
            get { return mFavorite.tbImageMouseHover; }
            set { mFavorite.tbImageMouseHover = value; }
        }

        public Image tbAddToMyFavoriteBgImageMouseDown
        {
            get { return mFavorite.tbImageMouseDown; }
            set { mFavorite.tbImageMouseDown = value; }
        }

        public ImageState tbAddToMyFavoriteBgImageState
        {
            get { return mFavorite.tbBackgroundImageState; }
            set { mFavorite.tbBackgroundImageState = value; }
        }

        public bool tbAutoCompleteNotFound { get; set; }
        public Image PlayBackgroundImage { get; set; }
        public Image PlayBgImagePause { get; set; }
        public Image PlayBgImagePlay { get; set; }
        public int tbPlayMax { get; set; }
        public int tbPlayMin { get; set; }
        public int tbPlayPosition { get; set; }
        public tbControlBar.tbBarDirection TbControlBarDirection { get; set; }
        public Size tbControlBarFileSize { get; set; }
        public Size tbControlBarImageSize { get; set; }
        public bool tbControlBarIsVisible { get; set; }
        public ImageList TbDragImageList { get; set; }
        public bool tbEnableDragMove { get; set; }
        public bool tbEnableDragResize { get; set; }

        public void ShowToolTip(string text)
        {
            if (mToolTip == null)
            {
                mToolTip = new ToolTip();
            }
            mToolTip.Show(text, this, 0, Height, 2000);
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            Invalidate();
            EventHandler handler = PathTextChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void TextBox_FocusChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void Favorite_Click(object sender, EventArgs e)
        {
            EventHandler handler = AddToMyFavorite;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            mTextBox.Focus();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            mTextBox.Font = Font;
            LayoutParts();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            mTextBox.ForeColor = ForeColor;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        /// <summary>
        /// The favorite button sits at the right edge, vertically centred; the text box takes the
        /// width left of it, 4 pixels in from the border.
        /// </summary>
        private void LayoutParts()
        {
            int right = Width - 4;
            mFavorite.Location = new Point(right - mFavorite.Width, (Height - mFavorite.Height) / 2);
            if (mShowAddToMyFavorite)
            {
                right = mFavorite.Left - 2;
            }
            mTextBox.Location = new Point(4, (Height - mTextBox.Height) / 2);
            mTextBox.Width = Math.Max(right - 4, 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(GuiHelper.GetCacheBrush(mTextBox.BackColor), rect);
            e.Graphics.DrawRectangle(GuiHelper.GetCachePen(mTextBox.Focused ? Color.FromArgb(86, 148, 220) : Color.FromArgb(170, 170, 170)), rect);
            mTextBox.Visible = mTextBox.Focused || mTextBox.TextLength > 0 || mWaterText.Length == 0;
            if (!mTextBox.Visible)
            {
                GuiHelper.DrawText(e.Graphics, mWaterText, WaterTextFont, new Rectangle(mTextBox.Left, 0, mTextBox.Width, Height), mWaterTextColor, Color.Transparent, ContentAlignment.MiddleLeft);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            mTextBox.Visible = true;
            mTextBox.Focus();
        }
    }
}
