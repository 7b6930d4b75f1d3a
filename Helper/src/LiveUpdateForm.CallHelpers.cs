/*
 * Gives LiveUpdateForm a flat set of static entry points. Each takes loosely typed object
 * arguments, casts them to the concrete form, control, worker, event-args, path or helper type,
 * and performs exactly one property set, event subscription, method call or library call. Because
 * they sit inside the partial class, they can reach the form's private and protected members, such
 * as InitializeComponent, SetView and OnFormClosing, alongside the update steps: network checks,
 * sizing and downloading through Http, moving, unzipping, launching, process lookup and INI
 * settings. Every method is marked NoInlining, so it stays a distinct call. A wrong argument type
 * throws InvalidCastException at the cast.
 */
namespace Helper
{
    using quameVik.CoreFoundation;
    using quameVik.Components;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class LiveUpdateForm : tbBaseGuiForm
    {
        /// <summary>
        /// Casts to Form rather than a custom base, so it works on any Form; every object-typed
        /// helper here throws InvalidCastException when handed an unrelated type, and
        /// NullReferenceException when the target instance is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormMinimumSize(object form, Size size)
        {
            ((Form)form).MinimumSize = size;
        }

        /// <summary>
        /// tbShowTitleOnForm, tbShowWatermark, tbGuiBackground and tbSplit are members of
        /// tbBaseGuiForm, which is why these setters cast to that base instead of Form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowTitleOnForm(object form, bool value)
        {
            ((tbBaseGuiForm)form).tbShowTitleOnForm = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowWatermark(object form, bool value)
        {
            ((tbBaseGuiForm)form).tbShowWatermark = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormText(object form, object text)
        {
            ((Form)form).Text = (string)text;
        }

        /// <summary>
        /// ResumeLayout(false) lifts a SuspendLayout on the same control without laying out; that
        /// is why PerformControlLayout exists as a separate step to force the pending layout
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Completes batch initialization for a component implementing ISupportInitialize; the cast
        /// fails for components that do not implement that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Removing a handler that was never attached does nothing, while attaching the same
        /// delegate twice makes it fire twice, so the Add and Remove helpers are meant to be used
        /// in matching pairs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveClickHandler(object control, object handler)
        {
            ((Control)control).Click -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// LinkClicked is raised only for links the RichTextBox recognises, such as detected URLs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveLinkClickedHandler(object textBox, object handler)
        {
            ((RichTextBox)textBox).LinkClicked -= (LinkClickedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkClickedHandler(object textBox, object handler)
        {
            ((RichTextBox)textBox).LinkClicked += (LinkClickedEventHandler)handler;
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the thread that called RunWorkerAsync when that thread
        /// has a synchronization context, such as the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveWorkerCompletedHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).RunWorkerCompleted -= (RunWorkerCompletedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveDoWorkHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).DoWork -= (DoWorkEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerCompletedHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
        }

        /// <summary>
        /// DoWork handlers run on a thread-pool thread, so they must not touch controls directly;
        /// GetInvokeRequired and InvokeOnControl cover that hop back to the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDoWorkHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeSharedAction()
        {
            EnvironmentSetup.Bootstrap.CusV631z4o0ca();
        }

        /// <summary>
        /// InitializeComponent is an instance member of LiveUpdateForm, so a LiveUpdateForm
        /// instance is required rather than any Form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallInitializeComponent(object form)
        {
            ((LiveUpdateForm)form).InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateResource()
        {
            return Helper.My.Resources.Resources.update;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBackgroundBlankResource()
        {
            return Helper.My.Resources.Resources.frm_bg_blank;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGuiBackground(object form, object image)
        {
            ((tbBaseGuiForm)form).tbGuiBackground = (Image)image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplit(object form, object split)
        {
            ((tbBaseGuiForm)form).tbSplit = (string)split;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBackColor(object form, Color color)
        {
            ((Form)form).BackColor = color;
        }

        /// <summary>
        /// FilletRadius and AutoSetFont belong to tbBaseForm, a different base from tbBaseGuiForm;
        /// the cast succeeds only when the form derives from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilletRadius(object form, int radius)
        {
            ((tbBaseForm)form).FilletRadius = radius;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoSetFont(object form, bool value)
        {
            ((tbBaseForm)form).AutoSetFont = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTopMost(object form, bool value)
        {
            ((Form)form).TopMost = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSetView(object form, bool blnDownload)
        {
            ((LiveUpdateForm)form).SetView(blnDownload);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSetInterface(object form)
        {
            ((LiveUpdateForm)form).SetInterface();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalizedString(object language, object key)
        {
            // Looks up the text for a key through the LanguageInterface passed in; both arguments
            // are cast, so the key must be a string or null.
            return ((LanguageInterface)language).GetString((string)key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            // C# string concatenation treats null as empty, so "a", null, "c" yields "ac" rather
            // than throwing.
            return ((string)first + (string)second + (string)third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg0, object arg1)
        {
            // Composite formatting fills {0} and {1}; for example "{0} of {1}" with 3 and 5 gives
            // "3 of 5". A null format throws ArgumentNullException, and a placeholder above {1}
            // throws FormatException.
            return System.String.Format((string)format, arg0, arg1);
        }

        /// <summary>
        /// OnFormClosing is protected, so it can only be called from inside the class; calling it
        /// runs the base closing logic and raises the FormClosing event with the given arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnFormClosing(object form, object args)
        {
            ((LiveUpdateForm)form).OnFormClosing((FormClosingEventArgs)args);
        }

        /// <summary>
        /// FormClosingEventArgs derives from CancelEventArgs; setting Cancel to true keeps the form
        /// open after the closing event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancel(object args, bool value)
        {
            ((System.ComponentModel.CancelEventArgs)args).Cancel = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object control)
        {
            ((Control)control).Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallStartToCheckUpdate(object form)
        {
            ((LiveUpdateForm)form).StartToCheckUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLinkText(object args)
        {
            // LinkText carries the text of the link that was clicked.
            return ((LinkClickedEventArgs)args).LinkText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            // A null string throws NullReferenceException here rather than returning 0.
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOpenExplorer(object path)
        {
            Common.OpenExplorer((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object worker)
        {
            return ((System.ComponentModel.BackgroundWorker)worker).IsBusy;
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if the worker is already running, so
        /// IsWorkerBusy is the check to make first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartWorkerAsync(object worker)
        {
            ((System.ComponentModel.BackgroundWorker)worker).RunWorkerAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CaptureProjectError(object exception)
        {
            // SetProjectError records the exception in the Visual Basic Err state;
            // ClearProjectErrorState below resets it, so the two are used as a pair around a
            // handled exception.
            Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError((Exception)exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearProjectErrorState()
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryNameOf(object path)
        {
            // Returns the containing folder, e.g. "C:\\a\\b.exe" gives "C:\\a"; a root path or
            // null gives null.
            return System.IO.Path.GetDirectoryName((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePaths(object path1, object path2)
        {
            // Joins two parts, e.g. "C:\\tmp" and "a.zip" give "C:\\tmp\\a.zip"; if the second
            // part is rooted, it alone is returned.
            return System.IO.Path.Combine((string)path1, (string)path2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTempFolderPath()
        {
            // The returned temp path ends with a directory separator.
            return System.IO.Path.GetTempPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComputer()
        {
            return Helper.My.MyProject.Computer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNetwork(object computer)
        {
            // Network is declared on ServerComputer, the base of the Visual Basic Computer object,
            // hence that cast.
            return ((Microsoft.VisualBasic.Devices.ServerComputer)computer).Network;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNetworkAvailable(object network)
        {
            // IsAvailable reports whether any network connection is present, not whether a
            // particular server is reachable.
            return ((Microsoft.VisualBasic.Devices.Network)network).IsAvailable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSetUpdateMsg(object form, object message)
        {
            ((LiveUpdateForm)form).SetUpdateMsg((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return System.IO.Directory.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteDirectory(object path, bool recursive)
        {
            // With recursive false, a non-empty directory throws IOException; a missing directory
            // throws DirectoryNotFoundException.
            System.IO.Directory.Delete((string)path, recursive);
        }

        /// <summary>
        /// The handler must be an Http.ProgressChangedEventHandler; any other delegate type fails
        /// the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddProgressChangedHandler(object http, object handler)
        {
            ((Http)http).ProgressChanged += (Http.ProgressChangedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object first, object second)
        {
            return ((string)first + (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ReadDownloadFileSize(object http, object url)
        {
            // Returns the size Http reports for the URL as a long, while CallSetUpdateFileLength
            // and IsUpdateFileComplete take the length as a string.
            return ((Http)http).GetDownloadFileSize((string)url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSetUpdateFileLength(object form, object length)
        {
            ((LiveUpdateForm)form).SetUpdateFileLength((string)length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUpdateFileComplete(object form, object filePath, object fileLength)
        {
            return ((LiveUpdateForm)form).CheckUpdateFileIsFull((string)filePath, (string)fileLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            // File.Delete on a file that does not exist does not throw, as long as its folder
            // exists.
            return System.IO.File.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object path)
        {
            System.IO.File.Delete((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionText(object exception)
        {
            // Exception.ToString includes the type, message, inner exceptions and stack trace,
            // giving a fuller log line than Message alone.
            return ((Exception)exception).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogExceptionMessage(object message)
        {
            Common.LogException((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DownloadFile(object http, object url, object filePath)
        {
            return ((Http)http).DownLoadFile((string)url, (string)filePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MoveFile(object source, object destination)
        {
            // File.Move here does not overwrite; an existing destination throws IOException, so a
            // target is deleted first when it may already exist.
            System.IO.File.Move((string)source, (string)destination);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogExceptionWithContext(object message, object context)
        {
            Common.LogException((string)message, (string)context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileNameWithoutExt(object path)
        {
            // Strips folder and extension, e.g. "C:\\x\\Update.exe" gives "Update", the same form
            // Process.ProcessName uses.
            return System.IO.Path.GetFileNameWithoutExtension((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsProcessRunning(object form, object processName)
        {
            return ((LiveUpdateForm)form).CheckProcessExist((string)processName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FormWindowState GetWindowState(object form)
        {
            // WindowState, Show, SetWindowState and Activate are separate calls, so restoring a
            // minimized form and bringing it forward takes several of these helpers in sequence.
            return ((Form)form).WindowState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowState(object form, FormWindowState state)
        {
            ((Form)form).WindowState = state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateForm(object form)
        {
            ((Form)form).Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatMessage(object format, object arg0)
        {
            return System.String.Format((string)format, arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // The owner must implement IWin32Window; the returned DialogResult tells which button
            // the user pressed.
            return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UnzipFile(object zipFile, object targetFolder)
        {
            // Passes both paths to Utility.unzip and returns its integer result unchanged.
            return Utility.unzip((string)zipFile, (string)targetFolder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallStartLiveUpdateExe(object form, object arg1, object arg2, object arg3, object arg4)
        {
            ((LiveUpdateForm)form).StartLiveUpdateExe((string)arg1, (string)arg2, (string)arg3, (string)arg4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallAppExit(object form)
        {
            ((LiveUpdateForm)form).AppExit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object values)
        {
            // Null elements of the array are treated as empty; a null array throws
            // ArgumentNullException.
            return string.Concat((string[])values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartProcess(object fileName, object arguments)
        {
            // Process.Start can return null when no new process is started, so the result must be
            // checked before it is used.
            return System.Diagnostics.Process.Start((string)fileName, (string)arguments);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetInvokeRequired(object control)
        {
            // InvokeRequired is true when the caller is not on the thread that created the
            // control's handle.
            return ((Control)control).InvokeRequired;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetObjectValueCopy(object value)
        {
            // Reference types come back unchanged; a boxed mutable value type comes back as a
            // fresh boxed copy.
            return System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeOnControl(object control, object method, object args)
        {
            // Control.Invoke runs the delegate on the UI thread and blocks until it returns; the
            // args array must match the delegate's parameters, e.g. one string for
            // SetUpdateMsgHandler.
            return ((Control)control).Invoke((Delegate)method, (object[])args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetDownloadLength(object args)
        {
            // Length is the total size and ReceiveLength the bytes received so far, both read from
            // the same DownLoadEventArgs.
            return ((DownLoadEventArgs)args).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetReceiveLength(object args)
        {
            return ((DownLoadEventArgs)args).ReceiveLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundValue(double value)
        {
            // Math.Round defaults to banker's rounding: 2.5 becomes 2 and 3.5 becomes 4.
            return System.Math.Round(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetFileLength(object fileInfo)
        {
            // FileInfo.Length throws FileNotFoundException when the file does not exist.
            return ((System.IO.FileInfo)fileInfo).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object first, object second)
        {
            // Culture-sensitive and case-sensitive comparison; 0 means equal, and a negative or
            // positive value gives the order.
            return System.String.Compare((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitApplication()
        {
            // Application.Exit asks every message loop to end and closes the open forms, raising
            // their closing events.
            System.Windows.Forms.Application.Exit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRunningProcesses()
        {
            // Returns a Process array for every process the caller can see.
            return System.Diagnostics.Process.GetProcesses();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object process)
        {
            return ((System.Diagnostics.Process)process).ProcessName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStringsIgnoreCase(object first, object second, bool ignoreCase)
        {
            // Passing true compares without regard to case, so "Update" and "UPDATE" return 0.
            return System.String.Compare((string)first, (string)second, ignoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConfigIniFile()
        {
            return Folder.ConfigIniFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadIniValue(object section, object key, object iniFile)
        {
            // Reads the key's value from the given section of the INI file, typically the path
            // from GetConfigIniFile.
            return IniClass.GetIniSectionKey((string)section, (string)key, (string)iniFile);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteIniValue(object section, object key, object value, object iniFile)
        {
            // Returns the boolean that IniClass.SetIniSectionKey reports for the write.
            return IniClass.SetIniSectionKey((string)section, (string)key, (string)value, (string)iniFile);
        }

        /// <summary>
        /// Matches the signature of SetUpdateMsg, so that call can be wrapped and passed to
        /// InvokeOnControl from a background thread.
        /// </summary>
        private delegate void SetUpdateMsgHandler(string strMessage);

        /// <summary>
        /// Matches SetView's single bool parameter for the same marshalling to the UI thread.
        /// </summary>
        private delegate void SetViewHandler(bool blnDownload);
    }
}
