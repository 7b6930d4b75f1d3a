/*
 * Supplies a small label-and-flag record, several private delegate signatures and a set of static
 * helpers. Each helper takes an untyped object, casts it to one concrete type and then reads or
 * writes a single member or forwards one call. A wrong argument type throws InvalidCastException,
 * and a null argument fails on member access. NoInlining keeps every helper as its own call frame.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik;
using quameVik.CoreFoundation;
using quameVik.Device;
using System.Windows.Forms;
using quameVik.Components;
namespace quameVik
{
	public partial class frmDeviceApp : tbBaseGuiForm
	{
		/// <summary>
		/// Holds a label string together with a flag that says whether the item is backed up.
		/// </summary>
		private class DomainDataIndex
		{
			private string label = "";
			private bool isBackuped;

			public string Label {
				get {
					return label;
				}
				set {
					label = value;
				}
			}
			public bool IsBackuped {
				get {
					return isBackuped;
				}
				set {
					isBackuped = value;
				}
			}
			/// <summary>
			/// isBackuped is first cleared and then overwritten, so the final value is always
			/// m_IsBackuped. label takes domain as given, so a null domain replaces the ""
			/// initializer.
			/// </summary>
			public DomainDataIndex(string domain, bool m_IsBackuped)
			{
				isBackuped = false;
				label = domain;
				isBackuped = m_IsBackuped;
			}
		}

		/// <summary>
		/// These delegates only fix method signatures. Delegate types with the same shape are still
		/// distinct types, so an instance of one cannot be assigned to another.
		/// </summary>
		private delegate void GridViewAppListInvoker(tbDataGridViewRow localtbDataGridViewRow);

		private delegate void GridViewAppListDelegate(tbDataGridViewRow localtbDataGridViewRow);

		private delegate void PackageInfoDelegate(PackageInfo info);

		private delegate void GenericInvoker(bool p1);

		private delegate void BoolArgDelegate(bool p1);

		private delegate void UpdateControlsInvoker(DataGridViewRow localDataGridViewRow);

		private delegate void GenericDelegate();

		private delegate void GenericArgDelegate(object sender);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTransferCancel(object arg)
		{
			return ((DataTransferEventArgs)arg).Cancel;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetTransferFileSize(object arg)
		{
			return ((DataTransferEventArgs)arg).FileSize;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransferCancel(object arg, bool value)
		{
			((DataTransferEventArgs)arg).Cancel = value;
		}private delegate void GenericDomainDisplayDelegate(Dictionary<string, FileSharingPackageInfo> dict, bool requestFromDevice);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CellButtonStyle GetCellButtonEnable(object arg)
		{
			return ((tbDataGridViewProgressCellEx)arg).tbCellButtonEnable;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCellEnabled(object arg)
		{
			return ((tbDataGridViewCell)arg).Enabled;
		}
		/// <summary>
		/// Casting null to string succeeds, so a null argument returns true instead of throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsStringNullOrEmpty(object arg)
		{
			return string.IsNullOrEmpty((string)arg);
		}
		/// <summary>
		/// Whether case is ignored depends on obj3, not on the method name: "abc" against "ABC"
		/// gives 0 only when obj3 is true. The result is negative, zero or positive, and null sorts
		/// before any string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStringsIgnoreCase(object arg, object value, bool obj3)
		{
			return string.Compare((string)arg, (string)value, obj3);
		}
		/// <summary>
		/// Casts each argument and passes them to LoadData in the same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LoadBackupData(object arg, object value, int count, bool isBatch, object m_Device)
		{
			((frmDeviceAppBackup)arg).LoadData((FileSharingPackageInfo)value, count, isBatch, (iPhoneDevice)m_Device);
		}
		/// <summary>
		/// Shows the form modally and blocks until it closes. value must implement IWin32Window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowDialogWithOwner(object arg, object value)
		{
			return ((Form)arg).ShowDialog((IWin32Window)value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTextBaseText(object arg)
		{
			return ((tbTextBase)arg).Text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckFolderPath(object arg)
		{
			return Folder.CheckFolder((string)arg);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMinimumOSVersion(object arg)
		{
			return ((PackageInfo)arg).MinimumOSVersion;
		}
		/// <summary>
		/// Fills placeholders {0} and {1}, so "{0} of {1}" with 3 and 5 gives "3 of 5". The string
		/// comes back typed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatString(object arg, object value, object obj3)
		{
			return string.Format((string)arg, value, obj3);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceIllegalName(object arg)
		{
			return Common.ReplaceWinIllegalName((string)arg);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetApplicationType(object arg, ApplicationType value)
		{
			((PackageInfo)arg).ApplicationType = value;
		}
		/// <summary>
		/// DateTime is a value type, so changing the returned value leaves the package untouched.
		/// Use SetPurchaseDate to change it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetPurchaseDate(object arg)
		{
			return ((PackageInfo)arg).PurchaseDate;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPurchaseDate(object arg, DateTime value)
		{
			((PackageInfo)arg).PurchaseDate = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static PackageType GetPackageType(object arg)
		{
			return ((PackageInfo)arg).PackageType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LoadPackageImage(object arg, bool value)
		{
			((PackageInfo)arg).LoadImage(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlTop(object arg)
		{
			return ((Control)arg).Top;
		}

		/// <summary>
		/// Right equals Left plus Width, in the parent's client coordinates: Left 10 and Width 80
		/// give 90.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlRight(object arg)
		{
			return ((Control)arg).Right;
		}

		/// <summary>
		/// Has the same signature as GenericDelegate but is a separate type.
		/// </summary>
		private delegate void GenericNoArgDelegate();
	}
}
