using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    /// <summary>
    /// The file screen's state and the members its parts call but none of them holds, written from
    /// those calls.
    /// </summary>
    public partial class frmFile : frmFileBase
    {
        private FileFormType mfrmType;
        private TreeNodeType mTreeNodeType = TreeNodeType.Device;
        private string mCurrentSelectPath = "";
        private tbListView mListView;
        private tbListView mSearchListView;
        private tbListView mFavoriteListView;
        private tbListView mSharingListView;
        private ImageList imlFileSmall;
        private ImageList imlFileLarge;
        private ImageList imlSearchSmall;
        private ImageList imlSearchLarge;
        private ImageList ilFileSharing;
        // List and large-icon modes: of the files, and of the app and file-sharing lists.
        private View mFileViewMode = View.Details;
        private View mAppViewMode = View.Details;
        // The file-sharing apps by identifier, the one selected and its AFC connection.
        private Dictionary<string, FileSharingPackageInfo> mFileSharingPackages = new Dictionary<string, FileSharingPackageInfo>();
        private string mSelectedSharingAppId = "";
        private IntPtr miTunesFileSharingAfc = IntPtr.Zero;
        private HouseArrestType mHouseArrestType = HouseArrestType.Document;
        private bool mSharingAppsLoaded;
        private bool mSharingNodesAdded;
        private bool mSharingAppsChanged;
        private string mFileSharingNodeText = "";
        // The document type shown and the app chosen for each type.
        private FileSharingType mFileSharingType = FileSharingType.MyWord;
        private Dictionary<FileSharingType, string> mSharingAppByType = new Dictionary<FileSharingType, string>();
        private Dictionary<FileSharingType, string> mSharingPaths;
        private string mSharingTipText = "";
        // Tree labels.
        private string mDocumentsText;
        private string nIJEpS1eSg;
        private string mInstallousText;
        private string mCydiaText;
        private string mApplicationText;
        private string UrDEupktxj;
        private string qz;
        private bool Ix8EQ0ncbS;
        // Search: its root, text, AFC connection, thread and state.
        private string mSearchStartPath = "";
        private string mSearchRootPath = "";
        private string mSearchText = "";
        private IntPtr mSearchAfcHandle = IntPtr.Zero;
        private Thread mSearchThread;
        private bool mSearchStarted;
        private bool mIsSearching;
        // Folder loading threads by path, and by node type.
        private Dictionary<string, Thread> mPathLoadThreads = new Dictionary<string, Thread>();
        private Dictionary<TreeNodeType, Thread> mNodeTypeLoadThreads = new Dictionary<TreeNodeType, Thread>();
        // The item to select once its folder is loaded.
        private string mItemToSelect = "";
        // Favourites: the database, its paths and whether the list is loaded.
        private MusicDB mMusicDB;
        private List<string> mFavoritePaths = new List<string>();
        private bool mFavoritesLoaded;
        private CreateItemType mCreateItemType = CreateItemType.Null;
        // Where device files are copied to be shown on the computer.
        private string mTempFolder;
        private bool mCancel;
        private bool mIsUpload;
        private bool mIsDownload;
        private DataObject mDataObject;
        private List<string> mDownloadFiles = new List<string>();
        // The splitter between tree and list: dragging, where it started, the narrowest column.
        private bool mSplitterDragging;
        private System.Drawing.Point mSplitterDragStart;
        private int mMinPaneWidth = 100;
        private MultiThreadDownload mDownloadManager;
        private iPhoneInstallHelper mInstallHelper;
        private IApplePackageReader mPackageReader;
        // The item id of the latest app being downloaded and installed.
        private string mLatestItemId = "";
        private Form mParentForm;

        private readonly string DEF_TAG_FILESHARING = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62262);
        private static readonly string DEF_FLAG_DIRECTORY = ListViewItemType.Folder.ToString();

        /// <summary>
        /// The hidden strings .4.Designer reads as MyProject.Application fields (node keys, list
        /// texts, paths); like the other hidden-string lookups of this build, each answers empty.
        /// </summary>
        private static class MyProject
        {
            internal static class Application
            {
                internal static readonly string Apath_Flag_iDevice_Separator = string.Empty;
                internal static readonly string Apath_Flag_iDevice_Separator_3 = string.Empty;
                internal static readonly string Charge_Result = string.Empty;
                internal static readonly string Chg_Result = string.Empty;
                internal static readonly string Culture_Branch_Flag = string.Empty;
                internal static readonly string Culture_CHS_Branch_Flag = string.Empty;
                internal static readonly string Culture_JP_Branch_Flag = string.Empty;
                internal static readonly string Culture_KR_Branch_Flag = string.Empty;
                internal static readonly string Culture_TW_Branch_Flag = string.Empty;
                internal static readonly string DeviceRoot_Desc = string.Empty;
                internal static readonly string DeviceRoot_Key = string.Empty;
                internal static readonly string DeviceRoot_Name = string.Empty;
                internal static readonly string DeviceRoot_Path = string.Empty;
                internal static readonly string Folder4Many = string.Empty;
                internal static readonly string Folder_Language_Folder = string.Empty;
                internal static readonly string ImPortant_Result = string.Empty;
                internal static readonly string JB_CN_Branch_Flag = string.Empty;
                internal static readonly string JB_NameDotSuffix = string.Empty;
                internal static readonly string JB_WithoutName = string.Empty;
                internal static readonly string JB_WithoutName1 = string.Empty;
                internal static readonly string Media_Desc = string.Empty;
                internal static readonly string Media_Key = string.Empty;
                internal static readonly string Media_Name = string.Empty;
                internal static readonly string MobileInstallation1 = string.Empty;
                internal static readonly string SystemRoot_Desc = string.Empty;
                internal static readonly string SystemRoot_Key = string.Empty;
                internal static readonly string SystemRoot_Name = string.Empty;
                internal static readonly string SystemRoot_Path = string.Empty;
            }
        }

        public frmFile(IApplication application, iPhoneDevice device, FileFormType frmType) : this()
        {
            this.mApplication = application;
            this.mDevice = device;
            this.Language = application.Language;
            this.mfrmType = frmType;
            this.mTempFolder = (string)ConcatStrings(GetTempFolder(), "\\");
            CheckFolder(this.mTempFolder);
            this.mMusicDB = (MusicDB)GetMusicDB();
            AttachControlQueryContinueDrag(this, new QueryContinueDragEventHandler(this.mListView_QueryContinueDrag));
            AttachControlKeyDown(this, new KeyEventHandler(this.frmFile_KeyDown));
            AttachFormShown(this, new EventHandler(this.frmFile_Shown));
            this.KeyPreview = true;
        }

        /// <summary>
        /// The images are filled and the lists built before the form is shown.
        /// </summary>
        protected override void BeforeFormShow()
        {
            base.BeforeFormShow();
            InitImageList();
            InitializeImageLists();
            InitViewState();
            InitListViews();
            ArrangeToolButtons();
            SetApplicationEvents(true);
        }

        /// <summary>
        /// The device is read once the form is shown; the loading thread hands its work back to
        /// the form's thread.
        /// </summary>
        private void frmFile_Shown(object sender, EventArgs e)
        {
            StartLoadData();
        }

        /// <summary>
        /// The repository holds no resource stream for the designer's image lists: each of their
        /// images is a blank placeholder of the list's size.
        /// </summary>
        private static void AddPlaceholderImages(ImageList list, int count)
        {
            for (int i = 0; i < count; i++)
            {
                list.Images.Add(new System.Drawing.Bitmap(list.ImageSize.Width, list.ImageSize.Height));
            }
        }

        private void LoadData(bool reload)
        {
            if (mfrmType == FileFormType.FileSharing || mfrmType == FileFormType.Video)
            {
                LoadFileSharingTree(reload);
                return;
            }
            LoadData();
        }

        private bool IsSimpleMode()
        {
            return mfrmType != FileFormType.FileSystem;
        }

        private bool IsViewStateEnabled()
        {
            return mfrmType == FileFormType.FileSystem || mfrmType == FileFormType.UDisk;
        }

        private iPhoneDevice CurrentDevice
        {
            get { return mDevice; }
        }

        private bool IsJailbroken(iPhoneDevice device)
        {
            return device.Jailbreaked;
        }

        private TreeNodeType GetTreeNodeType(TreeNode node)
        {
            if (node != null && node.Tag is TreeNodeType)
            {
                return (TreeNodeType)node.Tag;
            }
            return TreeNodeType.Other;
        }

        private IntPtr GetAfcHandle()
        {
            return GetAfcHandle(mTreeNodeType);
        }

        private IntPtr GetAfcHandle(TreeNodeType nodeType)
        {
            if (nodeType == TreeNodeType.FileSearch)
            {
                return mSearchAfcHandle;
            }
            if (nodeType == TreeNodeType.FileSharing || nodeType == TreeNodeType.Document)
            {
                return miTunesFileSharingAfc;
            }
            return mDevice.DefaultAfcHandle;
        }

        private bool IsCurrentFileSharingContainsHome()
        {
            return miTunesFileSharingAfc != IntPtr.Zero;
        }

        /// <summary>
        /// A tree key is a device path; keys of file-sharing apps have no folder part.
        /// </summary>
        private string CorrectPath(string path)
        {
            return mFileSharingPackages.ContainsKey(path.TrimEnd('/')) ? "/" : path;
        }

        private bool IsImageFile(string path)
        {
            string ext = Path.GetExtension(path).ToLower();
            return ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".bmp";
        }

        private bool IsPlistFile(string path)
        {
            return path.ToLower().EndsWith(".plist");
        }

        /// <summary>
        /// The image key of a list item: the folder image, or the file's extension whose icon is
        /// added to the lists on first use.
        /// </summary>
        private string GetExtension(string path, bool largeIcon, bool isFolder)
        {
            if (isFolder)
            {
                return "imgFolder";
            }
            string ext = Path.GetExtension(path).ToLower();
            if (ext.Length == 0)
            {
                ext = ".";
            }
            AddFileIcon(ext, "False");
            AddFileIconSecondary(ext, "False");
            return ext;
        }

        private ListViewItem CreateListviewItem(string path, iPhoneFileInfo info, bool largeIcon, bool showPath, bool favorite, string key)
        {
            bool isFolder = info != null && info.isDirectory;
            ListViewItem item = new ListViewItem();
            item.Name = path;
            item.Text = Path.GetFileName(path.TrimEnd('/'));
            item.ImageKey = GetExtension(path, largeIcon, isFolder);
            item.Tag = isFolder ? ListViewItemType.Folder : ListViewItemType.File;
            ListViewItem.ListViewSubItem size = item.SubItems.Add(isFolder || info == null ? "" : Utility.FormatFileSize(info.st_size));
            size.Tag = info == null ? 0L : info.st_size;
            ListViewItem.ListViewSubItem date = item.SubItems.Add(info == null ? "" : info.st_mtime.ToString("yyyy-MM-dd HH:mm"));
            // Favourites keep the key they are stored under.
            date.Tag = favorite ? key : path;
            item.SubItems.Add(isFolder ? Language.GetString("lvwDocument.folder") : Path.GetExtension(path));
            item.SubItems.Add(showPath ? path : "");
            return item;
        }

        private ListViewItem CreateListviewItem(string text, string imageKey, string[] subItems, string path)
        {
            ListViewItem item = new ListViewItem(text);
            item.Name = path;
            item.ImageKey = imageKey;
            item.Tag = ListViewItemType.Folder;
            for (int i = 1; i < subItems.Length; i++)
            {
                item.SubItems.Add(subItems[i]);
            }
            return item;
        }

        /// <summary>
        /// Empties a list; called from the loading threads as well.
        /// </summary>
        private void ClearListView(ListView lvw)
        {
            if (lvw.InvokeRequired)
            {
                lvw.Invoke(new Action<ListView>(ClearListView), lvw);
                return;
            }
            lvw.Items.Clear();
        }

        private void AddSearchItem(ListViewItem item)
        {
            AddListViewItem(mSearchListView, new List<ListViewItem> { item });
        }

        private TreeNode CreateTreeNode(string path, string text, TreeNodeType nodeType)
        {
            TreeNode node = new TreeNode(text);
            node.Name = path;
            node.ImageKey = "imgFolder";
            node.SelectedImageKey = "imgFolderOpen";
            node.Tag = nodeType == TreeNodeType.Device || nodeType == TreeNodeType.Common || nodeType == TreeNodeType.FileSystem ? TreeNodeType.Other : nodeType;
            return node;
        }

        private void AddTreeNode(TreeNode parent, TreeNode node)
        {
            if (parent != null && !parent.Nodes.ContainsKey(node.Name))
            {
                parent.Nodes.Add(node);
            }
        }

        private void AddTreeNodeList(TreeNode parent, List<TreeNode> nodes)
        {
            if (tvwLeft.InvokeRequired)
            {
                tvwLeft.Invoke(new Action<TreeNode, List<TreeNode>>(AddTreeNodeList), parent, nodes);
                return;
            }
            tvwLeft.BeginUpdate();
            foreach (TreeNode node in nodes)
            {
                AddTreeNode(parent, node);
                AddPlaceholderNode(node);
            }
            tvwLeft.EndUpdate();
        }

        /// <summary>
        /// Empties a node's children before they are read again.
        /// </summary>
        private void ClearTreeNode(TreeNode node)
        {
            if (tvwLeft.InvokeRequired)
            {
                tvwLeft.Invoke(new Action<TreeNode>(ClearTreeNode), node);
                return;
            }
            node.Nodes.Clear();
        }

        /// <summary>
        /// A renamed folder's node and the nodes below it take the new path.
        /// </summary>
        private void UpdateTreeNode(string oldPath, string newPath)
        {
            foreach (TreeNode node in tvwLeft.Nodes.Find(oldPath, true))
            {
                node.Name = newPath;
                node.Text = Path.GetFileName(newPath);
                foreach (TreeNode child in node.Nodes.Find("", true))
                {
                    child.Name = newPath + child.Name.Substring(oldPath.Length);
                }
            }
        }

        /// <summary>
        /// Opens a folder: its node is selected, the folders above it read into the tree first.
        /// </summary>
        private void EnterFolder(string path)
        {
            TreeNode[] nodes = tvwLeft.Nodes.Find(path, true);
            if (nodes.Length > 0)
            {
                tvwLeft.SelectedNode = nodes[0];
                return;
            }
            ThreadPara para = new ThreadPara(Guid.NewGuid().ToString("N"), path, "", mTreeNodeType, true, false, true);
            mCurrentSelectPath = path;
            txtFilePath.Text = path;
            Thread thread = new Thread(new ParameterizedThreadStart(this.LoadPathThread));
            thread.IsBackground = true;
            thread.Start(para);
        }

        /// <summary>
        /// Lists a folder that has no node in the tree.
        /// </summary>
        private void LoadPathThread(object state)
        {
            try
            {
                ThreadPara para = (ThreadPara)state;
                IntPtr afcHandle = GetAfcHandle();
                List<ListViewItem> folderItems = new List<ListViewItem>();
                List<ListViewItem> fileItems = new List<ListViewItem>();
                ListView listView = GetCurrentListView();
                foreach (string file in mDevice.GetFiles(afcHandle, para.Path, true))
                {
                    string path = para.Path.TrimEnd('/') + "/" + file;
                    iPhoneFileInfo info = null;
                    mDevice.IsDirectory(afcHandle, path, ref info);
                    ListViewItem item = CreateListviewItem(path, info, listView.View == View.LargeIcon, false, false, "");
                    (info != null && info.isDirectory ? folderItems : fileItems).Add(item);
                }
                ClearListView(listView);
                AddListViewItem(listView, folderItems);
                AddListViewItem(listView, fileItems);
                UpdateListViewItemCount(folderItems.Count + fileItems.Count);
            }
            catch (Exception ex)
            {
                Common.LogException(ex.ToString());
            }
        }

        /// <summary>
        /// Before a node's contents are shown: its path and type become current, its list is brought
        /// to the front, and a running search or load of another path is stopped.
        /// </summary>
        private void PrepareNodeSelect()
        {
            TreeNode node = tvwLeft.SelectedNode;
            if (node == null)
            {
                return;
            }
            AbortCurrentPathThread();
            mTreeNodeType = GetTreeNodeType(node);
            mCurrentSelectPath = node.Name;
            txtFilePath.Text = node.Name;
            ListView listView = GetCurrentListView();
            if (listView != null)
            {
                listView.BringToFront();
            }
            UpdateButtonStatus();
        }

        private void PrepareFolderLoad()
        {
            pnlTopLoading.Visible = false;
            lblLoading.Visible = true;
        }

        private void HideLoadingStatus()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HideLoadingStatus));
                return;
            }
            lblLoading.Visible = false;
        }

        private void LoadNodeCompleted(ThreadPara para, TreeNode node)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ThreadPara, TreeNode>(LoadNodeCompleted), para, node);
                return;
            }
            if (para.LoadTree)
            {
                node.Expand();
            }
            if (mItemToSelect.Length > 0)
            {
                SelectListViewItem();
            }
        }

        private void ResetListView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ResetListView));
                return;
            }
            GetCurrentListView().Items.Clear();
            UpdateListViewItemCount(0);
        }

        private void ResetStatus()
        {
            HideLoadingStatus();
            UpdateButtonStatus();
        }

        private void SetListViewStyle(ListView listView, View view)
        {
            if (listView.InvokeRequired)
            {
                listView.Invoke(new Action<ListView, View>(SetListViewStyle), listView, view);
                return;
            }
            listView.View = view;
        }

        /// <summary>
        /// Enables the toolbar and menu for what is selected.
        /// </summary>
        private void UpdateButtonStatus()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateButtonStatus));
                return;
            }
            bool inFolder = mTreeNodeType != TreeNodeType.Device && mTreeNodeType != TreeNodeType.Common && mTreeNodeType != TreeNodeType.FileSystem && mTreeNodeType != TreeNodeType.MyFavorite;
            bool selected = HasSelection();
            btnDelete.Enabled = selected;
            btnExport.Enabled = selected;
            btnUpload.Enabled = inFolder && mTreeNodeType != TreeNodeType.FileSearch;
            btnNewFolder.Enabled = inFolder && mTreeNodeType != TreeNodeType.FileSearch;
            tsmiDelete.Enabled = selected;
            tsmiDownLoadToPC.Enabled = selected;
            tsmiRename.Enabled = CanModifySelection();
            tsmiUploadToPhone.Enabled = btnUpload.Enabled;
            tsmiCopyFromPC.Enabled = CanPaste();
            btnGoUp.Enabled = tvwLeft.SelectedNode != null && tvwLeft.SelectedNode.Parent != null;
        }

        private void NewMessage(string path)
        {
            UpdateMainLableText(path);
        }

        private void ShowFileProperty()
        {
            ListView listView = GetCurrentListView();
            NewMessage(listView.SelectedItems.Count > 0 ? listView.SelectedItems[0].Name : mCurrentSelectPath);
        }

        private void UpdateMainLableText(string text)
        {
            if (lblBottomMessage.InvokeRequired)
            {
                lblBottomMessage.Invoke(new Action<string>(UpdateMainLableText), text);
                return;
            }
            lblBottomMessage.Text = text;
        }

        private void RaiseProgressEvent(string text, long finished, long total, ProgressAction action)
        {
            ShowProgress(text, finished, total, action);
        }

        private void RaiseRequestMyDeviceView(object sender, EventArgs e)
        {
            mFavoritesLoaded = false;
        }

        private void UpdateTranslateStatus(bool stransing)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(UpdateTranslateStatus), stransing);
                return;
            }
            pbarShowProgress.Visible = !stransing;
            btnAbrot.Visible = !stransing;
            if (stransing)
            {
                lblCurrentFile.Text = mCurrentSelectPath;
            }
        }

        private void SetUploadStatus(bool state)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetUploadStatus), state);
                return;
            }
            btnUpload.Enabled = state;
            btnDelete.Enabled = state;
            btnExport.Enabled = state;
            btnNewFolder.Enabled = state;
        }

        /// <summary>
        /// The panels over the list while file-sharing apps load: the mask, and on it no app, no
        /// document app, loading, a too old device, or a failed connection.
        /// </summary>
        private void SetToolbarButtons(bool showMask, bool noApp, bool noDocumentApp, bool loading, bool versionTooLow, bool loadFailure)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool, bool, bool, bool, bool, bool>(SetToolbarButtons), showMask, noApp, noDocumentApp, loading, versionTooLow, loadFailure);
                return;
            }
            pnlShowMask.Visible = showMask;
            if (showMask)
            {
                pnlShowMask.BringToFront();
            }
            lblNoInstallAppDescription.Visible = noApp;
            pnlDocument.Visible = noDocumentApp;
            pnlLoading.Visible = loading;
            picDeviceVersionIsTooLow.Visible = versionTooLow;
            lblDeviceVersionIsTooLow.Visible = versionTooLow;
            pnlLoadAfcFailure.Visible = loadFailure;
        }

        private void SetDocumentLoading(bool loaded, TreeNode node)
        {
            SetToolbarButtons(!loaded, false, false, !loaded, false, false);
        }

        /// <summary>
        /// Lists the files of the folder at path with the current connection.
        /// </summary>
        private void RefreshFileList(string path)
        {
            TreeNode[] nodes = tvwLeft.Nodes.Find(path, true);
            if (nodes.Length > 0)
            {
                LoadTreeNode(nodes[0], true, false);
            }
        }

        private void RefreshTreeChildren(string path)
        {
            TreeNode[] nodes = tvwLeft.Nodes.Find(path, true);
            if (nodes.Length > 0)
            {
                LoadTreeNode(nodes[0], false, true);
            }
        }

        private void RefreshAppFiles(string identifier, string selected)
        {
            mCurrentSelectPath = identifier;
        }

        private void SetContainerLayout()
        {
            pnl_Container.Dock = DockStyle.Fill;
            pnl_Container.BringToFront();
        }

        private void ShowDefaultView()
        {
            mListView.BringToFront();
        }

        private void ExportFileList()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "*.txt|*.txt";
            dialog.FileName = Path.GetFileName(mCurrentSelectPath.TrimEnd('/')) + ".txt";
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            using (StreamWriter writer = new StreamWriter(dialog.FileName))
            {
                WriteFileList(mCurrentSelectPath, writer);
            }
        }

        private void UploadToPhoneThread(ref List<string> files)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(this.UploadToPhone));
            thread.IsBackground = true;
            thread.Start(new object[] { mCurrentSelectPath, new List<string>(files), GetAfcHandle() });
        }

        /// <summary>
        /// Copies the files and folders to the current folder and lists it again.
        /// </summary>
        private void UploadToPhone(object state)
        {
            try
            {
                object[] args = (object[])state;
                string folder = (string)args[0];
                IntPtr afcHandle = (IntPtr)args[2];
                mIsUpload = true;
                mCancel = false;
                UpdateTranslateStatus(false);
                foreach (string file in (List<string>)args[1])
                {
                    if (mCancel)
                    {
                        break;
                    }
                    UploadPath(afcHandle, file, folder.TrimEnd('/') + "/" + Path.GetFileName(file));
                }
                ShowProgress(Language.GetString("label.completed"), 1L, 1L, ProgressAction.Completed);
                UpdateTranslateStatus(true);
                Invoke(new MethodInvoker(RefreshSelectedNode));
                mIsUpload = false;
            }
            catch (Exception ex)
            {
                // The screen may close while files are still being copied.
                Common.LogException(ex.ToString());
            }
        }

        private void UploadPath(IntPtr afcHandle, string file, string pathOnPhone)
        {
            if (Directory.Exists(file))
            {
                mDevice.CreateDirectory(afcHandle, pathOnPhone);
                foreach (string entry in Directory.GetFileSystemEntries(file))
                {
                    UploadPath(afcHandle, entry, pathOnPhone + "/" + Path.GetFileName(entry));
                }
                return;
            }
            ShowProgress(file, 0L, 1L, ProgressAction.Transfer);
            mDevice.CopyToPhone(afcHandle, file, pathOnPhone);
        }

        /// <summary>
        /// Copies device files and folders into folder on the computer: under fileName when one
        /// file is given a name, else under names[i] or the device name.
        /// </summary>
        private void DownLoadToPC(string folder, ref List<string> files, string fileName, bool showProgress, bool wait, List<string> names)
        {
            IntPtr afcHandle = GetAfcHandle();
            mIsDownload = true;
            mCancel = false;
            mDownloadFiles = new List<string>();
            for (int i = 0; i < files.Count && !mCancel; i++)
            {
                string local = fileName.Length > 0 ? fileName : Path.Combine(folder, names != null && i < names.Count ? names[i] : Path.GetFileName(files[i].TrimEnd('/')));
                if (showProgress)
                {
                    ShowProgress(files[i], i, files.Count, ProgressAction.Transfer);
                }
                DownloadPath(afcHandle, files[i], local);
                mDownloadFiles.Add(local);
            }
            mIsDownload = false;
            if (showProgress)
            {
                ShowProgress(Language.GetString("label.completed"), 1L, 1L, ProgressAction.Completed);
            }
        }

        private void DownloadPath(IntPtr afcHandle, string pathOnPhone, string local)
        {
            if (mDevice.IsDirectory(afcHandle, pathOnPhone))
            {
                Directory.CreateDirectory(local);
                foreach (string file in mDevice.GetFiles(afcHandle, pathOnPhone, true))
                {
                    DownloadPath(afcHandle, pathOnPhone.TrimEnd('/') + "/" + file, Path.Combine(local, file));
                }
                return;
            }
            mDevice.DownFromPhone(afcHandle, pathOnPhone, local);
        }

        /// <summary>
        /// The names the files of a drag to the computer are written under.
        /// </summary>
        private void SetShadowFileNames(List<string> names)
        {
            mDataObject.SetData("FileNameW", names.ToArray());
        }

        private void HideMarqueeProgressBar(Control parent)
        {
            pbarShowProgress.tbIsWaiting = false;
        }

        private void LoadMenuStyle()
        {
            mnuUpload.BackColor = tlpMain.BackColor;
        }

        private string ShortenText(string text, int length, bool start, bool end, bool middle, bool ellipsis)
        {
            return text.Length <= length ? text : text.Substring(0, length - 3) + "...";
        }

        private bool CheckIfWriteableSupported()
        {
            return mDevice != null && mDevice.IsConnected;
        }

        /// <summary>
        /// Reads the favourite paths of the device again.
        /// </summary>
        private void ReloadFavorites()
        {
            mFavoritePaths = new List<string>(mMusicDB.Get_FavoritePath(mDevice.Identifier).Keys);
            mFavoritesLoaded = false;
        }

        private void ChangeOpenWithComboBox()
        {
            NewFileDataInDictAbout(mSharingAppByType);
        }

        private void ClearAllNewUploadFileInfo_Document()
        {
            mDownloadFiles.Clear();
        }

        private FileSharingPackageInfo PrepareNewIosAFC()
        {
            string key;
            if (!mSharingAppByType.TryGetValue(mFileSharingType, out key) || !mFileSharingPackages.ContainsKey(key))
            {
                return null;
            }
            return mFileSharingPackages[key];
        }

        private void LoadDocumentNodes(TreeNode node)
        {
            getFileSharingTypeFromNode(node);
            setSelectedNodeIcon(node);
        }

        private void RefreshData_Document(TreeNode node, bool refresh, bool reload)
        {
            mSharingListView.Items.Clear();
            UpdateListViewItemCount(0);
        }

        private void RefreshDataFile_DocumentAgain(TreeNode node)
        {
            mSharingListView.Items.Clear();
        }

        private void LargeIconListView_RetryLoadDataFileForUsing(string identifier, string selected)
        {
            LoadSharingAppInfo();
        }

        private void LoadDocumentFiles(TreeNode node, bool refresh, bool expand)
        {
            LoadTreeNode(node, refresh, expand);
        }

        private void TreeView_MyAppFileShare_AfterSelect(TreeNode node)
        {
            tvwLDocument_AfterSelect(node);
        }

        private string GetDefaultIdentify(FileSharingType type, string productType)
        {
            string identifier;
            return mSharingAppByType.TryGetValue(type, out identifier) ? identifier : productType;
        }

        private PackageInfo GetPackageInfoFromLocalPackages(IApplication application, string identifier, bool latest, string version)
        {
            List<PackageInfo> packages;
            if (mPackageReader == null || !mPackageReader.DictPackages.TryGetValue(identifier, out packages) || packages.Count == 0)
            {
                return null;
            }
            return latest ? packages[packages.Count - 1] : packages[0];
        }

        private void SetAppParameter(PackageInfo package, string itemId)
        {
            package.ItemId = itemId;
        }

        private void OnTaskAdd(MultiThreadDownloadItem item)
        {
            UpdateDownloadStepsFromLatestItemInfo(item, DownloadStatus.Waiting);
        }

        private void OnTaskUpdate(MultiThreadDownloadItem item)
        {
            UpdateDownloadStepsFromLatestItemInfo(item, DownloadStatus.Downloading, item.ItemInfo.Progress);
        }

        private void OnTaskStart(MultiThreadDownloadItem item)
        {
            UpdateDownloadStepsFromLatestItemInfo(item, DownloadStatus.PingItems);
        }

        private void OnTaskDelete(MultiThreadDownloadItem item)
        {
            UpdateDownloadStepsFromLatestItemInfo(item, DownloadStatus.Pause);
        }

        private void OnTaskHasDownloadSucceed(MultiThreadDownloadItem item)
        {
            UpdateDownloadStepsFromLatestItemInfo(item, DownloadStatus.DownloadFinish, 100);
        }

        private void OnTaskExist(MultiThreadDownloadItem item, ref DownloadAction action)
        {
            UpdateDownloadStepsFromLatestItemInfo(item, DownloadStatus.PingedItems);
        }

        private void OnDownloadItemCallBack(object sender, MultiThreadDownloadEventArgs e)
        {
        }

        private void OnDownloadItemCompleted(object sender, MultiThreadDownloadCompletedEventArgs e)
        {
        }

        private void tvwLeft_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (mfrmType == FileFormType.Document)
            {
                if (!bgwDocument.IsBusy)
                {
                    bgwDocument.RunWorkerAsync(node);
                }
                return;
            }
            // An app's node opens its container first.
            if (GetTreeNodeType(node) == TreeNodeType.FileSharing)
            {
                OnNodeMouseClick(sender, e);
                return;
            }
            bool expand = node.Nodes.Count == 1 && node.Nodes[0].Text.Length == 0 && node.Nodes[0].Name.Length == 0;
            LoadTreeNode(node, true, expand);
        }

        private void tvwLeft_AfterExpand(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Nodes.Count == 1 && node.Nodes[0].Text.Length == 0 && node.Nodes[0].Name.Length == 0 && node != tvwLeft.SelectedNode)
            {
                LoadTreeNode(node, false, true);
            }
        }

        private void lvwContent_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Spliter1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mSplitterDragging = true;
                mSplitterDragStart = e.Location;
            }
        }

        private void btnGoUp_Click(object sender, EventArgs e)
        {
            tmuFav_Opened();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportSelectedToComputer();
        }

        private void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void tsmiInvertSelection_Click(object sender, EventArgs e)
        {
            InvertSelection();
        }

        private void tsmiSelectNone_Click(object sender, EventArgs e)
        {
            SelectNone();
        }

        private void txtFilePath_KeyDown(object sender, KeyEventArgs e)
        {
            PathTextBoxReturn(sender, e);
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            PasteToolStripMenuItem_Click();
        }

        private void tsmiAddToMyFavorite_Click(object sender, EventArgs e)
        {
            LoadFavoritePath(true);
        }
    }
}
