using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.CoreFoundation;

namespace Helper
{
    public partial class LiveUpdateForm : quameVik.Components.tbBaseGuiForm
    {
        private void bgwCheckUpdate_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (File.Exists(_strUpdateFile))
                {
                    this.prgDownload.tbPlayValue = 100;
                    this.SetUpdateMsg(Language.GetString("您已经是最新版本不需要升级!"));
                    if (!this._blnDownloadSilently)
                    {
                        bool blnExist = this.CheckProcessExist(Path.GetFileNameWithoutExtension(this._strMainExeFile));
                        bool blnUpdate = true;
                        if (blnExist)
                        {
                            if (this.WindowState == FormWindowState.Minimized)
                            {
                                this.Show();
                                this.WindowState = FormWindowState.Normal;
                                this.Activate();
                            }
                            if (quameVik.Components.tbMessageBox.Show(this, string.Format(Language.GetString("正在运行 软件，要升级此软件，必须首先退出运行"), this._strAppName), Language.GetString("温馨提示"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                                blnUpdate = false;
                        }
                        if (blnUpdate)
                        {
                            if (UnzipFile(_strUpdateFile, _strUpdateFolder) > 0)
                            {
                                StartLiveUpdateExe(this._strMainExeFile, this._strUpdateVersion, this._strUpdateFile, this._strUpdateFolder);
                            }
                            else if (File.Exists(_strUpdateFile))
                                File.Delete(_strUpdateFile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exc = ex;
                MessageBox.Show(exc.Message, "(软件升级失败   稍后请重试!)");
                ProjectData.ClearProjectError();
            }
            this.AppExit();
        }

        private void StartLiveUpdateExe(string softPath, string upgradeVersion, string upgradeFile, string upgradeFolder)
        {
            try
            {
                string shellCmd;
                string configYmlPath = Path.Combine(upgradeFolder, "configCurrent.yml");
                string str = Path.Combine(upgradeFolder, "configCurrent.ini");
                shellCmd = "\"" + softPath + "\" upgrade  \"" + str + "\" \"" + upgradeVersion + "\" ";
                if (configYmlPath.Length > 0 && File.Exists(configYmlPath) && File.Exists(str))
                {
                    Process.Start(configYmlPath, shellCmd);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exc = ex;
                MessageBox.Show(exc.Message, "(启动升级错误)");
                ProjectData.ClearProjectError();
            }
        }

        private void DownloadCallBack(object sender, DownLoadEventArgs e)
        {
            int num;
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<DownLoadEventArgs>(this.DownloadCallBack), new object[] { sender, e });
            }
            else
            {
                num = 0;
                if (e.Length > 0L)
                {
                    num = checked((int)Math.Round(unchecked((double)(e.ReceiveLength * 100L) / (double)e.Length)));
                }
                this.prgDownload.tbPlayValue = num;
            }
        }

        private void SetView(bool blnDownload)
        {
            if (!InvokeRequired)
            {
                if (blnDownload)
                {
                    this.btnDownload.Visible = false;
                    this.rtfHistory.Visible = false;
                    this.prgDownload.Visible = true;
                    this.lblMessage.Visible = true;
                }
                else
                {
                    this.btnDownload.Visible = true;
                    this.rtfHistory.Visible = true;
                    this.prgDownload.Visible = false;
                    this.lblMessage.Visible = false;
                }
            }
            else
            {
                this.Invoke(new SetViewHandler(this.SetView), new object[] { blnDownload });
            }
        }

        private void SetUpdateMsg(string strMessage)
        {
            if (!this.InvokeRequired)
                this.lblMessage.Text = strMessage;
            else
            {
                this.Invoke(new SetUpdateMsgHandler(this.SetUpdateMsg), new object[] { strMessage });
            }
        }

        private bool CheckUpdateFileIsFull(string strUpdateFile, string strServerFileLength)
        {
            bool result;
            if (File.Exists(strUpdateFile))
            {
                try
                {
                    long num = new FileInfo(strUpdateFile).Length;
                    if (string.Compare(num.ToString(), strServerFileLength) == 0)
                    {
                        result = true;
                    }
                    else
                        result = false;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception error = ex;
                    ProjectData.ClearProjectError();
                    result = false;
                }
            }
            else
                result = false;
            return result;
        }

        private void AppExit()
        {
            try
            {
                this._AppExit = true;
                Close();
                Application.Exit();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception error = ex;
                MessageBox.Show(error.Message, "(退出软件错误)");
                ProjectData.ClearProjectError();
            }
        }

        private bool CheckProcessExist(string processName)
        {
            bool result = false;
            Process[] processes = Process.GetProcesses();
            int length = processes.Length;
            for (int tmpInt = 0; tmpInt < length; tmpInt = checked(tmpInt + 1))
            {
                Process process = processes[tmpInt];
                try
                {
                    if (Operators.CompareString(process.ProcessName, processName, true) == 0)
                    {
                        result = true;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
            return result;
        }

        private string GetUpdateFileLength()
        {
            return IniClass.GetIniSectionKey(UpdateUriIniSection, AppPath, UpdateUriIniFile);
        }

        private void SetUpdateFileLength(string length)
        {
            IniClass.SetIniSectionKey(UpdateUriIniSection, AppPath, length, UpdateUriIniFile);
        }

        // The update file length is kept in the program's settings file, in the section the
        // helper reads its settings from, under the path of the program being updated.
        private string UpdateUriIniFile { get { return Folder.ConfigIniFile; } }

        private string UpdateUriIniSection { get { return "version"; } }

        private string AppPath { get { return this._strMainExeFile; } }
    }
}
