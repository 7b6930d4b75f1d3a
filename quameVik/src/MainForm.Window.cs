using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    public partial class MainForm : tbBaseGuiForm, IApplication
    {
        /// <summary>
        /// mIsForcedClose: the close comes from a shutdown or the system and is not asked about; mIsCloseCancelled: a close
        /// arrived already cancelled.
        /// </summary>
        private bool mIsForcedClose;
        private bool mIsCloseCancelled;

        public MainForm()
        {
            this.mServices = new ServiceContainer();
            this._syncRoot = new object();
            this.mGuiUpdate = new Dictionary<FunctionKey, string>();
            this.mFunctions = new List<tbRadioButton>();
            this.mFunctionKey = FunctionKey.None;
            this.Language = LanguageInterface.Instance();
            base.Load += this.MainForm_Load;
            base.FormClosing += this.MainForm_FormClosing;
            this.InitializeComponent();
            this.InitUpdateJobs();
        }

        #region "Controls"

        internal virtual tbButton btn_minimize
        {
            get { return this._btn_minimize; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.btn_minimize_Click;
                if (this._btn_minimize != null) this._btn_minimize.Click -= handler;
                this._btn_minimize = value;
                if (this._btn_minimize != null) this._btn_minimize.Click += handler;
            }
        }

        internal virtual tbButton btn_normal
        {
            get { return this._btn_normal; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.btn_normal_Click;
                if (this._btn_normal != null) this._btn_normal.Click -= handler;
                this._btn_normal = value;
                if (this._btn_normal != null) this._btn_normal.Click += handler;
            }
        }

        internal virtual tbButton btn_close
        {
            get { return this._btn_close; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.btn_close_Click;
                if (this._btn_close != null) this._btn_close.Click -= handler;
                this._btn_close = value;
                if (this._btn_close != null) this._btn_close.Click += handler;
            }
        }

        internal virtual tbButton btn_Setting
        {
            get { return this._btn_Setting; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.btn_Setting_Click;
                if (this._btn_Setting != null) this._btn_Setting.Click -= handler;
                this._btn_Setting = value;
                if (this._btn_Setting != null) this._btn_Setting.Click += handler;
            }
        }

        internal virtual ToolStripMenuItem tsmAbout
        {
            get { return this._tsmAbout; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.tsmAbout_Click;
                if (this._tsmAbout != null) this._tsmAbout.Click -= handler;
                this._tsmAbout = value;
                if (this._tsmAbout != null) this._tsmAbout.Click += handler;
            }
        }

        internal virtual ToolStripMenuItem tsmiOpen
        {
            get { return this._tsmiOpen; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.tsmiOpen_Click;
                if (this._tsmiOpen != null) this._tsmiOpen.Click -= handler;
                this._tsmiOpen = value;
                if (this._tsmiOpen != null) this._tsmiOpen.Click += handler;
            }
        }

        internal virtual ToolStripMenuItem tsmiExist
        {
            get { return this._tsmiExist; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.tsmiExist_Click;
                if (this._tsmiExist != null) this._tsmiExist.Click -= handler;
                this._tsmiExist = value;
                if (this._tsmiExist != null) this._tsmiExist.Click += handler;
            }
        }

        internal virtual Panel pnlFormContainer { get { return this._pnlFormContainer; } set { this._pnlFormContainer = value; } }
        internal virtual tbPanel pnlState { get { return this._pnlState; } set { this._pnlState = value; } }
        internal virtual PictureBox picMode { get { return this._picMode; } set { this._picMode = value; } }
        internal virtual Label lblState { get { return this._lblState; } set { this._lblState = value; } }
        internal virtual Label lblCharging { get { return this._lblCharging; } set { this._lblCharging = value; } }
        internal virtual PictureBox picCharging { get { return this._picCharging; } set { this._picCharging = value; } }
        internal virtual Label lblStateRight { get { return this._lblStateRight; } set { this._lblStateRight = value; } }
        internal virtual tbContextMenuStrip menuMain { get { return this._menuMain; } set { this._menuMain = value; } }
        internal virtual ToolStripMenuItem tsmUpdate { get { return this._tsmUpdate; } set { this._tsmUpdate = value; } }
        internal virtual ToolStripSeparator ToolStripMenuItem2 { get { return this._ToolStripMenuItem2; } set { this._ToolStripMenuItem2 = value; } }
        internal virtual ToolStripMenuItem tsmSetting { get { return this._tsmSetting; } set { this._tsmSetting = value; } }
        internal virtual ToolStripSeparator tss2 { get { return this._tss2; } set { this._tss2 = value; } }
        internal virtual NotifyIcon mNotifyIcon { get { return this._mNotifyIcon; } set { this._mNotifyIcon = value; } }
        internal virtual tbContextMenuStrip mMenu { get { return this._mMenu; } set { this._mMenu = value; } }
        internal virtual ToolStripSeparator tss1 { get { return this._tss1; } set { this._tss1 = value; } }
        internal virtual ToolStripMenuItem tsmiSetting { get { return this._tsmiSetting; } set { this._tsmiSetting = value; } }
        internal virtual ToolStripSeparator tss4 { get { return this._tss4; } set { this._tss4 = value; } }
        internal virtual ToolStripMenuItem tsmiCheckUpdate { get { return this._tsmiCheckUpdate; } set { this._tsmiCheckUpdate = value; } }
        internal virtual ToolStripSeparator ToolStripSeparator1 { get { return this._ToolStripSeparator1; } set { this._ToolStripSeparator1 = value; } }
        internal virtual BackgroundWorker bgwCheckUpdate { get { return this._bgwCheckUpdate; } set { this._bgwCheckUpdate = value; } }
        internal virtual BackgroundWorker bgwSendData { get { return this._bgwSendData; } set { this._bgwSendData = value; } }
        internal virtual Timer tmrTimer { get { return this._tmrTimer; } set { this._tmrTimer = value; } }

        #endregion

        #region "IApplication, IServiceContainer"

        LanguageInterface IApplication.Language
        {
            get { return this.Language; }
        }

        public event FormClosingEventHandler MainFormClosing
        {
            add { this.mClosingHandler = (FormClosingEventHandler)CombineDelegates(this.mClosingHandler, value); }
            remove { this.mClosingHandler = (FormClosingEventHandler)Delegate.Remove(this.mClosingHandler, value); }
        }

        /// <summary>
        /// Keeps the status text of each function; the status bar shows the one of the open
        /// function.
        /// </summary>
        public void SetLabelText(FunctionKey func, string strText)
        {
            this.mGuiUpdate[func] = strText;
            if (func == this.mFunctionKey)
            {
                this.SetStatusText(strText);
            }
        }

        public void GotoWelcome(object frmTag)
        {
            this.GotoItem(FunctionKey.Welcome.ToString());
        }

        /// <summary>
        /// Opens the function whose button is named strName (a FunctionKey name).
        /// </summary>
        public void GotoItem(string strName)
        {
            if (this.InvokeRequired)
            {
                BeginInvokeOn(this, new TextHandler(this.SelectFunction), new object[] { strName });
            }
            else
            {
                this.SelectFunction(strName);
            }
        }

        public void AddService(Type serviceType, object serviceInstance)
        {
            this.mServices.AddService(serviceType, serviceInstance);
        }

        public void AddService(Type serviceType, object serviceInstance, bool promote)
        {
            AddServiceInstance(this.mServices, serviceType, serviceInstance, promote);
        }

        public void AddService(Type serviceType, ServiceCreatorCallback callback)
        {
            AddServiceCallback(this.mServices, serviceType, callback);
        }

        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
        {
            AddServiceCallbackPromoted(this.mServices, serviceType, callback, promote);
        }

        public void RemoveService(Type serviceType)
        {
            this.mServices.RemoveService(serviceType);
        }

        public void RemoveService(Type serviceType, bool promote)
        {
            this.mServices.RemoveService(serviceType, promote);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return this.mServices.GetService(serviceType);
        }

        #endregion

        #region "Window"

        protected override void SetInterface()
        {
            base.SetInterface();
            this.Text = Application.ProductName;
        }

        protected override void InitControls()
        {
            base.InitControls();
            SetCanResize(this, true);
            // A tray icon shows only with an image: the window's own.
            this.mNotifyIcon.Icon = this.Icon;
            // The function buttons, one per screen, in the title area above the container.
            FunctionKey[] keys = new FunctionKey[] { FunctionKey.Welcome, FunctionKey.DeviceApp, FunctionKey.FileSystem, FunctionKey.UDisk, FunctionKey.Document, FunctionKey.FileSharing };
            for (int i = 0; i < keys.Length; i++)
            {
                tbRadioButton rdo = new tbRadioButton();
                rdo.Appearance = Appearance.Button;
                rdo.Location = new Point(10 + i * 100, 35);
                rdo.Name = keys[i].ToString();
                rdo.Size = new Size(95, 50);
                rdo.tbTag = keys[i];
                rdo.Text = keys[i].ToString();
                rdo.CheckedChanged += this.rdoFunction_CheckedChanged;
                this.mFunctions.Add(rdo);
                this.Controls.Add(rdo);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            MobileDeviceManager manager = MobileDeviceManager.Instance();
            manager.DetectDevice += this.OnDetectDevice;
            manager.ConnectionChanged += this.OnConnectionChanged;
            manager.RecoveryConnectionChanged += this.OnRecoveryConnectionChanged;
            StartDeviceListen(manager);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The tray menu's exit closes without asking.
            if (!this.isExitting)
            {
                this.CheckMainFormClosing(this, e);
            }
            if (!e.Cancel && this.mClosingHandler != null)
            {
                this.mClosingHandler(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            CallPaintHandler(this, e.Graphics);
        }

        /// <summary>
        /// Draws the window's frame: a line round the client area with rounded top corners.
        /// </summary>
        private void DrawFormBorder(Graphics g)
        {
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            GraphicsPath path = new GraphicsPath();
            AddPathBezier(path, rect.Left, rect.Top + 4, rect.Left, rect.Top, rect.Left, rect.Top, rect.Left + 4, rect.Top);
            AddPathLine(path, rect.Left + 4, rect.Top, rect.Right - 4, rect.Top);
            AddPathBezier(path, rect.Right - 4, rect.Top, rect.Right, rect.Top, rect.Right, rect.Top, rect.Right, rect.Top + 4);
            AddPathLine(path, rect.Right, rect.Top + 4, rect.Right, rect.Bottom);
            AddPathLine(path, rect.Right, rect.Bottom, rect.Left, rect.Bottom);
            path.CloseFigure();
            SetInterpolationMode(g, InterpolationMode.HighQualityBicubic);
            g.DrawPath((Pen)GetCachedPen(Color.FromArgb(182, 192, 201)), path);
            DisposePath(path);
        }

        private void btn_minimize_Click(object sender, EventArgs e)
        {
            SetWindowState(this, FormWindowState.Minimized);
        }

        private void btn_normal_Click(object sender, EventArgs e)
        {
            SetWindowState(this, GetWindowState(this) == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized);
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Setting_Click(object sender, EventArgs e)
        {
            ShowDropDown(this.menuMain, this.btn_Setting, new Point(0, this.btn_Setting.Height));
        }

        private void tsmAbout_Click(object sender, EventArgs e)
        {
            ShowFormDialog(ValroTra.My.MyProject.Forms.GetAbout());
        }

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            this.Show();
            if (GetWindowState(this) == FormWindowState.Minimized)
            {
                SetWindowState(this, FormWindowState.Normal);
            }
            ActivateForm(this);
        }

        private void tsmiExist_Click(object sender, EventArgs e)
        {
            this.isExitting = true;
            this.EixtApp();
        }

        private void rdoFunction_CheckedChanged(object sender, EventArgs e)
        {
            tbRadioButton rdo = (tbRadioButton)sender;
            if (rdo.Checked)
            {
                this.ShowFunction((FunctionKey)rdo.tbTag);
            }
        }

        /// <summary>
        /// Shows the screen of a function in the container, made on first use; the others stay
        /// there hidden.
        /// </summary>
        private void ShowFunction(FunctionKey key)
        {
            this.mFunctionKey = key;
            tbBaseGuiForm frm = null;
            foreach (Control ctl in this.pnlFormContainer.Controls)
            {
                if (ctl is tbBaseGuiForm && ((tbBaseGuiForm)ctl).FunctionMappingKey == key)
                {
                    frm = (tbBaseGuiForm)ctl;
                }
            }
            if (frm == null)
            {
                frm = this.CreateFunctionForm(key);
                if (frm != null)
                {
                    frm.FunctionMappingKey = key;
                    frm.TopLevel = false;
                    frm.FormBorderStyle = FormBorderStyle.None;
                    frm.Dock = DockStyle.Fill;
                    this.pnlFormContainer.Controls.Add(frm);
                }
            }
            if (frm != null)
            {
                frm.Show();
                frm.BringToFront();
            }
            string text;
            if (this.mGuiUpdate.TryGetValue(key, out text))
            {
                this.SetStatusText(text);
            }
        }

        /// <summary>
        /// The screen of each function.
        /// </summary>
        private tbBaseGuiForm CreateFunctionForm(FunctionKey key)
        {
            switch (key)
            {
                case FunctionKey.Welcome:
                    return new frmSummary(this, this.mDevice);
                case FunctionKey.DeviceApp:
                    return new frmDeviceApp(this, this.mDevice);
                case FunctionKey.FileSystem:
                    return new frmFile(this, this.mDevice, FileFormType.FileSystem);
                case FunctionKey.UDisk:
                    return new frmFile(this, this.mDevice, FileFormType.UDisk);
                case FunctionKey.Document:
                    return new frmFile(this, this.mDevice, FileFormType.Document);
                case FunctionKey.FileSharing:
                    return new frmFile(this, this.mDevice, FileFormType.FileSharing);
            }
            return null;
        }

        /// <summary>
        /// The status bar text; called from any thread.
        /// </summary>
        private void SetStatusText(string text)
        {
            if (this.InvokeRequired)
            {
                BeginInvokeOn(this, new TextHandler(this.SetStatusText), new object[] { text });
                return;
            }
            this.lblState.Text = text;
        }

        private void SelectFunction(string strName)
        {
            foreach (tbRadioButton rdo in this.mFunctions)
            {
                if (CompareText(rdo.Name, strName, true) == 0)
                {
                    rdo.Checked = true;
                    this.ShowFunction((FunctionKey)rdo.tbTag);
                }
            }
        }

        #endregion

        #region "Device"

        /// <summary>
        /// The device screens open in the container or as their own windows.
        /// </summary>
        private List<frmDeviceBase> GetDeviceForms()
        {
            List<frmDeviceBase> forms = new List<frmDeviceBase>();
            foreach (object ctl in this.pnlFormContainer.Controls)
            {
                if (ctl is frmDeviceBase) forms.Add((frmDeviceBase)ctl);
            }
            foreach (object frm in (FormCollection)GetOpenForms())
            {
                if (frm is frmDeviceBase && !forms.Contains((frmDeviceBase)frm)) forms.Add((frmDeviceBase)frm);
            }
            return forms;
        }

        private void OnDetectDevice(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                if (IsHandleCreatedOn(this)) BeginInvokeOn(this, new EventHandler(this.OnDetectDevice), new object[] { sender, e });
                return;
            }
            CheckSyncLockTarget(this._syncRoot);
            EnterLock(this._syncRoot);
            try
            {
                foreach (frmDeviceBase frm in this.GetDeviceForms())
                {
                    NotifyConnecting(frm);
                }
            }
            finally
            {
                ExitLock(this._syncRoot);
            }
        }

        /// <summary>
        /// Device events come on the device layer's threads and are handled on the UI thread: a
        /// connected device goes to the open screens and the status bar, a removed one leaves them.
        /// </summary>
        private void OnConnectionChanged(object sender, ConnectionChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                if (IsHandleCreatedOn(this)) BeginInvokeOn(this, new ConnectionChangedHandler(this.OnConnectionChanged), new object[] { sender, e });
                return;
            }
            CheckSyncLockTarget(this._syncRoot);
            EnterLock(this._syncRoot);
            try
            {
                iPhoneDevice device = (iPhoneDevice)GetConnectionDevice(e);
                if (GetConnectionAction(e) == DeviceAction.kConnected && IsDeviceConnected(device))
                {
                    this.mDevice = device;
                    this.SetStatusText(device.DeviceName);
                    foreach (frmDeviceBase frm in this.GetDeviceForms())
                    {
                        NotifyConnect(frm, device);
                    }
                }
                else if (GetConnectionAction(e) == DeviceAction.kDisConnected && device == this.mDevice)
                {
                    foreach (frmDeviceBase frm in this.GetDeviceForms())
                    {
                        NotifyDisconnect(frm, device);
                    }
                    this.mDevice = null;
                    ClearFunctionMap(this.mGuiUpdate);
                    this.SetStatusText("");
                }
            }
            finally
            {
                ExitLock(this._syncRoot);
            }
        }

        private void OnRecoveryConnectionChanged(object sender, RecoveryConnectionChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                if (IsHandleCreatedOn(this)) BeginInvokeOn(this, new RecoveryConnectionChangedHandler(this.OnRecoveryConnectionChanged), new object[] { sender, e });
                return;
            }
            this.mRecoveryDevice = (iPhoneRecoveryDevice)GetRecoveryDevice(e);
            foreach (frmDeviceBase frm in this.GetDeviceForms())
            {
                CheckRecoveryResponse(frm, e);
            }
            WriteLog("Recovery device " + (string)GetRecoverySerialNumber(this.mRecoveryDevice));
        }

        #endregion

        #region "Usage records, update check"

        private object GetVersionCache()
        {
            return GetVersionInfoCache();
        }

        /// <summary>
        /// Disposes a held object and clears the reference; collect runs the garbage collector.
        /// </summary>
        private void HelperDisposeObject(ref object obj, bool collect, string name)
        {
            if (obj is IDisposable)
            {
                ((IDisposable)obj).Dispose();
            }
            obj = null;
            if (collect)
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Starts the background update check unless one runs.
        /// </summary>
        private void StartUpdateCheck()
        {
            if (!IsWorkerBusy(this.bgwCheckUpdate))
            {
                this.bgwCheckUpdate.RunWorkerAsync(true);
            }
        }

        /// <summary>
        /// The update check's result: kept, and a new version told in the tray balloon.
        /// </summary>
        private void ShowUpdateResult(bool hasUpdate, string info)
        {
            this.isCheckedUpdate = true;
            if (hasUpdate)
            {
                SetBalloonText(this.mNotifyIcon, info);
                ShowBalloonTip(this.mNotifyIcon, 5000);
            }
        }

        /// <summary>
        /// The update download's thread (bgwUpdateLoader): the package at mUpdateInfo into
        /// mDownloadFileDir.
        /// </summary>
        private void DownloadUpdatePackage()
        {
            string file = System.IO.Path.Combine(this.mDownloadFileDir, System.IO.Path.GetFileName(this.mUpdateInfo));
            this.downloadSuccend = new Http().DownLoadFile(this.mUpdateInfo, file);
        }

        #endregion
    }
}
