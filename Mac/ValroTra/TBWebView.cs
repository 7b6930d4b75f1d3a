/*
 * A WebView subclass that adds nothing beyond the default and native-handle constructors.
 */
using System;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.WebKit;

namespace ValroTra
{
	public class TBWebView : WebView
	{
		public TBWebView () : base()
		{
		}
		public TBWebView (IntPtr handle) : base(handle)
		{
		}
	}
}
