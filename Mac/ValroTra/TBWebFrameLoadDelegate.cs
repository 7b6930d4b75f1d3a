/*
 * Watches page loads in a WebView and sends links that end in .ipa or .deb to the OnDownload
 * callback. StartedProvisionalLoad checks the main frame URL. It hands off-site addresses to
 * Common.OpenExplorer and then points the view back at MainFrameUrl. WillPerformClientRedirect
 * sends .ipsw redirects to Common.OpenExplorer and .ipa or .deb redirects to OnDownload.
 */
using System;
using MonoMac.AppKit;
using MonoMac.Foundation;
using MonoMac.WebKit;
using Welmero.CoreFoundation;

namespace ValroTra
{
    public class TBWebFrameLoadDelegate : WebFrameLoadDelegate
    {
        public string OrignalUrl { get; set; }
        public string MainFrameUrl { get; set; }
		public DownloadDelegate OnDownload;

        /// <summary>
        /// OrignalUrl starts as an empty string, so StartedProvisionalLoad can call
        /// ToLowerInvariant on it before any caller sets it.
        /// </summary>
        public TBWebFrameLoadDelegate ()
        {
            this.OrignalUrl = string.Empty;
        }

        public override void StartedProvisionalLoad(WebView sender, WebFrame forFrame)
        {
            var url = sender.MainFrameUrl.ToLowerInvariant ();
            // The lower-cased URL is what reaches OnDownload here, whereas the redirect path
            // passes the URL in its original case.
            if (url.EndsWith (".ipa") || url.EndsWith (".deb")) {
                if (OnDownload != null) {
                    OnDownload (url);
                }
            } else if (!url.StartsWith (this.OrignalUrl.ToLowerInvariant ()) && !url.StartsWith ("http://downloads.example/down.aspx")) {
                Common.OpenExplorer (url);
                sender.MainFrameUrl = this.MainFrameUrl;
            }
        }

        public override void WillPerformClientRedirect(WebView sender, NSUrl toUrl, double secondsDelay, NSDate fireDate, WebFrame forFrame)
        {
            var url = toUrl.AbsoluteString;
            var lower = url.ToLower ();
            if (lower.EndsWith (".ipsw")) {
                Common.OpenExplorer (url);
            } else if (lower.EndsWith (".ipa") || lower.EndsWith (".deb"))
            {
                if (OnDownload != null) {
                    OnDownload (url);
                }
            }
        }
    }
}
