/*
 * A WinForms text box built on tbTextBase that adds select-on-focus, Tab navigation from the
 * keyboard, MaxLength enforcement and trimming of trailing spaces. The constructor wires five
 * event handlers. tbTextBind and the TextChanged handler keep mTextBind as the right-trimmed text.
 * MaxLength is enforced twice: key presses are blocked only when the caret sits at the limit, and
 * any text that still overflows is cut back after it changes. The mAutoTab flags choose which keys
 * send Tab through SendKeys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace quameVik.Components
{
	[ToolboxItem(true)]
	public class tbTextBox : tbTextBase
	{
		private string mTextBind;

		private bool mSelMark;

		private ReadOnlyType mReadOnlyType;

		private AutoTabType mAutoTab;

		private int mReserved;

		public tbTextBox()
		{
			Enter += OnEnterSelect;
			KeyDown += OnKeyDownAutoTab;
			KeyPress += OnKeyPressLimit;
			Leave += OnLeaveTrim;
			TextChanged += OnTextChangedLimit;
		}

		public ReadOnlyType tbReadOnly
		{
			get
			{
				return mReadOnlyType;
			}
			set
			{
				mReadOnlyType = value;
				// Normal makes the box editable and enabled, ReadOnly keeps it focusable but not
				// editable, and any other value, Disabled included, disables it.
				switch (value)
				{
				case ReadOnlyType.Normal:
					BackColor = Color.White;
					ForeColor = Color.Black;
					if (ReadOnly)
					{
						ReadOnly = false;
					}
					if (!Enabled)
					{
						Enabled = true;
					}
					break;
				case ReadOnlyType.ReadOnly:
					BackColor = Color.Gainsboro;
					ForeColor = Color.Black;
					ReadOnly = true;
					Enabled = true;
					break;
				default:
					BackColor = Color.Gainsboro;
					ForeColor = Color.Black;
					Enabled = false;
					break;
				}
			}
		}

		[Description("取得焦点时是否选取全部内容")]
		public bool tbSelMark
		{
			get
			{
				return mSelMark;
			}
			set
			{
				mSelMark = value;
			}
		}

		public AutoTabType tbAutoTab
		{
			get
			{
				return mAutoTab;
			}
			set
			{
				mAutoTab = value;
			}
		}

		public string tbTextBind
		{
			get
			{
				return mTextBind;
			}
			set
			{
				// Assigning base.Text raises TextChanged, which stores the trimmed text again.
				mTextBind = Strings.RTrim(value);
				base.Text = mTextBind;
			}
		}

		private void OnEnterSelect(object sender, EventArgs e)
		{
			int start = SelectionStart;
			if (mSelMark)
			{
				SelectAll();
				return;
			}
			// Multiline keeps the caret where it was, clamped to the text length. Single-line puts
			// the caret after the last character.
			if (Multiline)
			{
				SelectionStart = Conversions.ToInteger(Interaction.IIf(start > TextLength, TextLength, start));
			}
			else
			{
				SelectionStart = Text.Length;
				SelectionLength = Text.Length;
			}
		}

		private void OnKeyDownAutoTab(object sender, KeyEventArgs e)
		{
			try
			{
				// Keys pressed with Alt, Control or Shift never trigger navigation.
				if (e.Alt || e.Control || e.Shift)
				{
					return;
				}
				switch (e.KeyCode)
				{
				case Keys.Return:
					if ((mAutoTab & AutoTabType.Enter) != 0 && !Multiline)
					{
						SendKeys.Send("{TAB}");
					}
					break;
				case Keys.Up:
					if ((mAutoTab & AutoTabType.Up) != 0 && GetCurrentLineNumber() == 1)
					{
						SendKeys.Send("+{TAB}");
					}
					break;
				case Keys.Down:
					if ((mAutoTab & AutoTabType.Down) != 0 && (GetCurrentLineNumber() == Lines.Length || Lines.Length == 0))
					{
						SendKeys.Send("{TAB}");
					}
					break;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void OnKeyPressLimit(object sender, KeyPressEventArgs e)
		{
			int keyAscii = Strings.Asc(e.KeyChar);
			// Backspace (8) always passes. With MaxLength 5 and text "abcde", a key typed with the
			// caret at 5 is swallowed. With the caret at 2 it is let through, and TextChanged then
			// truncates the text.
			bool isFull = MaxLength != 0 && MaxLength <= Strings.Len(Text) && keyAscii != 8;
			bool isEnterTab = keyAscii == 13 && (mAutoTab & AutoTabType.Enter) != 0;
			if (isFull || isEnterTab)
			{
				if (Strings.Len(Text.Substring(0, SelectionStart)) == MaxLength)
				{
					e.Handled = true;
				}
			}
		}

		private void OnLeaveTrim(object sender, EventArgs e)
		{
			base.Text = Strings.RTrim(Text);
		}

		private void OnTextChangedLimit(object sender, EventArgs e)
		{
			// A MaxLength of 0 means no limit. Setting Text raises TextChanged again, and that
			// pass updates mTextBind.
			if (MaxLength != 0 && MaxLength < Strings.Len(Text))
			{
				int start = SelectionStart;
				Text = Strings.Mid(Text, 1, MaxLength);
				SelectionStart = start;
			}
			else
			{
				mTextBind = Strings.RTrim(Text);
			}
		}

		private int GetCurrentLineNumber()
		{
			// GetLineFromCharIndex is zero-based, so adding 1 lets the result be compared with
			// Lines.Length.
			return checked(GetLineFromCharIndex(SelectionStart) + 1);
		}

		/// <summary>
		/// The members are bit flags, and each combined member is a sum, such as EnterDown = 1 | 4
		/// = 5.
		/// </summary>
		public enum AutoTabType
		{
			Enter = 1,
			Up = 2,
			Down = 4,
			EnterUp = 3,
			EnterDown = 5,
			UpDown = 6,
			EnterUpDown = 7
		}

		public enum ReadOnlyType
		{
			Normal = 0,
			ReadOnly = 1,
			Disabled = 2
		}
	}
}
