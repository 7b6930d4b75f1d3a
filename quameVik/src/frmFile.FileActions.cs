/*
 * Runs the file browser's actions on whichever list view GetCurrentListView returns: exporting
 * selected entries to the computer, refreshing the selected tree node, creating or renaming an
 * entry by in-place label editing, deleting, and changing the selection. Item names serve as
 * paths, and item texts serve as display names. Creating and renaming only start label editing and
 * set mCreateItemType, so the end of the edit can tell a new folder from a rename. Deleting turns
 * upload status off while it runs, then restores it and the button state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
	public partial class frmFile : frmFileBase
	{
		/// <summary>
		/// Suggests a file name built from the selected items' texts, asks for a save location, and
		/// passes the item names to DownLoadToPC along with Windows-safe local names.
		/// </summary>
		private void ExportSelectedToComputer()
		{
			ListView listView = GetCurrentListView();
			if (listView.SelectedItems.Count == 0)
			{
				return;
			}
			List<string> list = new List<string>();
			string text = "";
			// Each entry here lines up by index with the same item's name in list, because both
			// are filled in one loop.
			List<string> list3 = new List<string>();
			foreach (ListViewItem listViewItem in listView.SelectedItems)
			{
				list.Add(listViewItem.Name);
				text = string.Concat(text, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65034), listViewItem.Text);
				list3.Add(Common.ReplaceWinIllegalName(listViewItem.Text));
			}
			text = text.TrimEnd(';');
			// Caps the suggested name; for example, 30 items of about ten characters each would
			// otherwise give a name of over 300 characters.
			if (text.Length > 100)
			{
				text = text.Substring(0, 100);
			}
			// Replacement runs after truncation, so the 100-character cap applies to the raw
			// joined text.
			text = Common.ReplaceWinIllegalName(text);
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = string.Concat(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65040)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65074));
			saveFileDialog.Title = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65096));
			saveFileDialog.FileName = text;
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// For several items, only the folder of the chosen path is used as the destination.
			string text3 = Path.GetDirectoryName(saveFileDialog.FileName);
			string text2 = "";
			// With exactly one item, the full chosen file name is passed so the user's typed name
			// is kept; otherwise text2 stays empty.
			if (list != null && list.Count == 1)
			{
				text2 = saveFileDialog.FileName;
			}
			DownLoadToPC(text3, ref list, text2, true, true, list3);
			list3.Clear();
			list3 = null;
		}

		private void RefreshSelectedNode()
		{
			TreeNode treeNode = tvwLeft.SelectedNode;
			if (mTreeNodeType == TreeNodeType.MyFavorite)
			{
				LoadFavoriteItems(true);
				return;
			}
			// Resets the loaded flags and cached packages before ShowFileSharingNode, which may
			// hand back a different node through the ref argument; SetSelectedNode then selects
			// that node.
			if (mTreeNodeType == TreeNodeType.FileSharing && treeNode != null && Operators.CompareString(treeNode.Name, DEF_TAG_FILESHARING, TextCompare: false) == 0)
			{
				mSharingNodesAdded = false;
				mSharingAppsLoaded = false;
				mFileSharingPackages.Clear();
				tbTreeViewEx tbTreeViewEx = tvwLeft;
				TreeNode selectedNode = tbTreeViewEx.SelectedNode;
				ShowFileSharingNode(TreeNodeType.FileSharing, ref selectedNode);
				SetSelectedNode(tbTreeViewEx, selectedNode);
				return;
			}
			if (treeNode != null)
			{
				LoadTreeNode(treeNode, true, true);
			}
			// For file-sharing and video forms, an empty tree after reloading causes InitControls
			// to run again.
			if ((mfrmType == FileFormType.FileSharing || mfrmType == FileFormType.Video) && tvwLeft.Nodes.Count == 0)
			{
				InitControls();
			}
		}

		/// <summary>
		/// Adds a placeholder folder item and starts editing its label; no device call happens
		/// here.
		/// </summary>
		private void CreateNewFolder()
		{
			if (tvwLeft.SelectedNode == null)
			{
				return;
			}
			string text = GetUniqueName(mCurrentSelectPath, Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65148)));
			// The new path is the selected node's name with trailing slashes trimmed, a suffix
			// appended, passed through CorrectPath, and then followed by the unique name.
			string text2 = CorrectPath(string.Concat(tvwLeft.SelectedNode.Name.TrimEnd('/'), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65184))) + text;
			ListView listView = GetCurrentListView();
			ListViewItem listViewItem = new ListViewItem();
			ListViewItem listViewItem2 = listViewItem;
			listViewItem2.Name = text2;
			listViewItem2.Text = text;
			listViewItem2.ImageKey = Conversions.ToString(GetExtension("", listView.View == View.LargeIcon, true));
			listViewItem2.SubItems.Add("");
			listViewItem2.SubItems.Add(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65190)));
			listViewItem2.SubItems.Add("");
			listViewItem2.SubItems.Add("");
			// DoDelete reads this tag to choose DeleteDirectory over DeleteFile.
			listViewItem2.Tag = ListViewItemType.Folder;
			listViewItem2 = null;
			listView.Items.Add(listViewItem);
			mCreateItemType = CreateItemType.NewFolder;
			listViewItem.BeginEdit();
		}

		private void RenameSelected()
		{
			ListView listView = GetCurrentListView();
			if (listView == null)
			{
				return;
			}
			if (listView.SelectedItems.Count > 0)
			{
				// Only the first selected item is renamed.
				listView.SelectedItems[0].BeginEdit();
				mCreateItemType = CreateItemType.Rename;
			}
		}

		/// <summary>
		/// Asks for confirmation, then removes favorites from the database or deletes device
		/// entries one at a time, with progress reporting and cancellation.
		/// </summary>
		public void DoDelete()
		{
			try
			{
				ListView listView = GetCurrentListView();
				if (listView.SelectedItems.Count > 0)
				{
					string text = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65220));
					if (mTreeNodeType == TreeNodeType.MyFavorite)
					{
						text = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65276));
					}
					// The dialog's owner is this form when it has no parent; otherwise it is
					// mApplication.
					IWin32Window owner = Parent == null ? this : (IWin32Window)mApplication;
					if (MessageBox.Show(owner, string.Format(text, listView.SelectedItems.Count), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65356)), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
					{
						return;
					}
					SetUploadStatus(state: false);
					if (mTreeNodeType == TreeNodeType.MyFavorite)
					{
						List<ListViewItem> list = new List<ListViewItem>();
						List<string> list2 = new List<string>();
						foreach (ListViewItem selectedItem in listView.SelectedItems)
						{
							// The favorite path comes from the second column's Tag, and the rows
							// are removed only if the database delete succeeds.
							list2.Add(Conversions.ToString(selectedItem.SubItems[1].Tag));
							list.Add(selectedItem);
						}
						if (mMusicDB.Delete_FavoritePath(mDevice.Identifier, list2))
						{
							listView.BeginUpdate();
							foreach (ListViewItem listViewItem in list)
							{
								listView.Items.Remove(listViewItem);
							}
							listView.EndUpdate();
						}
						UpdateListViewItemCount(listView.Items.Count);
						RaiseRequestMyDeviceView(this, new EventArgs());
					}
					else
					{
						// The selection is copied first because removing rows from listView
						// changes SelectedItems.
						List<ListViewItem> list3 = new List<ListViewItem>();
						foreach (ListViewItem listViewItem4 in listView.SelectedItems)
						{
							list3.Add(listViewItem4);
						}
						IntPtr afcHandle = GetAfcHandle();
						this.mCancel = false;
						SetUploadStatus(state: false);
						List<ListViewItem> list4 = new List<ListViewItem>();
						foreach (ListViewItem item in list3)
						{
							string path = Utility.GetPath(item);
							RaiseProgressEvent(Common.FormatDeleteMessage(path), 10L, 10L, ProgressAction.Delete);
							if (Operators.ConditionalCompareObjectEqual(item.Tag, ListViewItemType.Folder, TextCompare: false))
							{
								// Deletes recursively with OnFileDeleting as the callback; unless
								// cancelled, the tree node whose key matches the path, searched at
								// all levels, is removed.
								mDevice.DeleteDirectory(afcHandle, path, true, new FileDeleteHandler(OnFileDeleting));
								if (!mCancel)
								{
									TreeNode[] array = tvwLeft.Nodes.Find(path, true);
									if (array != null && array.Length > 0)
									{
										array[0].Remove();
									}
								}
							}
							else
							{
								mDevice.DeleteFile(afcHandle, path);
							}
							// On cancel the current row is kept and the loop stops, while rows
							// already deleted are still removed below.
							if (mCancel)
							{
								break;
							}
							list4.Add(item);
							// Rows are removed in batches of 30, so 70 items give two batches
							// inside the loop and 10 after it; DoEvents keeps the UI responsive
							// between items.
							if (list4.Count == 30)
							{
								foreach (ListViewItem item2 in list4)
								{
									listView.Items.Remove(item2);
								}
								list4.Clear();
							}
							Application.DoEvents();
						}
						if (list4.Count > 0)
						{
							foreach (ListViewItem item3 in list4)
							{
								listView.Items.Remove(item3);
							}
							list4.Clear();
							Application.DoEvents();
						}
						RaiseProgressEvent(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65382)), 10L, 10L, ProgressAction.Completed);
						UpdateListViewItemCount(listView.Items.Count);
					}
				}
			}
			catch (Exception)
			{
			}
			// Runs after every outcome, including a caught exception, and waits two seconds before
			// UpdateTranslateStatus.
			mCancel = false;
			SetUploadStatus(state: true);
			UpdateButtonStatus();
			Utility.WaitSeconds(2d);
			UpdateTranslateStatus(stransing: true);
		}

		private void SelectAll()
		{
			foreach (ListViewItem listViewItem in GetCurrentListView().Items)
			{
				listViewItem.Selected = true;
			}
		}

		private void InvertSelection()
		{
			foreach (ListViewItem listViewItem in GetCurrentListView().Items)
			{
				// Flips each row's selection, so selected rows become unselected and the rest
				// become selected.
				listViewItem.Selected = !listViewItem.Selected;
			}
		}

		private void SelectNone()
		{
			foreach (ListViewItem listViewItem in GetCurrentListView().Items)
			{
				listViewItem.Selected = false;
			}
		}
	}
}
