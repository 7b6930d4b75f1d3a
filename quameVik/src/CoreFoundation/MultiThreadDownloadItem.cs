/*
 * Downloads one HTTP resource in parallel byte ranges. Each range is written into a shared
 * temporary file, and each range's received length is kept in a config file so the download can be
 * reloaded and continued. BeginDownload runs PrepareForMergeConfigFile on a background thread; it
 * probes the URLs, creates or loads the config, opens both files and starts one DownloadFile
 * worker per unfinished range. Each worker repeats DownloadData, which streams into the temp file
 * under syncObj. An 800 ms timer drives PrintSpeed, which reports speed and raises the progress,
 * completed or stopped events, and runs MergeThread to restart slow ranges on a finished range's
 * URL. Pause, CancelDownload and Dispose set Cancel and abort the threads.
 */
namespace quameVik.CoreFoundation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Timers;
    using System.Web;

    public partial class MultiThreadDownloadItem : IDisposable
    {
        /// <summary>
        /// Description of the item: name, file path, URL list, cookies, resource size and the
        /// single-thread choice.
        /// </summary>
        private MultiThreadDownloadItemInfo itemInfo;
        /// <summary>
        /// Shared progress object passed to every event; holds the range list. It is created lazily
        /// by PrepareForMergeConfigFile or UpdateConfigFile.
        /// </summary>
        private MultiThreadDownloadEventArgs mainInfo;
        /// <summary>
        /// Write stream on mainInfo.ConfigPath; receives each range's received length and, from
        /// MergeThread, the whole config.
        /// </summary>
        private FileStream fsPatchFile;
        /// <summary>
        /// Write stream on mainInfo.TempPath; every worker writes its range into it at From +
        /// ReceiveLength.
        /// </summary>
        private FileStream fsTmpFile;
        /// <summary>
        /// Runs PrepareForMergeConfigFile. IsStop and PrintSpeed wait for it to reach Stopped
        /// before reporting completion or stop.
        /// </summary>
        private Thread threadMainDownload;
        /// <summary>
        /// Maps range index to its worker thread. Workers remove their own entry on exit, so an
        /// empty map means no worker is registered.
        /// </summary>
        private Dictionary<int, Thread> dicThread;
        /// <summary>
        /// Keyed by URL. Count is raised for each response received while isStop is true;
        /// ListSubThread collects the ranges that got a response on that URL.
        /// </summary>
        private Dictionary<string, RefObj> dicWebResponse;
        /// <summary>
        /// True from worker start until the stopwatch passes timeout seconds (cleared in
        /// PrintSpeed); only during that window do responses raise a URL's Count.
        /// </summary>
        private bool isStop;
        /// <summary>
        /// Retry limit per range, checked against RetryCount in DownloadFile.
        /// </summary>
        private int retry;
        /// <summary>
        /// Seconds; used as the request timeout (times 1000 ms) and as the length of the isStop
        /// window.
        /// </summary>
        private int timeout;
        /// <summary>
        /// Stopwatch milliseconds at the start of the current speed sample.
        /// </summary>
        private long costTime1;
        /// <summary>
        /// Bytes written since costTime1; reset together with it.
        /// </summary>
        private long tmpTotalSize;
        /// <summary>
        /// Set by Pause, so PrintSpeed takes its stopped branch instead of the progress branch.
        /// </summary>
        private bool stop;
        /// <summary>
        /// Lets the stopped branch of PrintSpeed raise DownloadCompleted once per run; reset when a
        /// run starts.
        /// </summary>
        private bool end;
        /// <summary>
        /// Guards the shared temp and config streams, plus dicWebResponse, dicMergeId and
        /// removeList updates from workers.
        /// </summary>
        private object syncObj;
        private Stopwatch timeWatch;
        private System.Timers.Timer timer;
        /// <summary>
        /// Maps a slow range index to the finished range index whose URL it should take.
        /// RegisterMergeThread fills it, MergeThread drains it, and while it is not empty IsStop
        /// returns false.
        /// </summary>
        private Dictionary<int, int> dicMergeId;
        /// <summary>
        /// Range indexes already chosen for a merge in this run; keeps a range from being queued
        /// twice.
        /// </summary>
        private List<int> removeList;
        internal event MultiThreadDownloadItemInfoHandler ItemInfoCreated;
        internal event MultiThreadDownloadItemHandler DownloadStopped;
        internal event MultiThreadDownloadItemHandler DownloadStarted;
        internal event MultiThreadDownloadHandler DownloadProgress;
        internal event MultiThreadDownloadCompletedHandler DownloadCompleted;

        public MultiThreadDownloadItemInfo ItemInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.itemInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.itemInfo = value;
            }
        }

        internal MultiThreadDownloadEventArgs MainInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mainInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mainInfo = value;
            }
        }

        /// <summary>
        /// Sets retry to 2 and timeout to 30 s, then stores the item and builds the progress timer.
        /// Removing the handler before adding it leaves exactly one subscription.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MultiThreadDownloadItem(MultiThreadDownloadItemInfo itemInfo)
        {
            this.dicThread = new Dictionary<int, Thread>();
            this.dicWebResponse = new Dictionary<string, RefObj>();
            this.retry = 2;
            this.timeout = 30;
            this.syncObj = new object();
            this.timeWatch = new Stopwatch();
            this.dicMergeId = new Dictionary<int, int>();
            this.removeList = new List<int>();
            RegisterItem(this);
            this.itemInfo = itemInfo;
            this.timer = new System.Timers.Timer();
            this.timer.Interval = 800;
            this.timer.Elapsed -= new ElapsedEventHandler(this.timer_Elapsed);
            this.timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
        }

        /// <summary>
        /// Each tick hands the shared progress object to PrintSpeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.PrintSpeed(this.mainInfo);
        }

        /// <summary>
        /// True only when no merge is pending, the setup thread has stopped and no worker is
        /// registered. Pending merges count as running work, because MergeThread starts new workers
        /// for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsStop()
        {
            if (this.dicMergeId.Count > 0)
            {
                return false;
            }
            if (this.threadMainDownload.ThreadState != System.Threading.ThreadState.Stopped)
            {
                return false;
            }
            if (this.dicThread.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the total bytes received across all ranges, e.g. ranges with 100 and 250 bytes
        /// give 350; PrintSpeed stores it as ReceiveSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long GetCompletedSpeed()
        {
            long num2 = 0L;
            foreach (MultiThreadDownloadSubThreadInfo mtdsti in this.mainInfo.SubThreadInfos)
            {
                num2 += mtdsti.ReceiveLength;
            }
            return num2;
        }

        /// <summary>
        /// Stops the timer on entry and restarts it only while the download is still running, so
        /// ticks end once completion or stop has been reported. Speed is bytes per second over the
        /// current sample, e.g. 300000 bytes in 1500 ms gives 200000. LeftTime is the remaining
        /// bytes divided by Speed, e.g. 1000000 left at 200000 gives 5, and -1 when no speed is
        /// known.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrintSpeed(MultiThreadDownloadEventArgs a)
        {
            this.timer.Stop();
            long costTime = this.timeWatch.ElapsedMilliseconds - this.costTime1;
            // Once total elapsed time passes timeout seconds, new responses no longer raise any
            // URL's Count, so later retries in DownloadFile give up sooner.
            if (this.timeWatch.ElapsedMilliseconds > (this.timeout * 1000))
            {
                this.isStop = false;
            }
            a.ReceiveSize = this.GetCompletedSpeed();
            // With no elapsed time in the sample, Speed keeps its previous value.
            if (costTime > 0L)
            {
                a.Speed = (this.tmpTotalSize * 1000L) / costTime;
            }
            if (a.Speed > 0L)
            {
                a.LeftTime = (a.ResourceSize - a.ReceiveSize) / a.Speed;
            }
            else
            {
                a.LeftTime = -1L;
            }
            // Starts a new sample after more than 3 s, so Speed reflects recent throughput rather
            // than the whole run.
            if (costTime > 3000L)
            {
                this.costTime1 = this.timeWatch.ElapsedMilliseconds;
                this.tmpTotalSize = 0L;
            }

            if (!this.stop)
            {
                // Nothing left running: the files are closed and DownloadCompleted is raised, and
                // the timer is left stopped.
                if (this.IsStop())
                {
                    this.CloseFileStream();
                    this.timeWatch.Stop();
                    if (this.DownloadCompleted != null)
                    {
                        this.DownloadCompleted(this, a);
                    }
                    Common.Log(StringResource.GetMessage(184280) + this.MainInfo.FilePath);
                }
                else
                {
                    // Pending merges are started before the timer is restarted, so the next IsStop
                    // check sees the new workers.
                    this.MergeThread();
                    this.timer.Start();
                    if (this.DownloadProgress != null)
                    {
                        this.DownloadProgress(this, a);
                    }
                }
            }
            else
            {
                // After Pause, the stopped event fires only when every worker and the setup thread
                // have reached Stopped; until then the timer keeps polling.
                try
                {
                    bool allStopped = true;
                    lock (this.dicThread)
                    {
                        foreach (Thread same in this.dicThread.Values)
                        {
                            if (same.ThreadState != System.Threading.ThreadState.Stopped)
                            {
                                allStopped = false;
                                break;
                            }
                        }
                    }
                    if (allStopped && (this.threadMainDownload.ThreadState == System.Threading.ThreadState.Stopped))
                    {
                        this.CloseFileStream();
                        this.timeWatch.Stop();
                        if (this.DownloadStopped != null)
                        {
                            this.DownloadStopped(this);
                        }
                    }
                    else
                    {
                        this.timer.Start();
                    }
                }
                catch
                {
                }
                // Raised in the stopped branch whether or not the threads have finished yet; end
                // limits it to once per run.
                if ((this.DownloadCompleted != null) && !this.end)
                {
                    this.end = true;
                    this.DownloadCompleted(this, a);
                }
                Common.Log(StringResource.GetMessage(184244) + this.MainInfo.FilePath);
            }
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Escapes only the path form of the URL; both request builders pass the result to Uri with
        /// true, so it is not escaped a second time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string UrlEncode(string url)
        {
            return HttpUtility.UrlPathEncode(url);
        }

        /// <summary>
        /// Probes a URL with redirects followed and returns its ContentLength. It returns -1 for an
        /// unknown or zero length, and 0 when the request fails or the content type matches the
        /// resource-defined rejected type. It may also rename the item from the final URL or the
        /// Content-Disposition header, and may replace url with the final URI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long URLRedirection(ref string url, string fileName)
        {
            long num2 = 0L;
            try
            {
                HttpWebRequest objWebReq = null;
                HttpWebResponse objResponse = null;
                Uri uri = new Uri(this.UrlEncode(url), true);
                objWebReq = WebRequest.Create(uri) as HttpWebRequest;
                objWebReq.Timeout = this.timeout * 1000;
                objWebReq.AllowAutoRedirect = true;
                objWebReq.UserAgent = StringResource.GetMessage(184322);
                if (this.ItemInfo.Cookies.Count > 0)
                {
                    objWebReq.CookieContainer = new CookieContainer();
                    foreach (KeyValuePair<string, string> pair in this.ItemInfo.Cookies)
                    {
                        objWebReq.CookieContainer.Add(uri, new Cookie(pair.Key, pair.Value));
                    }
                }
                objResponse = objWebReq.GetResponse() as HttpWebResponse;
                if (objResponse.ContentType.ToLower() == StringResource.GetMessage(184426))
                {
                    Common.Log(StringResource.GetMessage(184448));
                }
                else
                {
                    num2 = objResponse.ContentLength;
                    // The caller treats 0 as failure, so a zero length is turned into -1 (unknown
                    // size). An unknown size later forces single-threaded download.
                    if (num2 == 0L)
                    {
                        num2 = -1L;
                    }
                    // Compares the item's current extension with the extension of the final path
                    // after redirects.
                    string tmpFileName = Path.GetExtension(this.itemInfo.Name).ToLower();
                    string extension = Path.GetExtension(objResponse.ResponseUri.AbsolutePath).ToLower();
                    if (string.IsNullOrEmpty(extension))
                    {
                        string disposition = objResponse.Headers.Get(StringResource.GetMessage(184504));
                        if (disposition != null)
                        {
                            // Takes a parameter value from the disposition header;
                            // Path.GetFileName keeps only the last path segment.
                            string retFileName = Path.GetFileName(Utility.GetParamValueFromQuery(StringResource.GetMessage(184546), disposition, StringResource.GetMessage(184566), true));
                            // Rejects empty names and names made only of dots.
                            if ((retFileName.Length > 0) && (retFileName.Trim('.').Length > 0))
                            {
                                this.itemInfo.Name = retFileName;
                                // The item's file path is copied again after the rename, so the
                                // progress object matches the new name.
                                this.mainInfo.FilePath = this.itemInfo.FilePath;
                            }
                        }
                    }
                    else if (tmpFileName != extension)
                    {
                        // The final path differs in extension, so its decoded last segment becomes
                        // the new name.
                        string tmpName = Path.GetFileName(HttpUtility.UrlDecode(objResponse.ResponseUri.AbsolutePath));
                        if (tmpName.Length > 0)
                        {
                            this.itemInfo.Name = tmpName;
                            this.mainInfo.FilePath = this.itemInfo.FilePath;
                        }
                    }
                    try
                    {
                        string str5 = objResponse.ResponseUri.AbsoluteUri;
                        // url is replaced only when it contains the resource-defined marker and
                        // the final URI differs case-insensitively. Because url is passed by ref,
                        // PrepareMergeItemInfo sees the change.
                        if ((str5.Length > 0) && url.Contains(StringResource.GetMessage(184572)) && (string.Compare(url, str5, true) != 0))
                        {
                            url = str5;
                        }
                    }
                    catch (Exception exception2)
                    {
                        Common.Log(exception2.ToString() + StringResource.GetMessage(184598) + url);
                    }
                }
                objResponse.Close();
                objWebReq.Abort();
            }
            catch (Exception exception)
            {
                Common.Log(exception.ToString() + StringResource.GetMessage(184604) + url);
            }
            return num2;
        }

        /// <summary>
        /// Closes and clears both streams. When IsDelete is set by CancelDownload, the temp and
        /// config files are also deleted. Any failure is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseFileStream()
        {
            try
            {
                if (this.fsTmpFile != null)
                {
                    this.fsTmpFile.Close();
                    this.fsTmpFile = null;
                }
                if (this.fsPatchFile != null)
                {
                    this.fsPatchFile.Close();
                    this.fsPatchFile = null;
                }
                if (this.mainInfo.IsDelete)
                {
                    File.Delete(this.mainInfo.TempPath);
                    File.Delete(this.mainInfo.ConfigPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// OpenOrCreate keeps bytes already on disk, so a reloaded config can resume into the same
        /// temp file. If opening fails, the streams stay null, the first write in a worker fails
        /// and that attempt ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitialCreateFile()
        {
            try
            {
                this.fsTmpFile = new FileStream(this.mainInfo.TempPath, FileMode.OpenOrCreate, FileAccess.Write);
                this.fsPatchFile = new FileStream(this.mainInfo.ConfigPath, FileMode.OpenOrCreate, FileAccess.Write);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes at the range's own position, e.g. From 1048576 with ReceiveLength 8192 writes at
        /// 1056768. Seek and Write share one stream across workers, so they must happen together
        /// under syncObj. ReceiveLength grows afterwards, so the next chunk lands right after this
        /// one; a zero size writes nothing and still returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteDataToTmpFile(MultiThreadDownloadSubThreadInfo info, byte[] buffer, int startIndex, int size)
        {
            try
            {
                object obj2 = this.syncObj;
                object obj3 = obj2;
                Monitor.Enter(obj2);
                try
                {
                    this.fsTmpFile.Seek(info.From + info.ReceiveLength, SeekOrigin.Begin);
                    this.fsTmpFile.Write(buffer, startIndex, size);
                }
                finally
                {
                    Monitor.Exit(obj3);
                }
                info.ReceiveLength += size;
                this.tmpTotalSize += size;
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Stores the range's ReceiveLength as 8 bytes at info.OffSet plus three 8-byte slots, e.g.
        /// OffSet 100 writes bytes 124 to 131 of the config file. This is what lets a reloaded
        /// config know how far each range got.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WritePatchFileToConfigFile(MultiThreadDownloadSubThreadInfo info)
        {
            try
            {
                object obj2 = this.syncObj;
                object obj3 = obj2;
                Monitor.Enter(obj2);
                try
                {
                    byte[] buffer = BitConverter.GetBytes(info.ReceiveLength);
                    this.fsPatchFile.Seek(info.OffSet + (buffer.Length * 3), SeekOrigin.Begin);
                    this.fsPatchFile.Write(buffer, 0, buffer.Length);
                }
                finally
                {
                    Monitor.Exit(obj3);
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Reloads the config and points every range at the first non-empty URL key in listUrls,
        /// then saves. Returns false, with nothing saved, when no key is non-empty. Streams are
        /// closed first so this item's open config stream is not held during reload and save;
        /// PrepareForMergeConfigFile reopens them afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateConfigFile(List<KeyValuePair<string, string>> listUrls)
        {
            if (this.mainInfo == null)
            {
                this.mainInfo = new MultiThreadDownloadEventArgs();
                this.mainInfo.FilePath = this.itemInfo.FilePath;
                this.mainInfo.IsSingleThread = this.itemInfo.IsSingleThread;
            }
            this.CloseFileStream();
            this.mainInfo.LoadConfig();
            string url = "";
            foreach (KeyValuePair<string, string> pair in listUrls)
            {
                if (url.Length == 0)
                {
                    url = pair.Key;
                }
            }
            if (url.Length == 0)
            {
                return false;
            }
            foreach (MultiThreadDownloadSubThreadInfo mtdsti in this.mainInfo.SubThreadInfos)
            {
                mtdsti.Url = url;
            }
            this.mainInfo.SaveConfig();
            return true;
        }

        /// <summary>
        /// One download attempt for a range; returns true only if the range ends up complete and
        /// the download was not cancelled. Bytes flow through WriteDataToTmpFile, and progress
        /// reaches the config file through WritePatchFileToConfigFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DownloadData(MultiThreadDownloadSubThreadInfo info)
        {
            bool flag = false;
            HttpWebRequest objWebReq = null;
            HttpWebResponse objResponse = null;
            Stream responseStream = null;
            long unsavedSize = 0L;
            try
            {
                try
                {
                    Uri uri = new Uri(this.UrlEncode(info.Url), true);
                    objWebReq = WebRequest.Create(uri) as HttpWebRequest;
                    objWebReq.Timeout = this.timeout * 1000;
                    objWebReq.AllowAutoRedirect = true;
                    objWebReq.AllowWriteStreamBuffering = true;
                    objWebReq.KeepAlive = true;
                    objWebReq.UserAgent = StringResource.GetMessage(184610);
                    objWebReq.Accept = StringResource.GetMessage(184814);
                    objWebReq.Headers.Add(StringResource.GetMessage(184998), StringResource.GetMessage(185032));
                    objWebReq.Headers.Add(StringResource.GetMessage(185070), StringResource.GetMessage(185104));
                    objWebReq.Headers.Add(StringResource.GetMessage(185136), StringResource.GetMessage(185168));
                    objWebReq.Referer = info.ReferenceUrl;
                    if (this.itemInfo.Cookies.Count > 0)
                    {
                        objWebReq.CookieContainer = new CookieContainer();
                        foreach (KeyValuePair<string, string> pair in this.itemInfo.Cookies)
                        {
                            objWebReq.CookieContainer.Add(uri, new Cookie(pair.Key, pair.Value));
                        }
                    }
                    // Bounded ranges request only what is still missing, e.g. From 0, To 499999,
                    // ReceiveLength 120000 asks for 120000-499999, so a retry resumes. When To is
                    // not positive, no Range header is sent.
                    if (info.To > 0L)
                    {
                        objWebReq.AddRange(info.From + info.ReceiveLength, info.To);
                    }
                    objResponse = objWebReq.GetResponse() as HttpWebResponse;
                    responseStream = objResponse.GetResponseStream();

                    // Under syncObj, during the isStop window, the response is counted for this
                    // URL. The range joins the URL's list whenever an entry exists; DownloadFile
                    // compares the two when deciding whether to retry.
                    object obj2 = this.syncObj;
                    object obj3 = obj2;
                    Monitor.Enter(obj2);
                    try
                    {
                        if (this.isStop)
                        {
                            if (this.dicWebResponse.ContainsKey(info.Url))
                            {
                                this.dicWebResponse[info.Url].Count++;
                            }
                            else
                            {
                                RefObj obj4 = new RefObj();
                                obj4.Count = 1;
                                this.dicWebResponse.Add(info.Url, obj4);
                            }
                        }
                        if (this.dicWebResponse.ContainsKey(info.Url))
                        {
                            this.dicWebResponse[info.Url].ListSubThread.Add(info);
                        }
                    }
                    finally
                    {
                        Monitor.Exit(obj3);
                    }

                    // Progress goes to the config after more than 51200 unsaved bytes. With full
                    // 8192-byte reads that is every 7th read: 7 × 8192 = 57344, while 6 reads give
                    // only 49152.
                    long maxUnsavedSize = 51200L;
                    byte[] buffer = new byte[8192];
                    int readSize = 0;
                    int waitCount = 0;
                    do
                    {
                        readSize = responseStream.Read(buffer, 0, buffer.Length);
                        if (!this.WriteDataToTmpFile(info, buffer, 0, readSize))
                        {
                            break;
                        }
                        unsavedSize += readSize;
                        if (unsavedSize > maxUnsavedSize)
                        {
                            bool saved = this.WritePatchFileToConfigFile(info);
                            unsavedSize = 0L;
                            if (!saved)
                            {
                                break;
                            }
                        }
                        if (info.MainInfo.Cancel)
                        {
                            break;
                        }
                        // An empty read waits 50 ms, up to 200 times (about 10 s), before the
                        // attempt ends.
                        if (readSize == 0)
                        {
                            if (waitCount >= 200)
                            {
                                break;
                            }
                            waitCount++;
                            Thread.Sleep(50);
                        }
                    }
                    while (!info.IsCompleted || ((readSize != 0) && (info.To < 0L)));
                }
                catch (WebException webException)
                {
                    Common.Log(StringResource.GetMessage(185218) + webException.ToString());
                }
                catch (Exception exception)
                {
                    Common.Log(StringResource.GetMessage(185260) + exception.ToString());
                }
            }
            finally
            {
                // Any progress not yet saved is flushed even when the attempt failed, so a reload
                // does not re-download saved bytes. CompleteTime is stamped only on a successful,
                // uncancelled finish.
                if (unsavedSize > 0L)
                {
                    this.WritePatchFileToConfigFile(info);
                }
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                if (objResponse != null)
                {
                    objResponse.Close();
                }
                if (!info.MainInfo.Cancel && info.IsCompleted)
                {
                    flag = true;
                    info.CompleteTime = DateTime.Now;
                }
            }
            return flag;
        }

        /// <summary>
        /// Worker body; p is the range index. It retries DownloadData until success, cancel,
        /// RetryCount reaching retry, or a failed URL check. It always removes itself from
        /// dicThread when the loop ends, which is what IsStop waits for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadFile(object p)
        {
            try
            {
                int index = Convert.ToInt32(p);
                MultiThreadDownloadSubThreadInfo info = this.mainInfo.SubThreadInfos[index];
                while (true)
                {
                    bool flag = this.DownloadData(info);
                    if (flag)
                    {
                        // A finished range leaves the URL's list and offers its URL to a slow
                        // range through RegisterMergeThread.
                        if (this.dicWebResponse.ContainsKey(info.Url) && this.dicWebResponse[info.Url].ListSubThread.Contains(info))
                        {
                            this.dicWebResponse[info.Url].ListSubThread.Remove(info);
                        }
                        this.RegisterMergeThread(index, info.Url);
                        break;
                    }
                    if (this.mainInfo.Cancel || (info.RetryCount >= this.retry))
                    {
                        break;
                    }
                    // Retrying stops when the URL never produced a counted response, or when more
                    // ranges got responses on it than the isStop window counted.
                    if (!this.dicWebResponse.ContainsKey(info.Url) || (this.dicWebResponse[info.Url].ListSubThread.Count > this.dicWebResponse[info.Url].Count))
                    {
                        if (this.dicWebResponse.ContainsKey(info.Url) && this.dicWebResponse[info.Url].ListSubThread.Contains(info))
                        {
                            this.dicWebResponse[info.Url].ListSubThread.Remove(info);
                        }
                        break;
                    }
                    info.RetryCount++;
                    Thread.Sleep(200);
                }
                lock (this.dicThread)
                {
                    if (this.dicThread.ContainsKey(index))
                    {
                        this.dicThread.Remove(index);
                    }
                }
            }
            catch (Exception exception)
            {
                Common.Log(StringResource.GetMessage(185302) + exception.ToString());
            }
        }

        /// <summary>
        /// Called by a worker whose range just finished. After a 0.2 s pause, it picks the
        /// unfinished range with the lowest Thruput that is not already queued. It skips ranges on
        /// the same URL (case-insensitive) when that URL has a response entry. It queues that range
        /// to take this worker's URL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterMergeThread(int currentThreadId, string currentUrl)
        {
            Common.Log(StringResource.GetMessage(185324) + currentThreadId);
            Utility.WaitSeconds(0.2);
            object obj2 = this.syncObj;
            Monitor.Enter(obj2);
            try
            {
                int slowThreadId = -1;
                double slowThreadSpeed = -1.0;
                // The scan runs from the last index down, and only a strictly lower Thruput
                // replaces the pick, so ties keep the higher index. For example, range 2 at 40 and
                // range 3 at 15 give range 3.
                for (int num = this.mainInfo.SubThreadInfos.Count - 1; num >= 0; num--)
                {
                    MultiThreadDownloadSubThreadInfo info2 = this.mainInfo.SubThreadInfos[num];
                    if (info2.IsCompleted || this.dicMergeId.ContainsKey(num) || ((string.Compare(info2.Url, currentUrl, true) == 0) && this.dicWebResponse.ContainsKey(info2.Url)))
                    {
                        continue;
                    }
                    double thruput = info2.Thruput;
                    if ((slowThreadId == -1) || (slowThreadSpeed > thruput))
                    {
                        slowThreadId = num;
                        slowThreadSpeed = thruput;
                    }
                }
                if (slowThreadId != -1)
                {
                    Common.Log(string.Format(StringResource.GetMessage(185338), currentThreadId, slowThreadId));
                    if (!this.removeList.Contains(slowThreadId))
                    {
                        this.removeList.Add(slowThreadId);
                        this.dicMergeId.Add(slowThreadId, currentThreadId);
                    }
                }
            }
            finally
            {
                Monitor.Exit(obj2);
            }
        }

        /// <summary>
        /// Runs on the timer thread from PrintSpeed. For each queued pair, it stops the slow
        /// range's worker and gives that range the finished range's URL and referer. It saves the
        /// config and starts a new worker on the same index, which resumes at From + ReceiveLength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MergeThread()
        {
            try
            {
                if (this.dicMergeId.Count == 0)
                {
                    return;
                }
                // The pending merges are copied out and the map cleared, so pairs added during
                // this pass wait for the next tick.
                Queue<KeyValuePair<int, int>> queue = new Queue<KeyValuePair<int, int>>();
                foreach (int key in this.dicMergeId.Keys)
                {
                    KeyValuePair<int, int> pair = new KeyValuePair<int, int>(key, this.dicMergeId[key]);
                    if (!queue.Contains(pair))
                    {
                        queue.Enqueue(pair);
                    }
                }
                this.dicMergeId.Clear();
                while (queue.Count > 0)
                {
                    KeyValuePair<int, int> item = queue.Dequeue();
                    // Pairs with an index outside the range list, a null entry or an already
                    // completed target are dropped.
                    if ((item.Key >= this.mainInfo.SubThreadInfos.Count) || (item.Value >= this.mainInfo.SubThreadInfos.Count))
                    {
                        continue;
                    }
                    MultiThreadDownloadSubThreadInfo source = this.mainInfo.SubThreadInfos[item.Value];
                    MultiThreadDownloadSubThreadInfo target = this.mainInfo.SubThreadInfos[item.Key];
                    if ((source == null) || (target == null) || target.IsCompleted)
                    {
                        continue;
                    }
                    Common.Log(StringResource.GetMessage(185364) + source.Url + StringResource.GetMessage(185390) + target.Url);
                    Thread same = null;
                    lock (this.dicThread)
                    {
                        this.dicThread.TryGetValue(item.Key, out same);
                    }
                    if (same != null)
                    {
                        Common.Log(string.Format(StringResource.GetMessage(185414), item.Key));
                        try
                        {
                            if (same.ThreadState != System.Threading.ThreadState.Stopped)
                            {
                                same.Abort();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Waits up to 5 s, polling every 0.2 s, for the aborted worker to stop; on
                        // timeout it logs and carries on.
                        DateTime now = DateTime.Now;
                        bool flag = true;
                        while (same.ThreadState != System.Threading.ThreadState.Stopped)
                        {
                            TimeSpan span = DateTime.Now.Subtract(now);
                            if (span.TotalSeconds >= 5.0)
                            {
                                flag = false;
                                break;
                            }
                            Utility.WaitSeconds(0.2);
                        }
                        if (!flag)
                        {
                            Common.Log(string.Format(StringResource.GetMessage(185436), item.Key));
                        }
                        lock (this.dicThread)
                        {
                            this.dicThread.Remove(item.Key);
                        }
                    }
                    target.Url = source.Url;
                    target.ReferenceUrl = source.ReferenceUrl;
                    lock (this.syncObj)
                    {
                        // The whole config is rewritten through the shared config stream under
                        // syncObj, so the new URL survives a reload.
                        this.mainInfo.WriteConfig(this.fsPatchFile);
                    }
                    // The new worker is registered in dicThread before it starts, so IsStop never
                    // sees the range as idle.
                    Thread thread = new Thread(new ParameterizedThreadStart(this.DownloadFile));
                    thread.IsBackground = true;
                    lock (this.dicThread)
                    {
                        this.dicThread.Add(item.Key, thread);
                    }
                    Common.Log(string.Format(StringResource.GetMessage(185458), item.Key));
                    thread.Start(item.Key);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Setup thread body. It resets run state, starts the stopwatch and timer, and raises
        /// DownloadStarted when ItemInfo.DownloadJPG() returns true. It then builds or loads the
        /// config and starts workers for every unfinished range. An early return leaves dicThread
        /// empty, so the next tick's IsStop finds nothing running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareForMergeConfigFile()
        {
            try
            {
                Common.Log(StringResource.GetMessage(185482) + this.itemInfo.Name);
                if (this.mainInfo == null)
                {
                    this.mainInfo = new MultiThreadDownloadEventArgs();
                }
                this.mainInfo.FilePath = this.itemInfo.FilePath;
                this.mainInfo.IsSingleThread = this.itemInfo.IsSingleThread;
                this.mainInfo.Cancel = false;
                this.mainInfo.IsDelete = false;
                this.itemInfo.Status = TaskState.Download;
                this.costTime1 = 0L;
                this.tmpTotalSize = 0L;
                this.timeWatch.Reset();
                this.timeWatch.Start();
                this.timer.Start();
                this.stop = false;
                this.end = false;
                if (this.ItemInfo.DownloadJPG() && (this.DownloadStarted != null))
                {
                    this.DownloadStarted(this);
                }

                bool configCreated = false;
                // A new config is built, after deleting leftover files and probing the URLs, when
                // the item was never created or its config is missing. A loaded config with no
                // ranges is deleted, so the next pass takes the create branch.
                while (true)
                {
                    if (!this.itemInfo.FileCreate || !File.Exists(this.mainInfo.ConfigPath))
                    {
                        try
                        {
                            if (File.Exists(this.mainInfo.TempPath))
                            {
                                File.Delete(this.mainInfo.TempPath);
                            }
                            if (File.Exists(this.mainInfo.ConfigPath))
                            {
                                File.Delete(this.mainInfo.ConfigPath);
                            }
                        }
                        catch
                        {
                        }
                        if (!this.PrepareMergeItemInfo())
                        {
                            return;
                        }
                        Common.Log(StringResource.GetMessage(185522));
                        // NewInstance builds the ranges from the probed size and URL list.
                        // SaveConfig writes them, and FileCreate marks the item so later runs
                        // reload instead of rebuilding.
                        this.mainInfo.NewInstance(this.itemInfo.ResourceSize, this.itemInfo.ListUrl);
                        this.mainInfo.SaveConfig();
                        this.itemInfo.FileCreate = true;
                        if (this.ItemInfoCreated != null)
                        {
                            this.ItemInfoCreated(this.itemInfo);
                        }
                        configCreated = true;
                        break;
                    }
                    this.mainInfo.LoadConfig();
                    if (this.mainInfo.SubThreadInfos.Count != 0)
                    {
                        break;
                    }
                    if (File.Exists(this.mainInfo.ConfigPath))
                    {
                        File.Delete(this.mainInfo.ConfigPath);
                    }
                }
                // A reloaded single-URL config whose first range uses a different URL than the
                // item is repointed to the item's URL list.
                if (!configCreated && (this.itemInfo.ListUrl.Count == 1) && (this.mainInfo.SubThreadInfos.Count > 0) && (this.mainInfo.SubThreadInfos[0].Url != this.itemInfo.Url))
                {
                    this.UpdateConfigFile(this.itemInfo.ListUrl);
                }

                this.InitialCreateFile();
                this.dicThread.Clear();
                this.dicWebResponse.Clear();
                this.dicMergeId.Clear();
                this.removeList.Clear();
                // Opens the response-counting window that DownloadData and DownloadFile rely on.
                this.isStop = true;
                bool flag = true;
                // Every unfinished range gets a thread, and all are registered in dicThread before
                // any starts. Each thread receives its index as p.
                for (int i = 0; i < this.mainInfo.SubThreadInfos.Count; i++)
                {
                    MultiThreadDownloadSubThreadInfo mtdsti = this.mainInfo.SubThreadInfos[i];
                    if (!mtdsti.IsCompleted)
                    {
                        Thread thread = new Thread(new ParameterizedThreadStart(this.DownloadFile));
                        thread.IsBackground = true;
                        this.dicThread.Add(i, thread);
                        flag = false;
                    }
                }
                Common.Log(StringResource.GetMessage(185570) + this.dicThread.Count);
                if (!flag)
                {
                    foreach (KeyValuePair<int, Thread> pair2 in this.dicThread)
                    {
                        pair2.Value.Start(pair2.Key);
                    }
                }
                else
                {
                    // Nothing is left to download, so the next tick sees no workers and reports
                    // completion.
                    this.timer.Start();
                }
            }
            catch (Exception exception)
            {
                Common.Log(exception.ToString());
            }
        }

        /// <summary>
        /// Probes URLs from last to first. The first one returning a nonzero length, including -1
        /// for unknown, sets ResourceSize and ends the search. Failing URLs are removed while more
        /// than one remains. Returns false when none answered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PrepareMergeItemInfo()
        {
            bool flag = false;
            for (int num = this.itemInfo.ListUrl.Count - 1; num >= 0; num--)
            {
                string url = this.itemInfo.ListUrl[num].Key;
                long num3 = this.URLRedirection(ref url, this.itemInfo.ListUrl[num].Value);
                Common.Log(StringResource.GetMessage(185636) + num3);
                if (url != this.itemInfo.ListUrl[num].Key)
                {
                    this.itemInfo.ListUrl[num] = new KeyValuePair<string, string>(url, this.itemInfo.ListUrl[num].Value);
                }
                if (num3 != 0L)
                {
                    this.itemInfo.ResourceSize = num3;
                    flag = true;
                    break;
                }
                if (this.itemInfo.ListUrl.Count > 1)
                {
                    this.itemInfo.ListUrl.RemoveAt(num);
                }
            }
            // Single-threaded mode is forced when more than one URL remains or the size is
            // unknown. For example, three URLs where the last fails and the middle returns 5000000
            // leave two URLs, so single-thread is chosen.
            if ((this.itemInfo.ListUrl.Count > 1) || (this.itemInfo.ResourceSize < 0L))
            {
                this.itemInfo.IsSingleThread = true;
                this.mainInfo.IsSingleThread = this.itemInfo.IsSingleThread;
            }
            return flag;
        }

        /// <summary>
        /// Sets Cancel so DownloadData loops exit, then aborts the setup thread and every worker.
        /// If enumerating dicThread throws while workers remove themselves, the outer loop runs a
        /// new pass; it ends after one full pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopThreads()
        {
            if (this.mainInfo != null)
            {
                this.mainInfo.Cancel = true;
            }
            if ((this.threadMainDownload != null) && (this.threadMainDownload.ThreadState != System.Threading.ThreadState.Stopped))
            {
                try
                {
                    this.threadMainDownload.Abort();
                }
                catch
                {
                }
            }
            while (true)
            {
                try
                {
                    foreach (Thread same in this.dicThread.Values)
                    {
                        try
                        {
                            if (same.ThreadState != System.Threading.ThreadState.Stopped)
                            {
                                same.Abort();
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Setup runs on a background thread, so the caller is not blocked by the URL probes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BeginDownload()
        {
            this.threadMainDownload = new Thread(new ThreadStart(this.PrepareForMergeConfigFile));
            this.threadMainDownload.IsBackground = true;
            this.threadMainDownload.Start();
        }

        /// <summary>
        /// stop is set before the threads are stopped, so the next PrintSpeed takes the stopped
        /// branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Pause()
        {
            this.stop = true;
            this.StopThreads();
        }

        /// <summary>
        /// Reports right away on the caller's thread instead of waiting for a tick. PrintSpeed
        /// restarts the timer if threads are still running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CompletedDownLoad()
        {
            this.timer.Stop();
            this.Pause();
            this.PrintSpeed(this.mainInfo);
        }

        /// <summary>
        /// IsDelete makes CloseFileStream delete the temp and config files once the stop is
        /// reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CancelDownload()
        {
            this.mainInfo.IsDelete = true;
            this.Pause();
        }

        /// <summary>
        /// Stops and disposes the timer, then stops the threads; any exception is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            try
            {
                this.timer.Stop();
                this.timer.Dispose();
                this.StopThreads();
            }
            catch
            {
            }
        }
    }
}
