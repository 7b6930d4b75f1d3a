using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// The shell's icon of a file name or extension; the file need not exist, its attributes are
    /// given to the shell.
    /// </summary>
    public static class SystemIcon
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public static Icon GetFileIcon(string fileName, bool largeIcon, bool isFolder)
        {
            try
            {
                SHFILEINFO info = new SHFILEINFO();
                uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (largeIcon ? 0 : SHGFI_SMALLICON);
                SHGetFileInfo(fileName, isFolder ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flags);
                if (info.hIcon != IntPtr.Zero)
                {
                    Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
                    DestroyIcon(info.hIcon);
                    return icon;
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // Mono has no shell32: the blank icon below stands in.
            }
            int size = largeIcon ? 32 : 16;
            using (Bitmap bitmap = new Bitmap(size, size))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }
}
