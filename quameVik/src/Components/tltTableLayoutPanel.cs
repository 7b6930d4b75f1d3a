using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 表格布局面板：ImageCombined 为整块背景图；SetUseCustomBackGround 的子控件所在的区域以子控件的
    /// 背景色填充；每个子控件记有边框样式和圆角（NONE：不画边框）。
    /// </summary>
    public class tltTableLayoutPanel : TableLayoutPanel
    {
        public enum eBorderStyle
        {
            NONE
        }

        public enum eBuilderMode
        {
            ChildFirst
        }

        private Dictionary<Control, eBorderStyle> mBorderStyles = new Dictionary<Control, eBorderStyle>();
        private Dictionary<Control, int> mBorderRadius = new Dictionary<Control, int>();
        private Dictionary<Control, bool> mCustomBackGround = new Dictionary<Control, bool>();
        private Image mImageCombined;

        public tltTableLayoutPanel()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>面板所在的窗体</summary>
        public Control AttachParent { get; set; }

        /// <summary>各角的圆角半径（null 表示直角）</summary>
        public int[] BorderRadius { get; set; }

        /// <summary>子控件先于面板背景布局</summary>
        public eBuilderMode BuilderMode { get; set; }

        public Image ImageCombined
        {
            get { return mImageCombined; }
            set { mImageCombined = value; Invalidate(); }
        }

        public void SetBorderStyle(Control control, eBorderStyle style)
        {
            mBorderStyles[control] = style;
            Invalidate();
        }

        public void SetBorderRadiusAll(Control control, int radius)
        {
            mBorderRadius[control] = radius;
            Invalidate();
        }

        public void SetUseCustomBackGround(Control control, bool value)
        {
            mCustomBackGround[control] = value;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mImageCombined != null)
            {
                e.Graphics.DrawImage(mImageCombined, ClientRectangle);
            }
            foreach (Control control in Controls)
            {
                bool custom;
                if (mCustomBackGround.TryGetValue(control, out custom) && custom)
                {
                    e.Graphics.FillRectangle(GuiHelper.GetCacheBrush(control.BackColor), control.Bounds);
                }
            }
        }
    }
}
