/*
 * Sets up the file-browsing form for its mode (`mfrmType`) and loads its data. `InitListViews`
 * shows the top loading panel, builds the list views and collapses rows, columns and controls to
 * suit the mode. `StartLoadData` then runs `LoadData` from a background thread. `LoadData`
 * re-enters itself on the UI thread, calls the per-mode tree loader and hides the loading panel
 * that `InitListViews` showed. `InitDownloadEvents` hooks the form's handlers to the download
 * manager, install helper and package reader once. `SetTreeNode` selects a top-level tree node by
 * name and enables or disables the sharing controls based on whether it was found.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    public partial class frmFile
    {
        /// <summary>
        /// Registers three images under keys in `ilFileSharing` and three in the tree's image list,
        /// so nodes and items can refer to them by key; of the shown code, only the FileSharing
        /// branch of `InitListViews` calls this.
        /// </summary>
        private void LoadFileSharingImages()
        {
            ilFileSharing.Images.Add("imageKey1", (Image)quameVik.My.Resources.Resources.ResourceManager.GetObject("imageResource1"));
            ilFileSharing.Images.Add("imageKey2", (Image)quameVik.My.Resources.Resources.ResourceManager.GetObject("imageResource2"));
            ilFileSharing.Images.Add("imageKey3", (Image)quameVik.My.Resources.Resources.ResourceManager.GetObject("imageResource3"));

            tvwLeft.ImageAdd("imageKey4", (Image)quameVik.My.Resources.Resources.ResourceManager.GetObject("imageResource4"));
            tvwLeft.ImageAdd("imageKey5", (Image)quameVik.My.Resources.Resources.ResourceManager.GetObject("imageResource5"));
            tvwLeft.ImageAdd("imageKey6", (Image)quameVik.My.Resources.Resources.ResourceManager.GetObject("imageResource6"));
        }

        /// <summary>
        /// Lays the upload, export and delete buttons in a row, each 10 pixels right of the one
        /// before, on the new-folder button's top. For example, if `btnNewFolder.Right` is 100 and
        /// `btnUpload` is 60 wide, upload spans 110–170 and export starts at 180.
        /// </summary>
        private void ArrangeToolButtons()
        {
            // In these two modes the go-up button is hidden and new-folder takes its slot, so the
            // chain that follows starts further left; the Video case calls this with `mfrmType`
            // set to Video, so there only the chaining runs.
            if (mfrmType == FileFormType.FileSystem || mfrmType == FileFormType.UDisk)
            {
                btnGoUp.Visible = false;
                btnNewFolder.Left = btnGoUp.Left;
            }

            btnUpload.Location = new Point(btnNewFolder.Right + 10, btnNewFolder.Top);
            btnExport.Location = new Point(btnUpload.Right + 10, btnNewFolder.Top);
            btnDelete.Location = new Point(btnExport.Right + 10, btnNewFolder.Top);
        }

        private void InitListViews()
        {
            // `DoEvents` lets the loading panel paint before the rest of the setup and the load
            // take the UI thread.
            pnlTopLoading.Visible = true;
            pnlTopLoading.BringToFront();
            Application.DoEvents();

            // The no-app panel fills row 1 across every column but stays hidden until something
            // shows it.
            tlpMain.Controls.Add(pnlNoApp, 0, 1);
            tlpMain.SetColumnSpan(pnlNoApp, tlpMain.ColumnCount);
            pnlShowMask.Padding = Padding.Empty;
            pnlNoApp.BackColor = tlpMain.BackColor;
            pnlNoApp.Dock = DockStyle.Fill;
            lblNoApp.Font = Common.CreateFont("font1", 12f, FontStyle.Bold);
            lblNoAppInfo.Font = Common.CreateFont("font2", 12f, FontStyle.Regular);
            pnlNoApp.Visible = false;

            // Each mode creates only the list views it uses and adds them to `pnl_Container`;
            // UDisk creates no sharing view and FileSharing and Video no main list view.
            switch (mfrmType)
            {
                case FileFormType.FileSystem:
                    mListView = InitListViewForm(TreeNodeType.Other, imlFileSmall, imlFileLarge, null, true);
                    mSearchListView = InitListViewForm(TreeNodeType.FileSearch, imlSearchSmall, imlSearchLarge, null, true);
                    mFavoriteListView = InitListViewForm(TreeNodeType.MyFavorite, imlMedium, imlLarge, null, true);
                    mSharingListView = InitListViewForm(TreeNodeType.FileSharing, imlFileSmall, imlFileLarge, null, true);

                    pnl_Container.Controls.Add(mListView);
                    pnl_Container.Controls.Add(mSearchListView);
                    pnl_Container.Controls.Add(mFavoriteListView);
                    pnl_Container.Controls.Add(mSharingListView);

                    // A height of 0 collapses the top and bottom table rows; only FileSharing
                    // keeps the top row, at 33.
                    tlpMain.RowStyles[0].Height = 0f;
                    tlpMain.RowStyles[2].Height = 0f;
                    pnlSelectApp.Visible = false;

                    pnl_Container.Dock = DockStyle.Fill;
                    SetContainerLayout();
                    ShowDefaultView();
                    break;

                case FileFormType.UDisk:
                    mListView = InitListViewForm(TreeNodeType.Other, imlFileSmall, imlFileLarge, null, true);
                    mSearchListView = InitListViewForm(TreeNodeType.FileSearch, imlSearchSmall, imlSearchLarge, null, true);

                    pnl_Container.Controls.Add(mListView);
                    pnl_Container.Controls.Add(mSearchListView);

                    tlpMain.RowStyles[0].Height = 0f;
                    tlpMain.RowStyles[2].Height = 0f;
                    pnlSelectApp.Visible = false;
                    txtSearchFile.ShowMore = false;
                    break;

                // Document mode starts in large-icon view, with the matching button checked so the
                // toolbar agrees.
                case FileFormType.Document:
                    mFileViewMode = View.LargeIcon;
                    btnViewLargeIcon.Checked = true;
                    mSearchListView = InitListViewForm(TreeNodeType.FileSearch, imlSearchSmall, imlSearchLarge, null, true);
                    mSharingListView = InitListViewForm(TreeNodeType.FileSharing, imlFileSmall, imlFileLarge, null, true);

                    pnl_Container.Controls.Add(mSearchListView);
                    pnl_Container.Controls.Add(mSharingListView);

                    tlpMain.RowStyles[0].Height = 0f;
                    tlpMain.RowStyles[2].Height = 0f;
                    pnlFilePath.Visible = false;
                    txtSearchFile.ShowMore = false;

                    SetContainerLayout();
                    pnl_Container.Dock = DockStyle.Fill;
                    break;

                case FileFormType.FileSharing:
                    mSearchListView = InitListViewForm(TreeNodeType.FileSearch, imlSearchSmall, imlSearchLarge, null, true);
                    mSharingListView = InitListViewForm(TreeNodeType.FileSharing, imlFileSmall, imlFileLarge, null, true);

                    pnl_Container.Controls.Add(mSearchListView);
                    pnl_Container.Controls.Add(mSharingListView);

                    tlpMain.RowStyles[0].Height = 33f;
                    tlpMain.RowStyles[2].Height = 0f;
                    pnlSelectApp.Visible = false;
                    pnlFilePath.Visible = false;
                    txtSearchFile.ShowMore = false;

                    pnltbTuiBackground.Dock = DockStyle.Fill;
                    // The sharing path map is created only in this mode.
                    mSharingPaths = new Dictionary<FileSharingType, string>();
                    pnlFileSharing.Controls.Add(lblRefreshBottom);
                    pnlControl.Dock = DockStyle.Fill;
                    lblFileSharingNotify.Visible = true;
                    lblFileSharingNotify.BringToFront();
                    LoadFileSharingImages();
                    break;

                case FileFormType.Video:
                    mSearchListView = InitListViewForm(TreeNodeType.FileSearch, imlSearchSmall, imlSearchLarge, null, true);
                    mSharingListView = InitListViewForm(TreeNodeType.FileSharing, imlFileSmall, imlFileLarge, null, true);

                    pnl_Container.Controls.Add(mSearchListView);
                    pnl_Container.Controls.Add(mSharingListView);

                    tlpMain.RowStyles[0].Height = 0f;
                    tlpMain.RowStyles[2].Height = 0f;
                    // Video collapses the first two columns and hides the search box and tree,
                    // leaving only the list area.
                    tlpMain.ColumnStyles[0].Width = 0f;
                    tlpMain.ColumnStyles[1].Width = 0f;

                    pnlFilePath.Visible = false;
                    pnlSelectApp.Visible = false;
                    txtSearchFile.ShowMore = false;
                    ArrangeToolButtons();

                    txtSearchFile.Visible = false;
                    tvwLeft.Visible = false;

                    // With the search box hidden, the three view buttons shift right by the gap
                    // between the box's right edge and the large-icon button's. For example, box
                    // right 500 and button right 300 give an offset of 200. The offset is taken
                    // once, before any button moves, so the buttons keep their spacing.
                    int offset = txtSearchFile.Right - btnViewLargeIcon.Right;
                    btnViewLargeIcon.Location = new Point(btnViewLargeIcon.Left + offset, btnViewLargeIcon.Top);
                    btnViewDetails.Location = new Point(btnViewDetails.Left + offset, btnViewDetails.Top);
                    btnRefresh.Location = new Point(btnRefresh.Left + offset, btnRefresh.Top);
                    break;
            }
        }

        /// <summary>
        /// Called off the UI thread, this synchronously invokes itself on the UI thread and
        /// returns. The loader therefore always runs on the UI thread, and the calling thread
        /// blocks until it finishes.
        /// </summary>
        private void LoadData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(LoadData));
                return;
            }

            try
            {
                // FileSharing and Video share the same tree loader with the same argument.
                switch (mfrmType)
                {
                    case FileFormType.FileSystem:
                        // Only the device-tree load pumps pending messages before it starts.
                        Application.DoEvents();
                        LoadDeviceTree();
                        break;
                    case FileFormType.UDisk:
                        LoadUDiskTree();
                        break;
                    case FileFormType.Document:
                        LoadDocumentTypeTree();
                        break;
                    case FileFormType.FileSharing:
                        LoadFileSharingTree(false);
                        break;
                    case FileFormType.Video:
                        LoadFileSharingTree(false);
                        break;
                }

                // The loading panel is hidden when the loader returns, and also when it throws.
                pnlTopLoading.Visible = false;
                pnlTopLoading.SendToBack();
            }
            catch (Exception ex)
            {
                // A form closed during the load has no one left to tell.
                if (IsDisposed || Disposing)
                {
                    // Returning here skips hiding the panel and the message box, since the form's
                    // controls are disposed or being disposed.
                    return;
                }
                pnlTopLoading.Visible = false;
                pnlTopLoading.SendToBack();
                // The error text is shown owned by this form, and the form stays open.
                MessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// The caller returns at once. The thread is marked background so it does not keep the
        /// process alive at exit, while the load itself is marshalled back to the UI thread by
        /// `LoadData`.
        /// </summary>
        private void StartLoadData()
        {
            Thread thread = new Thread(new ThreadStart(LoadData));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The null check on `mDownloadManager` makes this run its body only once per form; later
        /// calls return without touching the subscriptions.
        /// </summary>
        private void InitDownloadEvents()
        {
            if (mDownloadManager != null)
                return;

            mDownloadManager = MultiThreadDownload.Instance();
            mInstallHelper = iPhoneInstallHelper.GetInstance(mDevice);
            mPackageReader = tbPlugins.PackageReader;

            // Each handler is removed before it is added, so with standard event semantics a
            // repeated subscription leaves one handler, not two.
            mDownloadManager.TaskAdd -= new TaskChangedHandler(OnTaskAdd);
            mDownloadManager.TaskAdd += new TaskChangedHandler(OnTaskAdd);
            mDownloadManager.TaskUpdate -= new TaskChangedHandler(OnTaskUpdate);
            mDownloadManager.TaskUpdate += new TaskChangedHandler(OnTaskUpdate);
            mDownloadManager.TaskStart -= new TaskChangedHandler(OnTaskStart);
            mDownloadManager.TaskStart += new TaskChangedHandler(OnTaskStart);
            mDownloadManager.TaskExist -= new TaskExistHandler(OnTaskExist);
            mDownloadManager.TaskExist += new TaskExistHandler(OnTaskExist);
            mDownloadManager.DownloadItemCallBack -= new MultiThreadDownloadHandler(OnDownloadItemCallBack);
            mDownloadManager.DownloadItemCallBack += new MultiThreadDownloadHandler(OnDownloadItemCallBack);
            mDownloadManager.TaskDelete -= new TaskChangedHandler(OnTaskDelete);
            mDownloadManager.TaskDelete += new TaskChangedHandler(OnTaskDelete);
            mDownloadManager.DownloadItemCompleted -= new MultiThreadDownloadCompletedHandler(OnDownloadItemCompleted);
            mDownloadManager.DownloadItemCompleted += new MultiThreadDownloadCompletedHandler(OnDownloadItemCompleted);
            mDownloadManager.TaskHasDownloadSucceed -= new TaskChangedHandler(OnTaskHasDownloadSucceed);
            mDownloadManager.TaskHasDownloadSucceed += new TaskChangedHandler(OnTaskHasDownloadSucceed);

            // Install progress and package reload completion are wired to the form alongside the
            // download events, so all three sources report to the same form.
            mInstallHelper.InstallEventHandler -= new iPhoneInstallHelper.InstallEventHandlerEventHandler(UpdateInstallStepsFromLatestItemInfo);
            mInstallHelper.InstallEventHandler += new iPhoneInstallHelper.InstallEventHandlerEventHandler(UpdateInstallStepsFromLatestItemInfo);

            mPackageReader.PackageReloadCompleted -= new IApplePackageReader.PackageReloadCompletedEventHandler(DownloadLatestItemFinished);
            mPackageReader.PackageReloadCompleted += new IApplePackageReader.PackageReloadCompletedEventHandler(DownloadLatestItemFinished);
        }

        /// <summary>
        /// Only top-level nodes are searched, by `Name`, and the first match wins if names repeat.
        /// </summary>
        public void SetTreeNode(string sku)
        {
            bool found = false;

            // If the tree is still empty, it waits once for about a second and then searches
            // whatever nodes exist; there is no retry after that.
            if (tvwLeft.Nodes.Count == 0)
                Utility.WaitSeconds(1d);

            foreach (TreeNode node in tvwLeft.Nodes)
            {
                if (node.Name == sku)
                {
                    tvwLeft.SelectedNode = node;
                    found = true;
                    break;
                }
            }

            // With no match, the selection and the sharing list's items are cleared so stale
            // content does not stay on screen.
            if (!found)
            {
                tvwLeft.SelectedNode = null;
                mSharingListView.Items.Clear();
            }

            // The control panel and sharing list are usable only when a node matching `sku` was
            // selected.
            pnlControl.Enabled = found;
            mSharingListView.Enabled = found;
        }
    }
}
