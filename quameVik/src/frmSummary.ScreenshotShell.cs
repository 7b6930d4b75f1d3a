/*
 * Handles the device summary form's inline device rename, its live screenshot viewer and the
 * framing of screenshots inside a device shell picture. The rename flow opens an editor with
 * btnChangeNameValue_Click, and the save button, the Enter key, losing focus or the cancel button
 * all finish it through OnChangeNameComplete. ShowScreenshotForm opens the viewer and starts
 * GetScreenshotThread, which keeps pulling screenshots until the viewer's FormClosed handler sets
 * mImageViewClosed. AddScreenshotShell gets a shell image from LoadScreenshotShell, which picks a
 * file name from the product type and, if the file is not cached, downloads it on a worker thread
 * through DownloadScreenshotShell. Exceptions throughout are recorded and then cleared, so
 * failures show only as empty or unchanged results.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
    public partial class frmSummary : frmDeviceBase
    {
        /// <summary>
        /// Parses the year with Val, appends Constants.WelcomLeaveMsg600 to make a date string,
        /// then adds Val(week) weeks to that date and formats the result. Val returns 0 for
        /// non-numeric text, so a week of "abc" adds no weeks. Any conversion failure returns the
        /// empty string.
        /// </summary>
        private string GetDateByWeek(string year, string week)
        {
            string result = "";
            try
            {
                DateTime date = DateAndTime.DateAdd(
                    Microsoft.VisualBasic.DateInterval.WeekOfYear,
                    Conversion.Val(week),
                    Conversions.ToDate(Conversions.ToString(Conversion.Val(year)) + Constants.WelcomLeaveMsg600));

                result = date.ToString(Constants.FormatDateTime);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            return result;
        }

        /// <summary>
        /// The entry is added before Save so that the saved cache includes it. Failures are
        /// swallowed, so the caller cannot tell whether the save worked.
        /// </summary>
        private void SaveDeviceInfo(tbDeviceInfo info)
        {
            try
            {
                tbDeviceInfoCache cache = tbDeviceInfoCache.GetInstanse();
                cache.AddCacheData(info);
                cache.Save();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Swaps the name label and rename button for the edit panel and fills the text box with
        /// the current name. Focus lets the user type at once, and it is what later makes
        /// Validating fire when focus leaves.
        /// </summary>
        private void btnChangeNameValue_Click(object sender, EventArgs e)
        {
            this.lblNameValue.Visible = false;
            this.btnRename.Visible = false;
            this.pnlChangeDeviceName.Visible = true;
            this.txtNameValue.Enabled = true;
            this.txtNameValue.ReadOnly = false;
            this.txtNameValue.Text = this.lblNameValue.Text.ToString();
            this.txtNameValue.Focus();
        }

        /// <summary>
        /// Enter commits the edit the same way the save button does.
        /// </summary>
        private void txtNameValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                OnChangeNameComplete(false);
        }
        private void btnSaveNameValue_Click(object sender, EventArgs e)
        {
            OnChangeNameComplete(false);
        }
        private void btnCancelNameValue_Click(object sender, EventArgs e)
        {
            OnChangeNameComplete(true);
        }
        /// <summary>
        /// Commits or cancels the inline rename and restores the display state. When the text box
        /// is not visible, the method returns at once and changes nothing, so it does nothing when
        /// no edit is open.
        /// </summary>
        private void OnChangeNameComplete(bool cancel = false)
        {
            string name = null;
            if (this.txtNameValue.Visible)
            {
                if (!cancel)
                    name = this.txtNameValue.Text.ToString();
            }
            else
            {
                return;
            }
            // Only a non-empty name that differs from the label text is written to the device. The
            // comparison is binary, so a change in letter case alone counts as a change. On cancel
            // the name stays null, so nothing is written.
            if (name != null && name.Length > 0 && (Operators.CompareString(name, this.lblNameValue.Text, false) != 0))
            {
                this.mDevice.DeviceName = this.txtNameValue.Text.ToString();
            }

            // The label and rename button come back whether the edit was saved, cancelled or left
            // unchanged.
            this.lblNameValue.Visible = true;
            this.btnRename.Visible = true;
            this.pnlChangeDeviceName.Visible = false;
        }

        /// <summary>
        /// Losing focus commits the typed name as if save had been pressed.
        /// </summary>
        private void txtNameValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnChangeNameComplete();
        }

        /// <summary>
        /// Setting this flag is the only exit from the polling loop in GetScreenshotThread.
        /// </summary>
        public void frmImageView_FormClosed(object sender, FormClosedEventArgs e)
        {
            mImageViewClosed = true;
        }

        /// <summary>
        /// Runs on the viewer's background thread. Each pass checks the close flag, asks the device
        /// for a screenshot and passes every non-null image to ShowViewerScreenshot. An exception
        /// from either call ends the loop and the thread silently.
        /// </summary>
        private void GetScreenshotThread()
        {
            Image photo = null;
            try
            {
                while (true)
                {
                    if (this.mImageViewClosed) { break; }

                    photo = this.mDevice.GetScreenshotImage();
                    if (photo != null)
                    {
                        ShowViewerScreenshot(photo);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// If the device cannot take screenshots, a message is shown and nothing else happens. An
        /// existing viewer is reused through ShowScreenshotPreview and gets no new thread. Only a
        /// newly created viewer is configured, shown and paired with a fresh polling thread.
        /// </summary>
        private void ShowScreenshotForm()
        {
            if (!this.mCanScreenshot)
            {
                MessageBox.Show(Language.GetString("LID_FETCHSCREENSHOTABILITY"), 
                    Language.GetString("LID_FETCHSCREENSHOTABILITY_TITLE"), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Asterisk);
                return;
            }

            if (this.mImageView == null)
            {
                this.mImageView = new quameVik.Components.tbImageViewForm(this.mApplication);
                // Removing the handler before adding it keeps it from being attached twice.
                this.mImageView.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(this.frmImageView_FormClosed);
                this.mImageView.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageView_FormClosed);
            }
            else
            {
                ShowScreenshotPreview();
                return;
            }

            this.mImageView.ShowInTaskbar = false;
            this.mImageView.TopMost = false;
            this.mImageView.ViewType = quameVik.Components.ViewType.Screenshot;
            this.mImageView.Message = Language.GetString("LID_FETCHING");
            this.mImageView.AddToolBarButton(quameVik.Components.ToolBarButtonType.WeiBo2);
            this.mImageView.Show();
            // The flag is cleared before the new thread starts so that the thread does not exit on
            // its first check.
            mImageViewClosed = false;

            // A previous polling thread that is still running is aborted before it is replaced, so
            // it does not keep feeding the viewer beside the new one. A failed abort is ignored.
            if (this.mThreadImageView != null && this.mThreadImageView.ThreadState != System.Threading.ThreadState.Stopped)
            {
                try
                {
                    this.mThreadImageView.Abort();
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }

            this.mThreadImageView = new Thread(new ThreadStart(GetScreenshotThread));

            Thread screenshotThread = this.mThreadImageView;
            // As a background thread it does not keep the process alive after the application
            // exits.
            screenshotThread.IsBackground = true;
            screenshotThread.Start();
        }
        private void btnFirmware_Click(object sender, EventArgs e)
        {
            // Records which button was clicked. The repaint happens between the two wait-cursor
            // calls, so the form is redrawn after the first call.
            this.mPendingScreenshotButton = (quameVik.Components.tbButton)sender;

            this.BeginWaitCursor(false);
            this.Refresh();
            this.BeginWaitCursor(true);
        }

        /// <summary>
        /// The state argument is the full local target path. Its file name part is appended to
        /// ScreenShotShellUrl to build the download address. A null download leaves no file, and
        /// the caller detects this through File.Exists.
        /// </summary>
        private void DownloadScreenshotShell(object state)
        {
            try
            {
                Image photo;
                string path = Conversions.ToString(state);
                photo = quameVik.CoreFoundation.Common.DownloadImage(quameVik.CoreFoundation.WebUrl.ScreenShotShellUrl + System.IO.Path.GetFileName(path), 3000);
                if (photo == null)
                {
                    return;
                }
                else
                {
                    photo.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                    photo.Dispose();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Chooses the shell by testing the lower-cased mDevice.ProductType against prefixes and
        /// substrings in a fixed order, and the first match wins. Because of this order, a product
        /// containing the iPad Pro text never reaches the generic iPad prefix branch. The colour
        /// from the cached device info picks a variant, and null info gives the non-gold default.
        /// If nothing matches, the name stays empty and the path is the folder itself. File.Exists
        /// reports false for a folder, so null is returned.
        /// </summary>
        private Image LoadScreenshotShell(string productType)
        {
            Image loadimage = null;
            try
            {
                string shellName = "";
                tbDeviceInfo deviceInfo = tbDeviceCache.GetInstanse().GetLastDeviceInfo(mDevice.SerialNumber);
                string shellPath = Folder.CacheFolder + Constants.ScreenShotShellFolder;
                // CreateDirectory has no effect when the folder already exists. Calling it here
                // ensures a download has a folder to save into.
                Directory.CreateDirectory(shellPath);

                if (mDevice.ProductType.ToLower().StartsWith(Constants.AppleTvPrefix))
                {
                    shellName = Constants.WebNameAppleTV;
                }
                else if (mDevice.ProductType.ToLower().Contains(Constants.iPadProLower))
                {
                    shellName = Constants.WebNameiPadPro;
                }
                else if (mDevice.ProductType.ToLower().StartsWith(Constants.iPhonePrefix))
                {
                    // The colour is compared exactly against the localized string, so it only
                    // matches text from the same language.
                    if (deviceInfo != null && Operators.CompareString(deviceInfo.DeviceColor, Language.GetString("LID_GOLD"), false) == 0)
                    {
                        shellName = Constants.WebNameiPhone6Gold;
                    }
                    else
                    {
                        shellName = Constants.WebNameiPhone6Silver;
                    }
                }
                else if (mDevice.ProductType.ToLower().StartsWith(Constants.iPadPrefix))
                {
                    if (deviceInfo != null && Operators.CompareString(deviceInfo.DeviceColor, Language.GetString("LID_GOLD"), false) == 0)
                    {
                        shellName = Constants.WebNameiPad4Gold;
                    }
                    else
                    {
                        shellName = Constants.WebNameiPad4SpaceGray;
                    }
                }
                else if (mDevice.ProductType.ToLower().StartsWith(Constants.iPadAir2Lower) || mDevice.ProductType.ToLower().Contains(Constants.iPadMiniLower) || mDevice.ProductType.ToLower().StartsWith(Constants.iPadAirLower))
                {
                    shellName = Constants.WebNameiPadAir2;
                }
                else if (mDevice.ProductType.ToLower().StartsWith(Constants.iPhone6Plus))
                {
                    shellName = Constants.WebNameiPhone6PlusSilver;
                }
                else if (mDevice.ProductType.ToLower().Contains(Constants.iPhone6SPlus))
                {
                    shellName = Constants.WebNameiPhone6PlusGreen;
                }
                else if (mDevice.ProductType.ToLower().Contains(Constants.iPhone5sLower))
                {
                    if (deviceInfo != null && Operators.CompareString(deviceInfo.DeviceColor, Language.GetString("LID_FINISHWHITE5s"), false) == 0)
                    {
                        shellName = Constants.WebNameiPhone5sGold;
                    }
                    else
                    {
                        shellName = Constants.WebNameiPhone5sGray;
                    }
                }
                else if (mDevice.ProductType.ToLower().Contains(Constants.iPodLower))
                {
                    if (deviceInfo != null && Operators.CompareString(deviceInfo.DeviceColor, Language.GetString("LID_FINISHWHITE"), false) == 0)
                    {
                        shellName = Constants.WebNameiPodWhite;
                    }
                    else
                    {
                        shellName = Constants.WebNameiPodBlack;
                    }
                }

                shellPath = shellPath + shellName;

                // A download is tried only for an uncached shell while the network is available.
                // The calling thread checks every 0.2 seconds until the worker stops or 3 seconds
                // pass. For example, a download that takes 1.1 seconds is noticed at about the 1.2
                // second check. A slower download keeps running in the background and its file can
                // be used on a later call.
                if (!File.Exists(shellPath) && quameVik.CoreFoundation.Common.NetworkIsAvailable())
                {
                    Thread downloadThread = new Thread(new ParameterizedThreadStart(DownloadScreenshotShell));
                    downloadThread.IsBackground = true;
                    downloadThread.Start(shellPath);
                    DateTime startTime = DateAndTime.Now;
                    while (true)
                    {
                        Utility.WaitSeconds(0.2);
                        if (downloadThread.ThreadState == System.Threading.ThreadState.Stopped)
                        {
                            break;
                        }
                        else
                        {
                            TimeSpan elapsed = new TimeSpan(DateAndTime.Now.Ticks - startTime.Ticks);
                            if (elapsed.TotalSeconds >= 3)
                            {
                                break;
                            }
                        }
                    }
                }

                // Checked again because the download may have failed or not finished in time.
                if (File.Exists(shellPath))
                {
                    loadimage = Common.ImageFromFile(shellPath);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            return loadimage;
        }

        /// <summary>
        /// Returns the screenshot unchanged when the shell setting is off or no shell image is
        /// available. A landscape screenshot rotates the shell by 270 degrees so the two
        /// orientations match. The screenshot is then centred on a white canvas the size of the
        /// shell. For example, an 800x1600 shell with a 640x1136 screenshot gives an offset of (80,
        /// 232). A screenshot larger than the shell gives negative offsets, and its edges fall
        /// outside the canvas.
        /// </summary>
        private Image AddScreenshotShell(Image screenshot)
        {
            Image shell = screenshot;

            if (IniSetting.GetScreenshotShell() == false)
            {
                return shell;
            }

            shell = LoadScreenshotShell(mDevice.ProductType);
            if (shell == null)
            {
                return screenshot;
            }

            if (screenshot.Width > screenshot.Height)
            {
                shell.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            // The canvas takes the shell's size after rotation, so width and height are swapped
            // for landscape.
            Bitmap imgPanel = new Bitmap(shell.Width, shell.Height);
            Graphics g = Graphics.FromImage(imgPanel);
            g.Clear(Color.White);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

            //把背景画到箱子上
            g.DrawImage(shell,
              new Rectangle(0, 0, shell.Width, shell.Height),
              new Rectangle(0, 0, shell.Width, shell.Height),
              GraphicsUnit.Pixel);

            //将imgPhoto画到箱子上
            g.DrawImage(screenshot,
                new Rectangle(checked((shell.Width - screenshot.Width) / 2), checked((shell.Height - screenshot.Height) / 2), screenshot.Width, screenshot.Height),
                new Rectangle(0, 0, screenshot.Width, screenshot.Height),
                GraphicsUnit.Pixel);
            // The result is a new bitmap separate from both the shell and the screenshot.
            g.Dispose();

            return (Image)imgPanel;
        }
    }
}
