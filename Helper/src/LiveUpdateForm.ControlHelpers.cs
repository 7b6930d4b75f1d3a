using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using quameVik.Components;

namespace Helper
{
    public partial class LiveUpdateForm : tbBaseGuiForm
    {
        internal static void SetControlLocation(object e, Point o)
        {
            ((Control)e).Location = o;
        }

        internal static void SetControlName(object e, object o)
        {
            ((Control)e).Name = (string)o;
        }

        internal static void SetControlPadding(object e, Padding o)
        {
            ((Control)e).Padding = o;
        }

        internal static void SetButtonSelectable(object e, bool o)
        {
            ((tbButton)e).Selectable = o;
        }

        internal static void SetControlSize(object e, Size o)
        {
            ((Control)e).Size = o;
        }

        internal static void SetControlTabIndex(object e, int o)
        {
            ((Control)e).TabIndex = o;
        }

        internal static void SetControlTabStop(object e, bool o)
        {
            ((Control)e).TabStop = o;
        }

        internal static void SetButtonAdriftIconWhenHover(object e, bool o)
        {
            ((tbButton)e).tbAdriftIconWhenHover = o;
        }

        internal static void SetButtonAutoSize(object e, bool o)
        {
            ((tbButton)e).tbAutoSize = o;
        }

        internal static void SetButtonAutoSizeEx(object e, bool o)
        {
            ((tbButton)e).tbAutoSizeEx = o;
        }

        internal static object GetCloseImageResource()
        {
            return Helper.My.Resources.Resources.btn_close;
        }

        internal static void SetButtonBackgroundImage(object e, object o)
        {
            ((tbButton)e).tbBackgroundImage = (Image)o;
        }

        internal static void SetButtonBackgroundImageState(object e, ImageState o)
        {
            ((tbButton)e).tbBackgroundImageState = o;
        }

        internal static void SetButtonBadgeNumber(object e, int o)
        {
            ((tbButton)e).tbBadgeNumber = o;
        }

        internal static void SetButtonBadgeNumberOffset(object e, Point o)
        {
            ((tbButton)e).tbBadgeNumberOffset = o;
        }

        internal static void SetButtonEndEllipsis(object e, bool o)
        {
            ((tbButton)e).tbEndEllipsis = o;
        }

        internal static void SetButtonIconHoldPlace(object e, bool o)
        {
            ((tbButton)e).tbIconHoldPlace = o;
        }

        internal static void SetButtonIconImage(object e, object o)
        {
            ((tbButton)e).tbIconImage = (Image)o;
        }

        internal static void SetButtonIconImageAlign(object e, ContentAlignment o)
        {
            ((tbButton)e).tbIconImageAlign = o;
        }

        internal static void SetButtonIconImageState(object e, ImageState o)
        {
            ((tbButton)e).tbIconImageState = o;
        }

        internal static void SetButtonIconMore(object e, bool o)
        {
            ((tbButton)e).tbIconMore = o;
        }

        internal static void SetButtonIconMouseDown(object e, object o)
        {
            ((tbButton)e).tbIconMouseDown = (Image)o;
        }

        internal static void SetButtonIconMouseHover(object e, object o)
        {
            ((tbButton)e).tbIconMouseHover = (Image)o;
        }

        internal static void SetButtonIconMouseLeave(object e, object o)
        {
            ((tbButton)e).tbIconMouseLeave = (Image)o;
        }

        internal static void SetButtonIconPlaceText(object e, int o)
        {
            ((tbButton)e).tbIconPlaceText = o;
        }

        internal static void SetButtonIconReadOnly(object e, object o)
        {
            ((tbButton)e).tbIconReadOnly = (Image)o;
        }

        internal static void SetButtonImageMouseDown(object e, object o)
        {
            ((tbButton)e).tbImageMouseDown = (Image)o;
        }

        internal static void SetButtonImageMouseHover(object e, object o)
        {
            ((tbButton)e).tbImageMouseHover = (Image)o;
        }

        internal static void SetButtonImageMouseLeave(object e, object o)
        {
            ((tbButton)e).tbImageMouseLeave = (Image)o;
        }

        internal static void SetButtonReadOnly(object e, bool o)
        {
            ((tbButton)e).tbReadOnly = o;
        }

        internal static void SetButtonReadOnlyText(object e, bool o)
        {
            ((tbButton)e).tbReadOnlyText = o;
        }

        internal static void SetButtonShadow(object e, bool o)
        {
            ((tbButton)e).tbShadow = o;
        }

        internal static Color CreateColor(int e, int o, int @as)
        {
            return Color.FromArgb(e, o, @as);
        }

        internal static void SetButtonShadowColor(object e, Color o)
        {
            ((tbButton)e).tbShadowColor = o;
        }

        internal static void SetButtonShadowOffset(object e, Point o)
        {
            ((tbButton)e).tbShadowOffset = o;
        }

        internal static void SetButtonShowNew(object e, bool o)
        {
            ((tbButton)e).tbShowNew = o;
        }

        internal static void SetButtonShowToolTipOnButton(object e, bool o)
        {
            ((tbButton)e).tbShowToolTipOnButton = o;
        }

        internal static void SetButtonSplit(object e, object o)
        {
            ((tbButton)e).tbSplit = (string)o;
        }

        internal static void SetButtonText(object e, object o)
        {
            ((tbButton)e).tbText = (string)o;
        }

        internal static void SetButtonTextAlign(object e, ContentAlignment o)
        {
            ((tbButton)e).tbTextAlign = o;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetButtonTextColor(object e, Color o)
        {
            ((tbButton)e).tbTextColor = o;
        }

        internal static void SetButtonTextColorDisable(object e, Color o)
        {
            ((tbButton)e).tbTextColorDisable = o;
        }

        internal static void SetButtonTextColorDown(object e, Color o)
        {
            ((tbButton)e).tbTextColorDown = o;
        }

        internal static void SetButtonTextColorHover(object e, Color o)
        {
            ((tbButton)e).tbTextColorHover = o;
        }

        internal static void SetButtonTextMouseDownPlace(object e, int o)
        {
            ((tbButton)e).tbTextMouseDownPlace = o;
        }

        internal static void SetButtonToolTip(object e, object o)
        {
            ((tbButton)e).tbToolTip = (string)o;
        }

        internal static void SetButtonToolTipColor(object e, Color o)
        {
            ((tbButton)e).tbToolTipColor = o;
        }

        internal static void SetButtonToolTipFont(object e, object o)
        {
            ((tbButton)e).tbToolTipFont = (Font)o;
        }

        internal static void SetButtonToolTipTextAlign(object e, ContentAlignment o)
        {
            ((tbButton)e).tbToolTipTextAlign = o;
        }

        internal static object GetChildControls(object e)
        {
            return ((Control)e).Controls;
        }

        internal static void AddChildControl(object e, object o)
        {
            ((Control.ControlCollection)e).Add((Control)o);
        }

        internal static object GetInfoLabel(object e)
        {
            return ((LiveUpdateForm)e).lblInfo;
        }

        internal static void SetPanelSizeMode(object e, tbPanel.tbSizeMode o)
        {
            ((tbPanel)e).SizeMode = o;
        }

        internal static void SetPanelBackgroundImage(object e, object o)
        {
            ((tbPanel)e).tbBackgroundImage = (Image)o;
        }

        internal static void SetPanelShowWatermark(object e, bool o)
        {
            ((tbPanel)e).tbShowWatermark = o;
        }

        internal static void SetPanelSplit(object e, object o)
        {
            ((tbPanel)e).tbSplit = (string)o;
        }

        internal static void SetPanelWatermark(object e, object o)
        {
            ((tbPanel)e).tbWatermark = (Image)o;
        }

        internal static void SetPanelWatermarkAlignment(object e, ContentAlignment o)
        {
            ((tbPanel)e).tbWatermarkAlignment = o;
        }

        internal static void SetPanelWatermarkLocation(object e, Point o)
        {
            ((tbPanel)e).tbWatermarkLocation = o;
        }

        internal static object GetUpgradeIconResource()
        {
            return Helper.My.Resources.Resources.icon_upgrade;
        }

        internal static void SetPictureBoxImage(object e, object o)
        {
            ((PictureBox)e).Image = (Image)o;
        }

        internal static void SetPictureBoxSizeMode(object e, PictureBoxSizeMode o)
        {
            ((PictureBox)e).SizeMode = o;
        }

        internal static void SetPictureBoxTabIndex(object e, int o)
        {
            ((PictureBox)e).TabIndex = o;
        }

        internal static void SetPictureBoxTabStop(object e, bool o)
        {
            ((PictureBox)e).TabStop = o;
        }

        internal static object GetHistoryTextBox(object e)
        {
            return ((LiveUpdateForm)e).rtfHistory;
        }

        internal static void SetTextBoxBackColor(object e, Color o)
        {
            ((TextBoxBase)e).BackColor = o;
        }

        internal static void SetTextBoxBorderStyle(object e, BorderStyle o)
        {
            ((TextBoxBase)e).BorderStyle = o;
        }

        internal static void SetControlDock(object e, DockStyle o)
        {
            ((Control)e).Dock = o;
        }

        internal static void SetTextBoxReadOnly(object e, bool o)
        {
            ((TextBoxBase)e).ReadOnly = o;
        }

        internal static void SetRichTextBoxScrollBars(object e, RichTextBoxScrollBars o)
        {
            ((RichTextBox)e).ScrollBars = o;
        }

        internal static void SetRichTextBoxShowSelectionMargin(object e, bool o)
        {
            ((RichTextBox)e).ShowSelectionMargin = o;
        }

        internal static void SetRichTextBoxText(object e, object o)
        {
            ((RichTextBox)e).Text = (string)o;
        }

        internal static void SetControlForeColor(object e, Color o)
        {
            ((Control)e).ForeColor = o;
        }

        internal static void SetLabelText(object e, object o)
        {
            ((Label)e).Text = (string)o;
        }

        internal static object GetCancelButton(object e)
        {
            return ((LiveUpdateForm)e).btnCancel;
        }

        internal static object GetWhiteButtonImage()
        {
            return Helper.My.Resources.Resources.btn_4_white;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static object GetDownloadButton(object e)
        {
            return ((LiveUpdateForm)e).btnDownload;
        }

        internal static object GetBlueButtonImage()
        {
            return Helper.My.Resources.Resources.btn_4_blue;
        }

        internal static object GetCheckUpdateWorker(object e)
        {
            return ((LiveUpdateForm)e).bgwCheckUpdate;
        }

        internal static void SetWorkerSupportsCancellation(object e, bool o)
        {
            ((BackgroundWorker)e).WorkerSupportsCancellation = o;
        }

        internal static object GetDownloadProgressBar(object e)
        {
            return ((LiveUpdateForm)e).prgDownload;
        }

        internal static object GetResourceObject(object e, object o)
        {
            return ((ResourceManager)e).GetObject((string)o);
        }

        internal static void SetControlBarBackgroundImage(object e, object o)
        {
            ((tbControlBar)e).tbBackgroundImage = (Image)o;
        }

        internal static void SetControlBarCanDragValue(object e, bool o)
        {
            ((tbControlBar)e).tbCanDragValue = o;
        }

        internal static void SetControlBarDirection(object e, tbControlBar.tbBarDirection o)
        {
            ((tbControlBar)e).tbDirection = o;
        }

        internal static void SetControlBarDotImage(object e, object o)
        {
            ((tbControlBar)e).tbDotImage = (Image)o;
        }

        internal static void SetControlBarDotImageState(object e, ImageState o)
        {
            ((tbControlBar)e).tbDotImageState = o;
        }

        internal static void SetControlBarDotMouseDown(object e, object o)
        {
            ((tbControlBar)e).tbDotMouseDown = (Image)o;
        }

        internal static void SetControlBarDotMouseHover(object e, object o)
        {
            ((tbControlBar)e).tbDotMouseHover = (Image)o;
        }

        internal static void SetControlBarDotMouseLeave(object e, object o)
        {
            ((tbControlBar)e).tbDotMouseLeave = (Image)o;
        }

        internal static void SetControlBarDownloadImage(object e, object o)
        {
            ((tbControlBar)e).tbDownloadImage = (Image)o;
        }

        internal static void SetControlBarDownMax(object e, int o)
        {
            ((tbControlBar)e).tbDownMax = o;
        }

        internal static void SetControlBarDownMin(object e, int o)
        {
            ((tbControlBar)e).tbDownMin = o;
        }

        internal static void SetControlBarDownValue(object e, int o)
        {
            ((tbControlBar)e).tbDownValue = o;
        }

        internal static void SetControlBarIsWaiting(object e, bool o)
        {
            ((tbControlBar)e).tbIsWaiting = o;
        }

        internal static object GetBarUpdatePlayImage()
        {
            return Helper.My.Resources.Resources.bar_update_play;
        }

        internal static void SetControlBarPlayImage(object e, object o)
        {
            ((tbControlBar)e).tbPlayImage = (Image)o;
        }

        internal static void SetControlBarPlayMax(object e, int o)
        {
            ((tbControlBar)e).tbPlayMax = o;
        }

        internal static void SetControlBarPlayMin(object e, int o)
        {
            ((tbControlBar)e).tbPlayMin = o;
        }

        internal static void SetControlBarPlayValue(object e, int o)
        {
            ((tbControlBar)e).tbPlayValue = o;
        }

        internal static void SetControlBarShowDot(object e, bool o)
        {
            ((tbControlBar)e).tbShowDot = o;
        }

        internal static void SetControlBarShowText(object e, bool o)
        {
            ((tbControlBar)e).tbShowText = o;
        }

        internal static void SetControlBarSplit(object e, object o)
        {
            ((tbControlBar)e).tbSplit = (string)o;
        }

        internal static void SetControlText(object e, object o)
        {
            ((Control)e).Text = (string)o;
        }

        internal static object GetMessageLabel(object e)
        {
            return ((LiveUpdateForm)e).lblMessage;
        }

        internal static object GetMinimizeButton(object e)
        {
            return ((LiveUpdateForm)e).btn_minimize;
        }

        internal static object GetMinButtonImage()
        {
            return Helper.My.Resources.Resources.btn_min;
        }

        internal static void SetFormClientSize(object e, Size o)
        {
            ((Form)e).ClientSize = o;
        }
    }
}
