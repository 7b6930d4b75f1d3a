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
                        this.Invoke(new u(LoadAppRows), dict, blnClear);
                    }
                    else
                    {
                        SwitchContentPanel(false);
                        yEGeZ9Vhle.SuspendLayout();
                        if ((blnClear))
                        {
                            try
                            {
                                for (var i = yEGeZ9Vhle.Rows.Count - 1; i >= 0; i += -1)
                                {
                                    Components.tbDataGridViewTextBoxCell tbCell = (Components.tbDataGridViewTextBoxCell)yEGeZ9Vhle.Rows[i].Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40254)];
                                    Image imgIcon = tbCell.tbIcon;
                                    tbCell.tbIcon = null;
                                    imgIcon.Dispose();

                                }
                                yEGeZ9Vhle.Rows.Clear();
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        bool blnFirstAdd = true;

                        if ((yEGeZ9Vhle.Rows.Count > 0))
                        {
                            blnFirstAdd = false;
                        }

                        //初始化
                        UvWeNLUxYM = (Image)My.Resources.Resources.app_icon_default.Clone();
                        foreach (var info in dict.Values)
                        {
                            string strCode = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40272));
                            string strEnable = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40308));

                            if (lfZN03PD0(info.Identifier) != null)
                            {
                                continue;
                            }

                            tbDataGridViewRow dgvRow = new tbDataGridViewRow() { Height = 58 };
                            dgvRow.CreateCells(this.yEGeZ9Vhle, false, info.Name + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40344), info.Version, strCode, strEnable, "", info.Identifier, "", ((Enum)info.PackageType).ToString(), "", "");

                            this.yEGeZ9Vhle.Rows.Add(dgvRow);
                            tbDataGridViewProgressCellEx progressCell = (tbDataGridViewProgressCellEx)dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40358)];
                            progressCell.tbProgressStyle = ProgressStyle.Button;
                            progressCell.tbTextBackup = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40384));
                            progressCell.tbTextUnInstall = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40424));

                            tbDataGridViewTextBoxCellEx textCell = (tbDataGridViewTextBoxCellEx)dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40468)];
                            textCell.tbIconSize = lg;
                            textCell.tbIcon = UvWeNLUxYM;

                            if (info.PackageType == quameVik.CoreFoundation.PackageType.PXL)
                            {
                                progressCell.tbCellButtonEnable = CellButtonStyle.Style_3;
                            }

                            dgvRow.Tag = info;

                            dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40486)].Tag = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40506);
                            dgvRow.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40528)].Tag = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40548);
                        }

                        if ((blnFirstAdd))
                        {
                            yEGeZ9Vhle.Sort(yEGeZ9Vhle.Columns[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40570)], ListSortDirection.Ascending);
                        }

                        string strSearch = txtSearch.Text.Trim();
                        if ((strSearch.Length > 0))
                        {
                            FilterRows(strSearch);
                        }

                        yEGeZ9Vhle.ClearSelection();

                        yEGeZ9Vhle.ResumeLayout();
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
                    this.Invoke(new JbfMuPWXcg34yVEOGu(SetAppIcon), row);
                }
                else
                {
                    quameVik.CoreFoundation.FileSharingPackageInfo info = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;

                    Image img = (Image)q3tKgLOTpc9XYHZyMeO(info);
                    if ((img != null))
                    {
                        Components.tbDataGridViewTextBoxCell textCell = (Components.tbDataGridViewTextBoxCell)row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40588)];
                        textCell.tbIcon = (Image)img.Clone();
                    }
                }
            }
            catch (Exception ex)
            {
                x4pNjJkndV0TPcYmbhf();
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
                        this.Invoke(new VI0iXFnSoFaMmOIOix(UpdateDiskUsage));
                    }
                    else
                    {
                        yEGeZ9Vhle.SuspendLayout();
                        foreach (tbDataGridViewRow row in (IEnumerable)yEGeZ9Vhle.Rows)
                        {
                            if (Operators.ConditionalCompareObjectEqual(row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40606)].Value, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40626), false))
                            {
                                continue;
                            }
                            quameVik.CoreFoundation.FileSharingPackageInfo info = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;
                            ((DataGridViewCell)row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40646)]).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(info.AppDiskUsageDisplay.Length > 0, info.AppDiskUsageDisplay, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40664)));
                            ((DataGridViewCell)row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40682)]).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(info.AppDocomentDiskUsageDisplay.Length > 0, info.AppDocomentDiskUsageDisplay, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40708)));
                        }
                        yEGeZ9Vhle.ResumeLayout();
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
                        Invoke(new v(UpdateDescription), row);
                    }
                    else
                    {
                        var info = (quameVik.CoreFoundation.FileSharingPackageInfo)row.Tag;
                        string strDesc = "";
                        if ((Kh6SjcObousXcn686Y1(SR0iTdOthAk7Aq8S3mA(info)) > 0))
                        {
                            strDesc = (string)R84HjpOW6ZiQHdTV53x(EF10fPOXBe3qtMnElEF(info), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40726), info.AppleId);
                        }
                        else
                        {
                            strDesc = (string)EF10fPOXBe3qtMnElEF(info);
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
                if (((lIqeYxEPkD != null)))
                {
                    if (((lIqeYxEPkD.ThreadState != ThreadState.Stopped)))
                    {
                        lIqeYxEPkD.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            lIqeYxEPkD = new Thread(new ParameterizedThreadStart(SearchThread));
            t = lIqeYxEPkD;
            t.IsBackground = true;
            t.Start(RuntimeHelpers.GetObjectValue(objSearch));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SearchThread(object objSearch)
        {
            if ((JYApx6dxXSC1FIsbJ6p(this)))
            {
                Invoke(new J4TN7uTfFb7Rgw0IPS(SearchThread), RuntimeHelpers.GetObjectValue(objSearch));
                return;
            }

            try
            {
                mv(0.3);
                yEGeZ9Vhle.ClearSelection();
                rFtcTfd03rRwAeRHGiN(this, Conversions.ToString(objSearch));
            }
            catch (Exception ex)
            {
                quameVik.CoreFoundation.Common.LogException((string)ewKRd2OFFsnJQw43LIt(ex));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FilterRows(string strSearch)
        {
            if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(340))
            {
                strSearch = (string)wYBpO8O5rBYZ3RAxgqL(strSearch);
                int nCount = 0;
                foreach (DataGridViewRow row in (IEnumerable)yEGeZ9Vhle.Rows)
                {
                    if (Kh6SjcObousXcn686Y1(strSearch) == 0)
                    {
                        row.Visible = true;
                        nCount += 1;
                        continue;
                    }

                    string strName = Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40752)].Value, "").ToString().ToLower();

                    string shortString = (string)wYBpO8O5rBYZ3RAxgqL(quameVik.CoreFoundation.PinYinClass.MakePinYin(strName, quameVik.CoreFoundation.PinYinOptions.Default));
                    string first = quameVik.CoreFoundation.PinYinClass.MakePinYin(strName, quameVik.CoreFoundation.PinYinOptions.FirstCharacterOnly).ToLower();

                    if ((nb(row.Cells[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40770)].Tag, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40790), false) && strName.Contains(strSearch)))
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

                if ((Kh6SjcObousXcn686Y1(strSearch) != 0))
                {
                    wXveMNvYwg.ShowInfoMsg(quameVik.CoreFoundation.FunctionKey.DeviceApp, (string)l8c6T1dDSQb0EwQqP4s(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(40812)), nCount.ToString()));
                }
                else
                {
                    wXveMNvYwg.ShowInfoMsg(quameVik.CoreFoundation.FunctionKey.DeviceApp, "");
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
                    this.Invoke(new gi5Olvjh6fcdOpAaQ4(SwitchContentPanel), blnShowSecond);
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
                        this.Invoke(new WU7uhPo1juwvVrg8iF(SetButtonsEnabled), blnEnabled);
                        return;
                    }
                    btnInstall.Enabled = blnEnabled;
                    Sc5k8Ndrv1WFK2EEhDe(btnBackup, blnEnabled);
                    Sc5k8Ndrv1WFK2EEhDe(btnUninstall, blnEnabled);

                    if (!(blnEnabled))
                    {
                        Sc5k8Ndrv1WFK2EEhDe(this.btnRefresh, false);
                    }
                    else if (!eaBendOwvK && !(XcUekyBgXi | epeepk2n5G))
                    {
                        Sc5k8Ndrv1WFK2EEhDe(this.btnRefresh, true);
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
    }
}
