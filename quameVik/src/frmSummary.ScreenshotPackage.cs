/*
 * Gets the device's screenshot service running, fetching and mounting a screenshot package first
 * when the service cannot start. A background thread tries the service. If the service does not
 * start, the thread checks the plug-ins folder for this version's package. A missing package is
 * queued on the shared downloader, whose progress and completion events come back here on the UI
 * thread and restart the thread. With the package present, the thread extracts it into a
 * per-device temp folder, hands two files to the device's image mounter and runs the button action
 * recorded in mPendingScreenshotButton. The static helpers at the end read or set this form's
 * controls through plain object arguments.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik;

public partial class frmSummary : frmDeviceBase
{
	/// <summary>
	/// Reports whether the shared downloader's active list already holds an item with this
	/// version's package URL. An empty list gives false. On a match it also attaches this form's
	/// handlers, so a form opened mid-download still shows progress and still restarts the thread
	/// on completion.
	/// </summary>
	private bool IsScreenshotDownloading()
	{
		bool result = false;
		if (mDownloader == null)
		{
			mDownloader = MultiThreadDownload.Instance();
		}
		string version = (string)GetScreenshotPluginDownloadUrl(GetScreenshotHelper(), mDevice.ProductVersion);
		foreach (MultiThreadDownloadItem item in mDownloader.DownloadingList)
		{
			// CompareString with false compares in binary, case-sensitive mode and returns 0 on
			// equality. It treats a null string like an empty one.
			if (Operators.CompareString((string)GetDownloadUrl(item.ItemInfo), version, false) == 0)
			{
				result = true;
				AttachDownloadHandlers();
				break;
			}
		}
		return result;
	}

	private void AttachDownloadHandlers()
	{
		// Removing before adding leaves one subscription per event even though
		// IsScreenshotDownloading and DownloadScreenshotPackage may both call this.
		mDownloader.DownloadItemCallBack -= OnDownloadItemCallBack;
		mDownloader.DownloadItemCallBack += OnDownloadItemCallBack;
		mDownloader.DownloadItemCompleted -= OnDownloadItemCompleted;
		mDownloader.DownloadItemCompleted += OnDownloadItemCompleted;
	}

	/// <summary>
	/// The downloader is shared and outlives this screen, so its handlers leave with the screen;
	/// a handler left behind would Invoke on a form without a window, and the throw would keep the
	/// downloader from freeing the item's host.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && mDownloader != null)
		{
			mDownloader.DownloadItemCallBack -= OnDownloadItemCallBack;
			mDownloader.DownloadItemCompleted -= OnDownloadItemCompleted;
		}
		base.Dispose(disposing);
	}

	private void OnDownloadItemCallBack(object sender, MultiThreadDownloadEventArgs e)
	{
		// The downloader raises events off the UI thread. Invoke re-enters this method
		// synchronously on the form's thread before any label is touched.
		if (InvokeRequired)
		{
			object[] args = new object[2] { sender, e };
			Invoke(new MultiThreadDownloadHandler(OnDownloadItemCallBack), args);
			return;
		}
		MultiThreadDownloadItem item = (MultiThreadDownloadItem)sender;
		// Because the downloader is shared, events for unrelated items arrive here too. Only the
		// screenshot plug-in item is handled.
		if (item.ItemInfo.Class != ResourceClass.Plugins || item.ItemInfo.Type != ResourceType.pScreenShot)
		{
			return;
		}
		string format = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(112618));
		int progress = GetDownloadProgress(e);
		// PadLeft keeps the number at least two characters wide, so 7 becomes " 7", 45 stays "45"
		// and 100 stays "100".
		lblDownloadProgress.Text = string.Format(format, progress.ToString().PadLeft(2, ' '));
		lblDownloadProgress.Visible = true;
	}

	private void OnDownloadItemCompleted(object sender, MultiThreadDownloadCompletedEventArgs e)
	{
		if (InvokeRequired)
		{
			object[] args = new object[2] { sender, e };
			Invoke(new MultiThreadDownloadCompletedHandler(OnDownloadItemCompleted), args);
			return;
		}
		MultiThreadDownloadItem item = (MultiThreadDownloadItem)sender;
		if (item.ItemInfo.Class != ResourceClass.Plugins || item.ItemInfo.Type != ResourceType.pScreenShot)
		{
			return;
		}
		// The label is hidden whether or not the file arrived.
		lblDownloadProgress.Visible = false;
		// If no file is on disk, the handlers stay attached and the thread is not restarted.
		if (!File.Exists(item.ItemInfo.FilePath))
		{
			return;
		}
		// The handlers come off once the package exists. They go back on only through
		// IsScreenshotDownloading or DownloadScreenshotPackage.
		mDownloader.DownloadItemCallBack -= OnDownloadItemCallBack;
		mDownloader.DownloadItemCompleted -= OnDownloadItemCompleted;
		lblDownloadProgress.Text = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(112688));
		// This wait runs on the UI thread, because Invoke brought the call here.
		Utility.WaitSeconds(0.5);
		// The new thread now finds the package on disk and goes on to extraction.
		StartScreenshotThread();
	}

	/// <summary>
	/// Can be called from any thread. An empty string hides the label and any other text shows it.
	/// The text must not be null, since its Length is read.
	/// </summary>
	private void SetDownloadProgress(string text)
	{
		if (this.InvokeRequired)
		{
			object[] args = new object[1] { text };
			Invoke(new StringCallback(SetDownloadProgress), args);
			return;
		}
		if (text.Length == 0)
		{
			lblDownloadProgress.Visible = false;
		}
		else
		{
			lblDownloadProgress.Visible = true;
		}
		lblDownloadProgress.Text = text;
	}

	private void StartScreenshotThread()
	{
		// Any earlier screenshot thread that has not stopped is passed to AbortThread first; an exception
		// from that call is swallowed so a new thread still starts.
		if (mThreadScreenshot != null && mThreadScreenshot.ThreadState != ThreadState.Stopped)
		{
			try
			{
				AbortThread(mThreadScreenshot);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}
		// As a background thread it does not keep the process alive at exit.
		mThreadScreenshot = new Thread(ScreenshotThreadProc);
		Thread thread = mThreadScreenshot;
		thread.IsBackground = true;
		thread.Start();
	}

	private void ScreenshotThreadProc()
	{
		// TryStartScreenshot returns a boxed bool, which is unboxed here. After a start within its
		// two tries, the thread ends without mounting or running the pending action.
		if (Conversions.ToBoolean(TryStartScreenshot()))
		{
			return;
		}
		string fileName = (string)GetFileNameForVersion(ScreenshotHelper.GetInstance(), mDevice.ProductVersion);
		// This is the same folder DownloadScreenshotPackage saves into, so a finished download is
		// found here on the next run.
		string packagePath = Path.Combine((string)GetPluginsFolder(), fileName);
		// Without the package on disk it is queued for download and the thread ends; the pending
		// action stays set until OnDownloadItemCompleted starts this thread again.
		if (!File.Exists(packagePath))
		{
			DownloadScreenshotPackage(fileName);
			return;
		}
		SetDownloadProgress(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(112790)));
		// The device identifier is part of the folder path, so each device extracts into its own
		// temp folder.
		string folder = (string)GetTempFolder() + (string)StringToString(mDevice.Identifier) + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(112858);
		string[] entries = new string[2] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(112864), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(112912) };
		// Only the two listed entries are extracted.
		Unzip(packagePath, folder, entries, false, false);
		// Both paths point inside the folder just extracted to.
		mDevice.SendMobileImageMounter(folder + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(112980), folder + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(113028));
		SetDownloadProgress(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(113096)));
		// This runs synchronously on the UI thread through Invoke, so the status text below
		// changes only after the action returns.
		RunPendingScreenshotAction();
		// The status text stays up for three seconds. The empty string then hides the label.
		Utility.WaitSeconds(3.0);
		SetDownloadProgress("");
	}

	/// <summary>
	/// Queues the screenshot package named for the device's version into the plug-in folder, with
	/// this form's progress and completion handlers attached; nothing is queued when the mounter
	/// ini names no package for the version.
	/// </summary>
	private void DownloadScreenshotPackage(string fileName)
	{
		string url = (string)GetScreenshotPluginDownloadUrl(GetScreenshotHelper(), mDevice.ProductVersion);
		// An empty file name also stops the queueing, because the saved file could not be matched
		// against packagePath later.
		if (IsNullOrEmpty(url) || IsNullOrEmpty(fileName))
		{
			return;
		}
		MultiThreadDownloadItemInfo info = new MultiThreadDownloadItemInfo();
		info.Class = ResourceClass.Plugins;
		info.Type = ResourceType.pScreenShot;
		info.Url = url;
		info.SavePath = (string)GetPluginsFolder();
		// The downloader saves into SavePath, which is the plug-ins folder ScreenshotThreadProc
		// checks.
		SetDownloadName(info, fileName);
		if (mDownloader == null)
		{
			mDownloader = MultiThreadDownload.Instance();
		}
		AttachDownloadHandlers();
		NewDownloadTask(mDownloader, info);
	}

	/// <summary>
	/// Carries out the action of the button recorded in mPendingScreenshotButton. Buttons are
	/// matched by Name. The plain screenshot button calls InvokeScreenshotAction and the play
	/// button calls ShowScreenshotForm. The WeiBo button, or any other, gets only the disable and
	/// enable cycle. With no pending button it does nothing.
	/// </summary>
	private void RunPendingScreenshotAction()
	{
		if (this.InvokeRequired)
		{
			Invoke(new VoidCallback(RunPendingScreenshotAction));
			return;
		}
		if (mPendingScreenshotButton == null)
		{
			return;
		}
		// The buttons stay disabled while the action runs, so no second screenshot request starts
		// over it.
		SetScreenshotButtonsEnabled(false);
		if (Operators.CompareString(mPendingScreenshotButton.Name, btnScreenshot.Name, false) == 0)
		{
			InvokeScreenshotAction(this);
		}
		else if (Operators.CompareString(mPendingScreenshotButton.Name, btnScreenshotWeiBo.Name, false) != 0 && Operators.CompareString(mPendingScreenshotButton.Name, ((tbButton)GetBtnScreenshotPlay(this)).Name, false) == 0)
		{
			ShowScreenshotForm();
		}
		SetScreenshotButtonsEnabled(true);
		// Clearing the field afterwards keeps a later thread run from repeating this action unless
		// a new button is recorded.
		mPendingScreenshotButton = null;
	}

	/// <summary>
	/// Enables or disables the screenshot-related buttons as a group, then calls
	/// DoEvents.
	/// </summary>
	private void SetScreenshotButtonsEnabled(bool enabled)
	{
		btnScreenshot.Enabled = enabled;
		((tbButton)GetBtnScreenshotWeiBo(this)).Enabled = enabled;
		((tbButton)GetBtnScreenshotPlay(this)).Enabled = enabled;
		btnScreenshotSetUp.Enabled = enabled;
		DoEvents();
	}

	/// <summary>
	/// Makes at most two attempts, half a second apart, and returns the last result as a boxed
	/// bool.
	/// </summary>
	private object TryStartScreenshot()
	{
		bool result = mDevice.StartScreenshot();
		if (!result)
		{
			Utility.WaitSeconds(0.5);
			result = mDevice.StartScreenshot();
		}
		return result;
	}

	/// <summary>
	/// These three handlers close the settings menu whatever event fired, cancelable or not.
	/// </summary>
	private void OnResetCancelEvent(object sender, CancelEventArgs e)
	{
		ShowSettingMenu(false);
	}

	private void OnResetEvent(object sender, EventArgs e)
	{
		ShowSettingMenu(false);
	}

	private void OnResetOtherEvent(object sender, EventArgs e)
	{
		ShowSettingMenu(false);
	}

	private void OpenFirstFolder_Click(object sender, EventArgs e)
	{
		Common.OpenExplorer(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(113172));
	}

	private void OpenSecondFolder_Click(object sender, EventArgs e)
	{
		Common.OpenExplorer(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(113220));
	}

	private void CallBackToClient_Click(object sender, EventArgs e)
	{
		GotoApplicationItem(mApplication, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(113304));
	}

	/// <summary>
	/// NoInlining keeps each of these static helpers as a real call instead of being folded into
	/// its caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool ReturnsTrue()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool ReturnsFalse()
	{
		return false;
	}

	/// <summary>
	/// Each setter casts form to frmSummary and value to the field's control type. A wrong type
	/// throws InvalidCastException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBtnChangeCancel(object form, object value)
	{
		((frmSummary)form).btnChangeCancel = (tbButton)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBtnScreenshotPlay(object form, object value)
	{
		((frmSummary)form).btnScreenshotPlay = (tbButton)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBtnScreenshotWeiBo(object form, object value)
	{
		((frmSummary)form).btnScreenshotWeiBo = (tbButton)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBtnEntryRecovery(object form, object value)
	{
		((frmSummary)form).btn_EntryRecovery = (tbButton)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBtnRename(object form, object value)
	{
		((frmSummary)form).btnRename = (tbButton)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblNameValue(object form, object value)
	{
		((frmSummary)form).lblNameValue = (tbLabel)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCmsSetting(object form, object value)
	{
		((frmSummary)form).cmsSetting = (tbContextMenuStrip)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTsmiScreenshotShell(object form, object value)
	{
		((frmSummary)form).tsmiScreenshotShell = (ToolStripMenuItem)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblData(object form, object value)
	{
		((frmSummary)form).lblData = (Label)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblActive(object form, object value)
	{
		((frmSummary)form).lblActive = (Label)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblJB(object form, object value)
	{
		((frmSummary)form).lblJB = (Label)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblProduct(object form, object value)
	{
		((frmSummary)form).lblProduct = (Label)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblPurchase(object form, object value)
	{
		((frmSummary)form).lblPurchase = (Label)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblActiveDate(object form, object value)
	{
		((frmSummary)form).lblActiveDate = (Label)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblMode(object form, object value)
	{
		((frmSummary)form).lblMode = (Label)value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLblPN(object form, object value)
	{
		((frmSummary)form).lblPN = (Label)value;
	}

	/// <summary>
	/// Casting to Control lets this take any control. The same holds for the location and tab-index
	/// helpers below.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SuspendControlLayout(object control)
	{
		((Control)control).SuspendLayout();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetCmsSetting(object form)
	{
		return ((frmSummary)form).cmsSetting;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetPnlDetail(object form)
	{
		return ((frmSummary)form).pnlDetail;
	}

	/// <summary>
	/// GetBtnClose and GetBtnNormal cast to frmDeviceBase, so they accept any form derived from it,
	/// not only frmSummary.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetBtnClose(object form)
	{
		return ((frmDeviceBase)form).btn_close;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetBtnNormal(object form)
	{
		return ((frmDeviceBase)form).btn_normal;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetControlLocation(object control, Point location)
	{
		((Control)control).Location = location;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetBtnDisconnect(object form)
	{
		return ((frmSummary)form).btnDisconnect;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Color GetTransparentColor()
	{
		return Color.Transparent;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetHandCursor()
	{
		return Cursors.Hand;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetControlTabIndex(object control, int tabIndex)
	{
		((Control)control).TabIndex = tabIndex;
	}

	/// <summary>
	/// The image is set through tbButton's own tbBackgroundImage property, so value must be a
	/// tbButton.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetButtonBackgroundImage(object button, object image)
	{
		((tbButton)button).tbBackgroundImage = (Image)image;
	}
}
