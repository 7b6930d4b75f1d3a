/*
 * Gathers one-line static helpers on the plist editor form. Each takes its arguments as object,
 * casts them to one concrete WinForms, custom-control, device or string type, and then does a
 * single thing: sets a property, reads a member, subscribes or unsubscribes an event handler, or
 * calls a library or form method. No helper keeps state of its own. A few return static values
 * such as colours, resources, Folder.TempFolder or Encoding.UTF8. The casts are unchecked, so a
 * receiver of the wrong type throws InvalidCastException and a null receiver throws
 * NullReferenceException. Every helper is marked NoInlining, which stops the JIT from merging its
 * body into the caller.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Device;
using System.IO;
using System.Text;
using System.Collections.Generic;
namespace quameVik
{
    [DesignerGenerated]
    public partial class frmPlistEdit : tbBaseGuiForm
    {
        /// <summary>
        /// The first argument must be a tbButton or a subclass, as in every Set/Get Button helper
        /// below, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipColor(object a, Color b)
        {
            ((tbButton)a).tbToolTipColor = b;
        }

        /// <summary>
        /// The first argument must be a Label or a subclass. With AutoSize true the label sizes
        /// itself to its text, so its Size is no longer fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelAutoSize(object a, bool b)
        {
            ((Label)a).AutoSize = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblLookUp(object a)
        {
            // Reads the form's lblLookUp member when called, so the result is whatever control is
            // assigned at that moment, or null if none is.
            return (object)((frmPlistEdit)a).lblLookUp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImageState(object a, ImageState b)
        {
            ((tbButton)a).tbIconImageState = b;
        }

        /// <summary>
        /// The second argument may be an Image or null; any other type throws on the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMouseLeave(object a, object b)
        {
            ((tbButton)a).tbIconMouseLeave = (Image)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonShadowColor(object a, Color b)
        {
            ((tbButton)a).tbShadowColor = b;
        }

        /// <summary>
        /// Point is a value type and is passed directly, so nothing needs unboxing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonShadowOffset(object a, Point b)
        {
            ((tbButton)a).tbShadowOffset = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetColorWhite()
        {
            return Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRtbShowFile(object a)
        {
            // Returns the rich text box that the text and selection helpers further down read
            // from.
            return (object)((frmPlistEdit)a).rtbShowFile;
        }

        /// <summary>
        /// Casting to TextBoxBase lets one helper serve both TextBox and RichTextBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxBorderStyle(object a, BorderStyle b)
        {
            ((TextBoxBase)a).BorderStyle = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRichTextBoxFont(object a, object b)
        {
            ((RichTextBox)a).Font = (Font)b;
        }

        /// <summary>
        /// When b is false the selection stays highlighted after the box loses focus, for example
        /// after focus moves to another control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxHideSelection(object a, bool b)
        {
            ((TextBoxBase)a).HideSelection = b;
        }

        /// <summary>
        /// Padding is a value struct, so the control keeps its own copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMargin(object a, Padding b)
        {
            ((Control)a).Margin = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabStop(object a, bool b)
        {
            ((Control)a).TabStop = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnSaveToDevice(object a)
        {
            // Returns the form's btnSaveToDevice member, cast as the form instance passed in.
            return (object)((frmPlistEdit)a).btnSaveToDevice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnSearch(object a)
        {
            return (object)((frmPlistEdit)a).btnSearch;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNavigationBackground()
        {
            // Reads the resource property again on every call. A caller that needs the same Image
            // instance each time must keep the result.
            return quameVik.My.Resources.Resources.pnl_bg_navigation;
        }

        /// <summary>
        /// Takes the image as object and casts it to Image; a null passes the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelBackgroundImage(object a, object b)
        {
            ((tbPanel)a).tbBackgroundImage = (Image)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelShowWatermark(object a, bool b)
        {
            ((tbPanel)a).tbShowWatermark = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermark(object a, object b)
        {
            ((tbPanel)a).tbWatermark = (Image)b;
        }

        /// <summary>
        /// ContentAlignment places the watermark in the panel, for example MiddleCenter or
        /// BottomRight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermarkAlignment(object a, ContentAlignment b)
        {
            ((tbPanel)a).tbWatermarkAlignment = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelWatermarkLocation(object a, Point b)
        {
            ((tbPanel)a).tbWatermarkLocation = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBackgroundImage(object a, object b)
        {
            ((tbButton)a).tbBackgroundImage = (Image)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconImageAlign(object a, ContentAlignment b)
        {
            ((tbButton)a).tbIconImageAlign = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconMore(object a, bool b)
        {
            ((tbButton)a).tbIconMore = b;
        }

        /// <summary>
        /// Sets the custom tbText property, which differs from the Control.Text property that
        /// SetButtonText sets further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonTbText(object a, object b)
        {
            ((tbButton)a).tbText = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTipFont(object a, object b)
        {
            ((tbButton)a).tbToolTipFont = (Font)b;
        }

        /// <summary>
        /// The int is stored as given; this helper does no range checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBadgeNumber(object a, int b)
        {
            ((tbButton)a).tbBadgeNumber = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonIconPlaceText(object a, int b)
        {
            ((tbButton)a).tbIconPlaceText = b;
        }

        /// <summary>
        /// Casts b to string; a value of any other type throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonSplit(object a, object b)
        {
            ((tbButton)a).tbSplit = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetColorTransparent()
        {
            // Color.Transparent has alpha zero, so controls that support it show their parent's
            // background behind them.
            return Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnSave(object a)
        {
            // Same form-member getter pattern as above; the form must be passed as a.
            return (object)((frmPlistEdit)a).btnSave;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonShadow(object a, bool b)
        {
            ((tbButton)a).tbShadow = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnRefresh(object a)
        {
            return (object)((frmPlistEdit)a).btnRefresh;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLblStatus(object a)
        {
            // Returns the status label that SetLabelText can update later.
            return (object)((frmPlistEdit)a).lblStatus;
        }

        /// <summary>
        /// ForeColor is inherited by child controls that have not set their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object a, Color b)
        {
            ((Control)a).ForeColor = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnClose(object a)
        {
            // The member names here use underscores, btn_close, btn_normal and btn_minimize,
            // unlike the other buttons.
            return (object)((frmPlistEdit)a).btn_close;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnNormal(object a)
        {
            return (object)((frmPlistEdit)a).btn_normal;
        }

        /// <summary>
        /// Sets the tooltip text; the separate colour and font setters above control how it looks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonToolTip(object a, object b)
        {
            ((tbButton)a).tbToolTip = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBtnMinimize(object a)
        {
            return (object)((frmPlistEdit)a).btn_minimize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMunSave(object a)
        {
            // Returns munSave. Its item collection comes from GetToolStripItems, which casts it to
            // ToolStrip.
            return (object)((frmPlistEdit)a).munSave;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a)
        {
            // Returns the strip's live ToolStripItemCollection, not a copy, so adding to the
            // result changes the strip.
            return ((ToolStrip)a).Items;
        }
        /// <summary>
        /// b must be a ToolStripItem[]. Array covariance lets a ToolStripMenuItem[] pass the cast
        /// too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object a, object b)
        {
            ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object a, Size b)
        {
            ((ToolStripItem)a).Size = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuSaveAndClose(object a)
        {
            // Returns menuSaveAndClose, typed as object like every form-member getter here.
            return (object)((frmPlistEdit)a).menuSaveAndClose;
        }
        /// <summary>
        /// Sets the item's Name, which is separate from the text shown on the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object b)
        {
            ((ToolStripItem)a).Name = (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuSaveToPC(object a)
        {
            return (object)((frmPlistEdit)a).menuSaveToPC;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableColumnCount(object a, int b)
        {
            ((TableLayoutPanel)a).ColumnCount = b;
        }
        /// <summary>
        /// TableLayoutControlCollection.Add takes the control, then the column, then the row. With
        /// e = 0 and g = 1 the control goes into the first column of the second row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableControl(object a, object b, int e, int g)
        {
            ((TableLayoutControlCollection)a).Add((Control)b, e, g);
        }
        /// <summary>
        /// Setting RowCount does not add RowStyle entries; those are kept separately in RowStyles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableRowCount(object a, int b)
        {
            ((TableLayoutPanel)a).RowCount = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRowStyles(object a)
        {
            // Returns the live RowStyles collection, which GetRowStyle indexes by position.
            return ((TableLayoutPanel)a).RowStyles;
        }
        /// <summary>
        /// ClientSize is the inner area without border and title bar, so the outer Size comes out
        /// larger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object a, Size b)
        {
            ((Form)a).ClientSize = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormFilletRadius(object a, int b)
        {
            ((tbBaseForm)a).FilletRadius = b;
        }
        /// <summary>
        /// Casting to tbBaseGuiForm means a plain Form throws here, while SetFormClientSize accepts
        /// any Form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormGuiBackground(object a, object b)
        {
            ((tbBaseGuiForm)a).tbGuiBackground = (Image)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormShowTitleOnForm(object a, bool b)
        {
            ((tbBaseGuiForm)a).tbShowTitleOnForm = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormText(object a, object b)
        {
            ((Form)a).Text = (string)b;
        }
        /// <summary>
        /// ResumeLayout(true) runs any pending layout at once; false lifts the suspension but
        /// leaves the layout for later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b)
        {
            ((Control)a).ResumeLayout(b);
        }
        /// <summary>
        /// Removing a delegate that was never added does nothing. b must be an EventHandler,
        /// because a KeyEventHandler fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveSelectionChanged(object a, object b)
        {
            ((RichTextBox)a).SelectionChanged -= (EventHandler)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveControlClick(object a, object b)
        {
            ((Control)a).Click -= (EventHandler)b;
        }
        /// <summary>
        /// Adding the same handler twice subscribes it twice, so it runs twice per click. Pair each
        /// add with a matching remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlClick(object a, object b)
        {
            ((Control)a).Click += (EventHandler)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCheckedChanged(object a, object b)
        {
            ((CheckBox)a).CheckedChanged -= (EventHandler)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveToolStripItemClick(object a, object b)
        {
            ((ToolStripItem)a).Click -= (EventHandler)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClick(object a, object b)
        {
            ((ToolStripItem)a).Click += (EventHandler)b;
        }
        /// <summary>
        /// KeyDown takes a KeyEventHandler, not the EventHandler used by the Click helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveKeyDown(object a, object b)
        {
            ((Control)a).KeyDown -= (KeyEventHandler)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long HandleToInt64(IntPtr a)
        {
            // Converts the pointer to a 64-bit integer; a 32-bit handle is sign-extended, so no
            // bits are lost.
            return (long)a;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetControlHandle(object a)
        {
            // Reading Control.Handle creates the native window if it does not exist yet, so this
            // call can force handle creation.
            return ((Control)a).Handle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddKeyDown(object a, object b)
        {
            ((Control)a).KeyDown += (KeyEventHandler)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetApplicationLanguage(object a)
        {
            // Returns the Language member of an IApplication as object.
            return ((IApplication)a).Language;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCanResize(object a, bool b)
        {
            ((tbBase)a).CanResize = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowStyle(object a, int b)
        {
            // Indexes the row-style collection; an index past the end throws
            // ArgumentOutOfRangeException. For b = 1 the second row's style comes back as a live
            // reference.
            return (object)((TableLayoutRowStyleCollection)a)[b];
        }
        /// <summary>
        /// How Height is read depends on the style's SizeType: pixels for Absolute, a share for
        /// Percent, and it is ignored for AutoSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowStyleHeight(object a, float b)
        {
            ((RowStyle)a).Height = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCloseImage()
        {
            // Like the navigation background, this reads the resource property on each call.
            return quameVik.My.Resources.Resources.btn_close;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaxImage()
        {
            return quameVik.My.Resources.Resources.btn_max;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileName(object a)
        {
            // Path.GetFileName keeps only the last segment, so C:\tmp\a.plist gives a.plist. A
            // null path gives null.
            return (object)Path.GetFileName((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a, object b)
        {
            // string.Concat treats null as empty, so concatenating "x" with null returns "x".
            return string.Concat((string)a, (string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageString(object a, object b)
        {
            // Both arguments are cast: a to LanguageInterface and b, the key passed to GetString,
            // to string.
            return ((LanguageInterface)a).GetString((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonText(object a, object b)
        {
            ((tbButton)a).Text = (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTempFolder()
        {
            // Returns Folder.TempFolder boxed as object.
            return Folder.TempFolder;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object a, object b, bool e)
        {
            // Returns negative, zero or positive. With e true the VB runtime compares as text,
            // ignoring case; with e false it compares binary. It treats null the same as an empty
            // string.
            return Operators.CompareString((string)a, (string)b, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowFormWithOwner(object a, object b)
        {
            ((Form)a).Show((IWin32Window)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object a)
        {
            ((Control)a).Show();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlTop(object a)
        {
            // Top is measured in the parent's client coordinates, not the screen's.
            return ((Control)a).Top;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ChooseValue(bool a, object b, object e)
        {
            // Both b and e are evaluated before this call, as for any argument, so unlike ?: both
            // branches have already run. The result is untyped.
            return Interaction.IIf(a, b, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object a)
        {
            // FileName is an empty string when the dialog closed without a file chosen.
            return ((FileDialog)a).FileName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InvokeStringPredicate(object a, object b)
        {
            // Forwards to the form's own IsPlistFile, with the form passed as a, since this method
            // is static.
            return ((frmPlistEdit)a).IsPlistFile((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDeviceConnected(object a)
        {
            // Reads IsConnected from an iPhoneDevice passed as object.
            return ((iPhoneDevice)a).IsConnected;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InvokeStatePredicate(object a)
        {
            // Forwards to IsModified on the form passed in.
            return ((frmPlistEdit)a).IsModified();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object a, object b, object e, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Casts the two text arguments to string and passes a through unchanged, along with
            // the buttons and icon.
            return tbMessageBox.Show(a, (string)b, (string)e, buttons, icon);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseClosing(object a, object b)
        {
            ((frmPlistEdit)a).OnClosing((System.ComponentModel.CancelEventArgs)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectionStart(object a)
        {
            // SelectionStart is a zero-based character index; it equals the caret position when
            // nothing is selected.
            return ((TextBoxBase)a).SelectionStart;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelText(object a, object b)
        {
            ((Label)a).Text = (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRichTextBoxText(object a)
        {
            return ((RichTextBox)a).Text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a)
        {
            // Length throws on a null string, unlike the Concat helper, which accepts null.
            return ((string)a).Length;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPathTextBoxText(object a)
        {
            return (object)((tbTextBoxPath)a).Text;
        }
        /// <summary>
        /// Forwards to FindFromStart on the form, passing b as the string to search for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeStringAction(object a, object b)
        {
            ((frmPlistEdit)a).FindFromStart((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetKeyCode(object a)
        {
            // KeyCode leaves out modifier flags: Ctrl+F reports Keys.F, and Control shows only in
            // Modifiers.
            return ((KeyEventArgs)a).KeyCode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseResize(object a, object b)
        {
            ((frmPlistEdit)a).OnResize((System.EventArgs)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetDefaultAfcHandle(object a)
        {
            return ((iPhoneDevice)a).DefaultAfcHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HandlesDiffer(IntPtr a, IntPtr b)
        {
            // Compares the two pointer values. For example, IntPtr.Zero against any non-zero
            // handle gives true.
            return a != b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDeviceJailbroken(object a)
        {
            // Reads the Jailbreaked flag as it stands; the helper does not refresh it.
            return ((iPhoneDevice)a).Jailbreaked;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object a, object b)
        {
            // StartsWith(string) compares by the current culture. For example, "/var/mobile"
            // starting with "/var" gives true.
            return ((string)a).StartsWith((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetMobileAfcHandle(object a)
        {
            return ((iPhoneDevice)a).MobileAfcHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeStringFunction(object a, object b)
        {
            // Forwards to GetLocalCopyPath on the form and boxes the returned path.
            return (object)((frmPlistEdit)a).GetLocalCopyPath((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearProjectError()
        {
            // Resets the Visual Basic runtime's Err state through ProjectData.
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object a, object b, object e)
        {
            // Replaces every occurrence with an ordinal match, so "a/b/c" with "/" replaced by "\"
            // gives "a\b\c". An empty search string throws ArgumentException.
            return ((String)a).Replace((string)b, (string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExtension(object a)
        {
            // The extension keeps its leading dot: "x.plist" gives ".plist", and a name without
            // one gives an empty string.
            return (object)Path.GetExtension((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object a)
        {
            // File.Exists returns false instead of throwing for a null, empty or invalid path, or
            // one the process cannot access.
            return File.Exists((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadFileStream(object a, object b, int e, int g)
        {
            // Read can return fewer bytes than g, and returns 0 at end of file. Reading 4096 bytes
            // from a 1000-byte file returns 1000, then 0 on the next call.
            return ((FileStream)a).Read((byte[])b, e, g);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object a)
        {
            // ToLower uses the current culture. With StringEndsWith, "A.PLIST" lowered to
            // "a.plist" then matches ".plist".
            return ((String)a).ToLower();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEndsWith(object a, object b)
        {
            // EndsWith(string) uses the current culture and is case-sensitive unless the text was
            // lowered first.
            return ((string)a).EndsWith((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InvokeSecondStringPredicate(object a, object b)
        {
            // Forwards to the form's IsBinaryPlist with b cast to string.
            return ((frmPlistEdit)a).IsBinaryPlist((string)b);
        }
    }
}
