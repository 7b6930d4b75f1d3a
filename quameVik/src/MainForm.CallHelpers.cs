/*
 * Static helpers on the main form. Each one casts its loosely typed arguments to the concrete type
 * it expects, then performs exactly one call, property read or property write. The UI-thread
 * helpers (IsHandleCreatedOn, BeginInvokeOn, PumpEvents) and the lock helpers
 * (CheckSyncLockTarget, EnterLock, ExitLock) are the ones whose order matters to callers. Device
 * notifications, update download and version reporting, drawing, and shutdown code can all reach
 * the form, its child forms and shared caches through these helpers. A wrong argument type
 * surfaces as an InvalidCastException at the cast, not at the member access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using File = System.IO.File;

namespace quameVik
{
    [DesignerGenerated()]
    public partial class MainForm : tbBaseGuiForm, IApplication
    {
        /// <summary>
        /// Settable from outside with no validation; the form itself never reads or writes it in
        /// these helpers.
        /// </summary>
        public GotoItemAction Action { get; set; }

        /// <summary>
        /// Has the same parameter shape as a connection-changed event handler, so a handler method
        /// can be wrapped in it and queued to the UI thread through BeginInvokeOn with a
        /// two-element argument array.
        /// </summary>
        private delegate void ConnectionChangedHandler(object p0, ConnectionChangedEventArgs p1);
        /// <summary>
        /// Single-string callback shape, matching SetStatusText and SelectFunction, which
        /// CallFirstTextHandler and CallSecondTextHandler also reach directly.
        /// </summary>
        private delegate void TextHandler(string p0);

        /// <summary>
        /// Same purpose as ConnectionChangedHandler, but for recovery-mode connection events, whose
        /// arguments are a different type.
        /// </summary>
        private delegate void RecoveryConnectionChangedHandler(object p0, RecoveryConnectionChangedEventArgs p1);

        /// <summary>
        /// Each helper carries NoInlining so it stays a separate call frame; the JIT will not fold
        /// the cast and the member access into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PumpEvents()
        {
            // Processes every pending window message on the calling thread before returning, so
            // handlers for other events can run re-entrantly in the middle of the caller's work.
            Application.DoEvents();
        }

        /// <summary>
        /// Queues delegate b to the thread that owns control a and returns the IAsyncResult without
        /// waiting; e is the argument array and must match b's parameters in count and type, or the
        /// call fails when it runs on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginInvokeOn(object a, object b, object e)
        {
            // BeginInvoke throws InvalidOperationException if a has no window handle yet, which is
            // why IsHandleCreatedOn exists alongside it.
            return ((Control)a).BeginInvoke((Delegate)b, (object[])e);
        }
        /// <summary>
        /// Meant to run before EnterLock: the VB runtime throws if a is a value type, because
        /// boxing would create a fresh object on every call and the lock would never be shared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckSyncLockTarget(object a)
        {
            // Reference types pass through unchanged, and no lock is taken here.
            ObjectFlowControl.CheckForSyncLockOnValueType(a);
        }
        /// <summary>
        /// Blocks until the calling thread owns a's monitor; each EnterLock must be matched by an
        /// ExitLock on the same object and thread, usually in a finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterLock(object a)
        {
            // Re-entrant: the same thread may enter again, but it must exit once for each entry.
            Monitor.Enter(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyConnecting(object a)
        {
            ((frmDeviceBase)a).OnConnecting();
        }
        /// <summary>
        /// Throws SynchronizationLockException if the calling thread does not hold a's monitor, so
        /// this must never run without a matching EnterLock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitLock(object a)
        {
            Monitor.Exit(a);
        }
        /// <summary>
        /// False until the control's window has been created, and false again after it is
        /// destroyed; check it before BeginInvokeOn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHandleCreatedOn(object a)
        {
            return ((Control)a).IsHandleCreated;
        }
        /// <summary>
        /// Reads the connect or disconnect kind from a connection event, so the caller can choose
        /// between NotifyConnect and NotifyDisconnect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DeviceAction GetConnectionAction(object a)
        {
            return ((ConnectionChangedEventArgs)a).Action;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDeviceConnected(object a)
        {
            return ((iPhoneDevice)a).IsConnected;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConnectionDevice(object a)
        {
            return ((ConnectionChangedEventArgs)a).Device;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFirstTextHandler(object a, object b)
        {
            ((MainForm)a).SetStatusText((string)b);
        }
        /// <summary>
        /// Returns a non-generic IEnumerator over the child controls; adding or removing controls
        /// while enumerating invalidates it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlsEnumerator(object a)
        {
            return ((Control.ControlCollection)a).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyConnect(object a, object b)
        {
            ((frmDeviceBase)a).OnConnect((iPhoneDevice)b);
        }
        /// <summary>
        /// Returns the live FormCollection of every open form; opening or closing forms while
        /// iterating it throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenForms()
        {
            return Application.OpenForms;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyDisconnect(object a, object b)
        {
            ((frmDeviceBase)a).OnDisconnect((iPhoneDevice)b);
        }
        /// <summary>
        /// Removes every entry from the function-key map while keeping its capacity, so later
        /// additions need not re-grow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearFunctionMap(object a)
        {
            ((Dictionary<FunctionKey, string>)a).Clear();
        }
        /// <summary>
        /// Passes a recovery event to one device form, and returns that form's boolean answer
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckRecoveryResponse(object a, object b)
        {
            return ((frmDeviceBase)a).CheckResponseRecovery((RecoveryConnectionChangedEventArgs)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecoveryDevice(object a)
        {
            return ((RecoveryConnectionChangedEventArgs)a).Device;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecoverySerialNumber(object a)
        {
            return ((iPhoneRecoveryDevice)a).SerialNumber;
        }
        /// <summary>
        /// Enumerates any ReadOnlyCollectionBase through its inner list; the caller casts each
        /// element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReadOnlyEnumerator(object a)
        {
            return ((ReadOnlyCollectionBase)a).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLog(object a)
        {
            Common.Log((string)a);
        }
        /// <summary>
        /// Returns the delegate that invokes a and then b; if either is null the other is returned,
        /// and if both are null the result is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object a, object b)
        {
            return Delegate.Combine((Delegate)a, (Delegate)b);
        }
        /// <summary>
        /// Registers instance e as service type b; when g is true the registration is promoted to
        /// the parent container, if there is one. Registering a type that is already present throws
        /// ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddServiceInstance(object a, Type b, object e, bool g)
        {
            ((ServiceContainer)a).AddService(b, e, g);
        }
        /// <summary>
        /// The callback creates the service the first time it is requested, and the container keeps
        /// that result for later requests.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddServiceCallback(object a, Type b, object e)
        {
            ((ServiceContainer)a).AddService(b, (ServiceCreatorCallback)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddServiceCallbackPromoted(object a, Type b, object e, bool g)
        {
            ((ServiceContainer)a).AddService(b, (ServiceCreatorCallback)e, g);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSecondTextHandler(object a, object b)
        {
            ((MainForm)a).SelectFunction((string)b);
        }
        /// <summary>
        /// Returns a negative, zero or positive value; e set to true makes the comparison
        /// case-insensitive, and under VB rules a null string equals an empty one, so
        /// CompareText(null, "", false) returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareText(object a, object b, bool e)
        {
            return Operators.CompareString((string)a, (string)b, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGuiBackground(object a, object b)
        {
            ((tbBaseGuiForm)a).tbGuiBackground = (Image)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCanResize(object a, bool b)
        {
            ((tbBase)a).CanResize = b;
        }
        /// <summary>
        /// Adds a segment from (b,e) to (g,i); if the current figure is open and ends somewhere
        /// else, the path also adds a connecting line to (b,e).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPathLine(object a, float b, float e, float g, float i)
        {
            ((GraphicsPath)a).AddLine(b, e, g, i);
        }
        /// <summary>
        /// The argument order is start point (b,e), first control point (g,i), second control point
        /// (m,o) and end point (s,t).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPathBezier(object a, float b, float e, float g, float i, float m, float o, float s, float t)
        {
            ((GraphicsPath)a).AddBezier(b, e, g, i, m, o, s, t);
        }
        /// <summary>
        /// Uses the built-in widening conversion, so Rectangle(1,2,3,4) becomes
        /// RectangleF(1f,2f,3f,4f) with no rounding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RectangleF ToRectangleF(Rectangle a)
        {
            return a;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInterpolationMode(object a, InterpolationMode b)
        {
            ((Graphics)a).InterpolationMode = b;
        }
        /// <summary>
        /// Goes through GuiHelper's brush cache, keyed by colour, instead of creating a new brush.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCachedBrush(Color a)
        {
            return GuiHelper.GetCacheBrush(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCachedPen(Color a)
        {
            return GuiHelper.GetCachePen(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeBrush(object a)
        {
            ((Brush)a).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposePath(object a)
        {
            ((GraphicsPath)a).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPaintHandler(object a, object b)
        {
            ((MainForm)a).DrawFormBorder((Graphics)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartDeviceListen(object a)
        {
            ((MobileDeviceManager)a).StartListen();
        }
        /// <summary>
        /// e is a point in b's client coordinates, not screen coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDropDown(object a, object b, Point e)
        {
            ((ToolStripDropDown)a).Show((Control)b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FormWindowState GetWindowState(object a)
        {
            return ((Form)a).WindowState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateForm(object a)
        {
            ((Form)a).Activate();
        }
        /// <summary>
        /// Blocks the calling thread in a modal loop until the form closes, then returns how it was
        /// closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object a)
        {
            return ((Form)a).ShowDialog();
        }
        /// <summary>
        /// ExceptionObject is typed object because non-Exception values can be thrown; callers must
        /// test its type before using it as an Exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionObject(object a)
        {
            return ((System.UnhandledExceptionEventArgs)a).ExceptionObject;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDirectory()
        {
            return Directory.GetCurrentDirectory();
        }
        /// <summary>
        /// If b is rooted it replaces a entirely; otherwise a separator is inserted when needed, so
        /// "C:\\a" and "b" give "C:\\a\\b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object a, object b)
        {
            return Path.Combine((string)a, (string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMyApplication()
        {
            return ValroTra.My.MyProject.Application;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetApplicationInfo(object a)
        {
            return ((ApplicationBase)a).Info;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFirstRoutine(object a)
        {
            ((MainForm)a).DownloadUpdatePackage();
        }
        /// <summary>
        /// No exception if the file is absent, but a null or malformed path, a locked file or a
        /// read-only file throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object a)
        {
            File.Delete((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkArgument(object a)
        {
            return ((DoWorkEventArgs)a).Argument;
        }
        /// <summary>
        /// Uses VB conversion rules: null gives false, "True" and "False" parse, and numeric
        /// strings such as "2" give true when nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBoolean(object a)
        {
            return Conversions.ToBoolean(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFlagTextHandler(object a, bool b, object e)
        {
            ((MainForm)a).ShowUpdateResult(b, (string)e);
        }
        /// <summary>
        /// The integer result comes straight from Utility.unzip; e is the list of names passed
        /// through to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UnzipFiles(object a, object b, object e)
        {
            return Utility.unzip((string)a, (string)b, (string[])e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutablePath()
        {
            return Application.ExecutablePath;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindOpenForm(Type a)
        {
            return Common.CheckFormExist(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateUrl()
        {
            return WebUrl.UpdateUrl;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }
        /// <summary>
        /// The comparison is culture-sensitive under the current culture; either string being null
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object a, object b)
        {
            return ((string)a).StartsWith((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBalloonText(object a, object b)
        {
            ((NotifyIcon)a).BalloonTipText = (string)b;
        }
        /// <summary>
        /// Both b and e are evaluated before the call, so neither branch is skipped the way it
        /// would be with the ?: operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ChooseValue(bool a, object b, object e)
        {
            return Interaction.IIf(a, b, e);
        }
        /// <summary>
        /// b is the requested display time in milliseconds; the BalloonTipText set through
        /// SetBalloonText is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowBalloonTip(object a, int b)
        {
            ((NotifyIcon)a).ShowBalloonTip(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSecondRoutine(object a)
        {
            ((MainForm)a).StartUpdateCheck();
        }
        /// <summary>
        /// True while DoWork is running; starting the worker again in that state throws, so check
        /// this first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object a)
        {
            return ((BackgroundWorker)a).IsBusy;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallValueRoutine(object a)
        {
            return ((MainForm)a).GetVersionCache();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallThirdRoutine(object a)
        {
            ((MainForm)a).CheckALLDownLoaed();
        }
        /// <summary>
        /// Same local clock as GetNow, read through the VB DateAndTime module.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetVbNow()
        {
            return DateAndTime.Now;
        }
        /// <summary>
        /// Returns whatever single shared instance the cache's own accessor provides, so every
        /// caller works on the same cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVersionInfoCache()
        {
            return tbVersionInfoCache.GetInstanse();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLastSoftUseState(object a, int b)
        {
            ((tbVersionInfoCache)a).AddLastSoftUseState(b);
        }
        /// <summary>
        /// Each call returns a new random GUID, which can serve as a fresh version-record key
        /// through SetVersionKey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid CreateGuid()
        {
            return Guid.NewGuid();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVersionKey(object a, object b)
        {
            ((tbVersionInfo)a).Key = (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVersionKey(object a)
        {
            return ((tbVersionInfo)a).Key;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMacAddress()
        {
            return Common.GetMacAddress();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoftVersion()
        {
            return Common.GetSoftVersion();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVersionText(object a, object b)
        {
            ((tbVersionInfo)a).Version = (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartTime(object a, DateTime b)
        {
            ((tbVersionInfo)a).startTime = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSoft91Status(object a)
        {
            return ((tbVersionInfo)a).Soft91Status;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRunTimes(object a, int b)
        {
            ((tbVersionInfo)a).runTimes = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNetwork(object a)
        {
            return ((ServerComputer)a).Network;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDeviceInfoCount(object a)
        {
            return ((List<tbDeviceInfo>)a).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetUploadTime(object a)
        {
            return ((tbDeviceInfoCache)a).GetUploadTime();
        }
        /// <summary>
        /// Compares ticks only and ignores DateTimeKind, so a local time and a UTC time with the
        /// same ticks compare equal; the result is negative when a is earlier than b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareDates(DateTime a, DateTime b)
        {
            return DateTime.Compare(a, b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeviceKey(object a)
        {
            return ((tbDeviceInfo)a).Key;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDeviceInfos(object a)
        {
            ((List<tbDeviceInfo>)a).Clear();
        }
        /// <summary>
        /// Reflects whether any network connection is up at this moment, not whether a given server
        /// can be reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNetworkAvailable(object a)
        {
            return ((Network)a).IsAvailable;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetVersionInfoCount(object a)
        {
            return ((List<tbVersionInfo>)a).Count;
        }
        /// <summary>
        /// The result is negative when a is earlier than b: 10:05 minus 10:00 is +5 minutes, and
        /// the reverse is −5 minutes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan GetTimeDifference(DateTime a, DateTime b)
        {
            return a - b;
        }
        /// <summary>
        /// The boolean comes from the version record's own send routine, so it can be used to
        /// decide whether the record should be removed from the cache afterwards with
        /// RemoveVersionCacheData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SendVersionData(object a)
        {
            return ((tbVersionInfo)a).SendVersionData();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRunTimes(object a)
        {
            return ((tbVersionInfo)a).runTimes;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetStartTime(object a)
        {
            return ((tbVersionInfo)a).startTime;
        }
        /// <summary>
        /// The string key selects which cached record is removed; the boolean comes from the
        /// cache's own RemoveCacheData result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RemoveVersionCacheData(object a, object b)
        {
            return ((tbVersionInfoCache)a).RemoveCacheData((string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringCount(object a)
        {
            return ((List<string>)a).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMyComputer()
        {
            return ValroTra.My.MyProject.Computer;
        }
        /// <summary>
        /// Lets closing logic tell a user close apart from a Windows shutdown or an application
        /// exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CloseReason GetCloseReason(object a)
        {
            return ((FormClosingEventArgs)a).CloseReason;
        }
        /// <summary>
        /// Hiding the icon also removes it from the notification area right away, instead of
        /// leaving it there until the mouse passes over it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNotifyIconVisible(object a, bool b)
        {
            ((NotifyIcon)a).Visible = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object a)
        {
            ((Control)a).Hide();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowState(object a, FormWindowState b)
        {
            ((Form)a).WindowState = b;
        }
        /// <summary>
        /// ThreadState is a flags enum, so test individual bits rather than comparing for equality;
        /// a sleeping background thread reports Background | WaitSleepJoin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Threading.ThreadState GetThreadState(object a)
        {
            return ((System.Threading.Thread)a).ThreadState;
        }
        /// <summary>
        /// Requests termination of thread a; the thread is not guaranteed to stop before this call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AbortThread(object a)
        {
            ((System.Threading.Thread)a).Abort();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallDisposeResources(object a)
        {
            ((tbBaseForm)a).DisposeResources();
        }
    }
}
