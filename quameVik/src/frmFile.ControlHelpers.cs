using System.Runtime.CompilerServices;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpliter1(object target)
        {
            return ((frmFile)target).Spliter1;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object target, object value)
        {
            ((System.Windows.Forms.Control.ControlCollection)target).Add((System.Windows.Forms.Control)value);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCursor(object target, object value)
        {
            ((System.Windows.Forms.Control)target).Cursor = (System.Windows.Forms.Cursor)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSizeWECursor()
        {
            return global::System.Windows.Forms.Cursors.SizeWE;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSize(object target, System.Drawing.Size value)
        {
            ((System.Windows.Forms.Control)target).Size = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPnlRight(object target)
        {
            return ((frmFile)target).pnlRight;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPnlControl(object target)
        {
            return ((frmFile)target).pnlControl;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPnlSelectApp(object target)
        {
            return ((frmFile)target).pnlSelectApp;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPnlFilePath(object target)
        {
            return ((frmFile)target).pnlFilePath;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelSizeMode(object target, global::quameVik.Components.tbPanel.tbSizeMode value)
        {
            ((quameVik.Components.tbPanel)target).SizeMode = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelBackgroundImage(object target, object value)
        {
            ((global::quameVik.Components.tbPanel)target).tbBackgroundImage = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelShowWatermark(object target, bool value)
        {
            ((global::quameVik.Components.tbPanel)target).tbShowWatermark = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelSplit(object target, object value)
        {
            ((global::quameVik.Components.tbPanel)target).tbSplit = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblFileSharingNotify(object target)
        {
            return ((global::quameVik.frmFile)target).lblFileSharingNotify;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermarkAlignment(object target, global::System.Drawing.ContentAlignment value)
        {
            ((global::quameVik.Components.tbPanel)target).tbWatermarkAlignment = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermarkLocation(object target, global::System.Drawing.Point value)
        {
            ((global::quameVik.Components.tbPanel)target).tbWatermarkLocation = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object target, bool value)
        {
            ((System.Windows.Forms.Control)target).Visible = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPnlDocument(object target)
        {
            return ((frmFile)target).pnlDocument;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblDownloadApp(object target)
        {
            return ((frmFile)target).lblDownloadApp;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblNoInstallAppDescription(object target)
        {
            return ((frmFile)target).lblNoInstallAppDescription;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermark(object target, object value)
        {
            ((global::quameVik.Components.tbPanel)target).tbWatermark = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnDownloadApp(object target)
        {
            return ((frmFile)target).btnDownloadApp;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPadding(object target, System.Windows.Forms.Padding value)
        {
            ((System.Windows.Forms.Control)target).Padding = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonAutoSizeEx(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbAutoSizeEx = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtn3GotoImage()
        {
            return global::quameVik.My.Resources.Resources.btn_3_goto;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBackgroundImage(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbBackgroundImage = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBackgroundImageState(object target, global::quameVik.Components.ImageState value)
        {
            ((global::quameVik.Components.tbButton)target).tbBackgroundImageState = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBadgeNumber(object target, int value)
        {
            ((global::quameVik.Components.tbButton)target).tbBadgeNumber = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconHoldPlace(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconHoldPlace = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImageAlign(object target, global::System.Drawing.ContentAlignment value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconImageAlign = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImageState(object target, global::quameVik.Components.ImageState value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconImageState = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMore(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconMore = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImageMouseLeave(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbImageMouseLeave = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonShowToolTipOnButton(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbShowToolTipOnButton = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetWhiteColor()
        {
            return global::System.Drawing.Color.White;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColorDown(object target, global::System.Drawing.Color value)
        {
            ((global::quameVik.Components.tbButton)target).tbTextColorDown = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextMouseDownPlace(object target, int value)
        {
            ((global::quameVik.Components.tbButton)target).tbTextMouseDownPlace = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipFont(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbToolTipFont = (global::System.Drawing.Font)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipTextAlign(object target, global::System.Drawing.ContentAlignment value)
        {
            ((global::quameVik.Components.tbButton)target).tbToolTipTextAlign = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnReCheck(object target)
        {
            return ((frmFile)target).btnReCheck;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonSelectable(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).Selectable = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMouseHover(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconMouseHover = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMouseLeave(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconMouseLeave = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImageMouseHover(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbImageMouseHover = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonText(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbText = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextAlign(object target, global::System.Drawing.ContentAlignment value)
        {
            ((global::quameVik.Components.tbButton)target).tbTextAlign = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColor(object target, global::System.Drawing.Color value)
        {
            ((global::quameVik.Components.tbButton)target).tbTextColor = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColorHover(object target, global::System.Drawing.Color value)
        {
            ((global::quameVik.Components.tbButton)target).tbTextColorHover = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelAutoSize(object target, bool value)
        {
            ((System.Windows.Forms.Label)target).AutoSize = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelText(object target, object value)
        {
            ((System.Windows.Forms.Label)target).Text = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object target, System.Drawing.Color value)
        {
            ((System.Windows.Forms.Control)target).ForeColor = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblNoInstallDocumentApp(object target)
        {
            return ((frmFile)target).lblNoInstallDocumentApp;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPicDocumentAppIcon(object target)
        {
            return ((frmFile)target).picDocumentAppIcon;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabIndex(object target, int value)
        {
            ((System.Windows.Forms.PictureBox)target).TabIndex = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object target, bool value)
        {
            ((System.Windows.Forms.PictureBox)target).TabStop = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPnlLoadAfcFailure(object target)
        {
            return ((frmFile)target).pnlLoadAfcFailure;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblLoadAfcFailure(object target)
        {
            return ((frmFile)target).lblLoadAfcFailure;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnReloadDocFileSharing(object target)
        {
            return ((frmFile)target).btnReloadDocFileSharing;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetTransparentColor()
        {
            return global::System.Drawing.Color.Transparent;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBindingForm(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).BindingForm = (global::System.Windows.Forms.Form)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonAdriftIconWhenHover(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbAdriftIconWhenHover = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtn4WhiteImage()
        {
            return global::quameVik.My.Resources.Resources.btn_4_white;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImageMouseDown(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbImageMouseDown = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonShadowColor(object target, global::System.Drawing.Color value)
        {
            ((global::quameVik.Components.tbButton)target).tbShadowColor = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonShadowOffset(object target, global::System.Drawing.Point value)
        {
            ((global::quameVik.Components.tbButton)target).tbShadowOffset = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetBlackColor()
        {
            return global::System.Drawing.Color.Black;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextEnable(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbTextEnable = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTip(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbToolTip = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object target, global::System.Drawing.ContentAlignment value)
        {
            ((System.Windows.Forms.Label)target).TextAlign = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPnlLoading(object target)
        {
            return ((frmFile)target).pnlLoading;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxImage(object target, object value)
        {
            ((System.Windows.Forms.PictureBox)target).Image = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblLoadingDocumentSharing(object target)
        {
            return ((frmFile)target).lblLoadingDocumentSharing;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPicDeviceVersionIsTooLow(object target)
        {
            return ((frmFile)target).picDeviceVersionIsTooLow;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIconError14Image()
        {
            return global::quameVik.My.Resources.Resources.icon_error_14;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblDeviceVersionIsTooLow(object target)
        {
            return ((frmFile)target).lblDeviceVersionIsTooLow;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLbltbTuiDescription(object target)
        {
            return ((frmFile)target).lbltbTuiDescription;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPictbTui(object target)
        {
            return ((frmFile)target).PictbTui;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnGettbTui(object target)
        {
            return ((frmFile)target).btnGettbTui;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonEndEllipsis(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbEndEllipsis = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImage(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconImage = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMouseDown(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconMouseDown = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconPlaceText(object target, int value)
        {
            ((global::quameVik.Components.tbButton)target).tbIconPlaceText = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonShadow(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbShadow = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColorDisable(object target, global::System.Drawing.Color value)
        {
            ((global::quameVik.Components.tbButton)target).tbTextColorDisable = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipColor(object target, global::System.Drawing.Color value)
        {
            ((global::quameVik.Components.tbButton)target).tbToolTipColor = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnChecktbTui(object target)
        {
            return ((frmFile)target).btnChecktbTui;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonAutoSize(object target, bool value)
        {
            ((global::quameVik.Components.tbButton)target).tbAutoSize = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonSplit(object target, object value)
        {
            ((global::quameVik.Components.tbButton)target).tbSplit = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblGettbTui(object target)
        {
            return ((frmFile)target).lblGettbTui;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLbltbTuiTitle(object target)
        {
            return ((frmFile)target).lbltbTuiTitle;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblMessage(object target)
        {
            return ((frmFile)target).lblMessage;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLbltbTui(object target)
        {
            return ((frmFile)target).lbltbTui;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelAutoEllipsis(object target, bool value)
        {
            ((global::quameVik.Components.tbLabel)target).tbAutoEllipsis = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelIconPlaceText(object target, int value)
        {
            ((global::quameVik.Components.tbLabel)target).tbIconPlaceText = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelShowScrolling(object target, bool value)
        {
            ((global::quameVik.Components.tbLabel)target).tbShowScrolling = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnNewFolder(object target)
        {
            return ((frmFile)target).btnNewFolder;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnGoUpControl(object target)
        {
            return ((frmFile)target).btnGoUp;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnViewLargeIcon(object target)
        {
            return ((frmFile)target).btnViewLargeIcon;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioButtonAppearance(object target, global::System.Windows.Forms.Appearance value)
        {
            ((System.Windows.Forms.RadioButton)target).Appearance = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioButtonTabStop(object target, bool value)
        {
            ((System.Windows.Forms.RadioButton)target).TabStop = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioAdriftIconWhenHover(object target, bool value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbAdriftIconWhenHover = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioIconHoldPlace(object target, bool value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbIconHoldPlace = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioIconMore(object target, bool value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbIconMore = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioIconReadOnly(object target, object value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbIconReadOnly = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioIconReadOnlyState(object target, global::quameVik.Components.ImageState value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbIconReadOnlyState = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioImageCheckedMouseHover(object target, object value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbImageCheckedMouseHover = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewLargeIconCheckedImage()
        {
            return global::quameVik.My.Resources.Resources.btn_viewlargeicon_checked;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioImageUnCheckedMouseDown(object target, object value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbImageUnCheckedMouseDown = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioImageUnCheckedMouseHover(object target, object value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbImageUnCheckedMouseHover = (global::System.Drawing.Image)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewLargeIconUncheckedImage()
        {
            return global::quameVik.My.Resources.Resources.btn_viewlargeicon_unchecked;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioReadOnly(object target, bool value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbReadOnly = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioShadow(object target, bool value)
        {
            ((global::quameVik.Components.tbRadioButton)target).tbShadow = value;
        }
    }
}
