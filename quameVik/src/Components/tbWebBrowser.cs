using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 可得知导航失败（NavigateError）的浏览器控件，事件来自浏览器的 DWebBrowserEvents2 连接点
    /// </summary>
    public class tbWebBrowser : WebBrowser
    {
        private AxHost.ConnectionPointCookie cookie;
        private WebBrowserEventSink sink;

        public event WebBrowserNavigateErrorEventHandler NavigateError;

        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            WebBrowserNavigateErrorEventHandler handler = NavigateError;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            sink = new WebBrowserEventSink(this);
            cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, sink, typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (cookie != null)
            {
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        private class WebBrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private tbWebBrowser browser;

            public WebBrowserEventSink(tbWebBrowser browser)
            {
                this.browser = browser;
            }

            public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {
                browser.OnNavigateError(new WebBrowserNavigateErrorEventArgs((string)url, (int)statusCode));
            }
        }

        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
        private interface DWebBrowserEvents2
        {
            [DispId(271)]
            void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
        }
    }
}
