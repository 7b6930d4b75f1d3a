using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
	public partial class tbSearch
	{
		private tbFlatButtonAppearance mFlatAppearance = new tbFlatButtonAppearance();
		private FlatStyle mFlatStyle = FlatStyle.Standard;

		/// <summary>FlatStyle 为 Flat 时边框的颜色</summary>
		public tbFlatButtonAppearance FlatAppearance
		{
			get { return this.mFlatAppearance; }
		}

		/// <summary>Flat 时边框总用 FlatAppearance.BorderColor，不随焦点和鼠标变化</summary>
		public FlatStyle FlatStyle
		{
			get { return this.mFlatStyle; }
			set { this.mFlatStyle = value; this.Invalidate(); }
		}

		public bool ReadOnlyText { get; set; }

		public tbSearch()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.TipText = string.Empty;
			this.Interval = 0.5;
			this.IsSearchButtonVisible = true;
			this.IsClearButtonVisible = true;
			this.searchImageState = ImageState.OneState;
			this.moreImageState = ImageState.OneState;
			this.splitStructure = new tbSplitStructure(3);

			this.mySearch = new TextBox();
			this.mySearch.BorderStyle = BorderStyle.None;
			this.mySearch.BackColor = Color.White;
			this.mySearch.TextChanged += new EventHandler(this.DrawTextBox);
			this.mySearch.GotFocus += new EventHandler(this.mySearch_GotFocus);
			this.mySearch.LostFocus += new EventHandler(this.mySearch_LostFocus);
			this.mySearch.KeyDown += new KeyEventHandler(this.KeyDown_handle);
			this.mySearch.KeyPress += new KeyPressEventHandler(this.KeyPress_Handle);
			this.mySearch.KeyUp += new KeyEventHandler(this.KeyUp_Handle);

			this.clear = new tbButton();
			this.clear.tbBackgroundImage = My.Resources.Resources.btn_3_clear;
			this.clear.tbBackgroundImageState = ImageState.ThreeState;
			this.clear.tbAutoSize = true;
			this.clear.Cursor = Cursors.Hand;
			this.clear.Visible = false;
			this.clear.Click += new EventHandler(this.SubmitAndClear);

			this.myTimer = new System.Windows.Forms.Timer();
			this.myTimer.Interval = 100;
			this.myTimer.Tick += new EventHandler(this.SubmitSearchWithTimer);
			this.myTimer.Enabled = true;

			this.Controls.Add(this.mySearch);
			this.Controls.Add(this.clear);
			this.Size = new Size(150, 23);
		}

		/// <summary>
		/// Lays out from the left: the search icon, then the drop-down arrow, each only when shown;
		/// the clear button sits at the right; the text box takes the width between them and is
		/// centred vertically.
		/// </summary>
		private void ResumeInputPaddingAndImage()
		{
			this.iconWidth = this.searchImage == null ? 16 : this.searchImage.Width / (int)this.searchImageState;
			int left = this.Padding.Left + 4;
			int right = this.Width - this.Padding.Right - 4;
			this.rectSearch = Rectangle.Empty;
			this.rectDropDown = Rectangle.Empty;
			if (this.IsSearchButtonVisible)
			{
				this.rectSearch = new Rectangle(left, (this.Height - 16) / 2, this.iconWidth, 16);
				left = this.rectSearch.Right + 2;
			}
			if (this.IsAdvancedSearchButtonVisible)
			{
				int moreWidth = this.moreImage == null ? 8 : this.moreImage.Width / (int)this.moreImageState;
				this.rectDropDown = new Rectangle(left, (this.Height - 16) / 2, moreWidth, 16);
				left = this.rectDropDown.Right + 2;
			}
			this.clear.Location = new Point(right - this.clear.Width, (this.Height - this.clear.Height) / 2);
			if (this.IsClearButtonVisible)
			{
				right = this.clear.Left - 2;
			}
			this.mySearch.Location = new Point(left, (this.Height - this.mySearch.Height) / 2);
			this.mySearch.Width = Math.Max(right - left, 0);
			this.Invalidate();
		}

		/// <summary>
		/// A white box with a one-pixel border, blue while the text box has the focus, and the
		/// search and drop-down icons in their rectangles.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			g.FillRectangle(GuiHelper.GetCacheBrush(this.mySearch.BackColor), rect);
			Color border = this.mySearch.Focused ? Color.FromArgb(86, 148, 220) : (this.currentState == MouseStates.MouseLeave ? Color.FromArgb(170, 170, 170) : Color.FromArgb(120, 120, 120));
			if (this.mFlatStyle == FlatStyle.Flat)
			{
				border = this.mFlatAppearance.BorderColor;
			}
			g.DrawRectangle(GuiHelper.GetCachePen(border), rect);
			if (this.IsSearchButtonVisible && this.searchImage != null)
			{
				GuiHelper.DrawImage(g, this.rectSearch, tbSplitStructure.Empty, this.searchImage, this.Enabled, this.currentState, this.searchImageState);
			}
			if (this.IsAdvancedSearchButtonVisible && this.moreImage != null)
			{
				GuiHelper.DrawImage(g, this.rectDropDown, tbSplitStructure.Empty, this.moreImage, this.Enabled, this.currentState, this.moreImageState);
			}
		}
	}
}
