using System;
using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.Device;

namespace quameVik
{
    /// <summary>
    /// Base of the device screens (frmSummary, frmFileBase): holds the application, the connected
    /// device or the recovery-mode device, the title buttons, and receives MainForm's connect and
    /// disconnect calls.
    /// </summary>
    public class frmDeviceBase : tbBaseGuiForm
    {
        protected IApplication mApplication;
        protected iPhoneDevice mDevice;
        protected iPhoneRecoveryDevice mDeviceRecovery;

        internal tbButton btn_close;
        internal tbButton btn_normal;
        internal tbButton btn_minimize;

        public frmDeviceBase()
        {
            this.btn_close = this.CreateTitleButton("btn_close", this.btn_close_Click);
            this.btn_normal = this.CreateTitleButton("btn_normal", this.btn_normal_Click);
            this.btn_minimize = this.CreateTitleButton("btn_minimize", this.btn_minimize_Click);
        }

        public frmDeviceBase(IApplication application, iPhoneDevice device) : this()
        {
            this.mApplication = application;
            this.mDevice = device;
            this.Language = application.Language;
        }

        private tbButton CreateTitleButton(string name, EventHandler click)
        {
            tbButton button = new tbButton();
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button.BackColor = Color.Transparent;
            button.Name = name;
            button.Size = new Size(24, 24);
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_normal_Click(object sender, EventArgs e)
        {
            this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void btn_minimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// A device is arriving and is not ready yet.
        /// </summary>
        public virtual void OnConnecting()
        {
        }

        public virtual void OnConnect(iPhoneDevice device)
        {
            this.mDevice = device;
            this.mDeviceRecovery = null;
        }

        public virtual void OnDisconnect(iPhoneDevice device)
        {
            this.mDevice = null;
        }

        /// <summary>
        /// True when this screen answers for the recovery-mode device of the event: the one it
        /// already holds, or the first one while it holds no device.
        /// </summary>
        public virtual bool CheckResponseRecovery(RecoveryConnectionChangedEventArgs e)
        {
            if (this.mDeviceRecovery != null ? this.mDeviceRecovery.SerialNumber == e.Device.SerialNumber : this.mDevice == null)
            {
                this.mDeviceRecovery = e.Device;
                return true;
            }
            return false;
        }

        protected bool CanEntryRecoveryMode(iPhoneDevice device)
        {
            return device != null && device.IsConnected;
        }

        protected void EntryRecoveryMode(iPhoneDevice device)
        {
            device.DeviceEnterRecovery();
        }
    }
}
