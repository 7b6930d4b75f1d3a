/*
 * Reports the download and install progress of one tracked package through the form's progress
 * bar, and handles the search box, path box, upload menu, tree clicks and refresh commands. The
 * field mLatestItemId ties the two flows together: InstallPackageIfLastedAvailable sets it, and
 * the download and install callbacks ignore any event for a different item. Setting mCancel asks
 * the installer to stop on the next install event for that item, and a finished install clears the
 * tracked id. Methods that can be called from worker threads re-invoke themselves on the UI thread
 * before they touch controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using quameVik.Components;
using quameVik.Device;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        /// <summary>
        /// Maps a download status to a translated message on the progress bar, always scaled to
        /// 100. DownloadFinish forces the bar to 100 whatever progress was passed, and Pause also
        /// calls UpdateTranslateStatus(true). Any status not listed here leaves the display
        /// unchanged.
        /// </summary>
        private void DownloadLatestItemSteps(DownloadStatus status, MultiThreadDownloadItem downloadItem = null, int progress = 0)
        {
            switch (status)
            {
                case DownloadStatus.PingItems:
                    ShowProgress(Language.GetString("Checking download item information..."), progress, 100L, ProgressAction.DownloadApp);
                    break;

                case DownloadStatus.PingedItems:
                    ShowProgress(Language.GetString("Check download item information finished."), progress, 100L, ProgressAction.DownloadApp);
                    break;

                case DownloadStatus.NoNetwork:
                // Both network-failure statuses share the same message.
                case DownloadStatus.FailedWithNoNetwokr:
                    ShowProgress(Language.GetString("You don't have network connect, please enable your network first."), progress, 100L, ProgressAction.DownloadApp);
                    break;

                case DownloadStatus.Pause:
                    ShowProgress(Language.GetString("Download Go on later"), progress, 100L, ProgressAction.DownloadApp);
                    this.UpdateTranslateStatus(true);
                    break;

                case DownloadStatus.DownloadFinish:
                    ShowProgress(Language.GetString("Done"), 100L, 100L, ProgressAction.DownloadApp);
                    break;

                case DownloadStatus.Downloading:
                    ShowProgress(Language.GetString("Downloading"), progress, 100L, ProgressAction.DownloadApp);
                    break;
            }
        }

        /// <summary>
        /// Forwards download events only when the item is software and its id matches
        /// mLatestItemId, so unrelated downloads do not move the bar. The id comparison is ordinal
        /// and case-sensitive.
        /// </summary>
        private void UpdateDownloadStepsFromLatestItemInfo(MultiThreadDownloadItem item, DownloadStatus status, int progress = 0)
        {
            if (item.ItemInfo.Class == ResourceClass.Software)
            {
                if (Operators.CompareString(this.mLatestItemId, item.ItemInfo.ItemId, false) == 0)
                {
                    this.DownloadLatestItemSteps(status, item, progress);
                }
            }
        }

        /// <summary>
        /// Handles installer events for the tracked item only, mapping each install state to a
        /// message and to the waiting flag of the progress bar.
        /// </summary>
        private void UpdateInstallStepsFromLatestItemInfo(object sender, InstallArgs args)
        {
            try
            {
                if (Operators.CompareString(this.mLatestItemId, args.PackageInfo.ItemId, false) == 0)
                {
                    // Cancellation is checked before the state switch, so an event that arrives
                    // after DoCancel still updates the display once, but args.Cancel tells the
                    // installer to stop.
                    if (this.mCancel)
                    {
                        args.Cancel = true;
                        this.UpdateTranslateStatus(true);
                    }
                    switch (args.InstallState)
                    {
                        case InstallState.Waiting:
                            this.pbarShowProgress.tbIsWaiting = true;
                            base.ShowProgress(Language.GetString("Prepare for download!"), 0L, 100L, ProgressAction.DownloadApp);
                            this.UpdateTranslateStatus(false);
                            break;

                        case InstallState.UnSucceed:
                            base.ShowProgress(args.ErrorMsg, (long)args.TransferProgress, 100L, ProgressAction.DownloadApp);
                            break;

                        case InstallState.UnZipping:
                            this.pbarShowProgress.tbIsWaiting = false;
                            this.ShowProgress(Language.GetString("Download firmware:"), (long)args.TransferProgress, 100L, ProgressAction.DownloadApp);
                            break;

                        case InstallState.Transfering:
                            this.pbarShowProgress.tbIsWaiting = true;
                            base.ShowProgress(Language.GetString("Firmware ping start"), (long)args.TransferProgress, 100L, ProgressAction.DownloadApp);
                            break;

                        // Clearing mLatestItemId here makes later events for the same item fall
                        // outside the filter above; ReloadNode then rebuilds the file sharing view
                        // so the newly installed app can appear.
                        case InstallState.Succeed:
                            this.pbarShowProgress.tbIsWaiting = false;
                            this.ShowProgress(Language.GetString("Install finished!"), 100L, 100L, ProgressAction.DownloadApp);
                            this.mLatestItemId = "";
                            this.UpdateTranslateStatus(true);
                            this.ReloadNode();
                            break;

                        case InstallState.CancelInstall:
                            this.ShowProgress(args.ErrorMsg, (long)args.TransferProgress, 100L, ProgressAction.DownloadApp);
                            break;

                        case InstallState.CheckFamilySharingStatus:
                            this.ShowProgress(Language.GetString("Checking FW version information..."), (long)args.TransferProgress, 100L, ProgressAction.DownloadApp);
                            break;

                        case InstallState.Ready2Install:
                            ShowProgress(Language.GetString("Firmware ping done!"), (long)args.TransferProgress, 100L, ProgressAction.DownloadApp);
                            break;

                        // Same reset as Succeed, but the tree is not reloaded.
                        case InstallState.AllInstallCompleted:
                            pbarShowProgress.tbIsWaiting = false;
                            ShowProgress(Language.GetString("Done"), 100L, 100L, ProgressAction.DownloadApp);
                            this.mLatestItemId = "";
                            this.UpdateTranslateStatus(true);
                            break;
                    }
                }
            }
            catch (Exception exception1)
            {
            }
        }

        /// <summary>
        /// Starts the install only when the finished archive directory matches this form's name
        /// followed by the device identifier, compared without regard to case. For a form named
        /// "frmFile" and device "ABC", "frmfileabc" matches. Other directories are ignored, which
        /// keeps other forms' downloads from starting an install here.
        /// </summary>
        private void DownloadLatestItemFinished(List<quameVik.CoreFoundation.PackageInfo> lstPackages, string archiveDirectory)
        {
            string strArchiveDirectory = this.Name + this.mDevice.Identifier;
            if (string.Compare(archiveDirectory, strArchiveDirectory.ToLower(), true) != 0)
            {
                return;
            }
            this.InstallPackageIfLastedAvailable();
        }

        private void InstallPackageIfLastedAvailable()
        {
            PackageInfo packageInfo;
            // Callers may be on a download thread, so the method re-runs itself on the UI thread
            // and returns.
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(this.InstallPackageIfLastedAvailable));
                return;
            }
            // Only the ItemId of this object is read further down: it becomes mLatestItemId, which
            // the progress callbacks use as their filter. The id depends on the file sharing type,
            // and for iPad on whether the product type starts with "iPad3,"; any other type keeps
            // "103".
            packageInfo = new PackageInfo();
            packageInfo.ItemId = "103";
            packageInfo.DeviceId = this.mDevice.Identifier;
            switch (this.mFileSharingType)
            {
                case FileSharingType.iPhone:
                case FileSharingType.iPod:
                case FileSharingType.iPhone4:
                case FileSharingType.iPod4:
                case FileSharingType.iPhone5:
                    packageInfo.ItemId = "102";
                    this.SetAppParameter(packageInfo, "32212");
                    break;

                case FileSharingType.iPad:
                    if (this.mDevice.ProductType.Trim().StartsWith("iPad3,"))
                    {
                        packageInfo.ItemId = "1002";
                        packageInfo.Name = "iPad2 => iPad3";
                    }
                    else
                    {
                        packageInfo.ItemId = "1001";
                        packageInfo.Name = "iPad2 => iPad3";
                    }
                    break;
            }
            this.mLatestItemId = packageInfo.ItemId;
            // The lookup runs first with the flag true, then retries with it false. If neither
            // finds a local package the method returns without installing, but mLatestItemId stays
            // set.
            PackageInfo _GetPackageInfoFromLocalPackages = this.GetPackageInfoFromLocalPackages(this.mApplication, this.GetDefaultIdentify(this.mFileSharingType, this.mDevice.ProductType), true, "");
            if (_GetPackageInfoFromLocalPackages == null)
            {
                _GetPackageInfoFromLocalPackages = this.GetPackageInfoFromLocalPackages(this.mApplication, this.GetDefaultIdentify(this.mFileSharingType, this.mDevice.ProductType), false, "");
            }
            if (_GetPackageInfoFromLocalPackages == null)
            {
                return;
            }
            this.mInstallHelper.InstallApplication(new List<PackageInfo> { _GetPackageInfoFromLocalPackages }, false);
        }

        /// <summary>
        /// On Return in a non-empty search box, picks the AFC handle and root path for the current
        /// view, then starts the search. Typing is ignored while the progress bar is visible.
        /// </summary>
        private void SearchTextBoxReturn(object sender, KeyEventArgs e)
        {
            if (this.pbarShowProgress.Visible)
            {
                return;
            }
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            if (this.txtSearchFile.Text.Length <= 0)
            {
                return;
            }
            // The checks run in order, so a Document form or node wins over the FileSharing test.
            // FileSharing and Video searches need a selected tree node, because their root is the
            // selected app id.
            if (this.mfrmType == FileFormType.Document || this.mTreeNodeType == TreeNodeType.Document)
            {
                this.mSearchAfcHandle = this.miTunesFileSharingAfc;
                this.mSearchRootPath = this.mFileSharingType.ToString();
            }
            else if (this.mfrmType == FileFormType.FileSharing || this.mfrmType == FileFormType.Video || this.mTreeNodeType == TreeNodeType.FileSharing)
            {
                if (this.tvwLeft.SelectedNode == null)
                {
                    return;
                }
                this.mSearchAfcHandle = this.miTunesFileSharingAfc;
                this.mSearchRootPath = this.mSelectedSharingAppId;
            }
            else if (this.mfrmType == FileFormType.UDisk)
            {
                this.mSearchAfcHandle = this.mDevice.DefaultAfcHandle;
                this.mSearchRootPath = this.mDevice.iPath.DocumentsFolder;
            }
            else
            {
                this.mSearchAfcHandle = this.mDevice.DefaultAfcHandle;
                this.mSearchRootPath = "/";
            }
            // The flag and text are set before StartSearch, which is called last.
            this.mSearchStarted = true;
            this.mSearchText = this.txtSearchFile.Text;
            this.StartSearch();
        }

        /// <summary>
        /// Only raises mCancel; the install handler reads it on the next event for the tracked
        /// item. Setting row 2 of tlpMain to zero height collapses that row.
        /// </summary>
        private void DoCancel(object sender, System.EventArgs e)
        {
            this.mCancel = true;
            this.pbarShowProgress.tbIsWaiting = false;
            this.tlpMain.RowStyles[2].Height = 0f;
        }

        /// <summary>
        /// Reloads the sharing tree first, so the file list is refreshed against the updated tree.
        /// </summary>
        private void DoRefresh(Object sender, System.EventArgs e)
        {
            this.LoadFileSharingTree(true);
            this.RefreshFileList(this.mFileSharingNodeText);
        }

        private void DoUpload(Object sender, System.EventArgs e)
        {
            object objectValue = RuntimeHelpers.GetObjectValue(this.mnuUpload);
            tbSearch searchControl = this.txtSearchFile;
            // The menu opens 10 pixels in from the left of the search box, 4 pixels above its
            // bottom edge. The checked block makes an overflowing subtraction throw instead of
            // wrapping.
            Point btnUploadLocation = new Point(10, checked(this.txtSearchFile.Height - 4));
            ((ContextMenuStrip)objectValue).Show(searchControl, btnUploadLocation);
        }

        /// <summary>
        /// Normalises the typed path before entering it: an empty box becomes "/", and a trailing
        /// slash is trimmed, so "/Documents/" becomes "/Documents". The length test keeps a lone
        /// "/" from being trimmed to an empty string.
        /// </summary>
        private void PathTextBoxReturn(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.txtFilePath.Text))
            {
                this.txtFilePath.Text = "/";
            }
            if (this.txtFilePath.Text.Length > 1)
            {
                this.txtFilePath.Text = this.txtFilePath.Text.TrimEnd('/');
            }
            this.EnterFolder(this.txtFilePath.Text);
        }

        /// <summary>
        /// Stops any running search and clears mSearchStarted, which SearchTextBoxReturn sets.
        /// </summary>
        private void DoSearchFile(object sender, System.EventArgs e)
        {
            this.StopSearch();
            this.mSearchStarted = false;
        }

        /// <summary>
        /// For Document and FileSharing nodes, ShowFileSharingNode takes the node by reference and
        /// may replace it, so the result is written back as the selection. Other node types do
        /// nothing.
        /// </summary>
        private void OnNodeMouseClick(object sender, System.EventArgs e)
        {
            TreeNode selectedNode = (this.tvwLeft.SelectedNode);
            if (selectedNode == null)
            {
                return;
            }
            TreeNodeType treeNodeType = GetTreeNodeType(selectedNode);
            if (treeNodeType == TreeNodeType.Document)
            {
                selectedNode = this.tvwLeft.SelectedNode;
                this.ShowFileSharingNode(treeNodeType, ref selectedNode);
                this.tvwLeft.SelectedNode = selectedNode;
            }
            else if (treeNodeType == TreeNodeType.FileSharing)
            {
                selectedNode = this.tvwLeft.SelectedNode;
                this.ShowFileSharingNode(treeNodeType, ref selectedNode);
                this.tvwLeft.SelectedNode = selectedNode;
            }
        }

        private void DoFreeCaches(object sender, System.EventArgs e)
        {
            this.AbortLoadThreads();
        }

        /// <summary>
        /// Marshals to the UI thread, then marks the sharing apps as not loaded and changed and
        /// empties the cached packages so they are fetched again. Only then is the selected node
        /// redisplayed as a Document node; with no selection the caches are still reset.
        /// </summary>
        private void ReloadNode()
        {
            TreeNode selectedNode;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ReloadNode));
                return;
            }
            this.mSharingAppsLoaded = false;
            this.mSharingAppsChanged = true;
            this.mFileSharingPackages.Clear();
            selectedNode = this.tvwLeft.SelectedNode;
            if (selectedNode != null)
            {
                this.ShowFileSharingNode(TreeNodeType.Document, ref selectedNode);
            }
        }

        /// <summary>
        /// The sender is cast to ToolStripMenuItem, so any other sender throws. Menu items are
        /// matched by Name with an ordinal, case-sensitive comparison.
        /// </summary>
        private void DoChangedTab(object sender, System.EventArgs e)
        {
            ToolStripMenuItem source = (ToolStripMenuItem)sender;
            // Clicking the top item while it is checked unchecks tsmiSearchFolder.
            if ((Operators.CompareString(source.Name, tsmiSearchFolderTop.Name, false) == 0 && this.tsmiSearchFolderTop.Checked))
            {
                tsmiSearchFolder.Checked = false;
            }
            // Clicking tsmiSearchFolder while the top item is checked unchecks the top item.
            if ((Operators.CompareString(source.Name, tsmiSearchFolder.Name, false) == 0 && this.tsmiSearchFolderTop.Checked))
            {
                this.tsmiSearchFolderTop.Checked = false;
            }
        }
    }
}
