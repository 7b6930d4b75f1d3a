/*
 * Builds and drives the application grid of a device form: it creates the grid and its columns,
 * connects the install helper and grid events, and handles the install-from-file, search box,
 * cell-button, tooltip and drag-enter events. Clicks on cell buttons read the package object
 * stored in the clicked row's Tag and hand it to backup, uninstall, install-cancel or reinstall
 * routines elsewhere in the class. The queues mInstallQueue and mUninstallQueue and the key sets
 * mInstalledIdentifiers and mBackupIdentifiers are shared with those routines. InitInstallHelper
 * must run before InstallFromFile_Click or the Cancel and Reinstall buttons, which all use
 * mInstallHelper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
    public partial class frmDeviceApp : tbBaseGuiForm
    {
        /// <summary>
        /// Replaces mDgvApp with a new grid, adds its eleven columns, wires its events and puts it
        /// in pnlContainer. Column order matters: cells are also read by integer index, as with
        /// (int)AppColumn.PackageType in the Backup case, so moving a column shifts what that index
        /// refers to.
        /// </summary>
        private void InitDataGridView()
        {
            this.mDgvApp = new tbDataGridViewEx();
            var grid = this.mDgvApp;
            // Layout stays suspended while the columns are built and is resumed by
            // ResumeControlLayout once the grid is fully set up.
            grid.SuspendLayout();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(0, 192, 0);
            var colMessage =
                (tbDataGridViewTextBoxColumnEx)
                tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumnEx), "Message",
                    Language.GetString(LangKeys.Columns_Message), 230, true, false, DataGridViewContentAlignment.MiddleLeft,
                    true, DataGridViewTriState.False, SortOrder.None, null);
            // The bold green style is set on the Message column before it is added, so it goes in
            // as the second column, right after Check.
            colMessage.DefaultCellStyle = dataGridViewCellStyle1;
            grid.tbMouseHoverResponse = true;

            // Each row is 58 pixels tall.
            grid.RowTemplate.Height = 58;
            // Clearing first makes Check index zero, so the indexes of the columns that follow
            // match the order of the Add calls.
            grid.Columns.Clear();
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewCheckBoxColumn), "Check", "",
                26, true, false, DataGridViewContentAlignment.MiddleCenter, true, DataGridViewTriState.False,
                SortOrder.None, null));
            grid.Columns.Add(colMessage);
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumnEx), "Type",
                Language.GetString(LangKeys.Columns_Type), 70, true, false,
                DataGridViewContentAlignment.MiddleLeft, true, DataGridViewTriState.False, SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "AppName",
                Language.GetString(LangKeys.Columns_AppName), 90, true, false,
                DataGridViewContentAlignment.MiddleRight, true, DataGridViewTriState.False, SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "OptionCombo",
                Language.GetString(LangKeys.Columns_Operation), 90, true, false,
                DataGridViewContentAlignment.MiddleRight, true, DataGridViewTriState.False, SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewProgressColumn), "ButtonColumn", "",
                230, true, false, DataGridViewContentAlignment.MiddleLeft, true, DataGridViewTriState.NotSet,
                SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "BundleID", "", 5,
                false, false, DataGridViewContentAlignment.MiddleRight, true, DataGridViewTriState.False,
                SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "Version", "Version",
                5, false, false, DataGridViewContentAlignment.MiddleRight, true, DataGridViewTriState.False,
                SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "AppIcon", "AppIcon",
                5, false, false, DataGridViewContentAlignment.MiddleRight, true, DataGridViewTriState.False,
                SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "ProgressBar", "ProgressBar",
                5, false, false, DataGridViewContentAlignment.MiddleRight, true, DataGridViewTriState.False,
                SortOrder.None, null));
            grid.Columns.Add(tbDataGridViewHelper.CreateDataGridColumn(typeof(tbDataGridViewTextBoxColumn), "Action", "", 5, true,
                true, DataGridViewContentAlignment.MiddleLeft, true, DataGridViewTriState.NotSet, SortOrder.None, null));
            grid.AllowDrop = true;
            grid.ContextMenuStrip = this.menuDeviceApp;
            // Matches the SuspendLayout call made before the columns were added.
            ResumeControlLayout(grid);

            // Each handler is removed before it is added so it is attached only once, even if the
            // same grid object gets wired again.
            this.mDgvApp.CellButtonClick -= new System.EventHandler<CellButtonEventArgs>(OnGridCellButtonClick);
            this.mDgvApp.CellButtonClick += new System.EventHandler<CellButtonEventArgs>(OnGridCellButtonClick);
            this.mDgvApp.ShowToolTip -= new System.EventHandler<CellButtonEventArgs>(OnGridShowToolTip);
            this.mDgvApp.ShowToolTip += new System.EventHandler<CellButtonEventArgs>(OnGridShowToolTip);
            this.mDgvApp.DragEnter -=
            new System.Windows.Forms.DragEventHandler(OnGridDragEnter);
            this.mDgvApp.DragEnter +=
            new System.Windows.Forms.DragEventHandler(OnGridDragEnter);
            this.mDgvApp.DragDrop -=
                new System.Windows.Forms.DragEventHandler(frmDeviceApp_DragDrop);
            this.mDgvApp.DragDrop +=
                new System.Windows.Forms.DragEventHandler(frmDeviceApp_DragDrop);
            // The grid is placed into pnlContainer only after its columns and handlers are ready.
            quameVik.CoreFoundation.Utility.AddForm2Panel(this.mDgvApp, this.pnlContainer);
        }

        /// <summary>
        /// Gets the install helper for mDevice and subscribes to its state changes.
        /// </summary>
        private void InitInstallHelper()
        {
            // The cast throws if GetInstallHelper returns anything other than an
            // iPhoneInstallHelper.
            this.mInstallHelper = (iPhoneInstallHelper)GetInstallHelper(this.mDevice);
            // If the same helper instance comes back on a later call, removing the handler first
            // keeps OnInstallStateChanged from firing twice for one event.
            this.mInstallHelper.InstallEventHandler -= new iPhoneInstallHelper.InstallEventHandlerEventHandler(this.OnInstallStateChanged);
            this.mInstallHelper.InstallEventHandler += new iPhoneInstallHelper.InstallEventHandlerEventHandler(this.OnInstallStateChanged);
        }

        /// <summary>
        /// Lets the user pick one or more installer files and passes all the chosen paths to the
        /// install helper in a single call.
        /// </summary>
        private void InstallFromFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Title = Language.GetString(LangKeys.DialogTitle_SelectAppLocation);
            // The pattern after the pipe limits the dialog to the four listed extensions, while
            // the text before it is the localized label.
            openFileDialog.Filter = Language.GetString(LangKeys.Items_InstallerFiles) + "(*.ipa;*.zip;*.tpa;*.gtf)|*.ipa;*.zip;*.tpa;*.gtf";
            List<string> list = new List<string>();
            // Closing or cancelling the dialog leaves nothing to install, so the method ends here.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            foreach (string item in openFileDialog.FileNames)
            {
                list.Add(item);
            }
            // The list cannot hold more paths than the dialog returned, so an empty selection
            // never reaches InstallApplication.
            if (list.Count > 0)
            {
                this.mInstallHelper.InstallApplication(list, false, false);
            }
        }

        /// <summary>
        /// Typing and clicking the search button both search on the box's current text.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            CallSearchCurrentText(this);
        }

        private void txtSearch_ClickSearch(object sender, EventArgs e)
        {
            CallSearchCurrentText(this);
        }

        /// <summary>
        /// Cancel empties the search box and shows every app again by calling ShowAllApps(true).
        /// </summary>
        private void txtSearch_ClickCancel(object sender, EventArgs e)
        {
            this.txtSearch.Text = "";
            this.ShowAllApps(true);
        }

        private void txtSearch_KeyboardEnter(object sender, EventArgs e)
        {
            // Enter starts a search on the text with leading and trailing spaces removed.
            CallStartSearch(this, this.txtSearch.Text.Trim());
        }

        /// <summary>
        /// Dispatches a button click in a grid cell by its CellButtonStyle. Most branches cast the
        /// row's Tag to a package type, so each row's Tag must hold the object its button expects,
        /// or the cast throws and the catch below ends the handler.
        /// </summary>
        private void OnGridCellButtonClick(object sender, CellButtonEventArgs e)
        {
            try
            {
                DataGridViewRow row = this.mDgvApp.Rows[e.Cell.RowIndex];
                CellButtonStyle cellButton = e.CellButton;
                switch (cellButton)
                {
                    // Backup runs only for rows that CallCanOperateRow allows and only once a
                    // folder has been chosen.
                    case CellButtonStyle.Backup:
                        {
                            if (!CallCanOperateRow(this, row))
                            {
                                break;
                            }
                            var package = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;
                            string backupFolder = Conversions.ToString(this.SelectBackupFolder(package, 1, false));
                            // An empty folder string stops the backup before the row is changed.
                            if (backupFolder.Length <= 0)
                            {
                                break;
                            }
                            // The file name depends on the backup-all-records checkbox. Its value
                            // is read here and again on the next line, and both reads go into the
                            // same backup.
                            string backupPath = (string)CombinePath(backupFolder,
                                Conversions.ToString(CallGetBackupFileName(this, package, this.mFrmBackup.ckbBackAllRecord.Checked)));
                            // The target path and the all-records flag are stored in the Tag of
                            // the PackageType cell, and DoDataOperation then gets a list holding
                            // only this row.
                            row.Cells[(int)AppColumn.PackageType].Tag = new stTransData(backupPath, this.mFrmBackup.ckbBackAllRecord.Checked);
                            // The path shown in Message is the same value that the BackupFolder
                            // button later opens.
                            row.Cells["Message"].Value = backupPath;
                            List<DataGridViewRow> rows = new List<DataGridViewRow>();
                            rows.Add(row);
                            this.DoDataOperation(rows);
                            break;
                        }
                    // Uninstall goes ahead only if the user answers Yes. No is the default button,
                    // so pressing Enter on the prompt cancels.
                    case CellButtonStyle.Uninstall:
                        {
                            // The prompt text is filled in from the row's Action cell.
                            string message = string.Format(Language.GetString(LangKeys.WhetherCancelInstallApp), this.mDgvApp.Rows[e.Cell.RowIndex].Cells["Action"].Value);
                            if (tbMessageBox.Show(this.mApplication, message, Language.GetString(LangKeys.CancelInstallApplication), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            {
                                break;
                            }
                            List<DataGridViewRow> rows = new List<DataGridViewRow>();
                            rows.Add(row);
                            this.UnInstallApps(rows);
                            break;
                        }
                    case CellButtonStyle.Cancel:
                        {
                            // Joining the cell value with an empty string turns a null value into
                            // an empty string. The status is then matched by exact, case-sensitive
                            // comparison against three localized strings, and any other status
                            // does nothing.
                            string status = Conversions.ToString(Operators.ConcatenateObject(row.Cells["OptionCombo"].Value, ""));
                            if (Operators.CompareString(status, Locale.Strings.WaitingInstall, false) == 0)
                            {
                                // A row still waiting to install is handed back to the install
                                // helper to be cancelled.
                                var packageInfo = (quameVik.CoreFoundation.PackageInfo)row.Tag;
                                CancelInstallApp(this.mInstallHelper, packageInfo);
                                break;
                            }
                            if (Operators.CompareString(status, Locale.Strings.Uninstall, false) == 0)
                            {
                                // Example: Identifier "com.a.b" with Version "2.1" gives the key
                                // "com.a.b2.1". The trailing empty string does not change the key.
                                var package =
                                    (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;
                                // The key is Identifier followed by Version. The row must be in
                                // mUninstallQueue, and a key already in mInstalledIdentifiers stops the same package from
                                // being handled twice.
                                if (!this.mUninstallQueue.Contains(row) || this.mInstalledIdentifiers.Contains(package.Identifier + package.Version + ""))
                                {
                                    break;
                                }
                                this.mInstalledIdentifiers.Add(package.Identifier + package.Version + "");
                                // default(UninstallStatus) is the enum's zero value, and it is
                                // passed with an empty message.
                                this.SetUnInstallState(default(UninstallStatus),
                                    row,
                                    "");
                                break;
                            }
                            if (Operators.CompareString(status, Locale.Strings.WaitingBackup, false) != 0)
                            {
                                break;
                            }
                            var backupPackage = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;
                            // Backup cancellation uses the same Identifier plus Version key, held
                            // in mBackupIdentifiers. It only runs for rows in mInstallQueue whose key is not yet
                            // recorded.
                            if (this.mInstallQueue.Contains(row) &&
                                !this.mBackupIdentifiers.Contains(string.Concat(backupPackage.Identifier, backupPackage.Version, "")))
                            {
                                this.mBackupIdentifiers.Add(string.Concat(backupPackage.Identifier, backupPackage.Version, ""));
                                // The row gets the zero InstallStatus value, -1 and an empty
                                // message.
                                this.SetInstallState(default(InstallStatus), row, -1, "");
                                break;
                            }
                            // When the backup is not cancelled that way, the only effect is to set
                            // mIsBackupCancelled, and only when the package Identifier equals mCurrentKey.
                            if (Operators.CompareString(this.mCurrentKey, backupPackage.Identifier, false) == 0)
                            {
                                this.mIsBackupCancelled = true;
                            }
                            break;
                        }
                    // Opens whatever path the Message cell holds, which the Backup branch sets to
                    // the backup file path. An empty cell is ignored.
                    case CellButtonStyle.BackupFolder:
                        {
                            string folder = Conversions.ToString(row.Cells["Message"].Value);
                            if (!string.IsNullOrEmpty(folder))
                            {
                                quameVik.CoreFoundation.Common.OpenExplorer(folder);
                            }
                            break;
                        }
                    // Reinstall marks the row as in process before queuing its package, so the
                    // status changes right away. A row whose Tag is null is skipped.
                    case CellButtonStyle.Reinstall:
                        {
                            var packageInfo =
                                (quameVik.CoreFoundation.PackageInfo)this.mDgvApp.Rows[e.Cell.RowIndex].Tag;
                            if (packageInfo != null)
                            {
                                var packages = new List<quameVik.CoreFoundation.PackageInfo> {packageInfo};
                                this.mDgvApp.Rows[e.Cell.RowIndex].Cells["OptionCombo"].Value = Locale.Strings.InProcess;
                                // This is the two-argument overload that takes package objects,
                                // not the three-argument one used for file paths.
                                this.mInstallHelper.InstallApplication(packages, false);
                            }
                            break;
                        }
                    case CellButtonStyle.Failed:
                        // The Failed button copies the unsupported-device-family text to the
                        // clipboard.
                        Clipboard.SetText(Locale.Strings.NoSupportDeviceFamily);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Setting and then clearing the project error throws the exception away, so a
                // failed click leaves no trace apart from whatever the branch changed before it
                // failed.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Shows, hides or keeps the cell tooltip depending on which button the mouse is over.
        /// </summary>
        private void OnGridShowToolTip(object sender, CellButtonEventArgs e)
        {
            try
            {
                System.Drawing.Point location = Control.MousePosition;
                System.Drawing.Point point = this.PointToClient(location);
                // The tooltip sits 10 pixels right of and below the cursor, in the form's client
                // coordinates. Because of the checked context, an overflow throws and is swallowed
                // by the catch.
                System.Drawing.Point position = checked(new System.Drawing.Point(point.X + 10, point.Y + 10));
                CellButtonStyle cellButton = e.CellButton;
                // Backup and Uninstall return without showing or hiding anything, so any tooltip
                // already visible stays on screen.
                if (cellButton == CellButtonStyle.Backup)
                {
                    return;
                }
                if (cellButton == CellButtonStyle.Uninstall)
                {
                    return;
                }
                switch (cellButton)
                {
                    case CellButtonStyle.Cancel:
                        this.tipDgvCell.Show(Language.GetString(LangKeys.CancelCurrentInstall),
                            this, position);
                        return;
                    case CellButtonStyle.BackupFolder:
                        this.tipDgvCell.Show(
                            Language.GetString(LangKeys.OpenBackupFolder), this, position);
                        return;
                    // Only None hides the tooltip. Styles not listed here, such as Reinstall and
                    // Failed, leave it as it is.
                    case CellButtonStyle.None:
                        this.tipDgvCell.Hide(this);
                        return;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }


        /// <summary>
        /// Accepts a drag only when it carries dropped files. frmDeviceApp_DragDrop handles the
        /// drop itself.
        /// </summary>
        private void OnGridDragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                return;
            }
            // Any other kind of data leaves Effect unchanged, so the grid does not show an
            // accepting cursor for it.
            e.Effect = DragDropEffects.All;
        }
    }
}
