/*
 * Static one-line forwarders, each of which sets one property on a control, button, panel, menu or
 * grid, reads a member of the form, attaches or detaches one event handler, or calls one method.
 * The target object is always passed in, so the helpers hold no state of their own: every change
 * lands on the WinForms object or frmDeviceApp instance given. Because they sit inside
 * frmDeviceApp, the getters can return its fields and the Run/Call helpers can invoke its methods
 * even where those members are not public. Order matters only where the wrapped API requires it,
 * as with ResumeLayout, EndInit and handler removal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.CoreFoundation;
using quameVik.Device;
using quameVik.Components;

namespace quameVik
{
	public partial class frmDeviceApp : tbBaseGuiForm
    {
        /// <summary>
        /// Sets the flag on any ButtonBase, so the same helper serves standard buttons and the
        /// custom tbButton alike.
        /// </summary>
        internal static void SetUseVisualStyleBackColor(ButtonBase button, bool value)
        {
            button.UseVisualStyleBackColor = value;
        }

        internal static void SetAnchor(Control control, AnchorStyles anchor)
        {
            control.Anchor = anchor;
        }

        /// <summary>
        /// Returns the form's btnRefresh field as it stands, which is null if the form's controls
        /// have not been created yet; the other form getters below behave the same way for their
        /// fields.
        /// </summary>
        internal static tbButton GetRefreshButton(frmDeviceApp form)
        {
            return form.btnRefresh;
        }

        /// <summary>
        /// Returns the static Color.Transparent value. A control whose style does not allow a
        /// transparent back color throws ArgumentException if this is passed to SetBackColor.
        /// </summary>
        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        /// <summary>
        /// Works on any Control. Assigning Color.Empty makes the control inherit its parent's back
        /// color again.
        /// </summary>
        internal static void SetBackColor(Control control, Color color)
        {
            control.BackColor = color;
        }

        internal static void SetFont(Control control, Font font)
        {
            control.Font = font;
        }

        /// <summary>
        /// The tbButton setters from here on write the button's tb-prefixed properties directly.
        /// They do no checking, so any validation is left to tbButton's own property setters.
        /// </summary>
        internal static void SetButtonAutoSizeEx(tbButton button, bool value)
        {
            button.tbAutoSizeEx = value;
        }

        internal static void SetButtonBackgroundImageState(tbButton button, ImageState state)
        {
            button.tbBackgroundImageState = state;
        }

        internal static void SetButtonBadgeNumberOffset(tbButton button, Point offset)
        {
            button.tbBadgeNumberOffset = offset;
        }

        internal static void SetButtonIconHoldPlace(tbButton button, bool value)
        {
            button.tbIconHoldPlace = value;
        }

        internal static void SetButtonIconImageAlign(tbButton button, ContentAlignment alignment)
        {
            button.tbIconImageAlign = alignment;
        }

        internal static void SetButtonIconMore(tbButton button, bool value)
        {
            button.tbIconMore = value;
        }

        internal static void SetButtonIconPlaceText(tbButton button, int value)
        {
            button.tbIconPlaceText = value;
        }

        internal static void SetButtonImageMouseHover(tbButton button, Image image)
        {
            button.tbImageMouseHover = image;
        }

        internal static void SetButtonImageMouseLeave(tbButton button, Image image)
        {
            button.tbImageMouseLeave = image;
        }

        internal static void SetButtonShadow(tbButton button, bool value)
        {
            button.tbShadow = value;
        }

        internal static void SetButtonShowToolTipOnButton(tbButton button, bool value)
        {
            button.tbShowToolTipOnButton = value;
        }

        internal static void SetButtonSplit(tbButton button, string split)
        {
            button.tbSplit = split;
        }

        internal static void SetButtonTextAlign(tbButton button, ContentAlignment alignment)
        {
            button.tbTextAlign = alignment;
        }

        internal static void SetButtonTextColor(tbButton button, Color color)
        {
            button.tbTextColor = color;
        }

        /// <summary>
        /// Like the other color getters, this returns a predefined System.Drawing.Color and
        /// allocates nothing.
        /// </summary>
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetButtonToolTipFont(tbButton button, Font font)
        {
            button.tbToolTipFont = font;
        }

        internal static void SetLocation(Control control, Point location)
        {
            control.Location = location;
        }

        internal static void SetSearchReadOnly(tbSearch search, bool value)
        {
            search.ReadOnly = value;
        }

        internal static void SetSearchTimer(tbSearch search, bool value)
        {
            search.Timer = value;
        }

        internal static tbButton GetUninstallButton(frmDeviceApp form)
        {
            return form.btnUninstall;
        }

        /// <summary>
        /// Stores the given Form on the button's BindingForm property. A null form is passed
        /// through unchanged.
        /// </summary>
        internal static void SetButtonBindingForm(tbButton button, Form form)
        {
            button.BindingForm = form;
        }

        internal static void SetButtonSelectable(tbButton button, bool value)
        {
            button.Selectable = value;
        }

        internal static void SetButtonIconImageState(tbButton button, ImageState state)
        {
            button.tbIconImageState = state;
        }

        internal static void SetButtonIconMouseDown(tbButton button, Image image)
        {
            button.tbIconMouseDown = image;
        }

        internal static void SetButtonIconMouseHover(tbButton button, Image image)
        {
            button.tbIconMouseHover = image;
        }

        internal static void SetButtonIconMouseLeave(tbButton button, Image image)
        {
            button.tbIconMouseLeave = image;
        }

        internal static void SetButtonImageMouseDown(tbButton button, Image image)
        {
            button.tbImageMouseDown = image;
        }

        internal static void SetButtonShadowOffset(tbButton button, Point offset)
        {
            button.tbShadowOffset = offset;
        }

        internal static void SetButtonTextColorDown(tbButton button, Color color)
        {
            button.tbTextColorDown = color;
        }

        internal static void SetButtonTextEnable(tbButton button, bool value)
        {
            button.tbTextEnable = value;
        }

        internal static void SetButtonToolTipColor(tbButton button, Color color)
        {
            button.tbToolTipColor = color;
        }

        internal static void SetButtonToolTipTextAlign(tbButton button, ContentAlignment alignment)
        {
            button.tbToolTipTextAlign = alignment;
        }

        internal static tbButton GetBackupButton(frmDeviceApp form)
        {
            return form.btnBackup;
        }

        /// <summary>
        /// Padding is a struct, so the control receives its own copy and later edits to the
        /// caller's variable do not affect it.
        /// </summary>
        internal static void SetPadding(Control control, Padding padding)
        {
            control.Padding = padding;
        }

        internal static void SetButtonAdriftIconWhenHover(tbButton button, bool value)
        {
            button.tbAdriftIconWhenHover = value;
        }

        internal static void SetButtonAutoSize(tbButton button, bool value)
        {
            button.tbAutoSize = value;
        }

        internal static void SetButtonTbText(tbButton button, string text)
        {
            button.tbText = text;
        }

        internal static void SetButtonTextMouseDownPlace(tbButton button, int value)
        {
            button.tbTextMouseDownPlace = value;
        }

        internal static tbButton GetInstallButton(frmDeviceApp form)
        {
            return form.btnInstall;
        }

        internal static void SetButtonBackgroundImage(tbButton button, Image image)
        {
            button.tbBackgroundImage = image;
        }

        internal static Color GetLightGrayColor()
        {
            return Color.LightGray;
        }

        internal static void SetButtonTextColorDisable(tbButton button, Color color)
        {
            button.tbTextColorDisable = color;
        }

        internal static void SetButtonToolTip(tbButton button, string toolTip)
        {
            button.tbToolTip = toolTip;
        }

        /// <summary>
        /// Works on any ToolStripDropDown, so it applies to tbContextMenuStrip instances as well as
        /// plain drop-downs.
        /// </summary>
        internal static void SetDropShadowEnabled(ToolStripDropDown dropDown, bool value)
        {
            dropDown.DropShadowEnabled = value;
        }

        internal static ToolStripMenuItem GetBackupMenuItem(frmDeviceApp form)
        {
            return form.tsmBackup;
        }

        internal static ToolStripMenuItem GetUninstallMenuItem(frmDeviceApp form)
        {
            return form.tsmUninstall;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// Takes the derived tbContextMenuStrip type because tbBorderColor exists only there; a
        /// plain ContextMenuStrip will not compile here.
        /// </summary>
        internal static void SetMenuBorderColor(tbContextMenuStrip menu, Color color)
        {
            menu.tbBorderColor = color;
        }

        /// <summary>
        /// Works on any ToolStripItem, so menu items, separators and labels can all be sized and
        /// labeled by the next two helpers.
        /// </summary>
        internal static void SetMenuItemSize(ToolStripItem item, Size size)
        {
            item.Size = size;
        }

        internal static void SetMenuItemText(ToolStripItem item, string text)
        {
            item.Text = text;
        }

        internal static TableLayoutPanel GetContentPanel(frmDeviceApp form)
        {
            return form.tpnlContent;
        }

        /// <summary>
        /// ColumnCount and the ColumnStyles collection are set separately. A style added beyond the
        /// column count does nothing, and a column without a style is sized automatically.
        /// </summary>
        internal static void SetColumnCount(TableLayoutPanel panel, int count)
        {
            panel.ColumnCount = count;
        }

        /// <summary>
        /// Returns the zero-based index the style was stored at. For example, adding to an empty
        /// collection returns 0 and a second add returns 1.
        /// </summary>
        internal static int AddColumnStyle(TableLayoutColumnStyleCollection styles, ColumnStyle style)
        {
            return styles.Add(style);
        }

        /// <summary>
        /// Returns the panel's live control collection, so controls added through it appear in the
        /// panel immediately.
        /// </summary>
        internal static TableLayoutControlCollection GetTableControls(TableLayoutPanel panel)
        {
            return panel.Controls;
        }

        internal static void SetRowCount(TableLayoutPanel panel, int count)
        {
            panel.RowCount = count;
        }

        internal static TableLayoutRowStyleCollection GetRowStyles(TableLayoutPanel panel)
        {
            return panel.RowStyles;
        }

        /// <summary>
        /// Returns the new row style's index, counted the same way as AddColumnStyle.
        /// </summary>
        internal static int AddRowStyle(TableLayoutRowStyleCollection styles, RowStyle style)
        {
            return styles.Add(style);
        }

        internal static Label GetLoadingLabel(frmDeviceApp form)
        {
            return form.lblLoading;
        }

        internal static void SetMargin(Control control, Padding margin)
        {
            control.Margin = margin;
        }

        /// <summary>
        /// Delegates to the panel's SetRowSpan, which throws ArgumentOutOfRangeException for a span
        /// below 1. A span of 2 makes the control cover its own row and the one beneath it.
        /// </summary>
        internal static void SetRowSpan(TableLayoutPanel panel, Control control, int span)
        {
            panel.SetRowSpan(control, span);
        }

        internal static void SetForeColor(Control control, Color color)
        {
            control.ForeColor = color;
        }

        internal static PictureBox GetLoadingPicture(frmDeviceApp form)
        {
            return form.pbLoading;
        }

        /// <summary>
        /// A PictureBox is normally skipped in tab order. TabIndex only takes effect here if
        /// TabStop is also set to true through the next helper.
        /// </summary>
        internal static void SetPictureTabIndex(PictureBox picture, int index)
        {
            picture.TabIndex = index;
        }

        internal static void SetPictureTabStop(PictureBox picture, bool value)
        {
            picture.TabStop = value;
        }

        internal static tbPanel GetContainerPanel(frmDeviceApp form)
        {
            return form.pnlContainer;
        }

        internal static void SetPanelShowWatermark(tbPanel panel, bool value)
        {
            panel.tbShowWatermark = value;
        }

        internal static void SetPanelWatermarkLocation(tbPanel panel, Point location)
        {
            panel.tbWatermarkLocation = location;
        }

        /// <summary>
        /// AutoScaleMode is defined on ContainerControl, so both forms and user controls are
        /// accepted here.
        /// </summary>
        internal static void SetAutoScaleMode(ContainerControl control, AutoScaleMode mode)
        {
            control.AutoScaleMode = mode;
        }

        internal static void SetClientSize(Form form, Size size)
        {
            form.ClientSize = size;
        }

        internal static void SetFormText(Form form, string text)
        {
            form.Text = text;
        }

        /// <summary>
        /// Ends one SuspendLayout level. With performLayout true, layout still pending runs as soon
        /// as the suspend count reaches zero; with false it waits for the next layout trigger.
        /// </summary>
        internal static void ResumeControlLayout(Control control, bool performLayout)
        {
            control.ResumeLayout(performLayout);
        }

        /// <summary>
        /// Closes an ISupportInitialize batch, letting the component apply the settings that were
        /// deferred since its BeginInit. Calling it without a matching BeginInit depends on the
        /// component.
        /// </summary>
        internal static void EndInitialize(ISupportInitialize component)
        {
            component.EndInit();
        }

        /// <summary>
        /// Delegate removal matches by target and method and removes the last matching
        /// subscription. Removing a handler that was never added does nothing.
        /// </summary>
        internal static void RemoveClickHandler(Control control, EventHandler handler)
        {
            control.Click -= handler;
        }

        internal static void RemoveSizeChangedHandler(Control control, EventHandler handler)
        {
            control.SizeChanged -= handler;
        }

        /// <summary>
        /// Adding the same handler twice makes it run twice per click, so each add should be
        /// balanced against RemoveClickHandler if the setup can run more than once.
        /// </summary>
        internal static void AddClickHandler(Control control, EventHandler handler)
        {
            control.Click += handler;
        }

        internal static void AddSizeChangedHandler(Control control, EventHandler handler)
        {
            control.SizeChanged += handler;
        }

        /// <summary>
        /// Attaches to ToolStripItem.Click, which is a separate event from Control.Click, so menu
        /// items need this helper instead of AddClickHandler.
        /// </summary>
        internal static void AddMenuItemClickHandler(ToolStripItem item, EventHandler handler)
        {
            item.Click += handler;
        }

        /// <summary>
        /// Returns application.Language typed as object, so the caller has to cast it before using
        /// it, for example as the LanguageInterface that GetLanguageString expects.
        /// </summary>
        internal static object GetLanguage(IApplication application)
        {
            return application.Language;
        }

        /// <summary>
        /// Calls the form's InitControls and LoadApps methods by name, letting code that holds only
        /// a frmDeviceApp reference trigger them in the order it chooses.
        /// </summary>
        internal static void RunInitControls(frmDeviceApp form)
        {
            form.InitControls();
        }

        internal static void RunLoadApps(frmDeviceApp form)
        {
            form.LoadApps();
        }

        internal static void SetVisible(Control control, bool value)
        {
            control.Visible = value;
        }

        /// <summary>
        /// Reads the current Width in pixels, which reflects any anchoring or docking already
        /// applied by layout.
        /// </summary>
        internal static int GetWidth(Control control)
        {
            return control.Width;
        }

        /// <summary>
        /// Passes the loading flag unchanged to SwitchContentPanel, which decides what the flag
        /// does.
        /// </summary>
        internal static void RunSetLoading(frmDeviceApp form, bool loading)
        {
            form.SwitchContentPanel(loading);
        }

        internal static void SetRadioChecked(RadioButton radio, bool value)
        {
            radio.Checked = value;
        }

        /// <summary>
        /// Forwards to the form's SetInterface, the same way the Run helpers above forward to their
        /// methods.
        /// </summary>
        internal static void CallSetInterface(frmDeviceApp form)
        {
            form.SetInterface();
        }

        /// <summary>
        /// Looks up a string by key through the LanguageInterface. What comes back for an unknown
        /// key is decided by that class.
        /// </summary>
        internal static string GetLanguageString(LanguageInterface language, string key)
        {
            return language.GetString(key);
        }

        /// <summary>
        /// Writes the standard Control.Text, which is a separate property from tbText set by
        /// SetButtonTbText.
        /// </summary>
        internal static void SetButtonText(tbButton button, string text)
        {
            button.Text = text;
        }

        internal static void SetLabelText(Label label, string text)
        {
            label.Text = text;
        }

        /// <summary>
        /// IsAlive is true from Start until the thread finishes, so a thread that was created but
        /// never started reports false.
        /// </summary>
        internal static bool IsThreadAlive(Thread thread)
        {
            return thread.IsAlive;
        }

        /// <summary>
        /// These two forward to the Visual Basic runtime's ProjectData, which keeps the Err object
        /// state. SetProjectError records an exception there, and ClearProjectError resets it.
        /// </summary>
        internal static void ClearProjectError()
        {
            ProjectData.ClearProjectError();
        }

        internal static void SetProjectError(Exception exception)
        {
            ProjectData.SetProjectError(exception);
        }

        /// <summary>
        /// Calls Thread.Abort. On .NET Framework this raises ThreadAbortException inside the target
        /// thread; on .NET Core and later the call throws PlatformNotSupportedException instead.
        /// </summary>
        internal static void AbortThread(Thread thread)
        {
            thread.Abort();
        }

        /// <summary>
        /// Forwards all three font arguments to Common.CreateFont and returns whatever Font it
        /// builds.
        /// </summary>
        internal static Font CreateFont(string familyName, float size, FontStyle style)
        {
            return Common.CreateFont(familyName, size, style);
        }

        internal static void SetRowHeight(DataGridViewRow row, int height)
        {
            row.Height = height;
        }

        internal static DataGridViewColumnCollection GetGridColumns(DataGridView grid)
        {
            return grid.Columns;
        }

        /// <summary>
        /// Turns a runtime type handle back into its Type. For example,
        /// typeof(DataGridViewTextBoxColumn).TypeHandle gives that column type, which can then be
        /// passed to CreateGridColumn.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Passes every argument straight to tbDataGridViewHelper.CreateDataGridColumn, in the same
        /// order, and returns the column it builds. The column is not added to any grid until
        /// AddGridColumn is called.
        /// </summary>
        internal static DataGridViewColumn CreateGridColumn(Type columnType, string name, string headerText, int width, bool visible, bool readOnly, DataGridViewContentAlignment alignment, bool resizable, DataGridViewTriState wrapMode, SortOrder sortOrder, DataGridViewCellStyle cellStyle)
        {
            return tbDataGridViewHelper.CreateDataGridColumn(columnType, name, headerText, width, visible, readOnly, alignment, resizable, wrapMode, sortOrder, cellStyle);
        }

        /// <summary>
        /// Returns the new column's index. DataGridViewColumnCollection.Add throws
        /// InvalidOperationException if the column already belongs to a DataGridView.
        /// </summary>
        internal static int AddGridColumn(DataGridViewColumnCollection columns, DataGridViewColumn column)
        {
            return columns.Add(column);
        }

        /// <summary>
        /// The parameterless ResumeLayout behaves like ResumeLayout(true), so pending layout runs
        /// once the suspend count reaches zero.
        /// </summary>
        internal static void ResumeControlLayout(Control control)
        {
            control.ResumeLayout();
        }

        /// <summary>
        /// DragEnter only fires when the control's AllowDrop is true, and the handler must set the
        /// event's Effect or the drop is refused.
        /// </summary>
        internal static void AddDragEnterHandler(Control control, DragEventHandler handler)
        {
            control.DragEnter += handler;
        }

        internal static void RemoveDragDropHandler(Control control, DragEventHandler handler)
        {
            control.DragDrop -= handler;
        }

        /// <summary>
        /// Returns whatever iPhoneInstallHelper.GetInstance gives for the device; any caching or
        /// reuse of instances is decided inside that class.
        /// </summary>
        internal static iPhoneInstallHelper GetInstallHelper(iPhoneDevice device)
        {
            return iPhoneInstallHelper.GetInstance(device);
        }
    }

}
