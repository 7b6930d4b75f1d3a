using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using quameVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The plist editor opened from the file screen, on plists put in an app's documents.
    /// </summary>
    [Collection("Device")]
    public class PlistTests
    {
        // {Count: 3, Note: "count the eggs", Title: "Shopping"} as a binary property list
        private const string Binary = "YnBsaXN0MDDTAQIDBAUGVUNvdW50VE5vdGVVVGl0bGUQA15jb3VudCB0aGUgZWdnc1hTaG9wcGluZwgPFRogIjEAAAAAAAABAQAAAAAAAAAHAAAAAAAAAAAAAAAAAAAAOg==";

        private static T Get<T>(frmPlistEdit editor, string field)
        {
            return (T)typeof(frmPlistEdit).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
        }

        private static frmPlistEdit Open(FileScreen screen, string name)
        {
            screen.Reload("/Documents/" + name);
            screen.Select("/Documents/" + name);
            screen.Call("OpenSelectedItem", screen.List);
            return Application.OpenForms.OfType<frmPlistEdit>().Last();
        }

        [Fact]
        public void ReadsXmlAndBinaryPlists()
        {
            using (var screen = new FileScreen())
            {
                File.WriteAllText(Path.Combine(screen.Documents, "a.plist"), NativeDeviceFolder.Plist("<dict><key>Title</key><string>Shopping</string></dict>"));
                frmPlistEdit editor = Open(screen, "a.plist");
                Assert.Contains("<string>Shopping</string>", Get<RichTextBox>(editor, "rtbShowFile").Text);
                editor.Close();

                File.Delete(Path.Combine(screen.Documents, "a.plist"));
                File.WriteAllBytes(Path.Combine(screen.Documents, "b.plist"), Convert.FromBase64String(Binary));
                editor = Open(screen, "b.plist");
                string text = Get<RichTextBox>(editor, "rtbShowFile").Text;
                Assert.Contains("<key>Count</key>", text);
                Assert.Contains("<integer>3</integer>", text);
                editor.Close();
            }
        }

        [Fact]
        public void FindsNextAndPreviousWithMatchCase()
        {
            using (var screen = new FileScreen())
            {
                File.WriteAllBytes(Path.Combine(screen.Documents, "b.plist"), Convert.FromBase64String(Binary));
                frmPlistEdit editor = Open(screen, "b.plist");
                RichTextBox text = Get<RichTextBox>(editor, "rtbShowFile");
                typeof(frmPlistEdit).GetMethod("LookUp_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { editor, EventArgs.Empty });
                Assert.True(Get<Panel>(editor, "pnlLookUp").Visible);

                Get<Control>(editor, "txtLookUp").Text = "count";
                Click(editor, "btnNext_Click");
                int first = text.SelectionStart;
                Assert.Equal("Count", text.SelectedText);
                Click(editor, "btnNext_Click");
                Assert.Equal("count", text.SelectedText);
                Assert.True(text.SelectionStart > first);
                Click(editor, "btnPrevious_Click");
                Assert.Equal(first, text.SelectionStart);

                Get<CheckBox>(editor, "cbxMatchCase").Checked = true;
                text.SelectionStart = 0;
                Click(editor, "btnNext_Click");
                Assert.Equal("count", text.SelectedText);
                editor.Close();
            }
        }

        private static void Click(frmPlistEdit editor, string handler)
        {
            typeof(frmPlistEdit).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { editor, EventArgs.Empty });
        }
    }
}
