/*
 * Static forwarders for the device application form: each one takes its receiver and arguments as
 * object, casts them to the concrete type, and makes one member access, form method call or
 * library call. Every helper is marked NoInlining, so each stays a separate call and is not folded
 * into its caller. A value of the wrong runtime type throws InvalidCastException at the cast, and
 * a null receiver throws NullReferenceException when its member is reached. Several helpers can be
 * chained: GetGridRows, GetRowAt, GetRowCells, GetCellByName and GetCellValue walk from a grid to
 * one cell's value, while GetEnumeratorOf, EnumeratorMoveNext and GetEnumeratorCurrent together
 * spell out a foreach loop. The helpers keep no state of their own, and GetTipDgvCell is the only
 * one that reads a form field.
 */
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
	public partial class frmDeviceApp : tbBaseGuiForm
	{
		/// <summary>
		/// Removal matches by delegate equality, so a newly built delegate over the same method and
		/// target unsubscribes the earlier one. Removing a handler that was never added leaves the
		/// event unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveInstallEventHandler(object helper, object handler)
		{
			((iPhoneInstallHelper)helper).InstallEventHandler -= (iPhoneInstallHelper.InstallEventHandlerEventHandler)handler;
		}
		/// <summary>
		/// Each call adds one more subscription. Adding the same handler twice makes it run twice
		/// per raise, and clearing it then takes two RemoveInstallEventHandler calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddInstallEventHandler(object helper, object handler)
		{
			((iPhoneInstallHelper)helper).InstallEventHandler += (iPhoneInstallHelper.InstallEventHandlerEventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMultiselect(object dialog, bool value)
		{
			((OpenFileDialog)dialog).Multiselect = value;
		}
		/// <summary>
		/// string.Concat treats null as empty, so ("abc", null) gives "abc". A non-string argument
		/// fails at the cast and is not converted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}
		/// <summary>
		/// Blocks until the user closes the dialog and returns how it was closed, such as OK or
		/// Cancel. It accepts any CommonDialog, including the OpenFileDialog set up through
		/// SetMultiselect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object dialog)
		{
			return ((CommonDialog)dialog).ShowDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringListCount(object list)
		{
			return ((List<string>)list).Count;
		}
		/// <summary>
		/// This and the other Call helpers forward to an instance method of the frmDeviceApp passed
		/// as object and return whatever that method returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallSearchCurrentText(object form)
		{
			((frmDeviceApp)form).SearchCurrentText();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallStartSearch(object form, object argument)
		{
			((frmDeviceApp)form).StartSearch(argument);
		}
		/// <summary>
		/// Returns -1 when the cell is not part of a row in a grid. Callers that use the result as
		/// an index must check for that value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCellRowIndex(object cell)
		{
			return ((DataGridViewCell)cell).RowIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallCanOperateRow(object form, object row)
		{
			return ((frmDeviceApp)form).CanOperateRow((DataGridViewRow)row);
		}
		/// <summary>
		/// Works for rows and columns alike, because both derive from DataGridViewBand.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBandTag(object band)
		{
			return ((DataGridViewBand)band).Tag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallGetBackupFileName(object form, object packageInfo, bool flag)
		{
			return ((frmDeviceApp)form).GetBackupFileName((PackageInfo)packageInfo, flag);
		}
		/// <summary>
		/// ("C:\\Backup", "app.ipa") gives "C:\\Backup\\app.ipa". A rooted second part replaces the
		/// first, so ("C:\\Backup", "D:\\x") gives "D:\\x". A null for either part throws
		/// ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePath(object first, object second)
		{
			return Path.Combine((string)first, (string)second);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCheckBoxChecked(object checkBox)
		{
			return ((CheckBox)checkBox).Checked;
		}
		/// <summary>
		/// Assigning Value raises the owning grid's CellValueChanged event, so handlers of that
		/// event run inside this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellValue(object cell, object value)
		{
			((DataGridViewCell)cell).Value = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowCells(object row)
		{
			return ((DataGridViewRow)row).Cells;
		}
		/// <summary>
		/// The string indexer throws ArgumentException when no column has that name, so renaming a
		/// grid column breaks every lookup that still passes the old name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellByName(object cells, object columnName)
		{
			return ((DataGridViewCellCollection)cells)[(string)columnName];
		}
		/// <summary>
		/// The value comes back untyped. A non-string value converts through ConvertToString but
		/// would fail the direct string casts used by other helpers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellValue(object cell)
		{
			return ((DataGridViewCell)cell).Value;
		}
		/// <summary>
		/// Conversions.ToString uses Visual Basic conversion rules, so it accepts non-strings: 5
		/// becomes "5" and true becomes "True".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertToString(object value)
		{
			return Conversions.ToString(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelInstallApp(object helper, object packageInfo)
		{
			((iPhoneInstallHelper)helper).CancelInstallApp((PackageInfo)packageInfo);
		}
		/// <summary>
		/// Returns -1, 0 or 1. With textCompare true, case is ignored, so ("ABC", "abc", true)
		/// gives 0. A null string is compared as an empty one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object left, object right, bool textCompare)
		{
			return Operators.CompareString((string)left, (string)right, textCompare);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageIdentifier(object packageInfo)
		{
			return ((PackageInfo)packageInfo).Identifier;
		}
		/// <summary>
		/// As in ConcatTwo, null arguments count as empty strings, so ("a", null, "c") gives "ac".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRows(object grid)
		{
			return ((DataGridView)grid).Rows;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetButtonEventCell(object args)
		{
			return ((CellButtonEventArgs)args).Cell;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenExplorer(object path)
		{
			Common.OpenExplorer((string)path);
		}
		/// <summary>
		/// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException. Reaching a row
		/// through this indexer also unshares it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object rows, int index)
		{
			return ((DataGridViewRowCollection)rows)[index];
		}
		/// <summary>
		/// Cursor.Position is in screen coordinates. Pass it through PointToClient before comparing
		/// it with a control's bounds or hit-testing its cells.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetCursorPosition()
		{
			return Cursor.Position;
		}
		/// <summary>
		/// Subtracts the control's client origin on screen. With that origin at (100, 50), the
		/// screen point (130, 70) becomes (30, 20).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point PointToClient(object control, Point point)
		{
			return ((Control)control).PointToClient(point);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTipDgvCell(object form)
		{
			return ((frmDeviceApp)form).tipDgvCell;
		}
		/// <summary>
		/// In DragEnter or DragOver, an effect of None refuses the drop and shows the no-drop
		/// cursor. Copy or Move allows the drop to reach DragDrop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDragEffect(object args, DragDropEffects effect)
		{
			((DragEventArgs)args).Effect = effect;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDragData(object args)
		{
			return ((DragEventArgs)args).Data;
		}
		/// <summary>
		/// ToLower follows the current culture, so comparisons built on it can give different
		/// results under different system locales. A null string throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerString(object text)
		{
			return ((string)text).ToLower();
		}
		/// <summary>
		/// ThreadState is a flags value, so a sleeping background thread reports Background
		/// combined with WaitSleepJoin. An equality test against a single member misses such
		/// combinations.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Threading.ThreadState GetThreadState(object thread)
		{
			return ((System.Threading.Thread)thread).ThreadState;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallSetButtonsEnabled(object form, bool flag)
		{
			((frmDeviceApp)form).SetButtonsEnabled(flag);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WaitSeconds(double seconds)
		{
			Utility.WaitSeconds(seconds);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSharingDictionaryCount(object dictionary)
		{
			return ((Dictionary<string, FileSharingPackageInfo>)dictionary).Count;
		}
		/// <summary>
		/// Current is valid only after EnumeratorMoveNext has returned true. Reading it before the
		/// first move or after the end is not supported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellTag(object cell)
		{
			return ((DataGridViewCell)cell).Tag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageVersion(object packageInfo)
		{
			return ((PackageInfo)packageInfo).Version;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDevicePngData(object device, object first, object second)
		{
			return iPhoneDeviceHelper.GetDevicePNGData((iPhoneDevice)device, (string)first, (string)second);
		}
		/// <summary>
		/// After Dispose the image can no longer be drawn or read by anything that still references
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeImage(object image)
		{
			((Image)image).Dispose();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartSpringboardServices(object device)
		{
			return ((iPhoneDevice)device).StartSpringboardservices();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallSetAppIcon(object form, object row)
		{
			((frmDeviceApp)form).SetAppIcon((tbDataGridViewRow)row);
		}
		/// <summary>
		/// The text includes the exception type, message, stack trace and any inner exceptions, so
		/// it is longer than Message alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExceptionToString(object exception)
		{
			return ((Exception)exception).ToString();
		}
		/// <summary>
		/// Returns false once the sequence is exhausted. Current must not be read after that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EnumeratorMoveNext(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseSpringboardServices(object device)
		{
			((iPhoneDevice)device).CloseSpringboardservices();
		}
		/// <summary>
		/// The returned enumerator starts before the first element and stays there until
		/// EnumeratorMoveNext is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorOf(object enumerable)
		{
			return ((IEnumerable)enumerable).GetEnumerator();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceFiles(object device, object path)
		{
			return ((iPhoneDevice)device).GetFiles((string)path);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTempFolder()
		{
			return Folder.TempFolder;
		}
		/// <summary>
		/// Strips every trailing run of the given characters, so ("/var/mobile//", ['/']) gives
		/// "/var/mobile". A null or empty array trims trailing white space instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimEndChars(object text, object chars)
		{
			return ((string)text).TrimEnd((char[])chars);
		}
		/// <summary>
		/// Runs the delegate on the thread that owns the control's handle and blocks the caller
		/// until it finishes. Returns the delegate's result, or null for a void delegate. The
		/// array's elements must match the delegate's parameters in number and type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeWithArgs(object control, object method, object args)
		{
			return ((Control)control).Invoke((Delegate)method, (object[])args);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallGetRowByIdentifier(object form, object text)
		{
			return ((frmDeviceApp)form).GetRowByIdentifier((string)text);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAppDiskUsage(object info, long value)
		{
			((FileSharingPackageInfo)info).AppDiskUsage = value;
		}
		/// <summary>
		/// The target property is spelled AppDocomentDiskUsage on FileSharingPackageInfo, so search
		/// for that spelling rather than the helper's name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAppDocumentDiskUsage(object info, long value)
		{
			((FileSharingPackageInfo)info).AppDocomentDiskUsage = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallRemoveRow(object form, object row)
		{
			((frmDeviceApp)form).RemoveRow((DataGridViewRow)row);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppDocumentDiskUsageDisplay(object info)
		{
			return ((FileSharingPackageInfo)info).AppDocomentDiskUsageDisplay;
		}
		/// <summary>
		/// Both truePart and falsePart are evaluated before IIf is called, so an expression that
		/// fails in the branch not chosen still fails. The result is typed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object IIf(bool condition, object truePart, object falsePart)
		{
			return Interaction.IIf(condition, truePart, falsePart);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageName(object packageInfo)
		{
			return ((PackageInfo)packageInfo).Name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageAppleId(object packageInfo)
		{
			return ((PackageInfo)packageInfo).AppleId;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}
		/// <summary>
		/// Applies the Visual Basic &amp; operator: both operands become strings, with null treated
		/// as empty, so ("Size: ", 5) gives "Size: 5".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatenateObjects(object left, object right)
		{
			return Operators.ConcatenateObject(left, right);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextBackup(object cell, object text)
		{
			((tbDataGridViewProgressCellEx)cell).tbTextBackup = (string)text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextUnInstall(object cell, object text)
		{
			((tbDataGridViewProgressCellEx)cell).tbTextUnInstall = (string)text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowCancelButton(object cell, bool value)
		{
			((tbDataGridViewProgressCellEx)cell).tbShowCancelButton = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellTag(object cell, object tag)
		{
			((DataGridViewCell)cell).Tag = tag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageAppIcon(object packageInfo)
		{
			return ((PackageInfo)packageInfo).AppIcon;
		}
		/// <summary>
		/// Clone produces an independent image, so the copy and its source can each be disposed
		/// without affecting the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CloneImage(object image)
		{
			return ((Image)image).Clone();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearGridSelection(object grid)
		{
			((DataGridView)grid).ClearSelection();
		}
		/// <summary>
		/// Performs the same marshalling as InvokeWithArgs, for a delegate that takes no
		/// parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeDelegate(object control, object method)
		{
			return ((Control)control).Invoke((Delegate)method);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppDiskUsageDisplay(object info)
		{
			return ((FileSharingPackageInfo)info).AppDiskUsageDisplay;
		}
		/// <summary>
		/// A boxed value type comes back as a fresh boxed copy, and any other object comes back
		/// unchanged. Changes made through one box therefore don't show through the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetObjectValue(object value)
		{
			return RuntimeHelpers.GetObjectValue(value);
		}
		/// <summary>
		/// Processes every message waiting in the UI queue, so the form can repaint during a long
		/// loop. Click and timer handlers can also run mid-loop and re-enter code that has not
		/// finished.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DoEvents()
		{
			Application.DoEvents();
		}
		/// <summary>
		/// True when called from a thread other than the one that created the control's handle. In
		/// that case, work on the control goes through InvokeDelegate or InvokeWithArgs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetInvokeRequired(object control)
		{
			return ((Control)control).InvokeRequired;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallFilterRows(object form, object identifier)
		{
			((frmDeviceApp)form).FilterRows((string)identifier);
		}
		/// <summary>
		/// Uses Visual Basic equality. With textCompare true, string case is ignored, and null
		/// equals an empty string, so (null, "", false) gives true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ObjectsEqual(object left, object right, bool textCompare)
		{
			return Operators.ConditionalCompareObjectEqual(left, right, textCompare);
		}
		/// <summary>
		/// ("{0} MB", 12) gives "12 MB". A format that refers to {1} or higher throws
		/// FormatException, because only one argument is supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatOne(object format, object argument)
		{
			return string.Format((string)format, argument);
		}
		/// <summary>
		/// This helper, together with GetColumnStyleAt, SetStyleSizeType and SetColumnStyleWidth,
		/// reshapes one TableLayoutPanel column.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnStyles(object panel)
		{
			return ((TableLayoutPanel)panel).ColumnStyles;
		}
		/// <summary>
		/// How width is read depends on the style's SizeType: pixels for Absolute, a relative share
		/// of the space left for Percent, and ignored for AutoSize.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnStyleWidth(object style, float width)
		{
			((ColumnStyle)style).Width = width;
		}
		/// <summary>
		/// An index past the last column style throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnStyleAt(object styles, int index)
		{
			return ((TableLayoutColumnStyleCollection)styles)[index];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStyleSizeType(object style, SizeType sizeType)
		{
			((TableLayoutStyle)style).SizeType = sizeType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonEnabled(object button, bool value)
		{
			((tbButton)button).Enabled = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressStyle(object cell, ProgressStyle value)
		{
			((tbDataGridViewProgressCellEx)cell).tbProgressStyle = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellEnabled(object cell, bool value)
		{
			((tbDataGridViewCell)cell).Enabled = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressText(object cell, object text)
		{
			((tbDataGridViewProgressCellEx)cell).tbText = (string)text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInstallPackageInfo(object args)
		{
			return ((InstallArgs)args).PackageInfo;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallUpdateRefreshButton(object form)
		{
			((frmDeviceApp)form).UpdateRefreshButton();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTransferProgress(object args)
		{
			return ((InstallArgs)args).TransferProgress;
		}
		/// <summary>
		/// Reads from InstallApplicationEventArgs, not the InstallArgs its neighbours expect, so
		/// passing an InstallArgs here fails at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static InstallapplicationProgress GetInstallProgress(object args)
		{
			return ((InstallApplicationEventArgs)args).InstallProgress;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIconTranslucent(object cell, bool value)
		{
			((tbDataGridViewTextBoxCellEx)cell).tbIconTranslucent = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInstallErrorMsg(object args)
		{
			return ((InstallArgs)args).ErrorMsg;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextReInstall(object cell, object text)
		{
			((tbDataGridViewProgressCellEx)cell).tbTextReInstall = (string)text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallUpdateRowState(object form, object row, bool flag)
		{
			((frmDeviceApp)form).updateRowState((DataGridViewRow)row, flag);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRowListCount(object list)
		{
			return ((List<DataGridViewRow>)list).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return tbMessageBox.Show(owner, (string)text, (string)caption, buttons, icon, defaultButton);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool UnInstallPxl(object identifier, object device)
		{
			return iPhoneDeviceHelper.UnInstallPxl((string)identifier, (iPhoneDevice)device);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRowQueueCount(object queue)
		{
			return ((Queue<DataGridViewRow>)queue).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool RowsContain(object rows, object row)
		{
			return ((DataGridViewRowCollection)rows).Contains((DataGridViewRow)row);
		}
		/// <summary>
		/// Index is -1 for a row or column that is not in a grid, and for a shared row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBandIndex(object band)
		{
			return ((DataGridViewBand)band).Index;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallSelectBackupFolder(object form, object info, int value, bool flag)
		{
			return ((frmDeviceApp)form).SelectBackupFolder((FileSharingPackageInfo)info, value, flag);
		}
		/// <summary>
		/// File.Exists returns false instead of throwing for null, empty or malformed paths, for
		/// directories, and when access is denied. A false result therefore does not prove the file
		/// is absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}
		/// <summary>
		/// The cast unboxes the stTransData struct held in target. A null target throws
		/// NullReferenceException, and any other type throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallBackupSourceCode(object target)
		{
			return ((frmDeviceApp.stTransData)target).BackupSourceCode;
		}
		/// <summary>
		/// Returns the numeric usage as a long, separate from the text returned by
		/// GetAppDiskUsageDisplay. Values above int.MaxValue fit without overflow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetAppDiskUsage(object info)
		{
			return ((FileSharingPackageInfo)info).AppDiskUsage;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArchiveFilePath(object device, object identifier)
		{
			return ((iPhoneDevice)device).GetArchiveFilePath((string)identifier);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DownFromPhone(object device, object source, object destination, object handler)
		{
			return ((iPhoneDevice)device).DownFromPhone((string)source, (string)destination, (DataTransferEventHandler)handler);
		}
		/// <summary>
		/// File.Delete does nothing when the file is missing. It throws when the directory does not
		/// exist, the path is invalid, or the file is in use or read-only.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object path)
		{
			File.Delete((string)path);
		}
		/// <summary>
		/// Checks a path on the device, whereas FileExists checks the local disk.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DeviceFileExists(object device, object path)
		{
			return ((iPhoneDevice)device).Exists((string)path);
		}
		/// <summary>
		/// Progress here comes from TalkingStatusEventArgs, while GetTransferProgress reads
		/// InstallArgs, so each progress source needs its own reader.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPercentComplete(object args)
		{
			return ((TalkingStatusEventArgs)args).PercentComplete;
		}
	}
}
