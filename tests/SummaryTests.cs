using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using quameVik;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device summary screen on the stand-in device, opened with the main window as its
    /// application.
    /// </summary>
    [Collection("Device")]
    public class SummaryTests
    {
        private static frmSummary Open(MainForm main)
        {
            iPhoneDevice device = ManagedDevice.Device;
            IniSetting.SetSalesInfo(device.Identifier, new SalesInfoPara());
            frmSummary summary = new frmSummary(main, device);
            summary.Show();
            Application.DoEvents();
            return summary;
        }

        /// <summary>
        /// The name, picture and capacity are shown; the info rows and labels of LoadDeviceInfo
        /// stay empty behind the hidden switch RjJeEhjwm(1316).
        /// </summary>
        [Fact]
        public void ShowsNamePictureAndCapacity()
        {
            using (MainForm main = new MainForm())
            using (frmSummary summary = Open(main))
            {
                Assert.Equal(ManagedDevice.Device.DeviceName, summary.lblNameValue.Text);
                Assert.NotNull(summary.pbDevice.Image);
                Assert.Equal((int)(58000000000L / 1048576), summary.pgbData.tbPlayMax);
                Assert.Equal((int)(38000000000L / 1048576), summary.pgbData.tbPlayValue);
                Assert.Equal("-", summary.lblSN.Text);
                Assert.Equal(0, Screen.Get<DataTable>(summary, "mDetailTable").Rows.Count);
            }
        }

        [Fact]
        public void DetailsDialogShowsTheInfoTable()
        {
            using (MainForm main = new MainForm())
            using (frmSummary summary = Open(main))
            {
                DataGridView grid = null;
                Screen.Answer(DialogResult.OK, form => grid = (DataGridView)form.Controls["dgvDetail"]);
                Screen.Click(summary.btnDetail);
                Assert.Same(Screen.Get<DataTable>(summary, "mDetailTable"), grid.DataSource);
            }
        }

        [Fact]
        public void RenamesTheDevice()
        {
            using (MainForm main = new MainForm())
            using (frmSummary summary = Open(main))
            {
                iPhoneDevice device = ManagedDevice.Device;
                string name = device.DeviceName;
                Screen.Click(summary.btnRename);
                Assert.True(summary.pnlChangeDeviceName.Visible);
                summary.txtNameValue.Text = "Kitchen iPhone";
                Screen.Call(summary, "txtNameValue_KeyDown", summary.txtNameValue, new KeyEventArgs(Keys.Return));
                Assert.Equal("Kitchen iPhone", device.GetDeviceValue(DeviceInfoKey.DeviceName));
                Assert.False(summary.pnlChangeDeviceName.Visible);
                device.DeviceName = name;
            }
        }

        [Fact]
        public void RefreshReadsTheCapacityAgain()
        {
            string lockdown = Path.Combine(ManagedDevice.Folder, "lockdown.plist");
            string old = File.ReadAllText(lockdown);
            using (MainForm main = new MainForm())
            using (frmSummary summary = Open(main))
            {
                try
                {
                    File.WriteAllText(lockdown, old.Replace("<integer>20000000000</integer>", "<integer>10000000000</integer>"));
                    Screen.Click(summary.btnRefreshCapacity);
                    Assert.Equal((int)(48000000000L / 1048576), summary.pgbData.tbPlayValue);
                    Assert.False(summary.btnRefreshCapacity.Enabled);
                }
                finally
                {
                    File.WriteAllText(lockdown, old);
                }
            }
        }

        /// <summary>
        /// The confirmed button restarts the device into recovery mode; the screen then answers
        /// for the recovery device and the same button brings it back.
        /// </summary>
        [Fact]
        public void EntersAndLeavesRecoveryMode()
        {
            using (MainForm main = new MainForm())
            using (frmSummary summary = Open(main))
            {
                Screen.Answer(DialogResult.Yes);
                Screen.Click(summary.btn_EntryRecovery);
                Assert.True(File.Exists(Path.Combine(ManagedDevice.Folder, "recovery")));
                Assert.False(summary.btn_EntryRecovery.Enabled);
                summary.OnDisconnect(ManagedDevice.WaitConnection(DeviceAction.kDisConnected).Device);
                Assert.True(summary.CheckResponseRecovery(ManagedDevice.WaitRecovery()));

                Screen.Click(summary.btn_EntryRecovery);
                Assert.False(File.Exists(Path.Combine(ManagedDevice.Folder, "recovery")));
                ManagedDevice.WaitRecovery();
                ManagedDevice.WaitConnection(DeviceAction.kConnected);
            }
        }

        [Fact]
        public void DisconnectRemovesTheDevice()
        {
            using (MainForm main = new MainForm())
            using (frmSummary summary = Open(main))
            {
                iPhoneDevice device = ManagedDevice.Device;
                Screen.Click(summary.btnDisconnect);
                Assert.Same(device, ManagedDevice.WaitConnection(DeviceAction.kDisConnected).Device);
                Assert.DoesNotContain(device, MobileDeviceManager.Instance().ConnectedDevices);
                File.Delete(Path.Combine(ManagedDevice.Folder, "lockdown.plist"));
                Thread.Sleep(1500);
                ManagedDevice.PlugIn();
            }
        }

        /// <summary>
        /// The warranty lookup asks the server of the setting for the serial number's status and
        /// shows and keeps what it answers.
        /// </summary>
        [Fact]
        public void LooksUpTheSalesInfo()
        {
            using (LocalServer server = new LocalServer())
            using (Screen.Server(server.Url.TrimEnd('/')))
            using (MainForm main = new MainForm())
            {
                server.Add("/global/en-us/iphoneactivation/i.action", Encoding.UTF8.GetBytes(
                    "{\"PurchaseDate\":\"2021-03-05\",\"CoverageEndDate\":\"2022-03-04\",\"PurchCountry\":\"US\"}"));
                using (frmSummary summary = Open(main))
                {
                    string country = new RegionInfo("US").DisplayName;
                    Assert.True(Screen.WaitFor(() => summary.lblSale.Text == country));
                    Assert.Equal("2021-03-05", summary.lblPurchase.Text);
                    Assert.Equal("2022-03-04", summary.lblProtect.Text);
                    Assert.Equal(3, Screen.Get<DataTable>(summary, "mDetailTable").Rows.Count);
                    // The answer is kept after the labels are shown.
                    Assert.True(Screen.WaitFor(() => IniSetting.GetSalesInfo(ManagedDevice.Device.Identifier)?.PurchCountry == "US"));
                }
            }
        }

        /// <summary>
        /// The screenshot service's name is hidden, so the device never starts it: the package the
        /// server's mounter ini names for the device's version is queued into the plug-in folder,
        /// and no screenshot window opens.
        /// </summary>
        [Fact]
        public void ScreenshotQueuesThePackageWhenTheServiceDoesNotStart()
        {
            using (LocalServer server = new LocalServer())
            using (Screen.Server(server.Url.TrimEnd('/')))
            using (MainForm main = new MainForm())
            using (frmSummary summary = Open(main))
            {
                string name = "shot-" + Guid.NewGuid().ToString("N") + ".zip";
                MultiThreadDownloadItemInfo info = new MultiThreadDownloadItemInfo { Url = server.Url + name };
                server.Add("/" + name, new byte[1000]);
                server.Add("/infopage/mounter.aspx", Encoding.ASCII.GetBytes("[" + ManagedDevice.Device.ProductVersion + "]\r\nFileName=" + name
                    + "\r\nFilePath=" + Utility.EncryptDES(info.Url, "KEY_HERE", "KEY_HERE") + "\r\n"));
                File.Delete(Path.Combine(Folder.Plugins, "mounter.ini"));

                Screen.Click(summary.btnScreenshot);
                Assert.True(Screen.WaitFor(() => Array.IndexOf(server.Asked, "/" + name) >= 0));
                MultiThreadDownloadItemInfo task = MultiThreadDownloadDB.GetInstance().Get_Task(info, "");
                Assert.Equal(Path.Combine(Folder.Plugins, name), task.FilePath);
                Assert.Equal(ResourceType.pScreenShot, task.Type);
                Assert.Contains("/infopage/mounter.aspx", server.Asked);
                // The data request fails on its hidden header names and keeps retrying: the task is
                // dropped, and the form takes the cancel (on this thread) that frees the host.
                MultiThreadDownload queue = MultiThreadDownload.Instance();
                queue.Delete(queue.GetItems(ResourceClass.Plugins, ResourceType.pScreenShot, TaskState.All).Find(item => item.ItemInfo.Url == info.Url));
                Assert.True(Screen.WaitFor(() => !Screen.Get<List<string>>(queue, "listSpeedCheckHost").Contains("127.0.0.1")));
                Assert.False(ManagedDevice.Device.StartScreenshot());
                foreach (Form form in Application.OpenForms)
                {
                    Assert.IsNotType<frmPreview>(form);
                }
            }
        }
    }
}
