namespace quameVik
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmDeviceApp : Components.tbBaseGuiForm
    {
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlContainer = new Components.tbPanel();
            pbLoading = new System.Windows.Forms.PictureBox();
            btnUninstall = new Components.tbButton();
            btnBackup = new Components.tbButton();
            pnlTop = new Components.tbPanel();
            btnViewList = new Components.tbRadioButton();
            btnInstall = new Components.tbButton();
            btnViewLargeIcon = new Components.tbRadioButton();
            btnRefresh = new Components.tbButton();
            menuDeviceApp = new Components.tbContextMenuStrip(components);
            tsmBackup = new System.Windows.Forms.ToolStripMenuItem();
            tsmUninstall = new System.Windows.Forms.ToolStripMenuItem();
            tpnlContent = new System.Windows.Forms.TableLayoutPanel();
            txtSearch = new Components.tbSearch();
            tipDgvCell = new System.Windows.Forms.ToolTip(components);
            pnlLoading = new System.Windows.Forms.Panel();
            lblLoading = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)pbLoading).BeginInit();
            pnlTop.SuspendLayout();
            menuDeviceApp.SuspendLayout();
            tpnlContent.SuspendLayout();
            pnlLoading.SuspendLayout();
            SuspendLayout();
            // 
            // pnlContainer
            // 
            pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlContainer.Location = new System.Drawing.Point(0, 32);
            pnlContainer.Margin = new System.Windows.Forms.Padding(0);
            pnlContainer.Name = "pnlContainer";
            pnlContainer.Size = new System.Drawing.Size(800, 568);
            pnlContainer.SizeMode = Components.tbPanel.tbSizeMode.StretchImage;
            pnlContainer.TabIndex = 2;
            pnlContainer.tbBackgroundImage = null;
            pnlContainer.tbRepeat = false;
            pnlContainer.tbSplit = "2, 2, 2, 2";
            pnlContainer.tbWatermark = null;
            pnlContainer.tbWatermarkAlignment = System.Drawing.ContentAlignment.TopLeft;
            pnlContainer.tbWatermarkLocation = new System.Drawing.Point(0, 0);
            // 
            // pbLoading
            // 
            pbLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            pbLoading.Image = My.Resources.Resources.pnl_loading;
            pbLoading.Location = new System.Drawing.Point(85, 288);
            pbLoading.Margin = new System.Windows.Forms.Padding(0);
            pbLoading.Name = "pbLoading";
            pbLoading.Size = new System.Drawing.Size(24, 24);
            pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbLoading.TabIndex = 0;
            pbLoading.TabStop = false;
            // 
            // btnUninstall
            // 
            btnUninstall.BackColor = System.Drawing.Color.Transparent;
            btnUninstall.BindingForm = null;
            btnUninstall.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnUninstall.Location = new System.Drawing.Point(209, 5);
            btnUninstall.Margin = new System.Windows.Forms.Padding(0);
            btnUninstall.Name = "btnUninstall";
            btnUninstall.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            btnUninstall.Selectable = true;
            btnUninstall.Size = new System.Drawing.Size(78, 23);
            btnUninstall.TabIndex = 2;
            btnUninstall.tbAdriftIconWhenHover = false;
            btnUninstall.tbAutoSize = false;
            btnUninstall.tbAutoSizeEx = true;
            btnUninstall.tbBackgroundImage = null;
            btnUninstall.tbBackgroundImageState = Components.ImageState.OneState;
            btnUninstall.tbBadgeNumber = 0;
            btnUninstall.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            btnUninstall.tbEndEllipsis = false;
            btnUninstall.tbIconHoldPlace = true;
            btnUninstall.tbIconImage = null;
            btnUninstall.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnUninstall.tbIconImageState = Components.ImageState.OneState;
            btnUninstall.tbIconMore = false;
            btnUninstall.tbIconMouseDown = null;
            btnUninstall.tbIconMouseHover = null;
            btnUninstall.tbIconMouseLeave = null;
            btnUninstall.tbIconPlaceText = 2;
            btnUninstall.tbImageMouseDown = null;
            btnUninstall.tbImageMouseHover = null;
            btnUninstall.tbImageMouseLeave = null;
            btnUninstall.tbShadow = false;
            btnUninstall.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            btnUninstall.tbShadowOffset = new System.Drawing.Point(1, 1);
            btnUninstall.tbShowToolTipOnButton = false;
            btnUninstall.tbSplit = "2, 2, 2, 2";
            btnUninstall.tbText = "卸载应用";
            btnUninstall.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnUninstall.tbTextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnUninstall.tbTextColorDisable = System.Drawing.Color.LightGray;
            btnUninstall.tbTextColorDown = System.Drawing.Color.FromArgb(22, 22, 22);
            btnUninstall.tbTextColorHover = System.Drawing.Color.FromArgb(22, 22, 22);
            btnUninstall.tbTextEnable = false;
            btnUninstall.tbTextMouseDownPlace = 2;
            btnUninstall.tbToolTip = "";
            btnUninstall.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            btnUninstall.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9F);
            btnUninstall.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBackup
            // 
            btnBackup.BackColor = System.Drawing.Color.Transparent;
            btnBackup.BindingForm = null;
            btnBackup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnBackup.Location = new System.Drawing.Point(116, 5);
            btnBackup.Margin = new System.Windows.Forms.Padding(0);
            btnBackup.Name = "btnBackup";
            btnBackup.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            btnBackup.Selectable = true;
            btnBackup.Size = new System.Drawing.Size(57, 23);
            btnBackup.TabIndex = 1;
            btnBackup.tbAdriftIconWhenHover = false;
            btnBackup.tbAutoSize = false;
            btnBackup.tbAutoSizeEx = true;
            btnBackup.tbBackgroundImage = null;
            btnBackup.tbBackgroundImageState = Components.ImageState.OneState;
            btnBackup.tbBadgeNumber = 0;
            btnBackup.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            btnBackup.tbEndEllipsis = false;
            btnBackup.tbIconHoldPlace = true;
            btnBackup.tbIconImage = null;
            btnBackup.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnBackup.tbIconImageState = Components.ImageState.OneState;
            btnBackup.tbIconMore = false;
            btnBackup.tbIconMouseDown = null;
            btnBackup.tbIconMouseHover = null;
            btnBackup.tbIconMouseLeave = null;
            btnBackup.tbIconPlaceText = 2;
            btnBackup.tbImageMouseDown = null;
            btnBackup.tbImageMouseHover = null;
            btnBackup.tbImageMouseLeave = null;
            btnBackup.tbShadow = false;
            btnBackup.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            btnBackup.tbShadowOffset = new System.Drawing.Point(1, 1);
            btnBackup.tbShowToolTipOnButton = false;
            btnBackup.tbSplit = "2, 2, 2, 2";
            btnBackup.tbText = "备份";
            btnBackup.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnBackup.tbTextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnBackup.tbTextColorDisable = System.Drawing.Color.LightGray;
            btnBackup.tbTextColorDown = System.Drawing.Color.FromArgb(22, 22, 22);
            btnBackup.tbTextColorHover = System.Drawing.Color.FromArgb(22, 22, 22);
            btnBackup.tbTextEnable = false;
            btnBackup.tbTextMouseDownPlace = 2;
            btnBackup.tbToolTip = "";
            btnBackup.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            btnBackup.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9F);
            btnBackup.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTop
            // 
            pnlTop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlTop.BackColor = System.Drawing.Color.FromArgb(236, 239, 244);
            pnlTop.Controls.Add(btnViewLargeIcon);
            pnlTop.Controls.Add(btnViewList);
            pnlTop.Controls.Add(btnRefresh);
            pnlTop.Controls.Add(txtSearch);
            pnlTop.Controls.Add(btnUninstall);
            pnlTop.Controls.Add(btnBackup);
            pnlTop.Controls.Add(btnInstall);
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Margin = new System.Windows.Forms.Padding(0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(800, 32);
            pnlTop.SizeMode = Components.tbPanel.tbSizeMode.StretchImage;
            pnlTop.TabIndex = 0;
            pnlTop.tbBackgroundImage = My.Resources.Resources.pnl_bg_navigation;
            pnlTop.tbShowWatermark = false;
            pnlTop.tbSplit = "2, 2, 2, 2";
            pnlTop.tbWatermark = null;
            pnlTop.tbWatermarkAlignment = System.Drawing.ContentAlignment.TopLeft;
            pnlTop.tbWatermarkLocation = new System.Drawing.Point(0, 0);
            // 
            // btnViewLargeIcon
            // 
            btnViewLargeIcon.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btnViewLargeIcon.Appearance = System.Windows.Forms.Appearance.Button;
            btnViewLargeIcon.ForeColor_Checked = System.Drawing.SystemColors.ControlText;
            btnViewLargeIcon.Location = new System.Drawing.Point(591, 6);
            btnViewLargeIcon.Name = "btnViewLargeIcon";
            btnViewLargeIcon.Size = new System.Drawing.Size(26, 21);
            btnViewLargeIcon.TabIndex = 18;
            btnViewLargeIcon.TabStop = true;
            btnViewLargeIcon.tbAdriftIconWhenHover = false;
            btnViewLargeIcon.tbAutoSize = false;
            btnViewLargeIcon.tbAutoSizeEx = false;
            btnViewLargeIcon.tbBadgeNumber = 0;
            btnViewLargeIcon.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            btnViewLargeIcon.tbIconCheckedMouseDown = null;
            btnViewLargeIcon.tbIconCheckedMouseHover = null;
            btnViewLargeIcon.tbIconCheckedMouseLeave = null;
            btnViewLargeIcon.tbIconHoldPlace = true;
            btnViewLargeIcon.tbIconImage = null;
            btnViewLargeIcon.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnViewLargeIcon.tbIconImageState = Components.ImageState.OneState;
            btnViewLargeIcon.tbIconMore = false;
            btnViewLargeIcon.tbIconPlaceText = 5;
            btnViewLargeIcon.tbIconReadOnly = null;
            btnViewLargeIcon.tbIconReadOnlyState = Components.ImageState.OneState;
            btnViewLargeIcon.tbIconUnCheckedMouseDown = null;
            btnViewLargeIcon.tbIconUnCheckedMouseHover = null;
            btnViewLargeIcon.tbIconUnCheckedMouseLeave = null;
            btnViewLargeIcon.tbImageBackground = null;
            btnViewLargeIcon.tbImageBackgroundState = Components.ImageState.TwoState;
            btnViewLargeIcon.tbImageCheckedMouseDown = null;
            btnViewLargeIcon.tbImageCheckedMouseHover = null;
            btnViewLargeIcon.tbImageCheckedMouseLeave = My.Resources.Resources.btn_viewlargeicon_checked;
            btnViewLargeIcon.tbImageUnCheckedMouseDown = null;
            btnViewLargeIcon.tbImageUnCheckedMouseHover = null;
            btnViewLargeIcon.tbImageUnCheckedMouseLeave = My.Resources.Resources.btn_viewlargeicon_unchecked;
            btnViewLargeIcon.tbReadOnly = false;
            btnViewLargeIcon.tbShadow = false;
            btnViewLargeIcon.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            btnViewLargeIcon.tbShadowOffset = new System.Drawing.Point(1, 1);
            btnViewLargeIcon.tbSplit = "2, 2, 2, 2";
            btnViewLargeIcon.tbTag = null;
            btnViewLargeIcon.tbToolTip = "";
            btnViewLargeIcon.Text = "0";
            btnViewLargeIcon.UseVisualStyleBackColor = true;
            // 
            // btnViewList
            // 
            btnViewList.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btnViewList.Appearance = System.Windows.Forms.Appearance.Button;
            btnViewList.ForeColor_Checked = System.Drawing.SystemColors.ControlText;
            btnViewList.Location = new System.Drawing.Point(566, 6);
            btnViewList.Name = "btnViewList";
            btnViewList.Size = new System.Drawing.Size(26, 21);
            btnViewList.TabIndex = 17;
            btnViewList.TabStop = true;
            btnViewList.tbAdriftIconWhenHover = false;
            btnViewList.tbAutoSize = false;
            btnViewList.tbAutoSizeEx = false;
            btnViewList.tbBadgeNumber = 0;
            btnViewList.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            btnViewList.tbIconCheckedMouseDown = null;
            btnViewList.tbIconCheckedMouseHover = null;
            btnViewList.tbIconCheckedMouseLeave = null;
            btnViewList.tbIconHoldPlace = true;
            btnViewList.tbIconImage = null;
            btnViewList.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnViewList.tbIconImageState = Components.ImageState.OneState;
            btnViewList.tbIconMore = false;
            btnViewList.tbIconPlaceText = 5;
            btnViewList.tbIconReadOnly = null;
            btnViewList.tbIconReadOnlyState = Components.ImageState.OneState;
            btnViewList.tbIconUnCheckedMouseDown = null;
            btnViewList.tbIconUnCheckedMouseHover = null;
            btnViewList.tbIconUnCheckedMouseLeave = null;
            btnViewList.tbImageBackground = null;
            btnViewList.tbImageBackgroundState = Components.ImageState.TwoState;
            btnViewList.tbImageCheckedMouseDown = null;
            btnViewList.tbImageCheckedMouseHover = null;
            btnViewList.tbImageCheckedMouseLeave = My.Resources.Resources.btn_viewlist_checked;
            btnViewList.tbImageUnCheckedMouseDown = null;
            btnViewList.tbImageUnCheckedMouseHover = null;
            btnViewList.tbImageUnCheckedMouseLeave = My.Resources.Resources.btn_viewlist_unchecked;
            btnViewList.tbReadOnly = false;
            btnViewList.tbShadow = false;
            btnViewList.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            btnViewList.tbShadowOffset = new System.Drawing.Point(1, 1);
            btnViewList.tbSplit = "2, 2, 2, 2";
            btnViewList.tbTag = null;
            btnViewList.tbToolTip = "";
            btnViewList.Text = "0";
            btnViewList.UseVisualStyleBackColor = true;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btnRefresh.BackColor = System.Drawing.Color.Transparent;
            btnRefresh.BindingForm = null;
            btnRefresh.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnRefresh.Location = new System.Drawing.Point(538, 8);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            btnRefresh.Selectable = true;
            btnRefresh.Size = new System.Drawing.Size(16, 16);
            btnRefresh.TabIndex = 16;
            btnRefresh.tbAdriftIconWhenHover = false;
            btnRefresh.tbAutoSize = false;
            btnRefresh.tbAutoSizeEx = true;
            btnRefresh.tbBackgroundImage = My.Resources.Resources.btn_4_refresh;
            btnRefresh.tbBackgroundImageState = Components.ImageState.FourState;
            btnRefresh.tbBadgeNumber = 0;
            btnRefresh.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            btnRefresh.tbEndEllipsis = false;
            btnRefresh.tbIconHoldPlace = true;
            btnRefresh.tbIconImage = null;
            btnRefresh.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnRefresh.tbIconImageState = Components.ImageState.OneState;
            btnRefresh.tbIconMore = false;
            btnRefresh.tbIconMouseDown = null;
            btnRefresh.tbIconMouseHover = null;
            btnRefresh.tbIconMouseLeave = null;
            btnRefresh.tbIconPlaceText = 2;
            btnRefresh.tbImageMouseDown = null;
            btnRefresh.tbImageMouseHover = null;
            btnRefresh.tbImageMouseLeave = null;
            btnRefresh.tbShadow = false;
            btnRefresh.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            btnRefresh.tbShadowOffset = new System.Drawing.Point(1, 1);
            btnRefresh.tbShowToolTipOnButton = false;
            btnRefresh.tbSplit = "2, 2, 2, 2";
            btnRefresh.tbText = "";
            btnRefresh.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnRefresh.tbTextColor = System.Drawing.Color.Black;
            btnRefresh.tbTextColorDisable = System.Drawing.Color.Black;
            btnRefresh.tbTextColorDown = System.Drawing.Color.FromArgb(146, 208, 67);
            btnRefresh.tbTextColorHover = System.Drawing.Color.FromArgb(146, 208, 67);
            btnRefresh.tbTextEnable = false;
            btnRefresh.tbTextMouseDownPlace = 0;
            btnRefresh.tbToolTip = "";
            btnRefresh.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            btnRefresh.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9F);
            btnRefresh.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSearch
            // 
            txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            txtSearch.BackColor = System.Drawing.Color.Transparent;
            txtSearch.Location = new System.Drawing.Point(631, 5);
            txtSearch.MaxLength = 32767;
            txtSearch.Name = "txtSearch";
            txtSearch.Padding = new System.Windows.Forms.Padding(5);
            txtSearch.ReadOnly = false;
            txtSearch.SearchText = "";
            txtSearch.SearchTipText = "";
            txtSearch.ShowClear = true;
            txtSearch.ShowMore = false;
            txtSearch.ShowSearch = true;
            txtSearch.Size = new System.Drawing.Size(160, 23);
            txtSearch.TabIndex = 15;
            txtSearch.TabStop = true;
            txtSearch.TimerInterval = 0.5d;
            // 
            // btnInstall
            // 
            btnInstall.BackColor = System.Drawing.Color.Transparent;
            btnInstall.BindingForm = null;
            btnInstall.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnInstall.Location = new System.Drawing.Point(9, 5);
            btnInstall.Name = "btnInstall";
            btnInstall.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            btnInstall.Selectable = true;
            btnInstall.Size = new System.Drawing.Size(92, 23);
            btnInstall.TabIndex = 0;
            btnInstall.tbAdriftIconWhenHover = false;
            btnInstall.tbAutoSize = false;
            btnInstall.tbAutoSizeEx = true;
            btnInstall.tbBackgroundImage = null;
            btnInstall.tbBackgroundImageState = Components.ImageState.OneState;
            btnInstall.tbBadgeNumber = 0;
            btnInstall.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
            btnInstall.tbEndEllipsis = false;
            btnInstall.tbIconHoldPlace = true;
            btnInstall.tbIconImage = null;
            btnInstall.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnInstall.tbIconImageState = Components.ImageState.OneState;
            btnInstall.tbIconMore = false;
            btnInstall.tbIconMouseDown = null;
            btnInstall.tbIconMouseHover = null;
            btnInstall.tbIconMouseLeave = null;
            btnInstall.tbIconPlaceText = 2;
            btnInstall.tbImageMouseDown = null;
            btnInstall.tbImageMouseHover = null;
            btnInstall.tbImageMouseLeave = null;
            btnInstall.tbShadow = false;
            btnInstall.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
            btnInstall.tbShadowOffset = new System.Drawing.Point(1, 1);
            btnInstall.tbShowToolTipOnButton = false;
            btnInstall.tbSplit = "2, 2, 2, 2";
            btnInstall.tbText = "安装应用";
            btnInstall.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnInstall.tbTextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnInstall.tbTextColorDisable = System.Drawing.Color.LightGray;
            btnInstall.tbTextColorDown = System.Drawing.Color.FromArgb(22, 22, 22);
            btnInstall.tbTextColorHover = System.Drawing.Color.FromArgb(22, 22, 22);
            btnInstall.tbTextEnable = false;
            btnInstall.tbTextMouseDownPlace = 2;
            btnInstall.tbToolTip = "";
            btnInstall.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
            btnInstall.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9F);
            btnInstall.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // menuDeviceApp
            // 
            menuDeviceApp.DropShadowEnabled = false;
            menuDeviceApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmBackup, tsmUninstall });
            menuDeviceApp.Name = "menuDevice";
            menuDeviceApp.Size = new System.Drawing.Size(115, 48);
            menuDeviceApp.tbBackColor = System.Drawing.Color.FromArgb(244, 244, 247);
            menuDeviceApp.tbBorderColor = System.Drawing.Color.FromArgb(182, 192, 201);
            menuDeviceApp.tbSelectedItemBackColor = System.Drawing.Color.FromArgb(31, 143, 219);
            menuDeviceApp.tbSelectedItemForeColor = System.Drawing.Color.White;
            // 
            // tsmBackup
            // 
            tsmBackup.Name = "tsmBackup";
            tsmBackup.Size = new System.Drawing.Size(114, 22);
            tsmBackup.Text = "备份应用";
            // 
            // tsmUninstall
            // 
            tsmUninstall.Name = "tbsmUninstall";
            tsmUninstall.Size = new System.Drawing.Size(114, 22);
            tsmUninstall.Text = "卸载应用";
            // 
            // tpnlContent
            // 
            tpnlContent.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            tpnlContent.ColumnCount = 2;
            tpnlContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 800F));
            tpnlContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tpnlContent.Controls.Add(pnlLoading, 1, 0);
            tpnlContent.Controls.Add(pnlContainer, 0, 1);
            tpnlContent.Controls.Add(pnlTop, 0, 0);
            tpnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            tpnlContent.Location = new System.Drawing.Point(0, 0);
            tpnlContent.Name = "tpnlContent";
            tpnlContent.RowCount = 2;
            tpnlContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tpnlContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tpnlContent.Size = new System.Drawing.Size(1119, 600);
            tpnlContent.TabIndex = 1;
            // 
            // pnlLoading
            // 
            pnlLoading.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
            pnlLoading.Controls.Add(lblLoading);
            pnlLoading.Controls.Add(pbLoading);
            pnlLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlLoading.Location = new System.Drawing.Point(800, 0);
            pnlLoading.Margin = new System.Windows.Forms.Padding(0);
            pnlLoading.Name = "pnlLoading";
            tpnlContent.SetRowSpan(pnlLoading, 2);
            pnlLoading.Size = new System.Drawing.Size(319, 600);
            pnlLoading.TabIndex = 7;
            // 
            // lblLoading
            // 
            lblLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblLoading.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            lblLoading.ForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            lblLoading.Location = new System.Drawing.Point(114, 278);
            lblLoading.Name = "lblLoading";
            lblLoading.Size = new System.Drawing.Size(120, 45);
            lblLoading.TabIndex = 10;
            lblLoading.Text = "  加载中 ...";
            lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmDeviceApp
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CanbeMove = false;
            ClientSize = new System.Drawing.Size(1119, 600);
            Controls.Add(tpnlContent);
            Name = "frmDeviceApp";
            Text = "frmDeviceApp";
            ((System.ComponentModel.ISupportInitialize)pbLoading).EndInit();
            pnlTop.ResumeLayout(false);
            menuDeviceApp.ResumeLayout(false);
            tpnlContent.ResumeLayout(false);
            pnlLoading.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
