/*
 * Starts a file download through an NSUrlConnection whose NSHttpDelegate writes the data to disk,
 * and turns each delegate callback into a ProgressChanged event carrying a DownLoadEventArgs.
 * DownLoadFile returns as soon as the connection is started. Progress and completion arrive later
 * through the events and their FinishedStatus.
 */
using System.IO;
using MonoMac.Foundation;
using System;

namespace Welmero.CoreFoundation
{
  public class Http
  {
    /// <summary>
    /// Held in a field so the delegate stays referenced by this instance after
    /// DownloadFileWithNSData returns.
    /// </summary>
    private NSHttpDelegate _delDownload;

    public Http() { }

    public bool DownLoadFile(string url, string file)
    {
      return DownloadFileWithNSData(url, file);
    }

    #region 事件
    
    public event ProgressChangedEventHandler ProgressChanged;

    #endregion

    #region 处理
    /// <summary>
    /// Sum of bytesWritten over every callback this instance has received.
    /// </summary>
    private ulong totalDownloadedByte = 0;

    private void OnDownloadFromHttpWeb(NSHttpDownloadEventArgs e)
    {
      // Any exception, including one thrown by a ProgressChanged subscriber, is swallowed here.
      try
      {
        string fileName = Path.GetFileName(e.Filepath);
        // bytesWritten is the size of one chunk, so callbacks of 4096 and 1024 bytes report 5120
        // received.
        this.totalDownloadedByte += e.bytesWritten;

        DownLoadEventArgs newEvent = new DownLoadEventArgs(e.urlString, e.Filepath, fileName, (long)e.totalBytesLength, (long)this.totalDownloadedByte);
        newEvent.FinishedStatus = e.DownloadStatus;

        //触发进度条
        if (ProgressChanged != null)
        {
          ProgressChanged(this, newEvent);
        }
        if (newEvent.Cancel)
        {
          return;
        }
      }
      catch
      {
      }
    }
    #endregion

    #region HttpWebRequest 相关代码

    #region 使用NSMutableURLRequest，通过NSURLConnection创建链接，传入参数，包括NSData的回调委托，然后在NSHttpDelegate回调类里面处理进度
    private bool DownloadFileWithNSData(string url, string filePath)
    {
      bool result = false;
      try
      {
        try
        {
          //首先删除之前的文件
          if (File.Exists(filePath))
          {
            // The old file is removed so the new download does not start from stale content; a
            // failed delete is ignored.
            File.Delete(filePath);
          }
        }
        catch { }

        using (NSAutoreleasePool nsPool = new NSAutoreleasePool())
        {
          NSUrl nsUrl = NSUrl.FromString(url);
          NSUrlRequest nsUrlReq = new NSUrlRequest(nsUrl, NSUrlRequestCachePolicy.ReloadIgnoringLocalCacheData, 20);
          _delDownload = new NSHttpDelegate(filePath, url, 100);
          _delDownload.OnHttpDownloadHandler += new HttpDownloadDelegate(OnDownloadFromHttpWeb);
          NSUrlConnection conn = new NSUrlConnection(nsUrlReq, _delDownload, true);
          conn.Start();
        }
        // true means the connection was started, not that the file arrived.
        result = true;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
      }
      return result;
    }
    #endregion



    public delegate void ProgressChangedEventHandler(object sender, DownLoadEventArgs e);

    #endregion
  }
}
