using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.Device;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
    public partial class frmDeviceApp : tbBaseGuiForm
    {
        private IContainer components;

        [AccessedThroughProperty("pnlTop")]
        private tbPanel _pnlTop;

        [AccessedThroughProperty("btnUninstall")]
        private tbButton _btnUninstall;
        [AccessedThroughProperty("btnBackup")]
        private tbButton _btnBackup;

        [AccessedThroughProperty("btnInstall")]
        private tbButton _btnInstall;

        [AccessedThroughProperty("menuDeviceApp")]
        private tbContextMenuStrip _menuDeviceApp;

        [AccessedThroughProperty("tsmBackup")]
        private ToolStripMenuItem _tsmBackup;

        [AccessedThroughProperty("tsmUninstall")]
        private ToolStripMenuItem _tsmUninstall;

        [AccessedThroughProperty("btnViewLargeIcon")]
        private tbRadioButton _btnViewLargeIcon;

        [AccessedThroughProperty("btnViewList")]
        private tbRadioButton _btnViewList;

        [AccessedThroughProperty("btnRefresh")]
        private tbButton _btnRefresh;

        [AccessedThroughProperty("txtSearch")]
        private tbSearch _txtSearch;

        [AccessedThroughProperty("tipDgvCell")]
        private ToolTip _tipDgvCell;

        [AccessedThroughProperty("tpnlContent")]
        private TableLayoutPanel _tpnlContent;

        [AccessedThroughProperty("pnlLoading")]
        private Panel _pnlLoading;

        [AccessedThroughProperty("lblLoading")]
        private Label _lblLoading;

        [AccessedThroughProperty("pbLoading")]
        private PictureBox _pbLoading;

        [AccessedThroughProperty("pnlContainer")]
        private tbPanel _pnlContainer;

        private const string StatusInstalling = "installing";
        private const string StatusInstallFail = "installfail";
        private const string StatusUninstalling = "uninstalling";
        private const string StatusBackuping = "backuping";
        private const string KeyLocalApp = "localapp";
        private const string KeyDeviceApp = "deviceapp";
        private const string StatusInstalled = "installed";
        private const string StatusNotInstall = "notinstall";
        private IApplication mApplication;
        private IApplication mFrmApp;
        private tbDataGridViewEx mDgvApp;
        private quameVik.Device.iPhoneDevice mDevice;
        private System.Threading.Thread mThreadLoad;
        private System.Threading.Thread mThreadInstall;
        private System.Threading.Thread mThreadUninstall;
        private System.Threading.Thread mThreadBackup;
        private string mCurrentKey;
        private System.Collections.Generic.Queue<DataGridViewRow> mInstallQueue;
        private System.Collections.Generic.Queue<DataGridViewRow> mUninstallQueue;
        private object mInstallLock;
        private object mUninstallLock;

        private System.Collections.Generic.List<string> mInstalledIdentifiers;
        private string mBackupFolder;
        private System.Collections.Generic.List<string> mBackupIdentifiers;
        private bool mIsLoading;
        private frmDeviceAppBackup mFrmBackup;
        private bool mIsClosing;
        private bool mIsRefreshing;
        private bool mIsInstalling;
        private iPhoneInstallHelper mInstallHelper;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private int mRowHeight;
        private Size mIconSize;
        private Padding mCellPadding;
        private Image mDefaultIcon;
    }
}
