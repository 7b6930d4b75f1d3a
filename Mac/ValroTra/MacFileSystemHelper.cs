/*
 * Builds and serves the device file tree shown in the Mac file browser, the column browser and the
 * table outline. A private builder fills a root node once per instance: one tree for the browser
 * and left outline, and another with type, size and date columns for the table. The folders it
 * creates depend on whether the device is jailbroken. The public Initial* methods attach a tree to
 * a view through data sources and delegates, and children are filled in later from the helper's
 * app list or by listing a device directory over an AFC handle. A shared key list makes each load
 * run once, and progress events from the helper are relayed to ShowProgressOnMac.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace ValroTra
{
	/// <summary>
	/// Derives from NSObject so the directory listing in AppendSubItemToNode can be handed to the
	/// main thread through InvokeOnMainThread.
	/// </summary>
	public class MacFileSystemHelper:NSObject
	{
		#region [Constructor Method]
		public MacFileSystemHelper (iPhoneDevice dev)
		{
			_device = dev;
			_listIndentifiers = new List<string> ();
			// Removing the handler before adding it keeps DoShowProgress subscribed once on the
			// helper, so each progress event reaches ShowProgressOnMac a single time.
			_helper.ShowProgressOnWindow -= new HelperEventHandler(DoShowProgress);			
			_helper.ShowProgressOnWindow += new HelperEventHandler(DoShowProgress);		
		}
		#endregion

		#region [Event Handler]
		public event HelperEventHandler ShowProgressOnMac;
		#endregion
		
		#region [Properties]

		/// <summary>
		/// Root of the tree built by AddBrowserNodes; it stays null until InitialBrowser or
		/// InitialLeftOutlineView runs, has no icon or name itself, and receives the device node as
		/// its child.
		/// </summary>
		public tbFileNode rootNode {
			get { return _rootBrowserNode; }
		}
		
		/// <summary>
		/// 资源文件路径
		/// </summary>
		public String ResourcePath { get; set; }
		
		/// <summary>
		/// 引用程序缓存临时文件
		/// </summary>
		public String TempFolder { get; set; }

		/// <summary>
		/// 缓存文件目录
		/// </summary>
		/// <value>The cache folder.</value>
		public String CacheFolder { get; set;}

		/// <summary>
		/// 树状文件结构起始视图
		/// </summary>
		public NSOutlineView Outline { get; set; }

		/// <summary>
		/// 路径控制
		/// </summary>
		/// <value>The directory control.</value>
		public NSPathControl directoryControl { get; set; }
		#endregion
		
		#region [Private Methods]
		/// <summary>
		/// Stores the view in Outline, scrolls it to the top and applies source-list highlighting
		/// with floating group rows; the autorelease pool releases the Cocoa objects touched here
		/// when the block ends.
		/// </summary>
		private void InitialOutlineView (NSOutlineView lineView)
		{
			using (var pool = new NSAutoreleasePool ()) {
				Outline = lineView;

				Outline.EnclosingScrollView.VerticalScroller.FloatValue = 0.0f;
				Outline.EnclosingScrollView.ContentView.ScrollPoint (new PointF (0f, 0f));
				Outline.SelectionHighlightStyle = NSTableViewSelectionHighlightStyle.SourceList;
				Outline.IgnoresMultiClick = false;
				Outline.FloatsGroupRows = true;
			}
		}

		private void AddBrowserNodes ()
		{
			// The tree is built once; later calls keep the existing nodes, even when an exception
			// cut the earlier build short.
			if (_rootBrowserNode != null)
				return;
				
			_rootBrowserNode = new tbFileNode ();
			// With no device the root stays empty, so views still get a data source but show no
			// rows.
			if (_device != null) {
				string sname = _device.DeviceName;
				if (string.IsNullOrEmpty (sname)) {
					sname = "iPhone";
				}
				_rootBrowserNode.Parent = null;
				try {				
					string ptype = _device.ProductType.ToLowerInvariant ();
					string imageDevice = FileSystemHelper.GetDeviceImageName (ptype);
					string filePath = string.Format ("{0}/images/{1}", ResourcePath, imageDevice);
					string pathDevice = string.Format ("/{0}/", sname, Common.GetLocalStrings ("Device.Message"));
					// Depth tags follow the tree: 0 for the device node, 1 for its three top-level
					// folders, and 2 for the entries beneath those, which ExpandNodes reads. The
					// next-to-last argument holds a device path or a marker string, and the final
					// true marks a folder.
					tbFileNode devNode = _rootBrowserNode.Add (new NSImage (filePath), sname, 0, 
					                                pathDevice, "device", true);
					//common myfavorite dir
					String sName = Common.GetLocalStrings ("My.Favorite.Message");
					filePath = ResourcePath + "/images/file_myfavorite_small.png";
					// Child URLs trim the trailing slash from the device path, so a device named
					// "Phone" gives "/Phone/" plus "/" plus the localized folder name.
					devNode.Add (new NSImage (filePath), sName, 1, 
						             string.Format ("{0}/{1}", pathDevice.TrimEnd (new char[]{'/'}), sName),
					                 "Myfavorite", true);
					//common directory in filesystem
					sName = Common.GetLocalStrings ("Common.Directory.Message");
					filePath = ResourcePath + "/images/file_folder_small.png";
					tbFileNode commonNode = devNode.Add (new NSImage (filePath), sName, 1, 
						                           string.Format ("{0}/{1}", pathDevice.TrimEnd (new char[]{'/'}), sName), 
						                           "CommonFolder", true);
					//filesystem directory
					sName = Common.GetLocalStrings ("File.System.Message");
					filePath = ResourcePath + "/images/file_filesystem_16.png";
					tbFileNode fsNode = devNode.Add (new NSImage (filePath), sName, 1, 
						                           string.Format ("{0}/{1}", pathDevice.TrimEnd (new char[]{'/'}), sName), 
						                           "FileSystem", true);
					//文件系统文件，只有越狱才可以看到
					if (_device.Jailbreaked) {
						if (_device.VersionNumber >= 400) { //iOS4以上额外支持同步推
							//让ssh通道预热
							Utility.WaitSeconds (0.5);
							//检查同步推是否安装
							if (FileSystemHelper.CheckSoftInstalledByPNGData (_device, "com.welmero.tbtui")) {
								// Added only when the installation check finds the app; the node's
								// URL sits under the common folder and its key is the bundle
								// identifier.
								filePath = string.Format ("{0}/images/file_tbtui_small.png", ResourcePath);
								pathDevice = commonNode.Url.TrimEnd (new char[]{'/'}) + "/同步推";
								commonNode.Add (new NSImage (filePath), "同步推", 2, pathDevice, "com.welmero.tbtui", true);
							}
						}
						//Installous文件
						string path = _device.iPath.InstallousFolder;
						
						// This folder is listed only if it exists on the device.
						if (_device.Exists (path)) {
							sName = Common.GetLocalStrings ("Soft.Installous.Message");
							filePath = string.Format ("{0}/images/file_installous_small.png", ResourcePath);
							pathDevice = string.Format ("{0}/{1}", commonNode.Url.TrimEnd (new char[]{'/'}), sName);
							commonNode.Add (new NSImage (filePath), sName, 2, pathDevice, 
							                path, true);
						}
						//Cydia
						path = _device.iPath.CydiaInstallFolder;				
						// Unlike the previous entry, this folder is always added, and CheckFolder
						// is called on its path before the node is created.
						_device.CheckFolder (path);
						filePath = string.Format ("{0}/images/file_cydia_small.png", ResourcePath);
						sName = Common.GetLocalStrings ("Cydia.Installous.Message");
						pathDevice = string.Format ("{0}/{1}", commonNode.Url.TrimEnd (new char[]{'/'}), sName);
						commonNode.Add (new NSImage (filePath), sName, 2, pathDevice.TrimEnd (new char[]{'/'}), 
						                path, true);
						//User Application
						path = _device.iPath.UserApplictionFolder;
						filePath = string.Format ("{0}/images/file_app_small.png", ResourcePath);
						sName = Common.GetLocalStrings ("Application.User.Message");
						pathDevice = string.Format ("{0}/{1}", commonNode.Url.TrimEnd (new char[]{'/'}), sName);
						// Here the key is the device folder path rather than a marker string, as
						// it is for the other folders in this branch.
						tbFileNode SoftwareUserNode = commonNode.Add (new NSImage (filePath), sName, 2, 
						                pathDevice.TrimEnd (new char[]{'/'}), 
						                path, true);
						
						//System Application	
						path = _device.iPath.SystemApplictionFolder;	
						sName = Common.GetLocalStrings ("Application.System.Message");
						pathDevice = string.Format ("{0}/{1}", commonNode.Url.TrimEnd (new char[]{'/'}), sName);
						// filePath is not reassigned, so the system-application node shows the
						// same icon as the user-application node.
						tbFileNode SoftwareSystemNode = commonNode.Add (new NSImage (filePath), sName, 2, 
						                                pathDevice.TrimEnd (new char[]{'/'}), 
						                                path, true);
						
						//MediaNode
						path = _device.iPath.MediaFolder;
						filePath = ResourcePath + "/images/file_folder_small.png";
						pathDevice = commonNode.Url.TrimEnd (new char[]{'/'}) + "/Media";
						tbFileNode MediaNode = fsNode.Add (new NSImage (filePath), "Media", 2, 
						                                pathDevice.TrimEnd (new char[]{'/'}),
						                                path, true);
					} else { //itunesFileSharing文件
						// Without a jailbreak only user apps are offered, keyed by the
						// "iTunesFileSharing" marker; AppendSubItemToNode then reaches each app
						// through its file-sharing container by identifier.
						filePath = string.Format ("{0}/images/file_app_small.png", ResourcePath);
						sName = Common.GetLocalStrings ("Application.User.Message");
						pathDevice = string.Format ("{0}/{1}", commonNode.Url.TrimEnd (new char[]{'/'}), sName);
						commonNode.Add (new NSImage (filePath), sName, 2, 
						                pathDevice.TrimEnd (new char[]{'/'}), "iTunesFileSharing", true);	
					}
					
					//Raw FileSystem
					filePath = string.Format ("{0}/images/file_folder_small.png", ResourcePath);
					// The raw file-system node is keyed "/" for the device root, and its label
					// comes from GetRawFileSystemName for the product type.
					pathDevice = fsNode.Url.TrimEnd (new char[]{'/'}) + "/" + FileSystemHelper.GetRawFileSystemName (ptype);
					tbFileNode rawFSnode = fsNode.Add (new NSImage (filePath), FileSystemHelper.GetRawFileSystemName (ptype), 2, 
					                                   pathDevice.TrimEnd (new char[]{'/'}), "/", true);
				} catch (Exception exc) {
					// Errors are only logged, and nodes added before the failure remain in the
					// tree.
					Console.WriteLine (exc.ToString ());
				}
			}
		}
	
		private void AddTableNodes ()
		{
			// Builds a separate tree for the table outline with type, size ("--" for folders) and
			// date columns. Unlike AddBrowserNodes, it returns without creating a root when there
			// is no device, and the depth tag is the eighth argument.
			if (_rootTableNode != null || _device == null)
				return;
				
			_rootTableNode = new tbFileNode ();
			String sname = _device.DeviceName;
			if (string.IsNullOrEmpty (sname)) {
				sname = "iPhone";
			}
			_rootTableNode.Parent = null;
			try {				
				string ptype = _device.ProductType.ToLowerInvariant ();
				string imageDevice = FileSystemHelper.GetDeviceImageName (ptype);
				string filePath = string.Format ("{0}/images/{1}", ResourcePath, imageDevice);
				string pathDevice = string.Format ("/{0}/", sname, Common.GetLocalStrings ("Device.Message"));
				string sDate;
				DateTime time = DateTime.Now;
				
				// Every node gets the build time as its date, formatted yyyy-MM-dd HH:mm:ss; only
				// the optional app node below uses an empty date.
				sDate = DateAndTime.FormatDateTime (time.ToString () , "yyyy-MM-dd HH:mm:ss");
				String sItemType = Common.GetLocalStrings ("Folder.Message");
				tbFileNode devNode = _rootTableNode.Add (new NSImage (filePath),
				                                        sname, 
				                                        sItemType, 
				                                        "--", 
				                                        sDate, 
				                                        pathDevice.TrimEnd (new char[]{'/'}), 
				                                        "device", 
				                                        0, true);
				//common myfavorite dir
				String sName = Common.GetLocalStrings ("My.Favorite.Message");
				filePath = ResourcePath + "/images/file_myfavorite_small.png";
				devNode.Add (new NSImage (filePath), 
				             sName, 
				             sItemType, 
				             "--", 
				             sDate, 
				             string.Format ("{0}/{1}", pathDevice.TrimEnd (new char[]{'/'}), sName), 
				             "Myfavorite", 
				             1, true);
				//common directory in filesystem
				sName = Common.GetLocalStrings ("Common.Directory.Message");
				filePath = ResourcePath + "/images/file_folder_small.png";
				tbFileNode commonNode = devNode.Add (new NSImage (filePath), 
				                                     sName, 
				                                     sItemType, 
				                                     "--", 
				                                     sDate, 
				                                     string.Format ("{0}/{1}", pathDevice, sName), 
				                                     "CommonFolder", 
				                                     1, true);
				//filesystem directory
				sName = Common.GetLocalStrings ("File.System.Message");
				filePath = ResourcePath + "/images/file_filesystem_16.png";
				tbFileNode fsNode = devNode.Add (new NSImage (filePath), 
				                                 sName, 
				                                 sItemType, 
				                                 "--", 
				                                 sDate, 
				                                 string.Format ("{0}/{1}", pathDevice.TrimEnd (new char[]{'/'}), sName), 
				                                 "FileSystem", 
				                                 1, true);
				//文件系统文件，只有越狱才可以看到
				if (_device.Jailbreaked) {
					// The jailbroken branch here adds only the optional app node; the installer,
					// package, application and Media folders exist only in the browser tree.
					if (_device.VersionNumber >= 400) { //iOS4以上额外支持同步推
						//让ssh通道预热
						Utility.WaitSeconds (0.5);
						//检查同步推是否安装
						if (FileSystemHelper.CheckSoftInstalledByPNGData (_device, "com.welmero.tbtui")) {
							filePath = string.Format ("{0}/images/file_tbtui_small.png", ResourcePath);
							pathDevice = commonNode.Url.TrimEnd (new char[]{'/'}) + "/同步推";
							commonNode.Add (new NSImage (filePath), 
							                "同步推", 
							                sItemType, 
							                "--", 
							                string.Empty, 
							                pathDevice, 
							                "com.welmero.tbtui", 
							                2, true);
						}
					}
				} else { //itunesFileSharing文件
					filePath = string.Format ("{0}/images/file_app_small.png", ResourcePath);
					sName = Common.GetLocalStrings ("Application.User.Message");
					pathDevice = string.Format ("{0}/{1}", commonNode.Url.TrimEnd (new char[]{'/'}), sName);
					commonNode.Add (new NSImage (filePath), 
					                sName, 
					                sItemType,												
					                "--", 
					                sDate, 
					                pathDevice, 
					                "iTunesFileSharing", 
					                2, true);	
				}
					
				//Raw FileSystem
				filePath = string.Format ("{0}/images/file_folder_small.png", ResourcePath);
				pathDevice = fsNode.Url.TrimEnd (new char[]{'/'}) + "/" + FileSystemHelper.GetRawFileSystemName (ptype);
				tbFileNode rawFSnode = fsNode.Add (new NSImage (filePath), 
				                                   FileSystemHelper.GetRawFileSystemName (ptype), 
				                                   sItemType, 
				                                   "--", 
				                                   sDate, 
				                                   pathDevice, 
				                                   "/", 
				                                   2,
				                                   true);
				
			} catch (Exception exc) {
				// Errors are only logged, and any nodes already added stay in _rootTableNode.
				Console.WriteLine (exc.ToString ());
			}
			
		}
		
		/// <summary>
		/// Forwards helper progress events to ShowProgressOnMac; they are dropped when nothing is
		/// subscribed.
		/// </summary>
		private void DoShowProgress (HelperEventArgs e)
		{
			if (ShowProgressOnMac != null) {
				ShowProgressOnMac (e);
			}
		}
		#endregion

		#region [Public Methods]
		/// <summary>
		/// Loads the app list into node once per node identifier. The identifier is recorded before
		/// loading, so a second call adds nothing even if the first one threw. Each named app
		/// becomes a folder child one level deeper, with URL node.Url + "/" + name and the app's
		/// identifier as its key; entries without a name are skipped.
		/// </summary>
		public void AppendJailAppItemsToNode (tbFileNode node)
		{

			if (!_listIndentifiers.Contains (node.Identifier)) {
				_listIndentifiers.Add (node.Identifier);
				using (var pool = new NSAutoreleasePool ()) {
					string orginalPath = node.Url;
					// GetJailAppItem receives a loading message and progress flag for its progress
					// reports.
					this._listAppItem = _helper.GetJailAppItem (this._device, 
						new HelperEventArgs (Common.GetLocalStrings ("Progress.Loading.Message"),false));
					
					string imagePath = ResourcePath + "/images/file_folder_small.png";						
					if (this._listAppItem != null && this._listAppItem.Count > 0) {
						foreach (FileSharingPackageInfo fsInfo in this._listAppItem) {						
							if (!string.IsNullOrEmpty (fsInfo.Name)) {
								node.Add (new NSImage (imagePath), fsInfo.Name, node.Tag + 1, 
								 	           orginalPath + "/" + fsInfo.Name, fsInfo.Identifier, true);
							}						
						}					
					}
				
				}
			}
		}

		/// <summary>
		/// Lists pathUrl on the device and adds its entries as children of node. The key joins the
		/// identifier and display name, for example "Key=/x&amp;Docs", so the same folder name
		/// under two identifiers still loads once each. Exceptions that reach this method are
		/// swallowed.
		/// </summary>
		public void AppendSubItemToNode (tbFileNode node, string identifier, string pathUrl)
		{
			try {
				string key = string.Format ("Key={0}&{1}", identifier, node.displayName);
				if (_listIndentifiers.Contains (key))
					return;
				
				_listIndentifiers.Add (key);
				this.InvokeOnMainThread (delegate {						
				
					// Jailbroken devices use the shared default AFC handle; otherwise the handle
					// opens the container root of the app named by identifier. A zero handle
					// leaves node unchanged.
					IntPtr afcDevice = IntPtr.Zero;
					if (this._device.Jailbreaked) {
						afcDevice = this._device.DefaultAfcHandle;
					} else {
						afcDevice = _device.GetAfcByFileSharing (identifier, HouseArrestType.ContainerRoot);
					}
					if (afcDevice != IntPtr.Zero) {//判断是文件还是目录																				
						string[] array = _device.GetFiles (afcDevice, pathUrl, true);
						foreach (string name in array) {						
							// Trimming the trailing slash avoids a double slash, so "/Documents/"
							// and "Notes" give "/Documents/Notes".
							string path = pathUrl.TrimEnd ('/') + "/" + name;					
							iPhoneFileInfo fileInfo = null;
							String otherImage = string.Empty;
							NSImage nsImage = null;
							string shortName = name;
							if (this._device.IsDirectory (afcDevice, path, ref fileInfo)) {
								string nametolower = name.ToLowerInvariant ();
								// Folder labels drop ".app", so "Maps.app" shows as "Maps".
								if (nametolower.EndsWith (".app")) {					
									shortName = name.Replace (".app", string.Empty);
								}
								nsImage = new NSImage (string.Format ("{0}/images/file_folder_small.png", ResourcePath));
								nametolower = string.Empty;
								// The child URL reuses node.Url when it already contains the path.
								// Otherwise the path is appended without its leading slash or a
								// leading "/Documents/", so "/Documents/Notes" under "/Phone/X"
								// becomes "/Phone/X/Notes".
								if (node.Url.Contains (path)) {
									nametolower = node.Url;
								} else {							
									string subPath = path.TrimStart ('/');
									if (path.StartsWith ("/Documents/"))
										subPath = path.Substring ("/Documents/".Length);
									nametolower = node.Url + "/" + subPath;
								}
				
								// Folders store their device path as key, while files below store
								// only their name.
								node.Add (nsImage, shortName, node.Tag + 1, nametolower, path, true);
							} else { //其正常文件
								// The name is joined to TempFolder only to form a path for the
								// icon helpers; nothing is written there.
								string tmpFile = System.IO.Path.Combine (this.TempFolder, name);
								if (FileSystemHelper.IsImage (tmpFile)) { //图片
									nsImage = new NSImage (string.Format ("{0}/images/file_pic_small.png", ResourcePath));
								} else {
									//得到普通文件图片路径
									otherImage = FileSystemHelper.GetOtherSmallImageName (tmpFile, ResourcePath);
									nsImage = new NSImage (otherImage);
								}
								// File URLs keep the whole device path, so "/Documents/a.txt"
								// becomes node.Url + "/Documents/a.txt", whereas folders drop the
								// "/Documents/" prefix.
								node.Add (nsImage, shortName, node.Tag + 1, node.Url + "/" + path.TrimStart ('/'), 							
								          name, false);								
							}
						}
					}
				});
			} catch {
			}
		}

		/// <summary>
		/// Loads the "/Documents/" listing of every child of node, passing each child's key as the
		/// identifier; the key check in AppendSubItemToNode stops a child from being listed twice.
		/// </summary>
		public void ReadSubItem (tbFileNode node)
		{
			if (!_listIndentifiers.Contains (node.Identifier)) {
				foreach (tbFileNode subNode in node.Children) {
					AppendSubItemToNode (subNode, subNode.Identifier, "/Documents/");
				}
			}
		}

		/// <summary>
		/// Builds the browser tree if needed and wires the column browser to it. The minimum column
		/// width is an eighth of the browser's width, for example 100 for a width of 800. Failures
		/// are swallowed.
		/// </summary>
		public void InitialBrowser (tbBrowser browse, NSPathCell pathApp)
		{
			try {
				AddBrowserNodes ();
				if (_rootBrowserNode != null && browse != null) {						
					browse.MinColumnWidth = browse.Bounds.Width / 8.0f;
					// The cell class is resolved by its Objective-C name, so tbBrowserCell has to
					// be registered with the runtime under that name.
					browse.CellClass = new Class ("tbBrowserCell");
					browse.Delegate = new tbBrowserDelegate (this._rootBrowserNode, pathApp, this);
				}							
			} catch {
			}		
		}
		
		/// <summary>
		/// Attaches the table tree from AddTableNodes as the data source; nothing is attached when
		/// there is no device or no outline.
		/// </summary>
		public void InitialOutlineViewTable (NSOutlineView outline)
		{
			try {
				AddTableNodes ();
				if (_rootTableNode != null && outline != null) {
					outline.DataSource = new tbOutlineTableDataSource (_rootTableNode);						
				}							
			} catch {
			}		
		}

		/// <summary>
		/// Does nothing until Outline has been set. The view is hidden while its data source and
		/// delegate are set, and it is shown again even when the tree is null.
		/// </summary>
		public void InitialLeftOutlineView ()
		{
			try {
				if (Outline != null) {
					AddBrowserNodes ();						
					using (var pool = new NSAutoreleasePool ()) {
						Outline.Hidden = true;
						if (_rootBrowserNode != null) {
							Outline.DataSource = new tbFileTreeDataSource (_rootBrowserNode);
							Outline.Delegate = new tbFileTreeDelegate (this);
						}
						Outline.Hidden = false;
					}
				}			
			} catch {
			}
		}

		/// <summary>
		/// Expands the device node and, through the overload with isExpand false, every folder with
		/// children tagged below 2. The first two levels open while deeper entries stay collapsed.
		/// It needs the browser tree and Outline to exist.
		/// </summary>
		public void ExpandNodes ()
		{
			for (int i = 0; i < this._rootBrowserNode.Children.Count; i++) {
				tbFileNode node = this._rootBrowserNode.Children [i];
				if (node.Children.Count != 0) {
					this.Outline.ExpandItem (node);
					this.ExpandNodes (node, false);
				}
			}
		}

		/// <summary>
		/// With isExpand true every descendant that has children is expanded; with false the walk
		/// stops at nodes tagged 2 or deeper. Nodes without children are never passed to
		/// ExpandItem.
		/// </summary>
		public void ExpandNodes (tbFileNode nodes, bool isExpand)
		{							
			for (int i = 0; i < nodes.Children.Count; i++) {
				tbFileNode node = nodes.Children [i];
				if (node.Children.Count != 0) {
					if (!isExpand && node.Tag < 2) {
						this.Outline.ExpandItem (node);
						this.ExpandNodes (node, false);
					} else if (isExpand) {
						this.Outline.ExpandItem (node);
						this.ExpandNodes (node, true);
					}
				}												
								
			}
		}
		
		/// <summary>
		/// RowCount is read again on each pass, so rows revealed by an expansion are visited later
		/// in the same loop and the whole tree ends up open.
		/// </summary>
		public void ExpandAllRows (NSOutlineView outline)
		{
			for(int ndx=0;ndx<outline.RowCount; ndx += 1){
				NSObject item = outline.ItemAtRow(ndx);				
				outline.ExpandItem (item);				
			}
		}

		public void ReloadLeftOutline ()
		{			
			Outline.ReloadData ();
		}
		#endregion
		
		#region [Memory Dispose]
		/// <summary>
		/// Empties and drops the browser tree, app list and key list, and releases the device and
		/// helper references; the table tree is left as it is.
		/// </summary>
		public void Cleanup ()
		{
			if (this._rootBrowserNode != null) {
				this._rootBrowserNode.Clear ();
				this._rootBrowserNode = null;
			}
			if (this._listAppItem != null) {
				this._listAppItem.Clear ();
				this._listAppItem = null;
			}
			if (this._listIndentifiers != null) {
				this._listIndentifiers.Clear ();
				this._listIndentifiers = null;
			}
			this._device = null;
			this._helper = null;
		}
		#endregion
			
		#region [private member]
		/// <summary>
		/// Device whose files are shown; when it is null, no tree nodes are built.
		/// </summary>
		private quameVik.Device.iPhoneDevice _device = null;
		/// <summary>
		/// Supplies the jailbroken app list and raises the progress events relayed by
		/// DoShowProgress.
		/// </summary>
		private FileSystemHelper _helper = new FileSystemHelper ();
		#endregion
		#region[Node Property]
		/// <summary>
		/// Browser tree and table tree, each built at most once by its builder.
		/// </summary>
		private tbFileNode _rootBrowserNode = null;
		private tbFileNode _rootTableNode = null;
		private List<FileSharingPackageInfo> _listAppItem = null;
		/// <summary>
		/// Keys of loads already done: node identifiers from AppendJailAppItemsToNode and "Key=..."
		/// strings from AppendSubItemToNode share this list.
		/// </summary>
		private List<string> _listIndentifiers = null;
		#endregion
		
	}
}
