using quameVik.CoreFoundation;
using quameVik.Device;
using quameVik.My.Resources;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
namespace quameVik
{
	public partial class frmFile : frmFileBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachControlClick(object control, object handler)
		{
			((System.Windows.Forms.Control)control).Click += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachControlSizeChanged(object control, object handler)
		{
			((System.Windows.Forms.Control)control).SizeChanged += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachToolStripItemClick(object item, object handler)
		{
			((System.Windows.Forms.ToolStripItem)item).Click += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachToolStripItemClick(object item, object handler)
		{
			((System.Windows.Forms.ToolStripItem)item).Click -= (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachMenuItemCheckedChanged(object item, object handler)
		{
			((System.Windows.Forms.ToolStripMenuItem)item).CheckedChanged -= (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachMenuItemCheckedChanged(object item, object handler)
		{
			((System.Windows.Forms.ToolStripMenuItem)item).CheckedChanged += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachWorkerDoWork(object worker, object handler)
		{
			((System.ComponentModel.BackgroundWorker)worker).DoWork -= (System.ComponentModel.DoWorkEventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachRadioButtonCheckedChanged(object button, object handler)
		{
			((System.Windows.Forms.RadioButton)button).CheckedChanged += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachPathAddToMyFavorite(object pathBox, object handler)
		{
			((quameVik.Components.tbTextBoxPath)pathBox).AddToMyFavorite -= (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachPathTextChanged(object pathBox, object handler)
		{
			((quameVik.Components.tbTextBoxPath)pathBox).PathTextChanged += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachPathAddToMyFavorite(object pathBox, object handler)
		{
			((quameVik.Components.tbTextBoxPath)pathBox).AddToMyFavorite += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDropDownOpening(object dropDown, object handler)
		{
			((System.Windows.Forms.ToolStripDropDown)dropDown).Opening -= (System.ComponentModel.CancelEventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachControlKeyDown(object control, object handler)
		{
			((System.Windows.Forms.Control)control).KeyDown += (System.Windows.Forms.KeyEventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachControlQueryContinueDrag(object control, object handler)
		{
			((System.Windows.Forms.Control)control).QueryContinueDrag += (System.Windows.Forms.QueryContinueDragEventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachFormShown(object form, object handler)
		{
			((System.Windows.Forms.Form)form).Shown += (System.EventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTempFolder()
		{
			return Folder.TempFolder;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallInitializeComponent(object form)
		{
			((frmFile)form).InitializeComponent();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			return (string)first + (string)second;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguageString(object language, object key)
		{
			return ((quameVik.CoreFoundation.LanguageInterface)language).GetString((string)key);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormText(object form, object text)
		{
			((System.Windows.Forms.Form)form).Text = (string)text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceIdentifier(object device)
		{
			return ((iPhoneDevice)device).Identifier;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallInitializeImageLists(object form)
		{
			((frmFile)form).InitializeImageLists();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMusicDB()
		{
			return MusicDB.Instance();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatString(object format, object arg)
		{
			return string.Format((string)format, arg);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static View GetFileManagerViewMode()
		{
			return IniSetting.GetFileManagerViewMode();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRadioButtonChecked(object button, bool value)
		{
			((System.Windows.Forms.RadioButton)button).Checked = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlParent(object control)
		{
			return ((System.Windows.Forms.Control)control).Parent;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetObjectValue(object value)
		{
			return RuntimeHelpers.GetObjectValue(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceManager()
		{
			return Resources.ResourceManager;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LateCall(object instance, Type type, object memberName, object arguments, object argumentNames, object typeArguments, object copyBack, bool ignoreReturn)
		{
			return NewLateBinding.LateCall(instance, type, (string)memberName, (object[])arguments, (string[])argumentNames, (Type[])typeArguments, (bool[])copyBack, ignoreReturn);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearImages(object images)
		{
			((System.Windows.Forms.ImageList.ImageCollection)images).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTreeImage(object tree, object key, object image)
		{
			((quameVik.Components.tbTreeViewEx)tree).ImageAdd((string)key, (System.Drawing.Image)image);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImageSize(object imageList, Size size)
		{
			((System.Windows.Forms.ImageList)imageList).ImageSize = size;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallReloadAlternateImageLists(object form)
		{
			((frmFile)form).ReloadAlternateImageLists();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallSetApplicationEvents(object form, bool value)
		{
			((frmFile)form).SetApplicationEvents(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPackageDictionaryCount(object packages)
		{
			return ((Dictionary<string, FileSharingPackageInfo>)packages).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAppIconOriginal(object package, object icon)
		{
			((PackageInfo)package).AppIconOriginal = (System.Drawing.Image)icon;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInstallInfo(object args)
		{
			return ((InstallApplicationCompletedEventArgs)args).Info;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedNode(object tree)
		{
			return ((TreeView)tree).SelectedNode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallAddFileSharingNode(object form, object package)
		{
			((frmFile)form).AddFileSharingNode((FileSharingPackageInfo)package);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProjectError(object exception)
		{
			ProjectData.SetProjectError((Exception)exception);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUninstallIdentifier(object args)
		{
			return ((UninstallApplicationCompletedEventArgs)args).Identifier;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTreeImageList(object tree)
		{
			return ((TreeView)tree).ImageList;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageIdentifier(object package)
		{
			return ((PackageInfo)package).Identifier;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageAppIcon(object package)
		{
			return ((PackageInfo)package).AppIcon;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeName(object node)
		{
			return ((TreeNode)node).Name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNodeSelectedImageKey(object node, object key)
		{
			((TreeNode)node).SelectedImageKey = (string)key;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearListView(object listView)
		{
			((System.Windows.Forms.ListView)listView).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BringControlToFront(object control)
		{
			((System.Windows.Forms.Control)control).BringToFront();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SendControlToBack(object control)
		{
			((System.Windows.Forms.Control)control).SendToBack();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDeviceConnected(object device)
		{
			return ((iPhoneDevice)device).IsConnected;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNodeTag(object node, object tag)
		{
			((TreeNode)node).Tag = tag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeChildren(object node)
		{
			return ((TreeNode)node).Nodes;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInstallousFolder(object path)
		{
			return ((iPhonePath)path).InstallousFolder;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DeviceExists(object device, object path)
		{
			return ((iPhoneDevice)device).Exists((string)path);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDevicePath(object device)
		{
			return ((iPhoneDevice)device).iPath;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallAddPlaceholderNode(object form, object node, bool value)
		{
			((frmFile)form).AddPlaceholderNode((TreeNode)node, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSystemApplicationFolder(object path)
		{
			return ((iPhonePath)path).SystemApplictionFolder;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddNode(object nodes, object key, object text, object imageKey)
		{
			return ((TreeNodeCollection)nodes).Add((string)key, (string)text, (string)imageKey);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndTreeUpdate(object tree)
		{
			((TreeView)tree).EndUpdate();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExpandNode(object node)
		{
			((TreeNode)node).Expand();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginTreeUpdate(object tree)
		{
			((TreeView)tree).BeginUpdate();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearNodes(object nodes)
		{
			((TreeNodeCollection)nodes).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTreeImageList(object tree, object imageList)
		{
			((TreeView)tree).ImageList = (ImageList)imageList;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmpty(object value)
		{
			return string.IsNullOrEmpty((string)value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTreeNodes(object tree)
		{
			return ((TreeView)tree).Nodes;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeByKey(object nodes, object key)
		{
			return ((TreeNodeCollection)nodes)[(string)key];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTreeShowLines(object tree, bool value)
		{
			((TreeView)tree).ShowLines = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTreeFullRowSelect(object tree, bool value)
		{
			((TreeView)tree).FullRowSelect = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedNode(object tree, object node)
		{
			((TreeView)tree).SelectedNode = (TreeNode)node;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPackageListCount(object packages)
		{
			return ((List<FileSharingPackageInfo>)packages).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTreeShowPlusMinus(object tree, bool value)
		{
			((TreeView)tree).ShowPlusMinus = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTreeItemHeight(object tree, int height)
		{
			((TreeView)tree).ItemHeight = height;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPackageName(object package)
		{
			return ((PackageInfo)package).Name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallLoadFileSharingIcons(object form)
		{
			((frmFile)form).LoadFileSharingIcons();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).Current;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDevicePngData(object device, object path, object name)
		{
			return iPhoneDeviceHelper.GetDevicePNGData((iPhoneDevice)device, (string)path, (string)name);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNodeName(object node, object name)
		{
			((TreeNode)node).Name = (string)name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetImageSize(object imageList)
		{
			return ((ImageList)imageList).ImageSize;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetThumbnail(object image, Size size, bool first, bool second, bool third, System.Drawing.Color color, System.Drawing.Imaging.PixelFormat format)
		{
			return Utility.GetThumbnail((System.Drawing.Image)image, size, first, second, third, color, format);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextEnumerator(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).MoveNext();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlTop(object control)
		{
			return ((System.Windows.Forms.Control)control).Top;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetColumnCount(object panel)
		{
			return ((System.Windows.Forms.TableLayoutPanel)panel).ColumnCount;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetControlSize(object control)
		{
			return ((System.Windows.Forms.Control)control).Size;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateFont(object familyName, float size, FontStyle style)
		{
			return Common.CreateFont((string)familyName, size, style);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSmallImageList(object form)
		{
			return ((frmFile)form).imlSmall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowHeight(object rowStyle, float height)
		{
			((RowStyle)rowStyle).Height = height;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowStyle(object rowStyles, int index)
		{
			return ((TableLayoutRowStyleCollection)rowStyles)[index];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSearchShowMore(object search, bool value)
		{
			((quameVik.Components.tbSearch)search).ShowMore = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnStyles(object panel)
		{
			return ((TableLayoutPanel)panel).ColumnStyles;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnWidth(object columnStyle, float width)
		{
			((ColumnStyle)columnStyle).Width = width;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallArrangeToolButtons(object form)
		{
			((frmFile)form).ArrangeToolButtons();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlRight(object control)
		{
			return ((System.Windows.Forms.Control)control).Right;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlLeft(object control)
		{
			return ((System.Windows.Forms.Control)control).Left;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object control, object method)
		{
			return ((System.Windows.Forms.Control)control).Invoke((Delegate)method);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallLoadDeviceTree(object form)
		{
			((frmFile)form).LoadDeviceTree();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThreadIsBackground(object thread, bool value)
		{
			((Thread)thread).IsBackground = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInstallHelper(object device)
		{
			return iPhoneInstallHelper.GetInstance((iPhoneDevice)device);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDownloadTaskAdd(object download, object handler)
		{
			((MultiThreadDownload)download).TaskAdd -= (TaskChangedHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDownloadTaskUpdate(object download, object handler)
		{
			((MultiThreadDownload)download).TaskUpdate -= (TaskChangedHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachDownloadTaskUpdate(object download, object handler)
		{
			((MultiThreadDownload)download).TaskUpdate += (TaskChangedHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachDownloadTaskStart(object download, object handler)
		{
			((MultiThreadDownload)download).TaskStart += (TaskChangedHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDownloadItemCallBack(object download, object handler)
		{
			((MultiThreadDownload)download).DownloadItemCallBack -= (MultiThreadDownloadHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDownloadTaskDelete(object download, object handler)
		{
			((MultiThreadDownload)download).TaskDelete -= (TaskChangedHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDownloadItemCompleted(object download, object handler)
		{
			((MultiThreadDownload)download).DownloadItemCompleted -= (MultiThreadDownloadCompletedHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachInstallEventHandler(object helper, object handler)
		{
			((iPhoneInstallHelper)helper).InstallEventHandler += (iPhoneInstallHelper.InstallEventHandlerEventHandler)handler;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachPackageReloadCompleted(object reader, object handler)
		{
			((quameVik.Components.IApplePackageReader)reader).PackageReloadCompleted += (quameVik.Components.IApplePackageReader.PackageReloadCompletedEventHandler)handler;
		}
	}
}
