using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using MonoMac.Foundation;
using MonoMac.AppKit;
using quameVik.Device;
using quameVik.CoreFoundation;
using Mono.Unix;

namespace ValroTra
{
	public sealed class iPhoneDeviceHelper
	{
		// 是否已创建tdmtanf文件夹
		static bool _tdmtanfAppSync = false;
		
		// 查找控制字段
		private static string SearchDebKey(string debText, string key)
		{
			string strReturn = string.Empty;
			int nPos = -1;
			int nEndPost = -1;
			if(string.Compare(key, "package:", true) != 0)
				key = "\n" + key.ToLowerInvariant();
			else
				key = key.ToLowerInvariant();
			string strText = debText.ToLowerInvariant();
			nPos = strText.IndexOf(key);
			if(nPos >= 0){
				nEndPost = strText.IndexOf("\n", nPos + 1);
				if(nEndPost > nPos){
					strReturn = debText.Substring(nPos + key.Length, nEndPost - nPos - key.Length).Trim();
				}
			}
			return strReturn;
		}
		
		// 获取指定设备应用在本机相应版本图标的缓存路径
		public static string GetDevicePngCachePath(string identifier, string strVer)
		{
			string dirIdent = Common.ReplaceWinIllegalName(identifier);
			String dir = Path.Combine (Folder.CacheFolder, "Apps");
			if(!Directory.Exists(dir)){
				Directory.CreateDirectory(dir);
			}
			dir = Path.Combine (dir, dirIdent);
			if(!Directory.Exists(dir)){
				Directory.CreateDirectory(dir);
			}
			if(string.IsNullOrEmpty(strVer)){
				dir = Path.Combine(dir, Common.ReplaceWinIllegalName(string.Format("{0}.png", dirIdent)));
			}else{
				dir = Path.Combine(dir, Common.ReplaceWinIllegalName(string.Format("{0}.png", strVer)));
			}
			return dir;
		}
		
		/// <summary>
		/// 获取指定设备上指定应用的图标，并缓存到本机
		/// </summary>
		public static NSImage GetDevicePxlPngIcon(iPhoneDevice device, string identifier, string strVer) 
		{
			NSImage img = null;
			try{
				string strPngPath = GetDevicePngCachePath(identifier, strVer);
				if(File.Exists(strPngPath)){
					img = new NSImage(strPngPath);
				}else{
					img = device.GetIconPNGData(identifier);
					if(img != null){
						NSError error = null;
						// 保存成TIF文件
						img.AsTiff().Save(strPngPath, true, out error);
					}
				}	
			}
			catch(Exception) {
				img = null;
			}
			return img;
		}
		
		/// <summary>
		/// Load pxl app info from the device.
		/// </summary>
		public static int LoadInstalledPxl(iPhoneDevice device, Dictionary<string, FileSharingPackageInfo> dict, bool bRefresh)
		{
			int icount = 0;
			string root = "/private/var/root/Media/PXL/DB";
			if(device.Exists(root)){
				string[] file = device.GetFiles(root);
				if(file != null && file.Length > 0){
					foreach(string name in file){
						string phone_path = Path.Combine(root, name);
						string compu_path = Path.Combine(Folder.TempFolder, name);
						if(name.EndsWith(".plist", StringComparison.InvariantCultureIgnoreCase)){
							if(!device.DownFromPhone(phone_path, compu_path) || !File.Exists(compu_path)){
								continue;
							}
							PackageInfo pack = new PackageInfo();
							pack.PackageType = PackageType.Pxl;
							PackageInfoReader.ReadPackageInfo(ref pack, compu_path);
							if(!string.IsNullOrEmpty(pack.Identifier) && !dict.ContainsKey(pack.Identifier))
							{
								pack.AppIcon = GetDevicePxlPngIcon(device, pack.Identifier, pack.Version);
								dict.Add(pack.Identifier, (FileSharingPackageInfo)pack);
								if(!bRefresh){
									icount++;
								}
							}
						}
					}
				}
			}
			return icount;
		}
		
		/// <summary>
		/// 获取指定设备已安装的应用软件
		/// </summary>
		public static Dictionary<string, FileSharingPackageInfo> GetInstalledApplications(iPhoneDevice device, bool bRefresh, bool bNoneDetail)
		{
			if(device == null || !device.IsConnected){
				return null;	
			}
			// 获取已安装的用户應用（第一次可能没取到数据需再次采集）
			Dictionary<string, FileSharingPackageInfo> packages = device.InstalledApplications(ApplicationType.User, bRefresh);
			if(packages != null){
				if(packages.Count == 0){
					Utility.WaitSeconds(0.2);
					packages = device.InstalledApplications(ApplicationType.User, bRefresh);
				}
				
				// 是否取详细信息（版本号和文檔、程序大小等信息）
				if(packages.Count > 0 && bNoneDetail){
					try{
						LoadInstalledPxl(device, packages, bRefresh);
					}
					catch{
						// ignored
					}
					// 采集版本号和文檔、程序大小等信息
					device.InstalledApplicationsDetail(ApplicationType.User);
				}
			}
			return packages;
		}
		
		/// <summary>
		/// 获取指定设备的应用属性列表
		/// </summary>
		public static DevicePropertyList GetDeviceProperties(iPhoneDevice device, Dictionary<string, FileSharingPackageInfo> dictPackage)
		{
			DevicePropertyList deviceProperty = new DevicePropertyList();
			int nId = 0;
			try{
				if(device != null && device.IsConnected){
					if(!device.StartSpringboardservices()){
						device.CloseSpringboardservices();
						Utility.WaitSeconds(0.2);
						device.StartSpringboardservices();
					}
					
					// 枚举結果集
					foreach(KeyValuePair<string, FileSharingPackageInfo> pair in dictPackage){
						FileSharingPackageInfo package = pair.Value;
						if(package.PackageType == PackageType.Ios){
							package.AppIcon = device.GetIconPNGData(package.Identifier);
						}else{
							package.AppIcon = GetDevicePxlPngIcon(device, package.Identifier, package.Version);
						}
						if(package.AppIcon == null || !package.AppIcon.IsValid){
							package.AppIcon = new NSImage(Common.GetResourcePath() + "/images/app_icon_default.png");
							device.CloseSpringboardservices();
							Utility.WaitSeconds(0.2);
							device.StartSpringboardservices();
						}
						deviceProperty.AttachProperty(new DeviceProperty(nId, package.Name, package.Version, package.Identifier,
													package.AppDiskUsageDisplay, package.AppDocumentDiskUsageDisplay,
													package.AppIcon, package.AppDiskUsage));
						nId++;
					}
				}
			}
			catch(Exception) {
				// ignored
			}
			return deviceProperty;
		}
		
		/// <summary>
		/// 设备是否已经安装了AppSync插件
		/// </summary>
		public static bool HasAppSyncInstalled(iPhoneDevice device)
		{
			// 越狱设备才能检查是否已经安装了appsync
			if(!device.Jailbreaked){
				return false;
			}
			bool bExists = false;
			try{
				string strFilePath = "/private/var/lib/dpkg/status";
				string localFilePath = Path.Combine(Folder.TempFolder, "cydialist");
				if(!UnixFileSystemInfo.GetFileSystemEntry(localFilePath).Exists || device.FileSize(strFilePath) != UnixFileSystemInfo.GetFileSystemEntry(localFilePath).Length){
					device.DownFromPhone(strFilePath, localFilePath);
				}
				string strStatus = string.Empty;
				if(UnixFileSystemInfo.GetFileSystemEntry(localFilePath).Exists){
					using(TextReader text = new StreamReader(localFilePath)){
						strStatus = text.ReadToEnd ();
					}
				}
				if(strStatus.Length > 0){
					string strKey = "Package:";
					string strDeb = string.Empty;
					// 查找起始位置
					int nPos = -1;
					int nEndPost = -1;
					nPos = strStatus.IndexOf(strKey);
					while (nPos >= 0) {
						strDeb = string.Empty;
						nEndPost = strStatus.IndexOf(strKey, nPos + 1);
						if (nEndPost > nPos) {
							strDeb = strStatus.Substring (nPos, nEndPost - nPos - 1);
						} else {
							strDeb = strStatus.Substring (nPos);
						}
						nPos = nEndPost;
						if (!string.IsNullOrEmpty (strDeb)) {
							// 查找并匹配Status
							string strDebStatus = SearchDebKey(strDeb, "Status:").ToLowerInvariant();
							if(string.Compare(strDebStatus, "install ok installed", true) == 0
								|| string.Compare(strDebStatus, "install ok half-configured", true) == 0){
								// 查找并匹配Package
								string strDebPackage = SearchDebKey(strDeb, "Package:").ToLowerInvariant();
								if(strDebPackage.Contains("appsync") || strDebPackage.Contains("com.weiphone.installd")){
									bExists = true;
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception) {
				// ignored
			}
			return bExists;
		}
		
		/// <summary>
		/// 为未安装AppSync的越狱设备创建tdmtanf文件夹
		/// </summary>
		public static void CreateAppSync4xDevice(iPhoneDevice device)
		{
			if(!_tdmtanfAppSync){
				if (device.Jailbreaked && !HasAppSyncInstalled (device) && !device.Exists ("/private/var/mobile/tdmtanf")) {
						_tdmtanfAppSync = device.CreateDirectory ("/private/var/mobile/tdmtanf");
				}
			}
		}
		
		/// <summary>
		/// 检查指定设备是否已安装对应应用，及已安装的是较高或较低版本
		/// </summary>
		public static PackageInstalledState HasPackageInstalled(iPhoneDevice device, string identifier, string packageVersion, ref FileSharingPackageInfo packageSoft)
		{
			PackageInstalledState ret = PackageInstalledState.NotInstalled;
			if(string.IsNullOrEmpty(identifier)){
				return ret;
			}
			// 用第三方app判断
			Dictionary<string, FileSharingPackageInfo> packages = device.InstalledApplications(ApplicationType.Demo, false);
			if(packages != null && packages.Count > 0) {
				if(packages.ContainsKey(identifier) && packages[identifier] != null){
					string strVersion = packages[identifier].Version;
					packageSoft = packages[identifier];
					if(string.IsNullOrEmpty(strVersion) || string.IsNullOrEmpty(packageVersion)){
						return ret;
					}
					int nCompared = String.Compare(packageVersion, strVersion, true);
					if(nCompared == 0){
						// 已安装
						ret = PackageInstalledState.Installed;
					}else if(nCompared == 1){
						// 较高版本
						ret = PackageInstalledState.HigherInstalled;
					}else if(nCompared == -1){
						// 较低版本
						ret = PackageInstalledState.LowerInstalled;
					}
				}
			}
			return ret;
		}
	}

	public class tbFileTreeDelegate : NSOutlineViewDelegate
	{
		MacFileSystemHelper _macHelper;
		public tbFileTreeDelegate (MacFileSystemHelper helper)
		{
			_macHelper = helper;
		}

		#region implemented abstract members of NSOutlineViewDelegate
		public override bool IsGroupItem (MonoMac.AppKit.NSOutlineView outlineView, NSObject item)
		{
			if(item != null){
				tbFileNode temp = item as tbFileNode;
				if(temp.Parent == null){
					return true;
				}else{
					if(temp.Parent.Parent == null){
						return true;
					}else{
						return false;
					}
				}
			}
			return true;
		}
		public override bool ShouldSelectItem (MonoMac.AppKit.NSOutlineView outlineView, NSObject item)
		{
			return !IsGroupItem(outlineView, item);
		}
		public override bool ShouldEditTableColumn (MonoMac.AppKit.NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
		{
			return false;
		}
		public override void WillDisplayCell (MonoMac.AppKit.NSOutlineView outlineView, NSObject cell, NSTableColumn tableColumn, NSObject item)
		{
			if(cell != null){
				tbOutlineViewCell temp = cell as tbOutlineViewCell;
				temp.Editable = false;
				temp.cellImage = (item as tbFileNode).displayImage;
			}
		}
		#endregion
	}

	public class tbFileTreeDataSource : NSOutlineViewDataSource
	{
		tbFileNode _treeNode;
		public tbFileTreeDataSource (tbFileNode node)
		{
			_treeNode = node;
		}

		public tbFileTreeDataSource (IntPtr handle)
			: base(handle)
		{
		}

		#region implemented abstract members of NSOutlineViewDataSource
		public override NSObject GetChild (MonoMac.AppKit.NSOutlineView outlineView, int childIndex, NSObject ofItem)
		{
			if(ofItem == null){
				return _treeNode.Children[childIndex];
			}else{
				return (ofItem as tbFileNode).Children[childIndex];
			}
		}
		public override int GetChildrenCount (MonoMac.AppKit.NSOutlineView outlineView, NSObject item)
		{
			if(item == null){
				return _treeNode.Children.Count;
			}else{
				return (item as tbFileNode).Children.Count;
			}
		}
		public override bool ItemExpandable (MonoMac.AppKit.NSOutlineView outlineView, NSObject item)
		{
			if(item == null){
				return true;
			}else{
				return ((item as tbFileNode).Children.Count == 0) ? false : true;
			}
		}
		public override NSObject GetObjectValue (MonoMac.AppKit.NSOutlineView outlineView, NSTableColumn forTableColumn, NSObject byItem)
		{
			if(forTableColumn == null || byItem == null){
				return null;
			}
			tbOutlineViewCell cellIP = new tbOutlineViewCell();
			if(byItem != null){
				tbFileNode temp = byItem as tbFileNode;
				cellIP.cellText = temp.displayName; 
				cellIP.cellImage = temp.displayImage;
			}
			return cellIP;
		}
		#endregion
	}

	public class tbFileNode : NSObject
	{
		public tbFileNode()
		{
			this.displayName = string.Empty;
			this.fileType = string.Empty;
			this.fileSize = string.Empty;
			this.modifiedDate = string.Empty;
			this.Tag = -1;
			this.Children = new List<tbFileNode>();
			this.Parent = null;
			this.displayImage = null;
			this.Url = string.Empty;
			this.cellColor = NSColor.Black;
			this.Identifier = string.Empty;
			this.IsDirectory = true;
		}
		
		public tbFileNode(tbFileNode node, NSImage img, String name, String ftype, String fsize, String fdate, 
			              String url, string ident, int tag, bool isdir)
			: this()
		{
			this.Parent = node;
			this.displayImage = img;
			this.displayName = name;
			this.fileType = ftype;
			this.fileSize = fsize;
			this.modifiedDate = fdate;
			this.Url = url;
			this.Identifier = ident;
			this.Tag = tag;
			this.IsDirectory = isdir;
		}
		
		public tbFileNode(tbFileNode node, NSImage img, String name, int tag, String url, string ident, bool isdir)
			: this()
		{
			this.Parent = node;
			this.displayImage = img;
			this.displayName = name;
			this.Tag = tag;
			this.Url = url;
			this.Identifier = ident;
			this.IsDirectory = isdir;
		}
		
		public string displayName {get; set;}
		public string fileType {get; set;}
		public string fileSize {get; set;}
		public string modifiedDate {get; set;}
		public int Tag {get; set;}
		public List<tbFileNode> Children {get; private set;}
		
		public tbFileNode this[int index] {
			get{
				return this.Children[index];
			}
		}
		
		public tbFileNode Parent {get; set;}
		public NSImage displayImage {get; set;}
		public String Url {get; set;}
		public NSColor cellColor {get; set;}
		public string Identifier {get; set;}
		public bool IsDirectory {get; set;}
		
		public tbFileNode Add(tbFileNode node)
		{
			node.Parent = this;
			this.Children.Add(node);
			return node;
		}
		
		public tbFileNode Add(NSImage img, String name, int tag, String url, string ident, bool isdir)
		{
			tbFileNode node = new tbFileNode(this, img, name, tag, url, ident, isdir);
			this.Children.Add(node);
			return node;
		}
		
		public tbFileNode Add(NSImage img, String name, string ftype, string fsize, string fdate,
			              String url, string ident, int tag, bool isdir)
		{
			tbFileNode node = new tbFileNode(this, img, name, ftype, fsize, fdate, url, ident, tag, isdir);
			this.Children.Add(node);
			return node;
		}
		
		public void Clear()
		{
			if(this.Children != null){
				this.Children.Clear();
			}
		}
		
		public void RemoveAt(int index)
		{
			this.Children.RemoveAt(index);
		}
		
		public bool Remove(tbFileNode node)
		{
			return this.Children.Remove(node);
		}
		
		public NSComparisonResult compareTo(tbFileNode node)
		{
			NSString nsstr = new NSString(this.displayName);
			return nsstr.Compare(new NSString(node.displayName), NSStringCompareOptions.CaseInsensitiveSearch);
		}
		
		public tbFileNode parentFromList(List<tbFileNode> nodes)
		{
			tbFileNode parentNode = null;
			foreach(tbFileNode node in nodes){
				if(this.compareTo(node) == 0){
					break;
				}else if(this.Children.Contains(node)){
					parentNode = node;
					break;
				}else{
					if(node.Children.Count > 0){
						tbFileNode tempNext = this.parentFromList(node.Children);
						if(tempNext != null){
							parentNode = tempNext;
							break;
						}
					}
				}
			}
			return parentNode;
		}
	}

	public class tbBrowserDelegate : NSBrowserDelegate
	{
		tbFileNode _root;
		NSPathCell _pathApp;
		MacFileSystemHelper _macHelper;
		public tbBrowserDelegate(tbFileNode node, NSPathCell pathApp, MacFileSystemHelper macHelper)
		{
			_root = node;
			_pathApp = pathApp;
			_macHelper = macHelper;
		}
		
		public tbBrowserDelegate(IntPtr handle)
			: base(handle)
		{
		}
		static string _identifier = string.Empty;
		public NSTextField progressLabel {get; set;}
		public NSProgressIndicator progressIndicator {get; set;}
		#region implemented abstract members of NSBrowserDelegate
		public override bool IsLeafItem (NSBrowser browser, NSObject item)
		{
			if(item != null){
				tbFileNode temp = item as tbFileNode;
				return temp.Children.Count == 0 ? true : false;
			}
			return false;
		}
		
		public override int CountChildren(NSBrowser browser, NSObject item)
		{
			if(item != null){
				tbFileNode temp = item as tbFileNode;
				return temp.Children.Count;
			}
			return 0;
		}

		public override NSObject ObjectValueForItem (NSBrowser browser, NSObject item)
		{
			tbFileNode fileNode = item as tbFileNode;
			return new NSString(fileNode.displayName);
		}

		public override void CreateRowsForColumn (NSBrowser sender, int column, MonoMac.AppKit.NSMatrix matrix)
		{
			if(_root != null){
				tbBrowserCell browserCell = sender.SelectedCell() as tbBrowserCell;
				tbFileNode currentNode = _root;
				if(browserCell != null){
					currentNode = browserCell.browserNode;
					
					Console.WriteLine("Url={0}, Name={1}, Identifier={2}, Tag={3}, column={4}",
						currentNode.Url, currentNode.displayName, currentNode.Identifier, currentNode.Tag, column);
					
					if(currentNode.Tag == 2){
						if(currentNode.Identifier == "iTunesFileSharing"){
							_macHelper.AppendJailAppItemsToNode(currentNode);
						}
					}else if(currentNode.Tag == 3){
						_identifier = currentNode.Identifier;
						_macHelper.AppendSubItemToNode(currentNode, _identifier, "/Documents/");
						
					}else{
						_macHelper.AppendSubItemToNode(currentNode, _identifier, currentNode.Identifier);
					}
				}
				this.ExpandNodes(currentNode, matrix);
				
				if(browserCell == null){
					tbFileNode rootNode = currentNode.Children[0];
					if(rootNode == null || string.IsNullOrEmpty(rootNode.Url)){
						_pathApp.Title = "/";
					}else{
						_pathApp.Title = rootNode.Url;
					}
				}
			}
		}

		public override float ShouldSizeColumn (NSBrowser browser, int columnIndex, bool userResize, float suggestedWidth)
		{
			if(!userResize){
				NSObject item = browser.ParentForItems(columnIndex);
				if(this.IsLeafItem(browser, item)){	// 叶子节点
					suggestedWidth = 200;
				}
			}
			return suggestedWidth;
		}

		public override NSObject RootItemForBrowser (NSBrowser browser)
		{
			if(_root == null){
				_root = new tbFileNode();
			}
			return _root;
		}
		#endregion
		
		#region Expand Nodes
		void ExpandNodes(tbFileNode node, NSMatrix matrix)
		{
			int nCount = 0;
			foreach(tbFileNode currentNode in node.Children)
			{
				tbBrowserCell cell = new tbBrowserCell();
				cell.browserNode = currentNode;

				cell.Image = currentNode.displayImage;
				cell.StringValue = currentNode.displayName;
				cell.Leaf = !currentNode.IsDirectory;
				nCount++;
				matrix.RenewRowsColumns(nCount, 1);
				matrix.PutCellatRowColumn(cell, nCount - 1, 0);
				matrix.SizeToCells();
				matrix.IntercellSpacing = new SizeF(18, 18);
			}
		}

		void ExpandNodes(tbFileNode node)
		{
			foreach(tbFileNode currentNode in node.Children)
			{
				Console.WriteLine("Url={0}, Name={1}, Identifier={2}, Tag={3}",
					currentNode.Url, currentNode.displayName, currentNode.Identifier, currentNode.Tag);
				ExpandNodes(currentNode);
			}
		}
		#endregion
	}
}
