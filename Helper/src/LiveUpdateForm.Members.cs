/*
 * Shows an update notice with a change history and downloads a newer build of the main executable
 * in the background. The constructor stores the version, URL, history text, executable path and
 * app name, and SetInterface builds the localized captions from them. Both the Download button and
 * any close request made while _AppExit is false lead to StartToCheckUpdate, which starts
 * bgwCheckUpdate unless it is already running. Its DoWork handler rebuilds a temp folder under the
 * startup path, downloads the file into it and copies the result to a name formed from the
 * executable's file name plus ".tmp". The _blnDownloadSilently flag is cleared when the user asks
 * for the download and set when the window is dismissed.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Components;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using quameVik.PkgInstaller;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using Helper;
using System.Windows.Forms;

namespace Helper
{
	public partial class LiveUpdateForm : tbBaseGuiForm
	{
		
		/// <summary>
		/// Stores the update's details in fields; nothing is downloaded until StartToCheckUpdate is
		/// called. The window starts out of the taskbar and with _AppExit false, so closing it
		/// hides it and starts a silent download instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LiveUpdateForm(quameVik.CoreFoundation.LanguageInterface lang, string strVersion, string strUrl, string strHistory, string strMainExeFile, string strAppName)
		{ 
			//此调用是 Windows 窗体设计器所必需的。
			
			
			InitializeComponent();
			
			//在 InitializeComponent() 调用之后添加任何初始化

            Language = lang;
			// The version and URL blanks are overwritten below; the folder and file names stay
			// empty until DoWork sets them.
			_strUpdateFolder = "";
			_strUpdateFile = "";
			_strUpdateVersion = "";
			_strUrl = "";
			// The title-bar buttons are connected by tbBaseForm, which finds them by name (InitializeComponent).
			this.CanResize = true;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.BackColor = System.Drawing.Color.FromArgb(233, 237, 243);
			this._strUpdateVersion = strVersion;
			this.pnlMain.BackgroundImage = Resource.tlbg;
			this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			// Download starts out non-silent; OnFormClosing and btnDownload_Click change this flag
			// later.
			this._blnDownloadSilently = false;
			this._strUrl = strUrl;
			this.rtfHistory.Text = strHistory;
			this._strMainExeFile = strMainExeFile;
			this._strAppName = strAppName;
			this.ShowInTaskbar = false;
			this._AppExit = false;
		}
		
		internal virtual tbButton btn_close
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._btn_close;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._btn_close = value;
			}
		}
		
		internal virtual tbPanel pnlMain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._pnlMain;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._pnlMain = value;
			}
		}
		
		internal virtual tbButton btnCancel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._btnCancel;
			}
			
			
			// Detaches btnCancel_Click from the old button before attaching it to the new one, so
			// reassigning the control never leaves two handlers. The fresh delegate still removes
			// the old one because delegates compare equal by target and method. Synchronized makes
			// the setter lock on the form instance.
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				EventHandler withEventsField__btnCancel_Click = new EventHandler(btnCancel_Click);
				if (this._btnCancel != null)
				{
					this._btnCancel.Click -= withEventsField__btnCancel_Click;
				}
				this._btnCancel = value;
				if (this._btnCancel != null)
				{
					this._btnCancel.Click += withEventsField__btnCancel_Click;
				}
			}
		}
		
		internal virtual tbButton btnDownload
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._btnDownload;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				EventHandler withEventsField__btnDownload_Click = new EventHandler(btnDownload_Click);
				if (this._btnDownload != null)
				{
					this._btnDownload.Click -= withEventsField__btnDownload_Click;
				}
				this._btnDownload = value;
				if (this._btnDownload != null)
				{
					this._btnDownload.Click += withEventsField__btnDownload_Click;
				}
			}
		}
		
		internal virtual Label lblInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._lblInfo;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._lblInfo = value;
			}
		}
		
		internal virtual RichTextBox rtfHistory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rtfHistory;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				LinkClickedEventHandler withEventsField__rtfHistory_LinkClicked = new LinkClickedEventHandler(rtfHistory_LinkClicked);
				if (this._rtfHistory != null)
				{
					this._rtfHistory.LinkClicked -= withEventsField__rtfHistory_LinkClicked;
				}
				this._rtfHistory = value;
				if (this._rtfHistory != null)
				{
					this._rtfHistory.LinkClicked += withEventsField__rtfHistory_LinkClicked;
				}
			}
		}
		
		internal virtual Panel Panel1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Panel1;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._Panel1 = value;
			}
		}
		
		internal virtual PictureBox PictureBox1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._PictureBox1;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._PictureBox1 = value;
			}
		}
		
		internal virtual BackgroundWorker bgwCheckUpdate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._bgwCheckUpdate;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				// Both handlers move together, so a replacement worker gets DoWork and completion
				// handling and the old worker keeps neither.
				DoWorkEventHandler withEventsField__bgwCheckUpdate_DoWork = new DoWorkEventHandler(bgwCheckUpdate_DoWork);
				RunWorkerCompletedEventHandler withEventsField__bgwCheckUpdate_RunWorkerCompleted = new RunWorkerCompletedEventHandler(bgwCheckUpdate_RunWorkerCompleted);
				if (this._bgwCheckUpdate != null)
				{
					this._bgwCheckUpdate.DoWork -= withEventsField__bgwCheckUpdate_DoWork;
					this._bgwCheckUpdate.RunWorkerCompleted -= withEventsField__bgwCheckUpdate_RunWorkerCompleted;
				}
				this._bgwCheckUpdate = value;
				if (this._bgwCheckUpdate != null)
				{
					this._bgwCheckUpdate.DoWork += withEventsField__bgwCheckUpdate_DoWork;
					this._bgwCheckUpdate.RunWorkerCompleted += withEventsField__bgwCheckUpdate_RunWorkerCompleted;
				}
			}
		}
		
		internal virtual tbControlBar prgDownload
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._prgDownload;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._prgDownload = value;
			}
		}
		
		internal virtual Label lblMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._lblMessage;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._lblMessage = value;
			}
		}
		
		internal virtual tbButton btn_minimize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._btn_minimize;
			}
			
			
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			set
			{
				this._btn_minimize = value;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetInterface()
		{
			base.SetInterface();
			this.btnDownload.Text = Language.GetString("&Download");
            this.btnCancel.Text = Language.GetString("&Cancel");
			// The title is the app name, a space, then the localized version caption.
			this.Text = string.Concat(this._strAppName, " ", Language.GetString("_Helper_ Version"));
            // The localized template takes the version as {0}; with version "2.1" the label ends
            // "v2.1 is available."
            this.lblInfo.Text = string.Format(Language.GetString("The new _Helper_(s) you use v{0} is available."),this._strUpdateVersion);
            this.lblMessage.Text = Language.GetString("Message:");
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // The base handler runs before the cancel decision below, so it sees e.Cancel as it
            // arrived.
            base.OnFormClosing(e);
            // A close that is not an application exit is cancelled: the form hides, switches to
            // silent mode and starts the download, so the form stays alive and the update
            // continues in the background.
            if (!this._AppExit)
            {
                e.Cancel = true;
                this._blnDownloadSilently = true;
                this.Hide();
                this.StartToCheckUpdate();
            }
        }
        /// <summary>
        /// Clears silent mode and puts the form in the taskbar before starting, so a download the
        /// user asked for stays visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void btnDownload_Click(object sender, System.EventArgs e)
		{
            this._blnDownloadSilently = false;
            this.ShowInTaskbar = true;
            this.StartToCheckUpdate();
		}
		
		/// <summary>
		/// Close goes through OnFormClosing, which, while _AppExit is false, hides the form and
		/// starts a silent download instead of closing it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rtfHistory_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			// Empty link text is ignored; any other text is handed to the operating system to
			// open.
			if (Strings.Len(e.LinkText) > 0)
			{
				// Mono's shell opens no URL, so there the desktop's opener (xdg-open) is asked, as
				// ReadMeForm does.
				if (Type.GetType("Mono.Runtime") != null)
				{
					// The link is quoted so xdg-open receives it as one argument even when it
					// contains spaces.
					System.Diagnostics.Process.Start("xdg-open", "\"" + e.LinkText + "\"");
					return;
				}
				// On other runtimes the link text goes straight to Process.Start, which lets the
				// shell open it.
				System.Diagnostics.Process.Start(e.LinkText);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartToCheckUpdate()
		{
			try
			{
				// Calling this while a run is in progress does nothing, because RunWorkerAsync on
				// a busy worker throws InvalidOperationException.
				if (this.bgwCheckUpdate.IsBusy)
				{
					return ;
				}
				this.bgwCheckUpdate.RunWorkerAsync();
			}
			catch (Exception Exp)
			{
				// Any exception from starting the worker is recorded and cleared at once, so the
				// caller never sees it.
				ProjectData.SetProjectError(Exp);
				ProjectData.ClearProjectError();
			}

        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bgwCheckUpdate_DoWork(object sender, DoWorkEventArgs e)
		{
            try
            {
                // The temp name is the executable's file name plus ".tmp"; for "C:\App\Helper.exe"
                // it is "Helper.exe.tmp". It is a bare name, so the File.Exists, Delete and Copy
                // calls below resolve it against the current directory.
                _strUpdateFile = (string)Operators.AddObject(System.IO.Path.GetFileName(this._strMainExeFile), ".tmp");
                _strUpdateFolder = (string)Operators.AddObject(Application.StartupPath, @"\\temp\\");
                // Without a network the message is set and the method returns before touching the
                // temp folder.
                if (!Helper.My.MyProject.Computer.Network.IsAvailable)
                {
                    this.SetUpdateMsg(this.Language.GetString("Can not connect to the network, please check!"));
                    
                    return;
                }
                else
                {
                    this.SetUpdateMsg(this.Language.GetString("Checking for updates..."));
                }


                try
                {
                    // The temp folder is removed with its contents so each run starts from an
                    // empty folder; a failure here is swallowed and the run goes on.
                    if (DirectoryExists(this._strUpdateFolder))
                    {
                        DeleteDirectory(this._strUpdateFolder, true);
                    }
                }
                catch (Exception exp)
                {
                    ProjectData.SetProjectError(exp);
                    ProjectData.ClearProjectError();
                }

                // The download is written into this folder, which the step above removed.
                System.IO.Directory.CreateDirectory(this._strUpdateFolder);
                Http downloader = new Http();
                // DownloadCallBack receives the downloader's progress events for this run.
                downloader.ProgressChanged += DownloadCallBack;
                string updDownFile = System.IO.Path.Combine(this._strUpdateFolder, this._strUpdateFile);
                // The remote size is read before downloading, shown as the message text, then
                // passed as a string to CheckUpdateFileIsFull.
                long i64FileSize = downloader.GetDownloadFileSize(this._strUrl);
                this.SetUpdateMsg(i64FileSize.ToString());
                // When CheckUpdateFileIsFull reports the .tmp file complete for this size, the
                // method returns without downloading anything.
                if (CheckUpdateFileIsFull(_strUpdateFile, i64FileSize.ToString()))
                {
                    return;
                }
                try
                {
                    // A file can only be found here if the folder deletion above failed, since
                    // CreateDirectory keeps an existing folder's contents; a delete failure is
                    // logged and the download still proceeds.
                    if (System.IO.File.Exists(updDownFile))
                        System.IO.File.Delete(updDownFile);
                }
                catch (Exception exp)
                {
                    ProjectData.SetProjectError(exp);
                    LogExceptionMessage(Operators.ConcatenateObject("[LiveUpdateForm]Service.Delete_before_download: ", GetExceptionText(exp)));
                    ProjectData.ClearProjectError();
                }
                // Only a successful download replaces the .tmp copy; when it fails, any earlier
                // copy stays as it was.
                if (downloader.DownLoadFile(this._strUrl, updDownFile))
                {
                    try
                    {
                        // An existing copy is deleted first because File.Copy without the
                        // overwrite flag throws when the target exists; a failure in this block is
                        // logged and the run ends.
                        if (System.IO.File.Exists(_strUpdateFile))
                        {
                            System.IO.File.Delete(_strUpdateFile);
                        }
                        System.IO.File.Copy(updDownFile, _strUpdateFile);
                    }
                    catch (Exception exp)
                    {
                        ProjectData.SetProjectError(exp);
                        LogExceptionMessage(Operators.ConcatenateObject("[LiveUpdateForm]Service.Update: ", GetExceptionText(exp)));
                        ProjectData.ClearProjectError();
                    }
                }
            }
            catch (Exception exp)
            {
                // Any other failure, such as a failed folder creation or size query, is logged
                // under "Helper_UPDATE" and ends the run without rethrowing.
                ProjectData.SetProjectError(exp);
                LogExceptionWithContext(GetExceptionText(exp), "Helper_UPDATE");
                ProjectData.ClearProjectError();
            }

        }
    }

}
