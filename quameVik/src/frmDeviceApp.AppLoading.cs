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
                mInstallHelper.InstallApplication(list, false, false);
            }
            else
            {
                MessageBox.Show(Language.GetString("ios.device.app.tip.install.package.drag"), Language.GetString("msgbox.info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnAddPackage_Click(object sender, EventArgs e)
        {
            InstallFromFile_Click(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartLoadApplicationsThread(bool readDetail)
        {
            try
            {
                if (mThreadLoad != null)
                {
                    if (mThreadLoad.ThreadState != ThreadState.Stopped)
                    {
                        mThreadLoad.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            mThreadLoad = new Thread(new ParameterizedThreadStart(LoadApplicationsThread));
            Thread thread = mThreadLoad;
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
                    CallSetButtonsEnabled(this, false);
                    Dictionary<string, FileSharingPackageInfo> dictionary = mDevice.InstalledApplications(ApplicationType.User, readDetail);
                    if (dictionary.Count == 0)
                    {
                        Thread.Sleep(1000);
                        dictionary = mDevice.InstalledApplications(ApplicationType.User, readDetail);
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
                    LoadAppRows(dictionary, readDetail);
                    UpdateApplicationCount(dictionary.Count);
                    SetButtonsEnabled(true);
                    try
                    {
                        mDevice.StartSpringboardservices();
                        foreach (tbDataGridViewRow row in mDgvApp.Rows)
                        {
                            if (!Operators.ConditionalCompareObjectEqual(row.Cells["Type"].Value, "usr", false))
                            {
                                FileSharingPackageInfo tag = (FileSharingPackageInfo)row.Tag;
                                try
                                {
                                    Image image = null;
                                    if (tag.PackageType == PackageType.iPA)
                                    {
                                        image = (Image)GetDevicePngData(mDevice, tag.Identifier, tag.Version);
                                    }
                                    else
                                    {
                                        image = iPhoneDeviceHelper.GetDevicePXLPNGIcon(tag.Identifier, tag.Version);
                                    }
                                    if (image == null)
                                    {
                                        mDevice.CloseSpringboardservices();
                                        mDevice.StartSpringboardservices();
                                    }
                                    else
                                    {
                                        tag.InitImage(image, true);
                                        image.Dispose();
                                        image = null;
                                    }
                                    SetAppIcon(row);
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
                        mDevice.CloseSpringboardservices();
                    }
                    catch (Exception ex4)
                    {
                        ProjectData.SetProjectError(ex4);
                        Exception ex5 = ex4;
                        Common.LogException(ex5.ToString());
                        ProjectData.ClearProjectError();
                    }
                    iPhoneDeviceHelper.GetDeviceITunesMedataInfo(mDevice, dictionary);
                    try
                    {
                        foreach (tbDataGridViewRow row2 in (IEnumerable)mDgvApp.Rows)
                        {
                            if (Operators.ConditionalCompareObjectEqual(row2.Cells["BundleID"].Tag, "usr", false))
                            {
                                continue;
                            }
                            FileSharingPackageInfo fileSharingPackageInfo = (FileSharingPackageInfo)row2.Tag;
                            if (dictionary.ContainsKey(fileSharingPackageInfo.Identifier))
                            {
                                fileSharingPackageInfo = dictionary[fileSharingPackageInfo.Identifier];
                            }
                            UpdateDescription(row2);
                        }
                    }
                    catch (Exception ex6)
                    {
                        ProjectData.SetProjectError(ex6);
                        ProjectData.ClearProjectError();
                    }
                    mDevice.InstalledApplicationsDetail(ApplicationType.User);
                    UpdateDiskUsage();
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
                if (mDevice != null)
                {
                    string text = "";
                    string text2 = "";
                    if (mDevice.Exists(mCustomPackageFolder))
                    {
                        string[] array = (string[])GetDeviceFiles(mDevice, mCustomPackageFolder);
                        if (array != null)
                        {
                            if (array.Length != 0)
                            {
                                foreach (string text3 in array)
                                {
                                    text = mCustomPackageFolder.TrimEnd(new char[]
                                    {
                                        '/'
                                    }) + "/" + text3;
                                    text2 = GetTempFolder() + text3;
                                    if (!text3.EndsWith(".pxl"))
                                    {
                                        continue;
                                    }
                                    if (!mDevice.DownFromPhone(text, text2))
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
                                    string text5 = mCustomPackageFolder.TrimEnd(new char[]
                                    {
                                        '/'
                                    }) + "/" + text3.Replace(".pxl", "_icon.png");
                                    iPhoneDeviceHelper.SaveDevicePXLPNGIcon(mDevice, fileSharingPackageInfo.Identifier, fileSharingPackageInfo.Version, text5);
                                    packages.Add(fileSharingPackageInfo.Identifier, fileSharingPackageInfo);
                                    if (!readDetail)
                                    {
                                        mCustomPackageCount++;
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
                mDgvApp.ClearsItems();
                FileSharingPackageInfo fileSharingPackageInfo = new FileSharingPackageInfo();
                DataGridViewRow dataGridViewRow = GetRowByIdentifier(info.Identifier);
                bool replaced = false;
                if (dataGridViewRow != null)
                {
                    FileSharingPackageInfo fileSharingPackageInfo2 = (FileSharingPackageInfo)dataGridViewRow.Tag;
                    SetAppDiskUsage(fileSharingPackageInfo, fileSharingPackageInfo2.AppDiskUsage);
                    SetAppDocumentDiskUsage(fileSharingPackageInfo, fileSharingPackageInfo2.AppDocomentDiskUsage);
                    replaced = true;
                    RemoveRow(dataGridViewRow);
                }
                updateRuleByPackageIdentifierValue(info, fileSharingPackageInfo);
                string str = Conversions.ToString(Interaction.IIf(fileSharingPackageInfo.AppDiskUsage > 0, fileSharingPackageInfo.AppDiskUsageDisplay, Language.GetString("ios.device.app.file.size.unknown")));
                string str2 = Conversions.ToString(Interaction.IIf(fileSharingPackageInfo.AppDocomentDiskUsage > 0, fileSharingPackageInfo.AppDocomentDiskUsageDisplay, Language.GetString("ios.device.app.file.size.unknown")));
                mDgvApp.SuspendLayout();
                tbDataGridViewRow tbDataGridViewRow = new tbDataGridViewRow();
                tbDataGridViewRow.Height = 58;
                object[] array = new object[11]
                {
                    false,
                    fileSharingPackageInfo.Name + Conversions.ToString(Interaction.IIf(!string.IsNullOrEmpty(fileSharingPackageInfo.AppleId), ", AppleID:" + fileSharingPackageInfo.AppleId, "")),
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
                tbDataGridViewRow.CreateCells(mDgvApp, array);
                mDgvApp.Rows.Insert(0, tbDataGridViewRow);
                if (!mIsInstalling)
                {
                    mDgvApp.FirstDisplayedScrollingRowIndex = 0;
                }
                tbDataGridViewProgressCellEx tbDataGridViewProgressCellEx = (tbDataGridViewProgressCellEx)tbDataGridViewRow.Cells["ButtonColumn"];
                tbDataGridViewProgressCellEx.tbProgressStyle = ProgressStyle.Text;
                tbDataGridViewProgressCellEx.tbText = Language.GetString("ios.call.item.installing");
                tbDataGridViewProgressCellEx.tbTextInstall = Language.GetString("ios.device.app.progress.value.install");
                tbDataGridViewProgressCellEx.tbTextUnInstall = Language.GetString("ios.device.app.progress.value.remove");
                tbDataGridViewProgressCellEx.tbShowCancelButton = true;
                tbDataGridViewRow.Cells["OptionCombo"].Value = "ios.device.app.operation.install";
                tbDataGridViewRow.Cells["Message"].Value = "";
                Image image = My.Resources.Resources.app_icon_default;
                if (fileSharingPackageInfo.AppIcon != null)
                {
                    image = fileSharingPackageInfo.AppIcon;
                }
                tbDataGridViewTextBoxCellEx tbDataGridViewTextBoxCellEx = (tbDataGridViewTextBoxCellEx)tbDataGridViewRow.Cells["Message"];
                tbDataGridViewTextBoxCellEx.tbIconTranslucent = true;
                tbDataGridViewTextBoxCellEx.tbIcon = (Image)image.Clone();
                tbDataGridViewTextBoxCellEx.tbPadding = mCellPadding;
                updateRowState(tbDataGridViewRow, false);
                if (replaced)
                {
                    tbDataGridViewRow.Cells["BundleID"].Tag = "usr";
                }
                else
                {
                    tbDataGridViewRow.Cells["Type"].Value = "usr";
                }
                tbDataGridViewRow.Tag = fileSharingPackageInfo;
                mDgvApp.Invalidate();
                mDgvApp.ResumeLayout();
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
