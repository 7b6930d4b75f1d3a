/*
 * Streams a local file to a URL as a multipart/form-data POST and reports progress and completion
 * through two callbacks supplied by the caller. The constructor stores the path, URL, callbacks
 * and tag. The PcPath, iPath and Tag setters copy their values into one shared progress-args
 * object and one shared completed-args object, and these same two objects are passed to every
 * callback. StartUpload writes a header built by BuildFormHeader, then the file in chunks, then a
 * closing boundary, and returns the response body. CancelUpload sets the Cancel flag on both args
 * objects, and the write loop checks that flag between chunks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Each progress callback gets this object by reference, and because it derives from
    /// CancelEventArgs, a callback can set Cancel to stop the chunk loop in StartUpload.
    /// </summary>
    public class HttpUploadProgressEventArgs : System.ComponentModel.CancelEventArgs
    {
        public long Send { get; set; }

        public long Total { get; set; }

        public string Info { get; set; }

        public string PcPath { get; set; }

        public string PhonePath { get; set; }

        public object Tag { get; set; }
    }

    public partial class HttpUploadCompletedEventArgs : System.ComponentModel.CancelEventArgs
    {
        public HttpUploadCompletedEventArgs() : this(string.Empty, false, null)
        {
        }

        public HttpUploadCompletedEventArgs(string text) : this(text, false, null)
        {
        }

        /// <summary>
        /// The other constructors chain here, so Info defaults to empty and Error to null.
        /// </summary>
        public HttpUploadCompletedEventArgs(string text, bool cancel, Exception error) : base(cancel)
        {
            Info = text;
            Error = error;
        }

        public HttpUploadCompletedEventArgs(string text, bool cancel) : this(text, cancel, null)
        {
        }

        public string Info { get; set; }

        public Exception Error { get; set; }

        public string PcPath { get; set; }

        public string PhonePath { get; set; }

        public object Tag { get; set; }
    }

    public class HttpUpload
    {
        private string mPcPath = string.Empty;

        private string mPhonePath = string.Empty;

        private string mPostUrl = string.Empty;

        private object mTag;

        private HttpUploadProgressHandler mCallBackProgress;

        private HttpUploadCompletedHandler mCallBackCompleted;

        private HttpUploadProgressEventArgs mProgressArgs = new HttpUploadProgressEventArgs();

        private HttpUploadCompletedEventArgs mCompletedArgs = new HttpUploadCompletedEventArgs();

        public string PcPath
        {
            get
            {
                return mPcPath;
            }
            set
            {
                mPcPath = value;
                mProgressArgs.PcPath = value;
                mCompletedArgs.PcPath = value;
            }
        }

        public string iPath
        {
            get
            {
                return mPhonePath;
            }
            set
            {
                mProgressArgs.PhonePath = value;
                mCompletedArgs.PhonePath = value;
                mPhonePath = value;
            }
        }
        
        public object Tag
        {
            get
            {
                return mTag;
            }
            set
            {
                mProgressArgs.Tag = value;
                mCompletedArgs.Tag = value;
                mTag = value;
            }
        }

        /// <summary>
        /// PcPath, iPath and Tag are assigned through their setters so both args objects receive
        /// the values, while the URL and callbacks are stored directly.
        /// </summary>
        public HttpUpload(string pcPath, string postUrl, HttpUploadProgressHandler callBackProgress, HttpUploadCompletedHandler callBackCompleted, string phonePath, object tag)
        {
            PcPath = pcPath;
            mPostUrl = postUrl;
            mCallBackProgress = callBackProgress;
            mCallBackCompleted = callBackCompleted;
            iPath = phonePath;
            Tag = tag;
        }

        /// <summary>
        /// The completed callback runs after success, after a cancel and after an exception. An
        /// exception is caught and stored in Error instead of propagating, and the method then
        /// returns an empty string.
        /// </summary>
        public string StartUpload()
        {
            string result = string.Empty;
            try
            {
                System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(mPostUrl));
                FileStream fileStream = new FileStream(mPcPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The boundary is "quameVik--" followed by the current tick count in lowercase
                // hex, so it changes from call to call.
                string text = "quameVik--" + DateTime.Now.Ticks.ToString("x", NumberFormatInfo.InvariantInfo);
                string header = BuildFormHeader(mPcPath, text);
                byte[] bytes = Encoding.UTF8.GetBytes(header);
                // This is the closing delimiter, and for a boundary of length B it is B + 8 bytes.
                byte[] array = Encoding.ASCII.GetBytes("\r\n--" + text + "--\r\n");
                // ContentLength must equal the exact number of bytes written: header, whole file
                // and trailer. For example, a 180-byte header, a 10,000-byte file and a 33-byte
                // trailer give 10,213, which is also reported as progress Total.
                int num = bytes.Length + (int)fileStream.Length + array.Length;
                // The buffer is capped at 8192 bytes. A 3,000-byte file gets a 3,000-byte buffer,
                // and an empty file gets a zero-length one, so the first Read returns 0 and the
                // loop body never runs.
                int num2 = (int)System.Math.Min(8192L, fileStream.Length);
                byte[] buffer = new byte[num2];
                httpWebRequest.KeepAlive = false;
                httpWebRequest.ContentType = "multipart/form-data; boundary=" + text;
                httpWebRequest.ContentLength = (long)num;
                httpWebRequest.Timeout = 1800000;
                httpWebRequest.Method = "POST";
                mProgressArgs.Total = (long)num;
                System.IO.Stream requestStream = httpWebRequest.GetRequestStream();
                int num3 = 0;
                requestStream.Write(bytes, 0, bytes.Length);
                num3 = fileStream.Read(buffer, 0, buffer.Length);
                int num4 = 0;
                // The loop stops at end of file or once Cancel has been set by CancelUpload or by
                // a progress callback.
                while (num3 > 0 && !mProgressArgs.Cancel)
                {
                    requestStream.Write(buffer, 0, num3);
                    num3 = fileStream.Read(buffer, 0, buffer.Length);
                    num4 += num3;
                    mProgressArgs.Send = (long)num4;
                    if (mCallBackProgress != null)
                    {
                        mCallBackProgress(mProgressArgs);
                    }
                }
                // The trailer is written even after a cancel, so the request body still ends with
                // the closing boundary.
                requestStream.Write(array, 0, array.Length);
                requestStream.Close();
                // After a cancel no response is read, and result stays empty.
                if (!mProgressArgs.Cancel)
                {
                    System.Net.WebResponse response = httpWebRequest.GetResponse();
                    StreamReader streamReader = new StreamReader(response.GetResponseStream());
                    result = streamReader.ReadToEnd();
                    streamReader.Close();
                    fileStream.Close();
                    httpWebRequest = null;
                    // Send is set to Total so the progress args show the upload as complete.
                    mProgressArgs.Send = mProgressArgs.Total;
                }
            }
            catch (Exception ex)
            {
                mCompletedArgs.Error = ex;
            }
            if (mCallBackCompleted != null)
            {
                mCallBackCompleted(mCompletedArgs);
            }
            return result;
        }

        public void CancelUpload()
        {
            // The progress flag is what stops the write loop, and the completed flag is what the
            // completed callback sees.
            mCompletedArgs.Cancel = true;
            mProgressArgs.Cancel = true;
        }

        /// <summary>
        /// Emits one form field named "field" with the URL-encoded value "value", then opens the
        /// file part. The header ends with a blank line so the file bytes that follow form that
        /// part's body.
        /// </summary>
        private string BuildFormHeader(string filePath, string boundary)
        {
            string[] array = new string[1]
            {
                "field"
            };
            string[] array2 = new string[1]
            {
                "value"
            };
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append("--");
                stringBuilder.Append(boundary).Append("\r\n").AppendFormat("Content-Disposition:form-data;name=\"{0}\";", array[i]).Append("\r\n\r\n");
                stringBuilder.Append(HttpUtility.UrlEncode(array2[i])).Append("\r\n");
            }
            stringBuilder.Append("--").Append(boundary).Append("\r\n");
            // Only the file name is sent, without its directory.
            stringBuilder.AppendFormat("Content-Disposition:form-data;name=\"file\";filename=\"{0}\"", Path.GetFileName(filePath)).Append("\r\n");
            stringBuilder.Append("Content-Type:application/octet-stream").Append("\r\n\r\n");
            return stringBuilder.ToString();
        }
    }
}
