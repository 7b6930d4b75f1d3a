using System.Windows.Forms;

namespace quameVik
{
    /// <summary>
    /// Small helpers of the editor screens.
    /// </summary>
    public static class UtilityFunction
    {
        /// <summary>
        /// Replaces a rich text box's text at once, without painting each step.
        /// </summary>
        public static void SetRichTextBoxContent(RichTextBox textBox, string content)
        {
            textBox.SuspendLayout();
            textBox.Text = content ?? "";
            textBox.ResumeLayout();
        }
    }
}
