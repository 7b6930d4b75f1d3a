using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.Device;

namespace quameVik
{
	public partial class frmFile : frmFileBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadFavoritePath(bool bShowMessage)
		{
			int count = 0;
			string strPaths = "";
			ListView lsvFavorites = GetCurrentListView();

			if (lsvFavorites.SelectedItems.Count <= 0)
			{
				string path = tvwLeft.SelectedNode.Name;
				if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(path, DEF_TAG_FILESHARING, false) == 0) return;
				if (IsFavoritePathExist(path)) return;

				if (mMusicDB.Insert_FavoritePath(mDevice.Identifier, mDevice.Jailbreaked, path))
				{
					strPaths = string.Format("{0}{1},", strPaths, path);
					count++;
					iPhoneFileInfo fileinfo = null;
					if (mDevice.IsDirectory(path, ref fileinfo) && mFavoriteListView != null)
					{
						mFavoriteListView.Items.Add(CreateListviewItem(path, fileinfo, mFavoriteListView.View == View.LargeIcon, true, true, path));
					}
				}
			}
			else
			{
				bool bHaveFavorites = false;
				foreach (ListViewItem item in lsvFavorites.SelectedItems)
				{
					bHaveFavorites = true;
					if (IsFavoritePathExist(item.Name)) continue;

					if (mMusicDB.Insert_FavoritePath(mDevice.Identifier, mDevice.Jailbreaked, quameVik.CoreFoundation.Utility.GetPath(item)))
					{
						iPhoneFileInfo info = null;
						mDevice.IsDirectory(item.Name, ref info);
						count++;
						strPaths = string.Format("{0}{1},", strPaths, item.Name);
						mFavoriteListView.Items.Add(CreateListviewItem(quameVik.CoreFoundation.Utility.GetPath(item), info, mFavoriteListView.View == View.LargeIcon, true, true, item.Name));
						Application.DoEvents();
					}
				}

				if (!bHaveFavorites)
				{
					string f = tvwLeft.SelectedNode.Name;
					if (f == "FavoritePath:") return;

					if (mMusicDB.Insert_FavoritePath(mDevice.Identifier, mDevice.Jailbreaked, f))
					{
						strPaths = string.Concat(strPaths, f, ",");
						count++;
						iPhoneFileInfo info = null;
						if (mDevice.IsDirectory(f, ref info)) mFavoriteListView.Items.Add(CreateListviewItem(f, info, mFavoriteListView.View == View.LargeIcon, true, true, f));
					}
				}
			}

			ReloadFavorites();

			if (bShowMessage)
			{
				if (strPaths.Length > 80) strPaths = ShortenText(strPaths, 80, true, true, true, true);
				txtFilePath.ShowToolTip(string.Format(Language.GetString("menu_tips_favoriteaddsuccess"), strPaths));
			}
			else if (count > 0)
			{
				UpdateMainLableText(string.Format(Language.GetString("frmfile_fileprocess_addfavorite"), string.Format(Language.GetString("frmfile_fileselected"), count)));
			}
		}

		///<summary>
		///檢查所有目錄是否存在
		///</summary>
		///<returns>使否存在</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsFavoritePathExist(string path)
		{
			bool b = false;
			List<string> p = new List<string>();
			if (mDevice.Jailbreaked && path.IndexOf("/var/") == -1)
			{
				p.Add(path);
			}
			else
			{
				path = path.Replace("/private/var", "").Replace("/", "");
				p.Add(path);
				p.Add("/User_Media" + path);
				p.Add("/User_Written" + path);
			}

			if (mMusicDB.CheckPathExist(p))
			{
				b = true;
			}
			p.Clear();
			p = null;
			return b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tmuFav_Opened()
		{
			if (mfrmType == FileFormType.Document || mfrmType == FileFormType.FileSharing || mfrmType == FileFormType.Video)
			{
				if (mSearchStarted)
				{
					StopSearch();
					mSearchStarted = false;
				}

				if (GetTreeNodeType(tvwLeft.SelectedNode) == TreeNodeType.FileSearch)
				{
					string path = mSearchStartPath;
					if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(mSearchStartPath, DEF_TAG_FILESHARING, false) == 0) path = mSearchRootPath;
					TreeNode[] array = tvwLeft.Nodes.Find(path, true);
					if (array != null && array.Length > 0)
					{
						tvwLeft.SelectedNode = array[0];
					}
					return;
				}
			}

			if (tvwLeft == null || tvwLeft.SelectedNode == null || tvwLeft.SelectedNode.Parent == null) return;
			tvwLeft.SelectedNode = tvwLeft.SelectedNode.Parent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object tvwLeft_GetSelectedListViewInstance()
		{
			if (tvwLeft.SelectedNode != null && tvwLeft.SelectedNode.Parent == null) return false;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsbBrowserRefresh_Click(object sender, EventArgs e)
		{
			RefreshSelectedNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsbtnRefresh_Click(object sender, EventArgs e)
		{
			RefreshSelectedNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dissociateApplicationToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			RefreshSelectedNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiOpen_Click(object sender, EventArgs e)
		{
			OpenSelectedItem(GetCurrentListView());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiExport_Click(object sender, EventArgs e)
		{
			ExportSelectedToComputer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiProperty_Click(object sender, EventArgs e)
		{
			ShowFileProperty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiEditPlist_Click(object sender, EventArgs e)
		{
			ListView lview = GetCurrentListView();
			if (lview.SelectedItems.Count == 0) return;

			ListViewItem item = lview.SelectedItems[0];
			if (item.Tag == null || item.Tag.ToString() == DEF_FLAG_DIRECTORY) return;

			string path = quameVik.CoreFoundation.Utility.GetPath(item);
			IntPtr handle = GetAfcHandle();
			frmPlistEdit frm = new frmPlistEdit(mApplication);
			if (mTreeNodeType == TreeNodeType.FileSearch) handle = mSearchAfcHandle;

			iPhoneFileInfo info = null;
			if (mDevice.IsDirectory(handle, item.Name, ref info)) return;

			string localPath = "";
			if (info.st_size > 5242880L)
			{
				List<string> files = new List<string>();
				files.Add(path);
				localPath = Path.Combine(mTempFolder, Path.GetFileName(item.Name));
				DownLoadToPC(mTempFolder, ref files, string.Empty, false, true, null);
			}
			frm.Show(this, path, mDevice, handle, localPath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteFileList(string path, StreamWriter writer)
		{
			iPhoneFileInfo info = null;
			string[] files = mDevice.GetFiles(path, true);
			foreach (string file in files)
			{
				string fullPath = string.Concat(path.TrimEnd('/'), "", file);
				if (mDevice.IsDirectory(fullPath, ref info))
				{
					WriteFileList(fullPath, writer);
				}
				else
				{
					writer.WriteLine(string.Concat(fullPath, "", info.st_mtime.ToString(""), "", quameVik.CoreFoundation.Utility.FormatFileSize(info.st_size)));
				}
				Application.DoEvents();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiExportFileList_Click(object sender, EventArgs e)
		{
			ExportFileList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiCopyPath_Click(object sender, EventArgs e)
		{
			DoCopyPath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 移除文件ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			DoDelete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RenameSelected();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 移动到ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ExportSelectedToComputer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 复制到ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ExportSelectedToComputer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 新建目录ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateNewFolder();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 导入文件ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PasteToolStripMenuItem_Click();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PasteToolStripMenuItem_Click()
		{
			List<string> listFiles = new List<string>();
			System.Collections.Specialized.StringEnumerator enumerator = ((System.Collections.Specialized.StringCollection)GetClipboardFileDropList()).GetEnumerator();

			while (enumerator.MoveNext())
			{
				string f = enumerator.Current;
				listFiles.Add(f);
			}

			if (listFiles != null && listFiles.Count > 0) UploadToPhoneThread(ref listFiles);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void menuItem1_Popup(object sender, CancelEventArgs e)
		{
			tsmiAddToMyFavorite.Enabled = CheckIfWriteableSupported();
		}
	}
}
