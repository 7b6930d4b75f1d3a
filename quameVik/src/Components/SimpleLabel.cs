using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 可带文字阴影的标签：ShowShadow 时先以 ShadowColor 按 ShadowDirection 偏移绘制文字；NotFill 时不填充背景。
    /// </summary>
    public class SimpleLabel : Label
    {
        public enum ES_ShadowDirection
        {
            Center
        }

        private bool mNotFill;
        private bool mShowShadow;
        private Color mShadowColor = Color.Gray;
        private ES_ShadowDirection mShadowDirection = ES_ShadowDirection.Center;

        public bool NotFill
        {
            get { return mNotFill; }
            set { mNotFill = value; Invalidate(); }
        }

        public bool ShowShadow
        {
            get { return mShowShadow; }
            set { mShowShadow = value; Invalidate(); }
        }

        public Color ShadowColor
        {
            get { return mShadowColor; }
            set { mShadowColor = value; Invalidate(); }
        }

        public ES_ShadowDirection ShadowDirection
        {
            get { return mShadowDirection; }
            set { mShadowDirection = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (!mNotFill)
            {
                base.OnPaintBackground(pevent);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            int left = Padding.Left;
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, left, (Height - Image.Height) / 2, Image.Width, Image.Height);
                left += Image.Width + 2;
            }
            rect = Rectangle.FromLTRB(left, Padding.Top, rect.Right - Padding.Right, rect.Bottom - Padding.Bottom);
            if (mShowShadow)
            {
                // Center: the shadow surrounds the text one pixel on every side.
                foreach (Point offset in new Point[] { new Point(-1, 0), new Point(1, 0), new Point(0, -1), new Point(0, 1) })
                {
                    Rectangle shadow = rect;
                    shadow.Offset(offset);
                    GuiHelper.DrawText(e.Graphics, Text, Font, shadow, mShadowColor, Color.Transparent, TextAlign, Enabled, AutoEllipsis);
                }
            }
            GuiHelper.DrawText(e.Graphics, Text, Font, rect, ForeColor, Color.Transparent, TextAlign, Enabled, AutoEllipsis);
        }
    }
}
