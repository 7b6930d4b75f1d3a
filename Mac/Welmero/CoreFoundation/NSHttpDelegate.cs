/*
 * Downloads a URL's body into memory through NSUrlConnection callbacks and writes it to a file.
 * Each stage is reported by passing one shared event-args object to a callback. ReceivedResponse
 * records the HTTP status and Content-Length first. ReceivedData keeps chunks only when that
 * status is 200. FinishedLoading saves the buffer to a ".tmp" path and then moves it onto the
 * target name. FailedWithError marks the same args object cancelled, and since the object is
 * reused, handlers also see fields left from earlier stages.
 */
namespace Welmero.CoreFoundation
{
    using MonoMac.Foundation;
    using System;
    using System.IO;

    public class NSHttpDelegate : NSUrlConnectionDelegate
    {
        public HttpDownloadDelegate OnHttpDownloadHandler;
        private string _fname;
        /// <summary>
        /// One instance is mutated in place and handed to the handler at every stage, so handlers
        /// should copy any field they need to keep.
        /// </summary>
        private NSHttpDownloadEventArgs _httpArgs;
        private NSMutableData _datas;
        /// <summary>
        /// Stays -1 until an HTTP response arrives. Data received before that is dropped, and the
        /// finish then reports "HTTP status -1".
        /// </summary>
        private int _statusCode = -1;

        public NSHttpDelegate(string fname, string url, ulong totalBytesLength)
        {
            this._fname = fname;
            this._datas = new NSMutableData();
            this._httpArgs = new NSHttpDownloadEventArgs();
            this._httpArgs.totalBytesLength = totalBytesLength;
            this._httpArgs.Filepath = fname;
            this._httpArgs.urlString = url;
        }

        public override void FailedWithError(NSUrlConnection connection, NSError error)
        {
            this._httpArgs.ErrorMsg = error.ToString();
            this._httpArgs.Cancel = true;
            this._httpArgs.DownloadStatus = NSHttpDownloadStatus.kFailedWithError;
            if (this.OnHttpDownloadHandler != null)
            {
                this.OnHttpDownloadHandler(this._httpArgs);
            }
        }

        public override void FinishedLoading(NSUrlConnection connection)
        {
            try
            {
                string path = this._fname + ".tmp";
                NSError error2;
                if (this._statusCode == 200)
                {
                    // The error output of Save is not inspected; success is judged below only by
                    // whether the .tmp file exists.
                    this._datas.Save(path, NSDataWritingOptions.FileProtectionComplete, out error2);
                }
                else
                {
                    this._httpArgs.ErrorMsg = "HTTP status " + this._statusCode;
                    this._httpArgs.DownloadStatus = NSHttpDownloadStatus.kFailedWithError;
                }
                if (this._statusCode == 200 && File.Exists(path))
                {
                    // File.Move throws if the target path already exists; that lands in the catch
                    // below, which reports kFailedWithError.
                    File.Move(path, this._fname);
                    this._httpArgs.DownloadStatus = NSHttpDownloadStatus.kFinishedloadingSuccess;
                    this._httpArgs.ErrorMsg = "Success";
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                this._httpArgs.ErrorMsg = exception.ToString();
                this._httpArgs.DownloadStatus = NSHttpDownloadStatus.kFailedWithError;
            }
            // The handler is raised whether the save succeeded or failed, so it must read
            // DownloadStatus to tell the two apart.
            if (this.OnHttpDownloadHandler != null)
            {
                this.OnHttpDownloadHandler(this._httpArgs);
            }
        }

        public override void ReceivedData(NSUrlConnection connection, NSData data)
        {
            this._httpArgs.DownloadStatus = NSHttpDownloadStatus.kReceivingData;
            if (this._statusCode == 200)
            {
                try
                {
                    this._datas.AppendData(data);
                    // Holds only this chunk's length, not a running total; a handler wanting
                    // progress must sum it across calls.
                    this._httpArgs.bytesWritten = data.Length;
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception.ToString());
                    this._httpArgs.ErrorMsg = exception.ToString();
                }
            }
            if (this.OnHttpDownloadHandler != null)
            {
                this.OnHttpDownloadHandler(this._httpArgs);
            }
        }

        public override void ReceivedResponse(NSUrlConnection connection, NSUrlResponse response)
        {
            // Non-HTTP responses leave the status at -1 and raise no event.
            if (response is NSHttpUrlResponse)
            {
                NSHttpUrlResponse response2 = response as NSHttpUrlResponse;
                this._statusCode = response2.StatusCode;
                this._httpArgs.StatusCode = response2.StatusCode;
                this._httpArgs.DownloadStatus = NSHttpDownloadStatus.kReceivingResponse;
                NSString key = new NSString("Content-Length");
                if (response2.AllHeaderFields.ContainsKey(key))
                {
                    // Without this header, the total passed to the constructor is kept.
                    string input = response2.AllHeaderFields.ValueForKey(key).ToString();
                    ulong result = 1L;
                    // A header that does not parse, such as "abc", makes TryParse set result to 0.
                    // That replaces both the preset 1 and the constructor's total.
                    ulong.TryParse(input, out result);
                    this._httpArgs.totalBytesLength = result;
                }
                if (this.OnHttpDownloadHandler != null)
                {
                    this.OnHttpDownloadHandler(this._httpArgs);
                }
            }
        }
    }

    public delegate void HttpDownloadDelegate(NSHttpDownloadEventArgs args);

    public enum NSHttpDownloadStatus
    {
        kUnknow = -1,
        kFailedWithError = 3,
        kFinishedloadingSuccess = 0,
        kReceivingData = 1,
        kReceivingResponse = 2
    }

    public enum PackageType
    {
        iPA,
        PXL,
        Deb,
        UnKnown
    }

    public enum UIDeviceFamily
    {
        iPad = 2,
        iPhone = 1,
        iPhoneAndiPad = 0,
        Unknow = -1
    }

    public delegate void UnZipEventHandler(UnzipEventArgs e);
}
