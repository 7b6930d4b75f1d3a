/*
 * Event handlers for the file browser's list and tree views, covering inline rename and new-folder
 * naming, drag and drop, clipboard paste and keyboard shortcuts. A finished label edit is checked,
 * turned into a full device path and applied as either a directory creation or a rename, depending
 * on mCreateItemType. Uploads from drops and pastes all go through UploadToPhoneThread. Most
 * handlers first check mTreeNodeType to decide whether the current view accepts the action.
 */
#pragma warning disable 1591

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
	public partial class frmFile
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lvwFile_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			quameVik.Device.iPhoneFileInfo oFileInfo = null;
			IntPtr afh;
			ListView lvwTemp;
			ListViewItem lvwThis;

			// Ctrl+C is assigned back to the copy-path menu item each time a label edit ends,
			// whatever its outcome.
			tsmiCopyPath.ShortcutKeys = Keys.C | Keys.Control;
			lvwTemp = (ListView)sender;
			lvwThis = lvwTemp.Items[e.Item];

			// A label of only spaces is rejected before any device call unless a new folder is
			// being named; a null label means the edit was abandoned and falls through.
			if ((e.Label != null) && string.Equals(e.Label.Trim(), string.Empty) && mCreateItemType != CreateItemType.NewFolder)
			{
				e.CancelEdit = true;
				return;
			}

			if (mCreateItemType == CreateItemType.Rename)
			{
				// In the file-sharing view a rename goes ahead only when
				// IsCurrentFileSharingContainsHome returns true.
				if (mTreeNodeType == TreeNodeType.FileSharing && !(IsCurrentFileSharingContainsHome() == true))
				{
					SetCancelEdit(e, true);
					return;
				}

				// Renaming is refused while the selected path is the user or system application
				// folder, with or without the prefixed form, or the other fixed path compared
				// here.
				if (Operators.CompareString(mCurrentSelectPath, mDevice.iPath.UserApplictionFolder, false) == 0
					|| Operators.CompareString(mCurrentSelectPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(63952) + mDevice.iPath.UserApplictionFolder, false) == 0
					|| Operators.CompareString(mCurrentSelectPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(63972), false) == 0
					|| Operators.CompareString(mCurrentSelectPath, mDevice.iPath.SystemApplictionFolder, false) == 0
					|| Operators.CompareString(mCurrentSelectPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(64012) + mDevice.iPath.SystemApplictionFolder, false) == 0)
				{
					SetCancelEdit(e, true);
					return;
				}
			}

			if (e.Label != null && ContainsInvalidChar(e.Label))
			{
				ShowMessageBox(RuntimeHelpers.GetObjectValue(Interaction.IIf(Parent == null, this, mApplication)), Language.GetString("設備未越獄，根目錄不能創建檔案夾。"), Language.GetString("技術限制"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				e.CancelEdit = true;
				return;
			}

			// Appending "" turns a null label into an empty string, so the length checks below
			// cannot throw.
			string txtName = e.Label + "";
			// Over-long names are cut to 255 characters with the extension kept; for example, a
			// 300-character name ending ".txt" keeps its first 251 characters plus ".txt".
			if (txtName.Length > 255)
			{
				string extension = Path.GetExtension(txtName);
				txtName = e.Label.Substring(0, 255 - extension.Length);
				txtName = txtName + extension;
			}

			// An empty label is only allowed when naming a new folder. The placeholder text of the
			// focused item becomes the name, and cancelling the edit leaves that text shown.
			if (string.IsNullOrEmpty(e.Label) || e.Label.Trim().Length == 0)
			{
				if (mCreateItemType != CreateItemType.NewFolder)
				{
					e.CancelEdit = true;
					return;
				}

				txtName = lvwTemp.FocusedItem.Text;
				e.CancelEdit = true;
			}

			// Falls back to the item's own text if the name is still empty.
			if (txtName.Length == 0)
			{
				txtName = lvwThis.Text;
			}

			// In the file-sharing view the item's Name is mapped through CallFormLookup before
			// use; elsewhere the Name is already the device path.
			string txtOld = Conversions.ToString(Interaction.IIf(mTreeNodeType == TreeNodeType.FileSharing, CallFormLookup(this, lvwTemp.Items[e.Item].Name), lvwTemp.Items[e.Item].Name));
			object txtParent = GetDeviceDirectoryName(mDevice, txtOld.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(64130), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(64136)));
			// Trimming the slash avoids a doubled separator: a parent of "/" with name "a.txt"
			// gives "/a.txt", and "/Media/" gives "/Media/a.txt".
			string txtAFCEdit = ((string)txtParent).TrimEnd('/') + "/" + txtName;

			afh = GetAfcHandle();
			// If the target already exists, the edit is cancelled and reopened with BeginEdit so
			// the user can type another name without anything changing on the device.
			if (DeviceFileExists(mDevice, afh, txtAFCEdit))
			{
				ShowMessageBox(RuntimeHelpers.GetObjectValue(Interaction.IIf(Parent == null, this, mApplication)), string.Format(Language.GetString("文件已存在！"), lvwThis.Text), Language.GetString(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				e.CancelEdit = true;
				lvwThis.BeginEdit();
				return;
			}

			if (mCreateItemType == CreateItemType.NewFolder)
			{
				// On a jailbroken device, outside the file-sharing view, paths matching these
				// fixed patterns are created through CreateDirectoryByAFC on the mobile-formatted
				// path; every other case uses the open handle.
				if (mTreeNodeType != TreeNodeType.FileSharing && mDevice.Jailbreaked
					&& (StringContains(txtAFCEdit, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(64238)) || txtAFCEdit.StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(64276))))
				{
					mDevice.CreateDirectoryByAFC(mDevice.FormatToMobilePath(txtAFCEdit));
				}
				else
				{
					mDevice.CreateDirectory(afh, txtAFCEdit);
				}

				// The new folder is also added under the selected tree node, and Delete is enabled
				// because the list now holds an item.
				AddTreeNode(tvwLeft.SelectedNode, (TreeNode)CreateTreeNode(txtAFCEdit, Path.GetFileName(txtAFCEdit), mTreeNodeType));
				btnDelete.Enabled = true;
			}
			else
			{
				mDevice.Rename(afh, txtOld, txtAFCEdit);
				// A favorite that pointed at the old path is re-inserted under the new path. This
				// happens only if deleting the old entry succeeds, and mFavoritesLoaded is cleared
				// so the favorites are read again.
				if (mFavoritePaths.Contains(txtOld) && mMusicDB.Delete_FavoritePath((string)GetDeviceIdentifier(mDevice), txtOld))
				{
					InsertFavoritePath(mMusicDB, mDevice.Identifier, mDevice.Jailbreaked, txtAFCEdit);
					CallFormAction(this);
					mFavoritesLoaded = false;
				}

				if (Operators.ConditionalCompareObjectEqual(lvwThis.Tag, quameVik.Components.ListViewItemType.Folder, false))
				{
					// Renamed folders also update their tree node, so the tree and the list keep
					// the same path.
					CallUpdateTreeNode(this, txtOld, txtAFCEdit);
				}
			}

			// The item's Name now holds the new full path, and the mode is reset to Null so the
			// next edit is not taken for a creation.
			lvwThis.Name = txtAFCEdit;
			mCreateItemType = CreateItemType.Null;
			oFileInfo = null;
			mDevice.IsDirectory(afh, lvwThis.Name, ref oFileInfo);
			if ((oFileInfo == null) == false)
			{
				// Column 3 shows the modification time read back from the device; if no file info
				// is returned, the old value stays.
				lvwThis.SubItems[3].Text = oFileInfo.st_mtime.ToString("yyyy年M月d日 HH:mm");
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lvwType_0_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView lvw;
			string txtFullPath;
			lvw = (ListView)sender;
			txtFullPath = "";
			// With nothing selected, an empty path is passed on so the message and buttons reflect
			// no selection.
			if (lvw.SelectedItems.Count > 0)
			{
				txtFullPath = lvw.SelectedItems[0].Name;
			}

			NewMessage(txtFullPath);
			UpdateButtonStatus();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void tvwLeft_DragDrop(object sender, DragEventArgs e)
		{
			object objStringData;
			string[] txtTransfer = null;
			try
			{
				objStringData = RuntimeHelpers.GetObjectValue(e.Data.GetData(DataFormats.FileDrop));
				if (!(objStringData is Array))
				{
					return;
				}

				txtTransfer = (string[])objStringData;
				// The file list is read from the data object a second time for every node type
				// except Device, but the upload list below is built from the first read.
				if (mTreeNodeType != TreeNodeType.Device)
				{
					txtTransfer = (string[])e.Data.GetData(DataFormats.FileDrop);
				}

				if (txtTransfer.Length > 0)
				{
					List<string> fileNameList = new List<string>();
					foreach (object file in (IEnumerable)objStringData)
					{
						fileNameList.Add(Conversions.ToString(file));
					}

					UploadToPhoneThread(ref fileNameList);
				}

				// Errors during the drop are caught and cleared, so a failed drop is dropped
				// silently.
				e.Effect = DragDropEffects.None;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void tvwLeft_DragEnter(object sender, DragEventArgs e)
		{
			// The Common, FileSystem and Device views leave Effect unchanged, so no drop is
			// accepted there.
			if (mTreeNodeType == TreeNodeType.Common || mTreeNodeType == TreeNodeType.FileSystem || mTreeNodeType == TreeNodeType.Device)
			{
				return;
			}

			// Both shell virtual-file descriptors and ordinary file drops are accepted as copies.
			if ((e.Data.GetDataPresent("FileGroupDescriptorW") == true) || (e.Data.GetDataPresent("FileGroupDescriptor") == true) || (e.Data.GetDataPresent(DataFormats.FileDrop) == true))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lvwType_0_ItemDrag(object sender, ItemDragEventArgs e)
		{
			ListView lvw = (ListView)sender;
			List<string> filesList = new List<string>();
			foreach (ListViewItem lvwItem in lvw.SelectedItems)
			{
				// Item Names hold device paths, so the drag carries paths rather than local files.
				filesList.Add(lvwItem.Name);
			}

			if (filesList.Count > 0)
			{
				// Dragging out is not offered in the Device view; any failure while starting the
				// drag is swallowed.
				if (!(mTreeNodeType == TreeNodeType.Device))
				{
					try
					{
						mDataObject = new DataObject("FileGroupDescriptorW", filesList);
						DoDragDrop(mDataObject, DragDropEffects.Copy);
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						ProjectData.ClearProjectError();
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void frmFile_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete works in every view except Device and does not stop the Ctrl+V check below.
			if (e.KeyCode == Keys.Delete && mTreeNodeType != TreeNodeType.Device)
			{
				DoDelete();
			}

			if (!IsControlPressed(e) || e.KeyCode != Keys.V)
			{
				return;
			}

			// The selected node's Name is read before the view checks, so the tree must have a
			// selected node here.
			string txtNodePath = tvwLeft.SelectedNode.Name;
			if (mTreeNodeType == TreeNodeType.MyFavorite || mTreeNodeType == TreeNodeType.FileSearch)
			{
				return;
			}

			// Pasting onto the node whose path equals DEF_TAG_FILESHARING is ignored.
			if (Operators.CompareString(txtNodePath, DEF_TAG_FILESHARING, false) == 0)
			{
				return;
			}

			List<string> fileList = new List<string>();
			// Only file-drop entries on the clipboard are pasted, and an empty list starts no
			// upload.
			foreach (string file in (System.Collections.Specialized.StringCollection)GetClipboardFileDropList())
			{
				fileList.Add(file);
			}

			if (fileList.Count > 0)
			{
				UploadToPhoneThread(ref fileList);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lvwType_0_GotFocus(object sender, EventArgs e)
		{
			// Gaining focus opens the current selection through the same path as pressing Enter.
			OpenSelectedItem((ListView)sender);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Rectangle GetRootBounds(Control control)
		{
			// Walks up to the topmost ancestor; the rectangle uses that control's own Location,
			// not client coordinates.
			while (control.Parent != null)
			{
				control = control.Parent;
			}

			return new Rectangle(control.Location.X, control.Location.Y, control.Width, control.Height);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lvwFile_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && GetCurrentListView() != null)
			{
				// Enter is ignored while the path or search box has focus, so typing there does
				// not open items.
				if (txtFilePath.Focused || txtSearchFile.Focused || GetCurrentListView().SelectedItems == null)
				{
					return;
				}

				if (GetCurrentListView().SelectedItems.Count > 0)
				{
					OpenSelectedItem(GetCurrentListView());
				}

				return;
			}

			if (!IsShiftPressed(e))
			{
				return;
			}

			// Shift+Delete deletes only when the Delete button is enabled, which keeps it in step
			// with the toolbar.
			if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
			{
				DoDelete();
			}
		}
	}
}
