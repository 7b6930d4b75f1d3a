using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace quameVik
{
    public partial class frmDeviceApp : tbBaseGuiForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmDeviceApp_DragDrop(object sender, DragEventArgs e)
        {
            string[] array = (string[])((IDataObject)RuntimeHelpers.GetObjectValue(e.Data)).GetData(DataFormats.FileDrop);
            List<string> list = new List<string>();
            foreach (string text in array)
            {
                if (text.ToLower().EndsWith("ipa") || text.ToLower().EndsWith(".pxl"))
                {
                    list.Add(text);
                }
            }
            if (list.Count > 0)
            {
                jJqeavE7KZ.InstallApplication(list, false, false);
            }
            else
            {
                MessageBox.Show(Language.GetString("ios.device.app.tip.install.package.drag"), Language.GetString("msgbox.info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnAddPackage_Click(object sender, EventArgs e)
        {
            addLocalPackage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadInstalledApplications();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartLoadApplicationsThread(bool readDetail)
        {
            try
            {
                if (wA1ePLrNyG != null)
                {
                    if (wA1ePLrNyG.ThreadState != ThreadState.Stopped)
                    {
                        wA1ePLrNyG.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            wA1ePLrNyG = new Thread(new ParameterizedThreadStart(LoadApplicationsThread));
            Thread thread = wA1ePLrNyG;
            thread.IsBackground = true;
            thread.Start(readDetail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadApplicationsThread(object state)
        {
            checked
            {
                try
                {
                    bool readDetail = Conversions.ToBoolean(state);
                    SetControlEnabled(this, false);
                    Dictionary<string, FileSharingPackageInfo> dictionary = STYeKnKihC.InstalledApplications(ApplicationType.User, readDetail);
                    if (dictionary.Count == 0)
                    {
                        Thread.Sleep(1000);
                        dictionary = STYeKnKihC.InstalledApplications(ApplicationType.User, readDetail);
                    }
                    try
                    {
                        LoadCustomPackages(ref dictionary, readDetail);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                    FillApplicationRows(dictionary, readDetail);
                    UpdateApplicationCount(dictionary.Count);
                    ShowLoadingIndicator(true);
                    try
                    {
                        STYeKnKihC.StartSpringboardservices();
                        foreach (tbDataGridViewRow row in yEGeZ9Vhle.Rows)
                        {
                            if (!Operators.ConditionalCompareObjectEqual(row.Cells["TypeValue"].Value, "usr", false))
                            {
                                FileSharingPackageInfo tag = (FileSharingPackageInfo)row.Tag;
                                try
                                {
                                    Image image = null;
                                    if (tag.PackageType == PackageType.iPA)
                                    {
                                        image = STYeKnKihC.GetIconPNGData(tag.Identifier, tag.Version);
                                    }
                                    else
                                    {
                                        image = iPhoneDeviceHelper.GetDevicePXLPNGIcon(tag.Identifier, tag.Version);
                                    }
                                    if (image == null)
                                    {
                                        STYeKnKihC.CloseSpringboardservices();
                                        STYeKnKihC.StartSpringboardservices();
                                    }
                                    else
                                    {
                                        tag.InitImage(image, true);
                                        image.Dispose();
                                        image = null;
                                    }
                                    updateDataGridViewRowIcon(row);
                                }
                                catch (Exception ex2)
                                {
                                    ProjectData.SetProjectError(ex2);
                                    Exception ex3 = ex2;
                                    Common.LogException(ex3.ToString());
                                    ProjectData.ClearProjectError();
                                }
                            }
                        }
                        STYeKnKihC.CloseSpringboardservices();
                    }
                    catch (Exception ex4)
                    {
                        ProjectData.SetProjectError(ex4);
                        Exception ex5 = ex4;
                        Common.LogException(ex5.ToString());
                        ProjectData.ClearProjectError();
                    }
                    iPhoneDeviceHelper.GetDeviceITunesMedataInfo(STYeKnKihC, dictionary);
                    try
                    {
                        foreach (tbDataGridViewRow row2 in (IEnumerable)yEGeZ9Vhle.Rows)
                        {
                            if (Operators.ConditionalCompareObjectEqual(row2.Cells["PackageIdentifierValue"].Tag, "usr", false))
                            {
                                continue;
                            }
                            FileSharingPackageInfo fileSharingPackageInfo = (FileSharingPackageInfo)row2.Tag;
                            if (dictionary.ContainsKey(fileSharingPackageInfo.Identifier))
                            {
                                fileSharingPackageInfo = dictionary[fileSharingPackageInfo.Identifier];
                            }
                            updateCellInfo(row2);
                        }
                    }
                    catch (Exception ex6)
                    {
                        ProjectData.SetProjectError(ex6);
                        ProjectData.ClearProjectError();
                    }
                    STYeKnKihC.InstalledApplicationsDetail(ApplicationType.User);
                    locationGridItems();
                }
                catch (Exception ex7)
                {
                    ProjectData.SetProjectError(ex7);
                    Exception ex8 = ex7;
                    Common.LogException(ex8.ToString());
                    ProjectData.ClearProjectError();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCustomPackages(ref Dictionary<string, FileSharingPackageInfo> packages, bool readDetail)
        {
            checked
            {
                if (STYeKnKihC != null)
                {
                    string text = "";
                    string text2 = "";
                    if (STYeKnKihC.Exists(lc))
                    {
                        string[] array = (string[])STYeKnKihC.GetDirectoryFileList(lc);
                        if (array != null)
                        {
                            if (array.Length != 0)
                            {
                                foreach (string text3 in array)
                                {
                                    text = lc.TrimEnd(new char[]
                                    {
                                        '/'
                                    }) + "/" + text3;
                                    text2 = GetCustomPackageCacheFolder() + text3;
                                    if (!text3.EndsWith(".pxl"))
                                    {
                                        continue;
                                    }
                                    if (!STYeKnKihC.DownFromPhone(text, text2))
                                    {
                                        continue;
                                    }
                                    if (!File.Exists(text2))
                                    {
                                        continue;
                                    }
                                    FileSharingPackageInfo fileSharingPackageInfo = new FileSharingPackageInfo
                                    {
                                        PackageType = PackageType.PXL
                                    };
                                    PackageInfo packageInfo = fileSharingPackageInfo;
                                    PackageInfoReader.ReadPackageInfo(ref packageInfo, text2);
                                    fileSharingPackageInfo = (FileSharingPackageInfo)packageInfo;
                                    if (fileSharingPackageInfo.Identifier.Length <= 0)
                                    {
                                        continue;
                                    }
                                    if (packages.ContainsKey(fileSharingPackageInfo.Identifier))
                                    {
                                        continue;
                                    }
                                    string text5 = lc.TrimEnd(new char[]
                                    {
                                        '/'
                                    }) + "/" + text3.Replace(".pxl", "_icon.png");
                                    iPhoneDeviceHelper.SaveDevicePXLPNGIcon(STYeKnKihC, fileSharingPackageInfo.Identifier, fileSharingPackageInfo.Version, text5);
                                    packages.Add(fileSharingPackageInfo.Identifier, fileSharingPackageInfo);
                                    if (!readDetail)
                                    {
                                        uTVeUGZcva++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddPackageRow(PackageInfo info)
        {
            try
            {
                if (InvokeRequired)
                {
                    base.Invoke(new Action<PackageInfo>(AddPackageRow), new object[] { info });
                    return;
                }
                if (info == null || info.Identifier.Length == 0)
                {
                    return;
                }
                yEGeZ9Vhle.ClearsItems();
                FileSharingPackageInfo fileSharingPackageInfo = new FileSharingPackageInfo();
                DataGridViewRow dataGridViewRow = findRowByIdentifier(info.Identifier);
                bool replaced = false;
                if (dataGridViewRow != null)
                {
                    FileSharingPackageInfo fileSharingPackageInfo2 = (FileSharingPackageInfo)dataGridViewRow.Tag;
                    fileSharingPackageInfo.SetAppDiskUsage(fileSharingPackageInfo2.AppDiskUsage);
                    fileSharingPackageInfo.SetDocomentDiskUsage(fileSharingPackageInfo2.AppDocomentDiskUsage);
                    replaced = true;
                    addRowToGridILArea(dataGridViewRow);
                }
                updateRuleByPackageIdentifierValue(info, fileSharingPackageInfo);
                string str = Conversions.ToString(Interaction.IIf(fileSharingPackageInfo.AppDiskUsage > 0, fileSharingPackageInfo.AppDiskUsageDisplay, Language.GetString("ios.device.app.file.size.unknown")));
                string str2 = Conversions.ToString(Interaction.IIf(fileSharingPackageInfo.AppDocomentDiskUsage > 0, fileSharingPackageInfo.AppDocomentDiskUsageDisplay, Language.GetString("ios.device.app.file.size.unknown")));
                yEGeZ9Vhle.SuspendLayout();
                tbDataGridViewRow tbDataGridViewRow = new tbDataGridViewRow();
                tbDataGridViewRow.Height = 58;
                object[] array = new object[11]
                {
                    false,
                    fileSharingPackageInfo.DisplayName + Conversions.ToString(Interaction.IIf(!string.IsNullOrEmpty(fileSharingPackageInfo.AppleId), ", AppleID:" + fileSharingPackageInfo.AppleId, "")),
                    fileSharingPackageInfo.Version,
                    str,
                    str2,
                    "",
                    fileSharingPackageInfo.Identifier,
                    "",
                    fileSharingPackageInfo.PackageType.ToString(),
                    "",
                    ""
                };
                tbDataGridViewRow.CreateCells(yEGeZ9Vhle, array);
                yEGeZ9Vhle.Rows.Insert(0, tbDataGridViewRow);
                if (!epeepk2n5G)
                {
                    yEGeZ9Vhle.FirstDisplayedScrollingRowIndex = 0;
                }
                tbDataGridViewProgressCellEx tbDataGridViewProgressCellEx = (tbDataGridViewProgressCellEx)tbDataGridViewRow.Cells["progress"];
                tbDataGridViewProgressCellEx.tbProgressStyle = ProgressStyle.Text;
                tbDataGridViewProgressCellEx.tbText = Language.GetString("ios.call.item.installing");
                tbDataGridViewProgressCellEx.tbTextInstall = Language.GetString("ios.device.app.progress.value.install");
                tbDataGridViewProgressCellEx.tbTextUnInstall = Language.GetString("ios.device.app.progress.value.remove");
                tbDataGridViewProgressCellEx.tbShowCancelButton = true;
                tbDataGridViewRow.Cells["installed"].Value = "ios.device.app.operation.install";
                tbDataGridViewRow.Cells["installedEntry"].Value = "";
                Image image = My.Resources.Resources.app_icon_default;
                if (fileSharingPackageInfo.Icon != null)
                {
                    image = fileSharingPackageInfo.Icon;
                }
                tbDataGridViewTextBoxCellEx tbDataGridViewTextBoxCellEx = (tbDataGridViewTextBoxCellEx)tbDataGridViewRow.Cells["installedEntry"];
                tbDataGridViewTextBoxCellEx.tbIconTranslucent = true;
                tbDataGridViewTextBoxCellEx.tbIcon = (Image)image.Clone();
                tbDataGridViewTextBoxCellEx.tbPadding = ebbeuna3JC;
                updateRowState(tbDataGridViewRow, false);
                if (replaced)
                {
                    tbDataGridViewRow.Cells["PackageIdentifierValue"].Tag = "usr";
                }
                else
                {
                    tbDataGridViewRow.Cells["TypeValue"].Value = "usr";
                }
                tbDataGridViewRow.Tag = fileSharingPackageInfo;
                yEGeZ9Vhle.Invalidate();
                yEGeZ9Vhle.ResumeLayout();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                Common.LogException(ex2.ToString());
                ProjectData.ClearProjectError();
            }
        }
    }
}
