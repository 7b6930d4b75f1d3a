/*
 * Lets the file-manager form drag selected device items out to the PC by exporting them into a
 * temporary folder and placing the exported paths on the shared drag data object (mDataObject,
 * mDownloadFiles). Resizes the left table column from a splitter drag, and marshals list,
 * count-label and progress-bar updates onto the UI thread. The view buttons change the shared
 * view-mode fields, and InitSelectedNoteType then applies them to the current list according to
 * mTreeNodeType. Toolbar handlers hand off to delete, new-folder, rename, upload and copy-path
 * routines.
 */
using System;
using System.IO;
using System.Web;
using System.Drawing;
using quameVik.Components;
using System.Windows.Forms;
using System.Collections.Generic;
using quameVik.CoreFoundation;
using System.Linq;

namespace quameVik
{
	public partial class frmFile
	{
		#region mListView_ItemDrag
		/// <summary>
		/// mListView_ItemDrag拖拽文件到PC处理
		/// </summary>
		private void mListView_QueryContinueDrag (object sender, QueryContinueDragEventArgs e)
		{
			// Holds the names of the selected items, which go to DownLoadToPC and then to
			// SetShadowFileNames.
			List<string> file_path = null;
			List<string> downloadDir;
			ListView lvw;
			// Only the drop step is handled; continue and cancel actions pass through untouched.
			if (e.Action == DragAction.Drop) {
				// Location and Size are used as screen coordinates so they can be tested against
				// Control.MousePosition, which is also in screen coordinates.
				Rectangle dropWindow = new Rectangle (Location, Size);

				if (!dropWindow.Contains (Control.MousePosition)) {//判断是否是在文件管理器窗口以外的区域Drop
					// The stored object must be a List<string>; a null or empty list skips the
					// export entirely.
					downloadDir = (List<string>)mDataObject.GetData ("FileGroupDescriptorW", true);
					lvw = GetCurrentListView ();
					file_path = new List<string> ();//要写入mDataObject ShadowFileNames中的文件名
					foreach (ListViewItem lvitem in lvw.SelectedItems) {
						// Item Names pass through Common.ReplaceWinIllegalName before they become
						// file names on the PC side.
						file_path.Add (Common.ReplaceWinIllegalName (lvitem.Name));
					}

					#region 获取文件的列表
					if (downloadDir != null) {
						if (downloadDir.Count > 0) {
							// The folder is deleted recursively first so that files from an
							// earlier drop don't linger; a failed delete, as when the folder
							// doesn't exist yet, is ignored and CreateDirectory then makes sure
							// the folder is there.
							string tempDir = Folder.TempFolder + "DropDownloadDir\\";
							try {
								Directory.Delete (tempDir, true);
							} catch(Exception ex) {
								//do nothing
							}
							Directory.CreateDirectory (tempDir);
							//插入导出临时目录
							DownLoadToPC (tempDir, ref downloadDir, "", true, false, file_path);
							SetShadowFileNames (file_path);
							file_path = null;

							//设置mDataObject FileNames这样可以copy到桌面
							if (mDownloadFiles != null) {
								if (mDownloadFiles.Count > 0) {
									object obj = mDataObject.GetData (DataFormats.FileDrop);
									// The FileDrop format expects a string array, so the list is
									// turned into an array before it replaces the stored value.
									obj = mDownloadFiles.ToArray ();
									mDataObject.SetData (DataFormats.FileDrop, obj);
								}
							}

							e.Action = DragAction.Drop;// 拖动到窗口外
						}
					}
					#endregion
				}
			}
		}
		#endregion

		#region UpdateListViewItemCount
		/// <summary>
		/// 更新listView计数
		/// </summary>
		public override void UpdateListViewItemCount (int count)
		{
			// When called off the UI thread, the method re-invokes itself synchronously on the
			// label's thread, and that second call takes the else branch; for example, a count of
			// 12 is formatted into the localized item-count template.
			if (lblBottomMessage.InvokeRequired) {
				object d = new Action<int> (UpdateListViewItemCount);
				lblBottomMessage.Invoke ((Delegate)d, new object[] { count });
			} else {
				string lableText = string.Format (Language.GetString ("filemanager.stb_item_count"), count);
				this.UpdateMainLableText (lableText);
			}
		}

		#endregion

		#region DoAddListViewItem
		/// <summary>
		/// 更新ListView文件列表
		/// </summary>
		public void AddListViewItem (ListView lvw, List<ListViewItem> lstItem)
		{
			// Uses the same self-invoke pattern, and items are added one by one in list order.
			if (lvw.InvokeRequired) {
				lvw.Invoke (new Action<ListView, List<ListViewItem>> (this.AddListViewItem), new object[] { lvw, lstItem });
			} else {
				foreach (ListViewItem lvItem in lstItem) {
					lvw.Items.Add (lvItem);
				}
			}
		}
		#endregion	

		#region DisableMarqueeProgressBar
		/// <summary>
		/// 关闭ProgressBar动态
		/// </summary>
		void DisableMarqueeProgressBar (ListView listview)
		{
			// The progress bar hidden here belongs to the list view's parent control, not to the
			// list view itself.
			if (listview.InvokeRequired) {
				listview.Invoke (new Action<ListView> (this.DisableMarqueeProgressBar), new object[]{ listview });
			} else {
				HideMarqueeProgressBar (listview.Parent);
			}
		}
		#endregion

		#region 3格表格宽度手动调整
		/// <summary>
		///3格表格宽度手动调整
		/// </summary>
		private void Spliter1_MouseMove (object sender, MouseEventArgs e)
		{
			int delta = 0;
			int iNewWidth = 0;

			if (mSplitterDragging && e.Button == MouseButtons.Left) {

				// e.X is relative to the splitter, so with a column of 300, a drag start at X 3
				// and e.X 23, delta is 20 and the new width is 320 before clamping.
				delta = (e.X - mSplitterDragStart.X);

				iNewWidth = (int)Math.Round (this.tlpMain.ColumnStyles [0].Width + delta);

				// Clamps the left pane to at least mMinPaneWidth pixels. The right side keeps the
				// same minimum after the splitter's own width is taken out. Example: a 800 px
				// container, 6 px splitter and minimum 100 cap the width at 694.
				if (iNewWidth < mMinPaneWidth) {
					iNewWidth = mMinPaneWidth;
				} else if (iNewWidth >= tlpMain.ClientRectangle.Width - Spliter1.ClientRectangle.Width - mMinPaneWidth) {
					//容器宽度
					iNewWidth = tlpMain.ClientRectangle.Width - Spliter1.ClientRectangle.Width - mMinPaneWidth;
				}

				// ColumnStyles hold float widths, and the rounded, clamped integer is written back
				// to the left column.
				this.tlpMain.ColumnStyles [0].Width = iNewWidth;

			}
		}
		#endregion

		#region Spliter1 Spliter1_MouseUp
		/// <summary>
		/// Spliter1 Spliter1_MouseUp
		/// </summary>
		private void Spliter1_MouseUp (object sender, MouseEventArgs e)
		{
			// Only a left-button release ends the drag, matching the left-button check in
			// Spliter1_MouseMove.
			if (e.Button == MouseButtons.Left) {
				this.mSplitterDragging = false;
			}
		}
		#endregion

		#region 样式改变
		/// <summary>
		/// 表格样式调整
		/// </summary>
		void MenuStrip_MenuActivate (object sender, EventArgs e)
		{
			LoadMenuStyle ();
		}

		/// <summary>
		/// 初始化当前选中节点
		/// </summary>
		void InitSelectedNoteType ()
		{
			tbListView selectListView;

			// If there is no current list, the method does nothing.
			selectListView = (tbListView)this.GetCurrentListView ();

			if (selectListView == null) {
				return;
			}

			// For VoiceMemo the view mode is not changed, and the thumbnail update below runs
			// whatever the view is.
			if (mTreeNodeType != TreeNodeType.VoiceMemo) {
				//如判断当前选中节点，并动态修改Listview的样式
				if (mTreeNodeType == TreeNodeType.UserApp || mTreeNodeType == TreeNodeType.SystemApp || mTreeNodeType == TreeNodeType.FileSharing) {
					// App-type nodes use mAppViewMode and every other node uses mFileViewMode, so
					// Document nodes follow the file mode here.
					selectListView.View = mAppViewMode;
				} else {
					//根据列表样式设置文件View样式
					selectListView.View = mFileViewMode;
				}

				SwitchThumbnail (selectListView);

				// Details view shows no thumbnails, so the thumbnail update is skipped.
				if (selectListView.View == View.Details) {
					return;
				}
			}

			// Search and favorite lists go through UpdateThumbnailAppFiles; all other lists go
			// through UpdateThumbnailOther.
			if (mTreeNodeType == TreeNodeType.FileSearch || mTreeNodeType == TreeNodeType.MyFavorite) {
				UpdateThumbnailAppFiles (selectListView);
			} else {
				UpdateThumbnailOther (selectListView);
			}
		}

		#endregion

		#region ViewList  - btnViewList_Click
		/// <summary>
		/// ViewList 刷新 btnViewList_Click
		/// </summary>
		private void btnViewList_Click (object sender, EventArgs e)
		{
			// The handler acts only when the button ends up checked.
			if (!btnViewList.Checked) {
				return;
			}

			TreeNodeType nodeType = GetTreeNodeType (tvwLeft.SelectedNode);
			// For app and document nodes both modes are set but nothing is saved; for other nodes
			// only the file mode changes, and it is stored through IniSetting.
			if (nodeType == TreeNodeType.UserApp || nodeType == TreeNodeType.SystemApp || nodeType == TreeNodeType.FileSharing || nodeType == TreeNodeType.Document) {
				mAppViewMode = View.Details;
				mFileViewMode = View.Details;
			} else {
				//设置为默认样式
				mFileViewMode = View.Details;
				IniSetting.SetFileManagerViewMode (mFileViewMode);
			}

			InitSelectedNoteType ();
		}

		/// <summary>
		/// ViewLargeIcon 刷新 btnViewLargeIcon_Click
		/// </summary>
		private void btnViewLargeIcon_Click (object sender, EventArgs e)
		{
			if (!btnViewLargeIcon.Checked) {
				return;
			}

			TreeNodeType nodeType = GetTreeNodeType (tvwLeft.SelectedNode);
			// Follows the same rules as the list button, with LargeIcon in place of Details.
			if (nodeType == TreeNodeType.UserApp || nodeType == TreeNodeType.SystemApp || nodeType == TreeNodeType.FileSharing || nodeType == TreeNodeType.Document) {
				mAppViewMode = View.LargeIcon;
				mFileViewMode = View.LargeIcon;
			} else {
				mFileViewMode = View.LargeIcon;
				IniSetting.SetFileManagerViewMode (mFileViewMode);
			}

			InitSelectedNoteType ();
		}
		#endregion

		#region  刷新按钮  - void btnRefresh_Click (object sender, EventArgs e)
		/// <summary>
		/// 刷新按钮
		/// </summary>
		void btnRefresh_Click (object sender, EventArgs e)
		{
			// A FileSharing form with an empty tree reloads everything; otherwise the selected
			// node is refreshed, or everything is reloaded when no node is selected.
			if (this.mfrmType == FileFormType.FileSharing && tvwLeft.Nodes.Count == 0) {
				//树形菜单为空时，按刷新健也会进行重新载入
				LoadData (true);
				return;
			}

			if (tvwLeft.SelectedNode != null) {
				tbIserEndisable ((tbButton)sender);
				RefreshSelectedNode ();
			} else {
				LoadData (true);
			}
		}
		#endregion

		#region tbIserEndisable 刷新按钮状态
		/// <summary>
		/// 刷新按钮状态
		/// </summary>
		void tbIserEndisable (tbButton tbItem)
		{
			// With mCreateItemType at zero the button is left untouched.
			if (mCreateItemType == 0) {
				return;
			}

			// btnRefresh is redrawn only when mCreateItemType is nonzero and the button exists.
			if (btnRefresh != null) {
				btnRefresh.Refresh ();
			}
		}
		#endregion

		#region 删除
		/// <summary>
		/// 删除按钮
		/// </summary>
		void btnDelete_Click (object sender, EventArgs e)
		{
			tbIserEndisable (sender as tbButton);
			DoDelete ();
		}
		#endregion

		#region 新建文件夹
		/// <summary>
		/// 新建文件夹
		/// </summary>
		void btnNewFolder_Click (object sender, EventArgs e)
		{
			tbIserEndisable (sender as tbButton);
			CreateNewFolder ();
		}
		#endregion

		#region 重命名
		/// <summary>
		/// 重命名
		/// </summary>
		void btnRename_Click (object sender, EventArgs e)
		{
			tbIserEndisable (sender as tbButton);
			RenameSelected ();
		}
		#endregion

		#region btnUpdate_Click 上传安装文件
		/// <summary>
		/// 上传安装文件
		/// </summary>
		void btnUpload_Click (object sender, EventArgs e)
		{   //设置上传菜单弹出点开总菜单，
			// The point is relative to the form, so the menu opens at its left edge, one button
			// height down.
			mnuUpload.Show (this, new Point (0, this.btnUpload.Height));
		}
		#endregion

		#region uploadFromPC_Click 上传文件到手机
		/// <summary>
		/// 上传文件到手机
		/// </summary>
		void uploadFromPC_Click (object sender, EventArgs e)
		{
			UploadListToPhone ();
		}
		#endregion

		#region uploadTempDirFromPC_Click 上传文件到手机临时目录
		/// <summary>
		/// 上传文件到手机临时目录
		/// </summary>
		void uploadTempDirFromPC_Click (object sender, EventArgs e)
		{
			// Runs the same upload routine as uploadFromPC_Click.
			UploadListToPhone ();
		}
		#endregion

		#region 复制
		/// <summary>
		/// 复制
		/// </summary>
		void btnCopy_Click (object sender, EventArgs e)
		{
			DoCopyPath ();
		}
		#endregion

		#region DoCopyPath 复制地址到剪贴板
		/// <summary>
		/// 复制地址到剪贴板
		/// </summary>
		void DoCopyPath ()
		{
			ListView lvw;
			string filePath;

			lvw = this.GetCurrentListView ();
			// The first selected item's Name is used as the path; with no selection, the Tag of
			// the selected tree node is used instead.
			if (lvw.SelectedItems.Count > 0) {
				filePath = lvw.SelectedItems [0].Name;
			} else {
				filePath = (string)this.tvwLeft.SelectedNode.Tag;
			}

			//剪贴板
			try {
				// Clipboard errors, such as another process holding the clipboard, are swallowed.
				Clipboard.SetText (filePath);
			} catch (Exception er) {
				//do nothing
			}
		}
		#endregion

		#region DoOpenLocation 打开当前文件定位
		/// <summary>
		/// 打开当前文件定位
		/// </summary>
		void DoOpenLocation ()
		{ 
			ListView lvw;
			string selectPath;

			//找到当前选中文件的地址
			lvw = this.mSearchListView;
			if (mTreeNodeType == TreeNodeType.MyFavorite) {
				lvw = this.mFavoriteListView;
			}

			if (lvw.SelectedItems.Count <= 0) {
				return;
			}
			selectPath = lvw.SelectedItems [0].Name;

			// The drive root is swapped for a backslash, so for example "C:\Media\a.mp4" gives the
			// folder "C:\Media", which becomes "\Media".
			string tempPath = Path.GetDirectoryName (selectPath).Replace (Path.GetPathRoot (selectPath), @"\");

			EnterFolder (tempPath);

			// After EnterFolder the item is looked up by its full path as the key, and nothing
			// more happens if it isn't found.
			if (!mListView.Items.ContainsKey (selectPath)) {
				return;
			}

			mListView.Select ();

			mListView.Items [selectPath].EnsureVisible ();

			mListView.Items [selectPath].Selected = true;

			// DoEvents processes pending messages so the scroll and selection show at once.
			Application.DoEvents ();
		}
		#endregion

		#region UploadListToPhone 上传文件到手机
		/// <summary>
		/// 上传
		/// </summary>
		void UploadListToPhone ()
		{

			OpenFileDialog openFileDialog = new OpenFileDialog ();
			List<string> files_list;

			openFileDialog.FileName = Language.GetString ("filemanager.msg_selerror");
			openFileDialog.Multiselect = true;

			openFileDialog.Title = Language.GetString ("filemanager.msg_selerror");

			//过滤文件来源
			if (mfrmType == FileFormType.Video) {
				// Video forms list an mp4/avi pair first, while other forms put the localized
				// all-files entry first and add an mp4 entry; the first pair is the default
				// filter.
				openFileDialog.Filter = "Movies files(*.mp4;.avi)|*.mp4;*.avi|" + Language.GetString ("iTongform.msg_AllFile");
			} else {
				openFileDialog.Filter = Language.GetString ("iTongform.msg_AllFile") + "|Mp4 files(*.mp4)|*.mp4";
			}

			// The dialog is owned by mApplication, and any result other than OK returns without
			// uploading.
			if (openFileDialog.ShowDialog ((IWin32Window)this.mApplication) != DialogResult.OK) {
				return;
			}

			// The chosen paths are copied into a list, which is passed by reference to
			// UploadToPhoneThread.
			files_list = new List<string> ();
			string[] files = openFileDialog.FileNames;

			foreach (string file in files) {
				files_list.Add (file);
			}

			UploadToPhoneThread (ref files_list);
		}
		#endregion
	}
}
