using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Components;
using System.Drawing;

namespace quameVik
{
    public partial class frmSummary : frmDeviceBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonBadgeNumber(object a, int b) { ((quameVik.Components.tbButton)a).tbBadgeNumber = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImage(object a, object b) { ((quameVik.Components.tbButton)a).tbIconImage = (Image)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImageAlign(object a, ContentAlignment b) { ((quameVik.Components.tbButton)a).tbIconImageAlign = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImageState(object a, quameVik.Components.ImageState b) { ((quameVik.Components.tbButton)a).tbIconImageState = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMouseDown(object a, object b) { ((quameVik.Components.tbButton)a).tbIconMouseDown = (Image)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMouseHover(object a, object b) { ((quameVik.Components.tbButton)a).tbIconMouseHover = (Image)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonImageMouseDown(object a, object b) { ((quameVik.Components.tbButton)a).tbImageMouseDown = (Image)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonImageMouseLeave(object a, object b) { ((quameVik.Components.tbButton)a).tbImageMouseLeave = (Image)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonText(object a, object b) { ((quameVik.Components.tbButton)a).tbText = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetColorBlack() { return Color.Black; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColorDown(object a, System.Drawing.Color b) { ((quameVik.Components.tbButton)a).tbTextColorDown = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextEnable(object a, bool b) { ((quameVik.Components.tbButton)a).tbTextEnable = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color ColorFromRgb(int a, int b, int e) { return Color.FromArgb(a, b, e); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipTextAlign(object a, ContentAlignment b) { ((quameVik.Components.tbButton)a).tbToolTipTextAlign = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblDownloadProgress(object a) { return ((frmSummary)a).lblDownloadProgress; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object a, System.Drawing.Color b) { ((Control)a).ForeColor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) { ((Control)a).Name = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelAdriftWhenHover(object a, bool b) { ((quameVik.Components.tbLabel)a).tbAdriftWhenHover = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelShadow(object a, bool b) { ((quameVik.Components.tbLabel)a).tbShadow = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object a, bool b) { ((Control)a).Visible = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPnlChangeDeviceName(object a) { return ((frmSummary)a).pnlChangeDeviceName; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTxtNameValue(object a) { return ((frmSummary)a).txtNameValue; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object a, object b) { ((System.Windows.Forms.Control.ControlCollection)a).Add((Control)b); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnChangeOK(object a) { return ((frmSummary)a).btnChangeOK; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelShowWatermark(object a, bool b) { ((quameVik.Components.tbPanel)a).tbShowWatermark = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermarkLocation(object a, System.Drawing.Point b) { ((quameVik.Components.tbPanel)a).tbWatermarkLocation = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAnchor(object a, AnchorStyles b) { ((Control)a).Anchor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBorderColorFocusIn(object a, System.Drawing.Color b) { ((quameVik.Components.tbTextBase)a).BorderColorFocusIn = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBorderStyle(object a, quameVik.Components.tbBorderStyle b) { ((quameVik.Components.tbTextBase)a).BorderStyle = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextForeColor(object a, System.Drawing.Color b) { ((quameVik.Components.tbTextBase)a).ForeColor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextMaxLength(object a, int b) { ((quameVik.Components.tbTextBase)a).MaxLength = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextTag(object a, object b) { ((quameVik.Components.tbTextBase)a).Tag = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxAutoTab(object a, quameVik.Components.tbTextBox.AutoTabType b) { ((quameVik.Components.tbTextBox)a).tbAutoTab = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxSelMark(object a, bool b) { ((quameVik.Components.tbTextBox)a).tbSelMark = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxTextBind(object a, object b) { ((quameVik.Components.tbTextBox)a).tbTextBind = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextFormat(object a, quameVik.Components.tbTextFormat b) { ((quameVik.Components.tbTextBase)a).TextFormat = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextTip(object a, object b) { ((quameVik.Components.tbTextBase)a).TextTip = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnChangeCancel(object a) { return ((frmSummary)a).btnChangeCancel; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object a, System.Drawing.Color b) { ((Control)a).BackColor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonAutoSizeEx(object a, bool b) { ((quameVik.Components.tbButton)a).tbAutoSizeEx = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCloseButtonImage() { return My.Resources.Resources.summary_btn_4_close; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconHoldPlace(object a, bool b) { ((quameVik.Components.tbButton)a).tbIconHoldPlace = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonShadowColor(object a, System.Drawing.Color b) { ((quameVik.Components.tbButton)a).tbShadowColor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextAlign(object a, System.Drawing.ContentAlignment b) { ((quameVik.Components.tbButton)a).tbTextAlign = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTip(object a, object b) { ((quameVik.Components.tbButton)a).tbToolTip = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonBindingForm(object a, object b) { ((quameVik.Components.tbButton)a).BindingForm = (System.Windows.Forms.Form)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonAdriftIconWhenHover(object a, bool b) { ((quameVik.Components.tbButton)a).tbAdriftIconWhenHover = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOkButtonImage() { return My.Resources.Resources.summary_btn_4_ok; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMore(object a, bool b) { ((quameVik.Components.tbButton)a).tbIconMore = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMouseLeave(object a, object b) { ((quameVik.Components.tbButton)a).tbIconMouseLeave = (Image)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonShowToolTipOnButton(object a, bool b) { ((quameVik.Components.tbButton)a).tbShowToolTipOnButton = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColor(object a, System.Drawing.Color b) { ((quameVik.Components.tbButton)a).tbTextColor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColorDisable(object a, System.Drawing.Color b) { ((quameVik.Components.tbButton)a).tbTextColorDisable = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextMouseDownPlace(object a, int b) { ((quameVik.Components.tbButton)a).tbTextMouseDownPlace = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipFont(object a, object b) { ((quameVik.Components.tbButton)a).tbToolTipFont = (System.Drawing.Font)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPbDevice(object a) { return ((frmSummary)a).pbDevice; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlMargin(object a, Padding b) { ((Control)a).Margin = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object a, Size b) { ((Control)a).Size = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object a, bool b) { ((PictureBox)a).TabStop = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPnlScreenshot(object a) { return ((frmSummary)a).pnlScreenshot; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnScreenshotPlay(object a) { return ((frmSummary)a).btnScreenshotPlay; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) { return ((Control)a).Controls; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnScreenshotWeiBo(object a) { return ((frmSummary)a).btnScreenshotWeiBo; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermarkAlignment(object a, System.Drawing.ContentAlignment b) { ((quameVik.Components.tbPanel)a).tbWatermarkAlignment = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnScreenshotSetUp(object a) { return ((frmSummary)a).btnScreenshotSetUp; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object a, Padding b) { ((Control)a).Padding = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonSelectable(object a, bool b) { ((quameVik.Components.tbButton)a).Selectable = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonEndEllipsis(object a, bool b) { ((quameVik.Components.tbButton)a).tbEndEllipsis = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonShadow(object a, bool b) { ((quameVik.Components.tbButton)a).tbShadow = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFullScreenButtonImage() { return My.Resources.Resources.btn_4_fullScreen; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonBadgeNumberOffset(object a, System.Drawing.Point b) { ((quameVik.Components.tbButton)a).tbBadgeNumberOffset = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonImageMouseHover(object a, object b) { ((quameVik.Components.tbButton)a).tbImageMouseHover = (Image)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextColorHover(object a, System.Drawing.Color b) { ((quameVik.Components.tbButton)a).tbTextColorHover = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipColor(object a, System.Drawing.Color b) { ((quameVik.Components.tbButton)a).tbToolTipColor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonBackgroundImageState(object a, quameVik.Components.ImageState b) { ((quameVik.Components.tbButton)a).tbBackgroundImageState = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonIconPlaceText(object a, int b) { ((quameVik.Components.tbButton)a).tbIconPlaceText = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonShadowOffset(object a, System.Drawing.Point b) { ((quameVik.Components.tbButton)a).tbShadowOffset = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonSplit(object a, object b) { ((quameVik.Components.tbButton)a).tbSplit = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnScreenshot(object a) { return ((frmSummary)a).btnScreenshot; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object a, object b) { ((Control)a).Font = (System.Drawing.Font)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTabStop(object a, bool b) { ((Control)a).TabStop = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonAutoSize(object a, bool b) { ((quameVik.Components.tbButton)a).tbAutoSize = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetScreenshotButtonImage() { return My.Resources.Resources.btn_4_screenshot; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnEntryRecovery(object a) { return ((frmSummary)a).btn_EntryRecovery; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWhiteButtonImage() { return My.Resources.Resources.btn_4_white; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnRename(object a) { return ((frmSummary)a).btnRename; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEditButtonImage() { return My.Resources.Resources.summary_btn_3_edit; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnRefreshCapacity(object a) { return ((frmSummary)a).btnRefreshCapacity; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblNameValue(object a) { return ((frmSummary)a).lblNameValue; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTbLabelAutoSize(object a, bool b) { ((quameVik.Components.tbLabel)a).AutoSize = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelAutoEllipsis(object a, bool b) { ((quameVik.Components.tbLabel)a).tbAutoEllipsis = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTbLabelTbAutoSize(object a, bool b) { ((quameVik.Components.tbLabel)a).tbAutoSize = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelShadowOffset(object a, System.Drawing.Point b) { ((quameVik.Components.tbLabel)a).tbShadowOffset = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object a, System.Drawing.ContentAlignment b) { ((Label)a).TextAlign = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMenuSelectedItemForeColor(object a, System.Drawing.Color b) { ((quameVik.Components.tbContextMenuStrip)a).tbSelectedItemForeColor = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTsmiScreenshot(object a) { return ((frmSummary)a).tsmiScreenshot; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object b) { ((System.Windows.Forms.ToolStripItem)a).Name = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTsmiScreenshotShell(object a) { return ((frmSummary)a).tsmiScreenshotShell; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnJailbreak(object a) { return ((frmSummary)a).btnJailbreak; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnAppSearch(object a) { return ((frmSummary)a).btnAppSearch; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBtnGuide(object a) { return ((frmSummary)a).btnGuide; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetColorWhite() { return Color.White; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblGuide(object a) { return ((frmSummary)a).lblGuide; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelText(object a, object b) { ((Label)a).Text = (string)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object a, object b) { ((Control)a).Cursor = (Cursor)b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblData(object a) { return ((frmSummary)a).lblData; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelAutoSize(object a, bool b) { ((Label)a).AutoSize = b; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor() { return Cursors.Default; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblSystem(object a) { return ((frmSummary)a).lblSystem; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblKeyActive(object a) { return ((frmSummary)a).lblKeyActive; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblActive(object a) { return ((frmSummary)a).lblActive; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblKeyJB(object a) { return ((frmSummary)a).lblKeyJB; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblJB(object a) { return ((frmSummary)a).lblJB; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLblKeyProduct(object a) { return ((frmSummary)a).lblKeyProduct; }
    }
}
