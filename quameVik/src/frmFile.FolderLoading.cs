using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using quameVik.Device;
using Microsoft.VisualBasic.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFolderThread(object state)
        {
            TreeNode targetNode;
            try
            {
                ThreadPara para = (ThreadPara)state;
                if (para == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(para.Path))
                {
                    para.Path = MyProject.Application.Apath_Flag_iDevice_Separator;
                }
                if (!this.mDevice.IsConnected)
                {
                    return;
                }
                if (this.tvwLeft == null)
                {
                    return;
                }
                TreeNode[] treeNodes = this.tvwLeft.Nodes.Find(para.Path, true);
                if (treeNodes.Length == 0)
                {
                    return;
                }
                targetNode = null;
                TreeNode[] foundNodes = treeNodes;
                int nodeIndex = 0;
                while (nodeIndex < foundNodes.Length)
                {
                    TreeNode node = foundNodes[nodeIndex];
                    if (Operators.CompareString(node.FullPath, para.FullPath, false) == 0)
                    {
                        targetNode = node;
                        break;
                    }
                    else
                    {
                        nodeIndex = checked(nodeIndex + 1);
                    }
                }
                if (targetNode == null)
                {
                    return;
                }
                TreeNodeType nodeType = TreeNodeType.Other;
                if ((targetNode.Tag != null & targetNode.Tag is TreeNodeType))
                {
                    nodeType = (TreeNodeType) Conversions.ToInteger(targetNode.Tag);
                    if (para.Path.StartsWith(MyProject.Application.JB_NameDotSuffix) & nodeType == TreeNodeType.Document)
                    {
                        nodeType = TreeNodeType.FileSharing;
                    }
                }
                this.tvwLeft.SuspendLayout();
                try
                {
                    if (para.LoadTree)
                    {
                        this.ClearTreeNode(targetNode);
                    }
                    List<TreeNode> childNodes = new List<TreeNode>();
                    List<ListViewItem> fileItems = new List<ListViewItem>();
                    List<ListViewItem> folderItems = new List<ListViewItem>();
                    IntPtr afcHandle = this.GetAfcHandle(nodeType);
                    string nwPath = para.Path;
                    switch (this.mTreeNodeType)
                    {
                        case TreeNodeType.iDevice:
                            afcHandle = this.mDevice.DefaultAfcHandle;
                            break;
                        case TreeNodeType.FileSharing:
                        case TreeNodeType.Document:
                        case TreeNodeType.Disk:
                        case TreeNodeType.Install:
                            {
                                nwPath = this.CorrectPath(para.Path);
                                break;
                            }
                    }
                    ListView listView = GetCurrentListView();
                    switch (this.mTreeNodeType)
                    {
                        case TreeNodeType.DEVELOPER:
                        case TreeNodeType.DCIM:
                        case TreeNodeType.Disk:
                        case TreeNodeType.Install:
                        case TreeNodeType.RingTone:
                            {
                                this.SetListViewStyle(listView, mAppViewMode);
                                break;
                            }
                        default:
                            {
                                this.SetListViewStyle(listView, mFileViewMode);
                                break;
                            }
                    }
                    string[] files = this.mDevice.GetFiles(afcHandle, nwPath, true);
                    for (int fileIndex = 0; fileIndex < files.Length; fileIndex = checked(fileIndex + 1))
                    {
                        string file = files[fileIndex];
                        string eName = nwPath.TrimEnd('/') + "/" + file;
                        iPhoneFileInfo info = null;
                        if (this.mDevice.IsDirectory(afcHandle, eName, ref info) && para.LoadTree)
                        {
                            childNodes.Add(this.CreateTreeNode(eName, file, nodeType));
                        }
                        if (para.LoadDetail && info != null)
                        {
                            ListViewItem listViewItem = this.CreateListviewItem(eName, info, listView.View == View.LargeIcon, false, false, "");
                            if (info.isDirectory)
                            {
                                folderItems.Add(listViewItem);
                            }
                            else
                            {
                                if (this.mfrmType == FileFormType.Document)
                                {
                                    switch (mFileSharingType)
                                    {
                                        case FileSharingType.Picture:
                                            if (eName.ToLower().EndsWith(".jpg") || Path.GetExtension(eName).EndsWith(".png"))
                                            {
                                                fileItems.Insert(0, listViewItem);
                                                continue;
                                            }
                                            break;
                                        case FileSharingType.MyMusic:
                                            if (Path.GetExtension(eName).EndsWith(".mp3"))
                                            {
                                                fileItems.Insert(0, listViewItem);
                                                continue;
                                            }
                                            break;
                                        case FileSharingType.MyPDF:
                                            if (eName.ToLower().EndsWith(".pdf"))
                                            {
                                                fileItems.Insert(0, listViewItem);
                                                continue;
                                            }
                                            break;
                                        case FileSharingType.MyVideo:
                                            if (eName.ToLower().EndsWith(".mp4") || Path.GetExtension(eName).EndsWith(".mov"))
                                            {
                                                fileItems.Insert(0, listViewItem);
                                                continue;
                                            }
                                            break;
                                        case FileSharingType.Archives:
                                            if (eName.ToLower().EndsWith(".zip") || eName.ToLower().EndsWith(".rar"))
                                            {
                                                fileItems.Insert(0, listViewItem);
                                                continue;
                                            }
                                            break;
                                    }
                                }
                                fileItems.Add(listViewItem);
                            }
                        }
                        if (para.IsGoToPath)
                        {
                            Application.DoEvents();
                        }
                    }
                    string storePath = "/Caches/com.apple.iTunesStore/com.apple.UnifiedAssetsStore";
                    if (this.mfrmType == FileFormType.Document && mFileSharingType == FileSharingType.MyVideo && Operators.CompareString(nwPath, this.mDevice.iPath.MediaFolder, false) == 0 && this.mDevice.Exists(afcHandle, storePath))
                    {
                        string[] storeFiles = this.mDevice.GetFiles(afcHandle, storePath, true);
                        int storeIndex = 0;
                        while (storeIndex < storeFiles.Length)
                        {
                            string storeFile = storeFiles[storeIndex];
                            string fileName = storePath.TrimEnd('/') + "/" + storeFile;
                            iPhoneFileInfo storeInfo = null;
                            if (!this.mDevice.IsDirectory(afcHandle, fileName, ref storeInfo))
                            {
                                ListViewItem item = this.CreateListviewItem(fileName, storeInfo, listView.View == View.LargeIcon, false, false, "");
                                fileItems.Add(item);
                            }
                            storeIndex = checked(storeIndex + 1);
                        }
                    }
                    if (para.LoadList)
                    {
                        listView.SuspendLayout();
                        this.ClearListView(listView);
                        this.AddListViewItem(listView, folderItems);
                        this.AddListViewItem(listView, fileItems);
                        listView.ResumeLayout();
                        this.UpdateListViewItemCount(checked(folderItems.Count + fileItems.Count));
                    }
                    this.UpdateShowButtonStatus("");
                    this.UpdateButtonStatus();
                    if (para.LoadTree)
                    {
                        this.AddTreeNodeList(targetNode, childNodes);
                    }
                    if (para.LoadDetail & listView.View == View.LargeIcon)
                    {
                        BeginInvoke((Action<object>) this.UpdateThumbnailOther, listView);
                    }
                    this.LoadNodeCompleted(para, targetNode);
                    if (this.mPathLoadThreads.ContainsKey(para.Path))
                    {
                        Thread thread = this.mPathLoadThreads[para.Path];
                        if (Operators.CompareString(thread.Name, para.Name, false) == 0)
                        {
                            this.mPathLoadThreads.Remove(para.Path);
                        }
                    }
                    this.HideLoadingStatus();
                }
                catch (Exception projectError)
                {
                    ProjectData.SetProjectError(projectError);
                    Exception lastException = projectError;
                    try
                    {
                        this.ResetListView();
                    }
                    catch (Exception projectError2)
                    {
                        ProjectData.SetProjectError(projectError2);
                        Exception ex = projectError2;
                        ProjectData.ClearProjectError();
                    }
                    ProjectData.ClearProjectError();
                }
                this.tvwLeft.ResumeLayout();
            }
            catch (Exception projectError3)
            {
                ProjectData.SetProjectError(projectError3);
                Exception ex2 = projectError3;
                Common.LogException(MyProject.Application.Culture_TW_Branch_Flag + ex2.ToString());
                this.ResetStatus();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectListViewItem()
        {
            if (this.InvokeRequired)
            {
                Invoke (new MethodInvoker(SelectListViewItem));
                return;
            }
            if (!GetCurrentListView().Items.ContainsKey(mItemToSelect))
            {
                return;
            }
            foreach (ListViewItem listViewItem in this.mListView.Items)
            {
                if (Operators.CompareString(listViewItem.Name, mItemToSelect, false) == 0)
                {
                    listViewItem.Selected = true;
                    listViewItem.EnsureVisible();
                    break;
                }
                else
                {
                    listViewItem.Selected = false;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDeviceRootItems()
        {
            List<ListViewItem> list = new List<ListViewItem>();
            ListViewItem item;
            if (this.tvwLeft.Nodes[MyProject.Application.Culture_TW_Branch_Flag] != null && this.tvwLeft.Nodes[MyProject.Application.Culture_TW_Branch_Flag].Nodes[MyProject.Application.Culture_KR_Branch_Flag] != null)
            {
                item = this.CreateListviewItem(Language.GetString(MyProject.Application.DeviceRoot_Name), MyProject.Application.DeviceRoot_Key, new string[]
                {
                    "",
                    Language.GetString(MyProject.Application.DeviceRoot_Desc),
                    "",
                    "",
                    ""
                }, MyProject.Application.DeviceRoot_Path);
                list.Add(item);
            }
            item = this.CreateListviewItem(Language.GetString(MyProject.Application.SystemRoot_Name), MyProject.Application.SystemRoot_Key, new string[]
            {
                "",
                Language.GetString(MyProject.Application.SystemRoot_Desc),
                "",
                "",
                ""
            }, MyProject.Application.SystemRoot_Path);
            list.Add(item);
            if (!this.mDevice.Jailbreaked)
            {
                item = this.CreateListviewItem(this.mApplicationText, MyProject.Application.Apath_Flag_iDevice_Separator_3, new string[]
                {
                    "",
                    Language.GetString(MyProject.Application.Culture_Branch_Flag) ,
                    "",
                    "",
                    ""
                }, "");
                list.Add(item);
            }
            else
            {
                if (this.Ix8EQ0ncbS)
                {
                    item = this.CreateListviewItem(this.qz, MyProject.Application.JB_WithoutName, new string[]
                    {
                        "",
                        Language.GetString("fDevice199"),
                        "",
                        "",
                        ""
                    }, MyProject.Application.JB_CN_Branch_Flag);
                    list.Add(item);
                }
                if (this.mDevice.Exists(this.mDevice.iPath.InstallousFolder))
                {
                    item = this.CreateListviewItem(this.mInstallousText, MyProject.Application.Folder_Language_Folder, new string[]
                    {
                        "",
                        Language.GetString(MyProject.Application.Culture_JP_Branch_Flag),
                        "",
                        "",
                        ""
                    }, this.mDevice.iPath.InstallousFolder);
                    list.Add(item);
                }
                if (this.mDevice.Exists(this.mDevice.iPath.UserApplictionFolder))
                {
                    item = this.CreateListviewItem(this.mCydiaText, MyProject.Application.MobileInstallation1,  new string[]
                    {
                        "",
                        Language.GetString(MyProject.Application.Culture_KR_Branch_Flag ) ,
                        "",
                        "",
                        ""
                    }, this.mDevice.iPath.UserApplictionFolder);
                    list.Add(item);
                }
                item = this.CreateListviewItem(this.mApplicationText, MyProject.Application.Apath_Flag_iDevice_Separator, new string[]
                {
                    "",
                    Language.GetString(MyProject.Application.JB_CN_Branch_Flag),
                    "",
                    "",
                    ""
                }, this.mDevice.iPath.UserApplictionFolder);
                list.Add(item);
                item = this.CreateListviewItem(this.UrDEupktxj, MyProject.Application.Apath_Flag_iDevice_Separator_3, new string[]
                {
                    "",
                    Language.GetString(MyProject.Application.Culture_TW_Branch_Flag) ,
                    "",
                    "",
                    ""
                }, this.mDevice.iPath.SystemApplictionFolder);
                list.Add(item);
                item = this.CreateListviewItem(MyProject.Application.Media_Name, MyProject.Application.Media_Key, new string[]
                {
                    "",
                    Language.GetString(MyProject.Application.Media_Desc),
                    "",
                    "",
                    ""
                }, this.mDevice.iPath.MediaFolder);
                list.Add(item);
            }
            item = this.CreateListviewItem(this.GetDeviceHintText(), MyProject.Application.Folder4Many, new string[]
            {
                "",
                Language.GetString(MyProject.Application.Culture_CHS_Branch_Flag),
                "",
                "",
                ""
            }, MyProject.Application.JB_WithoutName1);
            list.Add(item);
            int num = list.Count;
            this.ClearListView(this.mListView);
            this.AddListViewItem(this.mListView, list);
            this.UpdateShowButtonStatus("");
            this.UpdateButtonStatus();
            this.UpdateListViewItemCount(num);
            if (this.mFileViewMode == View.LargeIcon)
            {
                BeginInvoke((Action<object>) this.UpdateThumbnailOther, this.mListView);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadOtherRootItems()
        {
            ListViewItem item = null;
            List<ListViewItem> list = new List<ListViewItem>();
            if (this.tvwLeft.Nodes[MyProject.Application.Culture_TW_Branch_Flag] != null && this.tvwLeft.Nodes[MyProject.Application.Culture_TW_Branch_Flag].Nodes[MyProject.Application.Culture_KR_Branch_Flag] != null)
            {
                item = this.CreateListviewItem(Language.GetString("fDevice200"), MyProject.Application.Charge_Result, new string[]
                {
                    "",
                    Language.GetString("fDevice200"),
                    "",
                    "",
                    ""
                }, MyProject.Application.Chg_Result);
                list.Add(item);
            }
            item = this.CreateListviewItem(Language.GetString("fDevice201"), MyProject.Application.ImPortant_Result, new string[]
            {
                "",
                Language.GetString("fDevice201"),
                "",
                "",
                ""
            }, this.mDevice.iPath.DocumentsFolder);
            list.Add(item);
            int num = list.Count;
            this.ClearListView(this.mListView);
            this.AddListViewItem(this.mListView, list);
            this.UpdateShowButtonStatus("");
            this.UpdateButtonStatus();
            this.UpdateListViewItemCount(num);
            if (this.mFileViewMode == View.LargeIcon)
            {
                BeginInvoke ((Action<object>)this.UpdateThumbnailOther, this.mListView);
            }
        }
    }
}
