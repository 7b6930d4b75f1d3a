/*
 * Shows a summary screen for one phone, whether it is connected normally or in recovery mode. The
 * screen holds the name, the device picture, capacity and sales info, and offers rename, details,
 * disconnect, recovery and screenshot buttons. The constructor only wires events. InitControls
 * then loads the device info and picture, lays out the name row, loads capacity and sales info,
 * and starts a one-minute capacity refresh. mIsRecoveryMode is set by CheckResponseRecovery and
 * cleared by OnConnect, and it decides what the recovery button does. mDetailTable is filled here
 * and handed to each new frmDetail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using quameVik.Device;
using quameVik.Components;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
	public partial class frmSummary : frmDeviceBase
	{
		/// <summary>
		/// Built once with two string columns; later InitDataTable calls only clear its rows.
		/// </summary>
		private System.Data.DataTable mDetailTable;                       // the details shown by frmDetail
		private tbDeviceInfo mDeviceInfo;                                // this device's info for tbDeviceInfoCache
		private frmDetail mFrmDetail;
		private frmPreview IfxPreview;
		private quameVik.Components.tbImageViewForm mImageView;         // the live screenshot viewer
		private MultiThreadDownload mDownloader;
		private System.Threading.Thread mThreadSalesInfo;                     // sales info lookup
		private System.Threading.Thread mThreadImageView;                     // screenshots for the viewer
		private System.Threading.Thread mThreadScreenshot;                     // screenshot service start
		private quameVik.Components.tbButton mPendingScreenshotButton;                // the screenshot button waiting for the service
		private bool mCanScreenshot = true;                                 // screenshots can be taken (not in recovery mode)
		private bool mImageViewClosed;                                        // the viewer was closed
		private bool mIsRecoveryMode;                                        // this screen shows a recovery-mode device
		private PHBDeviceColorVariation mDeviceColor;
		private System.Windows.Forms.Timer tmrRefreshCapacity;

		public frmSummary(IApplication application, iPhoneDevice device) : base(application, device)
		{
			this.InitializeComponent();
			this.mDeviceInfo = new tbDeviceInfo();
			// Created with this.components so it is disposed along with the form; 60000 ms means
			// one tick per minute.
			this.tmrRefreshCapacity = new System.Windows.Forms.Timer(this.components);
			this.tmrRefreshCapacity.Interval = 60000;
			this.tmrRefreshCapacity.Tick += this.tmrRefreshCapacity_Tick;
			this.txtNameValue.VisibleChanged += this.txtInputDeviceName_VisibleChanged;
			this.txtNameValue.KeyDown += this.txtNameValue_KeyDown;
			this.txtNameValue.Validating += this.txtNameValue_Validating;
			this.btnRename.Click += this.btnChangeNameValue_Click;
			this.btnChangeOK.Click += this.btnSaveNameValue_Click;
			this.btnChangeCancel.Click += this.btnCancelNameValue_Click;
			this.btn_EntryRecovery.Click += this.btn_EntryRecovery_Click;
			this.btnRefreshCapacity.Click += this.btnRefresh_Click;
			this.btnDetail.Click += this.btnDetial_Click;
			this.btnDisconnect.Click += this.btnRemove_Click;
			this.btnScreenshot.Click += this.btnFirmware_Click;
			this.btnScreenshotPlay.Click += this.btnFirmware_Click;
			// The settings button opens cmsSetting through ShowSettingMenu(true), and closing that
			// menu runs OnResetEvent.
			this.btnScreenshotSetUp.Click += (sender, e) => this.ShowSettingMenu(true);
			this.cmsSetting.Closed += this.OnResetEvent;
			this.tsmiScreenshot.Click += this.OpenFirstFolder_Click;
		}

		protected override void InitControls()
		{
			base.InitControls();
			// InitData sets the name label text first, so the layout call below can place controls
			// from the label's final width.
			this.InitData();
			// Called directly with EventArgs.Empty to apply the layout once now; otherwise it only
			// runs when the text box's visibility changes.
			this.txtInputDeviceName_VisibleChanged(this, EventArgs.Empty);
			this.LoadCapacity(false);
			this.StartLoadSalesInfo();
			// Started last, so no tick can run before the first capacity load.
			this.tmrRefreshCapacity.Start();
		}

		public override void OnConnect(iPhoneDevice device)
		{
			base.OnConnect(device);
			// Clearing the flag sends the next recovery-button click to the normal-mode branch.
			this.mIsRecoveryMode = false;
		}

		public override bool CheckResponseRecovery(RecoveryConnectionChangedEventArgs e)
		{
			// When the base declines the event, the flag and the button are left unchanged.
			if (!base.CheckResponseRecovery(e))
			{
				return false;
			}
			// In recovery mode the button asks the device to leave it.
			this.mIsRecoveryMode = true;
			this.btn_EntryRecovery.Text = Language.GetString("退出恢复模式");
			this.btn_EntryRecovery.Enabled = true;
			return true;
		}


#region 初始化
		private void tmrRefreshCapacity_Tick(object sender, EventArgs e)
		{
            // Ticks with no normal device skip the reload, but the timer keeps running.
            if (this.mDevice != null)
            {
                this.LoadCapacity(false);
            }
		}
        private void txtInputDeviceName_VisibleChanged(object sender, EventArgs e)
		{
            // Centres the button vertically on the label; for example, a label 24 high and a
            // button 20 high give Top = label.Top + 2.
            this.btnRename.Location = new Point(this.lblNameValue.Right + 20, this.lblNameValue.Top + (this.lblNameValue.Height - this.btnRename.Height) / 2);
			//重定位查看详细位置	
			this.btnDetail.Location = new Point(this.btnRename.Right + 10, this.btnRename.Top + (this.btnRename.Height - this.btnDetail.Height) / 2);
            // The panel only ever widens, and only when the span from the label to the detail
            // button is wider than the text box.
            if (this.btnDetail.Right - this.lblNameValue.Left > this.txtNameValue.Width)
            {
                this.pnlChangeDeviceName.Size = new Size(this.btnDetail.Right - this.lblNameValue.Left, this.txtNameValue.Height);
            }
            // Places the panel's bottom 2 pixels below the label's bottom.
            this.pnlChangeDeviceName.Location = new Point(this.lblNameValue.Left, this.lblNameValue.Bottom - this.pnlChangeDeviceName.Height + 2);
		}
        private void btn_EntryRecovery_Click(object sender, EventArgs e)
        {
            // In recovery mode the click asks to exit right away, with no confirmation.
            if (this.mIsRecoveryMode)
            {
                if (this.mDeviceRecovery != null)
                {
                    this.mDeviceRecovery.ExitRecoveryMode();
                }
            }
            else if (this.mDevice != null && this.CanEntryRecoveryMode(this.mDevice) == true && MessageBox.Show(this.Language.GetString("设备将重启进入维护模式,是否继续？"), Language.GetString("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //正常模式下，进入恢复模式
                this.EntryRecoveryMode(this.mDevice);
                // The button stays disabled until CheckResponseRecovery sees the device in
                // recovery mode and re-enables it with the exit text.
                this.btn_EntryRecovery.Text = Language.GetString("不可进入恢复模式");
                this.btn_EntryRecovery.Enabled = false;
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Disabled before the reload, and LoadCapacity gets true here, unlike the timer and
            // InitControls, which pass false.
            this.btnRefreshCapacity.Enabled = false;
            this.LoadCapacity(true);
            this.LoadPictureAndText();
        }
        private void btnDetial_Click(object sender, EventArgs e)
        {

            // Any earlier detail form is closed and disposed first, so at most one instance is
            // held.
            if (this.mFrmDetail != null)
            {
                this.mFrmDetail.Close();
                this.mFrmDetail.Dispose();
            }
            this.mFrmDetail = new frmDetail(this.mApplication, this.mDetailTable);
            this.mFrmDetail.StartPosition = FormStartPosition.CenterParent;

            // Modal, with the application as owner; this call returns only when the detail form is
            // closed.
            this.mFrmDetail.ShowDialog((IWin32Window)this.mApplication);
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {

            // The normal device takes precedence; the recovery device is removed only when there
            // is no normal one, and nothing happens when both are null.
            if (this.mDevice != null)
            {
                MobileDeviceManager.Instance().OnRemoveDevice(this.mDevice, 0);
            }
            else if (this.mDeviceRecovery != null)
            {
                MobileDeviceManager.Instance().OnRemoveDeviceRecovery(this.mDeviceRecovery);
            }

        }

        private void InitData()
        {
            // Errors here are recorded and then cleared, so the table, load and save steps below
            // still run with whatever fields were set.
            try
            {
                this.mDeviceInfo.mac = Common.GetMacAddress();
                // The "N" format gives 32 hex digits with no hyphens.
                this.mDeviceInfo.Key = Guid.NewGuid().ToString("N");
                this.mDeviceInfo.startTime = DateAndTime.Now;
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                ProjectData.ClearProjectError();
            }
            // The table is reset before the info is loaded, and the info is saved only after the
            // picture and name have been shown.
            this.InitDataTable();
            this.LoadDeviceInfo(this.mDeviceInfo);
            this.LoadPictureAndText();
            this.SaveDeviceInfo(this.mDeviceInfo);
        }
        private void InitDataTable()
        {
            System.Data.DataTable table;
            // The early return on later calls keeps the columns from being added again, which a
            // DataTable would reject as duplicate names.
            if (this.mDetailTable == null)
            {
                this.mDetailTable = new System.Data.DataTable();
            }
            else
            {
                this.mDetailTable.Rows.Clear();
                return;
            }
            table = this.mDetailTable;
            table.Columns.Add("项", typeof(string));
            table.Columns.Add("值", typeof(string));
        }
        private void LoadPictureAndText()
        {
            // With no normal device, the name and picture come from the stored mDeviceInfo, and
            // only this branch also copies the name into the rename box.
            if (this.mDevice == null)
            {
                this.lblNameValue.Text = this.mDeviceInfo.DeviceName;
                this.txtNameValue.Text = this.lblNameValue.Text;
                this.pbDevice.Image = quameVik.Device.MobileDeviceManager.Instance().GetDeviceImage(this.mDeviceInfo.ProductType, Conversions.ToString(this.mDeviceInfo.DeviceColor));
            }else
            {
                this.lblNameValue.Text = this.mDevice.DeviceName;
                // The colour is converted to a string for the picture lookup, the same way as in
                // the other branch.
                this.pbDevice.Image = quameVik.Device.MobileDeviceManager.Instance().GetDeviceImage(this.mDevice.ProductType, Conversions.ToString(this.mDevice.DeviceColor));
            }
            
            
        }
#endregion
	}
}
