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
        private void SetUnInstallState(PkIjMxUTnsoy2IxuGU state, DataGridViewRow row, string text = "")
        {
            tbDataGridViewProgressCellEx cell = (tbDataGridViewProgressCellEx) NpU0YpOfkijO33UqUjs(row.Cells, "UnInstallProgress");
            switch (state)
            {
                // The None state also clears the row's Type, so the row no longer counts as part
                // of an uninstall.
                case PkIjMxUTnsoy2IxuGU.None:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    nc(cell, ProgressStyle.Button);
                    ((DataGridViewCell) NpU0YpOfkijO33UqUjs(row.Cells, "Type")).Value = "";
                    break;
                case PkIjMxUTnsoy2IxuGU.UnInstalling:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = true;
                    nc(cell, ProgressStyle.Text);
                    cell.tbText = Language.GetString("Deleting");
                    break;
                case PkIjMxUTnsoy2IxuGU.CancelingUnInstall:
                    EebsRTdwi37Ma4MtNgD(cell, false);
                    mkFMpkO9KH9GpR3cU1e(cell, false);
                    nc(cell, ProgressStyle.UnsureProgress);
                    cell.tbText = Language.GetString("Canceling");
                    break;
                case PkIjMxUTnsoy2IxuGU.UnInstalled:
                    EebsRTdwi37Ma4MtNgD(cell, true);
                    cell.tbShowCancelButton = false;
                    break;
                case PkIjMxUTnsoy2IxuGU.Error:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    // The Error state shows the caller's text as it is. With the default empty
                    // text, the cell is left blank.
                    cell.tbText = text;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInstallState(r state, DataGridViewRow row, int progress = -1, string text = "")
        {
            tbDataGridViewProgressCellEx cell = (tbDataGridViewProgressCellEx) row.Cells["InstallProgress"];
            switch (state)
            {
                case r.None:
                    EebsRTdwi37Ma4MtNgD(cell, true);
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Button;
                    S3S93gODoxD43RuDjpX(row.Cells["Progress"], "");
                    break;
                case r.Installing:
                    EebsRTdwi37Ma4MtNgD(cell, true);
                    cell.tbShowCancelButton = true;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    NojNjJdWNfyKQHTtpiW(cell, Language.GetString("Installing"));
                    break;
                case r.Updating:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Progress;
                    // The default progress of -1 is written to the cell only in the Updating and
                    // Transferring states. Callers of those states are expected to pass a real
                    // value.
                    cell.tbProgressValue = progress;
                    cell.tbText = (string) LZe1M4kyCgGTxPhlWfW(Language, "Update_Install");
                    break;
                case r.Transferring:
                    EebsRTdwi37Ma4MtNgD(cell, true);
                    mkFMpkO9KH9GpR3cU1e(cell, true);
                    cell.tbProgressStyle = ProgressStyle.Progress;
                    cell.tbProgressValue = progress;
                    NojNjJdWNfyKQHTtpiW(cell, Language.GetString("Install"));
                    break;
                case r.InstallCompleted:
                    EebsRTdwi37Ma4MtNgD(cell, true);
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.BackupFolder;
                    cell.tbText = Language.GetString("InstallCompleted");
                    break;
                case r.WaitingForInstall:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    cell.tbText = Language.GetString("WaitingForInstall");
                    break;
                case r.Uninstalled:
                    cell.Enabled = true;
                    cell.tbShowCancelButton = false;
                    cell.tbProgressStyle = ProgressStyle.Text;
                    // An empty text falls back to the localized "Uninstalled" string.
                    if (text.Length > 0)
                    {
                        cell.tbText = text;
                    }
                    else cell.tbText = (string) LZe1M4kyCgGTxPhlWfW(Language, "Uninstalled");

                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRefreshButton()
        {
            // Install and uninstall events can arrive off the UI thread. Invoke is synchronous, so
            // the button state is settled before the caller continues.
            if (this.InvokeRequired)
            {
                this.Invoke(new xLaQQAMmuMY4tD4rx7(this.UpdateRefreshButton));
            }
            else if (eaBendOwvK || XcUekyBgXi || epeepk2n5G)
            {
                Sc5k8Ndrv1WFK2EEhDe(btnRefresh, false);
            }
            else btnRefresh.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInstallStateChanged(object sender, InstallArgs args)
        {
            tbDataGridViewProgressCellEx cell = null;
            try
            {
                var row = (DataGridViewRow) my(this, ((PackageInfo) nd(args)).Identifier);
                // Only Waiting and AllInstallCompleted may proceed without a grid row. Every other
                // state needs the row's InstallProgress cell, so the event is ignored when the
                // package has no row in the grid.
                if (args.InstallState != InstallState.Waiting && args.InstallState != InstallState.AllInstallCompleted)
                {
                    if (row == null)
                    {
                        return;
                    }

                    cell = (tbDataGridViewProgressCellEx) row.Cells["InstallProgress"];
                }

                switch (args.InstallState)
                {
                    // The waiting text is applied only to rows whose Type is already "Install".
                    // Other packages go to VS2ZY8WDC instead.
                    case InstallState.Waiting:
                        if (row != null && string.Compare(Conversions.ToString(((DataGridViewCell) NpU0YpOfkijO33UqUjs(row.Cells, "Type")).Value), "Install") == 0)
                        {
                            ((DataGridViewCellCollection) KC8KkFOuEnUCRkRdyNH(row))["Progress"].Value = "";
                            cell = (tbDataGridViewProgressCellEx) NpU0YpOfkijO33UqUjs(KC8KkFOuEnUCRkRdyNH(row), "InstallProgress");
                            cell.Enabled = true;
                            mkFMpkO9KH9GpR3cU1e(cell, true);
                            cell.tbProgressStyle = ProgressStyle.Text;
                            NojNjJdWNfyKQHTtpiW(cell, Language.GetString("pkg.status.waiting"));
                            row.Cells["Type"].Value = "Install";
                            row.Cells["Type"].Tag = "WaitInstalling";
                        }
                        else
                        {
                            VS2ZY8WDC(args.PackageInfo);
                        }

                        // This flag is one of the three that keep the refresh button disabled. It
                        // is set when a package starts waiting and cleared only on
                        // AllInstallCompleted.
                        epeepk2n5G = true;
                        ne(this);
                        gq4Bpeuq3(true);
                        break;
                    case InstallState.Error:
                        EebsRTdwi37Ma4MtNgD(cell, false);
                        cell.tbShowCancelButton = false;
                        cell.tbProgressStyle = ProgressStyle.Text;
                        NojNjJdWNfyKQHTtpiW(cell, args.ErrorMsg);
                        S3S93gODoxD43RuDjpX(NpU0YpOfkijO33UqUjs(KC8KkFOuEnUCRkRdyNH(row), "InstallProgress"), "");
                        break;
                    case InstallState.Installing:
                        mkFMpkO9KH9GpR3cU1e(cell, true);
                        cell.tbProgressStyle = ProgressStyle.Progress;
                        cell.tbProgressValue = S6qFOadO8piTFWMJKqI(args);
                        cell.tbText = (string) LZe1M4kyCgGTxPhlWfW(Language, "Install");
                        ((DataGridViewCell) NpU0YpOfkijO33UqUjs(row.Cells, "Type")).Value = "Installing";
                        break;
                    case InstallState.Preparing:
                        EebsRTdwi37Ma4MtNgD(cell, false);
                        mkFMpkO9KH9GpR3cU1e(cell, false);
                        // Only the codes 1, 6 and 3 change the cell. For any other code the cell
                        // keeps its previous style and text, with the button and cancel flags
                        // cleared.
                        switch ((int) qJY3GOddXOnMFmVvrpb(args.InstallApplicationEventArgs))
                        {
                            case 1:
                            case 6:
                                cell.tbProgressStyle = ProgressStyle.UnsureProgress;
                                NojNjJdWNfyKQHTtpiW(cell, Language.GetString("Installating"));
                                break;
                            case 3:
                                cell.tbProgressStyle = ProgressStyle.UnsureProgress;
                                cell.tbText = (string) LZe1M4kyCgGTxPhlWfW(Language, "Checking");
                                break;
                        }

                        break;
                    case InstallState.Completed:
                        EebsRTdwi37Ma4MtNgD(cell, true);
                        mkFMpkO9KH9GpR3cU1e(cell, false);
                        cell.tbProgressStyle = ProgressStyle.Button;
                        var typeCell = (tbDataGridViewTextBoxCellEx) NpU0YpOfkijO33UqUjs(row.Cells, "Type");
                        typeCell.tbIconShadow = true;
                        GuabvndpfJGrgE1TZGh(typeCell, false);
                        ((DataGridViewCell) NpU0YpOfkijO33UqUjs(row.Cells, "Progress")).Value = "";
                        Ot4o3VOCyIyRktOHgxt(NpU0YpOfkijO33UqUjs(row.Cells, "Type"), "InstallCompleted");
                        BJwQD2pND(row, true);
                        break;
                    case InstallState.Canceled:
                        cell.Enabled = true;
                        cell.tbShowCancelButton = false;
                        cell.tbProgressStyle = ProgressStyle.Failed;
                        cell.tbText = (string) SgSVrqdl3ECPgYwOFDM(args);
                        cell.tbTextFail = Language.GetString("Cancel");
                        row.Cells["InstallProgress"].Value = "";
                        break;
                    case InstallState.Failed:
                        EebsRTdwi37Ma4MtNgD(cell, true);
                        cell.tbShowCancelButton = false;
                        cell.tbProgressStyle = ProgressStyle.Text;
                        cell.tbText = Language.GetString("Fail");
                        ((DataGridViewCellCollection) KC8KkFOuEnUCRkRdyNH(row))["Progress"].Value = "";
                        break;
                    case InstallState.NeedReinstall:
                        cell.Enabled = true;
                        cell.tbShowCancelButton = false;
                        nc(cell, ProgressStyle.Reinstall);
                        NojNjJdWNfyKQHTtpiW(cell, LZe1M4kyCgGTxPhlWfW(Language, "Reinstall"));
                        ihps6qdsRulYhyOm7LB(cell, Language.GetString("Reinstall_Tip"));
                        S3S93gODoxD43RuDjpX(NpU0YpOfkijO33UqUjs(row.Cells, "Progress"), "");
                        Ot4o3VOCyIyRktOHgxt(row.Cells["Type"], "ReinstallUnsure");
                        var reinstallTypeCell = (tbDataGridViewTextBoxCellEx) NpU0YpOfkijO33UqUjs(row.Cells, "Type");
                        reinstallTypeCell.tbIconShadow = true;
                        reinstallTypeCell.tbIconTranslucent = false;
                        cLYqbUdICLRyx0Tt9Yv(this, row, true);
                        break;
                    case InstallState.AllInstallCompleted:
                        epeepk2n5G = false;
                        ne(this);
                        YW2vDkfGt(-1);
                        gq4Bpeuq3(false);
                        break;
                }
            }
            catch (Exception projectError)
            {
                ProjectData.SetProjectError(projectError);
                ProjectData.ClearProjectError();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnInstallSelectedApps()
        {
            // A missing grid or an empty selection is reported to the user rather than ignored.
            if (yEGeZ9Vhle == null || yEGeZ9Vhle.SelectedRows.Count <= 0)
            {
                tbMessageBox.Show(Zhue1uxRIU, (string) LZe1M4kyCgGTxPhlWfW(Language, "SelectAppToUninstall"), Language.GetString("UnInstall"), MessageBoxButtons.OK);
                return;
            }

            var rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in yEGeZ9Vhle.SelectedRows)
            {
                if (xD5Zpsd7ZLU6ayNI7Be(this, row))
                {
                    rows.Add(row);
                }
            }

            // The selection may contain no rows that can be uninstalled. In that case the method
            // returns without asking and without a message.
            if (Oj9CY5d5fYdpr1oL4i3(rows) == 0)
            {
                return;
            }

            // The single-app wording is chosen from the selection count, not from the filtered
            // rows, and it names the first selected row.
            string message = Conversions.ToString(Interaction.IIf(yEGeZ9Vhle.SelectedRows.Count == 1, l8c6T1dDSQb0EwQqP4s(LZe1M4kyCgGTxPhlWfW(Language, "ConfirmUninstallApp"), na(yEGeZ9Vhle.SelectedRows[0].Cells["IosApp"].Value)), Language.GetString("ConfirmUninstallApps")));
            // The default button is the second one, No, so pressing Enter does not remove apps.
            if (i04usLdqcoTj07BTOxW(Zhue1uxRIU, message, (string) LZe1M4kyCgGTxPhlWfW(Language, "UnInstall"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                UnInstallApps(rows);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnInstallApps(List<DataGridViewRow> lstRows)
        {
            if (lstRows == null || lstRows.Count == 0)
            {
                return;
            }

            var temp = new DataGridViewRow();
            int last = lstRows.Count - 2;

            // Selection sort by grid index, so rows are queued top to bottom whatever order the
            // user selected them in. With one row, last is -1 and the loop does not run.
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
                var typeCell = row.Cells["Type"];
                typeCell.Value = "UnInstall";
                var progressCell = (tbDataGridViewProgressCellEx) row.Cells["UnInstallProgress"];
                if (progressCell != null)
                {
                    // A row is skipped, and left out of the queue, when its uninstall cell is
                    // disabled or does not offer the uninstall button. The Type value above is
                    // still set to "UnInstall" for skipped rows.
                    if (!progressCell.Enabled || (progressCell.tbCellButtonEnable & CellButtonStyle.Uninstall) == 0)
                    {
                        continue;
                    }

                    SetUnInstallState(PkIjMxUTnsoy2IxuGU.UnInstalling, row);
                }

                // The queue is shared with the worker thread, so the check and the enqueue are
                // done under the same lock. Contains keeps a row that is already queued from a
                // second uninstall request from being added twice.
                lock (vwneAGJPjq)
                {
                    if (!ld.Contains(row))
                    {
                        ld.Enqueue(row);
                    }
                }
            }

            try
            {
                // A new worker is created only when none exists or the last one has stopped. Any
                // other thread state, including a thread that is still running, leaves the current
                // thread in place.
                if (J19eTx2rsj == null || J19eTx2rsj.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    J19eTx2rsj = new Thread(nkQnWgVSB);
                    var thread = J19eTx2rsj;
                    // Background thread, so a pending uninstall does not keep the process alive
                    // after the window and application close.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception projectError)
            {
                // Errors while starting the worker are recorded and cleared at once, so they are
                // dropped and the rows stay queued.
                ProjectData.SetProjectError(projectError);
                ProjectData.ClearProjectError();
            }
        }
    }
}
