/*
 * Static forwarders that let frmSummary reach the device, device-info and sales-info records,
 * threads, WinForms controls, GDI+ drawing, downloads, settings and several of its own instance
 * methods through object-typed parameters. A forwarder that takes object parameters casts each one
 * to its concrete type and then makes a single call, property read or assignment. A wrong argument
 * type therefore fails at runtime with InvalidCastException rather than at compile time.
 * NoInlining keeps each forwarder as a real call rather than letting the JIT fold it into its
 * caller. The class holds no fields, so the forwarders share no state and can be called in any
 * order. Results come back as object or as plain value types, and the caller casts them to the
 * type it expects.
 */
namespace quameVik
{
	
	public partial class frmSummary : frmDeviceBase
	{
		// Métodos
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetObjectValue(object value)
		{
			// RuntimeHelpers.GetObjectValue returns a fresh boxed copy when given a boxed value
			// type and returns references and null unchanged, so changing the result cannot alter
			// the caller's original box.
			return global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
		}

		/// <summary>
		/// The domain and key must be strings or null; any other type fails its cast before the
		/// device is queried. The value comes back untyped, and the caller casts it to whatever
		/// type that key holds.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDeviceValue(object device, object domain, object key)
		{
			return ((global::quameVik.Device.iPhoneDevice)device).GetDeviceValue((string)domain, (string)key);
		}

		/// <summary>
		/// Returns true for null and for "", but false for " " because whitespace is not treated as
		/// empty. A non-string argument throws InvalidCastException instead of returning false.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmpty(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		/// <summary>
		/// This setter and the other tbDeviceInfo setters in this class store one string each. A
		/// null value is stored as null, and if either cast fails the exception is raised before
		/// anything is assigned.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetUniqueDeviceID(object info, object value)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfo)info).UniqueDeviceID = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImei(object info, object value)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfo)info).InternationalMobileEquipmentIdentity = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetIccid(object info, object value)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfo)info).IntegratedCircuitCardIdentity = (string)value;
		}

		/// <summary>
		/// The test is ordinal and case-sensitive: "ABC123" contains "C1" but not "c1". An empty
		/// part always gives true. A null text throws NullReferenceException, and a null part
		/// throws ArgumentNullException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringContains(object text, object part)
		{
			return ((string)text).Contains((string)part);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBasebandVersion(object info, object value)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfo)info).BasebandVersion = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetUniqueChipID(object info, object value)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfo)info).UniqueChipID = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBasebandGoldCertId(object info, object value)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfo)info).BasebandGoldCertId = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBasebandSerialNumber(object info, object value)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfo)info).BasebandSerialNumber = (string)value;
		}

		/// <summary>
		/// Returns the kAMDError from Disconnect unchanged, so the caller must check that value to
		/// learn how the disconnect went.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::quameVik.Device.kAMDError DisconnectDevice(object device)
		{
			return ((global::quameVik.Device.iPhoneDevice)device).Disconnect();
		}

		/// <summary>
		/// Runs QuerySalesInfo on the calling thread. The argument must be a frmSummary; a
		/// different frmDeviceBase subclass fails the cast.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeSummaryQuery(object form)
		{
			return ((global::quameVik.frmSummary)form).QuerySalesInfo();
		}

		/// <summary>
		/// The path and the flag are passed straight to iPhoneDevice.GetFiles, and the result is
		/// returned as object without any conversion.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDeviceFiles(object device, object path, bool flag)
		{
			return ((global::quameVik.Device.iPhoneDevice)device).GetFiles((string)path, flag);
		}

		/// <summary>
		/// A background thread does not keep the process running once every foreground thread has
		/// ended. Set this before StartThread so the thread is a background thread for its whole
		/// run.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetIsBackground(object thread, bool value)
		{
			((global::System.Threading.Thread)thread).IsBackground = value;
		}

		/// <summary>
		/// A Thread object can be started only once; a second Start call throws
		/// ThreadStateException, so a new Thread is needed to run the work again.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StartThread(object thread)
		{
			((global::System.Threading.Thread)thread).Start();
		}

		/// <summary>
		/// True when the caller is on a thread other than the one that created the control's
		/// handle. In that case the control has to be reached through BeginInvokeControl rather
		/// than touched directly.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetInvokeRequired(object control)
		{
			return ((global::System.Windows.Forms.Control)control).InvokeRequired;
		}

		/// <summary>
		/// The SalesInfoPara getters return their field as object. Their setters further down take
		/// strings, so a value stored there comes back as the same string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPurchaseDate(object info)
		{
			return ((global::quameVik.CoreFoundation.SalesInfoPara)info).PurchaseDate;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCovEndDate(object info)
		{
			return ((global::quameVik.CoreFoundation.SalesInfoPara)info).CovEndDate;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetIdentifier(object device)
		{
			return ((global::quameVik.Device.iPhoneDevice)device).Identifier;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPurchCountry(object info)
		{
			return ((global::quameVik.CoreFoundation.SalesInfoPara)info).PurchCountry;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSerialNumber(object device)
		{
			return ((global::quameVik.Device.iPhoneDevice)device).SerialNumber;
		}

		/// <summary>
		/// Encoding.UTF8 is one shared static instance, and its GetPreamble returns the byte-order
		/// mark. Writers that honour the preamble will therefore emit a BOM.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return global::System.Text.Encoding.UTF8;
		}

		/// <summary>
		/// Length counts UTF-16 code units, not visible characters: "A" followed by one emoji gives
		/// 3 because the emoji is a surrogate pair. A null text throws NullReferenceException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		/// <summary>
		/// Strips any trailing run of the given characters, in any order. For example, "12.300"
		/// with {'0','.'} gives "12.3", and "100" with the same set gives "1". A null or empty
		/// array trims trailing whitespace instead.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TrimEndChars(object text, object chars)
		{
			return ((string)text).TrimEnd((char[])chars);
		}

		/// <summary>
		/// The text goes to JsonParser.ParseString, and the parsed node is returned as object for
		/// GetJsonStringValue to read.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ParseJsonString(object text)
		{
			return global::quameVik.CoreFoundation.JsonParser.ParseString((string)text);
		}

		/// <summary>
		/// Needs a JsonString node; any other node type throws InvalidCastException here instead of
		/// returning null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetJsonStringValue(object json)
		{
			return ((global::quameVik.CoreFoundation.JsonString)json).Value;
		}

		/// <summary>
		/// The SalesInfoPara setters follow the same rule as the device-info setters: a null value
		/// is stored as null, and a non-string value throws before anything is assigned.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPurchaseDate(object info, object value)
		{
			((global::quameVik.CoreFoundation.SalesInfoPara)info).PurchaseDate = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetLastUnbrickDate(object info, object value)
		{
			((global::quameVik.CoreFoundation.SalesInfoPara)info).LastUnbrickDate = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCovEndDate(object info, object value)
		{
			((global::quameVik.CoreFoundation.SalesInfoPara)info).CovEndDate = (string)value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPurchCountry(object info, object value)
		{
			((global::quameVik.CoreFoundation.SalesInfoPara)info).PurchCountry = (string)value;
		}

		/// <summary>
		/// char.IsDigit is true for every Unicode decimal digit, not only '0' to '9'. An
		/// Arabic-Indic three, for instance, passes, so a filter built on it can accept characters
		/// outside ASCII.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsDigit(char value)
		{
			return char.IsDigit(value);
		}

		/// <summary>
		/// Produces a one-character string, so 'A' becomes "A".
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CharToString(char value)
		{
			return global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(value);
		}

		/// <summary>
		/// The Visual Basic conversion formats with the current culture, so 1.5 can come out as
		/// "1,5" where the decimal separator is a comma.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object DoubleToString(double value)
		{
			return global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(value);
		}

		/// <summary>
		/// The Visual Basic conversion parses with the current culture and throws
		/// InvalidCastException when the text is not a date. The same text can therefore yield a
		/// different day and month under a different culture.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.DateTime StringToDate(object text)
		{
			return global::Microsoft.VisualBasic.CompilerServices.Conversions.ToDate((string)text);
		}

		/// <summary>
		/// The cache cast happens first, so a wrong cache type throws before the info is even cast,
		/// and nothing is added.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDeviceInfoCache(object cache, object info)
		{
			((global::quameVik.CoreFoundation.tbDeviceInfoCache)cache).AddCacheData((global::quameVik.CoreFoundation.tbDeviceInfo)info);
		}

		/// <summary>
		/// Disabling a container also disables the controls inside it, because WinForms reports a
		/// child as disabled whenever its parent is.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object control, bool value)
		{
			((global::System.Windows.Forms.Control)control).Enabled = value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTextReadOnly(object textBox, bool value)
		{
			((global::quameVik.Components.tbTextBase)textBox).ReadOnly = value;
		}

		/// <summary>
		/// KeyCode drops the modifier flags, so Ctrl+Enter reports Keys.Enter. Check Control or
		/// Shift on the event args separately when the modifiers matter.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Windows.Forms.Keys GetKeyCode(object args)
		{
			return ((global::System.Windows.Forms.KeyEventArgs)args).KeyCode;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTextBaseText(object textBox)
		{
			return ((global::quameVik.Components.tbTextBase)textBox).Text;
		}

		/// <summary>
		/// Removes leading and trailing whitespace, including line breaks: "  SN123 \r\n" becomes
		/// "SN123".
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TrimString(object text)
		{
			return ((string)text).Trim();
		}

		/// <summary>
		/// Calls TryStartScreenshot and boxes its result. ToBoolean can then turn that result into
		/// a bool.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeSummaryCheck(object form)
		{
			return ((global::quameVik.frmSummary)form).TryStartScreenshot();
		}

		/// <summary>
		/// Follows Visual Basic rules: null gives False, and numbers are True when non-zero. A
		/// string must read "True" or "False" in any case, or be numeric text; any other string
		/// throws InvalidCastException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ToBoolean(object value)
		{
			return global::Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(value);
		}

		/// <summary>
		/// Removing a handler that was never attached does nothing. Delegates match by target and
		/// method, so a new delegate for the same method on the same instance removes the earlier
		/// subscription.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveFormClosed(object form, object handler)
		{
			((global::System.Windows.Forms.Form)form).FormClosed -= (global::System.Windows.Forms.FormClosedEventHandler)handler;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetShowListView(object viewForm, bool value)
		{
			((global::quameVik.Components.tbImageViewForm)viewForm).ShowListView = value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetShowPath(object viewForm, bool value)
		{
			((global::quameVik.Components.tbImageViewForm)viewForm).ShowPath = value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormText(object form, object text)
		{
			((global::System.Windows.Forms.Form)form).Text = (string)text;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHideButton(object viewForm, global::quameVik.Components.ToolBarButtonType value)
		{
			((global::quameVik.Components.tbImageViewForm)viewForm).HideButton = value;
		}

		/// <summary>
		/// ThreadState is a flags enum. A running background thread reports Background alone,
		/// because Running is zero, so compare with bit tests rather than ==.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Threading.ThreadState GetThreadState(object thread)
		{
			return ((global::System.Threading.Thread)thread).ThreadState;
		}

		/// <summary>
		/// The flag goes straight to BeginWaitCursor on the form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeSummaryState(object form, bool value)
		{
			((global::quameVik.frmSummary)form).BeginWaitCursor(value);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeSummaryAction(object form)
		{
			((global::quameVik.frmSummary)form).ShowScreenshotForm();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CheckFolder(object path)
		{
			return global::quameVik.CoreFoundation.Folder.CheckFolder((string)path);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProductType(object device)
		{
			return ((global::quameVik.Device.iPhoneDevice)device).ProductType;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDeviceColor(object info)
		{
			return ((global::quameVik.CoreFoundation.tbDeviceInfo)info).DeviceColor;
		}

		/// <summary>
		/// Returns false instead of throwing for a null, empty or malformed path, when access is
		/// denied, and when the path names a directory.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return global::System.IO.File.Exists((string)path);
		}

		/// <summary>
		/// DateAndTime.Now is local time, so comparing it with UTC values is off by the local
		/// offset.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.DateTime GetNow()
		{
			return global::Microsoft.VisualBasic.DateAndTime.Now;
		}

		/// <summary>
		/// The path must be a string or null, and the object returned by LoadScreenshotShell is
		/// passed back unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeSummaryLoad(object form, object path)
		{
			return ((global::quameVik.frmSummary)form).LoadScreenshotShell((string)path);
		}

		/// <summary>
		/// The mode affects only DrawImage calls made afterwards on this Graphics; pixels that are
		/// already drawn keep the mode they were drawn with.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetInterpolationMode(object graphics, global::System.Drawing.Drawing2D.InterpolationMode mode)
		{
			((global::System.Drawing.Graphics)graphics).InterpolationMode = mode;
		}

		/// <summary>
		/// Width and height are in pixels. Scaling code that divides one by the other should
		/// convert to double first, because 1080 / 1920 in integers is 0.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetImageWidth(object image)
		{
			return ((global::System.Drawing.Image)image).Width;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetImageHeight(object image)
		{
			return ((global::System.Drawing.Image)image).Height;
		}

		/// <summary>
		/// After Dispose the Graphics cannot be used again. Dispose only a Graphics that was
		/// created for this drawing, not one lent by a paint event.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeGraphics(object graphics)
		{
			((global::System.Drawing.Graphics)graphics).Dispose();
		}

		/// <summary>
		/// The same removal rules as RemoveFormClosed apply, and the handler must be an
		/// EventHandler.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveReGetScreenshot(object preview, object handler)
		{
			((global::quameVik.frmPreview)preview).ReGetScreenshot -= (global::System.EventHandler)handler;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeScreenshotAction(object form)
		{
			((global::quameVik.frmSummary)form).ShowScreenshotPreview();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPreviewPanelLoading(object preview, bool blnVisible)
		{
			((global::quameVik.frmPreview)preview).SetPanelLoading(blnVisible);
		}

		/// <summary>
		/// Returns the bool result of SetPreviewScreenshot unchanged, and the image must be a
		/// System.Drawing.Image or null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool InvokeScreenshotCheck(object form, object image)
		{
			return ((global::quameVik.frmSummary)form).SetPreviewScreenshot((global::System.Drawing.Image)image);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPreviewLabelMessageStatus(object preview, bool blnStatus, bool is_iPhone)
		{
			((global::quameVik.frmPreview)preview).SetLabelMessageStatus(blnStatus, is_iPhone);
		}

		/// <summary>
		/// Abort raises ThreadAbortException inside the target thread. Its finally blocks still
		/// run, and the exception is raised again at the end of any catch that does not reset the
		/// abort.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AbortThread(object thread)
		{
			((global::System.Threading.Thread)thread).Abort();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokePendingAction(object form)
		{
			((global::quameVik.frmSummary)form).RunPendingScreenshotAction();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetScreenshotImage(object device)
		{
			return ((global::quameVik.Device.iPhoneDevice)device).GetScreenshotImage();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WaitSeconds(double seconds)
		{
			global::quameVik.CoreFoundation.Utility.WaitSeconds(seconds);
		}

		/// <summary>
		/// Math.Round rounds halves to even: 2.5 gives 2, 3.5 gives 4, and 0.5 gives 0. Pass a
		/// MidpointRounding value if halves must always go up.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double RoundValue(double value)
		{
			return global::System.Math.Round(value);
		}

		/// <summary>
		/// Reads the shell screenshot setting through IniSetting. SetScreenshotShell writes the
		/// same setting back.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetScreenshotShell()
		{
			return global::quameVik.IniSetting.GetScreenshotShell();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemImage(object item, object image)
		{
			((global::System.Windows.Forms.ToolStripItem)item).Image = (global::System.Drawing.Image)image;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCheckedImage()
		{
			return global::quameVik.My.Resources.Resources.tsmi_checked;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetScreenshotShell(bool isScreenshotShell)
		{
			global::quameVik.IniSetting.SetScreenshotShell(isScreenshotShell);
		}

		/// <summary>
		/// Queues the delegate on the thread that owns the control and returns an IAsyncResult
		/// straight away. The args array must match the delegate's parameters: a StringCallback
		/// needs new object[] { text }, and a VoidCallback takes null. Exceptions thrown by the
		/// delegate are raised on the UI thread, not to this caller.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BeginInvokeControl(object control, object method, object args)
		{
			return ((global::System.Windows.Forms.Control)control).BeginInvoke((global::System.Delegate)method, (object[])args);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPluginsFolder()
		{
			return global::quameVik.CoreFoundation.Folder.Plugins;
		}

		/// <summary>
		/// The text and caption must be strings or null. The owner is passed through uncast, and
		/// the DialogResult from tbMessageBox.Show comes back unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Windows.Forms.DialogResult ShowMessageBox(object owner, object text, object caption, global::System.Windows.Forms.MessageBoxButtons buttons, global::System.Windows.Forms.MessageBoxIcon icon, global::System.Windows.Forms.MessageBoxDefaultButton defaultButton)
		{
			return global::quameVik.Components.tbMessageBox.Show(owner, (string)text, (string)caption, buttons, icon, defaultButton);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveDownloadItemCallBack(object download, object handler)
		{
			((global::quameVik.CoreFoundation.MultiThreadDownload)download).DownloadItemCallBack -= (global::quameVik.CoreFoundation.MultiThreadDownloadHandler)handler;
		}

		/// <summary>
		/// Adding the same handler twice makes it run twice for each completed item, so pair each
		/// addition with a matching removal.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDownloadItemCompleted(object download, object handler)
		{
			((global::quameVik.CoreFoundation.MultiThreadDownload)download).DownloadItemCompleted += (global::quameVik.CoreFoundation.MultiThreadDownloadCompletedHandler)handler;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDownloadUrl(object itemInfo)
		{
			return ((global::quameVik.CoreFoundation.MultiThreadDownloadItemInfo)itemInfo).Url;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDownloadName(object itemInfo, object name)
		{
			((global::quameVik.CoreFoundation.MultiThreadDownloadItemInfo)itemInfo).Name = (string)name;
		}

		/// <summary>
		/// The item info is cast to MultiThreadDownloadItemInfo before being handed to NewTask, and
		/// the created task is returned as object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object NewDownloadTask(object download, object itemInfo)
		{
			return ((global::quameVik.CoreFoundation.MultiThreadDownload)download).NewTask((global::quameVik.CoreFoundation.MultiThreadDownloadItemInfo)itemInfo);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetScreenshotHelper()
		{
			return global::quameVik.ScreenshotHelper.GetInstance();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetScreenshotPluginDownloadUrl(object helper, object version)
		{
			return ((global::quameVik.ScreenshotHelper)helper).GetScreenshotPluginDownloadUrl((string)version);
		}

		/// <summary>
		/// The argument must implement IDisposable, otherwise the cast throws. A null argument
		/// throws NullReferenceException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((global::System.IDisposable)disposable).Dispose();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDownloadItemInfo(object item)
		{
			return ((global::quameVik.CoreFoundation.MultiThreadDownloadItem)item).ItemInfo;
		}

		/// <summary>
		/// Progress is read from the completed-event args exactly as the download reports it, with
		/// no scaling or clamping here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetDownloadProgress(object args)
		{
			return ((global::quameVik.CoreFoundation.MultiThreadDownloadCompletedEventArgs)args).Progress;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::quameVik.CoreFoundation.ResourceType GetDownloadType(object itemInfo)
		{
			return ((global::quameVik.CoreFoundation.MultiThreadDownloadItemInfo)itemInfo).Type;
		}

		/// <summary>
		/// The version must be a string or null, and the file name from ScreenshotHelper comes back
		/// as object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFileNameForVersion(object helper, object version)
		{
			return ((global::quameVik.ScreenshotHelper)helper).GetFileNameForVersion((string)version);
		}

		/// <summary>
		/// The path is forwarded to SetDownloadProgress on the form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokePluginFile(object form, object path)
		{
			((global::quameVik.frmSummary)form).SetDownloadProgress((string)path);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTempFolder()
		{
			return global::quameVik.CoreFoundation.Folder.TempFolder;
		}

		/// <summary>
		/// string.ToString returns the same instance, so this only checks the type. A non-string
		/// throws InvalidCastException, and null throws NullReferenceException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object StringToString(object text)
		{
			return ((string)text).ToString();
		}

		/// <summary>
		/// fileNames must really be a string[] or null; an object[] that merely holds strings fails
		/// the cast. The two flags and the int result pass through unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int Unzip(object zipPath, object targetPath, object fileNames, bool firstFlag, bool secondFlag)
		{
			return global::quameVik.CoreFoundation.Utility.unzip((string)zipPath, (string)targetPath, (string[])fileNames, firstFlag, secondFlag);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlName(object control)
		{
			return ((global::System.Windows.Forms.Control)control).Name;
		}

		/// <summary>
		/// DoEvents pumps the calling thread's pending messages. Clicks and timers can therefore
		/// run re-entrantly before the caller resumes.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DoEvents()
		{
			global::System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// The item name must be a string or null, and the application must implement IApplication.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void GotoApplicationItem(object application, object itemName)
		{
			((global::quameVik.Components.IApplication)application).GotoItem((string)itemName);
		}

		/// <summary>
		/// These delegate types fix the argument shapes for BeginInvokeControl. A SalesInfoCallback
		/// needs { SalesInfoPara, string }, a StringCallback and an ImageCallback need one element
		/// each, and a VoidCallback needs none.
		/// </summary>
		private delegate void SalesInfoCallback(global::quameVik.CoreFoundation.SalesInfoPara info, string value);
		private delegate void StringCallback(string value);
		private delegate void VoidCallback();
		private delegate void ImageCallback(global::System.Drawing.Image image);
	}
}
