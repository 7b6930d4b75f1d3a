/*
 * Keeps the form's file and search image lists, the device icon and the device hint text in step
 * with the connected device. It answers yes/no questions about the current list view's selection,
 * the open path and the clipboard, stops background load threads, and finds unused names on the
 * device. mTreeNodeType decides which list view GetCurrentListView returns, and most selection
 * checks go through that method, so the node type must be set before they run. mCurrentSelectPath
 * is used by the path checks and is also the key AbortCurrentPathThread uses in mPathLoadThreads.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadImageLists()
        {
            // When called from a worker thread, the method runs itself again on the UI thread
            // through a blocking Invoke and returns, so the image list work below only runs on the
            // thread that owns the controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ReloadImageLists));
                return;
            }
            // Both target lists are cleared first, so a reload replaces their entries rather than
            // adding to them; entries from imlSmall and imlLarge are copied under the same keys.
            this.imlFileSmall.Images.Clear();
            this.imlFileLarge.Images.Clear();
            foreach (string key in this.imlSmall.Images.Keys)
            {
                this.imlFileSmall.Images.Add(key, this.imlSmall.Images[key]);
            }
            foreach (string key in this.imlLarge.Images.Keys)
            {
                // Large images are turned into thumbnails at imlLarge.ImageSize, so every entry in
                // imlFileLarge has one size.
                Image thumbnail = Utility.GetThumbnail(this.imlLarge.Images[key], this.imlLarge.ImageSize, false);
                this.imlFileLarge.Images.Add(key, thumbnail);
            }
            // File sharing views get the extra refresh from LoadFileSharingIcons.
            if (this.mTreeNodeType == TreeNodeType.FileSharing)
            {
                LoadFileSharingIcons();
            }
            // Application.DoEvents processes pending window messages so views that use the rebuilt
            // lists can repaint before the caller continues.
            Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadAlternateImageLists()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ReloadAlternateImageLists));
                return;
            }
            // Makes the same copy as ReloadImageLists, but into the search view's lists and
            // without the file sharing step.
            this.imlSearchSmall.Images.Clear();
            this.imlSearchLarge.Images.Clear();
            foreach (string key in this.imlSmall.Images.Keys)
            {
                this.imlSearchSmall.Images.Add(key, this.imlSmall.Images[key]);
            }
            foreach (string key in this.imlLarge.Images.Keys)
            {
                Image image = Utility.GetThumbnail(this.imlLarge.Images[key], this.imlLarge.ImageSize, false);
                this.imlSearchLarge.Images.Add(key, image);
            }
            Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddPlaceholderNode(TreeNode node)
        {
            // Passes force as false, so the placeholder is added only when the device reports
            // subdirectories.
            this.AddPlaceholderNode(node, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddPlaceholderNode(TreeNode node, bool force)
        {
            // The empty child node is a placeholder. With force set it is always added; otherwise
            // it is added only if mDevice.GetDirectories for the node's name returns at least one
            // entry, and each such call queries the device.
            if (force || this.mDevice.GetDirectories((string)GetNodeName(node)).Length > 0)
            {
                node.Nodes.Add("");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDeviceIcon()
        {
            // The small device icon is chosen from the lower-cased product type: a substring test
            // comes first, then a prefix test. Any other value gets the third icon, and each call
            // adds exactly one image.
            string str = this.mDevice.ProductType;
            if (StringContains(str.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68720)))
            {
                this.imlSmall.Images.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68732), (Image)My.Resources.Resources.file_icon_ipad);
            }
            else if (((string)str.ToLower()).StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68748)))
            {
                this.imlSmall.Images.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68770), (Image)My.Resources.Resources.file_icon_iphone);
            }
            else
            {
                // The fallback icon is looked up by name through ResourceManager.GetObject rather
                // than through a typed resource property.
                this.imlSmall.Images.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68786), (Image)My.Resources.Resources.ResourceManager.GetObject("file_icon_ipod"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDeviceHintText()
        {
            string str = this.mDevice.ProductType;
            // The localized format string gets one argument, chosen by tests like those in
            // AddDeviceIcon. Here the prefix test runs before the substring test, so a product
            // type that matches both takes the first branch.
            string format = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68802));
            if (((string)str.ToLower()).StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68860)))
            {
                format = string.Format(format, (object)f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68872));
            }
            else if (StringContains(str.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68884)))
            {
                format = string.Format(format, (object)f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68900));
            }
            else
            {
                format = string.Format(format, (object)f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68916));
            }
            return format;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasSelection()
        {
            bool flag = this.GetCurrentListView().SelectedItems.Count > 0;
            // File sharing lists need the additional IsCurrentFileSharingContainsHome check before a selection counts.
            if (flag && this.mTreeNodeType == TreeNodeType.FileSharing)
            {
                // The result is replaced by IsCurrentFileSharingContainsHome only when something
                // is selected, so an empty selection stays false in every view.
                flag = IsCurrentFileSharingContainsHome();
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanOperateOnSelection()
        {
            bool flag = this.HasSelection();
            // The selection count is read again through CallGetCurrentListView. When something is
            // selected the result is HasSelection's answer; when nothing is selected it is false.
            if (((ListView)CallGetCurrentListView(this)).SelectedItems.Count == 0)
            {
                flag = false;
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanModifySelection()
        {
            // Any selection counts, but the answer becomes false when the current path equals the
            // user or system application folder, either form with a fixed string in front, or one
            // more fixed path. CompareString with false compares text exactly, so case matters.
            bool flag = this.GetCurrentListView().SelectedItems.Count > 0;
            if (Operators.CompareString(this.mCurrentSelectPath, this.mDevice.iPath.UserApplictionFolder, false) == 0
                || Operators.CompareString(this.mCurrentSelectPath, (string)ConcatStrings(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68932), GetUserApplicationFolder(this.mDevice.iPath)), false) == 0
                || Operators.CompareString(this.mCurrentSelectPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68952), false) == 0
                || Operators.CompareString(this.mCurrentSelectPath, this.mDevice.iPath.SystemApplictionFolder, false) == 0
                || Operators.CompareString(this.mCurrentSelectPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68992) + (string)GetSystemApplicationFolder(this.mDevice.iPath), false) == 0)
            {
                flag = false;
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsFolderSelected()
        {
            bool flag = false;
            ListView listView = null;
            // Only the search view and the Root, Other, Media and UDisk views are checked; for any
            // other node type the method returns false at once.
            if (this.mTreeNodeType == TreeNodeType.FileSearch)
            {
                listView = this.mSearchListView;
            }
            else if (this.mTreeNodeType == TreeNodeType.Root || this.mTreeNodeType == TreeNodeType.Other
                || this.mTreeNodeType == TreeNodeType.Media || this.mTreeNodeType == TreeNodeType.UDisk)
            {
                listView = this.mListView;
            }
            if (listView == null)
            {
                return flag;
            }
            foreach (ListViewItem item in listView.SelectedItems)
            {
                // The loop stops at the first selected item whose Tag equals
                // ListViewItemType.Folder, compared as objects.
                if (Operators.ConditionalCompareObjectEqual(item.Tag, (object)ListViewItemType.Folder, false))
                {
                    flag = true;
                    break;
                }
            }
            // When nothing is selected, the open folder itself counts, so the result is true
            // unless mCurrentSelectPath equals one fixed path.
            if (listView.SelectedItems.Count == 0 && Operators.CompareString(this.mCurrentSelectPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69012), false) != 0)
            {
                flag = true;
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanPaste()
        {
            bool flag = false;
            string str = "";
            // Paste needs a selected tree node. Favorites, search and the node named
            // DEF_TAG_FILESHARING are ruled out before the clipboard is read.
            if (this.tvwLeft.SelectedNode == null)
            {
                return flag;
            }
            str = (string)GetNodeName(this.tvwLeft.SelectedNode);
            if (this.mTreeNodeType == TreeNodeType.MyFavorite || this.mTreeNodeType == TreeNodeType.FileSearch)
            {
                return flag;
            }
            if (Operators.CompareString(str, this.DEF_TAG_FILESHARING, false) == 0)
            {
                return flag;
            }
            // Only a non-empty file drop list on the clipboard allows paste; other clipboard
            // content leaves it false.
            if (((StringCollection)GetClipboardFileDropList()).Count > 0)
            {
                flag = true;
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSpecialItemSelected()
        {
            bool flag = false;
            ListView listView = this.GetCurrentListView();
            if (listView == null)
            {
                return flag;
            }
            // Only the first selected item is checked: its Tag, as lower-case text, must start
            // with a fixed prefix. An empty selection or a null Tag gives false.
            if (listView.SelectedItems.Count > 0 && listView.SelectedItems[0].Tag != null)
            {
                if (((string)listView.SelectedItems[0].Tag.ToString().ToLower()).StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69018)))
                {
                    flag = true;
                }
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AbortLoadThreads()
        {
            try
            {
                foreach (Thread current in this.mNodeTypeLoadThreads.Values)
                {
                    // Abort is called on each load thread that has not reached Stopped. An
                    // exception from one Abort is caught inside the loop, so the remaining threads
                    // are still aborted.
                    if (current.ThreadState != ThreadState.Stopped)
                    {
                        try
                        {
                            current.Abort();
                            Application.DoEvents();
                        }
                        catch (Exception ex)
                        {
                            // SetProjectError followed at once by ClearProjectError records the
                            // Visual Basic error state and then clears it, so the exception is
                            // dropped without any other effect.
                            ProjectData.SetProjectError(ex);
                            ProjectData.ClearProjectError();
                        }
                    }
                }
                // Clearing removes every entry, including threads that had already stopped.
                this.mNodeTypeLoadThreads.Clear();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AbortCurrentPathThread()
        {
            try
            {
                // Only the thread stored under the current select path is affected. A path with no
                // entry leaves the dictionary as it is, and an existing entry is removed whether
                // or not its thread was still running.
                if (this.mPathLoadThreads.ContainsKey(this.mCurrentSelectPath))
                {
                    if (this.mPathLoadThreads[this.mCurrentSelectPath].ThreadState != ThreadState.Stopped)
                    {
                        this.mPathLoadThreads[this.mCurrentSelectPath].Abort();
                        this.mPathLoadThreads.Remove(this.mCurrentSelectPath);
                        Application.DoEvents();
                    }
                    this.mPathLoadThreads.Remove(this.mCurrentSelectPath);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ListView GetCurrentListView()
        {
            ListView listView = null;
            // Search and favorites each have their own list view, and FileSharing and Document
            // share one. Every other node type uses mListView.
            if (this.mTreeNodeType == TreeNodeType.FileSearch)
            {
                listView = this.mSearchListView;
            }
            else if (this.mTreeNodeType == TreeNodeType.MyFavorite)
            {
                listView = this.mFavoriteListView;
            }
            else if (this.mTreeNodeType == TreeNodeType.FileSharing || this.mTreeNodeType == TreeNodeType.Document)
            {
                listView = this.mSharingListView;
            }
            else
            {
                listView = this.mListView;
            }
            return listView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetUniqueName(string folder, string name)
        {
            string str = "";
            int num2 = 0;
            // One handle from GetAfcHandle is fetched before the loop and reused for every
            // existence check.
            IntPtr handle = this.GetAfcHandle();
            while (true)
            {
                // Candidates are tried in the order name, name1, name2 and so on, each checked at
                // folder plus a fixed string plus the candidate. For example, if "a" and "a1"
                // exist, the method returns "a2".
                str = (string)Conversions.ToString(Operators.ConcatenateObject((object)name, Interaction.IIf(num2 == 0, (object)"", (object)num2.ToString())));
                if (!this.mDevice.Exists(handle, (string)ConcatStrings(folder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(69030), str)))
                {
                    return str;
                }
                // The counter is incremented with overflow checking, so going past int.MaxValue
                // throws OverflowException instead of wrapping. Finding a free name is the only
                // other way out of the loop.
                num2 = checked(num2 + 1);
            }
        }
    }
}
