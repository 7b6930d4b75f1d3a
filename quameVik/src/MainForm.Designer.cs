using quameVik.CoreFoundation;
using quameVik.Device;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace quameVik
{
    public partial class MainForm : quameVik.Components.tbBaseGuiForm, quameVik.Components.IApplication
    {
        [System.Diagnostics.DebuggerStepThrough()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

        private quameVik.Components.tbButton _btn_minimize;
        private quameVik.Components.tbButton _btn_normal;
        private quameVik.Components.tbButton _btn_close;
        private quameVik.Components.tbButton _btn_Setting;
        private System.Windows.Forms.Panel _pnlFormContainer;
        private quameVik.Components.tbPanel _pnlState;
        private System.Windows.Forms.PictureBox _picMode;
        private System.Windows.Forms.Label _lblState;
        private System.Windows.Forms.Label _lblCharging;
        private System.Windows.Forms.PictureBox _picCharging;
        private quameVik.Components.tbContextMenuStrip _menuMain;
        private System.Windows.Forms.ToolStripMenuItem _tsmUpdate;
        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem _tsmSetting;
        private System.Windows.Forms.ToolStripMenuItem _tsmAbout;
        private System.Windows.Forms.ToolStripSeparator _tss2;
        private System.Windows.Forms.NotifyIcon _mNotifyIcon;
        private quameVik.Components.tbContextMenuStrip _mMenu;
        private System.Windows.Forms.ToolStripMenuItem _tsmiOpen;
        private System.Windows.Forms.ToolStripSeparator _tss1;
        private System.Windows.Forms.ToolStripMenuItem _tsmiSetting;
        private System.Windows.Forms.ToolStripSeparator _tss4;
        private System.Windows.Forms.ToolStripMenuItem _tsmiCheckUpdate;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem _tsmiExist;
        private System.ComponentModel.BackgroundWorker _bgwCheckUpdate;
        private System.ComponentModel.BackgroundWorker _bgwSendData;
        private System.Windows.Forms.Timer _tmrTimer;
        private System.Windows.Forms.Label _lblStateRight;

        public quameVik.Device.iPhoneDevice mDevice;
        private iPhoneRecoveryDevice mRecoveryDevice;
        private System.ComponentModel.Design.ServiceContainer mServices;
        private FunctionKey mFunctionKey;
        private Dictionary<FunctionKey, string> mGuiUpdate;
        private List<quameVik.Components.tbRadioButton> mFunctions;
        private bool pAutoMode;
        private bool isRepairMode;
        private bool isExitting;
        private object _syncRoot;
        private FormClosingEventHandler mClosingHandler;
        private quameVik.Components.GotoItemAction mGotoAction;
        private string _g_CurrentUrl;
        private bool isCheckedUpdate;
        private string mUpdateInfo;
        private Helper.LiveUpdateForm CheckUpdForm;
        private DateTime maxTime;
        private string mDownloadFileDir;
        private double mBytesPerSecond;
        private string rSpeedStr;
        private Thread bgwUpdateLoader;
        private bool downloadSuccend;
        private bool noConnection = false;
    }
}
