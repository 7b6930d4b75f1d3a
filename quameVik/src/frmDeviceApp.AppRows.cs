namespace quameVik 
{
    using quameVik.Components;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    
    
    public partial class frmDeviceApp : tbBaseGuiForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadAppRows(Dictionary<string, quameVik.CoreFoundation.FileSharingPackageInfo> dict, bool blnClear)
        {
            if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(328))
            {
                try
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new GenericDomainDisplayDelegate(LoadAppRows), dict, blnClear);
                    }
                    else
                    {
                        SwitchContentPanel(false);
                        mDgvApp.SuspendLayout();
                        if ((blnClear))
                        {
                            try
                            {
                                for (var i = mDgvApp.Rows.Count - 1; i >= 0; i += -1)
                                {
                                    Components.tbDataGridViewTextBoxCell tbCell = (Components.tbDataGridViewTextBoxCell)mDgvApp.Rows[i].Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40254)];
                                    Image imgIcon = tbCell.tbIcon;
                                    tbCell.tbIcon = null;
                                    imgIcon.Dispose();

                                }
                                mDgvApp.Rows.Clear();
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        bool blnFirstAdd = true;

                        if ((mDgvApp.Rows.Count > 0))
                        {
                            blnFirstAdd = false;
                        }

                        //初始化
                        mDefaultIcon = (Image)My.Resources.Resources.app_icon_default.Clone();
                        foreach (var info in dict.Values)
                        {
                            string strCode = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40272));
                            string strEnable = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40308));

                            if (GetRowByIdentifier(info.Identifier) != null)
                            {
                                continue;
                            }

                            tbDataGridViewRow dgvRow = new tbDataGridViewRow() { Height = 58 };
                            dgvRow.CreateCells(this.mDgvApp, false, info.Name + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40344), info.Version, strCode, strEnable, "", info.Identifier, "", ((Enum)info.PackageType).ToString(), "", "");

                            this.mDgvApp.Rows.Add(dgvRow);
                            tbDataGridViewProgressCellEx progressCell = (tbDataGridViewProgressCellEx)dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40358)];
                            progressCell.tbProgressStyle = ProgressStyle.Button;
                            progressCell.tbTextBackup = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40384));
                            progressCell.tbTextUnInstall = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40424));

                            tbDataGridViewTextBoxCellEx textCell = (tbDataGridViewTextBoxCellEx)dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40468)];
                            textCell.tbIconSize = mIconSize;
                            textCell.tbIcon = mDefaultIcon;

                            if (info.PackageType == quameVik.CoreFoundation.PackageType.PXL)
                            {
                                progressCell.tbCellButtonEnable = CellButtonStyle.Backup | CellButtonStyle.Uninstall;
                            }

                            dgvRow.Tag = info;

                            dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40486)].Tag = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40506);
                            dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40528)].Tag = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40548);
                        }

                        if ((blnFirstAdd))
                        {
                            mDgvApp.Sort(mDgvApp.Columns[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40570)], ListSortDirection.Ascending);
                        }

                        string strSearch = txtSearch.Text.Trim();
                        if ((strSearch.Length > 0))
                        {
                            FilterRows(strSearch);
                        }

                        mDgvApp.ClearSelection();

                        mDgvApp.ResumeLayout();
                    }
                }
                catch (Exception ex)
                {
                    {
                        quameVik.CoreFoundation.Common.LogException(ex.ToString());

                    }

                }
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAppIcon(tbDataGridViewRow row)
        {
            try
            {
                if ((this.InvokeRequired))
                {
                    this.Invoke(new GridViewAppListInvoker(SetAppIcon), row);
                }
                else
                {
                    quameVik.CoreFoundation.FileSharingPackageInfo info = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;

                    Image img = (Image)GetPackageAppIcon(info);
                    if ((img != null))
                    {
                        Components.tbDataGridViewTextBoxCell textCell = (Components.tbDataGridViewTextBoxCell)row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40588)];
                        textCell.tbIcon = (Image)img.Clone();
                    }
                }
            }
            catch (Exception ex)
            {
                ClearProjectError();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDiskUsage()
        {
            if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(332))
            {
                try
                {
                    if ((this.InvokeRequired))
                    {
                        this.Invoke(new GenericDelegate(UpdateDiskUsage));
                    }
                    else
                    {
                        mDgvApp.SuspendLayout();
                        foreach (tbDataGridViewRow row in (IEnumerable)mDgvApp.Rows)
                        {
                            if (Operators.ConditionalCompareObjectEqual(row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40606)].Value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40626), false))
                            {
                                continue;
                            }
                            quameVik.CoreFoundation.FileSharingPackageInfo info = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;
                            ((DataGridViewCell)row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40646)]).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(info.AppDiskUsageDisplay.Length > 0, info.AppDiskUsageDisplay, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40664)));
                            ((DataGridViewCell)row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40682)]).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(info.AppDocomentDiskUsageDisplay.Length > 0, info.AppDocomentDiskUsageDisplay, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40708)));
                        }
                        mDgvApp.ResumeLayout();
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                    quameVik.CoreFoundation.Common.LogException(ex.ToString());
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDescription(tbDataGridViewRow row)
        {
            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(336))
            {
                try
                {
                    if ((InvokeRequired))
                    {
                        Invoke(new GridViewAppListDelegate(UpdateDescription), row);
                    }
                    else
                    {
                        var info = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;
                        string strDesc = "";
                        if ((GetStringLength(GetPackageAppleId(info)) > 0))
                        {
                            strDesc = (string)ConcatThree(GetPackageName(info), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40726), info.AppleId);
                        }
                        else
                        {
                            strDesc = (string)GetPackageName(info);
                        }
                        row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40734)].Value = strDesc;
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                    quameVik.CoreFoundation.Common.LogException(ex.ToString());
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartSearch(object objSearch)
        {
            Thread t = default(Thread);
            try
            {
                if (((mThreadSearch != null)))
                {
                    if (((mThreadSearch.ThreadState != ThreadState.Stopped)))
                    {
                        mThreadSearch.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            mThreadSearch = new Thread(new ParameterizedThreadStart(SearchThread));
            t = mThreadSearch;
            t.IsBackground = true;
            t.Start(RuntimeHelpers.GetObjectValue(objSearch));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SearchThread(object objSearch)
        {
            if ((GetInvokeRequired(this)))
            {
                Invoke(new GenericArgDelegate(SearchThread), RuntimeHelpers.GetObjectValue(objSearch));
                return;
            }

            try
            {
                WaitSeconds(0.3);
                mDgvApp.ClearSelection();
                CallFilterRows(this, Conversions.ToString(objSearch));
            }
            catch (Exception ex)
            {
                quameVik.CoreFoundation.Common.LogException((string)ExceptionToString(ex));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FilterRows(string strSearch)
        {
            if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(340))
            {
                strSearch = (string)ToLowerString(strSearch);
                int nCount = 0;
                foreach (DataGridViewRow row in (IEnumerable)mDgvApp.Rows)
                {
                    if (GetStringLength(strSearch) == 0)
                    {
                        row.Visible = true;
                        nCount += 1;
                        continue;
                    }

                    string strName = Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40752)].Value, "").ToString().ToLower();

                    string shortString = (string)ToLowerString(quameVik.CoreFoundation.PinYinClass.MakePinYin(strName, quameVik.CoreFoundation.PinYinOptions.Default));
                    string first = quameVik.CoreFoundation.PinYinClass.MakePinYin(strName, quameVik.CoreFoundation.PinYinOptions.FirstCharacterOnly).ToLower();

                    if ((ObjectsEqual(row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40770)].Tag, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40790), false) && strName.Contains(strSearch)))
                    {
                    }
                    else if (((shortString.Contains(strSearch))))
                    {
                    }
                    else if (((first.Contains(strSearch))))
                    {
                    }
                    else
                    {
                        row.Visible = false;
                        continue;
                    }

                    row.Visible = true;
                    nCount += 1;
                }

                if ((GetStringLength(strSearch) != 0))
                {
                    mFrmApp.SetLabelText(quameVik.CoreFoundation.FunctionKey.DeviceApp, (string)FormatOne(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40812)), nCount.ToString()));
                }
                else
                {
                    mFrmApp.SetLabelText(quameVik.CoreFoundation.FunctionKey.DeviceApp, "");
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwitchContentPanel(bool blnShowSecond)
        {
            if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(344))
            {
                if ((this.InvokeRequired))
                {
                    this.Invoke(new GenericInvoker(SwitchContentPanel), blnShowSecond);
                }
                else
                {
                    if ((blnShowSecond))
                    {
                        if (tpnlContent.ColumnStyles[1].Width == 100)
                        {
                            return;
                        }

                        tpnlContent.ColumnStyles[0].SizeType = SizeType.Percent;
                        tpnlContent.ColumnStyles[0].Width = 0;

                        tpnlContent.ColumnStyles[1].SizeType = SizeType.Percent;
                        tpnlContent.ColumnStyles[1].Width = 100;
                        Application.DoEvents();
                    }
                    else
                    {
                        if (tpnlContent.ColumnStyles[0].Width == 100)
                        {
                            return;
                        }

                        tpnlContent.ColumnStyles[0].SizeType = SizeType.Percent;
                        tpnlContent.ColumnStyles[0].Width = 100;

                        tpnlContent.ColumnStyles[1].SizeType = SizeType.Percent;
                        tpnlContent.ColumnStyles[1].Width = 0;

                        Application.DoEvents();
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetButtonsEnabled(bool blnEnabled)
        {
            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(348))
            {
                try
                {
                    if ((this.InvokeRequired))
                    {
                        this.Invoke(new BoolArgDelegate(SetButtonsEnabled), blnEnabled);
                        return;
                    }
                    btnInstall.Enabled = blnEnabled;
                    SetButtonEnabled(btnBackup, blnEnabled);
                    SetButtonEnabled(btnUninstall, blnEnabled);

                    if (!(blnEnabled))
                    {
                        SetButtonEnabled(this.btnRefresh, false);
                    }
                    else if (!mIsUninstalling && !(mIsBackingUp | mIsInstalling))
                    {
                        SetButtonEnabled(this.btnRefresh, true);
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
    }
}
