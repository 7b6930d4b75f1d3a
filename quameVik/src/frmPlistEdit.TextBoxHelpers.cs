/*
 * Static helpers that take untyped object arguments, cast them to WinForms control types, and set
 * or read rich-text content, caret position, visibility and focus.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.Components;

namespace quameVik
{
	public partial class frmPlistEdit : tbBaseGuiForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRichTextBoxText(object textBox, object text)
		{
			((RichTextBox)textBox).Text = (string)text;
		}

		/// <summary>
		/// Casting to TextBoxBase accepts a plain TextBox as well as a RichTextBox, whereas the
		/// text helpers require a RichTextBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectionStart(object textBox, int start)
		{
			((TextBoxBase)textBox).SelectionStart = start;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedText(object textBox)
		{
			return ((RichTextBox)textBox).SelectedText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlVisible(object control)
		{
			return ((Control)control).Visible;
		}

		/// <summary>
		/// Returns whether the focus request succeeded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}
	}
}
