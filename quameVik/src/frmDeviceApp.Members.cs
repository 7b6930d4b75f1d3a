using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    public partial class frmDeviceApp : tbBaseGuiForm
    {
        /// <summary>
        /// Grid columns addressed by index (see InitDataGridView): Message, ButtonColumn, BundleID
        /// and the hidden column that holds the package type.
        /// </summary>
        private enum AppColumn
        {
            HintInfo = 1,
            Progress = 5,
            Identifier = 6,
            PackageType = 8
        }

        /// <summary>
        /// States of the row's progress cell while an app is installed or backed up; the backup
        /// worker's names are the same states.
        /// </summary>
        private enum InstallStatus
        {
            None,
            Installing,
            Updating,
            Transferring,
            InstallCompleted,
            WaitingForInstall,
            Uninstalled,
            Failed,
            Canceled,
            NoEnoughSpace,
            Waiting = WaitingForInstall,
            Succeed = InstallCompleted,
            Archiving = Updating
        }

        private enum UninstallStatus
        {
            None,
            UnInstalling,
            CancelingUnInstall,
            UnInstalled,
            Error,
            Uninstalling = UnInstalling,
            Failed = Error
        }

        /// <summary>
        /// What a queued backup writes: the package file and whether the app's documents go with it.
        /// </summary>
        private class stTransData
        {
            public string PackagePath;
            public bool BackupSourceCode;

            public stTransData(string packagePath, bool backupSourceCode)
            {
                this.PackagePath = packagePath;
                this.BackupSourceCode = backupSourceCode;
            }
        }

        /// <summary>
        /// Keys of the screen's texts for Language.GetString.
        /// </summary>
        private static class LangKeys
        {
            public const string Columns_Message = "Columns_Message";
            public const string Columns_Type = "Columns_Type";
            public const string Columns_AppName = "Columns_AppName";
            public const string Columns_Operation = "Columns_Operation";
            public const string DialogTitle_SelectAppLocation = "DialogTitle_SelectAppLocation";
            public const string Items_InstallerFiles = "Items_InstallerFiles";
            public const string WhetherCancelInstallApp = "WhetherCancelInstallApp";
            public const string CancelInstallApplication = "CancelInstallApplication";
            public const string CancelCurrentInstall = "CancelCurrentInstall";
            public const string OpenBackupFolder = "OpenBackupFolder";
        }

        private static class LNG
        {
            public const string Deleted = "Deleted";
            public const string UI_Adding = "UI_Adding";
            public const string UI_Information = "UI_Information";
            public const string UI_PleaseSelectAppFirst = "UI_PleaseSelectAppFirst";
        }

        /// <summary>
        /// The status texts a row's operation cell shows.
        /// </summary>
        private static class Locale
        {
            public static class Strings
            {
                public const string InProcess = "正在处理";
                public const string WaitingInstall = "等待安装";
                public const string WaitingBackup = "等待备份";
                public const string Uninstall = "卸载";
                public const string NoSupportDeviceFamily = "该应用不支持此设备";
            }
        }

        private delegate void fdelRemoveRow(DataGridViewRow row);

        private Thread mThreadSearch;             // search
        private bool mIsBackupCancelled;               // the current backup was cancelled
        private bool mIsUninstalling;               // uninstall worker running
        private bool mIsBackingUp;               // backup worker running
        private int mCustomPackageCount;                // custom (.pxl) packages listed
        private string mCustomPackageFolder = string.Empty;      // device folder of custom (.pxl) packages

        public frmDeviceApp(IApplication application, iPhoneDevice device)
        {
            this.mApplication = application;
            this.mFrmApp = application;
            this.mDevice = device;
            this.Language = application.Language;
            this.InitializeComponent();
            this.mUninstallQueue = new Queue<DataGridViewRow>();
            this.mInstallQueue = new Queue<DataGridViewRow>();
            this.mUninstallLock = new object();
            this.mInstallLock = new object();
            this.mInstalledIdentifiers = new List<string>();
            this.mBackupIdentifiers = new List<string>();
            this.mCurrentKey = string.Empty;
            this.mRowHeight = 58;
            this.mIconSize = new Size(44, 44);
            this.mCellPadding = new Padding(58, 2, 2, 2);
            this.mFrmBackup = new frmDeviceAppBackup(application);
        }

        protected override void InitControls()
        {
            base.InitControls();
            this.InitDataGridView();
            this.InitInstallHelper();
            this.LoadApps();
        }

        private void LoadApps()
        {
            this.StartLoadApplicationsThread(true);
        }

        /// <summary>
        /// Shows the number of apps (the grid's rows for -1) in the main window's status text.
        /// </summary>
        private void UpdateApplicationCount(int count)
        {
            if (count < 0)
            {
                count = this.mDgvApp.Rows.Count;
            }
            this.mFrmApp.SetLabelText(FunctionKey.DeviceApp, string.Format(Language.GetString("共 {0} 个应用"), count));
        }

        private void SearchCurrentText()
        {
            this.StartSearch(this.txtSearch.Text.Trim());
        }

        private void ShowAllApps(bool blnShowAll)
        {
            if (blnShowAll)
            {
                this.StartSearch(string.Empty);
            }
        }

        /// <summary>
        /// While packages install, only the install queue works on the device.
        /// </summary>
        private void SetInstallingState(bool blnInstalling)
        {
            this.SetButtonsEnabled(!blnInstalling);
        }

        /// <summary>
        /// An installed row offers backup and uninstall; a row still installing offers cancel.
        /// </summary>
        private void updateRowState(DataGridViewRow row, bool blnInstalled)
        {
            tbDataGridViewProgressCellEx cell = (tbDataGridViewProgressCellEx)row.Cells[(int)AppColumn.Progress];
            cell.tbCellButtonEnable = blnInstalled ? CellButtonStyle.Backup | CellButtonStyle.Uninstall : CellButtonStyle.Cancel;
            cell.tbTextBackup = Language.GetString("备份");
            cell.tbTextUnInstall = Language.GetString("卸载");
        }

        /// <summary>
        /// The row of a package being installed shows the package's own values.
        /// </summary>
        private void updateRuleByPackageIdentifierValue(PackageInfo info, FileSharingPackageInfo target)
        {
            target.Identifier = info.Identifier;
            target.Name = info.Name;
            target.Version = info.Version;
            target.AppleId = info.AppleId;
            target.PackageType = info.PackageType;
            target.PackagePath = info.PackagePath;
            if (info.AppIcon != null)
            {
                target.InitImage(info.AppIcon);
            }
        }

        /// <summary>
        /// Only an app's row (with its package) that no install, uninstall or backup is using.
        /// </summary>
        private bool CanOperateRow(DataGridViewRow row)
        {
            return row.Tag is FileSharingPackageInfo && ((tbDataGridViewProgressCellEx)row.Cells[(int)AppColumn.Progress]).tbProgressStyle == ProgressStyle.Button;
        }

        /// <summary>
        /// Asks for the backup folder (and whether documents go with the apps); "" when cancelled.
        /// </summary>
        private string SelectBackupFolder(FileSharingPackageInfo info, int count, bool isBatch)
        {
            LoadBackupData(this.mFrmBackup, info, count, isBatch, this.mDevice);
            if (ShowDialogWithOwner(this.mFrmBackup, this) != DialogResult.OK)
            {
                return string.Empty;
            }
            string folder = (string)GetTextBaseText(this.mFrmBackup.txtPath);
            return CheckFolderPath(folder) ? folder : string.Empty;
        }

        /// <summary>
        /// name_version.ipa, with the characters Windows forbids in names replaced.
        /// </summary>
        private string GetBackupFileName(PackageInfo info, bool blnBackupData)
        {
            return (string)ReplaceIllegalName(FormatString("{0}_{1}.ipa", info.Name, info.Version));
        }

        private long GetApplicationTotalSize(FileSharingPackageInfo info)
        {
            return GetAppDiskUsage(info);
        }

        /// <summary>
        /// True when the disk of the backup folder has less room than size bytes.
        /// </summary>
        private bool IsFreeSpaceInsufficient(long size)
        {
            try
            {
                DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(Folder.BackupFolder)));
                return drive.AvailableFreeSpace < size;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The backup worker's states, shown through the install-state cell: a failure shows its
        /// text.
        /// </summary>
        private void UpdateInstallProgress(InstallStatus status, DataGridViewRow row, int progress, string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<InstallStatus, DataGridViewRow, int, string>(this.UpdateInstallProgress), status, row, progress, text);
                return;
            }
            switch (status)
            {
                case InstallStatus.Failed:
                case InstallStatus.Canceled:
                case InstallStatus.NoEnoughSpace:
                    this.SetInstallState(InstallStatus.Uninstalled, row, progress, text.Length > 0 ? text : Language.GetString(status.ToString()));
                    break;
                default:
                    this.SetInstallState(status, row, progress, text);
                    break;
            }
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            this.UnInstallSelectedApps();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            this.BackupSelectedApps();
        }

        internal virtual tbPanel pnlTop
        {
            get { return this._pnlTop; }
            set { this._pnlTop = value; }
        }

        internal virtual tbButton btnUninstall
        {
            get { return this._btnUninstall; }
            set
            {
                EventHandler clickHandler = this.btnUninstall_Click;
                if (this._btnUninstall != null) this._btnUninstall.Click -= clickHandler;
                this._btnUninstall = value;
                if (this._btnUninstall != null) this._btnUninstall.Click += clickHandler;
            }
        }

        internal virtual tbButton btnBackup
        {
            get { return this._btnBackup; }
            set
            {
                EventHandler clickHandler = this.btnBackup_Click;
                if (this._btnBackup != null) this._btnBackup.Click -= clickHandler;
                this._btnBackup = value;
                if (this._btnBackup != null) this._btnBackup.Click += clickHandler;
            }
        }

        internal virtual tbButton btnInstall
        {
            get { return this._btnInstall; }
            set
            {
                EventHandler clickHandler = this.InstallFromFile_Click;
                if (this._btnInstall != null) this._btnInstall.Click -= clickHandler;
                this._btnInstall = value;
                if (this._btnInstall != null) this._btnInstall.Click += clickHandler;
            }
        }

        internal virtual tbContextMenuStrip menuDeviceApp
        {
            get { return this._menuDeviceApp; }
            set { this._menuDeviceApp = value; }
        }

        internal virtual ToolStripMenuItem tsmBackup
        {
            get { return this._tsmBackup; }
            set
            {
                EventHandler clickHandler = this.btnBackup_Click;
                if (this._tsmBackup != null) this._tsmBackup.Click -= clickHandler;
                this._tsmBackup = value;
                if (this._tsmBackup != null) this._tsmBackup.Click += clickHandler;
            }
        }

        internal virtual ToolStripMenuItem tsmUninstall
        {
            get { return this._tsmUninstall; }
            set
            {
                EventHandler clickHandler = this.btnUninstall_Click;
                if (this._tsmUninstall != null) this._tsmUninstall.Click -= clickHandler;
                this._tsmUninstall = value;
                if (this._tsmUninstall != null) this._tsmUninstall.Click += clickHandler;
            }
        }

        internal virtual tbRadioButton btnViewLargeIcon
        {
            get { return this._btnViewLargeIcon; }
            set { this._btnViewLargeIcon = value; }
        }

        internal virtual tbRadioButton btnViewList
        {
            get { return this._btnViewList; }
            set { this._btnViewList = value; }
        }

        internal virtual tbButton btnRefresh
        {
            get { return this._btnRefresh; }
            set
            {
                EventHandler clickHandler = this.btnRefresh_Click;
                if (this._btnRefresh != null) this._btnRefresh.Click -= clickHandler;
                this._btnRefresh = value;
                if (this._btnRefresh != null) this._btnRefresh.Click += clickHandler;
            }
        }

        internal virtual tbSearch txtSearch
        {
            get { return this._txtSearch; }
            set
            {
                EventHandler textChangedByTimerHandler = this.txtSearch_TextChanged;
                EventHandler searchTypeClickHandler = this.txtSearch_ClickSearch;
                EventHandler clearClickHandler = this.txtSearch_ClickCancel;
                if (this._txtSearch != null) this._txtSearch.TextChangedByTimer -= textChangedByTimerHandler;
                if (this._txtSearch != null) this._txtSearch.SearchTypeClick -= searchTypeClickHandler;
                if (this._txtSearch != null) this._txtSearch.ClearClick -= clearClickHandler;
                this._txtSearch = value;
                if (this._txtSearch != null) this._txtSearch.TextChangedByTimer += textChangedByTimerHandler;
                if (this._txtSearch != null) this._txtSearch.SearchTypeClick += searchTypeClickHandler;
                if (this._txtSearch != null) this._txtSearch.ClearClick += clearClickHandler;
            }
        }

        internal virtual ToolTip tipDgvCell
        {
            get { return this._tipDgvCell; }
            set { this._tipDgvCell = value; }
        }

        internal virtual TableLayoutPanel tpnlContent
        {
            get { return this._tpnlContent; }
            set { this._tpnlContent = value; }
        }

        internal virtual Panel pnlLoading
        {
            get { return this._pnlLoading; }
            set { this._pnlLoading = value; }
        }

        internal virtual Label lblLoading
        {
            get { return this._lblLoading; }
            set { this._lblLoading = value; }
        }

        internal virtual PictureBox pbLoading
        {
            get { return this._pbLoading; }
            set { this._pbLoading = value; }
        }

        internal virtual tbPanel pnlContainer
        {
            get { return this._pnlContainer; }
            set { this._pnlContainer = value; }
        }
    }
}
