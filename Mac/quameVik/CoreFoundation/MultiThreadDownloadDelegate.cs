/*
 * Turns the NSUrlConnection callbacks for one download into updates on a single
 * MultiThreadDownloadItemInfo. It passes that same object to OnThreadDownloadHandler after each
 * response, data chunk, finish or failure. ReceivedResponse records the status code and sizes,
 * ReceivedData checks the Cancel flag and the status code before keeping a chunk, and
 * FailedWithError sets Cancel so that later chunks are reported as stopped.
 */
using System;
using Mono.Data.Sqlite;
namespace quameVik.CoreFoundation
{
    using System;
    using MonoMac.Foundation;
    using MonoMac.ObjCRuntime;

	public sealed class MultiThreadDownloadDelegate : NSUrlConnectionDelegate
    {

		/// <summary>
		/// All callbacks share this object, and listeners receive the object itself each time, so
		/// its fields keep changing under them as later callbacks run.
		/// </summary>
		MultiThreadDownloadItemInfo _loadingItem;
		public MultiThreadDownloadDelegate()
        {
			_loadingItem = new MultiThreadDownloadItemInfo();
        }
        internal event AsyncDownloadDelegate OnThreadDownloadHandler;


		/// <summary>
		/// Replacing the item sends every later callback's updates to the new object.
		/// </summary>
		public MultiThreadDownloadItemInfo nsloadingItem
        {
            get { return _loadingItem; }
            set
            {
                _loadingItem = value;
            }
        }

        /// <summary>
        /// Sets Cancel before notifying, so any ReceivedData that still arrives reports
        /// kStoploading with zero bytes. The connection is cancelled only after the listeners have
        /// run.
        /// </summary>
        public override void FailedWithError(NSUrlConnection connection, NSError error)
        {
            _loadingItem.errorMsg = error.ToString();
            _loadingItem.Cancel = true;
            _loadingItem.loadingStatus = NSDownloadStatus.kFailedWithError;
            _loadingItem.elapsedSecond = 0;
            //观持者
            if (OnThreadDownloadHandler != null)
            { OnThreadDownloadHandler(_loadingItem); }

            connection.Cancel();
        }
        public override void FinishedLoading(NSUrlConnection connection)
        {

            _loadingItem.loadingStatus = NSDownloadStatus.kFinishedloading;
            // Measured from startSecond, which ReceivedResponse sets. Both values are seconds into
            // the current time of day.
            _loadingItem.elapsedSecond = (DateTime.Now.TimeOfDay.TotalSeconds - _loadingItem.startSecond);
            //观持者
            if (OnThreadDownloadHandler != null)
            { OnThreadDownloadHandler(_loadingItem); }
        }


        public override void ReceivedData(NSUrlConnection connection, NSData data)
        {
            if (!_loadingItem.Cancel)
            {
                _loadingItem.loadingStatus = NSDownloadStatus.kReceivingData;
                _loadingItem.elapsedSecond = (DateTime.Now.TimeOfDay.TotalSeconds - _loadingItem.startSecond);
                // Data is kept only for 200 or 206 answers. Otherwise listeners still get
                // notified, with zero bytes written.
                if (_loadingItem.statusCode == 200 || _loadingItem.statusCode == 206)
                {
                    try
                    {
                        // Holds only the latest chunk, since each call replaces it, so listeners
                        // have to take the bytes during the notification.
                        _loadingItem.receivedData = data;
                        _loadingItem.bytesWritten = data.Length;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        _loadingItem.bytesWritten = 0;
                        _loadingItem.Cancel = true;
                        _loadingItem.loadingStatus = NSDownloadStatus.kFailedWithError;
                        _loadingItem.errorMsg = ex.ToString();
                    }
                }
                else
                {
                    _loadingItem.bytesWritten = 0;
                }
            }
            else
            {
                _loadingItem.loadingStatus = NSDownloadStatus.kStoploading;
                _loadingItem.bytesWritten = 0;
            }
            //观持者
            if (OnThreadDownloadHandler != null)
            { OnThreadDownloadHandler(_loadingItem); }
        }
        /// <summary>
        /// Only HTTP responses update the item or notify listeners. In the kReceivingContentLength
        /// state, the response supplies the size, the start time and, if none was set, the file
        /// name. Otherwise a Content-Range header is stored in rangeKey, or rangeKey is cleared
        /// when the header is absent.
        /// </summary>
        public override void ReceivedResponse(NSUrlConnection connection, NSUrlResponse response)
        {
            if (response is NSHttpUrlResponse)
            {

                NSHttpUrlResponse r = response as NSHttpUrlResponse;

                _loadingItem.statusCode = r.StatusCode;
                
                if (_loadingItem.loadingStatus == NSDownloadStatus.kReceivingContentLength)
                {
                    if (String.IsNullOrEmpty(this.nsloadingItem.fileName))
                    {
                        _loadingItem.fileName = r.SuggestedFilename;
                    }
                    _loadingItem.totalBytes = r.ExpectedContentLength;
                    _loadingItem.startSecond = DateTime.Now.TimeOfDay.TotalSeconds;

                }
                else if (r.AllHeaderFields.ContainsKey(new NSString("Content-Range")))
                {
                    _loadingItem.rangeKey = r.AllHeaderFields["Content-Range"].ToString();
                }
                else
                {
                    _loadingItem.rangeKey = String.Empty;
                }

                //观持者
                if (OnThreadDownloadHandler != null)
                { OnThreadDownloadHandler(_loadingItem); }

            }

        }


    }
}
