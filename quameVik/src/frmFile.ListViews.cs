/*
 * Sets up the list views that show device files and handles opening, previewing, deleting and
 * renaming their items. InitListViewForm resets a list view's columns, image lists and event
 * handlers according to the form kind and the tree node type. OpenSelectedItem acts on the
 * selected item: plist files open in an editor, images open in a viewer filled by a background
 * thumbnail thread, folders go to EnterFolder, and other files are downloaded into mTempFolder and
 * then opened. The image viewer calls back into imageview_SelectItemChanged and imageview_Deleted,
 * which work through GetImage and the device's AFC handle. lvw_BeforeLabelEdit stops inline
 * renaming under MyFavorite.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.CoreFoundation;
using quameVik.Components;
using System.IO;
using System.Web;
using Microsoft.VisualBasic;

namespace quameVik
{
	public partial class frmFile : frmFileBase
	{
		/// <summary>
		/// Reuses ExistsListView when one is passed, otherwise creates one, and returns it; because
		/// every handler is removed before it is added, calling this again on the same view never
		/// stacks duplicate subscriptions.
		/// </summary>
		private tbListView InitListViewForm(TreeNodeType FileType, ImageList SmallImage, ImageList LargeList, tbListView ExistsListView = null, bool CanDrop = true)
		{
			if (ExistsListView == null) {
				ExistsListView = new tbListView();
			}
            // First column width: 200 for FileSystem and UDisk forms, 290 for Document and Video
            // forms, 150 for all others.
            int w = 150;
			if (this.mfrmType == FileFormType.FileSystem || this.mfrmType == FileFormType.UDisk) {
				w = 200;
			} else if (this.mfrmType == FileFormType.Document || this.mfrmType == FileFormType.Video) {
				w = 290;
			}
            // Clearing items and columns first lets a reused view be rebuilt without doubling its
            // columns.
            ExistsListView.Items.Clear();
            ExistsListView.Columns.Clear();
            ExistsListView.View = mFileViewMode;
            ExistsListView.UseCompatibleStateImageBehavior = false;
            ExistsListView.FullRowSelect = true;
            ExistsListView.HideSelection = false;
            ExistsListView.LabelEdit = true;
            ExistsListView.MultiSelect = true;

            ExistsListView.SmallImageList = SmallImage;
            ExistsListView.LargeImageList = LargeList;

            ExistsListView.Dock = DockStyle.Fill;
            ExistsListView.BorderStyle = BorderStyle.None;

            ExistsListView.AllowDrop = true;
            ExistsListView.ContextMenuStrip = munOperate;
            // Removing a delegate that was never attached does nothing, so this pair always leaves
            // exactly one KeyDown handler.
            ExistsListView.KeyDown -= new KeyEventHandler(this.lvwFile_KeyDown);
            ExistsListView.KeyDown += new KeyEventHandler(this.lvwFile_KeyDown);
            ((ListView)ExistsListView).BackColor = Color.FromArgb(242, 244, 247);

            // Column order matters: OpenSelectedItem reads SubItems[1].Tag as the file size, so
            // the size column must stay second.
            ExistsListView.Columns.Add("文件名", Language.GetString("lvwDocument.filename"), w, HorizontalAlignment.Left, -1);
            ExistsListView.Columns.Add("size", Language.GetString("lvwDocument.size"), 80, HorizontalAlignment.Right, -1);
            ExistsListView.Columns.Add("date", Language.GetString("lvwDocument.date"), 80, HorizontalAlignment.Left, -1);
            ExistsListView.Columns.Add("type", Language.GetString("lvwDocument.type"), 130, HorizontalAlignment.Left, -1);
            // FileSharing forms get four columns, with no path column.
            if (this.mfrmType != FileFormType.FileSharing)
            {
                ExistsListView.Columns.Add("path", Language.GetString("lvwDocument.path"), 150, HorizontalAlignment.Left, -1);
            }

            // Every optional handler is detached here so that the switch below re-attaches only
            // the ones for this FileType.
            ExistsListView.AfterLabelEdit -= new LabelEditEventHandler(this.lvwFile_AfterLabelEdit);
            ExistsListView.DoubleClick -= new EventHandler(this.lvwType_0_GotFocus);
            ExistsListView.DragDrop -= new DragEventHandler(this.tvwLeft_DragDrop);
            ExistsListView.DragEnter -= new DragEventHandler(this.lvwContent_DragEnter);
            ExistsListView.ItemDrag -= new ItemDragEventHandler(this.lvwType_0_ItemDrag);
            ExistsListView.SelectedIndexChanged -= new EventHandler(this.lvwType_0_SelectedIndexChanged);
            ExistsListView.BeforeLabelEdit -= new LabelEditEventHandler(this.lvw_BeforeLabelEdit);
            ExistsListView.BeforeLabelEdit += new LabelEditEventHandler(this.lvw_BeforeLabelEdit);

            // FileSystem and FileSharing views get rename, double-click and selection handlers but
            // no drop handlers; every other type also gets DragDrop and DragEnter, and gets
            // ItemDrag only when CanDrop is true.
            switch (FileType)
            {
                case TreeNodeType.FileSystem:
                    ExistsListView.AfterLabelEdit += new LabelEditEventHandler(this.lvwFile_AfterLabelEdit);
                    ExistsListView.DoubleClick += new EventHandler(this.lvwType_0_GotFocus);
                    ExistsListView.SelectedIndexChanged += new EventHandler(this.lvwType_0_SelectedIndexChanged);
                    break;
                case TreeNodeType.FileSharing:
                    ExistsListView.AfterLabelEdit += new LabelEditEventHandler(this.lvwFile_AfterLabelEdit);
                    ExistsListView.DoubleClick += new EventHandler(this.lvwType_0_GotFocus);
                    ExistsListView.SelectedIndexChanged += new EventHandler(this.lvwType_0_SelectedIndexChanged);
                    break;
                default:
                    ExistsListView.AfterLabelEdit += new LabelEditEventHandler(this.lvwFile_AfterLabelEdit);
                    ExistsListView.DoubleClick += new EventHandler(this.lvwType_0_GotFocus);
                    ExistsListView.DragDrop += new DragEventHandler(this.tvwLeft_DragDrop);
                    ExistsListView.DragEnter += new DragEventHandler(this.lvwContent_DragEnter);
                    if (CanDrop)
                    {
                        ExistsListView.ItemDrag += new ItemDragEventHandler(this.lvwType_0_ItemDrag);
                    }
                    ExistsListView.SelectedIndexChanged += new EventHandler(this.lvwType_0_SelectedIndexChanged);
                    break;
            }
            return ExistsListView;
		}

        /// <summary>
        /// 下载需要的时间
        /// </summary>
        /// <param name="seconds">时间的秒数</param>
        /// <returns>返回时间:“00:00:00“</returns>
        private string GetTimeSpan(int seconds)
        {
            // Splits seconds into hours, minutes and seconds; for example, 3725 gives 1 hour, then
            // (3725 - 3600) / 60 = 2 minutes, then 125 - 120 = 5 seconds, so "01:02:05". 0xe10 is
            // 3600. PadLeft only pads, so 100 or more hours prints all of its digits.
            string str = string.Empty;
            int HH = seconds / 3600;//共多少个小时
            int num2 = (seconds - (HH * 0xe10)) / 60;//多少分钟
            int ss = (seconds - (HH * 0xe10)) - (num2 * 60);//多少秒
            str = str + HH.ToString().PadLeft(2, '0') + ":";
            str = str + num2.ToString().PadLeft(2, '0') + ":";
            str = str + ss.ToString().PadLeft(2, '0');
            return str;
        }

        /// <summary>
        /// Only the first selected item is used; with nothing selected the method returns at once.
        /// </summary>
        private void OpenSelectedItem(ListView lvw)
        {
            if (lvw.SelectedItems.Count == 0)
            {
                return;
            }
            string fileName = lvw.SelectedItems[0].Name;
            ListViewItem item = lvw.SelectedItems[0];
            // Plist files open in the editor using the form's AFC handle, except that search
            // results use mSearchAfcHandle.
            if (this.IsPlistFile(item.Name))
            {
                string plistName = item.Name;
                IntPtr afchandle = GetAfcHandle();
                frmPlistEdit plistEditer = new frmPlistEdit(mApplication);
                if (this.mTreeNodeType == TreeNodeType.FileSearch)
                {
                    afchandle = mSearchAfcHandle;
                }
                plistEditer.Show(this, plistName, mDevice, afchandle, "");
            }
            else if (this.IsImageFile(item.Name))
            {
                // The viewer's list is built from every image item in lvw, so the user can browse
                // the other images in the folder, not only the one clicked.
                tbImageViewForm imageview = new tbImageViewForm(mApplication);
                imageview.HideButton = ToolBarButtonType.WeiBo;
                imageview.ListView.SuspendLayout();
                foreach (ListViewItem lvItem in lvw.Items)
                {
                    if (this.IsImageFile(lvItem.Name))
                    {
                        ListViewItem item1 = new ListViewItem();
                        item1.Name = lvItem.Name;
                        item1.ImageKey = lvItem.ImageKey;
                        // The ImageEventArgs flag is true when the size stored in the size
                        // subitem's Tag is over 2 MB; for example, a Tag of 3145728 gives 3145728
                        // / 1024 / 1024 = 3, which is greater than 2, so true.
                        item1.Tag = new ImageEventArgs(lvItem.Name, Conversions.ToBoolean(Interaction.IIf(Conversions.ToDouble(Operators.ConcatenateObject(lvItem.SubItems[1].Tag, "")) / 1024 / 1024 > 2, true, false)));
                        imageview.ListView.Items.Add(item1);
                    }
                }
                imageview.ListView.ResumeLayout();
                imageview.ViewType = ViewType.FromDevice;
                imageview.ListView.SmallImageList = lvw.LargeImageList;
                imageview.SelectItemName = item.Name;
                if (this.mTreeNodeType == TreeNodeType.FileSharing)
                {
                    imageview.HideButton = ToolBarButtonType.WeiBo;
                }
                // Thumbnails load on a background thread, which does not keep the process alive,
                // and the thread gets the viewer's ListView as its argument; search results use
                // UpdateThumbnailAppFiles and all other nodes use UpdateThumbnailOther.
                Thread thumbnailThread;
                if (this.mTreeNodeType == TreeNodeType.FileSearch)
                {
                    thumbnailThread = new Thread(new ParameterizedThreadStart(this.UpdateThumbnailAppFiles));
                }
                else
                {
                    thumbnailThread = new Thread(new ParameterizedThreadStart(this.UpdateThumbnailOther));
                }
                thumbnailThread.IsBackground = true;
                thumbnailThread.Start(imageview.ListView);
                // Detaching before attaching keeps a single subscription for each viewer event.
                imageview.SelectItemChanged -= new EventHandler<ImageEventArgs>(imageview_SelectItemChanged);
                imageview.SelectItemChanged += new EventHandler<ImageEventArgs>(imageview_SelectItemChanged);
                imageview.DeleteClick -= new EventHandler<ImageEventArgs>(imageview_Deleted);
                imageview.DeleteClick += new EventHandler<ImageEventArgs>(imageview_Deleted);
                imageview.Show();
            }
            else if (this.mTreeNodeType == TreeNodeType.MyFavorite && Operators.ConditionalCompareObjectEqual(item.Tag, ListViewItemType.Folder, false))
            {
                // Favorite folders are entered only if the path still exists on the device; search
                // results and other folders are entered directly.
                if (mDevice.Exists(fileName))
                {
                    this.EnterFolder(fileName);
                }
            }
            else if (this.mTreeNodeType == TreeNodeType.FileSearch && Operators.ConditionalCompareObjectEqual(item.Tag, ListViewItemType.Folder, false))
            {
                this.EnterFolder(fileName);
            }
            else if (Operators.ConditionalCompareObjectEqual(item.Tag, ListViewItemType.Folder, false))
            {
                this.EnterFolder(fileName);
            }
            else
            {
                // Any other file is copied to mTempFolder + file name. This is plain
                // concatenation, so mTempFolder must end with a path separator.
                string FilePath = mTempFolder + Path.GetFileName(item.Name);
                // A temp copy that cannot be opened for writing is taken to be open in another
                // program, so the user is told and nothing is downloaded.
                if (this.IsFileInUse(FilePath))
                {
                    tbMessageBox.Show(Interaction.IIf(this.Parent == null, this, this.mApplication), string.Format(Language.GetString("message.noappopenfile"), item.Name), Language.GetString("message.asktitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                try
                {
                    // Removes the old temp copy so the download writes a fresh one. File.Delete
                    // does not throw when the file is absent; a failure here stops the open and
                    // shows a message.
                    File.Delete(FilePath);
                }
                catch (Exception exception)
                {
                    ProjectData.SetProjectError(exception);
                    Exception exception2 = exception;
                    tbMessageBox.Show(Interaction.IIf(this.Parent == null, this, this.mApplication), string.Format(Language.GetString("message.deletefilefailed"), item.Name), Language.GetString("message.asktitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);//"无法删除电脑中文件 {0}。
                    ProjectData.ClearProjectError();
                    return;
                }
                List<string> IPath = new List<string>();
                WatcherFileInfo watcherFile = new WatcherFileInfo();
                IPath.Add(item.Name);
                watcherFile.FileOniPhone = item.Name;
                // The download runs into the temp folder. mCancel is checked afterwards so a
                // cancelled transfer does not try to open a partial file.
                this.DownLoadToPC(mTempFolder, ref IPath, string.Empty, false, true, null);
                watcherFile.FileInComputer = FilePath;
                if (!this.mCancel)
                {
                    //direxplorer.exe /select, 文件夹中包含空格需要再加双引号
                    // Mono finds no program to open it with when the desktop has none.
                    try
                    {
                        // A Win32Exception from opening the file is swallowed, so the method still
                        // ends quietly when no program can open it.
                        Common.OpenExplorer(FilePath);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Opening the file for writing and closing it again is the test; any exception, whether a
        /// sharing violation, denied access or a read-only file, counts as in use. A file that does
        /// not exist is reported as not in use.
        /// </summary>
        private bool IsFileInUse(string filePath)
        {
            bool result = false;
            if (File.Exists(filePath))
            {
                try
                {
                    FileStream stream = File.OpenWrite(filePath);
                    stream.Close();
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    result = true;
                    ProjectData.ClearProjectError();
                }
            }
            return result;
        }

        /// <summary>
        /// Reuses an existing temp copy by file name and downloads only when none exists. Returns
        /// null when the download fails. PNG files are read through iPhonePNG, matched
        /// case-insensitively by upper-casing the extension; other formats use
        /// Common.ImageFromFile.
        /// </summary>
        private Image GetImage(string path)
        {
            Image result;
            string text = mTempFolder + Path.GetFileName(path);
            IntPtr afchandle = GetAfcHandle();
            if (!File.Exists(text) && !this.mDevice.DownFromPhone(afchandle, path, text)){
                result = null;
            } else {
                if (Operators.CompareString(Path.GetExtension(path).ToUpper(), ".PNG", false) == 0) {
                    result = iPhonePNG.ImageFromFile(text);
                } else {
                    result = Common.ImageFromFile(text);
                }
            }
            return result;
        }

		/// <summary>
		/// Removes the entry keyed by e.ImagePath from the current list view, if it is present,
		/// then deletes the file on the device through the form's AFC handle.
		/// </summary>
		private void imageview_Deleted(object sender, ImageEventArgs e)
		{
			IntPtr afchandle = this.GetAfcHandle();
			ListView currentListView = this.GetCurrentListView();
			if (currentListView.Items.ContainsKey(e.ImagePath)) {
				currentListView.Items.RemoveByKey(e.ImagePath);
			}
			this.mDevice.DeleteFile(afchandle, (string)GetImagePath(e));
		}

        private void imageview_SelectItemChanged(object sender, ImageEventArgs e)
        {
            // Gives the viewer the image for the newly selected item; e.Image becomes null when
            // the file cannot be fetched.
            e.Image = this.GetImage((string)GetImagePath(e));
        }

        private bool ContainsInvalidChar(string name)
        {
            // True when the name contains any of these nine characters; an empty name returns
            // false.
            return name.Contains("\\")
                || name.Contains("/")
                || name.Contains(":")
                || name.Contains("*")
                || name.Contains("?")
                || name.Contains("\"")
                || name.Contains("<")
                || name.Contains(">")
                || name.Contains("|");
        }

        /// <summary>
        /// 重命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lvw_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Removes the rename menu item's shortcut each time an inline edit begins.
            this.tsmiRename.ShortcutKeys = Keys.None;
            // Items under MyFavorite cannot be renamed inline; the edit is cancelled before it
            // opens.
            if (this.mTreeNodeType == TreeNodeType.MyFavorite)
            {
                e.CancelEdit = true;
            }
        }
	}
}
