using System.Drawing;
using System.Drawing.Imaging;

namespace quameVik.PkgInstaller
{
    /// <summary>
    /// The PkgInstaller resource that LiveUpdateForm paints its main panel with (Resource.tlbg),
    /// which the first commit does not hold: a blank placeholder bitmap made in code.
    /// </summary>
    public static class Resource
    {
        public static Bitmap tlbg
        {
            get { return new Bitmap(30, 30, PixelFormat.Format32bppArgb); }
        }
    }
}
