/*
 * Holds one progress snapshot of a download: the request URL, target path and file name, total
 * length, bytes received so far, a speed value, and a Cancel flag that an event handler can set to
 * stop the transfer.
 */
namespace quameVik.CoreFoundation
{
    public class DownLoadEventArgs
    {

        #region Properties

        public string RequestUrl { get; }

        public string FullFilePath { get; }

        public string FileName { get; }

        public long Length { get; }

        public long ReceiveLength { get; set; }

        public long Speed { get; set; }

        public bool Cancel { get; set; }

        #endregion

        #region Constructor

        public DownLoadEventArgs(string requestUrl, string fullFilePath, string fileName, long length, long receiveLength, long speed)
        {
            RequestUrl = requestUrl;
            FullFilePath = fullFilePath;
            FileName = fileName;
            Length = length;
            ReceiveLength = receiveLength;
            Speed = speed;
        }

        /// <summary>
        /// Sets Speed to zero, so events built with this overload never report a speed.
        /// </summary>
        public DownLoadEventArgs(string requestUrl, string fullFilePath, string fileName, long length, long receiveLength) : this(requestUrl, fullFilePath, fileName, length, receiveLength, 0L)
        {

        }

        #endregion

    }
}
