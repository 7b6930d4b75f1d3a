/*
 * Reports cached version records to a server and manages how the main window closes or exits.
 * CheckALLDownLoaed runs only when the network is up: it sends every cached record and prunes the
 * cache when a batch is due, while RemoveDownloaded sends a single record. CheckMainFormClosing
 * uses the close reason and a stored close setting to hide, minimize, cancel or let the close go
 * ahead, and aborts the update thread only when the close proceeds. EixtApp releases resources of
 * open forms, closes the main form and empties the temp folder. Errors in these methods are
 * recorded and cleared through VisualBasic ProjectData, never rethrown.
 */
using quameVik;
using quameVik.CoreFoundation;
using quameVik.Components;
using quameVik.Device;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Web.Security;
namespace quameVik
{
    public partial class MainForm : tbBaseGuiForm, IApplication
    {
        #region "UI Procossing"

        private void CheckALLDownLoaed()
        {
            try
            {
                List<tbVersionInfo> mVerions = null;
                tbVersionInfoCache mCache = null;
                // When the network is unavailable nothing is sent and the cache is left untouched.
                if (new Microsoft.VisualBasic.Devices.Computer().Network.IsAvailable)
                {
                    mCache = (tbVersionInfoCache)GetVersionCache();
                    mVerions = mCache.Datas;
                    if (mVerions != null && mVerions.Count > 0)
                    {
                        List<string> removekeys = new List<string>();
                        var uploadtime = mCache.GetUploadTime();
                        var curtime = DateTime.Now;
                        TimeSpan ts = curtime.Date - uploadtime.Date;
                        // A batch is due when there are over 100 records, no upload time is
                        // stored, or the stored upload date is before today; e.g. uploaded
                        // yesterday 23:59 and checked today 00:01 gives ts.Days = 1.
                        if (mVerions.Count > 100 || uploadtime == DateTime.MinValue || ts.Days > 0)
                        {
                            foreach (var mver in mVerions)
                            {
                                // These two keys hold the upload time and the usage state, not
                                // version data, so they are never sent or removed.
                                if (mver.Key == mCache.UPLOADTIMEKEY) continue;
                                if (mver.Key == mCache.SOFTUSESTATEKEY) continue;
                                mver.SendVersionData();
                                // Records that have run are dropped after sending; records that
                                // never ran are dropped only once their start date is before
                                // today, so today's unrun records are sent again next time.
                                if (mver.runTimes > 0)
                                {
                                    removekeys.Add(mver.Key);
                                }
                                else
                                {
                                    DateTime dl = mver.startTime;
                                    ts = DateTime.Now.Date - dl.Date;
                                    if (ts.Days > 0)
                                    {
                                        removekeys.Add(mver.Key);
                                    }
                                }
                                // Keeps the UI responsive while each record is sent.
                                Application.DoEvents();
                            }
                            // Keys are removed only after the loop has finished sending every
                            // record.
                            foreach (var mkey in removekeys)
                            {
                                mCache.RemoveCacheData(mkey);
                            }
                            // The upload time is stamped only when something was removed, so a
                            // batch with no removals is retried on the next call.
                            if (removekeys.Count > 0)
                            {
                                mCache.AddUploadTime(DateTime.Now);
                            }
                            mCache.Save();
                        }
                    }
                    // The list is emptied, then handed to HelperDisposeObject by reference and the
                    // variable is taken back from what that call leaves.
                    if (mVerions != null)
                    {
                        mVerions.Clear();
                        MainForm mForm = this;
                        object mObject = mVerions;
                        mForm.HelperDisposeObject(ref mObject, true, "");
                        mVerions = (List<tbVersionInfo>)mObject;
                    }
                }
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                // Recording and then clearing the error swallows any failure so the caller never
                // sees it.
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }
        private void RemoveDownloaded(tbVersionInfo mVersion)
        {
            try
            {
                if (!new Microsoft.VisualBasic.Devices.Computer().Network.IsAvailable)
                    return;
                mVersion.SendVersionData();
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }
        public void CheckMainFormClosing(System.Windows.Forms.Form sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Windows shutdown, Task Manager and an unknown reason force the close through without
            // asking the user.
            if (e.CloseReason == CloseReason.WindowsShutDown
                || e.CloseReason == CloseReason.TaskManagerClosing
                || e.CloseReason == CloseReason.None)
            {
                //本机关机
                e.Cancel = false;
                mIsForcedClose = true;
            }
            // The close was already cancelled on entry, so the setting only decides whether the
            // window hides and whether the tray icon goes too.
            if (e.Cancel)
            {
                mIsCloseCancelled = true;
                CloseAction mTag = frmAppExist.CheckClosingFromSetting(this);
                if (mTag == CloseAction.Close)
                {
                    sender.Hide();
                    mNotifyIcon.Visible = false;
                }
                else if (mTag == CloseAction.Minize)
                {
                    sender.Hide();
                }
            }
            else if (mIsForcedClose)
            {
                // A forced close skips the close setting and only clears the temp folder.
                quameVik.CoreFoundation.Folder.ClearFolder(quameVik.CoreFoundation.Folder.TempFolder);
            }
            else
            {
                CloseAction mtag2 = frmAppExist.CheckClosingFromSetting((IApplication)sender);
                switch (mtag2)
                {
                    case CloseAction.Close:
                        //关闭软件
                        sender.Hide();
                        break;
                    // Minimize hides the window and cancels the close, leaving the app running.
                    case CloseAction.Minize:
                        //隐藏软件
                        sender.Hide();
                        sender.WindowState = FormWindowState.Minimized;
                        e.Cancel = true;
                        break;
                    case CloseAction.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            // Cleanup below runs only when the close is really going ahead.
            if (e.Cancel) return;
            sender.Hide();
            Application.DoEvents();
            try
            {
                // The update thread is aborted only if it has not already stopped; any error from
                // Abort is swallowed.
                if (bgwUpdateLoader != null && bgwUpdateLoader.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    bgwUpdateLoader.Abort();
                }
            }
            catch (Exception e1)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e1);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }
        public void EixtApp()
        {
            try
            {
                // Application.OpenForms is copied first so the loop does not iterate the live
                // collection while forms are being handled.
                List<Form> mForms = new List<Form>();
                foreach (Form mform in Application.OpenForms)
                {
                    mForms.Add(mform);
                }
                foreach (Form mform in mForms)
                {
                    // Only tbBaseGuiForm and PNGForm instances are handled; any other open form is
                    // left as it is.
                    if (mform is tbBaseGuiForm)
                    {
                        ((tbBaseGuiForm)mform).DisposeResources();
                    }
                    else if (mform is PNGForm)
                    {
                        mform.Hide();
                    }
                }
                // Closing the main form raises its closing event, so the close setting logic above
                // can still apply.
                this.Close();
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
            // Runs after the try block, so the temp folder is emptied even if closing the forms
            // threw.
            quameVik.CoreFoundation.Folder.ClearFolder(quameVik.CoreFoundation.Folder.TempFolder);
        }
        #endregion
    }
}
