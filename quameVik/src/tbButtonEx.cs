/*
 * Draws an extra image over the base button, anchored to the top-right corner and moved inward by
 * the right and top padding; setting the image or padding repaints.
 */
using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;

namespace quameVik
{
    public class tbButtonEx: tbButton
    {
        private Image rightIcon;

        private Padding rightIconPadding;

        public tbButtonEx()
        {
            rightIconPadding = Padding.Empty;
        }

        public Padding tbRingtIconPadding
        {
            get
            {
                return rightIconPadding;
            }
            set
            {
                rightIconPadding = value;
                Invalidate();
            }
        }

        public Image tbRightIcon
        {
            get
            {
                return rightIcon;
            }
            set
            {
                rightIcon = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first so the icon is drawn on top of it.
            base.OnPaint(e);
            Image tbRightIcon = rightIcon;
            if (tbRightIcon != null)
            {
                // With Width 100, Right padding 4 and a 16-pixel-wide image, X = 100 - 4 - 16 =
                // 80; checked arithmetic throws on overflow instead of wrapping.
                Rectangle destRect = new Rectangle(checked(Width - rightIconPadding.Right - tbRightIcon.Width), rightIconPadding.Top, tbRightIcon.Width, tbRightIcon.Height);
                e.Graphics.DrawImage(tbRightIcon, destRect, new Rectangle(0, 0, tbRightIcon.Width, tbRightIcon.Height), GraphicsUnit.Pixel);
            }
        }
    }
}
