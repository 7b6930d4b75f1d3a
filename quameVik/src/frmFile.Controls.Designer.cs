using System.Windows.Forms;
using quameVik.Components;
using Microsoft.VisualBasic.CompilerServices;
namespace quameVik
{
    [DesignerGenerated()]
    public partial class frmFile : frmFileBase
    {
        public frmFile()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFile));

            tlpMain = new TableLayoutPanel();
            pnl_Container = new Panel();
            imlDocumentSmall = new ImageList();
            imlLarge = new ImageList();
            lblLoading = new Label();
            lblCurrentFile = new System.Windows.Forms.Label();
            lblBottomMessage = new quameVik.Components.SimpleLabel();
            tvwLeft = new quameVik.Components.tbTreeViewEx();
            tlpFileOperate = new quameVik.Components.tltTableLayoutPanel();
            pnlAppList = new System.Windows.Forms.Panel();
            btnViewList = new quameVik.Components.tbRadioButton();
            pnlNoApp = new Panel();
            pnlFileView = new System.Windows.Forms.Panel();
            lblNoAppInfo = new Label();
            lblNoApp = new Label();
            lblAppDescription = new System.Windows.Forms.Label();
            lblAppName = new quameVik.Components.StrokeLabel();
            picNoApp = new PictureBox();
            btnUseOtherApp = new quameVik.Components.tbButton();
            pic_Review = new System.Windows.Forms.PictureBox();
            btnGoUp = new quameVik.Components.tbButton();
            txtFilePath = new tbTextBoxPath();
            txtSearchFile = new quameVik.Components.tbSearch();
            pbarShowProgress = new quameVik.Components.tbControlBar();
            btnDelete = new quameVik.Components.tbButton();
            btnUpload = new quameVik.Components.tbButton();
            btnRefresh = new quameVik.Components.tbButton();
            btnExport = new quameVik.Components.tbButton();
            btnAbrot = new quameVik.Components.tbButton();
            tvFileTabble = new TableLayoutPanel();
            pnlFileList = new Panel();
            munOperate = new quameVik.Components.tbContextMenuStrip();
            tsmiSearchApp = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDownLoadToPC = new System.Windows.Forms.ToolStripMenuItem();
            tssl1 = new System.Windows.Forms.ToolStripSeparator();
            tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
            tsmiNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCopyFromPC = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUploadToPhone = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tsmiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            tssl2 = new System.Windows.Forms.ToolStripSeparator();
            tsmiUploadDirectory = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCopyPath = new System.Windows.Forms.ToolStripMenuItem();
            tsmiOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSearchFolder = new System.Windows.Forms.ToolStripMenuItem();
            tsmiAddToMyFavorite = new System.Windows.Forms.ToolStripMenuItem();
            tssl3 = new System.Windows.Forms.ToolStripSeparator();
            tsmiShareToWeiBo = new System.Windows.Forms.ToolStripMenuItem();
            tssl4 = new System.Windows.Forms.ToolStripSeparator();
            tssl5 = new System.Windows.Forms.ToolStripSeparator();
            tss6 = new System.Windows.Forms.ToolStripSeparator();
            mnuUpload = new quameVik.Components.tbContextMenuStrip();
            menuUploadFiles = new System.Windows.Forms.ToolStripMenuItem();
            menuUploadFolder = new System.Windows.Forms.ToolStripMenuItem();
            components = new System.ComponentModel.Container();
            imlSmall = new ImageList();
            imlMedium = new ImageList();
            imgMenu = new ImageList();
            imlImagesIcon = new ImageList();
            timerSelectDocumentNode = new Timer(components);
            bgwDocument = new System.ComponentModel.BackgroundWorker();
            pnlSelectApp = new Panel();
            Spliter1 = new Panel();
            pnlRight = new Panel();
            pnlControl = new Panel();
            pnlFilePath = new Panel();
            pnlTopLoading = new Panel();
            btnNewFolder = new quameVik.Components.tbButton();
            btnViewLargeIcon = new quameVik.Components.tbRadioButton();
            btnViewDetails = new quameVik.Components.tbRadioButton();
            btnUploadMenu = new quameVik.Components.tbButton();
            btnImport = new quameVik.Components.tbButton();
            btnFileSharing = new quameVik.Components.tbButton();
            lblFileSharingNotify = new Label();
            lblMessage = new Label();
            pnlShowMask = new Panel();
            pnlLoading = new Panel();
            lblLoadingDocumentSharing = new Label();
            lblFileSharingLoading = new Label();
            lblNoInstallAppDescription = new Label();
            pnlDocument = new Panel();
            lblNoInstallDocumentApp = new Label();
            picDocumentAppIcon = new PictureBox();
            btnDownloadApp = new quameVik.Components.tbButton();
            lblDownloadApp = new Label();
            btnReCheck = new quameVik.Components.tbButton();
            picDeviceVersionIsTooLow = new PictureBox();
            lblDeviceVersionIsTooLow = new Label();
            pnlLoadAfcFailure = new Panel();
            lblLoadAfcFailure = new Label();
            btnReloadDocFileSharing = new quameVik.Components.tbButton();
            pnlFileSharing = new Panel();
            lblFileSharingTitle = new Label();
            lblRefreshBottom = new Label();
            pnltbTuiBackground = new Panel();
            PictbTui = new PictureBox();
            lbltbTui = new Label();
            lbltbTuiTitle = new Label();
            lbltbTuiDescription = new Label();
            lblTbTuiTip = new Label();
            lblGettbTui = new Label();
            lblGettbTuiLink = new Label();
            lblGettbTuiTip = new Label();
            lblGetFile = new Label();
            btnGettbTui = new quameVik.Components.tbButton();
            btnChecktbTui = new quameVik.Components.tbButton();
            tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            tsmiOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            tsmiEditPlist = new System.Windows.Forms.ToolStripMenuItem();
            tsmiExportFileList = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            tsmiInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSearchFolderTop = new System.Windows.Forms.ToolStripMenuItem();
            tsmiMoreFeatures = new System.Windows.Forms.ToolStripMenuItem();
            tlpMain.SuspendLayout();
            tlpFileOperate.SuspendLayout();
            pnlAppList.SuspendLayout();
            pnlNoApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picNoApp).BeginInit();
            pnlFileView.SuspendLayout();
            tvFileTabble.SuspendLayout();
            pnlFileList.SuspendLayout();
            munOperate.SuspendLayout();
            mnuUpload.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.BackColor = System.Drawing.Color.Transparent;
            tlpMain.ColumnCount = 3;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200.0f));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5.0f));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            tlpMain.Controls.Add(pnlSelectApp, 0, 0);
            tlpMain.Controls.Add(tvwLeft, 0, 1);
            tlpMain.Controls.Add(Spliter1, 1, 1);
            tlpMain.Controls.Add(pnlRight, 2, 1);
            tlpMain.Controls.Add(lblLoading, 0, 2);
            tlpMain.Controls.Add(lblCurrentFile, 2, 2);
            tlpMain.Controls.Add(pnlNoApp, 2, 2);
            tlpMain.Location = new System.Drawing.Point(1, 26);
            tlpMain.Margin = new System.Windows.Forms.Padding(0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33.0f));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25.0f));
            tlpMain.SetColumnSpan(pnlSelectApp, 3);
            tlpMain.Size = new System.Drawing.Size(665, 480);
            tlpMain.TabIndex = 14;
            // 
            // pnl_Container
            // 
            pnl_Container.BackColor = System.Drawing.Color.FromArgb(241, 242, 244);
            pnl_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            pnl_Container.Location = new System.Drawing.Point(0, 30);
            pnl_Container.Name = "pnl_Container";
            pnl_Container.Size = new System.Drawing.Size(519, 330);
            pnl_Container.TabIndex = 0;
            // 
            // imlDocumentSmall
            // 
            imlDocumentSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imlDocumentSmall.ImageSize = new System.Drawing.Size(20, 20);
            imlDocumentSmall.TransparentColor = System.Drawing.Color.Transparent;
            AddPlaceholderImages(imlDocumentSmall, 26);
            imlDocumentSmall.Images.SetKeyName(0, "doc.png");
            imlDocumentSmall.Images.SetKeyName(1, "dotto.png");
            imlDocumentSmall.Images.SetKeyName(2, "file.png");
            imlDocumentSmall.Images.SetKeyName(3, "htm.png");
            imlDocumentSmall.Images.SetKeyName(4, "js.png");
            imlDocumentSmall.Images.SetKeyName(5, "pdf.png");
            imlDocumentSmall.Images.SetKeyName(6, "png.png");
            imlDocumentSmall.Images.SetKeyName(7, "rtf.png");
            imlDocumentSmall.Images.SetKeyName(8, "swf.png");
            imlDocumentSmall.Images.SetKeyName(9, "txt.png");
            imlDocumentSmall.Images.SetKeyName(10, "xls.png");
            imlDocumentSmall.Images.SetKeyName(11, "xml.png");
            imlDocumentSmall.Images.SetKeyName(12, "zip.png");
            imlDocumentSmall.Images.SetKeyName(13, "PICTURE.png");
            imlDocumentSmall.Images.SetKeyName(14, "DOCUMENT.png");
            imlDocumentSmall.Images.SetKeyName(15, "APP_INSTALLED.png");
            imlDocumentSmall.Images.SetKeyName(16, "APP_UNINSTALL.png");
            imlDocumentSmall.Images.SetKeyName(17, "APP_OTHER.png");
            imlDocumentSmall.Images.SetKeyName(18, "MUSIC.png");
            imlDocumentSmall.Images.SetKeyName(19, "MOVIE.png");
            imlDocumentSmall.Images.SetKeyName(20, "UNKNOWN.png");
            imlDocumentSmall.Images.SetKeyName(21, "IMG.png");
            imlDocumentSmall.Images.SetKeyName(22, "IOS_UPGRADE.png");
            imlDocumentSmall.Images.SetKeyName(23, "DOCUMENT_FOLDER.png");
            imlDocumentSmall.Images.SetKeyName(24, "MEDIA_FOLDER.png");
            imlDocumentSmall.Images.SetKeyName(25, "NO_APPLICATION.png");
            // 
            // imlLarge
            // 
            imlLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imlLarge.ImageSize = new System.Drawing.Size(50, 50);
            imlLarge.TransparentColor = System.Drawing.Color.Transparent;
            AddPlaceholderImages(imlLarge, 26);
            imlLarge.Images.SetKeyName(0, "doc.png");
            imlLarge.Images.SetKeyName(1, "dotto.png");
            imlLarge.Images.SetKeyName(2, "file.png");
            imlLarge.Images.SetKeyName(3, "htm.png");
            imlLarge.Images.SetKeyName(4, "js.png");
            imlLarge.Images.SetKeyName(5, "pdf.png");
            imlLarge.Images.SetKeyName(6, "png.png");
            imlLarge.Images.SetKeyName(7, "rtf.png");
            imlLarge.Images.SetKeyName(8, "swf.png");
            imlLarge.Images.SetKeyName(9, "txt.png");
            imlLarge.Images.SetKeyName(10, "xls.png");
            imlLarge.Images.SetKeyName(11, "xml.png");
            imlLarge.Images.SetKeyName(12, "zip.png");
            imlLarge.Images.SetKeyName(13, "PICTURE.png");
            imlLarge.Images.SetKeyName(14, "DOCUMENT.png");
            imlLarge.Images.SetKeyName(15, "APP_INSTALLED.png");
            imlLarge.Images.SetKeyName(16, "APP_UNINSTALL.png");
            imlLarge.Images.SetKeyName(17, "APP_OTHER.png");
            imlLarge.Images.SetKeyName(18, "MUSIC.png");
            imlLarge.Images.SetKeyName(19, "MOVIE.png");
            imlLarge.Images.SetKeyName(20, "UNKNOWN.png");
            imlLarge.Images.SetKeyName(21, "IMG.png");
            imlLarge.Images.SetKeyName(22, "IOS_UPGRADE.png");
            imlLarge.Images.SetKeyName(23, "DOCUMENT_FOLDER.png");
            imlLarge.Images.SetKeyName(24, "MEDIA_FOLDER.png");
            imlLarge.Images.SetKeyName(25, "NO_APPLICATION.png");
            // 
            // lblLoading
            // 
            tlpMain.SetColumnSpan(lblLoading, 2);
            lblLoading.Dock = System.Windows.Forms.DockStyle.Left;
            lblLoading.Image = quameVik.My.Resources.Resources.pnl_loading;
            lblLoading.Location = new System.Drawing.Point(3, 391);
            lblLoading.Name = "lblLoading";
            lblLoading.Size = new System.Drawing.Size(290, 25);
            lblLoading.TabIndex = 8;
            lblLoading.Text = "      正在读取文件......";
            lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpFileOperate
            // 
            tlpFileOperate.AttachParent = this;
            tlpFileOperate.BackColor = System.Drawing.Color.FromArgb(78, 135, 169);
            tlpFileOperate.BorderRadius = null;
            tlpFileOperate.BuilderMode = quameVik.Components.tltTableLayoutPanel.eBuilderMode.ChildFirst;
            tlpFileOperate.ColumnCount = 14;
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.Controls.Add(lblAppName, 0, 0);
            tlpFileOperate.Controls.Add(btnViewList, 1, 0);
            tlpFileOperate.Controls.Add(this.btnAbrot, 2, 0);
            tlpFileOperate.Controls.Add(this.btnGoUp, 3, 0);
            tlpFileOperate.Controls.Add(this.btnRefresh, 4, 0);
            tlpFileOperate.Controls.Add(this.btnUpload, 5, 0);
            tlpFileOperate.Controls.Add(pnlFilePath, 6, 0);
            tlpFileOperate.Controls.Add(txtSearchFile, 7, 0);
            tlpFileOperate.Controls.Add(pbarShowProgress, 8, 0);
            tlpFileOperate.Controls.Add(this.btnExport, 9, 0);
            tlpFileOperate.Controls.Add(this.btnDelete, 10, 0);
            tlpFileOperate.Controls.Add(btnNewFolder, 11, 0);
            tlpFileOperate.Controls.Add(btnViewLargeIcon, 12, 0);
            tlpFileOperate.Controls.Add(btnViewDetails, 13, 0);
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpFileOperate.Dock = System.Windows.Forms.DockStyle.Top;
            tlpFileOperate.ImageCombined = null;
            tlpFileOperate.Location = new System.Drawing.Point(0, 25);
            tlpFileOperate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            tlpFileOperate.Name = "tlpFileOperate";
            tlpFileOperate.RowCount = 1;
            tlpFileOperate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            tlpFileOperate.Size = new System.Drawing.Size(665, 25);
            tlpFileOperate.TabIndex = 9;
            // 
            // pnlAppList
            // 
            pnlAppList.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAppList.Location = new System.Drawing.Point(3, 417);
            pnlAppList.Name = "pnlAppList";
            pnlAppList.Size = new System.Drawing.Size(89, 60);
            pnlAppList.TabIndex = 7;
            // 
            // btnViewList
            // 
            btnViewList.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(78, 135, 169);
            btnViewList.FlatAppearance.BorderSize = 0;
            btnViewList.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            btnViewList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnViewList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnViewList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnViewList.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            btnViewList.ForeColor_Checked = System.Drawing.Color.FromArgb(13, 65, 100);
            btnViewList.Image = quameVik.My.Resources.Resources.btn_viewlist_unchecked;
            btnViewList.Location = new System.Drawing.Point(3, 0);
            btnViewList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            btnViewList.Name = "btnViewList";
            btnViewList.tbBadgeNumber = 0;
            btnViewList.tbBadgeNumberOffset = new System.Drawing.Point(-5, 5);
            btnViewList.tbImageBackground = null;
            btnViewList.tbImageCheckedMouseDown = null;
            btnViewList.tbImageCheckedMouseLeave = null;
            btnViewList.tbImageUnCheckedMouseLeave = null;
            btnViewList.tbShadow = true;
            btnViewList.tbShadowColor = System.Drawing.Color.LightGray;
            btnViewList.tbShadowOffset = new System.Drawing.Point(0, 0);
            btnViewList.tbSplit = null;
            btnViewList.tbTag = null;
            btnViewList.tbToolTip = null;
            btnViewList.Text = "视图模式";
            btnViewList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnViewList.UseVisualStyleBackColor = false;
            // 
            // pnlNoApp
            // 
            pnlNoApp.Controls.Add(lblNoAppInfo);
            pnlNoApp.Controls.Add(lblNoApp);
            pnlNoApp.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlNoApp.Location = new System.Drawing.Point(98, 391);
            pnlNoApp.Margin = new System.Windows.Forms.Padding(0);
            pnlNoApp.Name = "pnlNoApp";
            pnlNoApp.Size = new System.Drawing.Size(567, 25);
            pnlNoApp.TabIndex = 15;
            // 
            // pnlFileView
            // 
            pnlFileView.AutoScroll = true;
            pnlFileView.Controls.Add(this.picNoApp);
            pnlFileView.Controls.Add(this.lblAppDescription);
            pnlFileView.Controls.Add(pic_Review);
            pnlFileView.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFileView.Location = new System.Drawing.Point(98, 417);
            pnlFileView.Margin = new System.Windows.Forms.Padding(0);
            pnlFileView.Name = "pnlFileView";
            pnlFileView.Size = new System.Drawing.Size(567, 60);
            pnlFileView.TabIndex = 15;
            // 
            // lblNoAppInfo
            // 
            lblNoAppInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblNoAppInfo.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            lblNoAppInfo.ForeColor = System.Drawing.Color.Silver;
            lblNoAppInfo.Location = new System.Drawing.Point(120, 7);
            lblNoAppInfo.Name = "lblNoAppInfo";
            lblNoAppInfo.Size = new System.Drawing.Size(444, 12);
            lblNoAppInfo.TabIndex = 14;
            lblNoAppInfo.Text = "此处无法直接放置APP包文件与应用图标文件，请在“公用应用”目录中进行上传";
            // 
            // lblNoApp
            // 
            lblNoApp.AutoSize = true;
            lblNoApp.Font = new System.Drawing.Font("微软雅黑", 9.0f, System.Drawing.FontStyle.Bold);
            lblNoApp.Location = new System.Drawing.Point(11, 7);
            lblNoApp.Name = "lblNoApp";
            lblNoApp.Size = new System.Drawing.Size(63, 12);
            lblNoApp.TabIndex = 11;
            lblNoApp.Text = "提示：    ";
            // 
            // lblAppDescription
            // 
            lblAppDescription.BackColor = System.Drawing.Color.Transparent;
            lblAppDescription.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            lblAppDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            lblAppDescription.Location = new System.Drawing.Point(39, 11);
            lblAppDescription.Name = "lblAppDescription";
            lblAppDescription.Size = new System.Drawing.Size(467, 37);
            lblAppDescription.TabIndex = 18;
            // 
            // lblAppName
            // 
            tlpFileOperate.SetBorderRadiusAll(lblAppName, 0);
            tlpFileOperate.SetBorderStyle(lblAppName, quameVik.Components.tltTableLayoutPanel.eBorderStyle.NONE);
            lblAppName.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            lblAppName.MaxLength = 20;
            lblAppName.Size = new System.Drawing.Size(75, 20);
            lblAppName.StrokeColor = System.Drawing.Color.White;
            lblAppName.Text = "文件管理";
            lblAppName.TextColor = System.Drawing.Color.FromArgb(220, 220, 220);
            lblAppName.TextSize = new System.Drawing.Size(75, 15);
            tlpFileOperate.SetUseCustomBackGround(lblAppName, true);
            // 
            // picNoApp
            // 
            picNoApp.BackColor = System.Drawing.Color.Transparent;
            picNoApp.Image = quameVik.My.Resources.Resources.file_icon_no_app;
            picNoApp.Location = new System.Drawing.Point(3, 0);
            picNoApp.Name = "picNoApp";
            picNoApp.Size = new System.Drawing.Size(50, 50);
            picNoApp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picNoApp.TabIndex = 19;
            picNoApp.TabStop = false;
            picNoApp.Visible = false;
            // 
            // btnUseOtherApp
            // 
            btnUseOtherApp.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            btnUseOtherApp.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            btnUseOtherApp.tbIconImage = quameVik.My.Resources.Resources.btn_file_menu;
            btnUseOtherApp.Location = new System.Drawing.Point(165, 4);
            btnUseOtherApp.Margin = new System.Windows.Forms.Padding(0);
            btnUseOtherApp.Name = "btnUseOtherApp";
            btnUseOtherApp.tbBadgeNumber = 0;
            btnUseOtherApp.tbBadgeNumberOffset = new System.Drawing.Point(-5, 5);
            btnUseOtherApp.tbShadow = false;
            btnUseOtherApp.tbShadowColor = System.Drawing.Color.Empty;
            btnUseOtherApp.tbShadowOffset = new System.Drawing.Point(0, 0);
            btnUseOtherApp.tbSplit = null;
            btnUseOtherApp.tbToolTip = null;
            btnUseOtherApp.Text = "另存为/自定义应用";
            btnUseOtherApp.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnGoUp
            // 
            btnGoUp.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            btnGoUp.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            btnGoUp.tbIconImage = quameVik.My.Resources.Resources.btn_goup_normal;
            btnGoUp.Location = new System.Drawing.Point(53, 3);
            btnGoUp.Name = "btnGoUp";
            btnGoUp.tbBadgeNumber = 0;
            btnGoUp.tbBadgeNumberOffset = new System.Drawing.Point(-5, 5);
            btnGoUp.tbShadow = false;
            btnGoUp.tbShadowColor = System.Drawing.Color.Empty;
            btnGoUp.tbShadowOffset = new System.Drawing.Point(0, 0);
            btnGoUp.tbSplit = null;
            btnGoUp.tbToolTip = null;
            btnGoUp.Text = "上一级";
            btnGoUp.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFilePath
            // 
            txtFilePath.tbAddToMyFavoriteBackgroundImage = null;
            txtFilePath.tbAddToMyFavoriteBgImageHilight = null;
            txtFilePath.tbAddToMyFavoriteBgImageMouseDown = null;
            txtFilePath.tbAddToMyFavoriteBgImageNormal = null;
            txtFilePath.tbAutoCompleteNotFound = false;
            txtFilePath.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            txtFilePath.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            txtFilePath.Location = new System.Drawing.Point(240, 3);
            txtFilePath.MaxLength = 0;
            txtFilePath.Name = "txtFilePath";
            txtFilePath.PlayBackgroundImage = null;
            txtFilePath.PlayBgImagePause = null;
            txtFilePath.PlayBgImagePlay = null;
            txtFilePath.ReadOnly = false;
            txtFilePath.Size = new System.Drawing.Size(165, 20);
            txtFilePath.TabIndex = 17;
            txtFilePath.tbControlBarFileSize = new System.Drawing.Size(0, 0);
            txtFilePath.tbControlBarImageSize = new System.Drawing.Size(0, 0);
            txtFilePath.tbControlBarIsVisible = false;
            txtFilePath.TbDragImageList = null;
            txtFilePath.tbEnableDragMove = false;
            txtFilePath.tbEnableDragResize = false;
            txtFilePath.tbPlayMax = 0;
            txtFilePath.tbPlayMin = 0;
            txtFilePath.tbPlayPosition = -1;
            txtFilePath.Text = null;
            txtFilePath.WaterText = "请输入文件路径";
            txtFilePath.WaterTextColor = System.Drawing.Color.Silver;
            txtFilePath.WaterTextFont = new System.Drawing.Font("微软雅黑", 9.0f);
            // 
            // txtSearchFile
            // 
            txtSearchFile.BackColor = System.Drawing.Color.Transparent;
            txtSearchFile.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            txtSearchFile.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            txtSearchFile.Location = new System.Drawing.Point(408, 3);
            txtSearchFile.MaxLength = 0;
            txtSearchFile.Name = "txtSearchFile";
            txtSearchFile.SearchText = null;
            txtSearchFile.SearchTipText = "搜索文件(夹)";
            txtSearchFile.ShowClear = false;
            txtSearchFile.ShowSearch = false;
            txtSearchFile.Size = new System.Drawing.Size(160, 20);
            txtSearchFile.TabIndex = 1;
            // 
            // pbarShowProgress
            // 
            tlpFileOperate.SetBorderRadiusAll(pbarShowProgress, 0);
            tlpFileOperate.SetBorderStyle(pbarShowProgress, quameVik.Components.tltTableLayoutPanel.eBorderStyle.NONE);
            pbarShowProgress.Font = new System.Drawing.Font("微软雅黑", 9.0f);
            pbarShowProgress.Location = new System.Drawing.Point(574, 3);
            pbarShowProgress.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            pbarShowProgress.Name = "pbarShowProgress";
            pbarShowProgress.Size = new System.Drawing.Size(13, 18);
            pbarShowProgress.tbDotMouseDown = null;
            pbarShowProgress.tbDotMouseLeave = null;
            pbarShowProgress.tbPlayMax = 1;
            pbarShowProgress.tbPlayMin = 0;
            pbarShowProgress.tbShowText = false;
            // 
            // tvFileTabble
            // 
            tvFileTabble.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            tvFileTabble.ColumnCount = 1;
            tvFileTabble.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            tvFileTabble.Controls.Add(pnlFileList, 0, 0);
            tvFileTabble.Dock = System.Windows.Forms.DockStyle.Fill;
            tvFileTabble.Location = new System.Drawing.Point(0, 0);
            tvFileTabble.Name = "tvFileTabble";
            tvFileTabble.RowCount = 1;
            tvFileTabble.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0f));
            tvFileTabble.Size = new System.Drawing.Size(0, 0);
            tvFileTabble.TabIndex = 0;
            tvFileTabble.TabStop = true;
            // 
            // pnlFileList
            // 
            pnlFileList.ContextMenuStrip = munOperate;
            pnlFileList.Controls.Add(pnlTopLoading);
            pnlFileList.Controls.Add(tlpMain);
            pnlFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFileList.Location = new System.Drawing.Point(3, 3);
            pnlFileList.Name = "pnlFileList";
            pnlFileList.Size = new System.Drawing.Size(667, 482);
            pnlFileList.TabIndex = 6;
            // 
            // lblCurrentFile
            // 
            lblCurrentFile.AutoSize = true;
            lblCurrentFile.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCurrentFile.Font = new System.Drawing.Font("微软雅黑", 7.5f);
            lblCurrentFile.ForeColor = System.Drawing.Color.DimGray;
            lblCurrentFile.Location = new System.Drawing.Point(3, 0);
            lblCurrentFile.Name = "lblCurrentFile";
            lblCurrentFile.Size = new System.Drawing.Size(134, 25);
            lblCurrentFile.TabIndex = 0;
            lblCurrentFile.Text = "当前路径：\\我的文件夹";
            lblCurrentFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBottomMessage
            // 
            lblBottomMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblBottomMessage.Image = null;
            lblBottomMessage.Location = new System.Drawing.Point(143, 391);
            lblBottomMessage.Name = "lblBottomMessage";
            lblBottomMessage.NotFill = false;
            lblBottomMessage.ShadowColor = System.Drawing.Color.SteelBlue;
            lblBottomMessage.ShadowDirection = quameVik.Components.SimpleLabel.ES_ShadowDirection.Center;
            lblBottomMessage.ShowShadow = false;
            lblBottomMessage.Size = new System.Drawing.Size(519, 25);
            lblBottomMessage.TabIndex = 15;
            lblBottomMessage.Text = "已选中4个对象，共计290KB";
            lblBottomMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvwLeft
            // 
            tvwLeft.BackColor = System.Drawing.Color.FromArgb(235, 236, 238);
            tvwLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tvwLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwLeft.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            tvwLeft.HideSelection = false;
            tvwLeft.ImageIndex = 0;
            tvwLeft.ImageList = this.imlImagesIcon;
            tvwLeft.Indent = 12;
            tvwLeft.ItemHeight = 19;
            tvwLeft.Location = new System.Drawing.Point(3, 28);
            tvwLeft.Name = "tvwLeft";
            tvwLeft.SelectedImageIndex = 0;
            tvwLeft.Size = new System.Drawing.Size(134, 360);
            tvwLeft.TabIndex = 1;
            tvwLeft.AfterSelect += new TreeViewEventHandler(tvwLeft_AfterSelect);
            tvwLeft.AfterExpand += new TreeViewEventHandler(tvwLeft_AfterExpand);
            // 
            // munOperate
            // 
            tbSplit = null;
            munOperate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiSearchApp, tsmiDownLoadToPC, tssl1, tsmiRename, tsmiNewFolder, tsmiCopyFromPC, tsmiUploadToPhone, tsmiDelete, ToolStripSeparator1, tsmiRefresh, tssl2, tsmiUploadDirectory, tsmiCopyPath, tsmiOpenFolder, tsmiSearchFolder, tsmiAddToMyFavorite, tssl3, tsmiShareToWeiBo, tssl4, tssl5, tss6 });
            munOperate.Name = "tbContextMenuStrip1";
            munOperate.Size = new System.Drawing.Size(199, 464);
            // 
            // tsmiSearchApp
            // 
            tsmiSearchApp.Name = "tsmiSearchApp";
            tsmiSearchApp.Size = new System.Drawing.Size(198, 28);
            tsmiSearchApp.Text = "下载最新应用";
            // 
            // tsmiDownLoadToPC
            // 
            tsmiDownLoadToPC.Name = "tsmiDownLoadToPC";
            tsmiDownLoadToPC.Size = new System.Drawing.Size(198, 28);
            tsmiDownLoadToPC.Text = "下载到电脑";
            // 
            // tssl1
            // 
            tssl1.Name = "tssl1";
            tssl1.Size = new System.Drawing.Size(195, 6);
            // 
            // tsmiRename
            // 
            tsmiRename.Name = "tsmiRename";
            tsmiRename.Size = new System.Drawing.Size(198, 28);
            tsmiRename.Text = "重命名";
            // 
            // tsmiNewFolder
            // 
            tsmiNewFolder.Name = "tsmiNewFolder";
            tsmiNewFolder.Size = new System.Drawing.Size(198, 28);
            tsmiNewFolder.Text = "新建文件夹";
            // 
            // tsmiCopyFromPC
            // 
            tsmiCopyFromPC.Name = "tsmiCopyFromPC";
            tsmiCopyFromPC.Size = new System.Drawing.Size(198, 28);
            tsmiCopyFromPC.Text = "从电脑拷贝...";
            // 
            // tsmiUploadToPhone
            // 
            tsmiUploadToPhone.Name = "tsmiUploadToPhone";
            tsmiUploadToPhone.Size = new System.Drawing.Size(198, 28);
            tsmiUploadToPhone.Text = "导入到手机";
            // 
            // tsmiDelete
            // 
            tsmiDelete.Name = "tsmiDelete";
            tsmiDelete.Size = new System.Drawing.Size(198, 28);
            tsmiDelete.Text = "删除";
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // tsmiRefresh
            // 
            tsmiRefresh.Name = "tsmiRefresh";
            tsmiRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            tsmiRefresh.Size = new System.Drawing.Size(198, 28);
            tsmiRefresh.Text = "刷新";
            // 
            // tssl2
            // 
            tssl2.Name = "tssl2";
            tssl2.Size = new System.Drawing.Size(195, 6);
            // 
            // tsmiUploadDirectory
            // 
            tsmiUploadDirectory.Name = "tsmiUploadDirectory";
            tsmiUploadDirectory.Size = new System.Drawing.Size(198, 28);
            tsmiUploadDirectory.Text = "上传到该目录";
            // 
            // tsmiCopyPath
            // 
            tsmiCopyPath.Name = "tsmiCopyPath";
            tsmiCopyPath.Size = new System.Drawing.Size(198, 28);
            tsmiCopyPath.Text = "复制路径到剪切板";
            // 
            // tsmiOpenFolder
            // 
            tsmiOpenFolder.Name = "tsmiOpenFolder";
            tsmiOpenFolder.Size = new System.Drawing.Size(198, 28);
            tsmiOpenFolder.Text = "打开资料夹";
            // 
            // tsmiSearchFolder
            // 
            tsmiSearchFolder.Name = "tsmiSearchFolder";
            tsmiSearchFolder.Size = new System.Drawing.Size(198, 28);
            tsmiSearchFolder.Text = "搜索该文件夹...";
            // 
            // tsmiAddToMyFavorite
            // 
            tsmiAddToMyFavorite.Name = "tsmiAddToMyFavorite";
            tsmiAddToMyFavorite.Size = new System.Drawing.Size(198, 28);
            tsmiAddToMyFavorite.Text = "添加到收藏夹";
            // 
            // tssl3
            // 
            tssl3.Name = "tssl3";
            tssl3.Size = new System.Drawing.Size(195, 6);
            // 
            // tsmiShareToWeiBo
            // 
            tsmiShareToWeiBo.Name = "tsmiShareToWeiBo";
            tsmiShareToWeiBo.Size = new System.Drawing.Size(198, 28);
            tsmiShareToWeiBo.Text = "分享到新浪微博";
            // 
            // tssl4
            // 
            tssl4.Name = "tssl4";
            tssl4.Size = new System.Drawing.Size(195, 6);
            // 
            // tssl5
            // 
            tssl5.Name = "tssl5";
            tssl5.Size = new System.Drawing.Size(195, 6);
            // 
            // tss6
            // 
            tss6.Name = "tss6";
            tss6.Size = new System.Drawing.Size(195, 6);
            // 
            // mnuUpload
            // 
            tbSplit = null;
            mnuUpload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuUploadFiles, menuUploadFolder });
            mnuUpload.Name = "mnuUpload";
            mnuUpload.Size = new System.Drawing.Size(199, 52);
            // 
            // menuUploadFiles
            // 
            menuUploadFiles.CheckOnClick = true;
            menuUploadFiles.Name = "menuUploadFiles";
            menuUploadFiles.Size = new System.Drawing.Size(198, 28);
            menuUploadFiles.Text = "上传文件";
            // 
            // menuUploadFolder
            // 
            menuUploadFolder.Name = "menuUploadFolder";
            menuUploadFolder.Size = new System.Drawing.Size(198, 28);
            menuUploadFolder.Text = "上传文件夹";
            // 
            // image lists
            // 
            imlSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imlSmall.ImageSize = new System.Drawing.Size(16, 16);
            imlMedium.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imlMedium.ImageSize = new System.Drawing.Size(32, 32);
            imgMenu.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgMenu.ImageSize = new System.Drawing.Size(24, 24);
            imlImagesIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imlImagesIcon.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // timerSelectDocumentNode, bgwDocument
            // 
            timerSelectDocumentNode.Interval = 300;
            timerSelectDocumentNode.Tick += new System.EventHandler(timerSelectDocumentNode_Tick_FileManager);
            bgwDocument.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwDocument_DoWork);
            bgwDocument.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(SyncForWorkerCompleted);
            // 
            // pnlSelectApp
            // 
            pnlSelectApp.Controls.Add(lblFileSharingNotify);
            pnlSelectApp.Controls.Add(pnlFileView);
            pnlSelectApp.Controls.Add(pnlAppList);
            pnlSelectApp.Controls.Add(btnUseOtherApp);
            pnlSelectApp.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSelectApp.Margin = new System.Windows.Forms.Padding(0);
            pnlSelectApp.Name = "pnlSelectApp";
            lblFileSharingNotify.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFileSharingNotify.Name = "lblFileSharingNotify";
            lblFileSharingNotify.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblFileSharingNotify.Visible = false;
            pnlFileView.Visible = false;
            pnlAppList.Visible = false;
            btnUseOtherApp.Visible = false;
            // 
            // tvwLeft
            // 
            tvwLeft.AllowDrop = true;
            tvwLeft.DragDrop += new DragEventHandler(tvwLeft_DragDrop);
            tvwLeft.DragEnter += new DragEventHandler(tvwLeft_DragEnter);
            // 
            // Spliter1
            // 
            Spliter1.Cursor = System.Windows.Forms.Cursors.SizeWE;
            Spliter1.Dock = System.Windows.Forms.DockStyle.Fill;
            Spliter1.Margin = new System.Windows.Forms.Padding(0);
            Spliter1.Name = "Spliter1";
            Spliter1.MouseDown += new MouseEventHandler(Spliter1_MouseDown);
            Spliter1.MouseMove += new MouseEventHandler(Spliter1_MouseMove);
            Spliter1.MouseUp += new MouseEventHandler(Spliter1_MouseUp);
            // 
            // pnlRight, pnlControl: the toolbar, the lists and the status line, under the panels
            // shown while file-sharing apps load
            // 
            pnlRight.Controls.Add(pnlShowMask);
            pnlRight.Controls.Add(pnlControl);
            pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlRight.Margin = new System.Windows.Forms.Padding(0);
            pnlRight.Name = "pnlRight";
            pnlControl.Controls.Add(pnl_Container);
            pnlControl.Controls.Add(lblMessage);
            pnlControl.Controls.Add(lblBottomMessage);
            pnlControl.Controls.Add(tlpFileOperate);
            pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlControl.Name = "pnlControl";
            lblBottomMessage.Text = "";
            pnlFilePath.Controls.Add(txtFilePath);
            pnlFilePath.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            pnlFilePath.Name = "pnlFilePath";
            pnlFilePath.Size = new System.Drawing.Size(220, 22);
            txtFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            txtFilePath.KeyDown += new KeyEventHandler(PathTextBoxReturn);
            txtFilePath.AddToMyFavorite += new System.EventHandler(tsmiAddToMyFavorite_Click);
            txtSearchFile.KeyDown += new KeyEventHandler(SearchTextBoxReturn);
            // 
            // pnlTopLoading
            // 
            pnlTopLoading.BackColor = System.Drawing.Color.FromArgb(241, 242, 244);
            pnlTopLoading.Name = "pnlTopLoading";
            pnlTopLoading.Visible = false;
            // 
            // toolbar buttons
            // 
            btnNewFolder.Name = "btnNewFolder";
            btnNewFolder.Size = new System.Drawing.Size(60, 22);
            btnNewFolder.tbText = "新建文件夹";
            btnNewFolder.Click += new System.EventHandler(btnNewFolder_Click);
            btnViewList.Click += new System.EventHandler(btnViewList_Click);
            btnViewLargeIcon.Appearance = System.Windows.Forms.Appearance.Button;
            btnViewLargeIcon.Name = "btnViewLargeIcon";
            btnViewLargeIcon.Size = new System.Drawing.Size(60, 22);
            btnViewLargeIcon.Text = "大图标";
            btnViewLargeIcon.Click += new System.EventHandler(btnViewLargeIcon_Click);
            btnViewDetails.Appearance = System.Windows.Forms.Appearance.Button;
            btnViewDetails.Name = "btnViewDetails";
            btnViewDetails.Size = new System.Drawing.Size(22, 22);
            btnViewDetails.Visible = false;
            btnGoUp.Click += new System.EventHandler(btnGoUp_Click);
            btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
            btnUpload.Click += new System.EventHandler(btnUpload_Click);
            btnExport.Click += new System.EventHandler(tsmiExport_Click);
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            btnAbrot.Click += new System.EventHandler(DoCancel);
            btnUploadMenu.Name = "btnUploadMenu";
            btnUploadMenu.Click += new System.EventHandler(DoUpload);
            btnImport.Name = "btnImport";
            btnFileSharing.Name = "btnFileSharing";
            // 
            // pnlShowMask and the panels on it
            // 
            pnlShowMask.BackColor = System.Drawing.Color.White;
            pnlShowMask.Controls.Add(pnlLoading);
            pnlShowMask.Controls.Add(pnlDocument);
            pnlShowMask.Controls.Add(pnlLoadAfcFailure);
            pnlShowMask.Controls.Add(pnlFileSharing);
            pnlShowMask.Controls.Add(pnltbTuiBackground);
            pnlShowMask.Controls.Add(lblNoInstallAppDescription);
            pnlShowMask.Controls.Add(picDeviceVersionIsTooLow);
            pnlShowMask.Controls.Add(lblDeviceVersionIsTooLow);
            pnlShowMask.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlShowMask.Name = "pnlShowMask";
            pnlShowMask.Visible = false;
            pnlLoading.Controls.Add(lblLoadingDocumentSharing);
            pnlLoading.Controls.Add(lblFileSharingLoading);
            pnlLoading.Dock = System.Windows.Forms.DockStyle.Top;
            pnlLoading.Name = "pnlLoading";
            pnlLoading.Visible = false;
            lblLoadingDocumentSharing.Dock = System.Windows.Forms.DockStyle.Top;
            lblFileSharingLoading.Dock = System.Windows.Forms.DockStyle.Top;
            pnlDocument.Controls.Add(lblNoInstallDocumentApp);
            pnlDocument.Controls.Add(picDocumentAppIcon);
            pnlDocument.Controls.Add(btnDownloadApp);
            pnlDocument.Controls.Add(lblDownloadApp);
            pnlDocument.Controls.Add(btnReCheck);
            pnlDocument.Dock = System.Windows.Forms.DockStyle.Top;
            pnlDocument.Name = "pnlDocument";
            pnlDocument.Visible = false;
            pnlLoadAfcFailure.Controls.Add(lblLoadAfcFailure);
            pnlLoadAfcFailure.Controls.Add(btnReloadDocFileSharing);
            pnlLoadAfcFailure.Dock = System.Windows.Forms.DockStyle.Top;
            pnlLoadAfcFailure.Name = "pnlLoadAfcFailure";
            pnlLoadAfcFailure.Visible = false;
            lblLoadAfcFailure.Dock = System.Windows.Forms.DockStyle.Top;
            btnReloadDocFileSharing.Location = new System.Drawing.Point(10, 30);
            btnReloadDocFileSharing.Size = new System.Drawing.Size(80, 24);
            btnReloadDocFileSharing.Click += new System.EventHandler(DoRefresh);
            lblNoInstallAppDescription.Dock = System.Windows.Forms.DockStyle.Top;
            lblNoInstallAppDescription.Visible = false;
            picDeviceVersionIsTooLow.Visible = false;
            lblDeviceVersionIsTooLow.Dock = System.Windows.Forms.DockStyle.Top;
            lblDeviceVersionIsTooLow.Visible = false;
            pnlFileSharing.Controls.Add(lblFileSharingTitle);
            pnlFileSharing.Dock = System.Windows.Forms.DockStyle.Top;
            pnlFileSharing.Name = "pnlFileSharing";
            lblFileSharingTitle.Dock = System.Windows.Forms.DockStyle.Top;
            pnltbTuiBackground.Controls.Add(PictbTui);
            pnltbTuiBackground.Controls.Add(lbltbTui);
            pnltbTuiBackground.Controls.Add(lbltbTuiTitle);
            pnltbTuiBackground.Controls.Add(lbltbTuiDescription);
            pnltbTuiBackground.Controls.Add(lblTbTuiTip);
            pnltbTuiBackground.Controls.Add(lblGettbTui);
            pnltbTuiBackground.Controls.Add(lblGettbTuiLink);
            pnltbTuiBackground.Controls.Add(lblGettbTuiTip);
            pnltbTuiBackground.Controls.Add(lblGetFile);
            pnltbTuiBackground.Controls.Add(btnGettbTui);
            pnltbTuiBackground.Controls.Add(btnChecktbTui);
            pnltbTuiBackground.Name = "pnltbTuiBackground";
            pnltbTuiBackground.Visible = false;
            lblMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblMessage.Name = "lblMessage";
            lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menu items of the lists
            // 
            munOperate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiOpen, tsmiEditPlist, tsmiExportFileList, tsmiSelectAll, tsmiInvertSelection, tsmiSelectNone, tsmiSearchFolderTop });
            munOperate.Opening += new System.ComponentModel.CancelEventHandler(menuItem1_Popup);
            tsmiOpen.Name = "tsmiOpen";
            tsmiOpen.Text = "打开";
            tsmiOpen.Click += new System.EventHandler(tsmiOpen_Click);
            tsmiEditPlist.Name = "tsmiEditPlist";
            tsmiEditPlist.Text = "plist浏览和编辑";
            tsmiEditPlist.Click += new System.EventHandler(tsmiEditPlist_Click);
            tsmiExportFileList.Name = "tsmiExportFileList";
            tsmiExportFileList.Text = "导出文件列表";
            tsmiExportFileList.Click += new System.EventHandler(tsmiExportFileList_Click);
            tsmiSelectAll.Name = "tsmiSelectAll";
            tsmiSelectAll.Text = "全选";
            tsmiSelectAll.Click += new System.EventHandler(tsmiSelectAll_Click);
            tsmiInvertSelection.Name = "tsmiInvertSelection";
            tsmiInvertSelection.Text = "反选";
            tsmiInvertSelection.Click += new System.EventHandler(tsmiInvertSelection_Click);
            tsmiSelectNone.Name = "tsmiSelectNone";
            tsmiSelectNone.Text = "全不选";
            tsmiSelectNone.Click += new System.EventHandler(tsmiSelectNone_Click);
            tsmiSearchFolderTop.CheckOnClick = true;
            tsmiSearchFolderTop.Name = "tsmiSearchFolderTop";
            tsmiSearchFolderTop.Text = "搜索设备";
            tsmiSearchFolderTop.CheckedChanged += new System.EventHandler(DoChangedTab);
            tsmiSearchFolder.CheckOnClick = true;
            tsmiSearchFolder.CheckedChanged += new System.EventHandler(DoChangedTab);
            tsmiSearchApp.CheckOnClick = true;
            tsmiDownLoadToPC.Click += new System.EventHandler(tsmiExport_Click);
            tsmiRename.Click += new System.EventHandler(重命名ToolStripMenuItem_Click);
            tsmiNewFolder.Click += new System.EventHandler(新建目录ToolStripMenuItem_Click);
            tsmiCopyFromPC.Click += new System.EventHandler(导入文件ToolStripMenuItem_Click);
            tsmiUploadToPhone.Click += new System.EventHandler(uploadFromPC_Click);
            tsmiDelete.Click += new System.EventHandler(移除文件ToolStripMenuItem1_Click);
            tsmiRefresh.Click += new System.EventHandler(tsbtnRefresh_Click);
            tsmiUploadDirectory.Click += new System.EventHandler(uploadTempDirFromPC_Click);
            tsmiCopyPath.Click += new System.EventHandler(tsmiCopyPath_Click);
            tsmiAddToMyFavorite.Click += new System.EventHandler(tsmiAddToMyFavorite_Click);
            menuUploadFiles.Click += new System.EventHandler(uploadFromPC_Click);
            menuUploadFolder.Click += new System.EventHandler(uploadTempDirFromPC_Click);
            // 
            // frmFile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(667, 509);
            Controls.Add(pnlFileList);
            Font = new System.Drawing.Font("微软雅黑", 9.0f);
            Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(667, 509);
            Name = "frmFile";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "文    件";
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            tlpFileOperate.ResumeLayout(false);
            tlpFileOperate.PerformLayout();
            pnlAppList.ResumeLayout(false);
            pnlNoApp.ResumeLayout(false);
            pnlNoApp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picNoApp).EndInit();
            pnlFileView.ResumeLayout(false);
            tvFileTabble.ResumeLayout(false);
            pnlFileList.ResumeLayout(false);
            munOperate.ResumeLayout(false);
            mnuUpload.ResumeLayout(false);
            ResumeLayout(false);
        }

        public TableLayoutPanel tlpMain;
        public Label lblLoading;
        public Panel pnlAppList;
        public ImageList imlLarge;
        public ImageList imlDocumentSmall;
        public Panel pnl_Container;
        public quameVik.Components.tltTableLayoutPanel tlpFileOperate;
        public quameVik.Components.tbRadioButton btnViewList;
        public Label lblCurrentFile;
        public quameVik.Components.tbButton btnUseOtherApp;
        public SimpleLabel lblBottomMessage;
        public PictureBox pic_Review;
        public quameVik.Components.tbTreeViewEx tvwLeft;
        public quameVik.Components.tbContextMenuStrip munOperate;
        public ToolStripSeparator tssl1;
        public ToolStripMenuItem tsmiSearchApp;
        public ToolStripMenuItem tsmiDownLoadToPC;
        public ToolStripMenuItem tsmiRename;
        public ToolStripMenuItem tsmiNewFolder;
        public ToolStripMenuItem tsmiCopyFromPC;
        public ToolStripMenuItem tsmiUploadToPhone;
        public ToolStripMenuItem tsmiDelete;
        public ToolStripSeparator ToolStripSeparator1;
        public ToolStripMenuItem tsmiRefresh;
        public ToolStripSeparator tssl2;
        public ToolStripMenuItem tsmiUploadDirectory;
        public ToolStripMenuItem tsmiCopyPath;
        public ToolStripMenuItem tsmiOpenFolder;
        public ToolStripMenuItem tsmiSearchFolder;
        public ToolStripMenuItem tsmiAddToMyFavorite;
        public ToolStripSeparator tssl3;
        public ToolStripMenuItem tsmiShareToWeiBo;
        public ToolStripSeparator tssl4;
        public ToolStripSeparator tssl5;
        public ToolStripSeparator tss6;
        public quameVik.Components.tbContextMenuStrip mnuUpload;
        public ToolStripMenuItem menuUploadFiles;
        public Panel pnlNoApp;
        public ToolStripMenuItem menuUploadFolder;
        public Label lblNoAppInfo;
        public Label lblNoApp;
        public PictureBox picNoApp;
        public Label lblAppDescription;
        public quameVik.Components.StrokeLabel lblAppName;
        public quameVik.Components.tbButton btnAbrot;
        public quameVik.Components.tbButton btnGoUp;
        public tbTextBoxPath txtFilePath;
        public quameVik.Components.tbSearch txtSearchFile;
        public quameVik.Components.tbControlBar pbarShowProgress;
        public quameVik.Components.tbButton btnDelete;
        public quameVik.Components.tbButton btnUpload;
        public quameVik.Components.tbButton btnRefresh;
        public quameVik.Components.tbButton btnExport;
        public TableLayoutPanel tvFileTabble;
        public Panel pnlFile;
        public Panel pnlFileView;
        public Panel pnlFileList;
        public ImageList imlSmall;
        public ImageList imlMedium;
        public ImageList imgMenu;
        public ImageList imlImagesIcon;
        public Timer timerSelectDocumentNode;
        public System.ComponentModel.BackgroundWorker bgwDocument;
        public Panel pnlSelectApp;
        public Panel Spliter1;
        public Panel pnlRight;
        public Panel pnlControl;
        public Panel pnlFilePath;
        public Panel pnlTopLoading;
        public quameVik.Components.tbButton btnNewFolder;
        public quameVik.Components.tbRadioButton btnViewLargeIcon;
        public quameVik.Components.tbRadioButton btnViewDetails;
        public quameVik.Components.tbButton btnUploadMenu;
        public quameVik.Components.tbButton btnImport;
        public quameVik.Components.tbButton btnFileSharing;
        public Label lblFileSharingNotify;
        public Label lblMessage;
        public Panel pnlShowMask;
        public Panel pnlLoading;
        public Label lblLoadingDocumentSharing;
        public Label lblFileSharingLoading;
        public Label lblNoInstallAppDescription;
        public Panel pnlDocument;
        public Label lblNoInstallDocumentApp;
        public PictureBox picDocumentAppIcon;
        public quameVik.Components.tbButton btnDownloadApp;
        public Label lblDownloadApp;
        public quameVik.Components.tbButton btnReCheck;
        public PictureBox picDeviceVersionIsTooLow;
        public Label lblDeviceVersionIsTooLow;
        public Panel pnlLoadAfcFailure;
        public Label lblLoadAfcFailure;
        public quameVik.Components.tbButton btnReloadDocFileSharing;
        public Panel pnlFileSharing;
        public Label lblFileSharingTitle;
        public Label lblRefreshBottom;
        public Panel pnltbTuiBackground;
        public PictureBox PictbTui;
        public Label lbltbTui;
        public Label lbltbTuiTitle;
        public Label lbltbTuiDescription;
        public Label lblTbTuiTip;
        public Label lblGettbTui;
        public Label lblGettbTuiLink;
        public Label lblGettbTuiTip;
        public Label lblGetFile;
        public quameVik.Components.tbButton btnGettbTui;
        public quameVik.Components.tbButton btnChecktbTui;
        public ToolStripMenuItem tsmiOpen;
        public ToolStripMenuItem tsmiOpenFile;
        public ToolStripMenuItem tsmiEditPlist;
        public ToolStripMenuItem tsmiExportFileList;
        public ToolStripMenuItem tsmiSelectAll;
        public ToolStripMenuItem tsmiInvertSelection;
        public ToolStripMenuItem tsmiSelectNone;
        public ToolStripMenuItem tsmiSearchFolderTop;
        public ToolStripMenuItem tsmiMoreFeatures;
    }
}
