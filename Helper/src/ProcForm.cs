/*
 * Runs a hidden update check for an application. When the form is shown, StartToCheckUpdate exits
 * if another copy of the same executable is already running. Otherwise it shows a tray balloon and
 * starts a background worker. The worker downloads a version line and a change log into the form's
 * fields. When the worker completes, the form either reports that the application is up to date
 * and exits, or opens LiveUpdateForm with the downloaded values.
 */
namespace Helper {
    using quameVik.Components;
    using quameVik.CoreFoundation;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    
    
    public partial class ProcForm : quameVik.Components.tbBaseGuiForm {
        
        /// <summary>
        /// Set on the worker thread by bgwCheckUpdate_DoWork and read on the UI thread in
        /// bgwCheckUpdate_RunWorkerCompleted; an empty value means no update was found.
        /// </summary>
        private string _strVersion;
        
        private string _strUrl;
        
        private string _strHistory;
        
        /// <summary>
        /// When false, the tray icon stays hidden and ShowTip does nothing.
        /// </summary>
        private bool _blnShowNotify;
        
        private string _strMainExeFile;
        
        private string _strAppName;
        
        private string _UrlUpdate;
        
        private string _UrlUpdateLog;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProcForm(bool ShowNotify, string strMainExeFile, string strAppName, string strUrlUpdate, string strUrlUpdateLog) {
            this._strUrl = "";
            this._strVersion = "";
            this._blnShowNotify = ShowNotify;
            this.InitializeComponent();
            this.mNotifyIcon.Icon = global::Helper.My.Resources.Resources.update;
            // A 1x1 size, together with the off-screen designer location, keeps this form out of
            // sight; it only hosts the tray icon and the worker.
            this.Size = new Size(1, 1);
            this._strMainExeFile = strMainExeFile;
            this._strAppName = strAppName;
            this._UrlUpdateLog = string.Empty;
            this._UrlUpdate = strUrlUpdate;
            this._UrlUpdateLog = strUrlUpdateLog;
            this._strHistory = "";
            // Language has to be set before OnShown, because StartToCheckUpdate and ShowTip read
            // tip texts from it.
            this.Language = this.GetLanguage();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShown(System.EventArgs e) {
            base.OnShown(e);
            // The check starts only after the form has a window, so the worker's completion
            // handler can create LiveUpdateForm on the UI thread.
            this.StartToCheckUpdate();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void BeforeFormClose(ref bool pblnCancelClose) {
            base.BeforeFormClose(ref pblnCancelClose);
            // If the base class has already cancelled the close, the worker is left running.
            if (pblnCancelClose) {
                return;
            }
            try {
                if (this.bgwCheckUpdate.IsBusy) {
                    // This only asks the worker to stop; a download already in progress is not
                    // interrupted here.
                    this.bgwCheckUpdate.CancelAsync();
                }
            }
            catch (System.Exception ex) {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartToCheckUpdate() {
            string fileName;
            int num;
            fileName = ((string)(System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath)));
            string processFile = ((string)(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, fileName)));
            // The count includes this process itself, so 2 or more means another copy of the same
            // file is already running, and this copy exits without checking.
            num = this.CheckProcessExist(processFile);
            if ((num >= 2)) {
                this.AppExit();
                return;
            }
            this.mNotifyIcon.Visible = this._blnShowNotify;
            this.ShowTip(this.Language.GetString("CheckUpdateTip"));
            // Handled by bgwCheckUpdate_DoWork, which is wired up in the designer's bgwCheckUpdate
            // setter.
            this.bgwCheckUpdate.RunWorkerAsync();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bgwCheckUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            try {
                if (!Helper.My.MyProject.Computer.Network.IsAvailable) {
                    return;
                }
                string s = quameVik.CoreFoundation.Utility.GetContentStringFromUrl(_UrlUpdate, System.Text.Encoding.UTF8, 15000);
                // Any reply without the leading "1=" leaves the version and URL empty, which
                // bgwCheckUpdate_RunWorkerCompleted treats as up to date.
                if (!s.StartsWith("1="))
                {
                    return;
                }
                // The reply is read at fixed positions: 2 prefix characters, a 7-character version
                // at index 2, one separator character at index 9, and the URL from index 10 to the
                // end. A reply shorter than 9 characters throws here and is logged below. A reply
                // of exactly 9 characters sets the version but throws on the URL, so the update is
                // still skipped.
                this._strVersion = s.Substring(2, 7);
                this._strUrl = s.Substring(10);
                // The change log gets a longer timeout (30000) than the version request (15000);
                // it is fetched only when a version line was accepted.
                this._strHistory = quameVik.CoreFoundation.Utility.GetContentStringFromUrl(_UrlUpdateLog, System.Text.Encoding.UTF8, 30000);
            }
            catch (System.Exception ex) {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                System.Exception exception = ex;
                quameVik.CoreFoundation.Common.LogException(exception.ToString());
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bgwCheckUpdate_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            LiveUpdateForm lf;
            // Both version and URL must be present to offer an update; otherwise, including after
            // a network failure or an exception in DoWork, the form reports up to date and quits.
            if ((string.IsNullOrEmpty(this._strVersion) || string.IsNullOrEmpty(this._strUrl))) {
                this.ShowTip((this._strAppName + " " + this.Language.GetString("FamilyCheckUpToDate")));
                this.AppExit();
                return;
            }
            lf = new LiveUpdateForm(this.Language, this._strVersion, this._strUrl, this._strHistory, this._strMainExeFile, this._strAppName);
            // Setting TopMost and then clearing it raises the update window above others without
            // keeping it pinned there.
            lf.TopMost = true;
            lf.TopMost = false;
            lf.Show();
        }
        
        public void ShowTip(string strText) {
            // Uses a 3-second balloon, which becomes 3000 ms below.
            this.ShowTip(strText, 3);
        }
        
        public void ShowTip(string strText, int timeOut) {
            System.Windows.Forms.NotifyIcon mNotify;
            try {
                if ((this._blnShowNotify == false)) {
                    return;
                }
                // An empty text shows nothing, not even an empty balloon.
                if ((string.IsNullOrEmpty(strText) == true)) {
                    mNotify = null;
                } else {
                    mNotify = this.mNotifyIcon;
                }
                if ((mNotify == null)) {
                    return;
                }
                mNotify.BalloonTipText = strText;
                mNotify.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.None;
                // The timeout is given in seconds and converted to milliseconds; for example 5
                // gives 5000. Zero or a negative value falls back to 2000.
                mNotify.ShowBalloonTip(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Microsoft.VisualBasic.Interaction.IIf((timeOut > 0), (timeOut * 1000), 2000)));
                mNotify = null;
            }
            catch (System.Exception ex) {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                System.Exception exception = ex;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckProcessExist(string processFile) {
            int count = 0;
            var flag = default(string);
            System.Diagnostics.Process[] processes;
            processes = ((System.Diagnostics.Process[])(System.Diagnostics.Process.GetProcesses()));
            System.Diagnostics.Process[] processes1 = processes;
            int i = 0;
            while ((i < processes1.Length)) {
                System.Diagnostics.Process item = processes1[i];
                string value = ((string)(item.ProcessName));
                // Compared against the process name, which has no extension.
                flag = ((string)(System.IO.Path.GetFileNameWithoutExtension(processFile)));
                try {
                    if (string.Compare(value, flag, true) == 0) {
                        // Reading MainModule can throw for processes this user may not inspect;
                        // the catch below skips such a process instead of failing the count. Name
                        // and path are both compared ignoring case.
                        if (string.Compare(item.MainModule.FileName, processFile, true) == 0) {
                            count = (count + 1);
                        }
                    }
                }
                catch (System.Exception ex) {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                    Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }
                i = (i + 1);
            }
            return count;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppExit() {
            try {
                // Closing runs BeforeFormClose, which cancels a running worker before the
                // application message loop is told to exit.
                this.Close();
                System.Windows.Forms.Application.Exit();
            }
            catch (System.Exception ex) {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                System.Exception exception = ex;
                quameVik.CoreFoundation.Common.LogException(exception.ToString(), "AppExit");
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private quameVik.CoreFoundation.LanguageInterface GetLanguage() {
            System.Globalization.CultureInfo ci;
            ci = ((System.Globalization.CultureInfo)(System.Globalization.CultureInfo.CurrentCulture));
            var flag = ((string)(this.GetLanguageFromIni()));
            // An empty ini value keeps the current UI culture; an invalid culture name throws, is
            // swallowed, and also leaves the current culture in place.
            if ((flag.Length > 0)) {
                try {
                    ci = new System.Globalization.CultureInfo(flag);
                }
                catch (System.Exception ex) {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                    System.Exception exception = ex;
                    Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }
            }
            return ((quameVik.CoreFoundation.LanguageInterface)(quameVik.CoreFoundation.LanguageInterface.Instance(ci)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetLanguageFromIni() {
            // Reads the "language" key of the "version" section from the shared config ini file.
            return IniClass.GetIniSectionKey("version", "language", quameVik.CoreFoundation.Folder.ConfigIniFile);
        }
    }
}
