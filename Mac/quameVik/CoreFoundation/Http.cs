/*
 * Starts an asynchronous file download through an NSUrlConnection and turns the delegate's chunk
 * callbacks into ProgressChanged events that carry a running byte count. DownLoadFile tries to
 * delete any existing target file, builds a request that ignores cached data, attaches an
 * NSHttpDelegate, starts the connection and returns at once. Each callback adds to the instance's
 * running total, raises ProgressChanged with a fresh DownLoadEventArgs and cancels the stored
 * connection when a handler sets Cancel. The instance therefore holds the current delegate and
 * connection between the start call and the callbacks.
 */
using System;
using MonoMac.Foundation;
using System.IO;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// 发起http请求类
    /// </summary>
    public class Http
    {
        public delegate void ProgressChangedEventHandler(object sender, DownLoadEventArgs e);

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Running total of bytes written; it is only ever added to in this class, so it
        /// accumulates across every callback this instance receives.
        /// </summary>
        private ulong totalDownloadedByte = 0;
        /// <summary>
        /// Kept in fields so the progress handler can reach the connection to cancel it, and so the
        /// managed references stay alive while the download runs.
        /// </summary>
        NSHttpDelegate _delegateDownload;
        NSUrlConnection _connDownload;


        #region Private methods
        
        void OnDownloadFromHttpWeb(NSHttpDownloadEventArgs e)
        {
			
            try
            {
                // The file name is derived from the delegate's path; the URL and total length are
                // passed through from the delegate's event.
                string fileName = Path.GetFileName (e.Filepath);
                // Each callback's bytesWritten is added, so two callbacks reporting 4096 and 1024
                // produce received lengths of 4096 and then 5120.
                totalDownloadedByte += e.bytesWritten;
                DownLoadEventArgs e2 = new DownLoadEventArgs(e.urlString, e.Filepath, fileName, (long)e.totalBytesLength, (long)totalDownloadedByte);
                e2.FinishedStatus = e.DownloadStatus;
                if (ProgressChanged != null)
                {
                    // Handlers run synchronously here, so any Cancel they set is already visible
                    // on the check that follows.
                    ProgressChanged(this, e2);
                }
                // A cancel request stops the running connection before leaving this handler.
                if (e2.Cancel == true)
                {
                    if (_connDownload != null)
                    {
                        _connDownload.Cancel();
                    }
                    return;
                }
            }
            catch
            {
            }
            
        }

		/// <summary>
		/// 使用NSData方式下载文件.
		/// </summary>
		/// <returns><c>true</c>, if file with ns data was downloaded, <c>false</c> otherwise.</returns>
		/// <param name="url">URL.</param>
		/// <param name="filePath">File path.</param>
		bool DownloadFileWithNSData (string url, string filePath) {
			bool returnValue = false;

            try
            {
				// A failed delete is ignored and the download still starts for the same path.
				try{
					if (File.Exists(filePath)) {
						File.Delete(filePath);
					}
				}catch{
				}

                using (NSAutoreleasePool pool = new NSAutoreleasePool())
				{	
                    NSUrl _url = NSUrl.FromString(url);
                    // Cached data is ignored and the request times out after 20 seconds.
                    NSUrlRequest _request = new NSUrlRequest(_url, NSUrlRequestCachePolicy.ReloadIgnoringCacheData, 20d);
                    
                    _delegateDownload = new NSHttpDelegate(filePath, url, 100ul);
                    // The handler is attached before the connection is created, so no callback
                    // arrives without a subscriber.
                    _delegateDownload.OnHttpDownloadHandler += OnDownloadFromHttpWeb;
                    
					// The connection is stored in _connDownload so OnDownloadFromHttpWeb can
					// cancel it later.
					NSUrlConnection _conn = _connDownload = new NSUrlConnection(_request, _delegateDownload, true);
					_conn.Start();
				}                

				// True only means the request was started; progress and the final status arrive
				// later through ProgressChanged and FinishedStatus.
				returnValue = true;
			}
			catch (Exception ex) {
                Console.WriteLine(ex.ToString());
			}

			return returnValue;
		}
        
        #endregion
		public bool DownLoadFile(string url, string file)
        {
            return DownloadFileWithNSData(url, file);
        }
        
    }
    
    /// <summary>
    /// Carries one progress report; a new instance is created for each callback, so a Cancel set on
    /// it is read only by the callback that raised it.
    /// </summary>
    public class DownLoadEventArgs
    {
        private long m_Length = 0L;
        private long m_ReceiveLength = 0L;
        private long m_Speed = 0L;
        private bool m_Cancel = false;
        
        /// <summary>
        /// Reports a speed of 0; Http always builds its arguments through this constructor.
        /// </summary>
        public DownLoadEventArgs(string requestUrl, string fullFilePath, string fileName, long length, long receiveLength) : this(requestUrl,fullFilePath,fileName,length, receiveLength, 0L)
        {
        }

        private string m_RequestUrl = string.Empty;
        
        private string m_FullFilePath = string.Empty;
        
        private string m_FileName = string.Empty;

        public DownLoadEventArgs(string requestUrl,string fullFilePath,string fileName,long length, long receiveLength, long speed)
        {
            m_RequestUrl = requestUrl;
            m_FullFilePath = fullFilePath;
            m_FileName = fileName;
            m_Length = length;
            m_ReceiveLength = receiveLength;
            m_Speed = speed;
            // Status starts as kUnknow; Http overwrites it with the delegate's status before
            // raising the event.
            FinishedStatus = NSHttpDownloadStatus.kUnknow;
        }

        public string FullFilePath
        {
            get { 
                return m_FullFilePath;
            }
        }

        public string FileName
        {
            get { 
                return m_FileName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance cancel.
        /// </summary>
        /// <value><c>true</c>代表用户取消操作; 否则，是  <c>false</c>.</value>
        public bool Cancel
        {
            get
            { 
                // Stays false unless a progress handler sets it.
                return m_Cancel;
            }
            set
            {
                m_Cancel = value;
            }
        }

        //下载的状态.
        public NSHttpDownloadStatus FinishedStatus { get; set; }
    }
}
