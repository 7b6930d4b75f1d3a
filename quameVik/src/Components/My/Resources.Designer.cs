using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;

namespace quameVik.Components.My.Resources
{
    /// <summary>
    /// 控件库的资源。仓库中没有图片，每个图片都是代码生成的空白（透明）占位图，
    /// 大小按控件切分的状态数取整（例如四态复选框图 64x16）。
    /// </summary>
    internal class Resources
    {
        private static NamedResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new NamedResourceManager();
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height, PixelFormat.Format32bppArgb);
        }

        internal static Bitmap ProgressWaitting001 { get { return Blank(16, 16); } }
        internal static Bitmap dgv_progress { get { return Blank(100, 10); } }
        internal static Bitmap dgv_progress_bg { get { return Blank(100, 10); } }
        internal static Bitmap chk_4_true { get { return Blank(64, 16); } }
        internal static Bitmap chk_4_false { get { return Blank(64, 16); } }
        internal static Bitmap cms_bg { get { return Blank(24, 24); } }
        internal static Bitmap cms_item_bg { get { return Blank(24, 24); } }
        internal static Bitmap cms_item_2_select { get { return Blank(48, 24); } }
        internal static Bitmap dgv_IOS { get { return Blank(16, 16); } }
        internal static Bitmap dgv_LRC { get { return Blank(16, 16); } }
        internal static Bitmap dgv_album { get { return Blank(16, 16); } }
        internal static Bitmap dgv_playing { get { return Blank(16, 16); } }
        internal static Bitmap dgv_playing_leave { get { return Blank(16, 16); } }
        internal static Bitmap btn_3_clear { get { return Blank(48, 16); } }
        internal static Bitmap tvw_node_discharge { get { return Blank(48, 16); } }
        internal static Bitmap tvw_node_new { get { return Blank(48, 16); } }
        internal static Bitmap icon_more { get { return Blank(16, 16); } }
        internal static Bitmap login_moon { get { return Blank(16, 16); } }
        internal static Bitmap login_star { get { return Blank(16, 16); } }
        internal static Bitmap login_sun { get { return Blank(16, 16); } }
        internal static Bitmap login_tongke { get { return Blank(16, 16); } }
        internal static Bitmap volume_bg { get { return Blank(80, 8); } }
        internal static Bitmap volume_high { get { return Blank(48, 16); } }
        internal static Bitmap volume_low { get { return Blank(48, 16); } }
        internal static Bitmap volume_slider_blue { get { return Blank(80, 8); } }
        internal static Bitmap volume_slider_normal { get { return Blank(36, 12); } }
        internal static Bitmap web_loading { get { return Blank(32, 32); } }
        internal static Bitmap web_error { get { return Blank(64, 64); } }
        internal static Bitmap weibo_merge_bg { get { return Blank(30, 30); } }
        internal static Bitmap aero_working001 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working002 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working003 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working004 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working005 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working006 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working007 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working008 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working009 { get { return Blank(16, 16); } }
        internal static Bitmap aero_working010 { get { return Blank(16, 16); } }

        /// <summary>界面默认字体的语言资源名（ResourceManager.GetResource 取当前语言中的字体名）</summary>
        internal static string FlagConfigDLL_Default_GUI
        {
            get { return "FlagConfigDLL_Default_GUI"; }
        }

        /// <summary>导航出错时显示的页面：{0} 地址，{1} 状态码，{2} 出错图片的本地路径</summary>
        internal static string error_html
        {
            get { return "<html><body><img src=\"{2}\" /><p>{0}</p><p>{1}</p></body></html>"; }
        }

        /// <summary>
        /// 按名字取上面的资源（例如 tbProgressBar 按帧号取 "aero_working007"），没有这个名字时为 null
        /// </summary>
        private class NamedResourceManager : System.Resources.ResourceManager
        {
            public override object GetObject(string name, CultureInfo culture)
            {
                PropertyInfo property = typeof(Resources).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic);
                return property == null ? null : property.GetValue(null, null);
            }

            public override string GetString(string name, CultureInfo culture)
            {
                return GetObject(name, culture) as string;
            }
        }
    }
}
