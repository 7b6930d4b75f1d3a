using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;

using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Security;

namespace quameVik.PkgInstaller
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class ApkInfoForm : global::quameVik.Components.tbBaseGuiForm
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::quameVik.PkgInstaller.ApkInfoForm));
			pic_iconLarge = new global::quameVik.Components.tbPictureBox();
			pnlTop = new global::System.Windows.Forms.Panel();
			grpPermissionSin = new global::System.Windows.Forms.GroupBox();
			txtPermission = new global::quameVik.Components.tbRichTextBox();
			rdbSDCard = new global::quameVik.Components.tbRadioButton();
			rbInstallOnSystem = new global::quameVik.Components.tbRadioButton();
			lblInstallLocation = new global::System.Windows.Forms.Label();
			lblInstallDeviceInfo1 = new global::quameVik.Components.tbLabel();
			pbOneIPAProcess = new global::quameVik.Components.tbControlBar();
			lblInstallMessageRight = new global::System.Windows.Forms.Label();
			picStatusIcon = new global::System.Windows.Forms.PictureBox();
			lblMinOSVersionValue1 = new global::System.Windows.Forms.Label();
			lblMinOSVersion1 = new global::System.Windows.Forms.Label();
			lblDeviceTypeValue1 = new global::System.Windows.Forms.Label();
			lblDeviceType1 = new global::System.Windows.Forms.Label();
			lblByerValue1 = new global::System.Windows.Forms.Label();
			lblByer1 = new global::System.Windows.Forms.Label();
			lblArtistNameValue1 = new global::System.Windows.Forms.Label();
			lblArtistName1 = new global::System.Windows.Forms.Label();
			lblTypeValue1 = new global::System.Windows.Forms.Label();
			lblType1 = new global::System.Windows.Forms.Label();
			lblSizeValue1 = new global::System.Windows.Forms.Label();
			lblSize1 = new global::System.Windows.Forms.Label();
			lblVersionValue1 = new global::System.Windows.Forms.Label();
			labIPAName1 = new global::System.Windows.Forms.Label();
			lblVersion1 = new global::System.Windows.Forms.Label();
			pbProgress = new global::System.Windows.Forms.PictureBox();
			flpBottom = new global::System.Windows.Forms.FlowLayoutPanel();
			btnOpenOniTunes = new global::quameVik.Components.tbButton();
			btnDevice1 = new global::quameVik.Components.tbButton();
			btnDevice2 = new global::quameVik.Components.tbButton();
			btn_minimize = new global::quameVik.Components.tbButton();
			btn_close = new global::quameVik.Components.tbButton();
			pnlGridView = new global::System.Windows.Forms.Panel();
			tlpMain = new global::System.Windows.Forms.TableLayoutPanel();
			Panel2 = new global::System.Windows.Forms.Panel();
			gpbPermission = new global::System.Windows.Forms.GroupBox();
			txtPermissionMul = new global::quameVik.Components.tbRichTextBox();
			rdbSDMul = new global::quameVik.Components.tbRadioButton();
			lnlGridBackground = new global::System.Windows.Forms.Panel();
			rdbSysMul = new global::quameVik.Components.tbRadioButton();
			lblInstallDeviceInfo = new global::quameVik.Components.tbLabel();
			lblInstallLocationMul = new global::System.Windows.Forms.Label();
			lblMinOSVersionValue = new global::System.Windows.Forms.Label();
			lblMinOSVersion = new global::System.Windows.Forms.Label();
			lblDeviceTypeValue = new global::quameVik.Components.tbLabel();
			lblDeviceType = new global::System.Windows.Forms.Label();
			lblByerValue = new global::System.Windows.Forms.Label();
			lblByer = new global::System.Windows.Forms.Label();
			lblArtistNameValue = new global::System.Windows.Forms.Label();
			lblArtistName = new global::System.Windows.Forms.Label();
			lblTypeValue = new global::System.Windows.Forms.Label();
			lblType = new global::System.Windows.Forms.Label();
			lblSizeValue = new global::System.Windows.Forms.Label();
			lblSize = new global::System.Windows.Forms.Label();
			lblVersionValue = new global::System.Windows.Forms.Label();
			labIPAName = new global::System.Windows.Forms.Label();
			lblVersion = new global::System.Windows.Forms.Label();
			pic_iconSmall = new global::System.Windows.Forms.PictureBox();
			Panel3 = new global::System.Windows.Forms.Panel();
			pbLoadingDevice = new global::System.Windows.Forms.PictureBox();
			lblLoadingDevice = new global::System.Windows.Forms.Label();
			TimerLoadingDevice = new global::System.Windows.Forms.Timer(components);
			menuDevice = new global::System.Windows.Forms.ContextMenuStrip(components);
			ToolStripMenuItem2 = new global::System.Windows.Forms.ToolStripMenuItem();
			ToolStripMenuItem3 = new global::System.Windows.Forms.ToolStripMenuItem();
			ToolStripMenuItem4 = new global::System.Windows.Forms.ToolStripMenuItem();
			lblHome = new global::System.Windows.Forms.LinkLabel();
			lblClostTime = new global::System.Windows.Forms.Label();
			TimerCloseForm = new global::System.Windows.Forms.Timer(components);
			lblHelp = new global::System.Windows.Forms.LinkLabel();
			picHelp = new global::System.Windows.Forms.PictureBox();
			((global::System.ComponentModel.ISupportInitialize)pic_iconLarge).BeginInit();
			pnlTop.SuspendLayout();
			grpPermissionSin.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)picStatusIcon).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)pbProgress).BeginInit();
			flpBottom.SuspendLayout();
			tlpMain.SuspendLayout();
			Panel2.SuspendLayout();
			gpbPermission.SuspendLayout();
			lnlGridBackground.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)pic_iconSmall).BeginInit();
			Panel3.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)pbLoadingDevice).BeginInit();
			menuDevice.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)picHelp).BeginInit();
			base.SuspendLayout();
			//
			//pic_iconLarge
			//
			this.pic_iconLarge.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pic_iconLarge.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.pic_iconLarge.Location = new System.Drawing.Point(78, 20);
			this.pic_iconLarge.Name = "pic_iconLarge";
			this.pic_iconLarge.Size = new System.Drawing.Size(72, 72);
			this.pic_iconLarge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pic_iconLarge.TabIndex = 0;
			this.pic_iconLarge.TabStop = false;
			this.pic_iconLarge.tbAutoSize = false;
			this.pic_iconLarge.tbBackgroundImage = null;
			this.pic_iconLarge.tbSplit = "";
			//
			//pnlTop
			//
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.pnlTop.Controls.Add(this.grpPermissionSin);
			this.pnlTop.Controls.Add(this.rdbSDCard);
			this.pnlTop.Controls.Add(this.rbInstallOnSystem);
			this.pnlTop.Controls.Add(this.lblInstallLocation);
			this.pnlTop.Controls.Add(this.lblInstallDeviceInfo1);
			this.pnlTop.Controls.Add(this.pbOneIPAProcess);
			this.pnlTop.Controls.Add(this.lblInstallMessageRight);
			this.pnlTop.Controls.Add(this.picStatusIcon);
			this.pnlTop.Controls.Add(this.lblMinOSVersionValue1);
			this.pnlTop.Controls.Add(this.lblMinOSVersion1);
			this.pnlTop.Controls.Add(this.lblDeviceTypeValue1);
			this.pnlTop.Controls.Add(this.lblDeviceType1);
			this.pnlTop.Controls.Add(this.lblByerValue1);
			this.pnlTop.Controls.Add(this.lblByer1);
			this.pnlTop.Controls.Add(this.lblArtistNameValue1);
			this.pnlTop.Controls.Add(this.lblArtistName1);
			this.pnlTop.Controls.Add(this.lblTypeValue1);
			this.pnlTop.Controls.Add(this.lblType1);
			this.pnlTop.Controls.Add(this.lblSizeValue1);
			this.pnlTop.Controls.Add(this.lblSize1);
			this.pnlTop.Controls.Add(this.lblVersionValue1);
			this.pnlTop.Controls.Add(this.labIPAName1);
			this.pnlTop.Controls.Add(this.lblVersion1);
			this.pnlTop.Controls.Add(this.pic_iconLarge);
			this.pnlTop.Controls.Add(this.pbProgress);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(498, 300);
			this.pnlTop.TabIndex = 5;
			//
			//grpPermissionSin
			//
			this.grpPermissionSin.Controls.Add(this.txtPermission);
			this.grpPermissionSin.Location = new System.Drawing.Point(11, 104);
			this.grpPermissionSin.Name = "grpPermissionSin";
			this.grpPermissionSin.Size = new System.Drawing.Size(200, 85);
			this.grpPermissionSin.TabIndex = 46;
			this.grpPermissionSin.TabStop = false;
			this.grpPermissionSin.Text = "";
			//
			//txtPermission
			//
			this.txtPermission.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.txtPermission.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtPermission.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPermission.Location = new System.Drawing.Point(3, 17);
			this.txtPermission.Name = "txtPermission";
			this.txtPermission.ReadOnly = true;
			this.txtPermission.Size = new System.Drawing.Size(194, 65);
			this.txtPermission.TabIndex = 45;
			this.txtPermission.Text = "";
			//
			//rdbSDCard
			//
			this.rdbSDCard.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdbSDCard.Checked = true;
			this.rdbSDCard.ForeColor_Checked = System.Drawing.SystemColors.ControlText;
			this.rdbSDCard.Location = new System.Drawing.Point(405, 167);
			this.rdbSDCard.Name = "rdbSDCard";
			this.rdbSDCard.Size = new System.Drawing.Size(62, 22);
			this.rdbSDCard.TabIndex = 44;
			this.rdbSDCard.TabStop = true;
			this.rdbSDCard.tbAdriftIconWhenHover = false;
			this.rdbSDCard.tbAutoSize = false;
			this.rdbSDCard.tbAutoSizeEx = false;
			this.rdbSDCard.tbBadgeNumber = 0;
			this.rdbSDCard.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.rdbSDCard.tbIconCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSDCard.tbIconCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSDCard.tbIconCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSDCard.tbIconHoldPlace = true;
			this.rdbSDCard.tbIconImage = null;
			this.rdbSDCard.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdbSDCard.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.rdbSDCard.tbIconMore = false;
			this.rdbSDCard.tbIconPlaceText = 5;
			this.rdbSDCard.tbIconReadOnly = null;
			this.rdbSDCard.tbIconUnCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSDCard.tbIconUnCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSDCard.tbIconUnCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSDCard.tbImageBackground = null;
			this.rdbSDCard.tbImageBackgroundState = quameVik.Components.ImageState.TwoState;
			this.rdbSDCard.tbImageCheckedMouseDown = null;
			this.rdbSDCard.tbImageCheckedMouseHover = null;
			this.rdbSDCard.tbImageCheckedMouseLeave = null;
			this.rdbSDCard.tbImageUnCheckedMouseDown = null;
			this.rdbSDCard.tbImageUnCheckedMouseHover = null;
			this.rdbSDCard.tbImageUnCheckedMouseLeave = null;
			this.rdbSDCard.tbReadOnly = false;
			this.rdbSDCard.tbShadow = false;
			this.rdbSDCard.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.rdbSDCard.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.rdbSDCard.tbShowNew = false;
			this.rdbSDCard.tbSplit = "";
			this.rdbSDCard.tbTag = null;
			this.rdbSDCard.tbToolTip = "";
			this.rdbSDCard.Text = "";
			this.rdbSDCard.UseVisualStyleBackColor = true;
			//
			//rbInstallOnSystem
			//
			this.rbInstallOnSystem.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbInstallOnSystem.ForeColor_Checked = System.Drawing.SystemColors.ControlText;
			this.rbInstallOnSystem.Location = new System.Drawing.Point(319, 167);
			this.rbInstallOnSystem.Name = "rbInstallOnSystem";
			this.rbInstallOnSystem.Size = new System.Drawing.Size(77, 22);
			this.rbInstallOnSystem.TabIndex = 44;
			this.rbInstallOnSystem.tbAdriftIconWhenHover = false;
			this.rbInstallOnSystem.tbAutoSize = false;
			this.rbInstallOnSystem.tbAutoSizeEx = false;
			this.rbInstallOnSystem.tbBadgeNumber = 0;
			this.rbInstallOnSystem.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.rbInstallOnSystem.tbIconCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rbInstallOnSystem.tbIconCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rbInstallOnSystem.tbIconCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rbInstallOnSystem.tbIconHoldPlace = true;
			this.rbInstallOnSystem.tbIconImage = null;
			this.rbInstallOnSystem.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rbInstallOnSystem.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.rbInstallOnSystem.tbIconMore = false;
			this.rbInstallOnSystem.tbIconPlaceText = 5;
			this.rbInstallOnSystem.tbIconReadOnly = null;
			this.rbInstallOnSystem.tbIconUnCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rbInstallOnSystem.tbIconUnCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rbInstallOnSystem.tbIconUnCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rbInstallOnSystem.tbImageBackground = null;
			this.rbInstallOnSystem.tbImageBackgroundState = quameVik.Components.ImageState.TwoState;
			this.rbInstallOnSystem.tbImageCheckedMouseDown = null;
			this.rbInstallOnSystem.tbImageCheckedMouseHover = null;
			this.rbInstallOnSystem.tbImageCheckedMouseLeave = null;
			this.rbInstallOnSystem.tbImageUnCheckedMouseDown = null;
			this.rbInstallOnSystem.tbImageUnCheckedMouseHover = null;
			this.rbInstallOnSystem.tbImageUnCheckedMouseLeave = null;
			this.rbInstallOnSystem.tbReadOnly = false;
			this.rbInstallOnSystem.tbShadow = false;
			this.rbInstallOnSystem.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.rbInstallOnSystem.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.rbInstallOnSystem.tbShowNew = false;
			this.rbInstallOnSystem.tbSplit = "";
			this.rbInstallOnSystem.tbTag = null;
			this.rbInstallOnSystem.tbToolTip = "";
			this.rbInstallOnSystem.Text = "";
			this.rbInstallOnSystem.UseVisualStyleBackColor = true;
			//
			//lblInstallLocation
			//
			this.lblInstallLocation.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblInstallLocation.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblInstallLocation.Location = new System.Drawing.Point(213, 172);
			this.lblInstallLocation.Name = "lblInstallLocation";
			this.lblInstallLocation.Size = new System.Drawing.Size(104, 14);
			this.lblInstallLocation.TabIndex = 42;
			this.lblInstallLocation.Text = "";
			this.lblInstallLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblInstallDeviceInfo1
			//
			this.lblInstallDeviceInfo1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblInstallDeviceInfo1.AutoEllipsis = true;
			this.lblInstallDeviceInfo1.Location = new System.Drawing.Point(21, 243);
			this.lblInstallDeviceInfo1.Name = "lblInstallDeviceInfo1";
			this.lblInstallDeviceInfo1.Size = new System.Drawing.Size(289, 14);
			this.lblInstallDeviceInfo1.TabIndex = 40;
			this.lblInstallDeviceInfo1.tbAdriftWhenHover = false;
			this.lblInstallDeviceInfo1.tbAutoEllipsis = true;
			this.lblInstallDeviceInfo1.tbAutoSize = false;
			this.lblInstallDeviceInfo1.tbHideImage = false;
			this.lblInstallDeviceInfo1.tbIconImage = null;
			this.lblInstallDeviceInfo1.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInstallDeviceInfo1.tbIconPlaceText = 5;
			this.lblInstallDeviceInfo1.tbShadow = false;
			this.lblInstallDeviceInfo1.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.lblInstallDeviceInfo1.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.lblInstallDeviceInfo1.tbShowScrolling = false;
			this.lblInstallDeviceInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//pbOneIPAProcess
			//
			this.pbOneIPAProcess.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pbOneIPAProcess.BackColor = System.Drawing.Color.Transparent;
			this.pbOneIPAProcess.Font = new System.Drawing.Font("Verdana", 8.0F);
			this.pbOneIPAProcess.Location = new System.Drawing.Point(22, 221);
			this.pbOneIPAProcess.Name = "pbOneIPAProcess";
			this.pbOneIPAProcess.Size = new System.Drawing.Size(450, 14);
			this.pbOneIPAProcess.TabIndex = 41;
			this.pbOneIPAProcess.tbBackgroundImage = (System.Drawing.Image)resources.GetObject("pbOneIPAProcess.BackgroundImage");
			this.pbOneIPAProcess.tbCanDragValue = false;
			this.pbOneIPAProcess.tbDirection = quameVik.Components.tbControlBar.tbBarDirection.Horizontal;
			this.pbOneIPAProcess.tbDotImage = (System.Drawing.Image)resources.GetObject("pbOneIPAProcess.DotImage");
			this.pbOneIPAProcess.tbDotImageState = quameVik.Components.ImageState.ThreeState;
			this.pbOneIPAProcess.tbDotMouseDown = null;
			this.pbOneIPAProcess.tbDotMouseHover = null;
			this.pbOneIPAProcess.tbDotMouseLeave = null;
			this.pbOneIPAProcess.tbDownloadImage = (System.Drawing.Image)resources.GetObject("pbOneIPAProcess.DownloadImage");
			this.pbOneIPAProcess.tbDownMax = 100;
			this.pbOneIPAProcess.tbDownMin = 0;
			this.pbOneIPAProcess.tbDownValue = 0;
			this.pbOneIPAProcess.tbIsWaiting = false;
			this.pbOneIPAProcess.tbPlayImage = global::quameVik.PkgInstaller.My.Resources.Resources.app_progress_value;
			this.pbOneIPAProcess.tbPlayMax = 100;
			this.pbOneIPAProcess.tbPlayMin = 0;
			this.pbOneIPAProcess.tbPlayValue = 0;
			this.pbOneIPAProcess.tbShowDot = false;
			this.pbOneIPAProcess.tbShowText = true;
			this.pbOneIPAProcess.tbSplit = "|";
			//
			//lblInstallMessageRight
			//
			this.lblInstallMessageRight.Location = new System.Drawing.Point(283, 259);
			this.lblInstallMessageRight.Name = "lblInstallMessageRight";
			this.lblInstallMessageRight.Size = new System.Drawing.Size(193, 14);
			this.lblInstallMessageRight.TabIndex = 33;
			this.lblInstallMessageRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//picStatusIcon
			//
			this.picStatusIcon.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picStatusIcon.Location = new System.Drawing.Point(23, 196);
			this.picStatusIcon.Name = "picStatusIcon";
			this.picStatusIcon.Size = new System.Drawing.Size(20, 19);
			this.picStatusIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picStatusIcon.TabIndex = 36;
			this.picStatusIcon.TabStop = false;
			//
			//lblMinOSVersionValue1
			//
			this.lblMinOSVersionValue1.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblMinOSVersionValue1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMinOSVersionValue1.Location = new System.Drawing.Point(320, 146);
			this.lblMinOSVersionValue1.Name = "lblMinOSVersionValue1";
			this.lblMinOSVersionValue1.Size = new System.Drawing.Size(162, 14);
			this.lblMinOSVersionValue1.TabIndex = 32;
			//
			//lblMinOSVersion1
			//
			this.lblMinOSVersion1.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblMinOSVersion1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMinOSVersion1.Location = new System.Drawing.Point(213, 146);
			this.lblMinOSVersion1.Name = "lblMinOSVersion1";
			this.lblMinOSVersion1.Size = new System.Drawing.Size(104, 14);
			this.lblMinOSVersion1.TabIndex = 31;
			this.lblMinOSVersion1.Text = "Requisitos min.:";
			this.lblMinOSVersion1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblDeviceTypeValue1
			//
			this.lblDeviceTypeValue1.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblDeviceTypeValue1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblDeviceTypeValue1.Location = new System.Drawing.Point(330, 248);
			this.lblDeviceTypeValue1.Name = "lblDeviceTypeValue1";
			this.lblDeviceTypeValue1.Size = new System.Drawing.Size(162, 14);
			this.lblDeviceTypeValue1.TabIndex = 30;
			this.lblDeviceTypeValue1.Visible = false;
			//
			//lblDeviceType1
			//
			this.lblDeviceType1.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblDeviceType1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblDeviceType1.Location = new System.Drawing.Point(223, 248);
			this.lblDeviceType1.Name = "lblDeviceType1";
			this.lblDeviceType1.Size = new System.Drawing.Size(104, 14);
			this.lblDeviceType1.TabIndex = 29;
			this.lblDeviceType1.Text = "Categoria:";
			this.lblDeviceType1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblDeviceType1.Visible = false;
			//
			//lblByerValue1
			//
			this.lblByerValue1.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblByerValue1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblByerValue1.Location = new System.Drawing.Point(220, 257);
			this.lblByerValue1.Name = "lblByerValue1";
			this.lblByerValue1.Size = new System.Drawing.Size(162, 14);
			this.lblByerValue1.TabIndex = 28;
			//
			//lblByer1
			//
			this.lblByer1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top);
			this.lblByer1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblByer1.Location = new System.Drawing.Point(116, 257);
			this.lblByer1.Name = "lblByer1";
			this.lblByer1.Size = new System.Drawing.Size(104, 14);
			this.lblByer1.TabIndex = 27;
			this.lblByer1.Text = "Third-party";
			this.lblByer1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblByer1.Visible = false;
			//
			//lblArtistNameValue1
			//
			this.lblArtistNameValue1.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblArtistNameValue1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblArtistNameValue1.Location = new System.Drawing.Point(209, 237);
			this.lblArtistNameValue1.Name = "lblArtistNameValue1";
			this.lblArtistNameValue1.Size = new System.Drawing.Size(162, 14);
			this.lblArtistNameValue1.TabIndex = 26;
			//
			//lblArtistName1
			//
			this.lblArtistName1.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblArtistName1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblArtistName1.Location = new System.Drawing.Point(159, 237);
			this.lblArtistName1.Name = "lblArtistName1";
			this.lblArtistName1.Size = new System.Drawing.Size(104, 14);
			this.lblArtistName1.TabIndex = 25;
			this.lblArtistName1.Text = "E-mail:";
			this.lblArtistName1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblArtistName1.Visible = false;
			//
			//lblTypeValue1
			//
			this.lblTypeValue1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblTypeValue1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblTypeValue1.Location = new System.Drawing.Point(209, 211);
			this.lblTypeValue1.Name = "lblTypeValue1";
			this.lblTypeValue1.Size = new System.Drawing.Size(162, 14);
			this.lblTypeValue1.TabIndex = 24;
			//
			//lblType1
			//
			this.lblType1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblType1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblType1.Location = new System.Drawing.Point(159, 211);
			this.lblType1.Name = "lblType1";
			this.lblType1.Size = new System.Drawing.Size(104, 14);
			this.lblType1.TabIndex = 23;
			this.lblType1.Text = "";
			this.lblType1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblType1.Visible = false;
			//
			//lblSizeValue1
			//
			this.lblSizeValue1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblSizeValue1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSizeValue1.Location = new System.Drawing.Point(317, 121);
			this.lblSizeValue1.Name = "lblSizeValue1";
			this.lblSizeValue1.Size = new System.Drawing.Size(162, 14);
			this.lblSizeValue1.TabIndex = 22;
			//
			//lblSize1
			//
			this.lblSize1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblSize1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSize1.Location = new System.Drawing.Point(213, 121);
			this.lblSize1.Name = "lblSize1";
			this.lblSize1.Size = new System.Drawing.Size(104, 14);
			this.lblSize1.TabIndex = 21;
			this.lblSize1.Text = "";
			this.lblSize1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblVersionValue1
			//
			this.lblVersionValue1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblVersionValue1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblVersionValue1.Location = new System.Drawing.Point(317, 95);
			this.lblVersionValue1.Name = "lblVersionValue1";
			this.lblVersionValue1.Size = new System.Drawing.Size(162, 14);
			this.lblVersionValue1.TabIndex = 20;
			//
			//labIPAName1
			//
			this.labIPAName1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top);
			this.labIPAName1.Font = new System.Drawing.Font("微软雅黑", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labIPAName1.Location = new System.Drawing.Point(249, 44);
			this.labIPAName1.Name = "labIPAName1";
			this.labIPAName1.Size = new System.Drawing.Size(230, 24);
			this.labIPAName1.TabIndex = 19;
			//
			//lblVersion1
			//
			this.lblVersion1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblVersion1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblVersion1.Location = new System.Drawing.Point(213, 95);
			this.lblVersion1.Name = "lblVersion1";
			this.lblVersion1.Size = new System.Drawing.Size(104, 14);
			this.lblVersion1.TabIndex = 18;
			this.lblVersion1.Text = "";
			this.lblVersion1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//pbProgress
			//
			this.pbProgress.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pbProgress.Image = global::quameVik.PkgInstaller.My.Resources.Resources.gif_progress;
			this.pbProgress.Location = new System.Drawing.Point(22, 221);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(450, 14);
			this.pbProgress.TabIndex = 35;
			this.pbProgress.TabStop = false;
			//
			//flpBottom
			//
			this.flpBottom.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.flpBottom.AutoSize = true;
			this.flpBottom.Controls.Add(this.btnOpenOniTunes);
			this.flpBottom.Controls.Add(this.btnDevice1);
			this.flpBottom.Controls.Add(this.btnDevice2);
			this.flpBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flpBottom.Location = new System.Drawing.Point(16, 11);
			this.flpBottom.Name = "flpBottom";
			this.flpBottom.Size = new System.Drawing.Size(467, 34);
			this.flpBottom.TabIndex = 6;
			//
			//btnOpenOniTunes
			//
			this.btnOpenOniTunes.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.btnOpenOniTunes.BackColor = System.Drawing.Color.Transparent;
			this.btnOpenOniTunes.BindingForm = null;
			this.btnOpenOniTunes.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnOpenOniTunes.Location = new System.Drawing.Point(347, 3);
			this.btnOpenOniTunes.Margin = new System.Windows.Forms.Padding(11, 3, 3, 3);
			this.btnOpenOniTunes.Name = "btnOpenOniTunes";
			this.btnOpenOniTunes.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.btnOpenOniTunes.Selectable = true;
			this.btnOpenOniTunes.Size = new System.Drawing.Size(117, 27);
			this.btnOpenOniTunes.TabIndex = 1;
			this.btnOpenOniTunes.tbAdriftIconWhenHover = false;
			this.btnOpenOniTunes.tbAutoSize = false;
			this.btnOpenOniTunes.tbAutoSizeEx = false;
			this.btnOpenOniTunes.tbBackgroundImage = global::quameVik.PkgInstaller.My.Resources.Resources.btn_4_white;
			this.btnOpenOniTunes.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
			this.btnOpenOniTunes.tbBadgeNumber = 0;
			this.btnOpenOniTunes.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.btnOpenOniTunes.tbEndEllipsis = false;
			this.btnOpenOniTunes.tbIconHoldPlace = true;
			this.btnOpenOniTunes.tbIconImage = null;
			this.btnOpenOniTunes.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOpenOniTunes.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.btnOpenOniTunes.tbIconMore = false;
			this.btnOpenOniTunes.tbIconMouseDown = null;
			this.btnOpenOniTunes.tbIconMouseHover = null;
			this.btnOpenOniTunes.tbIconMouseLeave = null;
			this.btnOpenOniTunes.tbIconPlaceText = 2;
			this.btnOpenOniTunes.tbIconReadOnly = null;
			this.btnOpenOniTunes.tbImageMouseDown = null;
			this.btnOpenOniTunes.tbImageMouseHover = null;
			this.btnOpenOniTunes.tbImageMouseLeave = null;
			this.btnOpenOniTunes.tbReadOnly = false;
			this.btnOpenOniTunes.tbReadOnlyText = false;
			this.btnOpenOniTunes.tbShadow = false;
			this.btnOpenOniTunes.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btnOpenOniTunes.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btnOpenOniTunes.tbShowNew = false;
			this.btnOpenOniTunes.tbShowToolTipOnButton = false;
			this.btnOpenOniTunes.tbSplit = null;
			this.btnOpenOniTunes.tbText = "<Instalar>";
			this.btnOpenOniTunes.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOpenOniTunes.tbTextColor = System.Drawing.Color.Black;
			this.btnOpenOniTunes.tbTextColorDisable = System.Drawing.Color.Black;
			this.btnOpenOniTunes.tbTextColorDown = System.Drawing.Color.Black;
			this.btnOpenOniTunes.tbTextColorHover = System.Drawing.Color.Black;
			this.btnOpenOniTunes.tbTextMouseDownPlace = 0;
			this.btnOpenOniTunes.tbToolTip = "";
			this.btnOpenOniTunes.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btnOpenOniTunes.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9.0F);
			this.btnOpenOniTunes.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOpenOniTunes.Visible = false;
			//
			//btnDevice1
			//
			this.btnDevice1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnDevice1.BackColor = System.Drawing.Color.Transparent;
			this.btnDevice1.BindingForm = null;
			this.btnDevice1.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnDevice1.Location = new System.Drawing.Point(178, 3);
			this.btnDevice1.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.btnDevice1.Name = "btnDevice1";
			this.btnDevice1.Padding = new System.Windows.Forms.Padding(8, 1, 0, 0);
			this.btnDevice1.Selectable = true;
			this.btnDevice1.Size = new System.Drawing.Size(155, 27);
			this.btnDevice1.TabIndex = 2;
			this.btnDevice1.tbAdriftIconWhenHover = false;
			this.btnDevice1.tbAutoSize = false;
			this.btnDevice1.tbAutoSizeEx = false;
			this.btnDevice1.tbBackgroundImage = global::quameVik.PkgInstaller.My.Resources.Resources.btn_4_blue;
			this.btnDevice1.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
			this.btnDevice1.tbBadgeNumber = 0;
			this.btnDevice1.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.btnDevice1.tbEndEllipsis = false;
			this.btnDevice1.tbIconHoldPlace = true;
			this.btnDevice1.tbIconImage = global::quameVik.PkgInstaller.My.Resources.Resources.PkgInstall_IconiPhone;
			this.btnDevice1.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDevice1.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.btnDevice1.tbIconMore = false;
			this.btnDevice1.tbIconMouseDown = null;
			this.btnDevice1.tbIconMouseHover = null;
			this.btnDevice1.tbIconMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.PkgInstall_IconiPhone;
			this.btnDevice1.tbIconPlaceText = 2;
			this.btnDevice1.tbIconReadOnly = null;
			this.btnDevice1.tbImageMouseDown = null;
			this.btnDevice1.tbImageMouseHover = null;
			this.btnDevice1.tbImageMouseLeave = null;
			this.btnDevice1.tbReadOnly = false;
			this.btnDevice1.tbReadOnlyText = false;
			this.btnDevice1.tbShadow = false;
			this.btnDevice1.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btnDevice1.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btnDevice1.tbShowNew = false;
			this.btnDevice1.tbShowToolTipOnButton = false;
			this.btnDevice1.tbSplit = "";
			this.btnDevice1.tbText = "";
			this.btnDevice1.tbTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDevice1.tbTextColor = System.Drawing.Color.White;
			this.btnDevice1.tbTextColorDisable = System.Drawing.Color.White;
			this.btnDevice1.tbTextColorDown = System.Drawing.Color.White;
			this.btnDevice1.tbTextColorHover = System.Drawing.Color.White;
			this.btnDevice1.tbTextMouseDownPlace = 0;
			this.btnDevice1.tbToolTip = "";
			this.btnDevice1.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btnDevice1.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9.0F);
			this.btnDevice1.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnDevice1.Visible = false;
			//
			//btnDevice2
			//
			this.btnDevice2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnDevice2.BackColor = System.Drawing.Color.Transparent;
			this.btnDevice2.BindingForm = null;
			this.btnDevice2.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnDevice2.Location = new System.Drawing.Point(15, 3);
			this.btnDevice2.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.btnDevice2.Name = "btnDevice2";
			this.btnDevice2.Padding = new System.Windows.Forms.Padding(8, 1, 0, 0);
			this.btnDevice2.Selectable = true;
			this.btnDevice2.Size = new System.Drawing.Size(155, 27);
			this.btnDevice2.TabIndex = 3;
			this.btnDevice2.tbAdriftIconWhenHover = false;
			this.btnDevice2.tbAutoSize = false;
			this.btnDevice2.tbAutoSizeEx = false;
			this.btnDevice2.tbBackgroundImage = global::quameVik.PkgInstaller.My.Resources.Resources.btn_4_blue;
			this.btnDevice2.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
			this.btnDevice2.tbBadgeNumber = 0;
			this.btnDevice2.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.btnDevice2.tbEndEllipsis = false;
			this.btnDevice2.tbIconHoldPlace = true;
			this.btnDevice2.tbIconImage = global::quameVik.PkgInstaller.My.Resources.Resources.PkgInstall_IconiPhone;
			this.btnDevice2.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDevice2.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.btnDevice2.tbIconMore = true;
			this.btnDevice2.tbIconMouseDown = null;
			this.btnDevice2.tbIconMouseHover = null;
			this.btnDevice2.tbIconMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.PkgInstall_IconiPhone;
			this.btnDevice2.tbIconPlaceText = 2;
			this.btnDevice2.tbIconReadOnly = null;
			this.btnDevice2.tbImageMouseDown = null;
			this.btnDevice2.tbImageMouseHover = null;
			this.btnDevice2.tbImageMouseLeave = null;
			this.btnDevice2.tbReadOnly = false;
			this.btnDevice2.tbReadOnlyText = false;
			this.btnDevice2.tbShadow = false;
			this.btnDevice2.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btnDevice2.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btnDevice2.tbShowNew = false;
			this.btnDevice2.tbShowToolTipOnButton = false;
			this.btnDevice2.tbSplit = "";
			this.btnDevice2.tbText = "";
			this.btnDevice2.tbTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDevice2.tbTextColor = System.Drawing.Color.White;
			this.btnDevice2.tbTextColorDisable = System.Drawing.Color.White;
			this.btnDevice2.tbTextColorDown = System.Drawing.Color.White;
			this.btnDevice2.tbTextColorHover = System.Drawing.Color.White;
			this.btnDevice2.tbTextMouseDownPlace = 0;
			this.btnDevice2.tbToolTip = "";
			this.btnDevice2.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btnDevice2.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9.0F);
			this.btnDevice2.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnDevice2.Visible = false;
			//
			//btn_minimize
			//
			this.btn_minimize.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
			this.btn_minimize.BindingForm = null;
			this.btn_minimize.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_minimize.Location = new System.Drawing.Point(438, 0);
			this.btn_minimize.Name = "btn_minimize";
			this.btn_minimize.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.btn_minimize.Selectable = true;
			this.btn_minimize.Size = new System.Drawing.Size(24, 24);
			this.btn_minimize.TabIndex = 12;
			this.btn_minimize.TabStop = false;
			this.btn_minimize.tbAdriftIconWhenHover = false;
			this.btn_minimize.tbAutoSize = true;
			this.btn_minimize.tbAutoSizeEx = false;
			this.btn_minimize.tbBackgroundImage = global::quameVik.PkgInstaller.My.Resources.Resources.btn_min;
			this.btn_minimize.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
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
			this.btn_minimize.tbIconReadOnly = null;
			this.btn_minimize.tbImageMouseDown = null;
			this.btn_minimize.tbImageMouseHover = null;
			this.btn_minimize.tbImageMouseLeave = null;
			this.btn_minimize.tbReadOnly = false;
			this.btn_minimize.tbReadOnlyText = false;
			this.btn_minimize.tbShadow = false;
			this.btn_minimize.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btn_minimize.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btn_minimize.tbShowNew = false;
			this.btn_minimize.tbShowToolTipOnButton = false;
			this.btn_minimize.tbSplit = "";
			this.btn_minimize.tbText = "";
			this.btn_minimize.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_minimize.tbTextColor = System.Drawing.Color.White;
			this.btn_minimize.tbTextColorDisable = System.Drawing.Color.White;
			this.btn_minimize.tbTextColorDown = System.Drawing.Color.White;
			this.btn_minimize.tbTextColorHover = System.Drawing.Color.White;
			this.btn_minimize.tbTextMouseDownPlace = 0;
			this.btn_minimize.tbToolTip = "";
			this.btn_minimize.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btn_minimize.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9.0F);
			this.btn_minimize.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btn_close
			//
			this.btn_close.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btn_close.BackColor = System.Drawing.Color.Transparent;
			this.btn_close.BindingForm = null;
			this.btn_close.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_close.Location = new System.Drawing.Point(471, 0);
			this.btn_close.Name = "btn_close";
			this.btn_close.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.btn_close.Selectable = true;
			this.btn_close.Size = new System.Drawing.Size(24, 24);
			this.btn_close.TabIndex = 11;
			this.btn_close.TabStop = false;
			this.btn_close.tbAdriftIconWhenHover = false;
			this.btn_close.tbAutoSize = true;
			this.btn_close.tbAutoSizeEx = false;
			this.btn_close.tbBackgroundImage = global::quameVik.PkgInstaller.My.Resources.Resources.btn_close;
			this.btn_close.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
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
			this.btn_close.tbIconReadOnly = null;
			this.btn_close.tbImageMouseDown = null;
			this.btn_close.tbImageMouseHover = null;
			this.btn_close.tbImageMouseLeave = null;
			this.btn_close.tbReadOnly = false;
			this.btn_close.tbReadOnlyText = false;
			this.btn_close.tbShadow = false;
			this.btn_close.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.btn_close.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.btn_close.tbShowNew = false;
			this.btn_close.tbShowToolTipOnButton = false;
			this.btn_close.tbSplit = "";
			this.btn_close.tbText = "";
			this.btn_close.tbTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_close.tbTextColor = System.Drawing.Color.White;
			this.btn_close.tbTextColorDisable = System.Drawing.Color.White;
			this.btn_close.tbTextColorDown = System.Drawing.Color.White;
			this.btn_close.tbTextColorHover = System.Drawing.Color.White;
			this.btn_close.tbTextMouseDownPlace = 0;
			this.btn_close.tbToolTip = "";
			this.btn_close.tbToolTipColor = System.Drawing.Color.FromArgb(122, 117, 117);
			this.btn_close.tbToolTipFont = new System.Drawing.Font("微软雅黑", 9.0F);
			this.btn_close.tbToolTipTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//pnlGridView
			//
			this.pnlGridView.BackColor = System.Drawing.Color.White;
			this.pnlGridView.Location = new System.Drawing.Point(1, 1);
			this.pnlGridView.Name = "pnlGridView";
			this.pnlGridView.Size = new System.Drawing.Size(253, 292);
			this.pnlGridView.TabIndex = 0;
			//
			//tlpMain
			//
			this.tlpMain.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
			this.tlpMain.Controls.Add(this.Panel2, 0, 1);
			this.tlpMain.Controls.Add(this.Panel3, 0, 2);
			this.tlpMain.Controls.Add(this.pnlTop, 0, 0);
			this.tlpMain.Location = new System.Drawing.Point(1, 32);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300.0F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 414.0F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8.0F));
			this.tlpMain.Size = new System.Drawing.Size(498, 770);
			this.tlpMain.TabIndex = 14;
			//
			//Panel2
			//
			this.Panel2.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.Panel2.Controls.Add(this.gpbPermission);
			this.Panel2.Controls.Add(this.rdbSDMul);
			this.Panel2.Controls.Add(this.lnlGridBackground);
			this.Panel2.Controls.Add(this.rdbSysMul);
			this.Panel2.Controls.Add(this.lblInstallDeviceInfo);
			this.Panel2.Controls.Add(this.lblMinOSVersionValue);
			this.Panel2.Controls.Add(this.lblInstallLocationMul);
			this.Panel2.Controls.Add(this.lblMinOSVersion);
			this.Panel2.Controls.Add(this.lblDeviceTypeValue);
			this.Panel2.Controls.Add(this.lblDeviceType);
			this.Panel2.Controls.Add(this.lblByerValue);
			this.Panel2.Controls.Add(this.lblByer);
			this.Panel2.Controls.Add(this.lblArtistNameValue);
			this.Panel2.Controls.Add(this.lblArtistName);
			this.Panel2.Controls.Add(this.lblTypeValue);
			this.Panel2.Controls.Add(this.lblType);
			this.Panel2.Controls.Add(this.lblSizeValue);
			this.Panel2.Controls.Add(this.lblSize);
			this.Panel2.Controls.Add(this.lblVersionValue);
			this.Panel2.Controls.Add(this.labIPAName);
			this.Panel2.Controls.Add(this.lblVersion);
			this.Panel2.Controls.Add(this.pic_iconSmall);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Location = new System.Drawing.Point(0, 300);
			this.Panel2.Margin = new System.Windows.Forms.Padding(0);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(498, 414);
			this.Panel2.TabIndex = 1;
			//
			//gpbPermission
			//
			this.gpbPermission.Controls.Add(this.txtPermissionMul);
			this.gpbPermission.Location = new System.Drawing.Point(11, 247);
			this.gpbPermission.Name = "gpbPermission";
			this.gpbPermission.Size = new System.Drawing.Size(200, 85);
			this.gpbPermission.TabIndex = 46;
			this.gpbPermission.TabStop = false;
			this.gpbPermission.Text = "";
			//
			//txtPermissionMul
			//
			this.txtPermissionMul.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.txtPermissionMul.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtPermissionMul.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPermissionMul.Location = new System.Drawing.Point(3, 17);
			this.txtPermissionMul.Name = "txtPermissionMul";
			this.txtPermissionMul.ReadOnly = true;
			this.txtPermissionMul.Size = new System.Drawing.Size(194, 65);
			this.txtPermissionMul.TabIndex = 45;
			this.txtPermissionMul.Text = "";
			//
			//rdbSDMul
			//
			this.rdbSDMul.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdbSDMul.Checked = true;
			this.rdbSDMul.ForeColor_Checked = System.Drawing.SystemColors.ControlText;
			this.rdbSDMul.Location = new System.Drawing.Point(108, 219);
			this.rdbSDMul.Name = "rdbSDMul";
			this.rdbSDMul.Size = new System.Drawing.Size(62, 22);
			this.rdbSDMul.TabIndex = 44;
			this.rdbSDMul.TabStop = true;
			this.rdbSDMul.tbAdriftIconWhenHover = false;
			this.rdbSDMul.tbAutoSize = false;
			this.rdbSDMul.tbAutoSizeEx = false;
			this.rdbSDMul.tbBadgeNumber = 0;
			this.rdbSDMul.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.rdbSDMul.tbIconCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSDMul.tbIconCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSDMul.tbIconCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSDMul.tbIconHoldPlace = true;
			this.rdbSDMul.tbIconImage = null;
			this.rdbSDMul.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdbSDMul.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.rdbSDMul.tbIconMore = false;
			this.rdbSDMul.tbIconPlaceText = 5;
			this.rdbSDMul.tbIconReadOnly = null;
			this.rdbSDMul.tbIconUnCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSDMul.tbIconUnCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSDMul.tbIconUnCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSDMul.tbImageBackground = null;
			this.rdbSDMul.tbImageBackgroundState = quameVik.Components.ImageState.TwoState;
			this.rdbSDMul.tbImageCheckedMouseDown = null;
			this.rdbSDMul.tbImageCheckedMouseHover = null;
			this.rdbSDMul.tbImageCheckedMouseLeave = null;
			this.rdbSDMul.tbImageUnCheckedMouseDown = null;
			this.rdbSDMul.tbImageUnCheckedMouseHover = null;
			this.rdbSDMul.tbImageUnCheckedMouseLeave = null;
			this.rdbSDMul.tbReadOnly = false;
			this.rdbSDMul.tbShadow = false;
			this.rdbSDMul.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.rdbSDMul.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.rdbSDMul.tbShowNew = false;
			this.rdbSDMul.tbSplit = "";
			this.rdbSDMul.tbTag = null;
			this.rdbSDMul.tbToolTip = "";
			this.rdbSDMul.Text = "";
			this.rdbSDMul.UseVisualStyleBackColor = true;
			//
			//lnlGridBackground
			//
			this.lnlGridBackground.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top);
			this.lnlGridBackground.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.lnlGridBackground.Controls.Add(pnlGridView);
			this.lnlGridBackground.Location = new System.Drawing.Point(224, 36);
			this.lnlGridBackground.Name = "lnlGridBackground";
			this.lnlGridBackground.Size = new System.Drawing.Size(255, 293);
			this.lnlGridBackground.TabIndex = 19;
			//
			//rdbSysMul
			//
			this.rdbSysMul.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdbSysMul.ForeColor_Checked = System.Drawing.SystemColors.ControlText;
			this.rdbSysMul.Location = new System.Drawing.Point(108, 194);
			this.rdbSysMul.Name = "rdbSysMul";
			this.rdbSysMul.Size = new System.Drawing.Size(77, 22);
			this.rdbSysMul.TabIndex = 44;
			this.rdbSysMul.tbAdriftIconWhenHover = false;
			this.rdbSysMul.tbAutoSize = false;
			this.rdbSysMul.tbAutoSizeEx = false;
			this.rdbSysMul.tbBadgeNumber = 0;
			this.rdbSysMul.tbBadgeNumberOffset = new System.Drawing.Point(0, 0);
			this.rdbSysMul.tbIconCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSysMul.tbIconCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSysMul.tbIconCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_checked;
			this.rdbSysMul.tbIconHoldPlace = true;
			this.rdbSysMul.tbIconImage = null;
			this.rdbSysMul.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdbSysMul.tbIconImageState = quameVik.Components.ImageState.OneState;
			this.rdbSysMul.tbIconMore = false;
			this.rdbSysMul.tbIconPlaceText = 5;
			this.rdbSysMul.tbIconReadOnly = null;
			this.rdbSysMul.tbIconUnCheckedMouseDown = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSysMul.tbIconUnCheckedMouseHover = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSysMul.tbIconUnCheckedMouseLeave = global::quameVik.PkgInstaller.My.Resources.Resources.btn_unchecked;
			this.rdbSysMul.tbImageBackground = null;
			this.rdbSysMul.tbImageBackgroundState = quameVik.Components.ImageState.TwoState;
			this.rdbSysMul.tbImageCheckedMouseDown = null;
			this.rdbSysMul.tbImageCheckedMouseHover = null;
			this.rdbSysMul.tbImageCheckedMouseLeave = null;
			this.rdbSysMul.tbImageUnCheckedMouseDown = null;
			this.rdbSysMul.tbImageUnCheckedMouseHover = null;
			this.rdbSysMul.tbImageUnCheckedMouseLeave = null;
			this.rdbSysMul.tbReadOnly = false;
			this.rdbSysMul.tbShadow = false;
			this.rdbSysMul.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.rdbSysMul.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.rdbSysMul.tbShowNew = false;
			this.rdbSysMul.tbSplit = "";
			this.rdbSysMul.tbTag = null;
			this.rdbSysMul.tbToolTip = "";
			this.rdbSysMul.Text = "";
			this.rdbSysMul.UseVisualStyleBackColor = true;
			//
			//lblInstallDeviceInfo
			//
			this.lblInstallDeviceInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblInstallDeviceInfo.AutoEllipsis = true;
			this.lblInstallDeviceInfo.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblInstallDeviceInfo.Location = new System.Drawing.Point(226, 13);
			this.lblInstallDeviceInfo.Name = "lblInstallDeviceInfo";
			this.lblInstallDeviceInfo.Size = new System.Drawing.Size(251, 16);
			this.lblInstallDeviceInfo.TabIndex = 18;
			this.lblInstallDeviceInfo.tbAdriftWhenHover = false;
			this.lblInstallDeviceInfo.tbAutoEllipsis = true;
			this.lblInstallDeviceInfo.tbAutoSize = false;
			this.lblInstallDeviceInfo.tbHideImage = false;
			this.lblInstallDeviceInfo.tbIconImage = null;
			this.lblInstallDeviceInfo.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInstallDeviceInfo.tbIconPlaceText = 5;
			this.lblInstallDeviceInfo.tbShadow = false;
			this.lblInstallDeviceInfo.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.lblInstallDeviceInfo.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.lblInstallDeviceInfo.tbShowScrolling = false;
			//
			//lblMinOSVersionValue
			//
			this.lblMinOSVersionValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblMinOSVersionValue.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMinOSVersionValue.Location = new System.Drawing.Point(106, 176);
			this.lblMinOSVersionValue.Name = "lblMinOSVersionValue";
			this.lblMinOSVersionValue.Size = new System.Drawing.Size(114, 14);
			this.lblMinOSVersionValue.TabIndex = 17;
			//
			//lblInstallLocationMul
			//
			this.lblInstallLocationMul.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblInstallLocationMul.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblInstallLocationMul.Location = new System.Drawing.Point(2, 199);
			this.lblInstallLocationMul.Name = "lblInstallLocationMul";
			this.lblInstallLocationMul.Size = new System.Drawing.Size(104, 14);
			this.lblInstallLocationMul.TabIndex = 42;
			this.lblInstallLocationMul.Text = "";
			this.lblInstallLocationMul.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblMinOSVersion
			//
			this.lblMinOSVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblMinOSVersion.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMinOSVersion.Location = new System.Drawing.Point(17, 176);
			this.lblMinOSVersion.Name = "lblMinOSVersion";
			this.lblMinOSVersion.Size = new System.Drawing.Size(89, 14);
			this.lblMinOSVersion.TabIndex = 16;
			this.lblMinOSVersion.Text = "";
			this.lblMinOSVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblDeviceTypeValue
			//
			this.lblDeviceTypeValue.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblDeviceTypeValue.AutoEllipsis = true;
			this.lblDeviceTypeValue.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblDeviceTypeValue.Location = new System.Drawing.Point(239, 171);
			this.lblDeviceTypeValue.Name = "lblDeviceTypeValue";
			this.lblDeviceTypeValue.Size = new System.Drawing.Size(114, 14);
			this.lblDeviceTypeValue.TabIndex = 15;
			this.lblDeviceTypeValue.tbAdriftWhenHover = false;
			this.lblDeviceTypeValue.tbAutoEllipsis = true;
			this.lblDeviceTypeValue.tbAutoSize = false;
			this.lblDeviceTypeValue.tbHideImage = false;
			this.lblDeviceTypeValue.tbIconImage = null;
			this.lblDeviceTypeValue.tbIconImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDeviceTypeValue.tbIconPlaceText = 5;
			this.lblDeviceTypeValue.tbShadow = false;
			this.lblDeviceTypeValue.tbShadowColor = System.Drawing.Color.FromArgb(22, 74, 160);
			this.lblDeviceTypeValue.tbShadowOffset = new System.Drawing.Point(1, 1);
			this.lblDeviceTypeValue.tbShowScrolling = false;
			//
			//lblDeviceType
			//
			this.lblDeviceType.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblDeviceType.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblDeviceType.Location = new System.Drawing.Point(150, 171);
			this.lblDeviceType.Name = "lblDeviceType";
			this.lblDeviceType.Size = new System.Drawing.Size(89, 14);
			this.lblDeviceType.TabIndex = 14;
			this.lblDeviceType.Text = "Categoria:";
			this.lblDeviceType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblDeviceType.Visible = false;
			//
			//lblByerValue
			//
			this.lblByerValue.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblByerValue.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblByerValue.Location = new System.Drawing.Point(232, 255);
			this.lblByerValue.Name = "lblByerValue";
			this.lblByerValue.Size = new System.Drawing.Size(114, 14);
			this.lblByerValue.TabIndex = 13;
			this.lblByerValue.Visible = false;
			//
			//lblByer
			//
			this.lblByer.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblByer.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblByer.Location = new System.Drawing.Point(143, 255);
			this.lblByer.Name = "lblByer";
			this.lblByer.Size = new System.Drawing.Size(89, 14);
			this.lblByer.TabIndex = 12;
			this.lblByer.Text = "Third-party";
			this.lblByer.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblByer.Visible = false;
			//
			//lblArtistNameValue
			//
			this.lblArtistNameValue.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top);
			this.lblArtistNameValue.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblArtistNameValue.Location = new System.Drawing.Point(232, 230);
			this.lblArtistNameValue.Name = "lblArtistNameValue";
			this.lblArtistNameValue.Size = new System.Drawing.Size(114, 14);
			this.lblArtistNameValue.TabIndex = 11;
			this.lblArtistNameValue.Visible = false;
			//
			//lblArtistName
			//
			this.lblArtistName.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblArtistName.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblArtistName.Location = new System.Drawing.Point(143, 230);
			this.lblArtistName.Name = "lblArtistName";
			this.lblArtistName.Size = new System.Drawing.Size(89, 14);
			this.lblArtistName.TabIndex = 10;
			this.lblArtistName.Text = "E-mail:";
			this.lblArtistName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblArtistName.Visible = false;
			//
			//lblTypeValue
			//
			this.lblTypeValue.Anchor = (System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Top;
			this.lblTypeValue.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblTypeValue.Location = new System.Drawing.Point(232, 205);
			this.lblTypeValue.Name = "lblTypeValue";
			this.lblTypeValue.Size = new System.Drawing.Size(114, 14);
			this.lblTypeValue.TabIndex = 9;
			this.lblTypeValue.Visible = false;
			//
			//lblType
			//
			this.lblType.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblType.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblType.Location = new System.Drawing.Point(143, 205);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(89, 14);
			this.lblType.TabIndex = 8;
			this.lblType.Text = "";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblType.Visible = false;
			//
			//lblSizeValue
			//
			this.lblSizeValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblSizeValue.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSizeValue.Location = new System.Drawing.Point(106, 151);
			this.lblSizeValue.Name = "lblSizeValue";
			this.lblSizeValue.Size = new System.Drawing.Size(114, 14);
			this.lblSizeValue.TabIndex = 7;
			//
			//lblSize
			//
			this.lblSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblSize.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSize.Location = new System.Drawing.Point(17, 151);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(89, 14);
			this.lblSize.TabIndex = 6;
			this.lblSize.Text = "";
			this.lblSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblVersionValue
			//
			this.lblVersionValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblVersionValue.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblVersionValue.Location = new System.Drawing.Point(106, 126);
			this.lblVersionValue.Name = "lblVersionValue";
			this.lblVersionValue.Size = new System.Drawing.Size(114, 14);
			this.lblVersionValue.TabIndex = 5;
			//
			//labIPAName
			//
			this.labIPAName.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labIPAName.Font = new System.Drawing.Font("微软雅黑", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labIPAName.Location = new System.Drawing.Point(19, 97);
			this.labIPAName.Name = "labIPAName";
			this.labIPAName.Size = new System.Drawing.Size(194, 16);
			this.labIPAName.TabIndex = 4;
			this.labIPAName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblVersion
			//
			this.lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblVersion.Location = new System.Drawing.Point(17, 126);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(89, 14);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.Text = "";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//pic_iconSmall
			//
			this.pic_iconSmall.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pic_iconSmall.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.pic_iconSmall.Location = new System.Drawing.Point(78, 16);
			this.pic_iconSmall.Name = "pic_iconSmall";
			this.pic_iconSmall.Size = new System.Drawing.Size(72, 72);
			this.pic_iconSmall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pic_iconSmall.TabIndex = 1;
			this.pic_iconSmall.TabStop = false;
			//
			//Panel3
			//
			this.Panel3.BackColor = System.Drawing.Color.FromArgb(242, 244, 247);
			this.Panel3.Controls.Add(this.flpBottom);
			this.Panel3.Controls.Add(this.pbLoadingDevice);
			this.Panel3.Controls.Add(this.lblLoadingDevice);
			this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel3.Location = new System.Drawing.Point(0, 714);
			this.Panel3.Margin = new System.Windows.Forms.Padding(0);
			this.Panel3.Name = "Panel3";
			this.Panel3.Size = new System.Drawing.Size(498, 56);
			this.Panel3.TabIndex = 2;
			//
			//pbLoadingDevice
			//
			this.pbLoadingDevice.Location = new System.Drawing.Point(145, 19);
			this.pbLoadingDevice.Name = "pbLoadingDevice";
			this.pbLoadingDevice.Size = new System.Drawing.Size(22, 22);
			this.pbLoadingDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbLoadingDevice.TabIndex = 7;
			this.pbLoadingDevice.TabStop = false;
			//
			//lblLoadingDevice
			//
			this.lblLoadingDevice.AutoSize = true;
			this.lblLoadingDevice.Location = new System.Drawing.Point(168, 24);
			this.lblLoadingDevice.Name = "lblLoadingDevice";
			this.lblLoadingDevice.Size = new System.Drawing.Size(95, 12);
			this.lblLoadingDevice.TabIndex = 8;
			this.lblLoadingDevice.Text = "Buscando:";
			//
			//TimerLoadingDevice
			//
			this.TimerLoadingDevice.Interval = 1000;
			//
			//menuDevice
			//
			this.menuDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolStripMenuItem2,
				this.ToolStripMenuItem3,
				this.ToolStripMenuItem4
			});
			this.menuDevice.Name = "menuDevice";
			this.menuDevice.Size = new System.Drawing.Size(84, 70);
			//
			//ToolStripMenuItem2
			//
			this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
			this.ToolStripMenuItem2.Size = new System.Drawing.Size(83, 22);
			this.ToolStripMenuItem2.Text = "Cancel";
			//
			//ToolStripMenuItem3
			//
			this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
			this.ToolStripMenuItem3.Size = new System.Drawing.Size(83, 22);
			this.ToolStripMenuItem3.Text = "Reload";
			//
			//ToolStripMenuItem4
			//
			this.ToolStripMenuItem4.Name = "ToolStripMenuItem4";
			this.ToolStripMenuItem4.Size = new System.Drawing.Size(83, 22);
			this.ToolStripMenuItem4.Text = "Help";
			//
			//lblHome
			//
			this.lblHome.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblHome.AutoSize = true;
			this.lblHome.BackColor = System.Drawing.Color.Transparent;
			this.lblHome.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblHome.ForeColor = System.Drawing.Color.White;
			this.lblHome.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lblHome.LinkColor = System.Drawing.Color.White;
			this.lblHome.Location = new System.Drawing.Point(301, 10);
			this.lblHome.Name = "lblHome";
			this.lblHome.Size = new System.Drawing.Size(53, 12);
			this.lblHome.TabIndex = 15;
			this.lblHome.TabStop = true;
			this.lblHome.Text = "Home";
			this.lblHome.Visible = false;
			//
			//lblClostTime
			//
			this.lblClostTime.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblClostTime.BackColor = System.Drawing.Color.Transparent;
			this.lblClostTime.Location = new System.Drawing.Point(30, 805);
			this.lblClostTime.Name = "lblClostTime";
			this.lblClostTime.Size = new System.Drawing.Size(441, 16);
			this.lblClostTime.TabIndex = 16;
			this.lblClostTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//TimerCloseForm
			//
			this.TimerCloseForm.Interval = 1000;
			//
			//lblHelp
			//
			this.lblHelp.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblHelp.AutoSize = true;
			this.lblHelp.BackColor = System.Drawing.Color.Transparent;
			this.lblHelp.Font = new System.Drawing.Font("微软雅黑", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblHelp.ForeColor = System.Drawing.Color.White;
			this.lblHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lblHelp.LinkColor = System.Drawing.Color.White;
			this.lblHelp.Location = new System.Drawing.Point(382, 9);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(53, 12);
			this.lblHelp.TabIndex = 17;
			this.lblHelp.TabStop = true;
			this.lblHelp.Text = "";
			this.lblHelp.Visible = false;
			//
			//picHelp
			//
			this.picHelp.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.picHelp.BackColor = System.Drawing.Color.Transparent;
			this.picHelp.BackgroundImage = global::quameVik.PkgInstaller.My.Resources.Resources.PkgInstall_Help;
			this.picHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picHelp.Location = new System.Drawing.Point(366, 5);
			this.picHelp.Name = "picHelp";
			this.picHelp.Size = new System.Drawing.Size(19, 20);
			this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picHelp.TabIndex = 18;
			this.picHelp.TabStop = false;
			this.picHelp.Visible = false;
			//
			//ApkInfoForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(233, 237, 243);
			this.ClientSize = new System.Drawing.Size(500, 827);
			this.Controls.Add(picHelp);
			this.Controls.Add(lblHelp);
			this.Controls.Add(lblClostTime);
			this.Controls.Add(tlpMain);
			this.Controls.Add(lblHome);
			this.Controls.Add(btn_minimize);
			this.Controls.Add(btn_close);
			this.FilletRadius = 5;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(20, 66);
			this.Name = "ApkInfoForm";
			this.tbGuiBackground = global::quameVik.PkgInstaller.My.Resources.Resources.frm_bg_sub;
			this.tbShowTitleOnForm = true;
			this.tbSplit = "";
			this.tbTitleLocation = new System.Drawing.Point(4, 6);
			this.Text = "Software Information";
			((global::System.ComponentModel.ISupportInitialize)pic_iconLarge).EndInit();
			pnlTop.ResumeLayout(false);
			grpPermissionSin.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)picStatusIcon).EndInit();
			((global::System.ComponentModel.ISupportInitialize)pbProgress).EndInit();
			flpBottom.ResumeLayout(false);
			tlpMain.ResumeLayout(false);
			Panel2.ResumeLayout(false);
			gpbPermission.ResumeLayout(false);
			lnlGridBackground.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)pic_iconSmall).EndInit();
			Panel3.ResumeLayout(false);
			Panel3.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)pbLoadingDevice).EndInit();
			menuDevice.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)picHelp).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private global::System.ComponentModel.IContainer components;
		internal global::quameVik.Components.tbPictureBox pic_iconLarge;
		internal global::System.Windows.Forms.Panel pnlTop;
		internal global::System.Windows.Forms.GroupBox grpPermissionSin;
		internal global::quameVik.Components.tbRichTextBox txtPermission;
		internal global::quameVik.Components.tbRadioButton rdbSDCard;
		internal global::quameVik.Components.tbRadioButton rbInstallOnSystem;
		internal global::System.Windows.Forms.Label lblInstallLocation;
		internal global::quameVik.Components.tbLabel lblInstallDeviceInfo1;
		internal global::quameVik.Components.tbControlBar pbOneIPAProcess;
		internal global::System.Windows.Forms.Label lblInstallMessageRight;
		internal global::System.Windows.Forms.PictureBox picStatusIcon;
		internal global::System.Windows.Forms.Label lblMinOSVersionValue1;
		internal global::System.Windows.Forms.Label lblMinOSVersion1;
		internal global::System.Windows.Forms.Label lblDeviceTypeValue1;
		internal global::System.Windows.Forms.Label lblDeviceType1;
		internal global::System.Windows.Forms.Label lblByerValue1;
		internal global::System.Windows.Forms.Label lblByer1;
		internal global::System.Windows.Forms.Label lblArtistNameValue1;
		internal global::System.Windows.Forms.Label lblArtistName1;
		internal global::System.Windows.Forms.Label lblTypeValue1;
		internal global::System.Windows.Forms.Label lblType1;
		internal global::System.Windows.Forms.Label lblSizeValue1;
		internal global::System.Windows.Forms.Label lblSize1;
		internal global::System.Windows.Forms.Label lblVersionValue1;
		internal global::System.Windows.Forms.Label labIPAName1;
		internal global::System.Windows.Forms.Label lblVersion1;
		internal global::System.Windows.Forms.PictureBox pbProgress;
		internal global::System.Windows.Forms.FlowLayoutPanel flpBottom;
		internal global::quameVik.Components.tbButton btnOpenOniTunes;
		internal global::quameVik.Components.tbButton btnDevice1;
		internal global::quameVik.Components.tbButton btnDevice2;
		internal global::quameVik.Components.tbButton btn_minimize;
		internal global::quameVik.Components.tbButton btn_close;
		internal global::System.Windows.Forms.Panel pnlGridView;
		internal global::System.Windows.Forms.TableLayoutPanel tlpMain;
		internal global::System.Windows.Forms.Panel Panel2;
		internal global::System.Windows.Forms.GroupBox gpbPermission;
		internal global::quameVik.Components.tbRichTextBox txtPermissionMul;
		internal global::quameVik.Components.tbRadioButton rdbSDMul;
		internal global::System.Windows.Forms.Panel lnlGridBackground;
		internal global::quameVik.Components.tbRadioButton rdbSysMul;
		internal global::quameVik.Components.tbLabel lblInstallDeviceInfo;
		internal global::System.Windows.Forms.Label lblInstallLocationMul;
		internal global::System.Windows.Forms.Label lblMinOSVersionValue;
		internal global::System.Windows.Forms.Label lblMinOSVersion;
		internal global::quameVik.Components.tbLabel lblDeviceTypeValue;
		internal global::System.Windows.Forms.Label lblDeviceType;
		internal global::System.Windows.Forms.Label lblByerValue;
		internal global::System.Windows.Forms.Label lblByer;
		internal global::System.Windows.Forms.Label lblArtistNameValue;
		internal global::System.Windows.Forms.Label lblArtistName;
		internal global::System.Windows.Forms.Label lblTypeValue;
		internal global::System.Windows.Forms.Label lblType;
		internal global::System.Windows.Forms.Label lblSizeValue;
		internal global::System.Windows.Forms.Label lblSize;
		internal global::System.Windows.Forms.Label lblVersionValue;
		internal global::System.Windows.Forms.Label labIPAName;
		internal global::System.Windows.Forms.Label lblVersion;
		internal global::System.Windows.Forms.PictureBox pic_iconSmall;
		internal global::System.Windows.Forms.Panel Panel3;
		internal global::System.Windows.Forms.PictureBox pbLoadingDevice;
		internal global::System.Windows.Forms.Label lblLoadingDevice;
		internal global::System.Windows.Forms.Timer TimerLoadingDevice;
		internal global::System.Windows.Forms.ContextMenuStrip menuDevice;
		internal global::System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem2;
		internal global::System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem3;
		internal global::System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem4;
		internal global::System.Windows.Forms.LinkLabel lblHome;
		internal global::System.Windows.Forms.Label lblClostTime;
		internal global::System.Windows.Forms.Timer TimerCloseForm;
		internal global::System.Windows.Forms.LinkLabel lblHelp;
		internal global::System.Windows.Forms.PictureBox picHelp;
	}
}
