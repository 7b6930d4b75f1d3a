/*
 * Downloads HTTP resources to local files and reports progress as it goes. The DownLoadFile
 * overloads feed two workers. One returns the path it wrote and drives a late-bound wait form. The
 * other returns a bool and drives an optional ProgressBar. Each worker reads the response in
 * fixed-size chunks and writes every chunk to a FileStream. After each chunk it pumps the UI
 * message loop with Application.DoEvents and raises ProgressChanged with a new DownLoadEventArgs.
 * A handler that sets Cancel ends the loop. Exceptions are caught and shown in a message box only
 * when ShowMessage is true.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Net;
using System.Web;
using System.IO;
using System.Windows.Forms;

namespace quameVik.CoreFoundation
{
    public class Http
    {

        public delegate void ProgressChangedEventHandler(object sender, DownLoadEventArgs e);

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Asks the Visual Basic Network helper whether a network connection is available; it does
        /// not contact any server.
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                return new Microsoft.VisualBasic.Devices.Network().IsAvailable;
            }
        }

        /// <summary>
        /// These string-returning overloads pass an empty file (meaning name it from the response
        /// URI) when none is given. They pass false for omitted flags, null for an omitted wait
        /// form, and a 10-second timeout.
        /// </summary>
        public string DownLoadFile(string URL)
        {
            return DownLoadFile(URL, "", false, false, null, 10);
        }
        public string DownLoadFile(string URL, object ndWaitForm)
        {
            return DownLoadFile(URL, "", false, false, System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(ndWaitForm), 10);
        }

        public string DownLoadFile(string URL, bool ShowMessage)
        {
            return DownLoadFile(URL, "", ShowMessage, false, null, 10);
        }
        public string DownLoadFile(string URL, bool ShowMessage, object ndWaitForm)
        {
            return DownLoadFile(URL, "", ShowMessage, false, System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(ndWaitForm), 10);
        }

        public string DownLoadFile(string URL, bool ShowMessage, bool AppTappInstaller)
        {
            return DownLoadFile(URL, "", ShowMessage, AppTappInstaller, null, 10);
        }
        public string DownLoadFile(string URL, bool ShowMessage, bool AppTappInstaller, object ndWaitForm)
        {
            return DownLoadFile(URL, "", ShowMessage, AppTappInstaller, System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(ndWaitForm), 10);
        }
        public string DownLoadFile(string URL, string file, bool ShowMessage, bool AppTappInstaller)
        {
            return DownLoadFile(URL, file, ShowMessage, AppTappInstaller, null, 10);
        }
        public string DownLoadFile(string URL, string file, bool ShowMessage, bool AppTappInstaller, object ndWaitForm)
        {
            return DownLoadFile(URL, file, ShowMessage, AppTappInstaller, System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(ndWaitForm), 10);
        }

        /// <summary>
        /// Returns the path written on success, "" after any caught exception, and the string
        /// "False" on cancellation. The timeout is in seconds: 10 becomes 10000 ms. A value above
        /// int.MaxValue/1000 overflows the checked multiply, which is caught and yields "".
        /// </summary>
        public string DownLoadFile(string URL, string file, bool ShowMessage, bool AppTappInstaller, object ndWaitForm, int timeout)
        {
            // Lets queued UI messages run before the request blocks this thread.
            Application.DoEvents();
            DownLoadEventArgs e = null;
            string outFileName = "";
            int n;
            WebRequest objWebRequest;
            HttpWebResponse objWebResponse;
            Stream objStream;
            Stream objFileStream;
            byte[] toBytes;
            long nStartPos = 0;
            long nSize;
            try
            {
                objWebRequest = System.Net.WebRequest.Create(URL);
                objWebRequest.Timeout = checked(timeout * 1000);

                ((HttpWebRequest)objWebRequest).AllowAutoRedirect = true;
                ((HttpWebRequest)objWebRequest).AllowWriteStreamBuffering = true;
                ((HttpWebRequest)objWebRequest).Referer = "http://" + new Uri(URL).Host;

                // Only the overloads that take AppTappInstaller can set this agent; the others pass false.
                if (AppTappInstaller)
                {
                    ((HttpWebRequest)objWebRequest).UserAgent = "AppTapp-Installer client";
                }

                // Blocks until headers arrive. A WebException from an error status or timeout
                // lands in the catch below.
                objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();
                // ContentLength is -1 when the server sends no length.
                nSize = objWebResponse.ContentLength;

                // The wait form's bar counts units of 3 KB. For example, a 3,072,000-byte body
                // gives 3,072,000 / 1024 / 3 = 1000. The property is written only when its current
                // value differs.
                if (ndWaitForm != null && Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(ndWaitForm, null, "ProgressBar1Maximum", new object[0], null, null, null), nSize / 1024.0 / 3.0, false))
                {
                    NewLateBinding.LateSet(ndWaitForm, null, "ProgressBar1Maximum", new object[] { nSize / 1024.0 / 3.0 }, null, null);
                }


                objStream = objWebResponse.GetResponseStream();

                try
                {
                    // A caller-supplied path is used as is, with only its name part kept for
                    // events. Otherwise the name is the last segment of the final response URI
                    // after any redirects. That name is appended directly to Folder.TempFolder
                    // without adding a separator.
                    if (file.Trim().Length > 0)
                    {
                        outFileName = Path.GetFileName(file);
                    }
                    else
                    {
                        outFileName = objWebResponse.ResponseUri.Segments[objWebResponse.ResponseUri.Segments.Length - 1];
                        file = Folder.TempFolder + outFileName;
                    }

                    // FileMode.Create overwrites any existing file at this path.
                    objFileStream = new FileStream(file, FileMode.Create);

                    try
                    {
                        nStartPos = 0L;

                        long loadsize=0;

                        // A 5121-byte buffer; each Read may return fewer bytes than this.
                        toBytes = new byte[5120 + 1];
                        n = objStream.Read(toBytes, 0, toBytes.Length);

                        // When ContentLength is -1, nStartPos < nSize is always false, so the loop
                        // ends on the first zero-length read.
                        while (n > 0 || nStartPos < nSize)
                        {
                            nStartPos = checked(n + nStartPos);
                            Application.DoEvents();

                            objFileStream.Write(toBytes, 0, n);

                            // Uses the same 3 KB units as the maximum. For example, 30,720 bytes
                            // gives 30,720 / 1024 / 3 = 10.
                            loadsize= checked((long)Math.Round(nStartPos / 1024.0 / 3.0));

                            if (ndWaitForm != null
                                && Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(ndWaitForm, null, "ProgressBar1Value", new object[0], null, null, null), loadsize, false))
                            {
                                NewLateBinding.LateSet(ndWaitForm, null, "ProgressBar1Value", new object[] { loadsize }, null, null);
                            }

                            // A fresh args object is built for every chunk, so Cancel does not
                            // carry over between chunks.
                            e = new DownLoadEventArgs(URL, file, outFileName, nSize, nStartPos);
                            // Copying the delegate first means an unsubscribe between the null
                            // check and the call cannot cause a null invocation.
                            ProgressChangedEventHandler obj = ProgressChanged;
                            if (obj != null)
                            {
                                obj(this, e);
                            }
                            // The finally blocks still dispose both streams on this early return.
                            // The partial file stays on disk.
                            if (e.Cancel)
                            {
                                return Conversions.ToString(false);
                            }
                            n = objStream.Read(toBytes, 0, toBytes.Length);
                            Application.DoEvents();
                        }
                    }
                    finally
                    {
                        if (objFileStream != null)
                        {
                            ((IDisposable)objFileStream).Dispose();
                        }
                    }
                }
                finally
                {
                    if (objStream != null)
                    {
                        ((IDisposable)objStream).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic Err state and then clears it. This
                // does not affect the returned value.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                if (ShowMessage)
                {
                    MessageBox.Show(ex2.Message, "系统提示!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The empty string is how callers of this overload detect failure.
                file = "";
                ProjectData.ClearProjectError();
            }
            // Either the caller's path or the temp-folder path built above.
            return file;
        }

        /// <summary>
        /// Because this overload takes two strings, DownLoadFile(url, "x") binds here and returns
        /// bool. The string-returning overload is reached only through its flag arguments. This
        /// call passes no ProgressBar and no message box.
        /// </summary>
        public bool DownLoadFile(string URL, string file)
        {
            ProgressBar Prog = null;
            return DownLoadFile(URL, file, Prog, false);
        }

        public bool DownLoadFile(string URL, string file, ProgressBar Prog)
        {
            return DownLoadFile(URL, file, Prog, false);
        }

        /// <summary>
        /// Uses a fixed 30-second timeout and ignores the timeout convention above. The ProgressBar
        /// counts raw bytes.
        /// </summary>
        public bool DownLoadFile(string URL, string file, ProgressBar Prog, bool ShowMessage)
        {
            Application.DoEvents();
            DownLoadEventArgs e = null;
            string filename = "";
            try
            {
                long nSize;
                WebRequest objWebRequest = WebRequest.Create(URL);

                ((HttpWebRequest)objWebRequest).Timeout = 30000;
                ((HttpWebRequest)objWebRequest).AllowAutoRedirect = true;
                ((HttpWebRequest)objWebRequest).AllowWriteStreamBuffering = true;
                ((HttpWebRequest)objWebRequest).Referer = "http://" + new Uri(URL).Host;

                HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();
                nSize = objWebResponse.ContentLength;
                if (Prog != null)
                {
                    // The checked cast throws OverflowException for bodies larger than
                    // int.MaxValue bytes. The catch turns that into false.
                    Prog.Maximum = checked((int)nSize);
                }

                // Only the name part is reported in events; the file is written at the full given
                // path.
                filename = Path.GetFileName(file);
                Stream objStream = objWebResponse.GetResponseStream();

                try
                {
                    Stream objFileStream = new FileStream(file, FileMode.Create);
                    try
                    {
                        long nStartPos = 0L;
                        // Reads in chunks of up to 1025 bytes.
                        byte[] toBytes = new byte[1024 + 1];
                        int n = objStream.Read(toBytes, 0, toBytes.Length);
                        // Unlike the other worker, this loop stops on the first zero-length read
                        // whatever ContentLength says.
                        while (n > 0)
                        {
                            nStartPos = checked(n + nStartPos);
                            Application.DoEvents();

                            objFileStream.Write(toBytes, 0, n);
                            if (Prog != null)
                            {
                                // Value tracks cumulative bytes. It stays within Maximum only if
                                // the server sends no more than ContentLength.
                                Prog.Value = checked((int)nStartPos);
                            }

                            DownLoadEventArgs downLoadEventArgs = new DownLoadEventArgs(URL, file, filename, nSize, nStartPos);
                            e = downLoadEventArgs;
                            ProgressChangedEventHandler obj = ProgressChanged;
                            if (obj != null)
                            {
                                obj(this, e);
                            }
                            if (e.Cancel)
                            {
                                // The finally blocks close both streams. Any bytes already written
                                // remain in the file.
                                return false;
                            }
                            n = objStream.Read(toBytes, 0, toBytes.Length);
                            Application.DoEvents();
                        }
                    }
                    finally
                    {
                        if (objFileStream != null)
                        {
                            ((IDisposable)objFileStream).Dispose();
                        }
                    }

                    // Reached only after the file stream has been disposed, so the file is
                    // complete and closed.
                    return true;

                }
                finally
                {
                    if (objStream != null)
                    {
                        ((IDisposable)objStream).Dispose();
                    }
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                if (ShowMessage)
                {
                    MessageBox.Show(ex2.Message, "系统提示!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                ProjectData.ClearProjectError();
                // Every caught failure, including an overflow or a failed file creation, is
                // reported only as false.
                return false;
            }

        }

        /// <summary>
        /// Issues a full GET rather than HEAD and returns ContentLength, which is -1 when the
        /// server does not send it. The response is closed before returning, and failures propagate
        /// to the caller.
        /// </summary>
        public long GetDownloadFileSize(string URL)
        {
            System.Net.HttpWebRequest objWebRequest;
            objWebRequest = ((System.Net.HttpWebRequest)(System.Net.WebRequest.Create(URL)));
            objWebRequest.Timeout = 10000;
            objWebRequest.AllowAutoRedirect = true;
            objWebRequest.AllowWriteStreamBuffering = true;

            objWebRequest.Referer = "http://" + new Uri(URL).Host;

            using (System.Net.HttpWebResponse objWebResponse = ((System.Net.HttpWebResponse)(objWebRequest.GetResponse())))
            {
                return objWebResponse.ContentLength;
            }
        }
    }
}
