using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 描边文字标签：文字以 TextColor 绘制并带 StrokeColor 的一像素描边，居中于 TextSize 大小的区域；
    /// 超过 MaxLength 个字符的文字截断并加“...”。
    /// </summary>
    public class StrokeLabel : Label
    {
        private Color mStrokeColor = Color.White;
        private Color mTextColor = Color.Black;
        private Size mTextSize = Size.Empty;
        private int mMaxLength;

        public Color StrokeColor
        {
            get { return mStrokeColor; }
            set { mStrokeColor = value; Invalidate(); }
        }

        public Color TextColor
        {
            get { return mTextColor; }
            set { mTextColor = value; Invalidate(); }
        }

        public Size TextSize
        {
            get { return mTextSize; }
            set { mTextSize = value; Invalidate(); }
        }

        public int MaxLength
        {
            get { return mMaxLength; }
            set { mMaxLength = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string text = Text ?? string.Empty;
            if (mMaxLength > 0 && text.Length > mMaxLength)
            {
                text = text.Substring(0, mMaxLength) + "...";
            }
            Size size = mTextSize.IsEmpty ? ClientSize : mTextSize;
            Rectangle rect = new Rectangle((ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2, size.Width, size.Height);
            foreach (Point offset in new Point[] { new Point(-1, 0), new Point(1, 0), new Point(0, -1), new Point(0, 1) })
            {
                Rectangle stroke = rect;
                stroke.Offset(offset);
                GuiHelper.DrawText(e.Graphics, text, Font, stroke, mStrokeColor, Color.Transparent, ContentAlignment.MiddleCenter);
            }
            GuiHelper.DrawText(e.Graphics, text, Font, rect, mTextColor, Color.Transparent, ContentAlignment.MiddleCenter);
        }
    }
}
