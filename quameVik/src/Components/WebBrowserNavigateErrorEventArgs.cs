using System;

namespace quameVik.Components
{
    /// <summary>
    /// tbWebBrowser.NavigateError 的参数：出错的地址和状态码
    /// </summary>
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        private string url;
        private int statusCode;

        public WebBrowserNavigateErrorEventArgs(string url, int statusCode)
        {
            this.url = url;
            this.statusCode = statusCode;
        }

        public string Url
        {
            get { return url; }
        }

        public int StatusCode
        {
            get { return statusCode; }
        }
    }
}
