/*
 * A search box control that wraps an inner TextBox and adds a clear button, grey hint text shown
 * while the box is empty and unfocused, and a delayed change event driven by a timer. DrawTextBox
 * records the time of a change and raises this control's TextChanged. On each tick,
 * SubmitSearchWithTimer raises TextChangedByTimer once TimerInterval seconds have passed since
 * that time, then resets it. The InFocus flag is set while the control itself swaps the hint text
 * in or out, so those edits neither start the delay nor toggle the clear button. The mouse
 * handlers track hover, down and leave states for repainting, and raise SearchTypeClick when a
 * press ends over the drop-down or search area while ShowMore is on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using quameVik.Components.My;
namespace quameVik.Components
{
	[DefaultEvent("TextChangedByTimer")]
	public partial class tbSearch : Control
	{
		private System.Windows.Forms.Timer myTimer;
		private tbButton clear;
		private TextBox mySearch;
		/// <summary>
		/// True only while the control rewrites the inner text itself; DrawTextBox returns early
		/// while it is set.
		/// </summary>
		private bool InFocus;
		/// <summary>
		/// Delay in seconds, compared with differences of DateAndTime.Timer, which counts seconds
		/// since midnight.
		/// </summary>
		private double Interval;
		/// <summary>
		/// Time stamp of the first pending change; 0 means nothing is pending.
		/// </summary>
		private double Timer_Interval;
		private string TipText;
		private bool IsSearchButtonVisible;
		private bool IsClearButtonVisible;
		private bool IsAdvancedSearchButtonVisible;
		private Image searchImage;
		private ImageState searchImageState;
		private Image moreImage;
		private ImageState moreImageState;
		private tbSplitStructure splitStructure;
		private MouseStates currentState;
		private Rectangle rectDropDown;
		private Rectangle rectSearch;
		private int iconWidth;

		public event EventHandler SearchTypeClick;
		public event EventHandler TextChangedByTimer;
		public event EventHandler ClearClick;
		public override bool Focused
		{
			get
			{
				return this.mySearch.Focused;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return this.mySearch.ReadOnly;
			}
			set
			{
				// The background is forced to white, so a read-only box looks the same as an
				// editable one.
				this.mySearch.BackColor = Color.White;
				this.mySearch.ReadOnly = value;
			}
		}

		/// <summary>
		/// This hides the base Text rather than overriding it, and routes through SearchText so the
		/// hint reads as empty.
		/// </summary>
		public string Text
		{
			get
			{
				return SearchText;
			}
			set
			{
				this.SearchText = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.mySearch.Enabled;
			}
			set
			{
				this.mySearch.Enabled = value;
				base.Enabled = value;
			}
		}
		public bool ShowClear
		{
			get
			{
				return this.IsClearButtonVisible;
			}
			set
			{
				IsClearButtonVisible = value;
				// The clear button appears only when it is enabled and the box holds real text
				// rather than the hint.
				if (value && this.mySearch.Text.Length > 0 && this.mySearch.Text != this.TipText)
				{
					this.clear.Visible = true;
				}
				else
				{
					this.clear.Visible = false;
				}
				ResumeInputPaddingAndImage();
			}
		}
		public bool ShowSearch
		{
			get
			{
				return this.IsSearchButtonVisible;
			}
			set
			{
				this.IsSearchButtonVisible = value;
				ResumeInputPaddingAndImage();
			}
		}
		public bool ShowMore
		{
			get
			{
				return this.IsAdvancedSearchButtonVisible;
			}
			set
			{
				this.IsAdvancedSearchButtonVisible = value;
				ResumeInputPaddingAndImage();
			}
		}
		public string SearchText
		{
			get
			{
				// The comparison ignores case and surrounding spaces, so with hint "search" a
				// typed " Search " also returns empty.
				if (this.mySearch.Text.Trim().ToLower() == this.SearchTipText.Trim().ToLower())
				{
					return string.Empty;
				}
				else
				{
					return this.mySearch.Text;
				}
			}
			set
			{
				// The hint is drawn in Silver, so setting real text restores the normal window
				// text color.
				if (mySearch.ForeColor != Color.FromKnownColor(KnownColor.WindowText))
				{
					this.mySearch.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
				}
				mySearch.Text = value;
			}
		}
		public string SearchTipText
		{
			get
			{
				return this.TipText;
			}
			set
			{
				ShowTipText(value);
				this.TipText = value;
			}
		}
		public double TimerInterval
		{
			get
			{
				return this.Interval;
			}
			set
			{
				this.Interval = value;
			}
		}
		public bool Timer
		{
			get
			{
				return this.myTimer.Enabled;
			}
			set
			{
				myTimer.Enabled = value;
			}
		}
		public int MaxLength
		{
			get
			{
				return this.mySearch.MaxLength;
			}
			set
			{
				mySearch.MaxLength = value;
			}
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// Enabled here is the hiding property, which reports the inner box's state.
			if (this.Enabled)
			{
				this.mySearch.BackColor = Color.White;
			}
			else
			{
				this.mySearch.BackColor = Color.FromArgb(226, 226, 226);
			}
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (this.currentState != MouseStates.MouseLeave)
			{
				this.currentState = MouseStates.MouseLeave;
				Invalidate();
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Once the button is down, moving the mouse does not drop the state back to hover
			// until it is released.
			if (this.currentState != MouseStates.MouseDown && this.currentState != MouseStates.MouseHover)
			{
				this.currentState = MouseStates.MouseHover;
				Invalidate();
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (this.currentState != MouseStates.MouseDown)
			{
				this.currentState = MouseStates.MouseDown;
				Invalidate();
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (this.currentState == MouseStates.MouseDown && this.IsAdvancedSearchButtonVisible)
			{
				// The click counts only if the press is released inside either rectangle.
				if (rectDropDown.Contains(e.Location) || rectSearch.Contains(e.Location))
				{
					SearchTypeClick?.Invoke(this, EventArgs.Empty);
				}
			}
			if (this.currentState != MouseStates.MouseLeave)
			{
				currentState = MouseStates.MouseLeave;
				Invalidate();
			}
		}
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.mySearch.Focus();
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The hint is applied once the control is created, because the inner text may still be
			// empty then.
			ShowTipText(this.TipText);
		}
		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged(e);
			ResumeInputPaddingAndImage();
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Height is pinned to 23 and width to at least 60. Each assignment raises OnResize
			// again, so layout runs on the final pass.
			if (Height != 23)
			{
				Height = 23;
			}
			else if (Width < 60)
			{
				Width = 60;
			}
			else
			{
				ResumeInputPaddingAndImage();
			}
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			try
			{
				if (myTimer != null)
				{
					myTimer.Stop();
					myTimer.Dispose();
				}
				if (clear != null)
				{
					clear.Dispose();
				}
				if (mySearch != null)
				{
					mySearch.Dispose();
				}
			}
			catch (Exception e)
			{
			}
		}
		public void SetAllTextSelected()
		{
			this.mySearch.SelectAll();
		}
		private void ShowTipText(string tipText)
		{
			InFocus = true;
			// An empty box, or one already showing the old hint, is refilled with the new hint in
			// Silver.
			if (mySearch.Text.Length == 0 || mySearch.Text.ToLower().Trim() == this.SearchTipText.ToLower().Trim())
			{
				this.mySearch.ForeColor = Color.Silver;
				mySearch.Text = tipText;
			}
			else
			{
				this.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
			}
			InFocus = false;
		}
		private void mySearch_GotFocus(object sender, System.EventArgs e)
		{
			if (mySearch.Text.Length == 0 || mySearch.Text.ToLower().Trim() == this.SearchTipText.ToLower().Trim())
			{
				InFocus = true;
				this.mySearch.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
				// On focus the hint is removed so the user types into an empty box; InFocus keeps
				// this from counting as a change.
				this.mySearch.Text = "";
				InFocus = false;
			}
			Invalidate();
		}
		private void mySearch_LostFocus(object sender, System.EventArgs e)
		{
			if (mySearch.Text.Length == 0 || mySearch.Text.ToLower().Trim() == this.SearchTipText.ToLower().Trim())
			{
				InFocus = true;
				this.mySearch.ForeColor = Color.Silver;
				mySearch.Text = this.SearchTipText;
				InFocus = false;
			}
			Invalidate();
			// Raises the outer control's LostFocus so its own listeners see the inner box losing
			// focus.
			base.OnLostFocus(e);
		}
		private void SubmitSearchWithTimer(object sender, System.EventArgs e)
		{
			// A nonzero stamp means a change is pending. With Interval 0.5 and a stamp of 100.0, a
			// tick at 100.6 fires, since 0.6 > 0.5.
			if (this.Timer_Interval > 0 && DateAndTime.Timer - this.Timer_Interval > TimerInterval)
			{
				this.Timer_Interval = 0;
				TextChangedByTimer?.Invoke(this.mySearch, new EventArgs());
			}
		}
		private void SubmitAndClear(object sender, System.EventArgs e)
		{
			this.mySearch.Text = "";
			// ClearClick is raised after the text has already been emptied.
			ClearClick?.Invoke(this, EventArgs.Empty);
		}
		private void DrawTextBox(object sender, System.EventArgs e)
		{
			if (InFocus)
			{
				return;
			}
			// Only the first change sets the stamp, so the delay runs from the first keystroke.
			// With keys at 10.0 and 10.4 and Interval 0.5, the event fires on the first tick after
			// 10.5.
			if (this.Timer_Interval == 0)
			{
				this.Timer_Interval = DateAndTime.Timer;
			}
			if (this.IsClearButtonVisible && mySearch.Text.Length > 0 && mySearch.Text.ToLower().Trim() != this.TipText.ToLower().Trim())
			{
				clear.Visible = true;
			}
			else
			{
				clear.Visible = false;
			}
			base.OnTextChanged(e);
		}
		private void KeyDown_handle(object s, System.Windows.Forms.KeyEventArgs e)
		{
			// Key events from the inner box are re-raised as this control's own, so subscribers
			// see the keystrokes.
			base.OnKeyDown(e);
		}
		private void KeyPress_Handle(object s, System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
		}
		private void KeyUp_Handle(object s, System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}
	}
}
