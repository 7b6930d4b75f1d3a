/*
 * Starts the Cocoa application and supplies the app delegate, the WebKit delegates and the data
 * helpers used around the main window. The app delegate creates MainWindowController on launch and
 * shows its window, and on quit runs the window's CleanupAll before closing it. The web delegates
 * hand http and https links and new-window requests to Process.Start instead of loading them in
 * the embedded view, and pass .ipa or .deb URLs to OnDownload. DeviceProperty and
 * DevicePropertyList hold per-app rows with sizes, and FileSystemHelper lists a device's apps
 * while raising progress events and maps file names to icon paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;

using MonoMac.AppKit;
using MonoMac.Foundation;
using MonoMac.WebKit;

namespace ValroTra
{
    class MainClass
    {
        static void Main (string[] args)
        {
            // Init must come before Main; Main runs the event loop until the application quits.
            NSApplication.Init ();
            NSApplication.Main (args);
        }
    }
    
    [Register ("AppDelegate")]
    public class AppDelegate : NSApplicationDelegate
    {
        private MainWindowController mainWindowController;
        
        public AppDelegate ()
        {

        }
        
        public override void FinishedLaunching (NSObject notification)
        {
            //Init controller
            mainWindowController = new MainWindowController ();
            // Reading Window here also wires the drag-and-drop handler, as described in
            // MainWindowController.Window.
            mainWindowController.Window.MakeKeyAndOrderFront(this);
        }

        public override NSApplicationTerminateReply ApplicationShouldTerminate(NSApplication sender)
        {
            // Cleanup runs before the window closes, and the Now reply lets termination continue
            // at once.
            mainWindowController.Window.CleanupAll();
            mainWindowController.Window.Close();
            return NSApplicationTerminateReply.Now;
        }

        public override bool ApplicationShouldTerminateAfterLastWindowClosed(NSApplication sender)
        {
            // Closing the last window quits the application, which in turn calls
            // ApplicationShouldTerminate.
            return true;
        }

        public override bool OpenFile(NSApplication sender, string filename)
        {
            // Reports every file-open request as handled without acting on the file.
            return true;
        }

        /// <summary>
        /// Creates and shows the controller only when none exists, so repeated calls never open a
        /// second window.
        /// </summary>
        private void InitController()
        {
            if (mainWindowController == null)
            {
                mainWindowController = new MainWindowController();
                mainWindowController.Window.MakeKeyAndOrderFront(this);
            }
        }
    }

    public class tbUIWebViewDelegate : WebUIDelegate
    {
        public tbUIWebViewDelegate()
        {
        }

        public override WebView UICreateWebView(WebView sender, NSUrlRequest request)
        {
            // Returns the requesting view itself, so content that asks for a new window gets the
            // same view back.
            return sender;
        }

        public override NSMenuItem[] UIGetContextMenuItems(WebView sender, NSDictionary forElement, NSMenuItem[] defaultMenuItems)
        {
            // Returning null leaves the view with no context menu items.
            return null;
        }
    }
    
    public class tbWebPolicyDelegate : WebPolicyDelegate
    {
        public tbWebPolicyDelegate()
        {
        }

        /// <summary>
        /// New-window requests never open inside WebKit: http and https URLs go to Process.Start,
        /// and the request is ignored in every case.
        /// </summary>
        public override void DecidePolicyForNewWindow(WebView webView, NSDictionary actionInformation, NSUrlRequest request, string newFrameName, NSObject decisionToken)
        {
            if (IsWebUrl(request.Url))
            {
                Process.Start(request.Url.ToString());
            }
            WebPolicyDelegate.DecideIgnore(decisionToken);
        }

        public override void DecidePolicyForNavigation(WebView webView, NSDictionary actionInformation, NSUrlRequest request, WebFrame frame, NSObject decisionToken)
        {
            if (webView.MainFrameUrl + "#" != request.Url.ToString() && IsWebUrl(request.Url))
            {
                Process.Start(request.Url.ToString());
                WebPolicyDelegate.DecideIgnore(decisionToken);
            }
            else
            {
                WebPolicyDelegate.DecideUse(decisionToken);
            }
        }

        private static bool IsWebUrl(NSUrl url)
        {
            // A null URL or a null scheme counts as not a web URL.
            if (url == null || url.Scheme == null)
            {
                return false;
            }
            string scheme = url.Scheme;
            // The comparison ignores case, so "HTTPS" and "Http" both match.
            return string.Equals(scheme, "http", StringComparison.OrdinalIgnoreCase)
                || string.Equals(scheme, "https", StringComparison.OrdinalIgnoreCase);
        }
    }
    
    public class tbWebFrameLoadDelegate : WebFrameLoadDelegate
    {
        #region public delegate on Download
        /// <summary>
        /// delegate on download
        /// </summary>
        public DownloadDelegate OnDownload = null;
        #endregion

        public tbWebFrameLoadDelegate()
        {
            OrignalUrl = string.Empty;
        }

        #region Public Property
        /// <summary>
        /// URL prefix that loads must start with to stay in the view; it starts out empty, and
        /// every string starts with an empty string, so until it is set no load is diverted.
        /// </summary>
        public string OrignalUrl { get; set; }
        /// <summary>
        /// URL put back into the view when a load is sent elsewhere.
        /// </summary>
        public string MainFrameUrl { get; set; }
        #endregion

        public override void StartedProvisionalLoad(WebView sender, WebFrame forFrame)
        {
            // The URL is lowercased before testing, so OnDownload receives the lowercased form.
            string url = sender.MainFrameUrl.ToLowerInvariant();

            // Download links go to OnDownload and the rest of the method is skipped; with no
            // handler attached they are dropped here.
            if (url.EndsWith(".ipa") || url.EndsWith(".deb"))
            {
                if (OnDownload != null)
                {
                    OnDownload(url);
                }
                return;
            }

            // A load that starts neither with OrignalUrl nor with the fixed download page address
            // is handed to Common.OpenExplorer, and the view is set back to MainFrameUrl.
            if( !url.StartsWith(OrignalUrl) && !url.StartsWith("http://downloads.example/down.aspx"))
            {
                quameVik.CoreFoundation.Common.OpenExplorer(url);
                sender.MainFrameUrl = MainFrameUrl;
            }
        }

        public override void WillPerformClientRedirect(WebView sender, NSUrl toUrl, double secondsDelay, NSDate fireDate, WebFrame forFrame)
        {
            // Unlike StartedProvisionalLoad, the original-case URL is passed on and only the
            // suffix test uses the lowercased copy; .ipsw goes to OpenExplorer, .ipa and .deb go
            // to OnDownload, and anything else is left alone.
            string redirectUrl = toUrl.AbsoluteString;
            string redirectUrlLower = redirectUrl.ToLower();

            if (redirectUrlLower.EndsWith(".ipsw"))
            {
                quameVik.CoreFoundation.Common.OpenExplorer(redirectUrl);
            }
            else if (redirectUrlLower.EndsWith(".ipa") || redirectUrlLower.EndsWith(".deb"))
            {
                if (OnDownload != null)
                {
                    OnDownload(redirectUrl);
                }
            }
        }
    }
    
    public sealed class DeviceProperty
    {
        /// <summary>
        /// Every field gets a non-null default (empty strings, an empty image, zero size, tag -1),
        /// so getters return null only if a constructor is handed null strings.
        /// </summary>
        public DeviceProperty()
        {
            this.Tag = -1;
            ProgramSize = 0L;
            _title = string.Empty;
            _values = string.Empty;
            _ident = string.Empty;
            _prosize = string.Empty;
            _docsize = string.Empty;
            _softIcon = new NSImage();
        }

        /// <summary>
        /// A plain title and value row; the longer constructors reuse it to store name and version.
        /// </summary>
        public DeviceProperty(string title, string values) : this()
        {
            _title = title;
            _values = values;
        }

        public DeviceProperty(string name, string version, string ident, 
                              string prosize, string docsize, NSImage icon, long size) : this(name, version)
        {
            _ident = ident;
            _prosize = prosize;
            _docsize = docsize;
            _programSize = size;

            // A null icon is replaced with an empty image, so PropertyIcon stays non-null.
            if (icon != null)
            {
                _softIcon = icon;
            }
            else
            {
                _softIcon = new NSImage();
            }
        }

        /// <summary>
        /// Chains through all the other constructors, then replaces the default tag of -1.
        /// </summary>
        public DeviceProperty(int tag, string name, string version, string ident,
                              string prosize, string docsize, NSImage icon, long size)
            : this(name, version, ident, prosize, docsize, icon, size)
        {
            Tag = tag;
        }

        #region Public Property
        public long ProgramSize
        {
            get { return _programSize; }
            set { _programSize = value;}
        }

        public int Tag
        {
            set { _tag = value; }
        }

        public string PropertyTitle { get { return _title; } }
        public string PropertyValue { get { return _values; } }
        public string PropertyIdentifier { get { return _ident; } }
        public string PropertyProgSize { get { return _prosize; } }
        public string PropertyDocSize { get { return _docsize; } }
        public NSImage PropertyIcon { get { return _softIcon; } }
        #endregion

        #region Private Fields
        private string _title;
        private string _values;
        private string _ident;
        private string _prosize;
        private string _docsize;
        private NSImage _softIcon;
        private long _programSize;
        private int _tag;
        #endregion
    }

    public sealed class DevicePropertyList
    {
        public DevicePropertyList()
        {
            PropertyList = new System.Collections.Generic.List<DeviceProperty>();
        }

        public System.Collections.Generic.List<DeviceProperty> PropertyList { get; private set; }
        public int Count
        {
            get
            {
                // The constructor always sets PropertyList, so Count returns -1 only if it were
                // null.
                if (PropertyList != null)
                {
                    return PropertyList.Count;
                }
                return -1;
            }
        }

        public long totalBytes
        {
            get
            {
                // The sum is computed lazily and cached, and the loop runs only while the cached
                // total is 0: items of 100 and 50 give 150 on the first read, and a 25 attached
                // afterwards still reads 150.
                if (PropertyList != null && _totalBytes == 0)
                {
                    foreach (var item in PropertyList)
                    {
                        _totalBytes += item.ProgramSize;
                    }
                }
                
                return _totalBytes;
            }
        }

        public void AttachProperty(DeviceProperty item)
        {
            // Contains uses reference equality because DeviceProperty does not override Equals, so
            // only the same instance is skipped and equal-valued copies are added.
            if (!(PropertyList.Contains(item)))
            {
                PropertyList.Add(item);
            }
        }

        public DeviceProperty this[int index]
        {
            // Throws ArgumentOutOfRangeException for an index outside 0..Count-1.
            get { return PropertyList[index]; }
        }

        public void Clear()
        {
            PropertyList.Clear();
        }

        private long _totalBytes = 0;
    }
        
    public sealed class HelperEventArgs : EventArgs
    {
        public HelperEventArgs(string msg, bool hidden)
        {
            StringValue = msg;
            Hidden = hidden;
        }

        public string StringValue { get; set; }
        public bool Hidden { set { _bool = value; } }
        #region Private Fields
        private bool _bool;
        #endregion
    }

    public sealed class FileSystemHelper
    {
        public FileSystemHelper()
        { }

        #region Public Event Fields
        /// <summary>
        /// Subscribers receive each progress update raised by GetJailAppItem.
        /// </summary>
        public event HelperEventHandler ShowProgressOnWindow;
        #endregion

        /// <summary>
        /// Raises the event synchronously on the calling thread; with no subscribers nothing
        /// happens.
        /// </summary>
        private void DoShowProgress(HelperEventArgs e)
        {
            if (ShowProgressOnWindow != null)
            {
                ShowProgressOnWindow(e);
            }
        }

        #region public helper methods for accessing iPhone Disk
        public static bool CheckSoftInstalledByPNGData(quameVik.Device.iPhoneDevice device, string identifier)
        {
            // An app counts as installed when the device returns icon PNG data for its identifier.
            if (device.GetIconPNGData(identifier) != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The prefix tests are case-sensitive; "ipad..." maps to the iPad icon, and every other
        /// value, "iphone3,1" included, gets the iPhone icon.
        /// </summary>
        public static string GetDeviceImageName(string productType)
        {
            string deviceImageName = "file_icon_iphone.png";

            if (productType.StartsWith("ipad"))
            {
                deviceImageName = "file_icon_ipad.png";
            }
            else if (productType.StartsWith("iphone3,1"))
            {
                deviceImageName = "file_icon_iphone.png";
            }
            return deviceImageName;
        }

        /// <summary>
        /// Fills the localized format string's placeholder by case-sensitive product-type prefix;
        /// anything that starts with neither "ipad" nor "iphone" becomes "iTouch".
        /// </summary>
        public static string GetRawFileSystemName(string productType)
        {
            string name = quameVik.CoreFoundation.Common.GetLocalStrings("AnyDevice.File.Format");

            if(productType.StartsWith("ipad"))
            {
                name = string.Format(name, "iPad");
            }
            else if (productType.StartsWith("iphone"))
            {
                name = string.Format(name, "iPhone");
            }
            else
            {
                name = string.Format(name, "iTouch");
            }
            return name;
        }

        public List<quameVik.CoreFoundation.FileSharingPackageInfo> GetJailAppItem(quameVik.Device.iPhoneDevice device, HelperEventArgs arg)
        {
            var list = new List<quameVik.CoreFoundation.FileSharingPackageInfo>();
            // Springboard services stay open for the whole listing and are closed after it; the
            // catch only logs, so the close still runs after a failure.
            device.StartSpringboardservices();
            
            try
            {
                var apps = device.InstalledApplications(quameVik.CoreFoundation.ApplicationType.User, true);
                if (apps != null)
                {
                    // The caller's text is kept so each progress message reads like "text  3/12".
                    var realVal = arg.StringValue;
                    arg.Hidden = false;
                    DoShowProgress(arg);
                    device.InstalledApplicationsDetail(quameVik.CoreFoundation.ApplicationType.User);
                    int valuIndex = 0;

                    foreach (var fsap in apps.Values)
                    {
                        // On a jailbroken device, apps without file sharing are skipped, but the
                        // total in the progress text still counts them, so the counter can stop
                        // below the total.
                        if (device.Jailbreaked && fsap.UIFileSharingEnabled == false)
                        {
                            continue;
                        }
                        // Each kept app gets its icon from the device before it is added to the
                        // list.
                        fsap.AppIconOriginal = iPhoneDeviceHelper.GetDevicePxlPngIcon(device, fsap.Identifier, fsap.Version);

                        list.Add(fsap);
                        valuIndex++;
                        arg.StringValue = string.Format("{0}  {1}/{2}", realVal, valuIndex, apps.Values.Count);
                        arg.Hidden = false;
                        DoShowProgress(arg);
                    }
                    // The last event sends an empty message with Hidden set to true once all apps
                    // are processed.
                    arg.StringValue = string.Empty;
                    arg.Hidden = true;
                    DoShowProgress(arg);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            device.CloseSpringboardservices();

            // Holds whatever apps were collected before any failure, or stays empty if the device
            // returned no applications.
            return list;
        }

        public static bool IsImage(string fName)
        {
            // Lowercasing first makes the suffix test ignore case.
            string str = fName.ToLowerInvariant();

            // Only these six suffixes count as images.
            if (str.EndsWith(".bmp") || str.EndsWith(".png") || str.EndsWith(".jpeg") ||
                str.EndsWith(".jpg") || str.EndsWith(".gif") || str.EndsWith(".thm"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the file extension to an icon under resourcePath/images, and unknown extensions get
        /// the generic file icon; "Report.PDF" with resourcePath "/res" gives
        /// "/res/images/file_pdf_16.png".
        /// </summary>
        public static string GetOtherSmallImageName(string fName, string resourcePath)
        {
            string str = fName.ToLowerInvariant();

            if (str.EndsWith(".txt"))
            {
                str = string.Format("{0}/images/file_txt_16.png", resourcePath);
            }
            else if (str.EndsWith(".pdf"))
            {
                str = string.Format("{0}/images/file_pdf_16.png", resourcePath);
            }
            else if (str.EndsWith(".xls") || str.EndsWith(".xlsx"))
            {
                str = string.Format("{0}/images/file_excel_16.png", resourcePath);
            }
            else if (str.EndsWith(".doc") || str.EndsWith(".docx"))
            {
                str = string.Format("{0}/images/file_word_16.png", resourcePath);
            }
            else if (str.EndsWith(".ppt") || str.EndsWith(".pptx"))
            {
                str = string.Format("{0}/images/file_ppt_16.png", resourcePath);
            }
            else if (str.EndsWith(".plist"))
            {
                str = string.Format("{0}/images/file_plist_small.png", resourcePath);
            }
            else
            {
                str = string.Format("{0}/images/file_file_small.png", resourcePath);
            }

            return str;
        }
    }
}
