using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 消息框：以 owner（窗口或 null）为父窗口显示系统消息框并返回用户的选择
    /// </summary>
    public class tbMessageBox
    {
        public static DialogResult Show(object owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(object owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(object owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner as IWin32Window, text, caption, buttons, icon, defaultButton);
        }
    }
}
