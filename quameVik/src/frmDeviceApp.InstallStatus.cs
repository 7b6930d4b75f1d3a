/*
 * Shows install and uninstall status in the device form's app grid. Install events reach
 * OnInstallStateChanged, which finds the package's row by identifier and rewrites its ButtonColumn
 * progress cell and Type cell. SetInstallState and SetUnInstallState apply the same kinds of
 * styles from explicit status values. Uninstall starts in UnInstallSelectedApps, which filters and
 * confirms the selection. UnInstallApps then sorts the rows by grid position, marks them, queues
 * them under mUninstallLock and starts a background UninstallThread when no live worker exists.
 * The flags mIsInstalling, mIsUninstalling and mIsBackingUp are shared with UpdateRefreshButton,
 * which keeps Refresh disabled while any of them is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
    public partial class frmDeviceApp : tbBaseGuiForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetUnInstallState(UninstallStatus state, DataGridViewRow row, string text = "")
        {
            // The cast assumes the ButtonColumn cell is a tbDataGridViewProgressCellEx; a cell of
            // another type throws InvalidCastException.
            tbDataGridViewProgressCellEx cell = (tbDataGridViewProgressCellEx) GetCellByName(row.Cells, "ButtonColumn");
            // Each status sets the enabled state, cancel-button visibility and style together; a
            // value outside these cases leaves the cell unchanged.
            switch (state)
            {
                // None turns the cell back into a plain clickable button and clears the Type
                // cell's value.
                case UninstallStatus.None:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    SetProgressStyle(cell, ProgressStyle.Button);
                    ((DataGridViewCell) GetCellByName(row.Cells, "Type")).Value = "";
                    break;
                // UnInstalling keeps the cell enabled with the cancel button visible and shows the
                // localized Deleting text.
                case UninstallStatus.UnInstalling:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = true;
                    SetProgressStyle(cell, ProgressStyle.Text);
                    cell.tbText = Language.GetString("Deleting");
                    break;
                // Canceling disables the cell and hides cancel while the cancel is pending; the
                // unsure-progress style shows activity without a value.
                case UninstallStatus.CancelingUnInstall:
                    SetCellEnabled(cell, false);
                    SetShowCancelButton(cell, false);
                    SetProgressStyle(cell, ProgressStyle.UnsureProgress);
                    cell.tbText = Language.GetString("Canceling");
                    break;
                // UnInstalled only re-enables the cell and hides cancel, so the style and text
                // stay whatever the previous state left.
                case UninstallStatus.UnInstalled:
                    SetCellEnabled(cell, true);
                    cell.tbShowCancelButton = false;
                    break;
                // Error shows the caller's text as given; with the default empty text the cell
                // shows nothing.
                case UninstallStatus.Error:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    cell.tbText = text;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInstallState(InstallStatus state, DataGridViewRow row, int progress = -1, string text = "")
        {
            // The progress default of -1 is written to tbProgressValue only by Updating and
            // Transferring, and the text argument is read only by Uninstalled.
            tbDataGridViewProgressCellEx cell = (tbDataGridViewProgressCellEx) row.Cells["ButtonColumn"];
            switch (state)
            {
                case InstallStatus.None:
                    SetCellEnabled(cell, true);
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Button;
                    SetCellValue(row.Cells["ProgressBar"], "");
                    break;
                case InstallStatus.Installing:
                    SetCellEnabled(cell, true);
                    cell.tbShowCancelButton = true;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    SetProgressText(cell, Language.GetString("Installing"));
                    break;
                // Updating hides the cancel button, unlike Transferring, and labels the bar with
                // Update_Install; for example, a progress of 40 shows a bar value of 40 under that
                // label.
                case InstallStatus.Updating:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Progress;
                    cell.tbProgressValue = progress;
                    cell.tbText = (string) GetLanguageString(Language, "Update_Install");
                    break;
                case InstallStatus.Transferring:
                    SetCellEnabled(cell, true);
                    SetShowCancelButton(cell, true);
                    cell.tbProgressStyle = ProgressStyle.Progress;
                    cell.tbProgressValue = progress;
                    SetProgressText(cell, Language.GetString("Install"));
                    break;
                // InstallCompleted switches to the BackupFolder style rather than back to a
                // button.
                case InstallStatus.InstallCompleted:
                    SetCellEnabled(cell, true);
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.BackupFolder;
                    cell.tbText = Language.GetString("InstallCompleted");
                    break;
                case InstallStatus.WaitingForInstall:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    cell.tbText = Language.GetString("WaitingForInstall");
                    break;
                case InstallStatus.Uninstalled:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    // A non-empty caller text wins; an empty one falls back to the localized
                    // Uninstalled string.
                    if (text.Length > 0)
                    {
                        cell.tbText = text;
                    }
                    else cell.tbText = (string) GetLanguageString(Language, "Uninstalled");

                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRefreshButton()
        {
            // When called off the UI thread, the call is re-run on the UI thread through Invoke,
            // which blocks until that call finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericNoArgDelegate(this.UpdateRefreshButton));
            }
            else if (mIsUninstalling || mIsBackingUp || mIsInstalling)
            {
                // Refresh stays disabled while any of the three flags is set. Clearing one flag
                // re-enables it only if the other two are already false.
                SetButtonEnabled(btnRefresh, false);
            }
            else btnRefresh.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInstallStateChanged(object sender, InstallArgs args)
        {
            // cell stays null for Waiting and AllInstallCompleted unless a branch assigns it.
            tbDataGridViewProgressCellEx cell = null;
            try
            {
                // The null-conditional means a missing PackageInfo passes a null identifier to the
                // lookup; row may come back null.
                var row = (DataGridViewRow) CallGetRowByIdentifier(this, ((PackageInfo) GetInstallPackageInfo(args))?.Identifier);
                // Only Waiting and AllInstallCompleted may proceed without a grid row. Every other
                // state needs the row's progress cell (ButtonColumn), so the event is ignored when the
                // package has no row in the grid.
                if (args.InstallState != InstallState.Waiting && args.InstallState != InstallState.AllInstallCompleted)
                {
                    if (row == null)
                    {
                        return;
                    }

                    cell = (tbDataGridViewProgressCellEx) row.Cells["ButtonColumn"];
                }

                switch (args.InstallState)
                {
                    // The waiting text is applied only to rows whose Type is already "Install".
                    // Other packages get a row from AddPackageRow.
                    case InstallState.Waiting:
                        if (row != null && string.Compare(Conversions.ToString(((DataGridViewCell) GetCellByName(row.Cells, "Type")).Value), "Install") == 0)
                        {
                            ((DataGridViewCellCollection) GetRowCells(row))["ProgressBar"].Value = "";
                            cell = (tbDataGridViewProgressCellEx) GetCellByName(GetRowCells(row), "ButtonColumn");
                            cell.Enabled = true;
                            SetShowCancelButton(cell, true);
                            cell.tbProgressStyle = ProgressStyle.Text;
                            SetProgressText(cell, Language.GetString("pkg.status.waiting"));
                            row.Cells["Type"].Value = "Install";
                            row.Cells["Type"].Tag = "WaitInstalling";
                        }
                        else
                        {
                            AddPackageRow(args.PackageInfo);
                        }

                        // Both Waiting paths mark installation as running. The flag is set before
                        // CallUpdateRefreshButton so that Refresh gets disabled, and
                        // AllInstallCompleted undoes the same three steps.
                        mIsInstalling = true;
                        CallUpdateRefreshButton(this);
                        SetInstallingState(true);
                        break;
                    // HaveNotInstall shows the event's error message in a disabled cell and blanks
                    // the ButtonColumn cell's Value.
                    case InstallState.HaveNotInstall:
                        SetCellEnabled(cell, false);
                        cell.tbShowCancelButton = false;
                        cell.tbProgressStyle = ProgressStyle.Text;
                        SetProgressText(cell, args.ErrorMsg);
                        SetCellValue(GetCellByName(GetRowCells(row), "ButtonColumn"), "");
                        break;
                    // Installing reads the transfer progress from the event and sets the Type
                    // value to Installing. A later Waiting event for this row no longer matches
                    // Install there and goes to AddPackageRow.
                    case InstallState.Installing:
                        SetShowCancelButton(cell, true);
                        cell.tbProgressStyle = ProgressStyle.Progress;
                        cell.tbProgressValue = GetTransferProgress(args);
                        cell.tbText = (string) GetLanguageString(Language, "Install");
                        ((DataGridViewCell) GetCellByName(row.Cells, "Type")).Value = "Installing";
                        break;
                    case InstallState.UnZipping:
                        SetCellEnabled(cell, false);
                        SetShowCancelButton(cell, false);
                        // The event's install progress is compared as an integer. Values 1 and 6
                        // share the Installating text and 3 shows Checking; any other value keeps
                        // the cell's current style and text while it stays disabled.
                        switch ((int) GetInstallProgress(args.InstallApplicationEventArgs))
                        {
                            case 1:
                            case 6:
                                cell.tbProgressStyle = ProgressStyle.UnsureProgress;
                                SetProgressText(cell, Language.GetString("Installating"));
                                break;
                            case 3:
                                cell.tbProgressStyle = ProgressStyle.UnsureProgress;
                                cell.tbText = (string) GetLanguageString(Language, "Checking");
                                break;
                        }

                        break;
                    // On success the cell becomes a button again. The Type icon is drawn shadowed
                    // and not translucent, and its Tag becomes InstallCompleted before
                    // updateRowState refreshes the row.
                    case InstallState.Succeed:
                        SetCellEnabled(cell, true);
                        SetShowCancelButton(cell, false);
                        cell.tbProgressStyle = ProgressStyle.Button;
                        var typeCell = (tbDataGridViewTextBoxCellEx) GetCellByName(row.Cells, "Type");
                        typeCell.tbIconShadow = true;
                        SetIconTranslucent(typeCell, false);
                        ((DataGridViewCell) GetCellByName(row.Cells, "ProgressBar")).Value = "";
                        SetCellTag(GetCellByName(row.Cells, "Type"), "InstallCompleted");
                        updateRowState(row, true);
                        break;
                    // Cancellation uses the Failed style, with tbText taken from the event's error
                    // message and tbTextFail set to the Cancel string.
                    case InstallState.CancelInstall:
                        cell.Enabled = true;
                        cell.tbShowCancelButton = false;
                        cell.tbProgressStyle = ProgressStyle.Failed;
                        cell.tbText = (string) GetInstallErrorMsg(args);
                        cell.tbTextFail = Language.GetString("Cancel");
                        row.Cells["ButtonColumn"].Value = "";
                        break;
                    // UnSucceed keeps the cell enabled and shows the generic Fail string rather
                    // than the event's message.
                    case InstallState.UnSucceed:
                        SetCellEnabled(cell, true);
                        cell.tbShowCancelButton = false;
                        cell.tbProgressStyle = ProgressStyle.Text;
                        cell.tbText = Language.GetString("Fail");
                        ((DataGridViewCellCollection) GetRowCells(row))["ProgressBar"].Value = "";
                        break;
                    // AlreadyInstall uses the Reinstall style, label and tip and sets the Type Tag
                    // to ReinstallUnsure. It gives the icon the same treatment as Succeed before
                    // updating the row state.
                    case InstallState.AlreadyInstall:
                        cell.Enabled = true;
                        cell.tbShowCancelButton = false;
                        SetProgressStyle(cell, ProgressStyle.Reinstall);
                        SetProgressText(cell, GetLanguageString(Language, "Reinstall"));
                        SetTextReInstall(cell, Language.GetString("Reinstall_Tip"));
                        SetCellValue(GetCellByName(row.Cells, "ProgressBar"), "");
                        SetCellTag(row.Cells["Type"], "ReinstallUnsure");
                        var reinstallTypeCell = (tbDataGridViewTextBoxCellEx) GetCellByName(row.Cells, "Type");
                        reinstallTypeCell.tbIconShadow = true;
                        reinstallTypeCell.tbIconTranslucent = false;
                        CallUpdateRowState(this, row, true);
                        break;
                    // AllInstallCompleted needs no row: it clears the install flag, re-evaluates
                    // Refresh and calls UpdateApplicationCount with -1.
                    case InstallState.AllInstallCompleted:
                        mIsInstalling = false;
                        CallUpdateRefreshButton(this);
                        UpdateApplicationCount(-1);
                        SetInstallingState(false);
                        break;
                }
            }
            catch (Exception projectError)
            {
                // Any exception thrown while updating the grid is recorded and then cleared
                // through ProjectData, so it does not reach the code that raised the event.
                ProjectData.SetProjectError(projectError);
                ProjectData.ClearProjectError();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnInstallSelectedApps()
        {
            // With no grid or nothing selected, the user is asked to select an app and nothing is
            // queued.
            if (mDgvApp == null || mDgvApp.SelectedRows.Count <= 0)
            {
                tbMessageBox.Show(mApplication, (string) GetLanguageString(Language, "SelectAppToUninstall"), Language.GetString("UnInstall"), MessageBoxButtons.OK);
                return;
            }

            var rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in mDgvApp.SelectedRows)
            {
                // Rows that CallCanOperateRow rejects are dropped; if none remain, the method
                // returns without any prompt.
                if (CallCanOperateRow(this, row))
                {
                    rows.Add(row);
                }
            }

            if (GetRowListCount(rows) == 0)
            {
                return;
            }

            // Interaction.IIf evaluates both branches, so FormatOne and SelectedRows[0] run even
            // when several rows are selected; the count check above guarantees that index 0
            // exists. The single or plural wording follows the selected count, not the filtered
            // count, so two selected rows with only one operable still get the plural text.
            string message = Conversions.ToString(Interaction.IIf(mDgvApp.SelectedRows.Count == 1, FormatOne(GetLanguageString(Language, "ConfirmUninstallApp"), ConvertToString(mDgvApp.SelectedRows[0].Cells["Message"].Value)), Language.GetString("ConfirmUninstallApps")));
            // Button2 (No) is the default, and only an explicit Yes passes the rows on.
            if (ShowMessageBox(mApplication, message, (string) GetLanguageString(Language, "UnInstall"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                UnInstallApps(rows);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnInstallApps(List<DataGridViewRow> lstRows)
        {
            // Null or empty input does nothing, which also keeps the sort bounds below valid.
            if (lstRows == null || lstRows.Count == 0)
            {
                return;
            }

            var temp = new DataGridViewRow();
            // last is Count - 2 so i stops one short of the end; with a single row last is -1 and
            // the sort loop never runs.
            int last = lstRows.Count - 2;

            // Exchange sort into ascending grid Index so rows are queued top to bottom. For
            // example, indices 5, 2, 7: at i=0, 5 and 2 swap to give 2, 5, 7 and the 2 against 7
            // check keeps that order; at i=1, 5 stays before 7.
            for (int i = 0; i <= last; i++)
            {
                for (int j = i + 1; j <= lstRows.Count - 1; j++)
                {
                    if (lstRows[i].Index > lstRows[j].Index)
                    {
                        temp = lstRows[i];
                        lstRows[i] = lstRows[j];
                        lstRows[j] = temp;
                    }
                }
            }

            foreach (DataGridViewRow row in lstRows)
            {
                // Type is written before the eligibility check below, so every row in the list
                // gets UnInstall, including rows that are then skipped.
                var typeCell = row.Cells["Type"];
                typeCell.Value = "UnInstall";
                var progressCell = (tbDataGridViewProgressCellEx) row.Cells["ButtonColumn"];
                // When the cell is null no status is shown, but the row is still queued below.
                if (progressCell != null)
                {
                    // A disabled cell, or one whose button flags lack Uninstall, is skipped and
                    // not queued. The bitwise test allows other button flags to be set alongside
                    // Uninstall.
                    if (!progressCell.Enabled || (progressCell.tbCellButtonEnable & CellButtonStyle.Uninstall) == 0)
                    {
                        continue;
                    }

                    SetUnInstallState(UninstallStatus.UnInstalling, row);
                }

                // Queue access is serialized on mUninstallLock, and the Contains check stops a row
                // from being queued twice when the command is repeated.
                lock (mUninstallLock)
                {
                    if (!mUninstallQueue.Contains(row))
                    {
                        mUninstallQueue.Enqueue(row);
                    }
                }
            }

            try
            {
                // A new worker starts only when none exists or the last one has Stopped; in any
                // other thread state nothing starts and the rows simply stay queued.
                if (mThreadUninstall == null || mThreadUninstall.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    mThreadUninstall = new Thread(UninstallThread);
                    var thread = mThreadUninstall;
                    // A background thread does not keep the process alive when the application
                    // exits.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception projectError)
            {
                // Failures while creating or starting the thread are recorded and cleared; the
                // rows stay in the queue with their UnInstalling display.
                ProjectData.SetProjectError(projectError);
                ProjectData.ClearProjectError();
            }
        }
    }
}
