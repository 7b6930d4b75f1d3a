using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;

namespace quameVik
{
    public partial class MainForm : tbBaseGuiForm, IApplication
    {
        #region "Update check, usage statistics"

        /// <summary>
        /// Joins the two background jobs to their workers: the update check starts from the tray's
        /// check-update item, the statistics upload when the window loads.
        /// </summary>
        private void InitUpdateJobs()
        {
            this.bgwCheckUpdate.DoWork += this.bgwCheckUpdate_DoWork;
            this.bgwCheckUpdate.RunWorkerCompleted += this.bgwCheckUpdate_RunWorkerCompleted;
            this.bgwSendData.DoWork += this.bgwSendData_DoWork;
            this.bgwSendData.RunWorkerCompleted += this.bgwSendData_RunWorkerCompleted;
            this.tsmiCheckUpdate.Click += this.tsmiCheckUpdate_Click;
            base.Load += this.MainForm_LoadSendData;
        }

        private void tsmiCheckUpdate_Click(object sender, EventArgs e)
        {
            CallSecondRoutine(this);
        }

        private void MainForm_LoadSendData(object sender, EventArgs e)
        {
            if (!IsWorkerBusy(this.bgwSendData))
            {
                this.bgwSendData.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Asks the update server (WebUrl.UpdateUrl) for the latest version. Its answer reads as the
        /// helper reads it (ProcForm): "1=", the version in 7 characters, one separator, then the
        /// package's address. A version newer than this program's is the result, its package's
        /// address goes to mUpdateInfo; any failure leaves no result.
        /// </summary>
        private void bgwCheckUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.noConnection = !IsNetworkAvailable(GetNetwork(GetMyComputer()));
                if (this.noConnection)
                {
                    return;
                }
                string strAnswer = Utility.GetContentStringFromUrl((string)GetUpdateUrl(), (Encoding)GetUtf8Encoding(), 15000);
                if (!StartsWithText(strAnswer, "1="))
                {
                    return;
                }
                string strVersion = strAnswer.Substring(2, 7);
                if (VersionCompare.CompareVersion(strVersion, (string)GetSoftVersion()) == strVersion)
                {
                    this.mUpdateInfo = strAnswer.Substring(10);
                    e.Result = strVersion;
                }
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Common.LogException(ex.ToString());
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// A newer version opens the update window (one at a time) and is told in the tray.
        /// </summary>
        private void bgwCheckUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string strVersion = (string)e.Result;
            if (string.IsNullOrEmpty(strVersion))
            {
                CallFlagTextHandler(this, false, "");
                return;
            }
            if (FindOpenForm(typeof(Helper.LiveUpdateForm)) == null)
            {
                this.CheckUpdForm = new Helper.LiveUpdateForm(this.Language, strVersion, this.mUpdateInfo, "", (string)GetExecutablePath(), Application.ProductName);
                this.CheckUpdForm.Show();
            }
            CallFlagTextHandler(this, true, Application.ProductName + " v" + strVersion);
        }

        /// <summary>
        /// Adds this run's usage record to the version cache and sends the cached device records
        /// (tbDeviceInfoCache): each one sent leaves the cache, and the upload time is stamped when
        /// any left.
        /// </summary>
        private void bgwSendData_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                tbVersionInfo mVersion = new tbVersionInfo();
                SetVersionKey(mVersion, CreateGuid().ToString("N"));
                mVersion.mac = (string)GetMacAddress();
                SetVersionText(mVersion, GetSoftVersion());
                SetStartTime(mVersion, GetVbNow());
                tbVersionInfoCache mCache = (tbVersionInfoCache)GetVersionInfoCache();
                mCache.AddCacheData(mVersion);
                mCache.Save();

                if (!IsNetworkAvailable(GetNetwork(GetMyComputer())))
                {
                    return;
                }
                tbDeviceInfoCache mDeviceCache = tbDeviceInfoCache.GetInstanse();
                List<tbDeviceInfo> mDevices = mDeviceCache.Datas;
                int removed = 0;
                foreach (tbDeviceInfo info in mDevices)
                {
                    if ((string)GetDeviceKey(info) == mDeviceCache.UPLOADTIMEKEY) continue;
                    if (info.SendDeviceData())
                    {
                        mDeviceCache.RemoveCacheData((string)GetDeviceKey(info));
                        removed++;
                    }
                }
                if (removed > 0)
                {
                    mDeviceCache.AddUploadTime(GetNow());
                }
                mDeviceCache.Save();
                ClearDeviceInfos(mDevices);
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Common.LogException(ex.ToString());
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The usage records are sent and purged on the UI thread (CheckALLDownLoaed pumps
        /// messages while it walks them).
        /// </summary>
        private void bgwSendData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CallThirdRoutine(this);
        }

        #endregion
    }
}
