/*
 * Drives the document and file-sharing view of the form. A one-shot timer picks the first tree
 * node to select. Selecting a node loads the device's file-sharing apps once into
 * mFileSharingPackages, maps each file type to a default app in mSharingAppByType, and then
 * rebuilds the tree and list. A background worker runs the per-node selection work. Its completion
 * handler opens an AFC handle for the chosen app, retrying once, and only then loads that node's
 * files. The selected app id and the AFC handle are kept in fields, so a handle is reused until
 * the app changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        /// <summary>
        /// 左侧TreeView加载完毕后显示出来的第一个节点
        /// </summary>
        private void timerSelectDocumentNode_Tick_FileManager(object sender, EventArgs e)
        {
            // Outside Document mode, the documents folder is recorded as the selected tag before a
            // node is chosen.
            if (mfrmType != FileFormType.Document)
            {
                IniSetting.SetFileManagerSelectedTag(mDevice.iPath.DocumentsFolder);
                tvwLeft.BringToFront();

                if (tvwLeft.Tag != null)
                {
                    //选中点击按钮应该选中的那个树的节点
                    tvwLeft.SelectedNode = (TreeNode)tvwLeft.Tag;

                    // The handler is called directly because assigning a node that is already
                    // selected raises no AfterSelect, and the list must still load.
                    TreeViewEventArgs argsT = new TreeViewEventArgs(tvwLeft.SelectedNode);
                    tvwLeft_AfterSelect(tvwLeft, argsT);
                }
                else
                {
                    // Find matches on node Name (the key) across all levels, and the first match
                    // wins.
                    TreeNode[] findNode = tvwLeft.Nodes.Find(mDevice.iPath.DocumentsFolder, true);
                    if (findNode != null && findNode.Length > 0)
                    {
                        tvwLeft.SelectedNode = findNode[0];
                    }
                }
            }
            else if (tvwLeft.SelectedNode == null && tvwLeft.Nodes != null && tvwLeft.Nodes.Count > 0)
            {
                // In Document mode a fallback applies only when nothing is selected yet: the first
                // root node is selected.
                TreeNode oneRootNode = tvwLeft.Nodes[0];
                if (oneRootNode != null)
                    tvwLeft.SelectedNode = oneRootNode;
            }

            // Stopping here makes each timer start fire this selection once.
            timerSelectDocumentNode.Stop();
        }

        /// <summary>
        /// 载入应用下的共享文档
        /// </summary>
        private void tvwLDocument_AfterSelect(TreeNode treeNode)
        {
            // Nodes under the file-sharing tag keep their own path as the current path, and any
            // other node resets it to the root tag.
            if (treeNode.Name.StartsWith(DEF_TAG_FILESHARING))
                mCurrentSelectPath = treeNode.Name;
            else
                mCurrentSelectPath = DEF_TAG_FILESHARING;

            // Apps are fetched only while the flag is unset and the dictionary is empty. A null or
            // empty result leaves the flag false, so a later selection tries again.
            if (!mSharingAppsLoaded && mFileSharingPackages.Count == 0)
            {
                SetDocumentLoading(false, treeNode);

                List<FileSharingPackageInfo> fspInfoList = iPhoneDeviceHelper.GetFileSharingPackagesWithoutIcon(mDevice, true, false);
                if (fspInfoList != null && fspInfoList.Count > 0)
                {
                    foreach (FileSharingPackageInfo fsp in fspInfoList)
                    {
                        // An identifier already present is skipped, so the first package seen for
                        // an id is kept.
                        if (mFileSharingPackages.ContainsKey(fsp.Identifier))
                            continue;
                        else
                            mFileSharingPackages.Add(fsp.Identifier, fsp);
                    }

                    mSharingAppsLoaded = true;
                }

                SetDocumentLoading(true, treeNode);
            }

            // Type-to-app mapping runs before the refresh, so the tree and list are rebuilt with
            // the current defaults.
            setAppFileshareCacheMappedIdetifiy();
            UpdataTreeViewAndListview(treeNode);
        }

        /// <summary>
        /// 获得当前节点属于什么共享类型的值
        /// </summary>
        /// <param name="trNode"></param>
        private void getFileSharingTypeFromNode(TreeNode trNode)
        {
            TreeNode trNodeTemp = trNode;

            if (Operators.CompareString(trNode.Name, FileSharingType.MyTXT.ToString(), false) == 0)
            {
                mFileSharingType = FileSharingType.MyTXT;

            }
            else if (Operators.CompareString(trNodeTemp.Name, FileSharingType.MyVideo.ToString(), false) == 0)
            {
                mFileSharingType = FileSharingType.MyVideo;
            }
            else if (Operators.CompareString(trNode.Name, FileSharingType.MyWord.ToString(), false) == 0)
            {
                mFileSharingType = FileSharingType.MyWord;
            }
            else if (trNode.Parent != null && trNode.Name.StartsWith("Application://"))
            {
                //应用程序级节点文件夹
                //获得当前节点属于什么共享类型
                getFileSharingTypeFromNode(trNode.Parent);
            }
            else if (Operators.CompareString(trNode.Name, FileSharingType.MyExcel.ToString(), false) == 0)
            {
                mFileSharingType = FileSharingType.MyExcel;
            }
            else if (Operators.CompareString(trNode.Name, FileSharingType.tbTui.ToString(), false) == 0)
            {
                mFileSharingType = FileSharingType.tbTui;
            }
            else if (Operators.CompareString(trNodeTemp.Name, FileSharingType.MyPDF.ToString(), false) == 0)
            {
                mFileSharingType = FileSharingType.MyPDF;
            }
            else if (Operators.CompareString(trNode.Name, FileSharingType.MyPPT.ToString(), false) == 0)
            {
                mFileSharingType = FileSharingType.MyPPT;
            }
        }

        /// <summary>
        /// 共享类型所对应的字典默认值
        /// </summary>
        private void setAppFileshareCacheMappedIdetifiy()
        {
            // The Word or Excel app becomes the default for five document types, and lastfm or
            // iBooks for video. A slot is replaced only when its current id is not a loaded
            // package. For example, if Word and Excel are both loaded, whichever is enumerated
            // first fills the empty slots, and the second then finds those slots valid and leaves
            // them.
            foreach (FileSharingPackageInfo package in mFileSharingPackages.Values)
            {
                if (Operators.CompareString(package.Identifier, "com.microsoft.Office.Word", false) == 0
                    || Operators.CompareString(package.Identifier, "com.microsoft.Office.Excel", false) == 0)
                {
                    if (!ContainsSharingApp(mSharingAppByType[FileSharingType.MyWord]))
                        mSharingAppByType[FileSharingType.MyWord] = package.Identifier;
                    if (!ContainsSharingApp(mSharingAppByType[FileSharingType.MyPDF]))
                        mSharingAppByType[FileSharingType.MyPDF] = package.Identifier;
                    if (!ContainsSharingApp(mSharingAppByType[FileSharingType.MyTXT]))
                        mSharingAppByType[FileSharingType.MyTXT] = package.Identifier;
                    if (!ContainsSharingApp(mSharingAppByType[FileSharingType.MyPPT]))
                        mSharingAppByType[FileSharingType.MyPPT] = package.Identifier;
                    if (!ContainsSharingApp(mSharingAppByType[FileSharingType.MyExcel]))
                        mSharingAppByType[FileSharingType.MyExcel] = package.Identifier;
                }
                else if (Operators.CompareString(package.Identifier, "fm.last.lastfm", false) == 0
                    || Operators.CompareString(package.Identifier, "com.apple.iBooks", false) == 0)
                {
                    if (!ContainsSharingApp(mSharingAppByType[FileSharingType.MyVideo]))
                        mSharingAppByType[FileSharingType.MyVideo] = package.Identifier;
                }
            }

            // The open-with combo box is refreshed after the mapping so it shows the new defaults.
            ChangeOpenWithComboBox();
        }

        private bool ContainsSharingApp(string identifier)
        {
            // A mapped id counts as valid only if that app was found among the device's
            // file-sharing packages.
            return mFileSharingPackages.ContainsKey(identifier);
        }

        /// <summary>
        /// 根据字典中类型对应的键值对信息
        /// </summary>
        /// <param name="dict"></param>
        private void NewFileDataInDictAbout(Dictionary<FileSharingType, string> dict)
        {
            // Stores the type-to-app mapping under this device's identifier.
            MusicDB.Instance().Insert_OpenWith_Soft(this.mDevice.Identifier, dict);
        }

        private void UpdataTreeViewAndListview(TreeNode node)
        {
            // This may be reached off the UI thread, so the call is re-run synchronously on the UI
            // thread through Invoke.
            if (this.InvokeRequired)
            {
                object[] paraA = { node };
                this.Invoke(new Action<TreeNode>(UpdataTreeViewAndListview), paraA);
                return;
            }

            LoadDocumentNodes(node);
            // The file list is driven by the selected node's Name, so LoadDocumentNodes must leave
            // a node selected.
            RefreshFileList(tvwLeft.SelectedNode.Name);
            UpdateListViewItemCount(mSharingListView.Items.Count);
        }

        void setSelectedNodeIcon(TreeNode trNode)
        {
            // The button for opening with another app is hidden only for the tbTui type.
            if (mFileSharingType == FileSharingType.tbTui)
                btnUseOtherApp.Visible = false;
            else
                btnUseOtherApp.Visible = true;

            // App-level nodes keep their own caption, and only type nodes are relabeled with a
            // localized name.
            if (trNode.Name.StartsWith("Application://"))
                return;

            switch (mFileSharingType)
            {
                case FileSharingType.MyTXT:
                    SetNodeText(trNode, Language.GetString("文本文件"));
                    break;
                case FileSharingType.MyVideo:
                    SetNodeText(trNode, Language.GetString("视频文件"));
                    break;
                case FileSharingType.MyWord:
                    SetNodeText(trNode, Language.GetString("Word文档"));
                    break;
                case FileSharingType.MyExcel:
                    SetNodeText(trNode, Language.GetString("Excel文件"));
                    break;
                case FileSharingType.tbTui:
                    trNode.Text = Language.GetString("tbTui文件");
                    break;
                case FileSharingType.MyPPT:
                    SetNodeText(trNode, Language.GetString("PPT文件"));
                    break;
                case FileSharingType.MyPDF:
                    SetNodeText(trNode, Language.GetString("PDF文件"));
                    break;
            }
        }

        private void SetNodeText(TreeNode trNode, string text)
        {
            // The text is assigned only when it differs by a case-sensitive compare.
            if (Operators.CompareString(trNode.Text, text, false) != 0)
                trNode.Text = text;
        }

        private void bgwDocument_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread. Exceptions are logged and swallowed, so the completed
                // handler never receives an error.
                this.TreeView_MyAppFileShare_AfterSelect((TreeNode)e.Argument);
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception ex = exception1;
                Common.Log("TreeView_MyAppFileShare_AfterSelect Error: " + ex.ToString());
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// 加载当前节点下的共享文件
        /// </summary>
        private void SyncForWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Outside Document mode, and unless the type is tbTui, the only work is sending the
            // label to the back.
            if (mfrmType != FileFormType.Document && mFileSharingType != FileSharingType.tbTui)
            {
                lblCurrentFile.SendToBack();
                return;
            }

            UpdateButtonStatus();

            // A null package means there is no app to open. Pending upload info is cleared and the
            // document view is refreshed instead.
            FileSharingPackageInfo fsp = PrepareNewIosAFC();
            TreeNode oldSelectNode = tvwLeft.SelectedNode;

            if (fsp == null)
            {
                ClearAllNewUploadFileInfo_Document();

                //刷新共享文档
                RefreshData_Document(oldSelectNode, true, false);
                return;
            }

            // The toolbar is disabled while the AFC handle is being obtained.
            SetToolbarButtons(false, false, false, false, false, false);

            // A new handle is requested only when the selected app changed or no handle is held.
            if (Operators.CompareString(fsp.Identifier, mSelectedSharingAppId, false) != 0 || miTunesFileSharingAfc == IntPtr.Zero)
            {
                mSelectedSharingAppId = fsp.Identifier;

                //更改了AFC句柄就需要重新加载Document的节点树
                this.miTunesFileSharingAfc = mDevice.GetAfcByFileSharing(fsp.Identifier, mHouseArrestType);
            }

            if (miTunesFileSharingAfc == IntPtr.Zero)
            {
                // One retry after half a second, and a second failure ends the load.
                Utility.WaitSeconds(0.5);
                this.miTunesFileSharingAfc = mDevice.GetAfcByFileSharing(fsp.Identifier, mHouseArrestType);
            }

            if (miTunesFileSharingAfc == IntPtr.Zero)
            {
                // On failure only the first and last toolbar buttons are enabled.
                SetToolbarButtons(true, false, false, false, false, true);
                return;
            }

            LargeIconListView_RetryLoadDataFileForUsing(mSelectedSharingAppId, mSelectedSharingAppId);
            RefreshDataFile_DocumentAgain(oldSelectNode);

            bool needExpand = false;
            // Expansion is needed when the node has no children, or only one child with empty
            // text. For example, a node holding a single blank child gets expanded, while a node
            // with two children does not.
            if (oldSelectNode.Nodes.Count == 0
                || (oldSelectNode.Nodes.Count == 1 && oldSelectNode.Nodes[0].Text.Length == 0))
            {
                needExpand = true;
            }

            // Files are loaded under the node that was selected before the handle work, and the
            // list count is then updated.
            LoadDocumentFiles(oldSelectNode, true, needExpand);
            UpdateListViewItemCount(mSharingListView.Items.Count);
        }
    }
}
