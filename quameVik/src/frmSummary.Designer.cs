using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik
{
	public partial class frmSummary : quameVik.frmDeviceBase
	{
		//Windows 窗体设计器所必需的
		private System.ComponentModel.IContainer components;

		//注意: 以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器修改它。  
		//不要使用代码编辑器修改它。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = global::quameVik.My.Resources.Resources.ResourceManager; // no .resx: placeholder images
            this.cmsSetting = new quameVik.Components.tbContextMenuStrip(this.components);
            this.tsmiScreenshot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScreenshotShell = new System.Windows.Forms.ToolStripMenuItem();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.btnJailbreak = new quameVik.Components.tbButton();
            this.btnAppSearch = new quameVik.Components.tbButton();
            this.lblNameValue = new quameVik.Components.tbLabel();
            this.pnlScreenshot = new quameVik.Components.tbPanel();
            this.btnScreenshotSetUp = new quameVik.Components.tbButton();
            this.btnScreenshotWeiBo = new quameVik.Components.tbButton();
            this.btnScreenshotPlay = new quameVik.Components.tbButton();
            this.btnScreenshot = new quameVik.Components.tbButton();
            this.btn_EntryRecovery = new quameVik.Components.tbButton();
            this.pbDevice = new System.Windows.Forms.PictureBox();
            this.pnlChangeDeviceName = new quameVik.Components.tbPanel();
            this.txtNameValue = new quameVik.Components.tbTextBox();
            this.btnChangeOK = new quameVik.Components.tbButton();
            this.btnChangeCancel = new quameVik.Components.tbButton();
            this.pgbData = new quameVik.Components.tbControlBar();
            this.lblProtect = new System.Windows.Forms.Label();
            this.btnDisconnect = new quameVik.Components.tbButton();
            this.lblJB = new System.Windows.Forms.Label();
            this.lblGuide = new System.Windows.Forms.Label();
            this.btnGuide = new quameVik.Components.tbButton();
            this.lblSale = new System.Windows.Forms.Label();
            this.lblActive = new System.Windows.Forms.Label();
            this.lblDownloadProgress = new quameVik.Components.tbLabel();
            this.lblActiveDate = new System.Windows.Forms.Label();
            this.lblKeyColor = new System.Windows.Forms.Label();
            this.lblKeyActive = new System.Windows.Forms.Label();
            this.lblKeyProduct = new System.Windows.Forms.Label();
            this.lblKeyJB = new System.Windows.Forms.Label();
            this.lblKeyActiveDate = new System.Windows.Forms.Label();
            this.lblKeyProtect = new System.Windows.Forms.Label();
            this.lblSN = new System.Windows.Forms.Label();
            this.lblPN = new System.Windows.Forms.Label();
            this.lblKeyFM = new System.Windows.Forms.Label();
            this.lblFM = new System.Windows.Forms.Label();
            this.lblKeyMode = new System.Windows.Forms.Label();
            this.lblKeySale = new System.Windows.Forms.Label();
            this.lblKeySN = new System.Windows.Forms.Label();
            this.lblKeyPN = new System.Windows.Forms.Label();
            this.lblKeyPurchase = new System.Windows.Forms.Label();
            this.lblPurchase = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.lblSystem = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.pgbSystem = new quameVik.Components.tbControlBar();
            this.btnRefreshCapacity = new quameVik.Components.tbButton();
            this.btnDetail = new quameVik.Components.tbButton();
            this.btnRename = new quameVik.Components.tbButton();
            this.cmsSetting.SuspendLayout();
            this.pnlScreenshot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDevice)).BeginInit();
            this.pnlChangeDeviceName.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(884, 0);
            // 
            // btn_normal
            // 
            this.btn_normal.Location = new System.Drawing.Point(860, 0);
            this.btn_normal.tbBackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_normal.tbBackgroundImage")));
            // 
            // btn_minimize
            // 
            this.btn_minimize.Location = new System.Drawing.Point(836, 0);
            // 
            // cmsSetting
            // 
            this.cmsSetting.tbBackColor = System.Drawing.Color.White;
            this.cmsSetting.tbBorderColor = System.Drawing.Color.FromArgb(182, 192, 201);
            this.cmsSetting.DropShadowEnabled = false;
            this.cmsSetting.tbSelectedItemBackColor = System.Drawing.Color.FromArgb(31, 143, 219);
            this.cmsSetting.tbSelectedItemForeColor = System.Drawing.Color.White;
            this.cmsSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiScreenshot,
            this.tsmiScreenshotShell});
            this.cmsSetting.Name = "cmsSetting";
            this.cmsSetting.Size = new System.Drawing.Size(145, 48);
            // 
            // tsmiScreenshot
            // 
            this.tsmiScreenshot.Name = "tsmiScreenshot";
            this.tsmiScreenshot.Size = new System.Drawing.Size(144, 22);
            this.tsmiScreenshot.Text = "保存至路径 ...";
            // 
            // tsmiScreenshotShell
            // 
            this.tsmiScreenshotShell.Name = "tsmiScreenshotShell";
            this.tsmiScreenshotShell.Size = new System.Drawing.Size(144, 22);
            this.tsmiScreenshotShell.Text = "           贝壳网";
            // 
            // lblColor
            // 
            this.lblColor.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblColor.ForeColor = System.Drawing.Color.Black;
            this.lblColor.Location = new System.Drawing.Point(96, 142);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(164, 17);
            this.lblColor.TabIndex = 31;
            this.lblColor.Text = "-";
            this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProduct
            // 
            this.lblProduct.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblProduct.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProduct.ForeColor = System.Drawing.Color.Black;
            this.lblProduct.Location = new System.Drawing.Point(96, 99);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(164, 17);
            this.lblProduct.TabIndex = 31;
            this.lblProduct.Text = "-";
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnJailbreak
            // 
            this.btnJailbreak.tbAdriftIconWhenHover = false;
            this.btnJailbreak.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnJailbreak.tbAutoSize = false;
            this.btnJailbreak.tbAutoSizeEx = false;
            this.btnJailbreak.BackColor = System.Drawing.Color.Transparent;
            this.btnJailbreak.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_white;
            this.btnJailbreak.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnJailbreak.tbBadgeNumber = 0;
            this.btnJailbreak.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnJailbreak.BindingForm = null;
            this.btnJailbreak.tbEndEllipsis = false;
            this.btnJailbreak.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJailbreak.tbIconHoldPlace = true;
            this.btnJailbreak.tbIconImage = null;
            this.btnJailbreak.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJailbreak.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnJailbreak.tbIconMore = false;
            this.btnJailbreak.tbIconMouseDown = null;
            this.btnJailbreak.tbIconMouseHover = null;
            this.btnJailbreak.tbIconMouseLeave = null;
            this.btnJailbreak.tbIconPlaceText = 2;
            this.btnJailbreak.tbImageMouseDown = null;
            this.btnJailbreak.tbImageMouseHover = null;
            this.btnJailbreak.tbImageMouseLeave = null;
            this.btnJailbreak.Location = new System.Drawing.Point(111, 423);
            this.btnJailbreak.Name = "btnJailbreak";
            this.btnJailbreak.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnJailbreak.Selectable = true;
            this.btnJailbreak.tbShadow = false;
            this.btnJailbreak.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnJailbreak.tbShadowOffset = new System.Drawing.Point(1, 1);
            this.btnJailbreak.tbShowToolTipOnButton = false;
            this.btnJailbreak.Size = new System.Drawing.Size(135, 23);
            this.btnJailbreak.tbSplit = "|";
            this.btnJailbreak.TabIndex = 23;
            this.btnJailbreak.tbText = "一键拉取";
            this.btnJailbreak.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJailbreak.tbTextColor = System.Drawing.Color.Black;
            this.btnJailbreak.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnJailbreak.tbTextColorDown = System.Drawing.Color.Black;
            this.btnJailbreak.tbTextColorHover = System.Drawing.Color.Black;
            this.btnJailbreak.tbTextEnable = false;
            this.btnJailbreak.tbTextMouseDownPlace = 0;
            this.btnJailbreak.tbToolTip = "";
            this.btnJailbreak.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnJailbreak.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnJailbreak.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAppSearch
            // 
            this.btnAppSearch.tbAdriftIconWhenHover = false;
            this.btnAppSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAppSearch.tbAutoSize = false;
            this.btnAppSearch.tbAutoSizeEx = false;
            this.btnAppSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnAppSearch.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_white;
            this.btnAppSearch.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnAppSearch.tbBadgeNumber = 0;
            this.btnAppSearch.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnAppSearch.BindingForm = null;
            this.btnAppSearch.tbEndEllipsis = false;
            this.btnAppSearch.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAppSearch.tbIconHoldPlace = true;
            this.btnAppSearch.tbIconImage = null;
            this.btnAppSearch.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAppSearch.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnAppSearch.tbIconMore = false;
            this.btnAppSearch.tbIconMouseDown = null;
            this.btnAppSearch.tbIconMouseHover = null;
            this.btnAppSearch.tbIconMouseLeave = null;
            this.btnAppSearch.tbIconPlaceText = 2;
            this.btnAppSearch.tbImageMouseDown = null;
            this.btnAppSearch.tbImageMouseHover = null;
            this.btnAppSearch.tbImageMouseLeave = null;
            this.btnAppSearch.Location = new System.Drawing.Point(111, 462);
            this.btnAppSearch.Name = "btnAppSearch";
            this.btnAppSearch.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnAppSearch.Selectable = true;
            this.btnAppSearch.tbShadow = false;
            this.btnAppSearch.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnAppSearch.tbShadowOffset = new System.Drawing.Point(1, 1);
            this.btnAppSearch.tbShowToolTipOnButton = false;
            this.btnAppSearch.Size = new System.Drawing.Size(135, 23);
            this.btnAppSearch.tbSplit = "|";
            this.btnAppSearch.TabIndex = 24;
            this.btnAppSearch.tbText = "应用下线";
            this.btnAppSearch.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAppSearch.tbTextColor = System.Drawing.Color.Black;
            this.btnAppSearch.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnAppSearch.tbTextColorDown = System.Drawing.Color.Black;
            this.btnAppSearch.tbTextColorHover = System.Drawing.Color.Black;
            this.btnAppSearch.tbTextEnable = false;
            this.btnAppSearch.tbTextMouseDownPlace = 0;
            this.btnAppSearch.tbToolTip = "";
            this.btnAppSearch.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnAppSearch.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnAppSearch.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNameValue
            // 
            this.lblNameValue.tbAdriftWhenHover = false;
            this.lblNameValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNameValue.tbAutoEllipsis = false;
            this.lblNameValue.AutoSize = true;
            this.lblNameValue.tbAutoSize = true;
            this.lblNameValue.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNameValue.tbHideImage = false;
            this.lblNameValue.tbIconImage = null;
            this.lblNameValue.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNameValue.tbIconPlaceText = 5;
            this.lblNameValue.Location = new System.Drawing.Point(358, 41);
            this.lblNameValue.Name = "lblNameValue";
            this.lblNameValue.tbShadow = false;
            this.lblNameValue.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            this.lblNameValue.tbShadowOffset = new System.Drawing.Point(1, 1);
            this.lblNameValue.tbShowScrolling = false;
            this.lblNameValue.Size = new System.Drawing.Size(75, 24);
            this.lblNameValue.TabIndex = 0;
            this.lblNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlScreenshot
            // 
            this.pnlScreenshot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlScreenshot.tbBackgroundImage = null;
            this.pnlScreenshot.Controls.Add(this.btnScreenshotSetUp);
            this.pnlScreenshot.Controls.Add(this.btnScreenshotPlay);
            this.pnlScreenshot.Controls.Add(this.btnScreenshotWeiBo);
            this.pnlScreenshot.Controls.Add(this.btnScreenshot);
            this.pnlScreenshot.Location = new System.Drawing.Point(98, 363);
            this.pnlScreenshot.Name = "pnlScreenshot";
            this.pnlScreenshot.tbShowWatermark = false;
            this.pnlScreenshot.Size = new System.Drawing.Size(160, 28);
            this.pnlScreenshot.SizeMode = quameVik.Components.tbPanel.tbSizeMode.StretchImage;
            this.pnlScreenshot.tbSplit = "|";
            this.pnlScreenshot.TabIndex = 7;
            this.pnlScreenshot.tbWatermark = null;
            this.pnlScreenshot.tbWatermarkAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.pnlScreenshot.tbWatermarkLocation = new System.Drawing.Point(0, 0);
            // 
            // btnScreenshotSetUp
            // 
            this.btnScreenshotSetUp.tbAdriftIconWhenHover = false;
            this.btnScreenshotSetUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnScreenshotSetUp.tbAutoSize = false;
            this.btnScreenshotSetUp.tbAutoSizeEx = false;
            this.btnScreenshotSetUp.BackColor = System.Drawing.Color.Transparent;
            this.btnScreenshotSetUp.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_setting;
            this.btnScreenshotSetUp.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnScreenshotSetUp.tbBadgeNumber = 0;
            this.btnScreenshotSetUp.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnScreenshotSetUp.BindingForm = null;
            this.btnScreenshotSetUp.tbEndEllipsis = false;
            this.btnScreenshotSetUp.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScreenshotSetUp.tbIconHoldPlace = true;
            this.btnScreenshotSetUp.tbIconImage = null;
            this.btnScreenshotSetUp.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScreenshotSetUp.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnScreenshotSetUp.tbIconMore = false;
            this.btnScreenshotSetUp.tbIconMouseDown = null;
            this.btnScreenshotSetUp.tbIconMouseHover = null;
            this.btnScreenshotSetUp.tbIconMouseLeave = null;
            this.btnScreenshotSetUp.tbIconPlaceText = 2;
            this.btnScreenshotSetUp.tbImageMouseDown = null;
            this.btnScreenshotSetUp.tbImageMouseHover = null;
            this.btnScreenshotSetUp.tbImageMouseLeave = null;
            this.btnScreenshotSetUp.Location = new System.Drawing.Point(121, 5);
            this.btnScreenshotSetUp.Name = "btnScreenshotSetUp";
            this.btnScreenshotSetUp.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnScreenshotSetUp.Selectable = true;
            this.btnScreenshotSetUp.tbShadow = false;
            this.btnScreenshotSetUp.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnScreenshotSetUp.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnScreenshotSetUp.tbShowToolTipOnButton = false;
            this.btnScreenshotSetUp.Size = new System.Drawing.Size(18, 18);
            this.btnScreenshotSetUp.tbSplit = "|";
            this.btnScreenshotSetUp.TabIndex = 3;
            this.btnScreenshotSetUp.TabStop = false;
            this.btnScreenshotSetUp.tbText = "";
            this.btnScreenshotSetUp.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScreenshotSetUp.tbTextColor = System.Drawing.Color.Black;
            this.btnScreenshotSetUp.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnScreenshotSetUp.tbTextColorDown = System.Drawing.Color.Black;
            this.btnScreenshotSetUp.tbTextColorHover = System.Drawing.Color.Black;
            this.btnScreenshotSetUp.tbTextEnable = false;
            this.btnScreenshotSetUp.tbTextMouseDownPlace = 0;
            this.btnScreenshotSetUp.tbToolTip = "";
            this.btnScreenshotSetUp.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnScreenshotSetUp.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnScreenshotSetUp.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnScreenshotWeiBo
            // 
            this.btnScreenshotWeiBo.tbAdriftIconWhenHover = false;
            this.btnScreenshotWeiBo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnScreenshotWeiBo.tbAutoSize = false;
            this.btnScreenshotWeiBo.tbAutoSizeEx = false;
            this.btnScreenshotWeiBo.BackColor = System.Drawing.Color.Transparent;
            this.btnScreenshotWeiBo.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_sharing;
            this.btnScreenshotWeiBo.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnScreenshotWeiBo.tbBadgeNumber = 0;
            this.btnScreenshotWeiBo.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnScreenshotWeiBo.BindingForm = null;
            this.btnScreenshotWeiBo.tbEndEllipsis = false;
            this.btnScreenshotWeiBo.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScreenshotWeiBo.tbIconHoldPlace = true;
            this.btnScreenshotWeiBo.tbIconImage = null;
            this.btnScreenshotWeiBo.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScreenshotWeiBo.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnScreenshotWeiBo.tbIconMore = false;
            this.btnScreenshotWeiBo.tbIconMouseDown = null;
            this.btnScreenshotWeiBo.tbIconMouseHover = null;
            this.btnScreenshotWeiBo.tbIconMouseLeave = null;
            this.btnScreenshotWeiBo.tbIconPlaceText = 2;
            this.btnScreenshotWeiBo.tbImageMouseDown = null;
            this.btnScreenshotWeiBo.tbImageMouseHover = null;
            this.btnScreenshotWeiBo.tbImageMouseLeave = null;
            this.btnScreenshotWeiBo.Location = new System.Drawing.Point(53, 5);
            this.btnScreenshotWeiBo.Name = "btnScreenshotWeiBo";
            this.btnScreenshotWeiBo.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnScreenshotWeiBo.Selectable = true;
            this.btnScreenshotWeiBo.tbShadow = false;
            this.btnScreenshotWeiBo.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnScreenshotWeiBo.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnScreenshotWeiBo.tbShowToolTipOnButton = false;
            this.btnScreenshotWeiBo.Size = new System.Drawing.Size(18, 18);
            this.btnScreenshotWeiBo.tbSplit = "|";
            this.btnScreenshotWeiBo.TabIndex = 1;
            this.btnScreenshotWeiBo.TabStop = false;
            this.btnScreenshotWeiBo.tbText = "";
            this.btnScreenshotWeiBo.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScreenshotWeiBo.tbTextColor = System.Drawing.Color.Black;
            this.btnScreenshotWeiBo.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnScreenshotWeiBo.tbTextColorDown = System.Drawing.Color.Black;
            this.btnScreenshotWeiBo.tbTextColorHover = System.Drawing.Color.Black;
            this.btnScreenshotWeiBo.tbTextEnable = false;
            this.btnScreenshotWeiBo.tbTextMouseDownPlace = 0;
            this.btnScreenshotWeiBo.tbToolTip = "";
            this.btnScreenshotWeiBo.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnScreenshotWeiBo.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnScreenshotWeiBo.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScreenshotWeiBo.Visible = false;
            // 
            // btnScreenshotPlay
            // 
            this.btnScreenshotPlay.tbAdriftIconWhenHover = false;
            this.btnScreenshotPlay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnScreenshotPlay.tbAutoSize = false;
            this.btnScreenshotPlay.tbAutoSizeEx = false;
            this.btnScreenshotPlay.BackColor = System.Drawing.Color.Transparent;
            this.btnScreenshotPlay.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_white;
            this.btnScreenshotPlay.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnScreenshotPlay.tbBadgeNumber = 0;
            this.btnScreenshotPlay.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnScreenshotPlay.BindingForm = null;
            this.btnScreenshotPlay.tbEndEllipsis = false;
            this.btnScreenshotPlay.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScreenshotPlay.tbIconHoldPlace = true;
            this.btnScreenshotPlay.tbIconImage = null;
            this.btnScreenshotPlay.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScreenshotPlay.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnScreenshotPlay.tbIconMore = false;
            this.btnScreenshotPlay.tbIconMouseDown = null;
            this.btnScreenshotPlay.tbIconMouseHover = null;
            this.btnScreenshotPlay.tbIconMouseLeave = null;
            this.btnScreenshotPlay.tbIconPlaceText = 2;
            this.btnScreenshotPlay.tbImageMouseDown = null;
            this.btnScreenshotPlay.tbImageMouseHover = null;
            this.btnScreenshotPlay.tbImageMouseLeave = null;
            this.btnScreenshotPlay.Location = new System.Drawing.Point(71, 5);
            this.btnScreenshotPlay.Name = "btnScreenshotPlay";
            this.btnScreenshotPlay.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnScreenshotPlay.Selectable = true;
            this.btnScreenshotPlay.tbShadow = false;
            this.btnScreenshotPlay.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnScreenshotPlay.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnScreenshotPlay.tbShowToolTipOnButton = false;
            this.btnScreenshotPlay.Size = new System.Drawing.Size(18, 18);
            this.btnScreenshotPlay.tbSplit = "|";
            this.btnScreenshotPlay.TabIndex = 2;
            this.btnScreenshotPlay.TabStop = false;
            this.btnScreenshotPlay.tbText = "";
            this.btnScreenshotPlay.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScreenshotPlay.tbTextColor = System.Drawing.Color.Black;
            this.btnScreenshotPlay.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnScreenshotPlay.tbTextColorDown = System.Drawing.Color.Black;
            this.btnScreenshotPlay.tbTextColorHover = System.Drawing.Color.Black;
            this.btnScreenshotPlay.tbTextEnable = false;
            this.btnScreenshotPlay.tbTextMouseDownPlace = 0;
            this.btnScreenshotPlay.tbToolTip = "";
            this.btnScreenshotPlay.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnScreenshotPlay.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnScreenshotPlay.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnScreenshot
            // 
            this.btnScreenshot.tbAdriftIconWhenHover = false;
            this.btnScreenshot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnScreenshot.tbAutoSize = false;
            this.btnScreenshot.tbAutoSizeEx = false;
            this.btnScreenshot.BackColor = System.Drawing.Color.Transparent;
            this.btnScreenshot.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_picture;
            this.btnScreenshot.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnScreenshot.tbBadgeNumber = 0;
            this.btnScreenshot.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnScreenshot.BindingForm = null;
            this.btnScreenshot.tbEndEllipsis = false;
            this.btnScreenshot.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScreenshot.tbIconHoldPlace = true;
            this.btnScreenshot.tbIconImage = null;
            this.btnScreenshot.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScreenshot.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnScreenshot.tbIconMore = false;
            this.btnScreenshot.tbIconMouseDown = null;
            this.btnScreenshot.tbIconMouseHover = null;
            this.btnScreenshot.tbIconMouseLeave = null;
            this.btnScreenshot.tbIconPlaceText = 2;
            this.btnScreenshot.tbImageMouseDown = null;
            this.btnScreenshot.tbImageMouseHover = null;
            this.btnScreenshot.tbImageMouseLeave = null;
            this.btnScreenshot.Location = new System.Drawing.Point(21, 5);
            this.btnScreenshot.Name = "btnScreenshot";
            this.btnScreenshot.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnScreenshot.Selectable = true;
            this.btnScreenshot.tbShadow = false;
            this.btnScreenshot.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnScreenshot.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnScreenshot.tbShowToolTipOnButton = false;
            this.btnScreenshot.Size = new System.Drawing.Size(18, 18);
            this.btnScreenshot.tbSplit = "|";
            this.btnScreenshot.TabIndex = 0;
            this.btnScreenshot.TabStop = false;
            this.btnScreenshot.tbText = "";
            this.btnScreenshot.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScreenshot.tbTextColor = System.Drawing.Color.Black;
            this.btnScreenshot.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnScreenshot.tbTextColorDown = System.Drawing.Color.Black;
            this.btnScreenshot.tbTextColorHover = System.Drawing.Color.Black;
            this.btnScreenshot.tbTextEnable = false;
            this.btnScreenshot.tbTextMouseDownPlace = 0;
            this.btnScreenshot.tbToolTip = "";
            this.btnScreenshot.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnScreenshot.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnScreenshot.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_EntryRecovery
            // 
            this.btn_EntryRecovery.tbAdriftIconWhenHover = false;
            this.btn_EntryRecovery.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_EntryRecovery.tbAutoSize = false;
            this.btn_EntryRecovery.tbAutoSizeEx = false;
            this.btn_EntryRecovery.BackColor = System.Drawing.Color.Transparent;
            this.btn_EntryRecovery.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_white;
            this.btn_EntryRecovery.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btn_EntryRecovery.tbBadgeNumber = 0;
            this.btn_EntryRecovery.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btn_EntryRecovery.BindingForm = null;
            this.btn_EntryRecovery.tbEndEllipsis = false;
            this.btn_EntryRecovery.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_EntryRecovery.tbIconHoldPlace = true;
            this.btn_EntryRecovery.tbIconImage = null;
            this.btn_EntryRecovery.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_EntryRecovery.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btn_EntryRecovery.tbIconMore = false;
            this.btn_EntryRecovery.tbIconMouseDown = null;
            this.btn_EntryRecovery.tbIconMouseHover = null;
            this.btn_EntryRecovery.tbIconMouseLeave = null;
            this.btn_EntryRecovery.tbIconPlaceText = 2;
            this.btn_EntryRecovery.tbImageMouseDown = null;
            this.btn_EntryRecovery.tbImageMouseHover = null;
            this.btn_EntryRecovery.tbImageMouseLeave = null;
            this.btn_EntryRecovery.Location = new System.Drawing.Point(111, 366);
            this.btn_EntryRecovery.Name = "btn_EntryRecovery";
            this.btn_EntryRecovery.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btn_EntryRecovery.Selectable = true;
            this.btn_EntryRecovery.tbShadow = false;
            this.btn_EntryRecovery.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btn_EntryRecovery.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btn_EntryRecovery.tbShowToolTipOnButton = false;
            this.btn_EntryRecovery.Size = new System.Drawing.Size(134, 25);
            this.btn_EntryRecovery.tbSplit = "|";
            this.btn_EntryRecovery.TabIndex = 8;
            this.btn_EntryRecovery.TabStop = false;
            this.btn_EntryRecovery.tbText = "进入恢复模式";
            this.btn_EntryRecovery.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_EntryRecovery.tbTextColor = System.Drawing.Color.Black;
            this.btn_EntryRecovery.tbTextColorDisable = System.Drawing.Color.Black;
            this.btn_EntryRecovery.tbTextColorDown = System.Drawing.Color.Black;
            this.btn_EntryRecovery.tbTextColorHover = System.Drawing.Color.Black;
            this.btn_EntryRecovery.tbTextEnable = false;
            this.btn_EntryRecovery.tbTextMouseDownPlace = 0;
            this.btn_EntryRecovery.tbToolTip = "";
            this.btn_EntryRecovery.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btn_EntryRecovery.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btn_EntryRecovery.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbDevice
            // 
            this.pbDevice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbDevice.Location = new System.Drawing.Point(56, 36);
            this.pbDevice.Margin = new System.Windows.Forms.Padding(0);
            this.pbDevice.Name = "pbDevice";
            this.pbDevice.Size = new System.Drawing.Size(240, 321);
            this.pbDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbDevice.TabIndex = 0;
            this.pbDevice.TabStop = false;
            // 
            // pnlChangeDeviceName
            // 
            this.pnlChangeDeviceName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlChangeDeviceName.tbBackgroundImage = null;
            this.pnlChangeDeviceName.Controls.Add(this.txtNameValue);
            this.pnlChangeDeviceName.Controls.Add(this.btnChangeCancel);
            this.pnlChangeDeviceName.Controls.Add(this.btnChangeOK);
            this.pnlChangeDeviceName.Location = new System.Drawing.Point(319, 4);
            this.pnlChangeDeviceName.Name = "pnlChangeDeviceName";
            this.pnlChangeDeviceName.tbShowWatermark = false;
            this.pnlChangeDeviceName.Size = new System.Drawing.Size(226, 34);
            this.pnlChangeDeviceName.SizeMode = quameVik.Components.tbPanel.tbSizeMode.StretchImage;
            this.pnlChangeDeviceName.tbSplit = "|";
            this.pnlChangeDeviceName.TabIndex = 14;
            this.pnlChangeDeviceName.Visible = false;
            this.pnlChangeDeviceName.tbWatermark = null;
            this.pnlChangeDeviceName.tbWatermarkAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.pnlChangeDeviceName.tbWatermarkLocation = new System.Drawing.Point(0, 0);
            // 
            // txtNameValue
            // 
            this.txtNameValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNameValue.BackColor = System.Drawing.Color.White;
            this.txtNameValue.BorderColor = System.Drawing.Color.FromArgb(189, 189, 189);
            this.txtNameValue.BorderColorFocus = System.Drawing.Color.FromArgb(211, 227, 245);
            this.txtNameValue.BorderColorFocusIn = System.Drawing.Color.FromArgb(63, 131, 209);
            this.txtNameValue.BorderStyle = quameVik.Components.tbBorderStyle.FixedSingle;
            this.txtNameValue.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNameValue.ForeColor = System.Drawing.Color.Black;
            this.txtNameValue.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtNameValue.Location = new System.Drawing.Point(0, 1);
            this.txtNameValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtNameValue.MaxLength = 50;
            this.txtNameValue.Name = "txtNameValue";
            this.txtNameValue.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtNameValue.Size = new System.Drawing.Size(225, 33);
            this.txtNameValue.TabIndex = 0;
            this.txtNameValue.Tag = null;
            this.txtNameValue.tbAutoTab = quameVik.Components.tbTextBox.AutoTabType.EnterUpDown;
            this.txtNameValue.tbReadOnly = quameVik.Components.tbTextBox.ReadOnlyType.Normal;
            this.txtNameValue.tbSelMark = true;
            this.txtNameValue.tbTextBind = "";
            this.txtNameValue.Text = "-";
            this.txtNameValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNameValue.TextFormat = quameVik.Components.tbTextFormat.Normal;
            this.txtNameValue.UnitText = "";
            // 
            // btnChangeOK
            // 
            this.btnChangeOK.tbAdriftIconWhenHover = false;
            this.btnChangeOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnChangeOK.tbAutoSize = false;
            this.btnChangeOK.tbAutoSizeEx = false;
            this.btnChangeOK.BackColor = System.Drawing.Color.Transparent;
            this.btnChangeOK.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_ok;
            this.btnChangeOK.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnChangeOK.tbBadgeNumber = 0;
            this.btnChangeOK.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnChangeOK.BindingForm = null;
            this.btnChangeOK.tbEndEllipsis = false;
            this.btnChangeOK.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangeOK.tbIconHoldPlace = true;
            this.btnChangeOK.tbIconImage = null;
            this.btnChangeOK.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChangeOK.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnChangeOK.tbIconMore = false;
            this.btnChangeOK.tbIconMouseDown = null;
            this.btnChangeOK.tbIconMouseHover = null;
            this.btnChangeOK.tbIconMouseLeave = null;
            this.btnChangeOK.tbIconPlaceText = 2;
            this.btnChangeOK.tbImageMouseDown = null;
            this.btnChangeOK.tbImageMouseHover = null;
            this.btnChangeOK.tbImageMouseLeave = null;
            this.btnChangeOK.Location = new System.Drawing.Point(175, 0);
            this.btnChangeOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnChangeOK.Name = "btnChangeOK";
            this.btnChangeOK.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnChangeOK.Selectable = true;
            this.btnChangeOK.tbShadow = false;
            this.btnChangeOK.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnChangeOK.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnChangeOK.tbShowToolTipOnButton = false;
            this.btnChangeOK.Size = new System.Drawing.Size(25, 24);
            this.btnChangeOK.tbSplit = "|";
            this.btnChangeOK.TabIndex = 1;
            this.btnChangeOK.TabStop = false;
            this.btnChangeOK.tbText = "";
            this.btnChangeOK.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangeOK.tbTextColor = System.Drawing.Color.Black;
            this.btnChangeOK.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnChangeOK.tbTextColorDown = System.Drawing.Color.Black;
            this.btnChangeOK.tbTextColorHover = System.Drawing.Color.Black;
            this.btnChangeOK.tbTextEnable = false;
            this.btnChangeOK.tbTextMouseDownPlace = 0;
            this.btnChangeOK.tbToolTip = "";
            this.btnChangeOK.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnChangeOK.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnChangeOK.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangeOK.Visible = false;
            // 
            // btnChangeCancel
            // 
            this.btnChangeCancel.tbAdriftIconWhenHover = false;
            this.btnChangeCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnChangeCancel.tbAutoSize = false;
            this.btnChangeCancel.tbAutoSizeEx = false;
            this.btnChangeCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnChangeCancel.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_rename;
            this.btnChangeCancel.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnChangeCancel.tbBadgeNumber = 0;
            this.btnChangeCancel.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnChangeCancel.BindingForm = null;
            this.btnChangeCancel.tbEndEllipsis = false;
            this.btnChangeCancel.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangeCancel.tbIconHoldPlace = true;
            this.btnChangeCancel.tbIconImage = null;
            this.btnChangeCancel.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChangeCancel.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnChangeCancel.tbIconMore = false;
            this.btnChangeCancel.tbIconMouseDown = null;
            this.btnChangeCancel.tbIconMouseHover = null;
            this.btnChangeCancel.tbIconMouseLeave = null;
            this.btnChangeCancel.tbIconPlaceText = 2;
            this.btnChangeCancel.tbImageMouseDown = null;
            this.btnChangeCancel.tbImageMouseHover = null;
            this.btnChangeCancel.tbImageMouseLeave = null;
            this.btnChangeCancel.Location = new System.Drawing.Point(199, 0);
            this.btnChangeCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnChangeCancel.Name = "btnChangeCancel";
            this.btnChangeCancel.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnChangeCancel.Selectable = true;
            this.btnChangeCancel.tbShadow = false;
            this.btnChangeCancel.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnChangeCancel.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnChangeCancel.tbShowToolTipOnButton = false;
            this.btnChangeCancel.Size = new System.Drawing.Size(25, 24);
            this.btnChangeCancel.tbSplit = "|";
            this.btnChangeCancel.TabIndex = 0;
            this.btnChangeCancel.TabStop = false;
            this.btnChangeCancel.tbText = "";
            this.btnChangeCancel.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangeCancel.tbTextColor = System.Drawing.Color.Black;
            this.btnChangeCancel.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnChangeCancel.tbTextColorDown = System.Drawing.Color.Black;
            this.btnChangeCancel.tbTextColorHover = System.Drawing.Color.Black;
            this.btnChangeCancel.tbTextEnable = false;
            this.btnChangeCancel.tbTextMouseDownPlace = 0;
            this.btnChangeCancel.tbToolTip = "";
            this.btnChangeCancel.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnChangeCancel.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnChangeCancel.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangeCancel.Visible = false;
            // 
            // pgbData
            // 
            this.pgbData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pgbData.BackColor = System.Drawing.Color.Transparent;
            this.pgbData.tbBackgroundImage = global::quameVik.My.Resources.Resources.progress_bg;
            this.pgbData.tbCanDragValue = false;
            this.pgbData.tbDirection = quameVik.Components.tbControlBar.tbBarDirection.Horizontal;
            this.pgbData.tbDotImage = ((System.Drawing.Image)(resources.GetObject("pgbData.tbDotImage")));
            this.pgbData.tbDotImageState = quameVik.Components.ImageState.ThreeState;
            this.pgbData.tbDotMouseDown = null;
            this.pgbData.tbDotMouseHover = null;
            this.pgbData.tbDotMouseLeave = null;
            this.pgbData.tbDownloadImage = ((System.Drawing.Image)(resources.GetObject("pgbData.tbDownloadImage")));
            this.pgbData.tbDownMax = 100;
            this.pgbData.tbDownMin = 0;
            this.pgbData.tbDownValue = 0;
            this.pgbData.Font = new System.Drawing.Font("Microsoft YaHei", 8F);
            this.pgbData.tbIsWaiting = false;
            this.pgbData.Location = new System.Drawing.Point(18, 406);
            this.pgbData.Name = "pgbData";
            this.pgbData.tbPlayImage = global::quameVik.My.Resources.Resources.progress_value;
            this.pgbData.tbPlayMax = 100;
            this.pgbData.tbPlayMin = 0;
            this.pgbData.tbPlayValue = 0;
            this.pgbData.tbShowDot = false;
            this.pgbData.tbShowText = false;
            this.pgbData.Size = new System.Drawing.Size(447, 17);
            this.pgbData.tbSplit = "|";
            this.pgbData.TabIndex = 33;
            this.pgbData.Text = "TbControlBar1";
            // 
            // lblProtect
            // 
            this.lblProtect.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblProtect.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProtect.ForeColor = System.Drawing.Color.Black;
            this.lblProtect.Location = new System.Drawing.Point(342, 99);
            this.lblProtect.Name = "lblProtect";
            this.lblProtect.Size = new System.Drawing.Size(145, 17);
            this.lblProtect.TabIndex = 31;
            this.lblProtect.Text = "中";
            this.lblProtect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.tbAdriftIconWhenHover = false;
            this.btnDisconnect.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisconnect.tbAutoSize = false;
            this.btnDisconnect.tbAutoSizeEx = false;
            this.btnDisconnect.BackColor = System.Drawing.Color.Transparent;
            this.btnDisconnect.tbBackgroundImage = quameVik.My.Resources.Resources.summary_btn_3_disconnect;
            this.btnDisconnect.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
            this.btnDisconnect.tbBadgeNumber = 0;
            this.btnDisconnect.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnDisconnect.BindingForm = null;
            this.btnDisconnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDisconnect.tbEndEllipsis = false;
            this.btnDisconnect.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDisconnect.tbIconHoldPlace = true;
            this.btnDisconnect.tbIconImage = null;
            this.btnDisconnect.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDisconnect.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnDisconnect.tbIconMore = false;
            this.btnDisconnect.tbIconMouseDown = null;
            this.btnDisconnect.tbIconMouseHover = null;
            this.btnDisconnect.tbIconMouseLeave = null;
            this.btnDisconnect.tbIconPlaceText = 2;
            this.btnDisconnect.tbImageMouseDown = null;
            this.btnDisconnect.tbImageMouseHover = null;
            this.btnDisconnect.tbImageMouseLeave = null;
            this.btnDisconnect.Location = new System.Drawing.Point(884, 12);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnDisconnect.Selectable = true;
            this.btnDisconnect.tbShadow = false;
            this.btnDisconnect.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnDisconnect.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnDisconnect.tbShowToolTipOnButton = false;
            this.btnDisconnect.Size = new System.Drawing.Size(12, 12);
            this.btnDisconnect.tbSplit = "|";
            this.btnDisconnect.TabIndex = 16;
            this.btnDisconnect.TabStop = false;
            this.btnDisconnect.tbText = "";
            this.btnDisconnect.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDisconnect.tbTextColor = System.Drawing.Color.Black;
            this.btnDisconnect.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnDisconnect.tbTextColorDown = System.Drawing.Color.Black;
            this.btnDisconnect.tbTextColorHover = System.Drawing.Color.Black;
            this.btnDisconnect.tbTextEnable = false;
            this.btnDisconnect.tbTextMouseDownPlace = 0;
            this.btnDisconnect.tbToolTip = "";
            this.btnDisconnect.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnDisconnect.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnDisconnect.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDisconnect.Visible = false;
            // 
            // lblJB
            // 
            this.lblJB.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblJB.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblJB.ForeColor = System.Drawing.Color.Black;
            this.lblJB.Location = new System.Drawing.Point(96, 56);
            this.lblJB.Name = "lblJB";
            this.lblJB.Size = new System.Drawing.Size(164, 17);
            this.lblJB.TabIndex = 31;
            this.lblJB.Text = "-";
            this.lblJB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGuide
            // 
            this.lblGuide.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGuide.AutoSize = true;
            this.lblGuide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGuide.ForeColor = System.Drawing.Color.Black;
            this.lblGuide.Location = new System.Drawing.Point(72, 503);
            this.lblGuide.Name = "lblGuide";
            this.lblGuide.Size = new System.Drawing.Size(197, 12);
            this.lblGuide.TabIndex = 25;
            this.lblGuide.Text = "http://www.vendor.example/tool.html";
            // 
            // btnGuide
            // 
            this.btnGuide.tbAdriftIconWhenHover = false;
            this.btnGuide.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGuide.tbAutoSize = false;
            this.btnGuide.tbAutoSizeEx = true;
            this.btnGuide.BackColor = System.Drawing.Color.Transparent;
            this.btnGuide.tbBackgroundImage = quameVik.My.Resources.Resources.btn_3_goto_black;
            this.btnGuide.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
            this.btnGuide.tbBadgeNumber = 0;
            this.btnGuide.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnGuide.BindingForm = null;
            this.btnGuide.tbEndEllipsis = false;
            this.btnGuide.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGuide.tbIconHoldPlace = true;
            this.btnGuide.tbIconImage = null;
            this.btnGuide.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGuide.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnGuide.tbIconMore = false;
            this.btnGuide.tbIconMouseDown = null;
            this.btnGuide.tbIconMouseHover = null;
            this.btnGuide.tbIconMouseLeave = null;
            this.btnGuide.tbIconPlaceText = 2;
            this.btnGuide.tbImageMouseDown = null;
            this.btnGuide.tbImageMouseHover = null;
            this.btnGuide.tbImageMouseLeave = null;
            this.btnGuide.Location = new System.Drawing.Point(275, 503);
            this.btnGuide.Name = "btnGuide";
            this.btnGuide.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnGuide.Selectable = true;
            this.btnGuide.tbShadow = false;
            this.btnGuide.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnGuide.tbShadowOffset = new System.Drawing.Point(1, 1);
            this.btnGuide.tbShowToolTipOnButton = false;
            this.btnGuide.Size = new System.Drawing.Size(12, 12);
            this.btnGuide.tbSplit = "|";
            this.btnGuide.TabIndex = 26;
            this.btnGuide.tbText = "";
            this.btnGuide.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGuide.tbTextColor = System.Drawing.Color.White;
            this.btnGuide.tbTextColorDisable = System.Drawing.Color.White;
            this.btnGuide.tbTextColorDown = System.Drawing.Color.White;
            this.btnGuide.tbTextColorHover = System.Drawing.Color.White;
            this.btnGuide.tbTextEnable = false;
            this.btnGuide.tbTextMouseDownPlace = 0;
            this.btnGuide.tbToolTip = "";
            this.btnGuide.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnGuide.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnGuide.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSale
            // 
            this.lblSale.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblSale.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSale.ForeColor = System.Drawing.Color.Black;
            this.lblSale.Location = new System.Drawing.Point(96, 228);
            this.lblSale.Name = "lblSale";
            this.lblSale.Size = new System.Drawing.Size(164, 17);
            this.lblSale.TabIndex = 31;
            this.lblSale.Text = "-";
            this.lblSale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblActive
            // 
            this.lblActive.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblActive.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblActive.ForeColor = System.Drawing.Color.Black;
            this.lblActive.Location = new System.Drawing.Point(96, 13);
            this.lblActive.Name = "lblActive";
            this.lblActive.Size = new System.Drawing.Size(164, 17);
            this.lblActive.TabIndex = 31;
            this.lblActive.Text = "-";
            this.lblActive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDownloadProgress
            // 
            this.lblDownloadProgress.tbAdriftWhenHover = false;
            this.lblDownloadProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDownloadProgress.tbAutoEllipsis = false;
            this.lblDownloadProgress.tbAutoSize = false;
            this.lblDownloadProgress.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDownloadProgress.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblDownloadProgress.tbHideImage = false;
            this.lblDownloadProgress.tbIconImage = null;
            this.lblDownloadProgress.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDownloadProgress.tbIconPlaceText = 5;
            this.lblDownloadProgress.Location = new System.Drawing.Point(70, 397);
            this.lblDownloadProgress.Name = "lblDownloadProgress";
            this.lblDownloadProgress.tbShadow = false;
            this.lblDownloadProgress.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            this.lblDownloadProgress.tbShadowOffset = new System.Drawing.Point(1, 1);
            this.lblDownloadProgress.tbShowScrolling = false;
            this.lblDownloadProgress.Size = new System.Drawing.Size(216, 17);
            this.lblDownloadProgress.TabIndex = 6;
            this.lblDownloadProgress.Text = "正在下载，请稍候...";
            this.lblDownloadProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDownloadProgress.Visible = false;
            // 
            // lblActiveDate
            // 
            this.lblActiveDate.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblActiveDate.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblActiveDate.ForeColor = System.Drawing.Color.Black;
            this.lblActiveDate.Location = new System.Drawing.Point(342, 56);
            this.lblActiveDate.Name = "lblActiveDate";
            this.lblActiveDate.Size = new System.Drawing.Size(145, 17);
            this.lblActiveDate.TabIndex = 31;
            this.lblActiveDate.Text = "-";
            this.lblActiveDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKeyColor
            // 
            this.lblKeyColor.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyColor.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyColor.Location = new System.Drawing.Point(20, 142);
            this.lblKeyColor.Name = "lblKeyColor";
            this.lblKeyColor.Size = new System.Drawing.Size(70, 17);
            this.lblKeyColor.TabIndex = 30;
            this.lblKeyColor.Text = "颜色：";
            this.lblKeyColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyActive
            // 
            this.lblKeyActive.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyActive.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyActive.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyActive.Location = new System.Drawing.Point(20, 13);
            this.lblKeyActive.Name = "lblKeyActive";
            this.lblKeyActive.Size = new System.Drawing.Size(70, 17);
            this.lblKeyActive.TabIndex = 30;
            this.lblKeyActive.Text = "激活：";
            this.lblKeyActive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyProduct
            // 
            this.lblKeyProduct.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyProduct.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyProduct.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyProduct.Location = new System.Drawing.Point(20, 99);
            this.lblKeyProduct.Name = "lblKeyProduct";
            this.lblKeyProduct.Size = new System.Drawing.Size(70, 17);
            this.lblKeyProduct.TabIndex = 30;
            this.lblKeyProduct.Text = "生产批次：";
            this.lblKeyProduct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyJB
            // 
            this.lblKeyJB.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyJB.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyJB.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyJB.Location = new System.Drawing.Point(20, 56);
            this.lblKeyJB.Name = "lblKeyJB";
            this.lblKeyJB.Size = new System.Drawing.Size(70, 17);
            this.lblKeyJB.TabIndex = 30;
            this.lblKeyJB.Text = "越狱：";
            this.lblKeyJB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyActiveDate
            // 
            this.lblKeyActiveDate.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyActiveDate.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyActiveDate.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyActiveDate.Location = new System.Drawing.Point(266, 56);
            this.lblKeyActiveDate.Name = "lblKeyActiveDate";
            this.lblKeyActiveDate.Size = new System.Drawing.Size(70, 17);
            this.lblKeyActiveDate.TabIndex = 30;
            this.lblKeyActiveDate.Text = "激活时间：";
            this.lblKeyActiveDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyProtect
            // 
            this.lblKeyProtect.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyProtect.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyProtect.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyProtect.Location = new System.Drawing.Point(266, 99);
            this.lblKeyProtect.Name = "lblKeyProtect";
            this.lblKeyProtect.Size = new System.Drawing.Size(70, 17);
            this.lblKeyProtect.TabIndex = 30;
            this.lblKeyProtect.Text = "保修：";
            this.lblKeyProtect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSN
            // 
            this.lblSN.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblSN.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSN.ForeColor = System.Drawing.Color.Black;
            this.lblSN.Location = new System.Drawing.Point(96, 185);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(164, 17);
            this.lblSN.TabIndex = 31;
            this.lblSN.Text = "-";
            this.lblSN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPN
            // 
            this.lblPN.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblPN.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPN.ForeColor = System.Drawing.Color.Black;
            this.lblPN.Location = new System.Drawing.Point(342, 228);
            this.lblPN.Name = "lblPN";
            this.lblPN.Size = new System.Drawing.Size(145, 17);
            this.lblPN.TabIndex = 31;
            this.lblPN.Text = "-";
            this.lblPN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKeyFM
            // 
            this.lblKeyFM.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyFM.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyFM.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyFM.Location = new System.Drawing.Point(266, 185);
            this.lblKeyFM.Name = "lblKeyFM";
            this.lblKeyFM.Size = new System.Drawing.Size(70, 17);
            this.lblKeyFM.TabIndex = 30;
            this.lblKeyFM.Text = "厂商型号：";
            this.lblKeyFM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFM
            // 
            this.lblFM.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblFM.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFM.ForeColor = System.Drawing.Color.Black;
            this.lblFM.Location = new System.Drawing.Point(342, 185);
            this.lblFM.Name = "lblFM";
            this.lblFM.Size = new System.Drawing.Size(145, 17);
            this.lblFM.TabIndex = 31;
            this.lblFM.Text = "-";
            this.lblFM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKeyMode
            // 
            this.lblKeyMode.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyMode.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyMode.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyMode.Location = new System.Drawing.Point(266, 142);
            this.lblKeyMode.Name = "lblKeyMode";
            this.lblKeyMode.Size = new System.Drawing.Size(70, 17);
            this.lblKeyMode.TabIndex = 30;
            this.lblKeyMode.Text = "机型：";
            this.lblKeyMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeySale
            // 
            this.lblKeySale.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeySale.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeySale.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeySale.Location = new System.Drawing.Point(20, 228);
            this.lblKeySale.Name = "lblKeySale";
            this.lblKeySale.Size = new System.Drawing.Size(70, 17);
            this.lblKeySale.TabIndex = 30;
            this.lblKeySale.Text = "销售地区：";
            this.lblKeySale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeySN
            // 
            this.lblKeySN.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeySN.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeySN.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeySN.Location = new System.Drawing.Point(20, 185);
            this.lblKeySN.Name = "lblKeySN";
            this.lblKeySN.Size = new System.Drawing.Size(70, 17);
            this.lblKeySN.TabIndex = 30;
            this.lblKeySN.Text = "序列号：";
            this.lblKeySN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyPN
            // 
            this.lblKeyPN.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyPN.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyPN.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyPN.Location = new System.Drawing.Point(266, 228);
            this.lblKeyPN.Name = "lblKeyPN";
            this.lblKeyPN.Size = new System.Drawing.Size(70, 17);
            this.lblKeyPN.TabIndex = 30;
            this.lblKeyPN.Text = "固件号：";
            this.lblKeyPN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyPurchase
            // 
            this.lblKeyPurchase.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblKeyPurchase.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblKeyPurchase.ForeColor = System.Drawing.Color.FromArgb(161, 165, 166);
            this.lblKeyPurchase.Location = new System.Drawing.Point(266, 13);
            this.lblKeyPurchase.Name = "lblKeyPurchase";
            this.lblKeyPurchase.Size = new System.Drawing.Size(70, 17);
            this.lblKeyPurchase.TabIndex = 30;
            this.lblKeyPurchase.Text = "购买渠道：";
            this.lblKeyPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPurchase
            // 
            this.lblPurchase.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblPurchase.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPurchase.ForeColor = System.Drawing.Color.Black;
            this.lblPurchase.Location = new System.Drawing.Point(342, 13);
            this.lblPurchase.Name = "lblPurchase";
            this.lblPurchase.Size = new System.Drawing.Size(145, 17);
            this.lblPurchase.TabIndex = 31;
            this.lblPurchase.Text = "-";
            this.lblPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMode
            // 
            this.lblMode.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.lblMode.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMode.ForeColor = System.Drawing.Color.Black;
            this.lblMode.Location = new System.Drawing.Point(342, 142);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(145, 17);
            this.lblMode.TabIndex = 31;
            this.lblMode.Text = "-";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSystem
            // 
            this.lblSystem.AutoSize = true;
            this.lblSystem.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSystem.ForeColor = System.Drawing.Color.Black;
            this.lblSystem.Location = new System.Drawing.Point(14, 307);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(197, 12);
            this.lblSystem.TabIndex = 29;
            this.lblSystem.Text = "存储器容量";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblData.ForeColor = System.Drawing.Color.Black;
            this.lblData.Location = new System.Drawing.Point(14, 382);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(197, 12);
            this.lblData.TabIndex = 29;
            this.lblData.Text = "用户数据";
            // 
            // pnlDetail
            // 
            this.pnlDetail.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlDetail.Controls.Add(this.pgbData);
            this.pnlDetail.Controls.Add(this.pgbSystem);
            this.pnlDetail.Controls.Add(this.lblKeyActive);
            this.pnlDetail.Controls.Add(this.lblPN);
            this.pnlDetail.Controls.Add(this.btnRefreshCapacity);
            this.pnlDetail.Controls.Add(this.lblFM);
            this.pnlDetail.Controls.Add(this.lblSale);
            this.pnlDetail.Controls.Add(this.lblKeyPN);
            this.pnlDetail.Controls.Add(this.lblData);
            this.pnlDetail.Controls.Add(this.lblSN);
            this.pnlDetail.Controls.Add(this.lblSystem);
            this.pnlDetail.Controls.Add(this.lblKeySale);
            this.pnlDetail.Controls.Add(this.lblActive);
            this.pnlDetail.Controls.Add(this.lblKeyFM);
            this.pnlDetail.Controls.Add(this.lblKeyPurchase);
            this.pnlDetail.Controls.Add(this.lblKeySN);
            this.pnlDetail.Controls.Add(this.lblPurchase);
            this.pnlDetail.Controls.Add(this.lblMode);
            this.pnlDetail.Controls.Add(this.lblKeyJB);
            this.pnlDetail.Controls.Add(this.lblColor);
            this.pnlDetail.Controls.Add(this.lblKeyActiveDate);
            this.pnlDetail.Controls.Add(this.lblKeyMode);
            this.pnlDetail.Controls.Add(this.lblJB);
            this.pnlDetail.Controls.Add(this.lblKeyColor);
            this.pnlDetail.Controls.Add(this.lblActiveDate);
            this.pnlDetail.Controls.Add(this.lblProtect);
            this.pnlDetail.Controls.Add(this.lblKeyProduct);
            this.pnlDetail.Controls.Add(this.lblProduct);
            this.pnlDetail.Controls.Add(this.lblKeyProtect);
            this.pnlDetail.Location = new System.Drawing.Point(343, 94);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(550, 444);
            this.pnlDetail.TabIndex = 32;
            // 
            // pgbSystem
            // 
            this.pgbSystem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pgbSystem.BackColor = System.Drawing.Color.Transparent;
            this.pgbSystem.tbBackgroundImage = global::quameVik.My.Resources.Resources.progress_bg;
            this.pgbSystem.tbCanDragValue = false;
            this.pgbSystem.tbDirection = quameVik.Components.tbControlBar.tbBarDirection.Horizontal;
            this.pgbSystem.tbDotImage = ((System.Drawing.Image)(resources.GetObject("pgbSystem.tbDotImage")));
            this.pgbSystem.tbDotImageState = quameVik.Components.ImageState.ThreeState;
            this.pgbSystem.tbDotMouseDown = null;
            this.pgbSystem.tbDotMouseHover = null;
            this.pgbSystem.tbDotMouseLeave = null;
            this.pgbSystem.tbDownloadImage = ((System.Drawing.Image)(resources.GetObject("pgbSystem.tbDownloadImage")));
            this.pgbSystem.tbDownMax = 100;
            this.pgbSystem.tbDownMin = 0;
            this.pgbSystem.tbDownValue = 0;
            this.pgbSystem.Font = new System.Drawing.Font("Microsoft YaHei", 8F);
            this.pgbSystem.tbIsWaiting = false;
            this.pgbSystem.Location = new System.Drawing.Point(18, 330);
            this.pgbSystem.Name = "pgbSystem";
            this.pgbSystem.tbPlayImage = global::quameVik.My.Resources.Resources.progress_value;
            this.pgbSystem.tbPlayMax = 100;
            this.pgbSystem.tbPlayMin = 0;
            this.pgbSystem.tbPlayValue = 0;
            this.pgbSystem.tbShowDot = false;
            this.pgbSystem.tbShowText = false;
            this.pgbSystem.Size = new System.Drawing.Size(447, 17);
            this.pgbSystem.tbSplit = "|";
            this.pgbSystem.TabIndex = 32;
            this.pgbSystem.Text = "TbControlBar1";
            // 
            // btnRefreshCapacity
            // 
            this.btnRefreshCapacity.tbAdriftIconWhenHover = false;
            this.btnRefreshCapacity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRefreshCapacity.tbAutoSize = true;
            this.btnRefreshCapacity.tbAutoSizeEx = false;
            this.btnRefreshCapacity.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshCapacity.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_refresh;
            this.btnRefreshCapacity.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnRefreshCapacity.tbBadgeNumber = 0;
            this.btnRefreshCapacity.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnRefreshCapacity.BindingForm = null;
            this.btnRefreshCapacity.tbEndEllipsis = false;
            this.btnRefreshCapacity.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefreshCapacity.tbIconHoldPlace = true;
            this.btnRefreshCapacity.tbIconImage = null;
            this.btnRefreshCapacity.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshCapacity.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnRefreshCapacity.tbIconMore = false;
            this.btnRefreshCapacity.tbIconMouseDown = null;
            this.btnRefreshCapacity.tbIconMouseHover = null;
            this.btnRefreshCapacity.tbIconMouseLeave = null;
            this.btnRefreshCapacity.tbIconPlaceText = 2;
            this.btnRefreshCapacity.tbImageMouseDown = null;
            this.btnRefreshCapacity.tbImageMouseHover = null;
            this.btnRefreshCapacity.tbImageMouseLeave = null;
            this.btnRefreshCapacity.Location = new System.Drawing.Point(471, 330);
            this.btnRefreshCapacity.Name = "btnRefreshCapacity";
            this.btnRefreshCapacity.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnRefreshCapacity.Selectable = true;
            this.btnRefreshCapacity.tbShadow = false;
            this.btnRefreshCapacity.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnRefreshCapacity.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnRefreshCapacity.tbShowToolTipOnButton = false;
            this.btnRefreshCapacity.Size = new System.Drawing.Size(16, 16);
            this.btnRefreshCapacity.tbSplit = "|";
            this.btnRefreshCapacity.TabIndex = 0;
            this.btnRefreshCapacity.TabStop = false;
            this.btnRefreshCapacity.tbText = "";
            this.btnRefreshCapacity.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefreshCapacity.tbTextColor = System.Drawing.Color.Black;
            this.btnRefreshCapacity.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnRefreshCapacity.tbTextColorDown = System.Drawing.Color.Black;
            this.btnRefreshCapacity.tbTextColorHover = System.Drawing.Color.Black;
            this.btnRefreshCapacity.tbTextEnable = false;
            this.btnRefreshCapacity.tbTextMouseDownPlace = 0;
            this.btnRefreshCapacity.tbToolTip = "";
            this.btnRefreshCapacity.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnRefreshCapacity.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnRefreshCapacity.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDetail
            // 
            this.btnDetail.tbAdriftIconWhenHover = false;
            this.btnDetail.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDetail.tbAutoSize = false;
            this.btnDetail.tbAutoSizeEx = false;
            this.btnDetail.BackColor = System.Drawing.Color.Transparent;
            this.btnDetail.tbBackgroundImage = quameVik.My.Resources.Resources.summary_btn_3_info;
            this.btnDetail.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
            this.btnDetail.tbBadgeNumber = 0;
            this.btnDetail.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnDetail.BindingForm = null;
            this.btnDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDetail.tbEndEllipsis = false;
            this.btnDetail.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDetail.tbIconHoldPlace = true;
            this.btnDetail.tbIconImage = null;
            this.btnDetail.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetail.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnDetail.tbIconMore = false;
            this.btnDetail.tbIconMouseDown = null;
            this.btnDetail.tbIconMouseHover = null;
            this.btnDetail.tbIconMouseLeave = null;
            this.btnDetail.tbIconPlaceText = 2;
            this.btnDetail.tbImageMouseDown = null;
            this.btnDetail.tbImageMouseHover = null;
            this.btnDetail.tbImageMouseLeave = null;
            this.btnDetail.Location = new System.Drawing.Point(586, 48);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnDetail.Selectable = true;
            this.btnDetail.tbShadow = false;
            this.btnDetail.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnDetail.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnDetail.tbShowToolTipOnButton = false;
            this.btnDetail.Size = new System.Drawing.Size(12, 12);
            this.btnDetail.tbSplit = "|";
            this.btnDetail.TabIndex = 15;
            this.btnDetail.TabStop = false;
            this.btnDetail.tbText = "";
            this.btnDetail.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetail.tbTextColor = System.Drawing.Color.Black;
            this.btnDetail.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnDetail.tbTextColorDown = System.Drawing.Color.Black;
            this.btnDetail.tbTextColorHover = System.Drawing.Color.Black;
            this.btnDetail.tbTextEnable = false;
            this.btnDetail.tbTextMouseDownPlace = 0;
            this.btnDetail.tbToolTip = "";
            this.btnDetail.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnDetail.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnDetail.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRename
            // 
            this.btnRename.tbAdriftIconWhenHover = false;
            this.btnRename.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRename.tbAutoSize = false;
            this.btnRename.tbAutoSizeEx = false;
            this.btnRename.BackColor = System.Drawing.Color.Transparent;
            this.btnRename.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_rename;
            this.btnRename.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
            this.btnRename.tbBadgeNumber = 0;
            this.btnRename.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            this.btnRename.BindingForm = null;
            this.btnRename.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRename.tbEndEllipsis = false;
            this.btnRename.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRename.tbIconHoldPlace = true;
            this.btnRename.tbIconImage = null;
            this.btnRename.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRename.tbIconImageState = quameVik.Components.ImageState.OneState;
            this.btnRename.tbIconMore = false;
            this.btnRename.tbIconMouseDown = null;
            this.btnRename.tbIconMouseHover = null;
            this.btnRename.tbIconMouseLeave = null;
            this.btnRename.tbIconPlaceText = 2;
            this.btnRename.tbImageMouseDown = null;
            this.btnRename.tbImageMouseHover = null;
            this.btnRename.tbImageMouseLeave = null;
            this.btnRename.Location = new System.Drawing.Point(563, 48);
            this.btnRename.Name = "btnRename";
            this.btnRename.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnRename.Selectable = true;
            this.btnRename.tbShadow = false;
            this.btnRename.tbShadowColor = System.Drawing.Color.FromArgb(50, 131, 156);
            this.btnRename.tbShadowOffset = new System.Drawing.Point(0, -1);
            this.btnRename.tbShowToolTipOnButton = false;
            this.btnRename.Size = new System.Drawing.Size(12, 12);
            this.btnRename.tbSplit = "|";
            this.btnRename.TabIndex = 15;
            this.btnRename.TabStop = false;
            this.btnRename.tbText = "";
            this.btnRename.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRename.tbTextColor = System.Drawing.Color.Black;
            this.btnRename.tbTextColorDisable = System.Drawing.Color.Black;
            this.btnRename.tbTextColorDown = System.Drawing.Color.Black;
            this.btnRename.tbTextColorHover = System.Drawing.Color.Black;
            this.btnRename.tbTextEnable = false;
            this.btnRename.tbTextMouseDownPlace = 0;
            this.btnRename.tbToolTip = "";
            this.btnRename.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnRename.tbToolTipFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnRename.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSummary
            // 
            this.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(908, 580);
            this.Controls.Add(this.lblNameValue);
            this.Controls.Add(this.btnJailbreak);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.btnGuide);
            this.Controls.Add(this.lblGuide);
            this.Controls.Add(this.btnAppSearch);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.lblDownloadProgress);
            this.Controls.Add(this.pbDevice);
            this.Controls.Add(this.pnlScreenshot);
            this.Controls.Add(this.btn_EntryRecovery);
            this.Controls.Add(this.pnlChangeDeviceName);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnDetail);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.MinimumSize = new System.Drawing.Size(6, 6);
            this.Name = "frmSummary";
            this.tbSplit = "|";
            this.tbTitleBackColor = System.Drawing.Color.FromArgb(50, 131, 196);
            this.Controls.SetChildIndex(this.btnDetail, 0);
            this.Controls.SetChildIndex(this.btnRename, 0);
            this.Controls.SetChildIndex(this.pnlChangeDeviceName, 0);
            this.Controls.SetChildIndex(this.btn_EntryRecovery, 0);
            this.Controls.SetChildIndex(this.pnlScreenshot, 0);
            this.Controls.SetChildIndex(this.pbDevice, 0);
            this.Controls.SetChildIndex(this.lblDownloadProgress, 0);
            this.Controls.SetChildIndex(this.btnDisconnect, 0);
            this.Controls.SetChildIndex(this.btnAppSearch, 0);
            this.Controls.SetChildIndex(this.lblGuide, 0);
            this.Controls.SetChildIndex(this.btnGuide, 0);
            this.Controls.SetChildIndex(this.pnlDetail, 0);
            this.Controls.SetChildIndex(this.btn_minimize, 0);
            this.Controls.SetChildIndex(this.btn_normal, 0);
            this.Controls.SetChildIndex(this.btn_close, 0);
            this.Controls.SetChildIndex(this.btnJailbreak, 0);
            this.Controls.SetChildIndex(this.lblNameValue, 0);
            this.pnlChangeDeviceName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDevice)).EndInit();
            this.pnlScreenshot.ResumeLayout(false);
            this.cmsSetting.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		internal quameVik.Components.tbContextMenuStrip cmsSetting;
		internal System.Windows.Forms.ToolStripMenuItem tsmiScreenshot;
		internal System.Windows.Forms.ToolStripMenuItem tsmiScreenshotShell;
		internal System.Windows.Forms.Label lblColor;
		internal System.Windows.Forms.Label lblProduct;
		internal quameVik.Components.tbButton btnJailbreak;
		internal quameVik.Components.tbButton btnAppSearch;
		internal quameVik.Components.tbLabel lblNameValue;
		internal quameVik.Components.tbPanel pnlScreenshot;
		internal quameVik.Components.tbButton btnScreenshotSetUp;
		internal quameVik.Components.tbButton btnScreenshotWeiBo;
		internal quameVik.Components.tbButton btnScreenshotPlay;
        internal quameVik.Components.tbButton btnScreenshot;
		internal quameVik.Components.tbButton btnDetail;
		internal quameVik.Components.tbButton btn_EntryRecovery;
		internal System.Windows.Forms.PictureBox pbDevice;
		internal quameVik.Components.tbButton btnRename;
		internal quameVik.Components.tbPanel pnlChangeDeviceName;
		internal quameVik.Components.tbTextBox txtNameValue;
		internal quameVik.Components.tbButton btnChangeOK;
		internal quameVik.Components.tbButton btnChangeCancel;
		internal quameVik.Components.tbControlBar pgbData;
		internal System.Windows.Forms.Label lblProtect;
		internal quameVik.Components.tbButton btnDisconnect;
		internal System.Windows.Forms.Label lblJB;
		internal System.Windows.Forms.Label lblGuide;
		internal quameVik.Components.tbButton btnGuide;
		internal System.Windows.Forms.Label lblSale;
		internal System.Windows.Forms.Label lblActive;
		internal quameVik.Components.tbLabel lblDownloadProgress;
        internal quameVik.Components.tbButton btnRefreshCapacity;
		internal System.Windows.Forms.Label lblActiveDate;
		internal System.Windows.Forms.Label lblKeyColor;
		internal System.Windows.Forms.Label lblKeyActive;
		internal System.Windows.Forms.Label lblKeyProduct;
		internal System.Windows.Forms.Label lblKeyJB;
		internal System.Windows.Forms.Label lblKeyActiveDate;
		internal System.Windows.Forms.Label lblKeyProtect;
		internal System.Windows.Forms.Label lblSN;
		internal System.Windows.Forms.Label lblPN;
		internal System.Windows.Forms.Label lblKeyFM;
		internal System.Windows.Forms.Label lblFM;
		internal System.Windows.Forms.Label lblKeyMode;
		internal System.Windows.Forms.Label lblKeySale;
		internal System.Windows.Forms.Label lblKeySN;
		internal System.Windows.Forms.Label lblKeyPN;
		internal System.Windows.Forms.Label lblKeyPurchase;
		internal System.Windows.Forms.Label lblPurchase;
		internal System.Windows.Forms.Label lblMode;
        internal System.Windows.Forms.Label lblSystem;
		internal System.Windows.Forms.Label lblData;
		internal System.Windows.Forms.Panel pnlDetail;
		internal quameVik.Components.tbControlBar pgbSystem;
	}
	
}
