/*
 * Event data the download delegate fills for each callback: the size of the latest chunk, the
 * total length, file path, URL and download status. The constructor starts every field at a
 * neutral value (zeros, empty strings, status code -1, kUnknow), so a partly filled event is still
 * readable. Cancel, ErrorMsg and StatusCode can only be set.
 */
using MonoMac.Foundation;
using System;

namespace Welmero.CoreFoundation
{
  /// <summary>
  /// HTTP下载事件参数
  /// </summary>
  public class NSHttpDownloadEventArgs : EventArgs
  {
    private bool m_cancel;
    private string m_errorMsg;
    private int m_statusCode;

    public NSHttpDownloadEventArgs()
    {
      this.bytesWritten = 0;
      this.Cancel = false;
      this.ErrorMsg = string.Empty;
      this.Filepath = string.Empty;
      this.StatusCode = -1;
      this.DownloadStatus = NSHttpDownloadStatus.kUnknow;
      this.totalBytesLength = 0;
      this.urlString = string.Empty;
    }
    /// <summary>
    /// 当前已经下载的文件大小
    /// </summary>
    public uint bytesWritten { get; set; }

    public bool Cancel
    {
      set { m_cancel = value; }
    }

    public NSHttpDownloadStatus DownloadStatus
    {
      set; get;
    }

    public string ErrorMsg
    {
      set { m_errorMsg = value; }
    }

    public string Filepath { get; set; }

    public int StatusCode
    {
      set { m_statusCode = value; }
    }

    public ulong totalBytesLength { get; set;
    }

    public string urlString{ get; set; }
  }
}
