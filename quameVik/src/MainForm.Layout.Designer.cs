using System.Windows.Forms;
namespace quameVik {
	public partial class MainForm : quameVik.Components.tbBaseGuiForm, quameVik.Components.IApplication {
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btn_minimize = new quameVik.Components.tbButton();
			this.btn_normal = new quameVik.Components.tbButton();
			this.btn_close = new quameVik.Components.tbButton();
			this.btn_Setting = new quameVik.Components.tbButton();
			this.pnlFormContainer = new System.Windows.Forms.Panel();
			this.pnlState = new quameVik.Components.tbPanel();
			this.lblStateRight = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.lblCharging = new System.Windows.Forms.Label();
			this.picCharging = new System.Windows.Forms.PictureBox();
			this.picMode = new System.Windows.Forms.PictureBox();
			this.menuMain = new quameVik.Components.tbContextMenuStrip(this.components);
			this.tsmSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmUpdate = new System.Windows.Forms.ToolStripMenuItem();
			this.tss2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.mNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.mMenu = new quameVik.Components.tbContextMenuStrip(this.components);
			this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.tss1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.tss4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExist = new System.Windows.Forms.ToolStripMenuItem();
			this.bgwCheckUpdate = new System.ComponentModel.BackgroundWorker();
			this.bgwSendData = new System.ComponentModel.BackgroundWorker();
			this.tmrTimer = new System.Windows.Forms.Timer(this.components);
			this.pnlState.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCharging)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picMode)).BeginInit();
			this.menuMain.SuspendLayout();
			this.mMenu.SuspendLayout();
			this.SuspendLayout();
			//
			//btn_minimize
			//
			this.btn_minimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
			this.btn_minimize.BindingForm = null;
			this.btn_minimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_minimize.Location = new System.Drawing.Point(875, 1);
			this.btn_minimize.Name = "btn_minimize";
			this.btn_minimize.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.btn_minimize.Selectable = true;
			this.btn_minimize.Size = new System.Drawing.Size(24, 24);
			this.btn_minimize.TabIndex = 2;
			this.btn_minimize.tbAdriftIconWhenHover = false;
			this.btn_minimize.tbAutoSize = false;
			this.btn_minimize.tbAutoSizeEx = false;
			this.btn_minimize.tbBackgroundImage = null;
			this.btn_minimize.tbBackgroundImageState = quameVik.Components.ImageState.OneState;
			this.btn_minimize.tbBadgeNumber = 0;
			this.btn_minimize.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.btn_minimize.tbEndEllipsis = false;
			this.btn_minimize.tbIconHoldPlace = true;
			this.btn_minimize.tbIconImage = null;
			this.btn_minimize.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_minimize.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.btn_minimize.tbIconMore = false;
			this.btn_minimize.tbIconMouseDown = null;
			this.btn_minimize.tbIconMouseHover = null;
			this.btn_minimize.tbIconMouseLeave = null;
			this.btn_minimize.tbIconPlaceText = 2;
			this.btn_minimize.tbImageMouseDown = null;
			this.btn_minimize.tbImageMouseHover = null;
			this.btn_minimize.tbImageMouseLeave = null;
			this.btn_minimize.tbShadow = false;
			this.btn_minimize.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btn_minimize.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btn_minimize.tbShowToolTipOnButton = false;
			this.btn_minimize.tbSplit = "";
			this.btn_minimize.tbText = "";
			this.btn_minimize.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_minimize.tbTextColor = System.Drawing.Color.White;
			this.btn_minimize.tbTextColorDisable = System.Drawing.Color.White;
			this.btn_minimize.tbTextColorDown = System.Drawing.Color.White;
			this.btn_minimize.tbTextColorHover = System.Drawing.Color.White;
			this.btn_minimize.tbTextEnable = false;
			this.btn_minimize.tbTextMouseDownPlace = 0;
			this.btn_minimize.tbToolTip = "";
			this.btn_minimize.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btn_minimize.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9f);
			this.btn_minimize.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btn_normal
			//
			this.btn_normal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_normal.BackColor = System.Drawing.Color.Transparent;
			this.btn_normal.BindingForm = null;
			this.btn_normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_normal.Location = new System.Drawing.Point(905, 1);
			this.btn_normal.Name = "btn_normal";
			this.btn_normal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.btn_normal.Selectable = true;
			this.btn_normal.Size = new System.Drawing.Size(24, 24);
			this.btn_normal.TabIndex = 3;
			this.btn_normal.tbAdriftIconWhenHover = false;
			this.btn_normal.tbAutoSize = false;
			this.btn_normal.tbAutoSizeEx = false;
			this.btn_normal.tbBackgroundImage = null;
			this.btn_normal.tbBackgroundImageState = quameVik.Components.ImageState.OneState;
			this.btn_normal.tbBadgeNumber = 0;
			this.btn_normal.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.btn_normal.tbEndEllipsis = false;
			this.btn_normal.tbIconHoldPlace = true;
			this.btn_normal.tbIconImage = null;
			this.btn_normal.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_normal.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.btn_normal.tbIconMore = false;
			this.btn_normal.tbIconMouseDown = null;
			this.btn_normal.tbIconMouseHover = null;
			this.btn_normal.tbIconMouseLeave = null;
			this.btn_normal.tbIconPlaceText = 2;
			this.btn_normal.tbImageMouseDown = null;
			this.btn_normal.tbImageMouseHover = null;
			this.btn_normal.tbImageMouseLeave = null;
			this.btn_normal.tbShadow = false;
			this.btn_normal.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btn_normal.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btn_normal.tbShowToolTipOnButton = false;
			this.btn_normal.tbSplit = "";
			this.btn_normal.tbText = "";
			this.btn_normal.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_normal.tbTextColor = System.Drawing.Color.White;
			this.btn_normal.tbTextColorDisable = System.Drawing.Color.White;
			this.btn_normal.tbTextColorDown = System.Drawing.Color.White;
			this.btn_normal.tbTextColorHover = System.Drawing.Color.White;
			this.btn_normal.tbTextEnable = false;
			this.btn_normal.tbTextMouseDownPlace = 0;
			this.btn_normal.tbToolTip = "";
			this.btn_normal.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btn_normal.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9f);
			this.btn_normal.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btn_close
			//
			this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_close.BackColor = System.Drawing.Color.Transparent;
			this.btn_close.BindingForm = null;
			this.btn_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_close.Location = new System.Drawing.Point(935, 1);
			this.btn_close.Name = "btn_close";
			this.btn_close.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.btn_close.Selectable = true;
			this.btn_close.Size = new System.Drawing.Size(24, 24);
			this.btn_close.TabIndex = 4;
			this.btn_close.tbAdriftIconWhenHover = false;
			this.btn_close.tbAutoSize = false;
			this.btn_close.tbAutoSizeEx = false;
			this.btn_close.tbBackgroundImage = null;
			this.btn_close.tbBackgroundImageState = quameVik.Components.ImageState.OneState;
			this.btn_close.tbBadgeNumber = 0;
			this.btn_close.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.btn_close.tbEndEllipsis = false;
			this.btn_close.tbIconHoldPlace = true;
			this.btn_close.tbIconImage = null;
			this.btn_close.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_close.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.btn_close.tbIconMore = false;
			this.btn_close.tbIconMouseDown = null;
			this.btn_close.tbIconMouseHover = null;
			this.btn_close.tbIconMouseLeave = null;
			this.btn_close.tbIconPlaceText = 2;
			this.btn_close.tbImageMouseDown = null;
			this.btn_close.tbImageMouseHover = null;
			this.btn_close.tbImageMouseLeave = null;
			this.btn_close.tbShadow = false;
			this.btn_close.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btn_close.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btn_close.tbShowToolTipOnButton = false;
			this.btn_close.tbSplit = "";
			this.btn_close.tbText = "";
			this.btn_close.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_close.tbTextColor = System.Drawing.Color.White;
			this.btn_close.tbTextColorDisable = System.Drawing.Color.White;
			this.btn_close.tbTextColorDown = System.Drawing.Color.White;
			this.btn_close.tbTextColorHover = System.Drawing.Color.White;
			this.btn_close.tbTextEnable = false;
			this.btn_close.tbTextMouseDownPlace = 0;
			this.btn_close.tbToolTip = "";
			this.btn_close.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btn_close.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9f);
			this.btn_close.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btn_Setting
			//
			this.btn_Setting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Setting.BackColor = System.Drawing.Color.Transparent;
			this.btn_Setting.BindingForm = null;
			this.btn_Setting.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_Setting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.btn_Setting.Location = new System.Drawing.Point(863, 1);
			this.btn_Setting.Name = "btn_Setting";
			this.btn_Setting.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.btn_Setting.Selectable = true;
			this.btn_Setting.Size = new System.Drawing.Size(24, 24);
			this.btn_Setting.TabIndex = 1;
			this.btn_Setting.tbAdriftIconWhenHover = false;
			this.btn_Setting.tbAutoSize = true;
			this.btn_Setting.tbAutoSizeEx = true;
			this.btn_Setting.tbBackgroundImage = quameVik.My.Resources.Resources.btn_setting;
			this.btn_Setting.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
			this.btn_Setting.tbBadgeNumber = 0;
			this.btn_Setting.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.btn_Setting.tbEndEllipsis = false;
			this.btn_Setting.tbIconHoldPlace = true;
			this.btn_Setting.tbIconImage = null;
			this.btn_Setting.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_Setting.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.btn_Setting.tbIconMore = false;
			this.btn_Setting.tbIconMouseDown = null;
			this.btn_Setting.tbIconMouseHover = null;
			this.btn_Setting.tbIconMouseLeave = null;
			this.btn_Setting.tbIconPlaceText = 2;
			this.btn_Setting.tbImageMouseDown = null;
			this.btn_Setting.tbImageMouseHover = null;
			this.btn_Setting.tbImageMouseLeave = null;
			this.btn_Setting.tbShadow = false;
			this.btn_Setting.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btn_Setting.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btn_Setting.tbShowToolTipOnButton = false;
			this.btn_Setting.tbSplit = "";
			this.btn_Setting.tbText = "";
			this.btn_Setting.tbTextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_Setting.tbTextColor = System.Drawing.Color.FromArgb(0, 53, 94);
			this.btn_Setting.tbTextColorDisable = System.Drawing.Color.Gray;
			this.btn_Setting.tbTextColorDown = System.Drawing.Color.FromArgb(24, 65, 146);
			this.btn_Setting.tbTextColorHover = System.Drawing.Color.FromArgb(24, 65, 146);
			this.btn_Setting.tbTextEnable = false;
			this.btn_Setting.tbTextMouseDownPlace = 0;
			this.btn_Setting.tbToolTip = "";
			this.btn_Setting.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btn_Setting.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9f);
			this.btn_Setting.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//pnlFormContainer
			//
			this.pnlFormContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
			this.pnlFormContainer.Location = new System.Drawing.Point(1, 93);
			this.pnlFormContainer.Margin = new System.Windows.Forms.Padding(0);
			this.pnlFormContainer.Name = "pnlFormContainer";
			this.pnlFormContainer.Size = new System.Drawing.Size(958, 559);
			this.pnlFormContainer.TabIndex = 5;
			//
			//pnlState
			//
			this.pnlState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlState.BackColor = System.Drawing.Color.Transparent;
			this.pnlState.Controls.Add(this.lblStateRight);
			this.pnlState.Controls.Add(this.lblState);
			this.pnlState.Controls.Add(this.lblCharging);
			this.pnlState.Controls.Add(this.picCharging);
			this.pnlState.Controls.Add(this.picMode);
			this.pnlState.Location = new System.Drawing.Point(5, 653);
			this.pnlState.Name = "pnlState";
			this.pnlState.Size = new System.Drawing.Size(950, 26);
			this.pnlState.SizeMode = quameVik.Components.tbPanel.tbSizeMode.StretchImage;
			this.pnlState.TabIndex = 6;
			this.pnlState.tbBackgroundImage = null;
			this.pnlState.tbShowWatermark = false;
			this.pnlState.tbSplit = "";
			this.pnlState.tbWatermark = null;
			this.pnlState.tbWatermarkAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.pnlState.tbWatermarkLocation = new System.Drawing.Point(0, 0);
			//
			//lblStateRight
			//
			this.lblStateRight.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.lblStateRight.ForeColor = System.Drawing.Color.FromArgb(131, 153, 176);
			this.lblStateRight.Location = new System.Drawing.Point(710, 3);
			this.lblStateRight.Name = "lblStateRight";
			this.lblStateRight.Size = new System.Drawing.Size(237, 21);
			this.lblStateRight.TabIndex = 2;
			this.lblStateRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblState
			//
			this.lblState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblState.ForeColor = System.Drawing.Color.FromArgb(131, 153, 176);
			this.lblState.Location = new System.Drawing.Point(210, 3);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(520, 21);
			this.lblState.TabIndex = 1;
			this.lblState.Text = "当设备进入DFU/Recovery模式，iTong才能识别出设备";
			this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblCharging
			//
			this.lblCharging.ForeColor = System.Drawing.Color.FromArgb(131, 153, 176);
			this.lblCharging.Location = new System.Drawing.Point(55, 3);
			this.lblCharging.Name = "lblCharging";
			this.lblCharging.Size = new System.Drawing.Size(149, 21);
			this.lblCharging.TabIndex = 1;
			this.lblCharging.Text = "充电中";
			this.lblCharging.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//picCharging
			//
			this.picCharging.Location = new System.Drawing.Point(26, 0);
			this.picCharging.Margin = new System.Windows.Forms.Padding(0);
			this.picCharging.Name = "picCharging";
			this.picCharging.Size = new System.Drawing.Size(26, 26);
			this.picCharging.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCharging.TabIndex = 0;
			this.picCharging.TabStop = false;
			//
			//picMode
			//
			this.picMode.Location = new System.Drawing.Point(0, 0);
			this.picMode.Margin = new System.Windows.Forms.Padding(0);
			this.picMode.Name = "picMode";
			this.picMode.Size = new System.Drawing.Size(26, 26);
			this.picMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picMode.TabIndex = 0;
			this.picMode.TabStop = false;
			//
			//menuMain
			//
			this.menuMain.DropShadowEnabled = false;
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmSetting, this.ToolStripMenuItem2, this.tsmUpdate, this.tss2, this.tsmAbout });
			this.menuMain.Name = "menuMain";
			this.menuMain.Size = new System.Drawing.Size(143, 82);
			this.menuMain.tbBackColor = System.Drawing.Color.White;
			this.menuMain.tbBorderColor = System.Drawing.Color.FromArgb(182, 192, 201);
			this.menuMain.tbSelectedItemBackColor = System.Drawing.Color.FromArgb(31, 143, 219);
			this.menuMain.tbSelectedItemForeColor = System.Drawing.Color.White;
			//
			//tsmSetting
			//
			this.tsmSetting.Name = "tsmSetting";
			this.tsmSetting.Size = new System.Drawing.Size(142, 22);
			this.tsmSetting.Text = "参数设置";
			//
			//ToolStripMenuItem2
			//
			this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
			this.ToolStripMenuItem2.Size = new System.Drawing.Size(139, 6);
			//
			//tsmUpdate
			//
			this.tsmUpdate.Name = "tsmUpdate";
			this.tsmUpdate.Size = new System.Drawing.Size(142, 22);
			this.tsmUpdate.Text = "手动更新固件";
			//
			//tss2
			//
			this.tss2.Name = "tss2";
			this.tss2.Size = new System.Drawing.Size(139, 6);
			//
			//tsmAbout
			//
			this.tsmAbout.Name = "tsmAbout";
			this.tsmAbout.Size = new System.Drawing.Size(142, 22);
			this.tsmAbout.Text = "关于iTong";
			//
			//mNotifyIcon
			//
			this.mNotifyIcon.ContextMenuStrip = this.mMenu;
			this.mNotifyIcon.Text = "quameVik";
			this.mNotifyIcon.Visible = true;
			//
			//mMenu
			//
			this.mMenu.DropShadowEnabled = false;
			this.mMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiOpen,
				this.tss1,
				this.tsmiSetting,
				this.tss4,
				this.tsmiCheckUpdate,
				this.ToolStripSeparator1,
				this.tsmiExist
			});
			this.mMenu.Name = "mMenu";
			this.mMenu.Size = new System.Drawing.Size(153, 110);
			this.mMenu.tbBackColor = System.Drawing.Color.White;
			this.mMenu.tbBorderColor = System.Drawing.Color.FromArgb(182, 192, 201);
			this.mMenu.tbSelectedItemBackColor = System.Drawing.Color.FromArgb(31, 143, 219);
			this.mMenu.tbSelectedItemForeColor = System.Drawing.Color.White;
			//
			//tsmiOpen
			//
			this.tsmiOpen.Name = "tsmiOpen";
			this.tsmiOpen.Size = new System.Drawing.Size(152, 22);
			this.tsmiOpen.Text = "打开iTong主界面";
			//
			//tss1
			//
			this.tss1.Name = "tss1";
			this.tss1.Size = new System.Drawing.Size(149, 6);
			//
			//tsmiSetting
			//
			this.tsmiSetting.Name = "tsmiSetting";
			this.tsmiSetting.Size = new System.Drawing.Size(152, 22);
			this.tsmiSetting.Text = "参数设置";
			//
			//tss4
			//
			this.tss4.Name = "tss4";
			this.tss4.Size = new System.Drawing.Size(149, 6);
			//
			//tsmiCheckUpdate
			//
			this.tsmiCheckUpdate.Name = "tsmiCheckUpdate";
			this.tsmiCheckUpdate.Size = new System.Drawing.Size(152, 22);
			this.tsmiCheckUpdate.Text = "检查程序更新";
			//
			//ToolStripSeparator1
			//
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			//
			//tsmiExist
			//
			this.tsmiExist.Name = "tsmiExist";
			this.tsmiExist.Size = new System.Drawing.Size(152, 22);
			this.tsmiExist.Text = "马上退出iTong";
			//
			//bgwCheckUpdate
			//
			this.bgwCheckUpdate.WorkerSupportsCancellation = true;
			//
			//tmrTimer
			//
			this.tmrTimer.Enabled = true;
			this.tmrTimer.Interval = 1000;
			//
			//MainForm
			//
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(960, 680);
			this.Controls.Add(this.pnlState);
			this.Controls.Add(this.pnlFormContainer);
			this.Controls.Add(this.btn_close);
			this.Controls.Add(this.btn_normal);
			this.Controls.Add(this.btn_Setting);
			this.Controls.Add(this.btn_minimize);
			this.MinimumSize = new System.Drawing.Size(860, 620);
			this.Name = "MainForm";
			this.tbShowTitleOnForm = true;
			this.pnlState.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.picCharging).EndInit();
			((System.ComponentModel.ISupportInitialize)this.picMode).EndInit();
			this.menuMain.ResumeLayout(false);
			this.mMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
