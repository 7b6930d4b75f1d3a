/*
 * Runs the device-app form's uninstall and backup work on background threads, each of which drains
 * a queue of grid rows guarded by its own lock. UninstallThread dequeues rows and uninstalls IPA
 * packages through the device and other packages through UnInstallPxl, then removes the rows that
 * succeed from the grid. BackupSelectedApps puts the selected rows in grid order, asks for a
 * backup folder and stores each row's target file and options in a cell Tag. It then hands the
 * rows to DoDataOperation, which queues them and starts DataDeleteThread unless a backup thread is
 * still running. That thread archives each app on the device and downloads the archive to the
 * target file, while OnTalkingStatusEvent and OnApplicationTransfer find the row to update through
 * mCurrentKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using quameVik.Components;
using quameVik.Device;
using quameVik.CoreFoundation;

namespace quameVik {
    public partial class frmDeviceApp : tbBaseGuiForm {

        private void UninstallThread() {
            try {
                // mIsUninstalling stays true while the queue is drained, and UpdateRefreshButton
                // is called again after the loop so the button reflects the finished state.
                this.mIsUninstalling = true;

                this.UpdateRefreshButton();

                while (this.mUninstallQueue.Count > 0) {
                    if (this.IsDisposed) break;

                    DataGridViewRow row = null;
                    // Only the Dequeue runs under mUninstallLock; the loop ends when the queue is
                    // empty or the form is disposed.
                    lock (this.mUninstallLock) { row = this.mUninstallQueue.Dequeue(); }

                    // An exception for one row is swallowed so the loop goes on with the next row.
                    try {
                        if (row == null) continue;
                        if (mDevice == null) continue;

                        FileSharingPackageInfo pInfo = (FileSharingPackageInfo)row.Tag;
                        if (pInfo == null) {
                            SetUnInstallState(UninstallStatus.Failed, row, Language.GetString(LNG.Deleted));
                            continue;
                        }

                        // A key of identifier plus version, for example "com.a" and "1.0" giving
                        // "com.a1.0", makes the row be skipped once; removing the key means a
                        // later queue entry for the same package is processed.
                        if (this.mInstalledIdentifiers.Contains(pInfo.Identifier + pInfo.Version + string.Empty)) {
                            this.mInstalledIdentifiers.Remove(pInfo.Identifier + pInfo.Version + string.Empty);
                            continue;
                        }

                        SetUnInstallState(UninstallStatus.Uninstalling, row, "");

                        var reUninstall = string.Empty;
                        bool ret = false;
                        // The package type cell is compared with the text of PackageType.iPA. IPA
                        // packages use the device uninstall, which can fill reUninstall with the
                        // text shown on failure, while other types go through UnInstallPxl and
                        // lower mCustomPackageCount only on success.
                        if (row.Cells[(int)AppColumn.PackageType].Value + "" == PackageType.iPA.ToString()) {
                            ret = mDevice.UninstallApplication(pInfo.Identifier, ref reUninstall);
                        } else {
                            ret = UnInstallPxl(pInfo.Identifier, mDevice);
                            if (ret) {
                                this.mCustomPackageCount -= 1;
                            }
                        }

                        // The hint is cleared before either outcome, so a failed row shows only
                        // the failure text.
                        row.Cells[(int)AppColumn.HintInfo].Value = "";

                        if (ret) {
                            RemoveRow(row);
                            continue;
                        }

                        SetUnInstallState(UninstallStatus.Failed, row, reUninstall);
                    } catch (Exception) {
                    }
                }

                this.mIsUninstalling = false;
                this.UpdateRefreshButton();
                this.UpdateApplicationCount(-1);
            } catch (Exception) {
            }
        }

        /// <summary>
        /// When called from a worker thread, the method re-enters itself on the grid's UI thread
        /// through Invoke, and the Contains check ignores a row that is already gone.
        /// </summary>
        private void RemoveRow(DataGridViewRow row) {
            if (this.mDgvApp.InvokeRequired) {
                this.mDgvApp.Invoke(new fdelRemoveRow(RemoveRow), row);
            } else {
                if (this.mDgvApp.Rows.Contains(row))
                    this.mDgvApp.Rows.Remove(row);
            }
        }

        private void BackupSelectedApps() {
            if (this.mDgvApp == null || this.mDgvApp.SelectedRows.Count <= 0) {
                tbMessageBox.Show(this.mApplication, Language.GetString(LNG.UI_PleaseSelectAppFirst), Language.GetString(LNG.UI_Information), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            List<DataGridViewRow> lstRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.mDgvApp.SelectedRows) {
                // Rows rejected by CanOperateRow are dropped, and if none remain the method
                // returns without a message.
                if (this.CanOperateRow(row))
                    lstRows.Add(row);
            }

            if (lstRows.Count <= 0) return;

            // The rows are ordered by ascending grid index so they queue top to bottom, for
            // example indexes 5, 2, 7 become 2, 5, 7.
            for (int i = 0; i < lstRows.Count; ++i) {
                for (int j = i + 1; j < lstRows.Count; ++j) {
                    if (lstRows[i].Index > lstRows[j].Index) {
                        var z = lstRows[i];
                        lstRows[i] = lstRows[j];
                        lstRows[j] = z;
                    }
                }
            }

            FileSharingPackageInfo pInfo = (FileSharingPackageInfo)lstRows[0].Tag;
            // The lowest row's package and the row count are passed, with the third argument true
            // for a multi-row backup; an empty result means no folder was chosen.
            string backupFolder = this.SelectBackupFolder(pInfo, lstRows.Count, lstRows.Count > 1);
            if (backupFolder.Length <= 0) return;

            foreach (var row in lstRows) {
                var pinfo = (PackageInfo)row.Tag;
                string backupFile = Path.Combine(backupFolder, this.GetBackupFileName(pinfo, this.mFrmBackup.ckbBackAllRecord.Checked));
                // The stTransData in the PackageType cell Tag is read back by DataDeleteThread as
                // PackagePath and BackupSourceCode, and HintInfo shows the target path until the
                // thread clears it.
                row.Cells[(int)AppColumn.PackageType].Tag = new stTransData(backupFile, this.mFrmBackup.ckbBackAllRecord.Checked);
                row.Cells[(int)AppColumn.HintInfo].Value = backupFile;
            }
            this.DoDataOperation(lstRows);
        }
      
        private void DoDataOperation(List<DataGridViewRow> lstRows) {
            // A null list does nothing, and neither does an empty one.
            if (lstRows != null) {
                if (lstRows.Count <= 0) return;
                foreach (var row in lstRows) {
                    row.Cells[(int)AppColumn.Progress].Value = Language.GetString(LNG.UI_Adding);
                    UpdateInstallProgress(InstallStatus.Waiting, row, -1, "");
                    lock (this.mInstallLock) {
                        // The Contains check stops a row from being queued twice while it is still
                        // waiting.
                        if (!this.mInstallQueue.Contains(row))
                            this.mInstallQueue.Enqueue(row);
                    }
                }

                // A backup thread that is not stopped will reach the new rows as it drains the
                // queue, so no second thread is started.
                if (this.mThreadBackup != null) {
                    if (this.mThreadBackup.ThreadState != ThreadState.Stopped)
                        return;
                }

                this.mThreadBackup = new Thread(DataDeleteThread);
                var thread = mThreadBackup;
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void DataDeleteThread() {
            try {
                this.mIsBackingUp = true;
                this.UpdateRefreshButton();

                while (this.mInstallQueue.Count > 0) {
                    if (this.IsDisposed) break;
                    // The loop also stops if the device is gone, which leaves the remaining rows
                    // in the queue.
                    if (mDevice == null) break;

                    DataGridViewRow row = null;
                    lock (this.mInstallLock) { row = this.mInstallQueue.Dequeue(); }

                    if (row == null) continue;

                    string loc_ExportArchiveFile = string.Empty;
                    string loc_PackageFile = string.Empty;

                    var pInfo = (FileSharingPackageInfo)row.Tag;
                    // This is the same skip-once rule keyed on identifier plus version that the
                    // uninstall loop uses, here on mBackupIdentifiers.
                    if (this.mBackupIdentifiers.Contains(pInfo.Identifier + pInfo.Version + string.Empty)) {
                        this.mBackupIdentifiers.Remove(pInfo.Identifier + pInfo.Version + string.Empty);
                    } else {
                        var data = (stTransData)row.Cells[(int)AppColumn.PackageType].Tag;
                        // An existing target file counts as success without a transfer, unless the
                        // full-record option asks for a new archive.
                        if (File.Exists(data.PackagePath) && !data.BackupSourceCode) {
                            UpdateInstallProgress(InstallStatus.Succeed, row, -1, "");
                        } else {
                            try {
                                // The space needed is the app plus document disk usage when
                                // BackupSourceCode is set, and GetApplicationTotalSize otherwise.
                                long downloadSize = Convert.ToInt64(data.BackupSourceCode ? (pInfo.AppDiskUsage + pInfo.AppDocomentDiskUsage) : GetApplicationTotalSize(pInfo));
                                if (this.IsFreeSpaceInsufficient(downloadSize)) {
                                    UpdateInstallProgress(InstallStatus.NoEnoughSpace, row, -1, "");
                                } else {
                                    bool ret = true;

                                    // mCurrentKey lets the archive and transfer callbacks find
                                    // this row, and the cancel flag is reset for each app.
                                    this.mCurrentKey = pInfo.Identifier;
                                    this.mIsBackupCancelled = false;
                                    try {
                                        loc_PackageFile = data.PackagePath;
                                        loc_ExportArchiveFile = mDevice.GetArchiveFilePath(pInfo.Identifier);
                                        // An archive that already exists on the device is reused
                                        // instead of being created again.
                                        if (!mDevice.Exists(loc_ExportArchiveFile)) {
                                            ret = mDevice.ArchiveApplication(pInfo.Identifier, data.BackupSourceCode, true, false, new TalkingStatusEventHandler(OnTalkingStatusEvent));
                                        }
                                        if (ret == false || !mDevice.Exists(loc_ExportArchiveFile)) {
                                            UpdateInstallProgress(InstallStatus.Failed, row, -1, "");
                                        } else {
                                            try {
                                                // Any old local file is deleted before the download
                                                // writes to the same path.
                                                if (File.Exists(loc_PackageFile)) {
                                                    File.Delete(loc_PackageFile);
                                                }
                                            } catch (Exception) {
                                            }

                                            ret = mDevice.DownFromPhone(loc_ExportArchiveFile, loc_PackageFile, this.OnApplicationTransfer);

                                            if (ret) {
                                                UpdateInstallProgress(InstallStatus.Succeed, row, -1, "");
                                            } else {
                                                // The cancel flag, which OnApplicationTransfer
                                                // passes on to the transfer, separates a cancelled
                                                // transfer from a failed one; either way the partial
                                                // local file is deleted.
                                                if (this.mIsBackupCancelled) {
                                                    UpdateInstallProgress(InstallStatus.Canceled, row, -1, "");
                                                } else {
                                                    UpdateInstallProgress(InstallStatus.Failed, row, -1, "");
                                                }
                                                try {
                                                    if (File.Exists(loc_PackageFile)) {
                                                        File.Delete(loc_PackageFile);
                                                    }
                                                }
                                                catch (Exception) {
                                                }
                                            }
                                        }
                                    } catch (Exception) {
                                    }
                                }
                            }
                            catch (Exception) {
                            }
                        }
                    }

                    try {
                        // The device-side archive is removed whenever its path was resolved and it
                        // still exists, whether the backup succeeded or not.
                        if (loc_ExportArchiveFile.Length > 0 && mDevice.Exists(loc_ExportArchiveFile)) {
                            mDevice.RemoveArchive(pInfo.Identifier);
                        }
                    } catch (Exception) {
                    }

                    ((tbDataGridViewProgressCellEx)row.Cells[(int)AppColumn.Progress]).Enabled = true;
                    // The hint and mCurrentKey are reset so the next row starts clean and
                    // callbacks stop matching this row.
                    row.Cells[(int)AppColumn.HintInfo].Value = "";
                    this.mCurrentKey = string.Empty;
                }

                this.mIsBackingUp = false;
                this.UpdateRefreshButton();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Only two device status strings are acted on: a copy-start status reports archiving
        /// progress, and a plain start status marks the row failed. Other statuses, and events for
        /// which no row matches mCurrentKey, are ignored.
        /// </summary>
        private void OnTalkingStatusEvent(TalkingStatusEventArgs args) {
            DataGridViewRow targetRow = null;
            targetRow = GetRowByIdentifier(this.mCurrentKey);
            if (targetRow == null) return;

            switch (args.Status) {
                case "STATUS_COPY_FILE_START":
                    UpdateInstallProgress(InstallStatus.Archiving, targetRow, args.PercentComplete, "");
                    break;
                case "STATUS_START":
                    UpdateInstallProgress(InstallStatus.Failed, targetRow, -1, "");
                    break;
                default:
                    break;
            }
        }

        private void OnApplicationTransfer(DataTransferEventArgs args) {
            DataGridViewRow targetRow = null;
            targetRow = GetRowByIdentifier(this.mCurrentKey);

            if (!args.Cancel) {
                // The percentage is TransSize times 100 over FileSize, for example 512 of 2048
                // bytes gives 25, and a zero FileSize gives 0.
                UpdateInstallProgress(InstallStatus.Transferring, targetRow, Convert.ToInt32(args.FileSize == 0 ? 0 : ((double)(args.TransSize * 100) / args.FileSize)), "");
            }

            // Setting args.Cancel is how a cancellation request reaches the running transfer.
            if (this.mIsBackupCancelled) {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// A linear scan returns the first row whose Identifier cell text matches, or null if none
        /// does.
        /// </summary>
        private DataGridViewRow GetRowByIdentifier(string Identifier) {
            DataGridViewRow rvt = null;
            foreach (DataGridViewRow row in this.mDgvApp.Rows) {
                if (row == null) continue;
                if (Convert.ToString(row.Cells[(int)AppColumn.Identifier].Value) == Identifier) {
                    rvt = row;
                    break;
                }
            }

            return rvt;
        }
    }
}
