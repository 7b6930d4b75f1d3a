using System;
using System.Drawing;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    public partial class frmSummary : frmDeviceBase
    {
        /// <summary>
        /// Reads the device's disk usage (asking the device to count again when blnRefresh is
        /// set) and shows the system and data partitions on their bars.
        /// </summary>
        private void LoadCapacity(bool blnRefresh)
        {
            if (this.mDevice == null)
            {
                return;
            }
            this.mDevice.GetDeviceUsageCapacity(blnRefresh);
            this.ShowCapacity(this.pgbSystem, this.lblSystem, CapacityInfoKey.TotalSystemCapacity, CapacityInfoKey.TotalSystemAvailable, "存储器容量");
            this.ShowCapacity(this.pgbData, this.lblData, CapacityInfoKey.TotalDataCapacity, CapacityInfoKey.TotalDataAvailable, "用户数据");
        }

        private void ShowCapacity(quameVik.Components.tbControlBar bar, Label label, CapacityInfoKey totalKey, CapacityInfoKey availableKey, string title)
        {
            long total = 0;
            long available = 0;
            this.mDevice.DictCapacity.TryGetValue(totalKey, out total);
            this.mDevice.DictCapacity.TryGetValue(availableKey, out available);
            // The bar counts in megabytes so that large disks stay within int.
            bar.tbPlayMax = (int)(total / 1048576);
            bar.tbPlayValue = (int)((total - available) / 1048576);
            label.Text = string.Format("{0} {1}/{2}", title, Utility.FormatFileSize(total - available), Utility.FormatFileSize(total));
        }

        private string GetProductName(string productType)
        {
            string type = productType.ToLower();
            if (type.StartsWith(Constants.iPhonePrefix))
            {
                return "iPhone";
            }
            if (type.StartsWith(Constants.iPadPrefix))
            {
                return "iPad";
            }
            if (type.StartsWith(Constants.iPodLower))
            {
                return "iPod touch";
            }
            if (type.StartsWith(Constants.AppleTvPrefix))
            {
                return "Apple TV";
            }
            return productType;
        }

        /// <summary>
        /// Shows the wait cursor while the screenshot service starts for the button the user
        /// pressed, then runs that button's action; when the service does not start, the service
        /// thread mounts the screenshot package and runs it afterwards.
        /// </summary>
        private void BeginWaitCursor(bool blnWait)
        {
            this.Cursor = blnWait ? Cursors.WaitCursor : Cursors.Default;
            if (!blnWait || this.mPendingScreenshotButton == null || this.mDevice == null)
            {
                return;
            }
            if (this.mDevice.StartScreenshot())
            {
                this.RunPendingScreenshotAction();
            }
            else if (!this.IsScreenshotDownloading())
            {
                this.StartScreenshotThread();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Takes one screenshot and shows it in the preview window, which can ask for another.
        /// </summary>
        private void ShowScreenshotPreview()
        {
            if (this.IfxPreview == null || this.IfxPreview.IsDisposed)
            {
                this.IfxPreview = new frmPreview(this.mApplication);
                RemoveReGetScreenshot(this.IfxPreview, new EventHandler(this.frmPreview_ReGetScreenshot));
                this.IfxPreview.ReGetScreenshot += new EventHandler(this.frmPreview_ReGetScreenshot);
                this.IfxPreview.Show();
            }
            this.IfxPreview.SetPanelLoading(true);
            bool blnStatus = this.SetPreviewScreenshot(this.mDevice.GetScreenshotImage());
            this.IfxPreview.SetLabelMessageStatus(blnStatus, this.mDevice.ProductType.ToLower().StartsWith(Constants.iPhonePrefix));
            this.IfxPreview.SetPanelLoading(false);
        }

        private void frmPreview_ReGetScreenshot(object sender, EventArgs e)
        {
            this.ShowScreenshotPreview();
        }

        /// <summary>
        /// Puts the screenshot, in its shell when that setting is on, into the preview; false when
        /// the device gave no image.
        /// </summary>
        private bool SetPreviewScreenshot(Image image)
        {
            if (image == null)
            {
                return false;
            }
            this.IfxPreview.Screenshot = this.AddScreenshotShell(image);
            return true;
        }

        /// <summary>
        /// Shows a screenshot from the fetch thread in the viewer.
        /// </summary>
        private void ShowViewerScreenshot(Image photo)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ImageCallback(this.ShowViewerScreenshot), new object[] { photo });
                return;
            }
            if (this.mImageView != null && !this.mImageView.IsDisposed)
            {
                this.mImageView.Image = this.AddScreenshotShell(photo);
            }
        }

        /// <summary>
        /// Opens the screenshot settings menu under its button; false leaves it closed.
        /// </summary>
        private void ShowSettingMenu(bool blnShow)
        {
            if (blnShow)
            {
                this.cmsSetting.Show(this.btnScreenshotSetUp, 0, this.btnScreenshotSetUp.Height);
            }
        }
    }
}
