/*
 * Pairs a form with a companion PNGForm that takes over its background image and stays aligned
 * with it. OnLoad moves the bitmap to the companion, hides this form from the taskbar, makes the
 * companion its owner, then sizes the companion and shows it off-screen; OnShown puts it in place.
 * Resize, location, visibility, text and window-state handlers keep the two forms in step
 * afterwards. mPaddingEx sets how far the companion reaches past this form on each side, and
 * mFormMoving suspends syncing while the user drags or sizes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace quameVik.Components
{
	public class PNGControlBase : tbBaseGuiForm
	{
		#region "定义属性"
		[System.ComponentModel.Description("窗体在无边框的样式时，是否可以通过鼠标移动")]
		public override bool CanbeMove {
			get { return m_CanBeMove; }
			// Also forwarded to the companion, so both forms share the setting.
			set { m_CanBeMove = value; mPNGForm.CanbeMove = value; }
		}
		public bool InitLocation {
			get { return mInitLocation; }
			set { mInitLocation = value; }
		}
		//缩放表达
		public override bool CanResize {
			get { return m_CanResize; }
			set { m_CanResize = value; mPNGForm.CanResize = value; }
		}
		public Padding PaddingEx {
			get { return mPaddingEx; }
			// Resizes and repositions the companion at once.
			set { mPaddingEx = value; SetPngFormSize(); }
		}
		public bool tbAutoSize {
			get { return mAutoSize; }
			set { mAutoSize = value; }
		}
		public bool CanBeMovePNG {
			get { return mPNGForm.CanbeMove; }
			set { mPNGForm.CanbeMove = value; }
		}
		//PNG窗体
		[System.ComponentModel.Browsable(false)]
		public PNGForm PNGForm {
			get { return mPNGForm; }
		}

		#endregion
		#region "定义变量"
		// Created with the field, because the base form's constructor already resizes (OnResize).
		protected PNGForm mPNGForm = new PNGForm();
		protected bool mAutoSize;
		protected Padding mPaddingEx;
		protected bool mMouseDown;//是否按下
		/// <summary>
		/// Set between WM_ENTERSIZEMOVE and WM_EXITSIZEMOVE; OnLocationChanged skips syncing while
		/// it is true.
		/// </summary>
		protected bool mFormMoving;//不进行同步位置,在这个时间段,应该不是移动窗体
		protected bool mInitLocation = true;
		#endregion
		#region "自定义函数"
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!this.DesignMode)
			{
				//PNG背景图
				this.mPNGForm.SetPngBackground((Bitmap)this.BackgroundImage, 0xff);
				this.mPNGForm.Icon = this.Icon;
				//创建一个不可见的窗体,用于作为任务栏的按钮
				this.Hide();
				//如果自身不显示在任务栏，但产品界面又显示在任务栏的话，那么产品界面没有办法用最小化，只能关闭
				this.Owner = this.mPNGForm;
				this.BackgroundImage = null;
				this.ShowInTaskbar = false;
				//初始化,如果init Location为True,那么主窗体校正位置,副窗体在屏幕外
				this.SetPngFormSize(this.InitLocation);
				this.mPNGForm.Location = new Point(-2000, -2000);
				this.mPNGForm.Show();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.SetPngFormLocation();
		}

		protected override void Dispose(bool disposing)
		{
			// Exceptions while hiding or closing the companion are swallowed.
			base.Dispose(disposing);
			if (disposing)
			{
				try
				{
					this.Visible = false;
					this.mPNGForm.Visible = false;
					this.mPNGForm.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		//重定义OnResize,当最大化或还原时,会OnResize时会造成PNG窗体错位
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// 当窗体最小化时，窗体的宽度与高度都是0，这样也会改变控件的大小(SetPngFormSize())，结果程序最小化后，再把窗口恢复会发现出错
			if (base.WindowState != FormWindowState.Minimized)
			{
				this.SetPngFormSize();
				//place中修正位置
			}
			// Mirrors maximize and restore onto the companion.
			if (this.PNGForm.WindowState != base.WindowState)
			{
				this.mPNGForm.WindowState = base.WindowState;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.mPNGForm.Text = this.Text;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.PNGForm != null)
			{
				// If the states already match, or this form is minimized, only visibility is
				// copied. Otherwise the state differs, so SetPngFormWindowState realigns the
				// companion.
				if (this.WindowState == FormWindowState.Minimized || this.PNGForm.WindowState == this.WindowState)
				{
					this.mPNGForm.Visible = this.Visible;
				}
				else
				{
					//不同，说明不是简单的比例最大化或最小化。那么更改位置
					//变化时,修正一下位置
					SetPngFormWindowState();
				}
			}
		}

		private void SetPngFormWindowState()
		{
			try
			{
				if (this.PNGForm.InvokeRequired)
				{
					// Re-enters on the companion's UI thread.
					this.PNGForm.Invoke(new System.Threading.ThreadStart(SetPngFormWindowState));
				}
				else
				{
					this.PNGForm.Location = new Point(-2000, -2000);
					this.mPNGForm.Show();
					this.mPNGForm.WindowState = this.WindowState;
					// Pending messages are processed before SetPngFormLocation reads this form's
					// bounds.
					Application.DoEvents();
					SetPngFormLocation();
				}
			}
			catch (Exception)
			{
			}
		}

		//修改位置
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			if (this.mFormMoving)//窗体进行拖动的过程中
			{
				return;
			}
			if (this.WindowState == FormWindowState.Minimized)
			{
				return;
			}
			SetPngFormLocation();
		}

		protected void SetPngFormSize(bool blnSetLocation = true)
		{
			// Example: a 300x200 form with all PaddingEx sides 10 gives a 320x220 companion.
			this.mPNGForm.Size = new Size(this.Width + this.mPaddingEx.Horizontal, this.Height + this.mPaddingEx.Vertical);
			if (blnSetLocation)
			{
				this.SetPngFormLocation();
			}
		}
		public void SetPngFormLocation()
		{
			// Example: Left 100, Top 50 and padding 10 place the companion at (90, 40), so it
			// surrounds this form.
			this.mPNGForm.Location = new Point(this.Left - this.mPaddingEx.Left, this.Top - this.mPaddingEx.Top);
		}

		protected override void WndProc(ref Message m)
		{
			//最小化时，this.Top 为-32000,原来最小化时this.width and height为0
			base.WndProc(ref m);
			switch (m.Msg)
			{
				// WM_ENTERSIZEMOVE starts a user move or size loop. The companion is parked
				// off-screen and syncing is paused.
				case 0x231:
					if (this.PNGForm.Visible)
					{
						this.mFormMoving = true;
						this.PNGForm.Location = new Point(-2000, -2000);
					}
					break;
				// WM_EXITSIZEMOVE ends the loop. Syncing resumes and the companion is realigned
				// once.
				case 0x232:
					this.mFormMoving = false;
					this.SetPngFormLocation();
					if (!this.PNGForm.Visible)
					{
						this.SetPngFormLocation();
					}
					break;
			}
		}
		#endregion
	}
}
