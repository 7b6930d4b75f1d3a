using System.Drawing;
using System.Drawing.Imaging;

namespace Helper.My.Resources
{
    /// <summary>
    /// The helper's resources class, named as its callers use it. The repository holds no .resx
    /// or images, so each image is a blank (transparent) placeholder bitmap made in code, sized for
    /// the way the controls cut it (three or four states side by side), and each icon a blank icon.
    /// </summary>
    public class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height, PixelFormat.Format32bppArgb);
        }

        private static Icon BlankIcon()
        {
            return Icon.FromHandle(Blank(16, 16).GetHicon());
        }

        public static Icon update { get { return BlankIcon(); } }

        public static Icon helper { get { return BlankIcon(); } }

        public static Bitmap frm_bg_blank { get { return Blank(30, 60); } }

        public static Bitmap btn_close { get { return Blank(72, 24); } }

        public static Bitmap btn_min { get { return Blank(72, 24); } }

        public static Bitmap btn_4_white { get { return Blank(264, 27); } }

        public static Bitmap btn_4_blue { get { return Blank(264, 27); } }

        public static Bitmap icon_upgrade { get { return Blank(64, 64); } }

        public static Bitmap bar_update_play { get { return Blank(20, 8); } }
    }
}
