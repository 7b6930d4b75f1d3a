/*
 * Progress snapshot handed to ProgressChanged subscribers by the downloader: the request URL,
 * target path and name, total and received byte counts, and a finished status. Everything except
 * FinishedStatus is fixed at construction and exposed read-only.
 */
using MonoMac.Foundation;

namespace Welmero.CoreFoundation
{
  /// <summary>
  /// 下载进度条参数
  /// </summary>
  public class DownLoadEventArgs
  {

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="requestUrl">请求URL</param>
    /// <param name="fullFilePath">全路径,名称/param>
    /// <param name="fileName">名称</param>
    /// <param name="length">数据长度</param>
    /// <param name="receiveLength">接收的长度</param>
    public DownLoadEventArgs(string requestUrl, string fullFilePath, string fileName, long length, long receiveLength)
      : this(requestUrl, fullFilePath, fileName, length, receiveLength, 0)
    { }

    private string m_RequestUrl = "";
    private string m_FullFilePath = "";
    private string m_FileName = "";
    /// <summary>
    /// Total size reported by the download delegate; together with ReceiveLength it gives the
    /// progress, e.g. 512 of 2048 bytes is 25%.
    /// </summary>
    private long m_Length = 0;
    /// <summary>
    /// Cumulative bytes received so far, not the size of the latest chunk.
    /// </summary>
    private long m_ReceiveLength = 0;
    private long m_Speed = 0;
    private bool m_Cancel = false;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="requestUrl">请求URL</param>
    /// <param name="fullFilePath">全路径,名称/param>
    /// <param name="fileName">名称</param>
    /// <param name="length">数据长度</param>
    /// <param name="receiveLength">接收的长度</param>
    /// <param name="speed">数据传输速度</param>
    public DownLoadEventArgs(string requestUrl, string fullFilePath, string fileName, long length, long receiveLength, long speed)
    {
      this.m_RequestUrl = requestUrl;
      this.m_FullFilePath = fullFilePath;
      this.m_FileName = fileName;
      this.m_Length = length;
      this.m_ReceiveLength = receiveLength;
      this.m_Speed = speed;

      // Starts as kUnknow; Http overwrites it with the status from the native download event.
      this.FinishedStatus = NSHttpDownloadStatus.kUnknow;
    }

    public string FullFilePath
    {
      get { return m_FullFilePath; }
    }

    public string FileName
    {
      get { return m_FileName; }
    }

    public long Length
    {
      get { return m_Length; }
    }

    public long ReceiveLength
    {
      get { return m_ReceiveLength; }
    }

    /// <summary>
    /// Read-only here; Http checks it after raising the event.
    /// </summary>
    public bool Cancel
    {
      get { return m_Cancel; }
    }

    public NSHttpDownloadStatus FinishedStatus { get; set; }
  }
}
