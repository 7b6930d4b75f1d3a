#pragma warning disable 1591

namespace quameVik
{
    public partial class frmPlistEdit : Components.tbBaseGuiForm
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmPlistEdit));
            this.pnlLookUp = new global::System.Windows.Forms.Panel();
            this.txtLookUp = new Components.tbTextBoxPath();
            this.cbxMatchCase = new Components.tbCheckBox();
            this.btnPrevious = new Components.tbButton();
            this.btnNext = new Components.tbButton();
            this.lblLookUp = new global::System.Windows.Forms.Label();
            this.btnCloseLookUp = new Components.tbButton();
            this.rtbShowFile = new global::System.Windows.Forms.RichTextBox();
            this.pnlTop = new Components.tbPanel();
            this.btnSaveToDevice = new Components.tbButton();
            this.btnSearch = new Components.tbButton();
            this.btnSave = new Components.tbButton();
            this.btnRefresh = new Components.tbButton();
            this.lblStatus = new global::System.Windows.Forms.Label();
            this.btn_close = new Components.tbButton();
            this.btn_normal = new Components.tbButton();
            this.btn_minimize = new Components.tbButton();
            this.munSave = new Components.tbContextMenuStrip(this.components);
            this.menuSaveAndClose = new global::System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToPC = new global::System.Windows.Forms.ToolStripMenuItem();
            this.tlpMain = new global::System.Windows.Forms.TableLayoutPanel();
            this.pnlLookUp.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.munSave.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            //
            //pnlLookUp
            //
            this.pnlLookUp.BackColor = global::System.Drawing.Color.FromArgb(208, 218, 230);
            this.pnlLookUp.Controls.Add(this.txtLookUp);
            this.pnlLookUp.Controls.Add(this.cbxMatchCase);
            this.pnlLookUp.Controls.Add(this.btnPrevious);
            this.pnlLookUp.Controls.Add(this.btnNext);
            this.pnlLookUp.Controls.Add(this.lblLookUp);
            this.pnlLookUp.Controls.Add(this.btnCloseLookUp);
            this.pnlLookUp.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlLookUp.Location = new global::System.Drawing.Point(0, 486);
            this.pnlLookUp.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlLookUp.Name = "pnlLookUp";
            this.pnlLookUp.Size = new global::System.Drawing.Size(846, 39);
            this.pnlLookUp.TabIndex = 20;
            this.pnlLookUp.Visible = false;
            //
            //txtLookUp
            //
            this.txtLookUp.Anchor = ((global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Left));
            this.txtLookUp.BackColor = global::System.Drawing.Color.Transparent;
            this.txtLookUp.FilePath = "";
            this.txtLookUp.ForeColor = global::System.Drawing.Color.FromArgb(82, 82, 82);
            this.txtLookUp.Location = new global::System.Drawing.Point(58, 7);
            this.txtLookUp.MaxLength = 32767;
            this.txtLookUp.Name = "txtLookUp";
            this.txtLookUp.ReadOnly = false;
            this.txtLookUp.SearchTipText = "";
            this.txtLookUp.ShowAddToMyFavorite = false;
            this.txtLookUp.Size = new global::System.Drawing.Size(221, 25);
            this.txtLookUp.TabIndex = 28;
            this.txtLookUp.tbAddToMyFavoriteBg = null;
            this.txtLookUp.tbAddToMyFavoriteBgImageState = Components.ImageState.TwoState;
            //
            //lblLookUp
            //
            this.lblLookUp.AutoSize = true;
            this.lblLookUp.Location = new global::System.Drawing.Point(13, 13);
            this.lblLookUp.Name = "lblLookUp";
            this.lblLookUp.Size = new global::System.Drawing.Size(41, 12);
            this.lblLookUp.TabIndex = 2;
            this.lblLookUp.Text = "查找：";
            //
            //cbxMatchCase
            //
            this.cbxMatchCase.Appearance = global::System.Windows.Forms.Appearance.Button;
            this.cbxMatchCase.ForeColor_Checked = global::System.Drawing.SystemColors.ControlText;
            this.cbxMatchCase.Location = new global::System.Drawing.Point(464, 7);
            this.cbxMatchCase.Name = "cbxMatchCase";
            this.cbxMatchCase.Padding = new global::System.Windows.Forms.Padding(5, 0, 5, 0);
            this.cbxMatchCase.Size = new global::System.Drawing.Size(128, 25);
            this.cbxMatchCase.TabIndex = 5;
            this.cbxMatchCase.tbAdriftIconWhenHover = false;
            this.cbxMatchCase.tbAutoSize = false;
            this.cbxMatchCase.tbAutoSizeEx = false;
            this.cbxMatchCase.tbBackgroundImage = null;
            this.cbxMatchCase.tbIconCheckedMouseHover = null;
            this.cbxMatchCase.tbIconCheckedMouseLeave = null;
            this.cbxMatchCase.tbIconCheckedState = Components.ImageState.FourState;
            this.cbxMatchCase.tbIconHoldPlace = true;
            this.cbxMatchCase.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.cbxMatchCase.tbIconPlaceText = 1;
            this.cbxMatchCase.tbIconUnCheckedMouseDown = null;
            this.cbxMatchCase.tbIconUnCheckedMouseHover = null;
            this.cbxMatchCase.tbIconUnCheckedMouseLeave = null;
            this.cbxMatchCase.tbIconUnCheckedState = Components.ImageState.FourState;
            this.cbxMatchCase.tbImageBackground = null;
            this.cbxMatchCase.tbImageBackgroundState = Components.ImageState.TwoState;
            this.cbxMatchCase.tbImageCheckedMouseDown = null;
            this.cbxMatchCase.tbImageCheckedMouseHover = null;
            this.cbxMatchCase.tbImageCheckedMouseLeave = null;
            this.cbxMatchCase.tbImageUnCheckedMouseDown = null;
            this.cbxMatchCase.tbImageUnCheckedMouseHover = null;
            this.cbxMatchCase.tbImageUnCheckedMouseLeave = null;
            this.cbxMatchCase.tbReadOnly = false;
            this.cbxMatchCase.tbShadow = false;
            this.cbxMatchCase.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.cbxMatchCase.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.cbxMatchCase.tbSplit = "";
            this.cbxMatchCase.tbText = "";
            this.cbxMatchCase.Text = "区分大小写";
            this.cbxMatchCase.UseVisualStyleBackColor = true;
            //
            //btnPrevious
            //
            this.btnPrevious.BackColor = global::System.Drawing.Color.Transparent;
            this.btnPrevious.BindingForm = null;
            this.btnPrevious.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.Location = new global::System.Drawing.Point(373, 8);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Padding = new global::System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnPrevious.Selectable = true;
            this.btnPrevious.Size = new global::System.Drawing.Size(69, 23);
            this.btnPrevious.TabIndex = 4;
            this.btnPrevious.tbAdriftIconWhenHover = false;
            this.btnPrevious.tbAutoSize = false;
            this.btnPrevious.tbAutoSizeEx = true;
            this.btnPrevious.tbBackgroundImage = null;
            this.btnPrevious.tbBackgroundImageState = Components.ImageState.OneState;
            this.btnPrevious.tbBadgeNumber = 0;
            this.btnPrevious.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btnPrevious.tbIconHoldPlace = true;
            this.btnPrevious.tbIconImage = global::quameVik.My.Resources.Resources.file_icon_searchprevious;
            this.btnPrevious.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrevious.tbIconImageState = Components.ImageState.OneState;
            this.btnPrevious.tbIconMore = false;
            this.btnPrevious.tbIconMouseDown = null;
            this.btnPrevious.tbIconMouseHover = null;
            this.btnPrevious.tbIconMouseLeave = global::quameVik.My.Resources.Resources.file_icon_searchprevious;
            this.btnPrevious.tbIconPlaceText = 2;
            this.btnPrevious.tbImageMouseDown = global::quameVik.My.Resources.Resources.contact_btn_hover;
            this.btnPrevious.tbImageMouseHover = global::quameVik.My.Resources.Resources.contact_btn_down;
            this.btnPrevious.tbImageMouseLeave = null;
            this.btnPrevious.tbShadow = false;
            this.btnPrevious.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnPrevious.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btnPrevious.tbShowToolTipOnButton = false;
            this.btnPrevious.tbSplit = "10,l3";
            this.btnPrevious.tbText = "上一个";
            this.btnPrevious.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrevious.tbTextColor = global::System.Drawing.Color.Black;
            this.btnPrevious.tbTextColorDisable = global::System.Drawing.Color.Black;
            this.btnPrevious.tbTextColorDown = global::System.Drawing.Color.Black;
            this.btnPrevious.tbTextColorHover = global::System.Drawing.Color.Black;
            this.btnPrevious.tbTextEnable = false;
            this.btnPrevious.tbTextMouseDownPlace = 0;
            this.btnPrevious.tbToolTip = "";
            this.btnPrevious.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnPrevious.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //btnNext
            //
            this.btnNext.BackColor = global::System.Drawing.Color.Transparent;
            this.btnNext.BindingForm = null;
            this.btnNext.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Location = new global::System.Drawing.Point(297, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Padding = new global::System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnNext.Selectable = true;
            this.btnNext.Size = new global::System.Drawing.Size(69, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.tbAdriftIconWhenHover = false;
            this.btnNext.tbAutoSize = false;
            this.btnNext.tbAutoSizeEx = true;
            this.btnNext.tbBackgroundImage = null;
            this.btnNext.tbBackgroundImageState = Components.ImageState.OneState;
            this.btnNext.tbBadgeNumber = 0;
            this.btnNext.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btnNext.tbIconHoldPlace = true;
            this.btnNext.tbIconImage = global::quameVik.My.Resources.Resources.file_icon_searchnext;
            this.btnNext.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.tbIconImageState = Components.ImageState.OneState;
            this.btnNext.tbIconMore = false;
            this.btnNext.tbIconMouseDown = null;
            this.btnNext.tbIconMouseHover = null;
            this.btnNext.tbIconMouseLeave = global::quameVik.My.Resources.Resources.file_icon_searchnext;
            this.btnNext.tbIconPlaceText = 2;
            this.btnNext.tbImageMouseDown = global::quameVik.My.Resources.Resources.contact_btn_hover;
            this.btnNext.tbImageMouseHover = global::quameVik.My.Resources.Resources.contact_btn_down;
            this.btnNext.tbImageMouseLeave = null;
            this.btnNext.tbShadow = false;
            this.btnNext.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnNext.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btnNext.tbShowToolTipOnButton = false;
            this.btnNext.tbSplit = "13,l3";
            this.btnNext.tbText = "下一个";
            this.btnNext.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.tbTextColor = global::System.Drawing.Color.Black;
            this.btnNext.tbTextColorDisable = global::System.Drawing.Color.Black;
            this.btnNext.tbTextColorDown = global::System.Drawing.Color.Black;
            this.btnNext.tbTextColorHover = global::System.Drawing.Color.Black;
            this.btnNext.tbTextEnable = false;
            this.btnNext.tbTextMouseDownPlace = 0;
            this.btnNext.tbToolTip = "";
            this.btnNext.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnNext.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //btnCloseLookUp
            //
            this.btnCloseLookUp.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseLookUp.BackColor = global::System.Drawing.Color.Transparent;
            this.btnCloseLookUp.BindingForm = null;
            this.btnCloseLookUp.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseLookUp.Location = new global::System.Drawing.Point(820, 12);
            this.btnCloseLookUp.Name = "btnCloseLookUp";
            this.btnCloseLookUp.Padding = new global::System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnCloseLookUp.Selectable = true;
            this.btnCloseLookUp.Size = new global::System.Drawing.Size(15, 15);
            this.btnCloseLookUp.TabIndex = 0;
            this.btnCloseLookUp.tbAdriftIconWhenHover = false;
            this.btnCloseLookUp.tbAutoSize = true;
            this.btnCloseLookUp.tbAutoSizeEx = false;
            this.btnCloseLookUp.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_3_cancel;
            this.btnCloseLookUp.tbBackgroundImageState = Components.ImageState.ThreeState;
            this.btnCloseLookUp.tbBadgeNumber = 0;
            this.btnCloseLookUp.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btnCloseLookUp.tbIconHoldPlace = true;
            this.btnCloseLookUp.tbIconImage = null;
            this.btnCloseLookUp.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseLookUp.tbIconImageState = Components.ImageState.OneState;
            this.btnCloseLookUp.tbIconMore = false;
            this.btnCloseLookUp.tbIconMouseDown = null;
            this.btnCloseLookUp.tbIconMouseHover = null;
            this.btnCloseLookUp.tbIconMouseLeave = null;
            this.btnCloseLookUp.tbIconPlaceText = 2;
            this.btnCloseLookUp.tbImageMouseDown = null;
            this.btnCloseLookUp.tbImageMouseHover = null;
            this.btnCloseLookUp.tbImageMouseLeave = null;
            this.btnCloseLookUp.tbShadow = false;
            this.btnCloseLookUp.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnCloseLookUp.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btnCloseLookUp.tbShowToolTipOnButton = false;
            this.btnCloseLookUp.tbSplit = "22,l5";
            this.btnCloseLookUp.tbText = "";
            this.btnCloseLookUp.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseLookUp.tbTextColor = global::System.Drawing.Color.White;
            this.btnCloseLookUp.tbTextColorDisable = global::System.Drawing.Color.White;
            this.btnCloseLookUp.tbTextColorDown = global::System.Drawing.Color.White;
            this.btnCloseLookUp.tbTextColorHover = global::System.Drawing.Color.White;
            this.btnCloseLookUp.tbTextEnable = false;
            this.btnCloseLookUp.tbTextMouseDownPlace = 0;
            this.btnCloseLookUp.tbToolTip = "";
            this.btnCloseLookUp.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnCloseLookUp.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //pnlTop
            //
            this.pnlTop.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right))));
            this.pnlTop.Controls.Add(this.btnSaveToDevice);
            this.pnlTop.Controls.Add(this.btnSearch);
            this.pnlTop.Controls.Add(this.btnSave);
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Location = new global::System.Drawing.Point(1, 32);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new global::System.Drawing.Size(846, 31);
            this.pnlTop.SizeMode = Components.tbPanel.tbSizeMode.StretchImage;
            this.pnlTop.TabIndex = 19;
            this.pnlTop.tbBackgroundImage = global::quameVik.My.Resources.Resources.pnl_bg_navigation;
            this.pnlTop.tbShowWatermark = false;
            this.pnlTop.tbSplit = "";
            this.pnlTop.tbWatermark = null;
            this.pnlTop.tbWatermarkAlign = global::System.Drawing.ContentAlignment.TopLeft;
            this.pnlTop.tbWatermarkLocation = new global::System.Drawing.Point(0, 0);
            //
            //btnSaveToDevice
            //
            this.btnSaveToDevice.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.btnSaveToDevice.BackColor = global::System.Drawing.Color.Transparent;
            this.btnSaveToDevice.BindingForm = null;
            this.btnSaveToDevice.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveToDevice.Location = new global::System.Drawing.Point(11, 4);
            this.btnSaveToDevice.Name = "btnSaveToDevice";
            this.btnSaveToDevice.Padding = new global::System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnSaveToDevice.Selectable = true;
            this.btnSaveToDevice.Size = new global::System.Drawing.Size(39, 23);
            this.btnSaveToDevice.TabIndex = 16;
            this.btnSaveToDevice.tbAdriftIconWhenHover = false;
            this.btnSaveToDevice.tbAutoSize = false;
            this.btnSaveToDevice.tbAutoSizeEx = true;
            this.btnSaveToDevice.tbBackgroundImage = null;
            this.btnSaveToDevice.tbBackgroundImageState = Components.ImageState.FourState;
            this.btnSaveToDevice.tbBadgeNumber = 0;
            this.btnSaveToDevice.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btnSaveToDevice.tbIconHoldPlace = true;
            this.btnSaveToDevice.tbIconImage = null;
            this.btnSaveToDevice.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveToDevice.tbIconImageState = Components.ImageState.FourState;
            this.btnSaveToDevice.tbIconMore = false;
            this.btnSaveToDevice.tbIconMouseDown = null;
            this.btnSaveToDevice.tbIconMouseHover = null;
            this.btnSaveToDevice.tbIconMouseLeave = null;
            this.btnSaveToDevice.tbIconPlaceText = 2;
            this.btnSaveToDevice.tbImageMouseDown = null;
            this.btnSaveToDevice.tbImageMouseHover = null;
            this.btnSaveToDevice.tbImageMouseLeave = null;
            this.btnSaveToDevice.tbShadow = false;
            this.btnSaveToDevice.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnSaveToDevice.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btnSaveToDevice.tbShowToolTipOnButton = false;
            this.btnSaveToDevice.tbSplit = "1";
            this.btnSaveToDevice.tbText = "保存到";
            this.btnSaveToDevice.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveToDevice.tbTextColor = global::System.Drawing.Color.FromArgb(82, 82, 82);
            this.btnSaveToDevice.tbTextColorDisable = global::System.Drawing.Color.FromArgb(189, 195, 204);
            this.btnSaveToDevice.tbTextColorDown = global::System.Drawing.Color.FromArgb(22, 22, 22);
            this.btnSaveToDevice.tbTextColorHover = global::System.Drawing.Color.FromArgb(22, 22, 22);
            this.btnSaveToDevice.tbTextEnable = false;
            this.btnSaveToDevice.tbTextMouseDownPlace = 2;
            this.btnSaveToDevice.tbToolTip = "";
            this.btnSaveToDevice.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnSaveToDevice.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //btnSearch
            //
            this.btnSearch.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.btnSearch.BackColor = global::System.Drawing.Color.Transparent;
            this.btnSearch.BindingForm = null;
            this.btnSearch.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Location = new global::System.Drawing.Point(108, 4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Padding = new global::System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnSearch.Selectable = true;
            this.btnSearch.Size = new global::System.Drawing.Size(39, 23);
            this.btnSearch.TabIndex = 15;
            this.btnSearch.tbAdriftIconWhenHover = false;
            this.btnSearch.tbAutoSize = false;
            this.btnSearch.tbAutoSizeEx = true;
            this.btnSearch.tbBackgroundImage = null;
            this.btnSearch.tbBackgroundImageState = Components.ImageState.FourState;
            this.btnSearch.tbBadgeNumber = 0;
            this.btnSearch.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btnSearch.tbIconHoldPlace = true;
            this.btnSearch.tbIconImage = null;
            this.btnSearch.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.tbIconImageState = Components.ImageState.FourState;
            this.btnSearch.tbIconMore = false;
            this.btnSearch.tbIconMouseDown = null;
            this.btnSearch.tbIconMouseHover = null;
            this.btnSearch.tbIconMouseLeave = null;
            this.btnSearch.tbIconPlaceText = 2;
            this.btnSearch.tbImageMouseDown = null;
            this.btnSearch.tbImageMouseHover = null;
            this.btnSearch.tbImageMouseLeave = null;
            this.btnSearch.tbShadow = false;
            this.btnSearch.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnSearch.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btnSearch.tbShowToolTipOnButton = false;
            this.btnSearch.tbSplit = "15,l5";
            this.btnSearch.tbText = "搜索";
            this.btnSearch.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.tbTextColor = global::System.Drawing.Color.FromArgb(82, 82, 82);
            this.btnSearch.tbTextColorDisable = global::System.Drawing.Color.FromArgb(189, 195, 204);
            this.btnSearch.tbTextColorDown = global::System.Drawing.Color.FromArgb(22, 22, 22);
            this.btnSearch.tbTextColorHover = global::System.Drawing.Color.FromArgb(22, 22, 22);
            this.btnSearch.tbTextEnable = false;
            this.btnSearch.tbTextMouseDownPlace = 2;
            this.btnSearch.tbToolTip = "";
            this.btnSearch.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnSearch.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //btnSave
            //
            this.btnSave.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.btnSave.BackColor = global::System.Drawing.Color.Transparent;
            this.btnSave.BindingForm = null;
            this.btnSave.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new global::System.Drawing.Point(59, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Padding = new global::System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnSave.Selectable = true;
            this.btnSave.Size = new global::System.Drawing.Size(16, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.tbAdriftIconWhenHover = false;
            this.btnSave.tbAutoSize = false;
            this.btnSave.tbAutoSizeEx = true;
            this.btnSave.tbBackgroundImage = null;
            this.btnSave.tbBackgroundImageState = Components.ImageState.FourState;
            this.btnSave.tbBadgeNumber = 0;
            this.btnSave.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btnSave.tbIconHoldPlace = true;
            this.btnSave.tbIconImage = null;
            this.btnSave.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.tbIconImageState = Components.ImageState.FourState;
            this.btnSave.tbIconMore = true;
            this.btnSave.tbIconMouseDown = null;
            this.btnSave.tbIconMouseHover = null;
            this.btnSave.tbIconMouseLeave = null;
            this.btnSave.tbIconPlaceText = 2;
            this.btnSave.tbImageMouseDown = null;
            this.btnSave.tbImageMouseHover = null;
            this.btnSave.tbImageMouseLeave = null;
            this.btnSave.tbShadow = false;
            this.btnSave.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnSave.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btnSave.tbShowToolTipOnButton = false;
            this.btnSave.tbSplit = "";
            this.btnSave.tbText = "";
            this.btnSave.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.tbTextColor = global::System.Drawing.Color.FromArgb(82, 82, 82);
            this.btnSave.tbTextColorDisable = global::System.Drawing.Color.FromArgb(189, 195, 204);
            this.btnSave.tbTextColorDown = global::System.Drawing.Color.FromArgb(22, 22, 22);
            this.btnSave.tbTextColorHover = global::System.Drawing.Color.FromArgb(22, 22, 22);
            this.btnSave.tbTextEnable = false;
            this.btnSave.tbTextMouseDownPlace = 2;
            this.btnSave.tbToolTip = "";
            this.btnSave.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnSave.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //btnRefresh
            //
            this.btnRefresh.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
            this.btnRefresh.BackColor = global::System.Drawing.Color.Transparent;
            this.btnRefresh.BindingForm = null;
            this.btnRefresh.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefresh.Location = new global::System.Drawing.Point(819, 7);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new global::System.Windows.Forms.Padding(5, 2, 5, 2);
            this.btnRefresh.Selectable = true;
            this.btnRefresh.Size = new global::System.Drawing.Size(16, 16);
            this.btnRefresh.TabIndex = 13;
            this.btnRefresh.tbAdriftIconWhenHover = false;
            this.btnRefresh.tbAutoSize = false;
            this.btnRefresh.tbAutoSizeEx = true;
            this.btnRefresh.tbBackgroundImage = global::quameVik.My.Resources.Resources.btn_4_refresh;
            this.btnRefresh.tbBackgroundImageState = Components.ImageState.FourState;
            this.btnRefresh.tbBadgeNumber = 0;
            this.btnRefresh.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btnRefresh.tbIconHoldPlace = true;
            this.btnRefresh.tbIconImage = null;
            this.btnRefresh.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.tbIconImageState = Components.ImageState.OneState;
            this.btnRefresh.tbIconMore = false;
            this.btnRefresh.tbIconMouseDown = null;
            this.btnRefresh.tbIconMouseHover = null;
            this.btnRefresh.tbIconMouseLeave = null;
            this.btnRefresh.tbIconPlaceText = 2;
            this.btnRefresh.tbImageMouseDown = null;
            this.btnRefresh.tbImageMouseHover = null;
            this.btnRefresh.tbImageMouseLeave = null;
            this.btnRefresh.tbShadow = false;
            this.btnRefresh.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btnRefresh.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btnRefresh.tbShowToolTipOnButton = false;
            this.btnRefresh.tbSplit = "0";
            this.btnRefresh.tbText = "";
            this.btnRefresh.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.tbTextColor = global::System.Drawing.Color.Black;
            this.btnRefresh.tbTextColorDisable = global::System.Drawing.Color.Black;
            this.btnRefresh.tbTextColorDown = global::System.Drawing.Color.Black;
            this.btnRefresh.tbTextColorHover = global::System.Drawing.Color.Black;
            this.btnRefresh.tbTextEnable = false;
            this.btnRefresh.tbTextMouseDownPlace = 0;
            this.btnRefresh.tbToolTip = "";
            this.btnRefresh.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btnRefresh.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //lblStatus
            //
            this.lblStatus.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.BackColor = global::System.Drawing.Color.Transparent;
            this.lblStatus.ForeColor = global::System.Drawing.Color.FromArgb(131, 153, 176);
            this.lblStatus.Location = new global::System.Drawing.Point(37, 593);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new global::System.Drawing.Size(775, 16);
            this.lblStatus.TabIndex = 21;
            this.lblStatus.Text = "";
            this.lblStatus.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            //
            //btn_close
            //
            this.btn_close.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.BackColor = global::System.Drawing.Color.Transparent;
            this.btn_close.BindingForm = null;
            this.btn_close.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Location = new global::System.Drawing.Point(821, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Padding = new global::System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btn_close.Selectable = true;
            this.btn_close.Size = new global::System.Drawing.Size(24, 24);
            this.btn_close.TabIndex = 24;
            this.btn_close.tbAdriftIconWhenHover = false;
            this.btn_close.tbAutoSize = false;
            this.btn_close.tbAutoSizeEx = false;
            this.btn_close.tbBackgroundImage = null;
            this.btn_close.tbBackgroundImageState = Components.ImageState.OneState;
            this.btn_close.tbBadgeNumber = 0;
            this.btn_close.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btn_close.tbIconHoldPlace = true;
            this.btn_close.tbIconImage = null;
            this.btn_close.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_close.tbIconImageState = Components.ImageState.OneState;
            this.btn_close.tbIconMore = false;
            this.btn_close.tbIconMouseDown = null;
            this.btn_close.tbIconMouseHover = null;
            this.btn_close.tbIconMouseLeave = null;
            this.btn_close.tbIconPlaceText = 2;
            this.btn_close.tbImageMouseDown = null;
            this.btn_close.tbImageMouseHover = null;
            this.btn_close.tbImageMouseLeave = null;
            this.btn_close.tbShadow = false;
            this.btn_close.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btn_close.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btn_close.tbShowToolTipOnButton = false;
            this.btn_close.tbSplit = "";
            this.btn_close.tbText = "";
            this.btn_close.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_close.tbTextColor = global::System.Drawing.Color.White;
            this.btn_close.tbTextColorDisable = global::System.Drawing.Color.White;
            this.btn_close.tbTextColorDown = global::System.Drawing.Color.White;
            this.btn_close.tbTextColorHover = global::System.Drawing.Color.White;
            this.btn_close.tbTextEnable = false;
            this.btn_close.tbTextMouseDownPlace = 0;
            this.btn_close.tbToolTip = "";
            this.btn_close.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btn_close.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //btn_normal
            //
            this.btn_normal.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btn_normal.BackColor = global::System.Drawing.Color.Transparent;
            this.btn_normal.BindingForm = null;
            this.btn_normal.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_normal.Location = new global::System.Drawing.Point(791, 2);
            this.btn_normal.Name = "btn_normal";
            this.btn_normal.Padding = new global::System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btn_normal.Selectable = true;
            this.btn_normal.Size = new global::System.Drawing.Size(24, 24);
            this.btn_normal.TabIndex = 23;
            this.btn_normal.tbAdriftIconWhenHover = false;
            this.btn_normal.tbAutoSize = false;
            this.btn_normal.tbAutoSizeEx = false;
            this.btn_normal.tbBackgroundImage = null;
            this.btn_normal.tbBackgroundImageState = Components.ImageState.OneState;
            this.btn_normal.tbBadgeNumber = 0;
            this.btn_normal.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btn_normal.tbIconHoldPlace = true;
            this.btn_normal.tbIconImage = null;
            this.btn_normal.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_normal.tbIconImageState = Components.ImageState.OneState;
            this.btn_normal.tbIconMore = false;
            this.btn_normal.tbIconMouseDown = null;
            this.btn_normal.tbIconMouseHover = null;
            this.btn_normal.tbIconMouseLeave = null;
            this.btn_normal.tbIconPlaceText = 2;
            this.btn_normal.tbImageMouseDown = null;
            this.btn_normal.tbImageMouseHover = null;
            this.btn_normal.tbImageMouseLeave = null;
            this.btn_normal.tbShadow = false;
            this.btn_normal.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btn_normal.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btn_normal.tbShowToolTipOnButton = false;
            this.btn_normal.tbSplit = "";
            this.btn_normal.tbText = "";
            this.btn_normal.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_normal.tbTextColor = global::System.Drawing.Color.White;
            this.btn_normal.tbTextColorDisable = global::System.Drawing.Color.White;
            this.btn_normal.tbTextColorDown = global::System.Drawing.Color.White;
            this.btn_normal.tbTextColorHover = global::System.Drawing.Color.White;
            this.btn_normal.tbTextEnable = false;
            this.btn_normal.tbTextMouseDownPlace = 0;
            this.btn_normal.tbToolTip = "";
            this.btn_normal.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btn_normal.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //rtbShowFile
            //
            this.rtbShowFile.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.rtbShowFile.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.rtbShowFile.Font = new global::System.Drawing.Font("宋体", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbShowFile.HideSelection = false;
            this.rtbShowFile.Location = new global::System.Drawing.Point(0, 0);
            this.rtbShowFile.Margin = new global::System.Windows.Forms.Padding(0);
            this.rtbShowFile.Name = "rtbShowFile";
            this.rtbShowFile.Size = new global::System.Drawing.Size(846, 486);
            this.rtbShowFile.TabIndex = 17;
            this.rtbShowFile.TabStop = false;
            this.rtbShowFile.Text = "";
            //
            //munSave
            //
            this.munSave.DropShadowEnabled = false;
            this.munSave.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { this.menuSaveAndClose, this.menuSaveToPC });
            this.munSave.Name = "contextMenuStrip1";
            this.munSave.Size = new global::System.Drawing.Size(135, 48);
            this.munSave.tbBackColor = global::System.Drawing.Color.White;
            this.munSave.tbBorderColor = global::System.Drawing.Color.FromArgb(182, 192, 201);
            this.munSave.tbSelectedItemBackColor = global::System.Drawing.Color.FromArgb(31, 143, 219);
            this.munSave.tbSelectedItemForeColor = global::System.Drawing.Color.White;
            //
            //menuSaveAndClose
            //
            this.menuSaveAndClose.Name = "menuSaveAndClose";
            this.menuSaveAndClose.Size = new global::System.Drawing.Size(134, 22);
            this.menuSaveAndClose.Text = "保存并关闭";
            //
            //menuSaveToPC
            //
            this.menuSaveToPC.Name = "menuSaveToPC";
            this.menuSaveToPC.Size = new global::System.Drawing.Size(134, 22);
            this.menuSaveToPC.Text = "保存到电脑";
            //
            //tlpMain
            //
            this.tlpMain.Anchor = (global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right));
            this.tlpMain.BackColor = global::System.Drawing.Color.Transparent;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.rtbShowFile, 0, 0);
            this.tlpMain.Controls.Add(this.pnlLookUp, 0, 1);
            this.tlpMain.Location = new global::System.Drawing.Point(1, 63);
            this.tlpMain.Margin = new global::System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpMain.Size = new global::System.Drawing.Size(846, 525);
            this.tlpMain.TabIndex = 26;
            //
            //btn_minimize
            //
            this.btn_minimize.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right));
            this.btn_minimize.BackColor = global::System.Drawing.Color.Transparent;
            this.btn_minimize.BindingForm = null;
            this.btn_minimize.Font = new global::System.Drawing.Font("微软雅黑", 9.0F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_minimize.Location = new global::System.Drawing.Point(761, 2);
            this.btn_minimize.Name = "btn_minimize";
            this.btn_minimize.Padding = new global::System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btn_minimize.Selectable = true;
            this.btn_minimize.Size = new global::System.Drawing.Size(24, 24);
            this.btn_minimize.TabIndex = 22;
            this.btn_minimize.tbAdriftIconWhenHover = false;
            this.btn_minimize.tbAutoSize = false;
            this.btn_minimize.tbAutoSizeEx = false;
            this.btn_minimize.tbBackgroundImage = null;
            this.btn_minimize.tbBackgroundImageState = Components.ImageState.OneState;
            this.btn_minimize.tbBadgeNumber = 0;
            this.btn_minimize.tbBadgeNumberOffset = new global::System.Drawing.Point(0, 0);
            this.btn_minimize.tbIconHoldPlace = true;
            this.btn_minimize.tbIconImage = null;
            this.btn_minimize.tbIconImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_minimize.tbIconImageState = Components.ImageState.OneState;
            this.btn_minimize.tbIconMore = false;
            this.btn_minimize.tbIconMouseDown = null;
            this.btn_minimize.tbIconMouseHover = null;
            this.btn_minimize.tbIconMouseLeave = null;
            this.btn_minimize.tbIconPlaceText = 2;
            this.btn_minimize.tbImageMouseDown = null;
            this.btn_minimize.tbImageMouseHover = null;
            this.btn_minimize.tbImageMouseLeave = null;
            this.btn_minimize.tbShadow = false;
            this.btn_minimize.tbShadowColor = global::System.Drawing.Color.FromArgb(22, 74, 160);
            this.btn_minimize.tbShadowOffset = new global::System.Drawing.Point(1, 1);
            this.btn_minimize.tbShowToolTipOnButton = false;
            this.btn_minimize.tbSplit = "";
            this.btn_minimize.tbText = "";
            this.btn_minimize.tbTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_minimize.tbTextColor = global::System.Drawing.Color.White;
            this.btn_minimize.tbTextColorDisable = global::System.Drawing.Color.White;
            this.btn_minimize.tbTextColorDown = global::System.Drawing.Color.White;
            this.btn_minimize.tbTextColorHover = global::System.Drawing.Color.White;
            this.btn_minimize.tbTextEnable = false;
            this.btn_minimize.tbTextMouseDownPlace = 0;
            this.btn_minimize.tbToolTip = "";
            this.btn_minimize.tbToolTipColor = global::System.Drawing.Color.FromArgb(122, 117, 117);
            this.btn_minimize.tbToolTipFont = new global::System.Drawing.Font("微软雅黑", 9.0F);
            //
            //frmPlistEdit
            //
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new global::System.Drawing.Size(848, 615);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_normal);
            this.Controls.Add(this.btn_minimize);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tlpMain);
            this.FilletRadius = 6;
            this.MinimumSize = new global::System.Drawing.Size(20, 66);
            this.Name = "frmPlistEdit";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.tbGuiBackground = global::quameVik.My.Resources.Resources.frm_bg_state;
            this.tbSplit = "7,l7,r7,t64,b7,x119,x136,x153";
            this.tbTitleBackColor = global::System.Drawing.Color.Transparent;
            this.Text = "plist浏览和编辑";
            this.pnlLookUp.ResumeLayout(false);
            this.pnlLookUp.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.munSave.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
