using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 多行文本框（RichTextBox）
    /// </summary>
    public class tbRichTextBox : RichTextBox
    {
    }
}
