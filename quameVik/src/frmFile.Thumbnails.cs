using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateThumbnailOther(object objListView)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action<object>(UpdateThumbnailOther), new object[] { objListView });
                return;
            }

            try
            {
                var iLV = (Components.tbListView)objListView;
                iLV.ScrollBar = true;
                iLV.ResponseIndex = iLV.ResponseIndex + 1;
                int idx = (int)iLV.ResponseIndex;
                bool bScrollBar = false;
                bool retried = true;
                var afc = GetAfcHandle();
                while (true)
                {
                    bool bRestart = false;
                    var ienum = iLV.Items.GetEnumerator();
                    try
                    {
                        ListViewItem item;
                        while (ienum.MoveNext())
                        {
                            item = (ListViewItem)ienum.Current;

                            // Stop process if switch to another dir
                            if ((int)idx != (int)iLV.ResponseIndex)
                            {
                                return;
                            }

                            // Check scroll bar status
                            if ((bool)iLV.ScrollBar)
                            {
                                iLV.ScrollBar = false;
                                bScrollBar = true;
                                retried = false;
                                bRestart = true;
                                break;
                            }

                            // Check visible
                            if (bScrollBar)
                            {
                                if (!iLV.ClientRectangle.IntersectsWith(item.Bounds))
                                {
                                    continue;
                                }

                                bScrollBar = false;
                            }

                            // Thumbnail already loaded
                            if (iLV.View == View.LargeIcon && iLV.LargeImageList.Images.ContainsKey(item.Name))
                            {
                                if (item.Name != item.ImageKey)
                                {
                                    item.ImageKey = item.Name;
                                }

                                continue;
                            }

                            if (!IsImageFile(item.Name))
                            {
                                Application.DoEvents();
                                continue;
                            }

                            string key = (string)item.Name;
                            string localPath = (string)(mTempFolder + System.IO.Path.GetFileName(key));

                            if (!mDevice.DownFromPhone(afc, key, localPath))
                            {
                                Application.DoEvents();
                                continue;
                            }

                            System.Drawing.Image image = null;
                            if (((string)localPath).ToLower().EndsWith(".png"))
                            {
                                image = Image.FromFile((string)localPath);
                            }
                            else
                            {
                                image = Common.ImageFromFile((string)localPath);
                            }

                            // If image is nothing then continue
                            if (image == null)
                            {
                                Application.DoEvents();
                                continue;
                            }

                            var itemSize = iLV.LargeImageList.ImageSize;
                            var itemImage = (Image)Common.ReduceImageSize((Image)image, (System.Drawing.Size)itemSize, false, false);
                            if (iLV.View == View.Details)
                            {
                                image.Dispose();
                                return;
                            }

                            // Add thumbnail to list
                            iLV.LargeImageList.Images.Add((string)item.Name, (Image)itemImage);
                            item.ImageKey = (string)item.Name;

                            image.Dispose();
                            image = null;
                            Application.DoEvents();
                        }
                    }

                    finally
                    {
                        if (ienum is System.IDisposable)
                            (ienum as System.IDisposable).Dispose();
                    }

                    if (bRestart)
                    {
                        continue;
                    }

                    if (retried)
                    {
                        break;
                    }

                    retried = true;
                }
            }

            catch (Exception ex)
            {
                Common.Log($"UpdateThumbnailAppFiles error:{ex.ToString()}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateThumbnailAppFiles(object objListView)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action<object>(UpdateThumbnailAppFiles), new object[] { objListView });
                return;
            }

            try
            {
                var iLV = (Components.tbListView)objListView;
                iLV.ScrollBar = true;
                iLV.ResponseIndex = iLV.ResponseIndex + 1;
                int idx = (int)iLV.ResponseIndex;
                bool bScrollBar = false;
                bool retried = true;
                while (true)
                {
                    bool bRestart = false;
                    var ienum = iLV.Items.GetEnumerator();
                    try
                    {
                        ListViewItem item;
                        while (ienum.MoveNext())
                        {
                            item = (ListViewItem)ienum.Current;

                            // Stop process if switch to another dir
                            if ((int)idx != (int)iLV.ResponseIndex)
                            {
                                return;
                            }

                            // Check scroll bar status
                            if ((bool)iLV.ScrollBar)
                            {
                                iLV.ScrollBar = false;
                                bScrollBar = true;
                                retried = false;
                                bRestart = true;
                                break;
                            }

                            // Check visible
                            if (bScrollBar)
                            {
                                if (!iLV.ClientRectangle.IntersectsWith(item.Bounds))
                                {
                                    continue;
                                }

                                bScrollBar = false;
                            }

                            // Thumbnail already loaded
                            if (iLV.LargeImageList.Images.ContainsKey(item.Name))
                            {
                                if (item.ImageKey != item.Name)
                                {
                                    item.ImageKey = item.Name;
                                }

                                continue;
                            }

                            if (!IsImageFile(item.Name))
                            {
                                Application.DoEvents();
                                continue;
                            }

                            string file = (string)item.Name;
                            string tmpImg = (string)(mTempFolder + System.IO.Path.GetFileName(file));
                            var afc = mDevice.DefaultAfcHandle;
                            if (mTreeNodeType == TreeNodeType.FileSearch && !mSearchRootPath.StartsWith("/private/var/mobile/Containers"))
                            {
                                afc = miTunesFileSharingAfc;
                            }

                            if (!mDevice.DownFromPhone((string)file, (string)tmpImg))
                            {
                                mDevice.DownFromPhone(afc, (string)file, (string)tmpImg);
                            }

                            System.Drawing.Image image = null;
                            if (((string)tmpImg).ToUpper().EndsWith(".AFPB"))
                            {
                                image = Image.FromFile((string)tmpImg);
                            }
                            else
                            {
                                image = Common.ImageFromFile((string)tmpImg);
                            }

                            if (image == null)
                            {
                                Application.DoEvents();
                                continue;
                            }

                            var size = iLV.LargeImageList.ImageSize;
                            var itemImage = (Image)Common.ReduceImageSize((Image)image, (System.Drawing.Size)size, false, false);
                            if (iLV.View == View.Details)
                            {
                                image.Dispose();
                                return;
                            }

                            iLV.LargeImageList.Images.Add((string)item.Name, (Image)itemImage);
                            item.ImageKey = (string)item.Name;

                            itemImage.Dispose();
                            itemImage = null;
                            image.Dispose();
                            image = null;
                            Application.DoEvents();
                        }
                    }

                    finally
                    {
                        if (ienum is System.IDisposable)
                            (ienum as System.IDisposable).Dispose();
                    }

                    if (bRestart)
                    {
                        continue;
                    }

                    if (retried)
                    {
                        break;
                    }

                    retried = true;
                }
            }

            catch (Exception ex)
            {
                Common.Log($"UpdateThumbnailAppFiles error:{ex.ToString()}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFileSharingNode(TreeNodeType nodeType, ref TreeNode node)
        {
            if (nodeType != mTreeNodeType)
            {
                mTreeNodeType = nodeType;
                if (mSharingListView.View != mAppViewMode)
                {
                    mSharingListView.View = mAppViewMode;
                }

                mSharingListView.BringToFront();
            }

            // Root node of file sharing
            if (node.Name == DEF_TAG_FILESHARING)
            {
                LoadFileSharingPackages(node, false, true);
                UpdateListViewItemCount(mSharingListView.Items.Count);
                SetPathBoxText(txtFilePath, node.Text);
                return;
            }

            // Get files
            FileSharingPackageInfo package;
            if (mFileSharingPackages.ContainsKey((string)node.Name))
            {
                package = mFileSharingPackages[(string)node.Name];
                if (package.Identifier != mSelectedSharingAppId)
                {
                    mSelectedSharingAppId = package.Identifier;
                    miTunesFileSharingAfc = mDevice.GetAfcByFileSharing((string)node.Name, mHouseArrestType);
                }

                RefreshAppFiles((string)node.Name, (string)mSelectedSharingAppId);
            }

            // Refresh afc
            if (miTunesFileSharingAfc != IntPtr.Zero)
            {
                SetToolbarButtons(false, false, false, false, false, false);
                ClearTreeNode(node);

                bool expand = false;
                if (node.Nodes.Count == 0 || (node.Nodes.Count == 1 && ((TreeNode)node.Nodes[0]).Text.Length == 0))
                {
                    expand = true;
                }

                LoadTreeNode(node, true, expand);
                UpdateListViewItemCount(mSharingListView.Items.Count);
                return;
            }

            SetToolbarButtons(true, false, false, false, false, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFileSharingPackages(TreeNode node, bool bSkipNodes = false, bool bRefresh = false)
        {
            List<FileSharingPackageInfo> lstPackages = new List<FileSharingPackageInfo>();
            mCurrentSelectPath = node.Name;

            // Load nodes from device via iTunes
            if (!mSharingAppsLoaded && mFileSharingPackages.Count == 0)
            {
                SetNodeText(node, Language.GetString(""));
                Application.DoEvents();
                node.Nodes.Clear();
                lstPackages = iPhoneDeviceHelper.GetFileSharingPackagesWithoutIcon(mDevice, bRefresh, false);
            }
            else
            {
                var ienum = mFileSharingPackages.Values.GetEnumerator();
                try
                {
                    while (ienum.MoveNext())
                    {
                        lstPackages.Add(ienum.Current);
                    }
                }

                finally
                {
                    ienum.Dispose();
                }
            }

            mSharingAppsLoaded = true;
            bool isEmpty = lstPackages == null || lstPackages.Count == 0;
            SetAppListVisible(isEmpty);
            if (!isEmpty)
            {
                mSharingListView.Items.Clear();
                mSharingListView.View = mAppViewMode;

                mSharingListView.SuspendLayout();
                var ienum_1 = lstPackages.GetEnumerator();
                try
                {
                    while (ienum_1.MoveNext())
                    {
                        var package = ienum_1.Current;
                        var item = new ListViewItem();
                        {
                            var withBlock = item;
                            withBlock.Name = package.Identifier;
                            withBlock.Text = package.Name;
                            withBlock.Tag = Components.ListViewItemType.Folder;
                            withBlock.SubItems.Add("");
                            withBlock.SubItems.Add("");
                            withBlock.SubItems.Add("");
                            try
                            {
                                if (!imlFileSmall.Images.ContainsKey(package.Identifier))
                                {
                                    if (package.AppIcon != null)
                                    {
                                        imlFileSmall.Images.Add(package.Identifier, package.AppIcon);
                                    }
                                }

                                if (!imlFileLarge.Images.ContainsKey((string)package.Identifier) && package.AppIconOriginal != null)
                                {
                                    imlFileLarge.Images.Add((string)package.Identifier, (Image)package.AppIconOriginal);
                                }
                            }

                            catch (Exception)
                            {
                            }

                            // Use large icon if list in large icon view
                            if (mAppViewMode == System.Windows.Forms.View.LargeIcon)
                            {
                                if (imlFileLarge.Images.ContainsKey((string)package.Identifier))
                                {
                                    withBlock.ImageKey = (string)package.Identifier;
                                }
                                else
                                {
                                    withBlock.ImageKey = "doc";
                                }
                            }
                            else
                            {
                                withBlock.ImageKey = @"icon";
                            }
                        }

                        // Store package object
                        if (!mFileSharingPackages.ContainsKey((string)item.Name))
                        {
                            mFileSharingPackages.Add((string)item.Name, package);
                        }

                        // Add to folder's items
                        mSharingListView.Items.Add((ListViewItem)item);

                        // Add to filesharing node
                        if (!bSkipNodes && !mSharingNodesAdded)
                        {
                            var filesharingNode = (TreeNode)CreateTreeNode((string)package.Identifier, (string)package.Name, TreeNodeType.FileSharing);
                            if (filesharingNode != null)
                            {
                                node.Nodes.Add((TreeNode)filesharingNode);
                            }
                        }
                    }
                }

                finally
                {
                    ienum_1.Dispose();
                }

                EndTreeUpdate(tvwLeft);
                mSharingNodesAdded = true;
                mSharingListView.ResumeLayout();
            }

            txtSearchFile.Text = "";
            UpdateButtonStatus();

            if (!mDevice.IsConnected)
            {
                mFileSharingNodeText = Language.GetString("");
            }
            else
            {
                mFileSharingNodeText = Language.GetString("");
            }

            RefreshTreeChildren((string)tvwLeft.SelectedNode.Name);
            SetNodeText(node, mFileSharingNodeText);
            SwitchThumbnail(mSharingListView);
        }
    }
}
