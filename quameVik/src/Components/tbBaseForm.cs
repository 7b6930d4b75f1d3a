/*
 * Gives derived windows a common lifecycle: Load runs the overridable setup hooks in a fixed
 * order, finds title-bar buttons by control name and wires them to close, maximize and minimize,
 * and lays them out from the right edge. Closing passes through OnFormClosing, where the flags and
 * BeforeFormClose can cancel it. Resizing re-runs the button layout and the rounded-corner window
 * region. Handlers added during Load are removed again in OnFormClosed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using quameVik.CoreFoundation;

namespace quameVik.Components
{
	/// <summary>
	/// 基础窗体，实现一些基本的界面和转入处理方法
	/// </summary>
	public class tbBaseForm : tbBase
	{
		/// <summary>
		/// 点击关闭按钮时关闭
		/// </summary>
		private Control mctlClose = null;
		/// <summary>
		/// 点击最大化按钮时切换最大化与正常状态
		/// </summary>
		private Control mctlMaximize = null;
		/// <summary>
		/// 点击最小化按钮时最小化
		/// </summary>
		private Control mctlMinimize = null;
		/// <summary>
		/// 点击时关闭窗体
		/// </summary>
		private Control mctlToolbar = null;

		/// <summary>
		/// 按 Esc 可以退出窗口
		/// </summary>
		private bool mblnPressEscCanClose = false;
		/// <summary>
		/// 是否能关闭当前窗体
		/// </summary>
		private bool mblnAllowFormClose = false;
		/// <summary>
		/// 是否禁止关闭当前窗体
		/// </summary>
		private bool mblnForbidClose = false;

		/// <summary>
		/// False while the Load sequence runs; set true at its end even if a step threw, so it
		/// marks that Load finished, not that every step succeeded.
		/// </summary>
		private bool mblnInitCompleted = false;

		/// <summary>
		/// 最大化、最小化等控制按钮距离右上角的位置
		/// </summary>
		private Size mctlButtonPadding = new Size(0, 3);
		/// <summary>
		/// 最大化、最小化等控制按钮间的间隔大小
		/// </summary>
		private int mintControlButtonSpace = 6;
		

		/// <summary>
		/// 窗体圆角度数，用于绘制圆角窗体
		/// </summary>
		private int mintFilletRadius = 0;

		/// <summary>
		/// 是否自动设置字体类型
		/// </summary>
		private bool mblnAutoSetFont = false;

		/// <summary>
		/// 标题栏按钮最左侧的位置
		/// </summary>
		protected int m_MostLeftButtonPosX;

		/// <summary>
		/// Must be assigned before Load reaches SetInterface (for example in InitControls) for the
		/// language events to be subscribed.
		/// </summary>
		protected LanguageInterface Language;

		/// <summary>
		/// form load event handler
		/// 在此事件中设置窗体的位置、载入数据等等不可见的内容
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public tbBaseForm()
		{
			// The field starts false, so every instance can close by default unless a subclass
			// clears AllowFormClose.
			this.mblnAllowFormClose = true;
			this.Load += new EventHandler(this.tbBaseForm_Load);
		}

		private void tbBaseForm_Load(object sender, System.EventArgs e)
		{
			// The hooks run in this order: buttons are found first, then InitControls, then
			// SetInterface, then BeforeFormShow. An exception in any step is swallowed and skips
			// the rest.
			try
			{
				this.mblnInitCompleted = false;
				this.InitControlButtons();
				this.InitControls();
				this.SetInterface();
				this.BeforeFormShow();
				if (!this.IsDisposed && FormBorderStyle == FormBorderStyle.None) // 无边框窗口
				{
					var workingArea = System.Windows.Forms.Screen.FromControl(this).WorkingArea;
					// Wraps X into the primary screen's width. For example, with a 1920-pixel
					// primary screen and the form on a screen starting at X=1920, X becomes 0.
					workingArea.X %= Screen.GetBounds(new Point(0, 0)).Width;
					
					this.MaximizedBounds = workingArea;
				}
				// Runs after the hooks so buttons added or resized by InitControls are placed at
				// their final size.
				this.SetControlsLayoutSingleButton();
				if (!this.DesignMode && this.Parent == null) // 控件模式下不调整位置
				{
					switch (this.StartPosition)
					{
						case FormStartPosition.CenterParent:
							this.CenterToParent();
							break;
						case FormStartPosition.CenterScreen:
							this.CenterToScreen();
							break;
					}
				}
				// Pending messages are processed before Activate so the window is shown before it
				// takes focus.
				Application.DoEvents();
				this.Activate();
			}
			catch
			{ }
			this.mblnInitCompleted = true;
		}
		/// <summary>
		/// 窗体关闭后
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			try
			{
				// remove event handler
				if (this.mctlClose != null) this.mctlClose.Click -= new EventHandler(this.FormClose_Click);
				// A new delegate for the same method and target compares equal, so this removes
				// the handler added in InitControlButtons.
				if (this.mctlMaximize != null) this.mctlMaximize.Click -= new EventHandler(this.MaximizeForm_Click);
				if (this.mctlMinimize != null) this.mctlMinimize.Click -= new EventHandler(this.MinimizeForm_Click);
				if (this.mctlToolbar != null) this.mctlToolbar.Click -= new EventHandler(this.FormClose_Click);
				if (this.Language != null)
				{
					this.Language.DisplayLanguageChanging -= new LanguageInterface.DisplayLanguageChangingEventHandler(DisplayLanguageChanging);
					this.Language.DisplayLanguageChanged -= new LanguageInterface.DisplayLanguageChangedEventHandler(DisplayLanguageChanged);
				}
			}
			catch
			{

			}
		}
		/// <summary>
		/// 窗体关闭时执行的逻辑
		/// 可以在此阻止窗体关闭
		/// </summary>
		/// <param name="e">参考 CancelEventArgs</param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			bool blnCancel = e.Cancel;
			// The hook runs even on Windows shutdown, but its answer is ignored there and e.Cancel
			// keeps the value the base left.
			this.BeforeFormClose(ref blnCancel);
			if (e.CloseReason == CloseReason.WindowsShutDown)
				return;
			// Any one of these cancels: for example AllowFormClose true and ForbidClose false
			// still cancels if BeforeFormClose set its flag.
			e.Cancel = (this.mblnForbidClose || !this.AllowFormClose || blnCancel);
		}
		/// <summary>
		/// 处理键盘按键事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			while (true)
			{
				base.OnKeyDown(e);
				// Esc closes only when PressEscCanClose is set; other keys just reach the base
				// handler.
				if (!this.PressEscCanClose || e.KeyCode != Keys.Escape)
					break;
				this.Close();
				break;
			}
		}
		/// <summary>
		/// 取得标题栏可见按钮
		/// </summary>
		private void InitControlButtons()
		{
			// Lookup is by control name among direct children only; a missing name gives null and
			// that button is skipped everywhere.
			this.mctlClose = this.Controls["close_btn"];
			this.mctlMaximize = this.Controls["maximum_btn"];
			this.mctlMinimize = this.Controls["minimized_btn"];
			this.mctlToolbar = this.Controls["ucToolbar"];
			if (this.mctlClose != null)
			{
				this.mctlClose.Click += new EventHandler(this.FormClose_Click);
			}
			if (this.mctlMaximize != null)
			{
				this.mctlMaximize.Click += new EventHandler(this.MaximizeForm_Click);
			}
			if (this.mctlMinimize != null)
			{
				this.mctlMinimize.Click += new EventHandler(this.MinimizeForm_Click);
			}
			if (this.mctlToolbar != null)
			{
				// A click on the toolbar control also closes the form.
				this.mctlToolbar.Click += new EventHandler(this.FormClose_Click);
			}
		}
		private void FormClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void MaximizeForm_Click(object sender, EventArgs e)
		{
			if (this.WindowState == FormWindowState.Normal)
				this.WindowState = FormWindowState.Maximized;
			else
				this.WindowState = FormWindowState.Normal;
		}

		private void MinimizeForm_Click(object sender, EventArgs e)
		{
			// An owned form is minimized by minimizing its owner instead of itself.
			if (this.Owner != null)
			{
				this.Owner.WindowState = FormWindowState.Minimized;
			}
			else
			{
				this.WindowState = FormWindowState.Minimized;
			}
		}

		/// <summary>
		/// 调整控件位置
		/// </summary>
		private void SetControlsLayoutSingleButton()
		{
			// Places buttons right to left: close, maximize, minimize. With Width 800, padding
			// (0,3), buttons 30 wide and spacing 6, close lands at x=770, maximize at 734,
			// minimize at 698, and the leftmost position becomes 692. A missing button takes no
			// space.
			int objLeasedButtonPosX;
			objLeasedButtonPosX = this.Width;
			objLeasedButtonPosX -= (this.ControlButtonPadding.Width);
			if (this.mctlClose != null)
			{
				objLeasedButtonPosX -= this.mctlClose.Width;
				this.mctlClose.Location = new Point(objLeasedButtonPosX, this.ControlButtonPadding.Height);
				objLeasedButtonPosX -= this.ControlButtonSpace;
			}
			if (this.mctlMaximize != null)
			{
				objLeasedButtonPosX -= this.mctlMaximize.Width;
				this.mctlMaximize.Location = new Point(objLeasedButtonPosX, this.ControlButtonPadding.Height);
				objLeasedButtonPosX -= this.ControlButtonSpace;
			}
			if (this.mctlMinimize != null)
			{
				objLeasedButtonPosX -= this.mctlMinimize.Width;
				this.mctlMinimize.Location = new Point(objLeasedButtonPosX, this.ControlButtonPadding.Height);
				objLeasedButtonPosX -= this.ControlButtonSpace;
			}
			// Subclasses can use this to lay out title content left of the buttons.
			this.m_MostLeftButtonPosX = objLeasedButtonPosX;
		}

		/// <summary>
		/// 设置用户界面
		/// 自动设置基本界面，子窗体重载此方法以实现个性化界面
		/// </summary>
		protected virtual void SetInterface()
		{
			// Overrides must call the base version to keep the language events subscribed.
			if (this.Language != null)
			{
				this.Language.DisplayLanguageChanging += new LanguageInterface.DisplayLanguageChangingEventHandler(this.DisplayLanguageChanging);
				this.Language.DisplayLanguageChanged += new LanguageInterface.DisplayLanguageChangedEventHandler(this.DisplayLanguageChanged);
			}
		}

		/// <summary>
		/// 初始化控件属性
		/// 不使用系统自动生成的代码，子窗体必须重载此方法
		/// </summary>
		protected virtual void InitControls()
		{ }

		/// <summary>
		/// 窗口显示前提供初始化数据的方法
		/// 窗体需要重载该方法
		/// </summary>
		protected virtual void BeforeFormShow()
		{ }

		/// <summary>
		/// 窗口关闭前事件
		/// 可以用于在此判断是否能够退出窗口
		/// </summary>
		protected virtual void BeforeFormClose(ref bool pblnCancelClose)
		{ }

		/// <summary>
		/// 检查窗体是否可用
		/// </summary>
		/// <returns>TRUE 可用 FALSE 不可用</returns>
		public virtual bool IsUseable()
		{
		   // Returns false unless a subclass overrides it.
		   bool objReturn = false;
		   return objReturn;
		}

		protected virtual void DisplayLanguageChanging(CancelEventArgs e)
		{
		}

		protected virtual void DisplayLanguageChanged()
		{
		}

		/// <summary>
		/// 在窗体关闭前调用的手工释放资源接口
		/// </summary>
		public virtual void DisposeResources()
		{
			try
			{
				// The cancel flag is discarded; only the hook's cleanup side effects matter here.
				bool objCancel = false;
				this.BeforeFormClose(ref objCancel);
			}
			catch
			{ }
		}
		#region 属性

		/// <summary>
		/// 窗体是否可以通过按 ESC 退出
		/// </summary>
		[System.ComponentModel.Description("窗体是否可以通过按 ESC 退出")]
		public bool PressEscCanClose
		{
			get { return this.mblnPressEscCanClose; }
			set { this.mblnPressEscCanClose = value; }
		}

		public bool AllowFormClose
		{
			get { return this.mblnAllowFormClose; }
			set { this.mblnAllowFormClose = value; }
		}

		/// <summary>
		/// 最大化、最小化等控制按钮距离右上角的位置
		/// </summary>
		[System.ComponentModel.Description("最大化、最小化等控制按钮距离右上角的位置")]
		public System.Drawing.Size ControlButtonPadding
		{
			get { return this.mctlButtonPadding; }
			// Re-lays the buttons right away; before Load no buttons are found yet, so only the
			// leftmost position changes.
			set { this.mctlButtonPadding = value; this.SetControlsLayoutSingleButton(); }
		}

		/// <summary>
		/// 最大化、最小化等控制按钮间的间隔大小
		/// </summary>
		[System.ComponentModel.Description("最大化、最小化等控制按钮间的间隔大小")]
		public int ControlButtonSpace
		{
			get { return this.mintControlButtonSpace; }
			set { this.mintControlButtonSpace = value; this.SetControlsLayoutSingleButton(); }
		}

		/// <summary>
		/// 窗体圆角度数，用于绘制圆角窗体
		/// </summary>
		[System.ComponentModel.Description("窗体圆角度数，用于绘制圆角窗体")]
		public int FilletRadius
		{
			get { return this.mintFilletRadius; }
			// Setting a positive radius applies the region immediately, which needs the window
			// handle. A radius of 0 or less sets nothing, so an earlier region stays in place.
			set { this.mintFilletRadius = value; this.SetRoundFormStyle(); }
		}

		/// <summary>
		/// 是否自动设置字体类型
		/// </summary>
		public bool AutoSetFont
		{
			get
			{
				return this.mblnAutoSetFont;
			}
			set
			{
				this.mblnAutoSetFont = value;
			}
		}

		/// <summary>
		/// 初始化窗体是否完成
		/// </summary>
		public bool InitCompleted
		{
			get
			{
				return this.mblnInitCompleted;
			}
		}

		#endregion

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Keeps the minimize style on the window even when FormBorderStyle removes the
				// standard caption buttons.
				cp.Style = (int)(cp.Style | 0x20000L); //为窗口添加WS_MINIMIZEBOX
				return cp;
			}
		}
		#region 无标题窗体

		/// <summary>
		/// 将窗体设置为圆角
		/// </summary>
		private void SetRoundFormStyle()
		{
			// The region is built from the current client size, so OnResize calls this again to
			// keep the corners matching the new size.
			if (this.FilletRadius > 0)
			{
				// The +1 on width and height makes the region cover the full client area, because
				// CreateRoundRectRgn leaves out the right and bottom edges.
				// Mono has no window regions (CreateRoundRectRgn, SetWindowRgn): the form then stays
				// rectangular.
				try
				{
					IntPtr hRgn = NativeMethods.CreateRoundRectRgn(0, 0, this.ClientRectangle.Width + 1, this.ClientRectangle.Height + 1, this.FilletRadius, this.FilletRadius);
					NativeMethods.SetWindowRgn(this.Handle, hRgn, true);
				}
				catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
				{
				}
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			// Double-click maximizing applies only to top-level forms that can be moved and
			// contain a control named MoveAreaNC.
			if (this.Parent != null)
				return;
			if (!this.CanbeMove || !this.Controls.ContainsKey("MoveAreaNC") || e.Button != MouseButtons.Left)
				return;
			// Only double-clicks within the top 90 pixels across the full width count. A minimized
			// window matches neither branch and is left alone.
			Rectangle rect = new Rectangle(0, 0, this.Width, 90);
			if (rect.Contains(e.Location))
			{
				if (this.WindowState == FormWindowState.Normal)
				{
					this.WindowState = FormWindowState.Maximized;
				}
				else if (this.WindowState == FormWindowState.Maximized)
				{
					this.WindowState = FormWindowState.Normal;
				}
			}
		}
		#endregion

		#region 属性重载
		protected override void OnResize(EventArgs e)
		{
			while (true)
			{
				base.OnResize(e);
				// Buttons are re-anchored to the new right edge before the region is rebuilt for
				// the new size.
				this.SetControlsLayoutSingleButton();
				this.SetRoundFormStyle();
				break;
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			while (true)
			{
				base.OnClosed(e);
				// Shows the owner again after this form closes, except when the owner is a
				// PNGForm.
				if (this.Owner != null && !(this.Owner is PNGForm))
				{
					this.Owner.Show();
					// 此处程序自动在OnClosed后获得焦点，需要重新进行激活，保持焦点在Owner.
					this.Owner.Activate();
				}

				break;
			}
		}

		#endregion
	}
}
