/*
 * Keeps WebView pages inside the view that made the request and replaces the default context menu
 * items with null.
 */
using MonoMac.AppKit;
using MonoMac.Foundation;
using MonoMac.WebKit;

namespace ValroTra
{
	public class TBUIWebViewDelegate : WebUIDelegate
	{
		public TBUIWebViewDelegate() : base ()
		{
			
		}

		public override WebView UICreateWebView (WebView sender, NSUrlRequest request)
		{
			// Returns the requesting view itself, so a request for a new window loads in the same
			// view.
			return sender;
		}

		public override NSMenuItem[] UIGetContextMenuItems (WebView sender, NSDictionary forElement, NSMenuItem[] defaultMenuItems)
		{
			return null;
		}
	}
}
