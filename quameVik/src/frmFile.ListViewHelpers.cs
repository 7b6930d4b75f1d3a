/*
 * Static pass-through helpers for the file-browser form, which hold no state of their own. Most
 * take their targets as object, cast each one to a concrete WinForms, device, database or string
 * type, and make a single property access or call. Results come back boxed as object or as a plain
 * value. The caller owns every instance passed in, so order and threading are its concern. An
 * argument of the wrong type fails at the cast with InvalidCastException, and a null target fails
 * at the member access with NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using quameVik.My.Resources;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
	public partial class frmFile : frmFileBase
	{
		/// <summary>
		/// NoInlining keeps the JIT from folding this helper into its caller, so each helper keeps
		/// its own stack frame; every helper below carries the same attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WaitSeconds(double seconds)
		{
			// The wait is done entirely by Utility.WaitSeconds; this helper only passes the value
			// through.
			Utility.WaitSeconds(seconds);
		}

		/// <summary>
		/// Clear removes every row from the collection but leaves column headers and view settings
		/// untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearItemCollection(object items)
		{
			((ListView.ListViewItemCollection)items).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object control, bool enabled)
		{
			((Control)control).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeTag(object node)
		{
			// Tag is the object attached to the node when it was built, so callers must cast it
			// back to whatever type they stored there.
			return ((TreeNode)node).Tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNodeText(object node, object text)
		{
			((TreeNode)node).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNodeImageKey(object node, object imageKey)
		{
			((TreeNode)node).ImageKey = (string)imageKey;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallFormLookup(object form, object path)
		{
			// Forwards to the form's CorrectPath and returns its string result boxed, so callers
			// cast it back to string.
			return ((frmFile)form).CorrectPath((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPathBoxText(object pathBox, object text)
		{
			((tbTextBoxPath)pathBox).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeText(object node)
		{
			return ((TreeNode)node).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallFormPathAction(object form, object path)
		{
			((frmFile)form).EnterFolder((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceName(object device)
		{
			return ((iPhoneDevice)device).DeviceName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFavoriteButtonImage()
		{
			// The image comes from the generated resource class, which builds a new Bitmap on each
			// read, so repeated calls do not share one instance.
			return My.Resources.Resources.file_btn_myfavorite;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEventNode(object args)
		{
			return ((TreeViewEventArgs)args).Node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object left, object right, bool textCompare)
		{
			// Follows Visual Basic string comparison and returns negative, zero or positive. When
			// textCompare is true, case is ignored, so "ABC" against "abc" gives 0.
			return Operators.CompareString((string)left, (string)right, textCompare);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeAt(object nodes, int index)
		{
			// The TreeNodeCollection indexer throws ArgumentOutOfRangeException when index is
			// below 0 or not below Count, so callers pair it with GetNodeCount.
			return ((TreeNodeCollection)nodes)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			// A null string fails here with NullReferenceException rather than returning 0.
			return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TreeNodeType GetNodeType(object form, object node)
		{
			return ((frmFile)form).GetTreeNodeType((TreeNode)node);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSearchText(object search, object text)
		{
			((tbSearch)search).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object radioButton)
		{
			return ((RadioButton)radioButton).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewView(object listView, View view)
		{
			((ListView)listView).View = view;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallFormNodeAction(object form, object node)
		{
			((frmFile)form).setSelectedNodeIcon((TreeNode)node);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static View GetListViewView(object listView)
		{
			return ((ListView)listView).View;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetNodeCount(object nodes)
		{
			return ((TreeNodeCollection)nodes).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallFormGetter(object form)
		{
			return ((frmFile)form).LoadSharingAppInfo();
		}

		/// <summary>
		/// InvokeRequired is true when the caller is not on the thread that created the control's
		/// handle; it goes with InvokeOnControl below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInvokeRequired(object control)
		{
			return ((Control)control).InvokeRequired;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object control, object method, object args)
		{
			// Invoke runs the delegate synchronously on the control's UI thread and blocks the
			// caller until it returns. Its return value comes back as object, and args must be an
			// object[] that matches the delegate's parameters.
			return ((Control)control).Invoke((Delegate)method, (object[])args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumns(object listView)
		{
			return ((ListView)listView).Columns;
		}

		/// <summary>
		/// Clearing the headers removes every column, so Details view shows no subitem text until
		/// columns are added again through AddColumn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearColumns(object columns)
		{
			((ListView.ColumnHeaderCollection)columns).Clear();
		}

		/// <summary>
		/// Grid lines only appear when the list view is in Details view.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridLines(object listView, bool value)
		{
			((ListView)listView).GridLines = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMultiSelect(object listView, bool value)
		{
			((ListView)listView).MultiSelect = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLabelEdit(object listView, bool value)
		{
			((ListView)listView).LabelEdit = value;
		}

		/// <summary>
		/// SmallImageList supplies icons for the Details, SmallIcon and List views, while
		/// LargeImageList below serves LargeIcon view.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSmallImageList(object listView, object imageList)
		{
			((ListView)listView).SmallImageList = (ImageList)imageList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLargeImageList(object listView, object imageList)
		{
			((ListView)listView).LargeImageList = (ImageList)imageList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewBorderStyle(object listView, BorderStyle style)
		{
			((ListView)listView).BorderStyle = style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddColumn(object columns, object key, object text, int width, HorizontalAlignment textAlign, int imageIndex)
		{
			// Returns the new ColumnHeader; key becomes its Name, and imageIndex picks an icon
			// from the header image list.
			return ((ListView.ColumnHeaderCollection)columns).Add((string)key, (string)text, width, textAlign, imageIndex);
		}

		/// <summary>
		/// Removing a handler that was never subscribed does nothing, so this call is harmless even
		/// when repeated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveItemDragHandler(object listView, object handler)
		{
			((ListView)listView).ItemDrag -= (ItemDragEventHandler)handler;
		}

		/// <summary>
		/// Each call adds the handler again, so calling it twice makes SelectedIndexChanged run the
		/// handler twice per change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSelectedIndexChangedHandler(object listView, object handler)
		{
			((ListView)listView).SelectedIndexChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDoubleClickHandler(object control, object handler)
		{
			((Control)control).DoubleClick += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object PadStringLeft(object text, int totalWidth, char paddingChar)
		{
			// Pads on the left up to totalWidth characters; "7" with width 3 and '0' gives "007".
			// A longer string comes back unchanged, and a negative width throws.
			return ((string)text).PadLeft(totalWidth, paddingChar);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second, object third)
		{
			// string.Concat treats a null part as empty, so ("a", null, "c") gives "ac".
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedCount(object selectedItems)
		{
			return ((ListView.SelectedListViewItemCollection)selectedItems).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItems(object listView)
		{
			return ((ListView)listView).SelectedItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItemAt(object selectedItems, int index)
		{
			// The index counts within the selection only, not within all items, and it must be
			// below GetSelectedCount.
			return ((ListView.SelectedListViewItemCollection)selectedItems)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallFormPathCheck1(object form, object path)
		{
			return ((frmFile)form).IsPlistFile((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallFormPathCheck2(object form, object path)
		{
			return ((frmFile)form).IsImageFile((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHideButton(object imageView, ToolBarButtonType buttons)
		{
			((tbImageViewForm)imageView).HideButton = buttons;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImageViewListView(object imageView)
		{
			return ((tbImageViewForm)imageView).ListView;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemImageKey(object item)
		{
			return ((ListViewItem)item).ImageKey;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemName(object item)
		{
			return ((ListViewItem)item).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubItems(object item)
		{
			return ((ListViewItem)item).SubItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ParseNumber(object value)
		{
			// Conversion.Val reads only the leading numeric part, so "12.5 KB" gives 12.5 and text
			// with no leading digits gives 0.
			return Conversion.Val(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ToBoolean(object value)
		{
			// Uses Visual Basic conversion rules, so numeric values become true when non-zero and
			// strings must read as a boolean or a number.
			return Conversions.ToBoolean(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddItemToCollection(object items, object item)
		{
			// Returns the item that was added. ListView throws ArgumentException if the same item
			// already belongs to a list view, so an item must be removed or cloned before it is
			// added again.
			return ((ListView.ListViewItemCollection)items).Add((ListViewItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImageViewType(object imageView, ViewType viewType)
		{
			((tbImageViewForm)imageView).ViewType = viewType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallFormPathCheck3(object form, object path)
		{
			return ((frmFile)form).IsFileInUse((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemTag(object item)
		{
			return ((ListViewItem)item).Tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ObjectsEqual(object left, object right, bool textCompare)
		{
			// Compares the two values by Visual Basic = rules, which convert between types first
			// instead of testing reference equality; textCompare makes string comparison ignore
			// case.
			return Operators.ConditionalCompareObjectEqual(left, right, textCompare);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallFormPathCheck4(object form, object path)
		{
			return ((frmFile)form).IsFavoritePathExist((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileName(object path)
		{
			// Returns the text after the last separator, so "C:\\a\\b.txt" gives "b.txt" and a
			// path ending in a separator gives an empty string.
			return Path.GetFileName((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePath(object first, object second)
		{
			// Inserts the platform separator between the parts, so "C:\\tmp" and "a.txt" give
			// "C:\\tmp\\a.txt". If second is rooted, first is dropped and second is returned as it
			// is.
			return Path.Combine((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallFormPathCheck5(object form, object path)
		{
			return ((frmFile)form).ContainsInvalidChar((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileOnPC(object fileInfo, object path)
		{
			((WatcherFileInfo)fileInfo).FileInComputer = (string)path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			// File.Exists returns false for a null path, a bad path or a directory instead of
			// throwing.
			return File.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetFormAfcHandle(object form)
		{
			return ((frmFile)form).GetAfcHandle();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ItemsContainKey(object items, object key)
		{
			// Matches on the items' Name keys, not their displayed text, and ignores case.
			return ((ListView.ListViewItemCollection)items).ContainsKey((string)key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItems(object listView)
		{
			return ((ListView)listView).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImagePath(object args)
		{
			return ((ImageEventArgs)args).ImagePath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteDeviceFile(object device, IntPtr afcHandle, object path)
		{
			((iPhoneDevice)device).DeleteFile(afcHandle, (string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEventImage(object args, object image)
		{
			((ImageEventArgs)args).Image = (Image)image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object text, object value)
		{
			// string.Contains is ordinal and case-sensitive, so "Photo" does not contain "photo".
			return ((string)text).Contains((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetEditedItemIndex(object args)
		{
			// Item is the index in the list view's Items of the item whose label is being edited,
			// suitable for GetItemAt.
			return ((LabelEditEventArgs)args).Item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileNameWithoutExtension(object path)
		{
			// Removes only the last extension, so "b.tar.gz" gives "b.tar".
			return Path.GetFileNameWithoutExtension((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimString(object text)
		{
			// Trim strips white space from both ends only; inner spaces stay.
			return ((string)text).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallFormCheck(object form)
		{
			return ((frmFile)form).IsCurrentFileSharingContainsHome();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUserApplicationFolder(object phonePath)
		{
			return ((iPhonePath)phonePath).UserApplictionFolder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelEdit(object args, bool cancel)
		{
			((LabelEditEventArgs)args).CancelEdit = cancel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return tbMessageBox.Show(owner, (string)text, (string)caption, buttons, icon);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditLabel(object args)
		{
			// Label is null when the user cancels the edit, so callers must test for null before
			// trimming or comparing it.
			return ((LabelEditEventArgs)args).Label;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubstring(object text, int startIndex, int length)
		{
			// Throws ArgumentOutOfRangeException when startIndex plus length runs past the end of
			// the string.
			return ((string)text).Substring(startIndex, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemAt(object items, int index)
		{
			return ((ListView.ListViewItemCollection)items)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallFormPathFunction(object form, object path)
		{
			return ((frmFile)form).GetImage((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceDirectoryName(object device, object path)
		{
			return ((iPhoneDevice)device).GetDirectoryName((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DeviceFileExists(object device, IntPtr afcHandle, object path)
		{
			return ((iPhoneDevice)device).Exists(afcHandle, (string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringStartsWith(object text, object value)
		{
			// StartsWith(string) compares with the current culture and is case-sensitive, unlike
			// the ordinal Contains above.
			return ((string)text).StartsWith((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool RenameDeviceFile(object device, IntPtr afcHandle, object oldPath, object newPath)
		{
			return ((iPhoneDevice)device).Rename(afcHandle, (string)oldPath, (string)newPath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool InsertFavoritePath(object musicDb, object path, bool isFolder, object name)
		{
			return ((MusicDB)musicDb).Insert_FavoritePath((string)path, isFolder, (string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallFormAction(object form)
		{
			((frmFile)form).ReloadFavorites();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallUpdateTreeNode(object form, object oldPath, object newPath)
		{
			((frmFile)form).UpdateTreeNode((string)oldPath, (string)newPath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubItemAt(object subItems, int index)
		{
			return ((ListViewItem.ListViewSubItemCollection)subItems)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetModifiedTime(object fileInfo)
		{
			return ((iPhoneFileInfo)fileInfo).st_mtime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSubItemText(object subItem, object text)
		{
			((ListViewItem.ListViewSubItem)subItem).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallUpdateShowButtonStatus(object form, object path)
		{
			((frmFile)form).UpdateShowButtonStatus((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDragEffect(object args, DragDropEffects effect)
		{
			((DragEventArgs)args).Effect = effect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DragDropEffects StartDragDrop(object control, object data, DragDropEffects allowedEffects)
		{
			// DoDragDrop blocks until the drop finishes or is cancelled and returns the effect
			// actually performed, or None when it is cancelled.
			return ((Control)control).DoDragDrop(data, allowedEffects);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetKeyCode(object args)
		{
			// KeyCode holds the key without modifier flags; IsControlPressed and IsShiftPressed
			// report the modifiers.
			return ((KeyEventArgs)args).KeyCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallDoDelete(object form)
		{
			((frmFile)form).DoDelete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlPressed(object args)
		{
			return ((KeyEventArgs)args).Control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetClipboardFileDropList()
		{
			// Clipboard access needs an STA thread. The null coalescing hands callers an empty
			// StringCollection, so they can iterate without a null check.
			return Clipboard.GetFileDropList() ?? new System.Collections.Specialized.StringCollection();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListCount(object list)
		{
			return ((List<string>)list).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallFormListViewAction(object form, object listView)
		{
			((frmFile)form).OpenSelectedItem((ListView)listView);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetControlLocation(object control)
		{
			// Location is relative to the control's parent client area, unlike GetMousePosition
			// below, which returns screen coordinates.
			return ((Control)control).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object control)
		{
			return ((Control)control).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallGetCurrentListView(object form)
		{
			return ((frmFile)form).GetCurrentListView();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsShiftPressed(object args)
		{
			return ((KeyEventArgs)args).Shift;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DragAction GetDragAction(object args)
		{
			// Action says whether the drag should go on, drop or cancel, as set by the
			// QueryContinueDrag handler.
			return ((QueryContinueDragEventArgs)args).Action;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetControlBounds(object form, object control)
		{
			return ((frmFile)form).GetRootBounds((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetMousePosition()
		{
			return Control.MousePosition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItemsEnumerator(object selectedItems)
		{
			// Returns the collection's enumerator boxed as object, so callers must cast it to
			// IEnumerator before stepping through the selection.
			return ((ListView.SelectedListViewItemCollection)selectedItems).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemText(object item)
		{
			return ((ListViewItem)item).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteDirectory(object path, bool recursive)
		{
			// With recursive false, Directory.Delete throws IOException when the directory still
			// holds files or folders.
			Directory.Delete((string)path, recursive);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckFolder(object path)
		{
			// Returns whatever Folder.CheckFolder reports for the given path.
			return Folder.CheckFolder((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearList(object list)
		{
			((List<string>)list).Clear();
		}
	}
}
