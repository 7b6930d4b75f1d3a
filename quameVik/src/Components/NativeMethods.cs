using System;
using System.Runtime.InteropServices;

namespace quameVik.Components
{
    /// <summary>
    /// 控件库用到的 Win32 函数和常量
    /// </summary>
    internal static class NativeMethods
    {
        public static readonly IntPtr True = new IntPtr(1);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse);

        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool redraw);

        public static int GetLOWORD(int value)
        {
            return (short)(value & 0xFFFF);
        }

        public static int GetHIWORD(int value)
        {
            return (short)((value >> 16) & 0xFFFF);
        }
    }

    /// <summary>
    /// 工具栏样式的颜色
    /// </summary>
    internal static class ThemedColors
    {
        public static readonly System.Drawing.Color ToolBorder = System.Drawing.Color.FromArgb(127, 157, 185);
    }
}
