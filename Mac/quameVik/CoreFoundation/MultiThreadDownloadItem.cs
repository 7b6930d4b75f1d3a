/*
 * Downloads one file over HTTP in byte-range segments, one connection at a time, and keeps a
 * resume record beside the partial file. Start opens a temp data file and a binary config file. If
 * the config already holds segments, it resumes with GET; otherwise it sends HEAD to learn the
 * length. The connection delegate raises OnThreadDownloadHandler, which the constructor wires to
 * OnDownloadFromHttpWeb; that method, keyed on loadingStatus, splits the file into segments,
 * writes received chunks at their offsets, moves to the next segment or finishes by renaming the
 * temp file. File writes, config reads and Start share _locker, and the four events report each
 * state change to subscribers.
 */
using MonoMac.Foundation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Handler type for the delegate's OnThreadDownloadHandler; the item passed in carries
    /// loadingStatus, which OnDownloadFromHttpWeb switches on.
    /// </summary>
    internal delegate void AsyncDownloadDelegate(MultiThreadDownloadItemInfo item);

    /// <summary>
    /// Keeps a single connection in _cnn and replaces it on each request, so the segments of an
    /// item are fetched in sequence, not in parallel.
    /// </summary>
    public class MultiThreadDownloadItem : NSObject
	{
        #region Field

        /// <summary>
        /// Target size of one segment. CalculateSegment divides totalBytes by this 1 MiB to get the
        /// segment count, so files under 2 MiB get a single segment.
        /// </summary>
        const long perMinloadingBytes = 1048576L;
        /// <summary>
        /// Upper bound on the segment count; from 11 MiB up, segments grow past 1 MiB instead of
        /// becoming more numerous.
        /// </summary>
        const long maxSegment = 10L;

        /// <summary>
        /// Receives the NSUrlConnection callbacks; its nsloadingItem is pointed at the item of each
        /// new request.
        /// </summary>
        MultiThreadDownloadDelegate _downloadDelegate;
        /// <summary>
        /// Partial file at itemInfo.tempPath; chunks are written at absolute file offsets taken
        /// from their segment.
        /// </summary>
        FileStream _tempLoadingStream;
        /// <summary>
        /// Resume record at itemInfo.configPath; WriteConfigFile closes it when done, and
        /// WriteConfigFile or UpdateConfigFile reopen it when it is null.
        /// </summary>
        FileStream _configStream;
        /// <summary>
        /// Serializes temp writes, config writes, config reads and Start. Monitor locks are
        /// reentrant, so Start calling ReadStream under the same lock does not deadlock.
        /// </summary>
        readonly object _locker;
        /// <summary>
        /// The running connection, kept so Cancel can stop it.
        /// </summary>
        NSUrlConnection _cnn;

        #endregion

        #region  Constructor

        public MultiThreadDownloadItem()
        {
            this._downloadDelegate = new MultiThreadDownloadDelegate();
            // Routes every callback the delegate raises into OnDownloadFromHttpWeb.
            this._downloadDelegate.OnThreadDownloadHandler += new AsyncDownloadDelegate(OnDownloadFromHttpWeb);
            this._locker = new object();
            this.downloadingItemInfo = new MultiThreadDownloadItemInfo();
        }
       
        #endregion

        #region Event

        internal event ProgressChangedEventHandler ProgressChanged;
        internal event FinishedloadingEventHandler Finishedloading;
        internal event FailerrorEventHandler FailureError;
        internal event UpdateDataBaseRecordEventHandler UpdataDBRecord;

        #endregion

        #region Method

        #region Common

        bool OpenStream(MultiThreadDownloadItemInfo itemInfo)
        {
            // Opens the config stream first; if that fails, the temp stream is not opened and
            // Start does nothing.
            return OpenConfigStream(itemInfo) && OpenTempStream(itemInfo);
        }
        bool OpenTempStream(MultiThreadDownloadItemInfo itemInfo)
        {
            bool result = false;
            try
            {
                // OpenOrCreate keeps an existing partial file, so a resumed download writes beyond
                // the bytes already saved.
                _tempLoadingStream = new FileStream(itemInfo.tempPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                result = true;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
            return result;
        }
        bool OpenConfigStream(MultiThreadDownloadItemInfo itemInfo)
        {
            bool result = false;
            try
            {
                // OpenOrCreate leaves an existing record intact for ReadStream; a newly created
                // file has length 0, which ReadStream treats as no record.
                _configStream = new FileStream(itemInfo.configPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                result = true;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
            return result;
        }
        void CloseStream()
        {
            CloseConfigStream();
            CloseTempStream();
        }
        void CloseTempStream()
        {
            try
            {
                // The null check makes closing repeatable; completion, failure, Stop and Delete
                // may each reach it.
                if (_tempLoadingStream != null)
                {
                    _tempLoadingStream.Close();
                    _tempLoadingStream.Dispose();
                    _tempLoadingStream = null;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
        }
        void CloseConfigStream()
        {
            try
            {
                if (_configStream != null)
                {
                    _configStream.Close();
                    _configStream.Dispose();
                    _configStream = null;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
        }
        void DeleteTempFile(MultiThreadDownloadItemInfo itemInfo)
        {
            // Acts only when isDelete is set, and clears the flag afterwards so a second call does
            // nothing.
            if (itemInfo.isDelete)
            {
                try
                {
                    // Removes both the partial data and its resume record; after completion the
                    // temp file has already been moved away, so only the record remains.
                    if (File.Exists(itemInfo.tempPath))
                    {
                        File.Delete(itemInfo.tempPath);
                    }
                    if (File.Exists(itemInfo.configPath))
                    {
                        File.Delete(itemInfo.configPath);
                    }
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.ToString());
                }
                itemInfo.isDelete = false;
            }
        }

        #endregion

        #region Network

        /// <summary>
        /// Builds a request that bypasses the local cache with a 20-second timeout, adds the Range
        /// header when one is given, and starts a connection whose callbacks go to
        /// _downloadDelegate; exceptions are logged, not rethrown.
        /// </summary>
        void RequestConnection(MultiThreadDownloadItemInfo itemInfo, string httpMethod, NSDictionary headers)
        {
            if (itemInfo != null)
            {
                try
                {
                    using (var Pool = new NSAutoreleasePool())
                    {
                        var src = NSUrl.FromString(itemInfo.fileUrl);
                        var req = new NSMutableUrlRequest(src, NSUrlRequestCachePolicy.ReloadIgnoringLocalCacheData, 20);
                        req.HttpMethod = httpMethod;
                        if (headers != null && headers.Count > 0)
                        {
                            req.Headers = headers;
                        }
                        // Set before the connection is created, so every callback of this request
                        // refers to this item.
                        this._downloadDelegate.nsloadingItem = itemInfo;
                        this._cnn = new NSUrlConnection(req, this._downloadDelegate, true);
                        this._cnn.Start();
                    }
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.ToString());
                }
            }
        }
        /// <summary>
        /// Requests the segment at indexSeg with its Range header; when indexSeg is past the end of
        /// segmentList, no request is sent and the item stays in kReceivingData.
        /// </summary>
        void Downloading(MultiThreadDownloadItemInfo itemInfo, string httpMethod)
        {
            try
            {
                using (var Pool = new NSAutoreleasePool())
                {
                    itemInfo.loadingStatus = NSDownloadStatus.kReceivingData;
                    itemInfo.httpMethod = httpMethod;
                    if (itemInfo.segmentList.Count > itemInfo.indexSeg)
                    {
                        RequestConnection(itemInfo, httpMethod, itemInfo.segmentList[itemInfo.indexSeg].headers);
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
        }

        /// <summary>
        /// Starts the length probe: a HEAD request without Range. Status kReceivingContentLength
        /// tells OnDownloadFromHttpWeb to build the segments when the delegate reports back.
        /// </summary>
        void NewDownloadItem(MultiThreadDownloadItemInfo itemInfo)
        {
            itemInfo.loadingStatus = NSDownloadStatus.kReceivingContentLength;
            itemInfo.httpMethod = "HEAD";
            RequestConnection(itemInfo, "HEAD", null);
        }

        #endregion

        #region DownLoad

        /// <summary>
        /// Copies the latest chunk (bytesWritten bytes) out of receivedData and writes it where its
        /// segment left off, at fromPosition + receivingBytes. For example, segment 1100000-2199999
        /// with 65536 bytes already saved writes at 1165536. The segment used is the one whose
        /// rangeKey appears inside itemInfo.rangeKey.
        /// </summary>
        void WriteTempFile(MultiThreadDownloadItemInfo itemInfo)
        {
            lock (this._locker)
            {
                try
                {
                    // bytesWritten is a uint; zero means there is no new chunk, so nothing is
                    // written.
                    int bLength = (int)itemInfo.bytesWritten;
                    if (bLength > 0)
                    {
                        byte[] bufferByte = new byte[bLength];
                        Marshal.Copy(itemInfo.receivedData.Bytes, bufferByte, 0, bLength);

                        long position = 0;
                        foreach (var item in itemInfo.segmentList)
                        {
                            if (itemInfo.rangeKey.Contains(item.rangeKey))
                            {
                                position = item.fromPosition + item.receivingBytes;
                                // This per-segment count is what UpdateConfigFile persists, and it
                                // moves the next chunk's offset forward.
                                item.receivingBytes += itemInfo.bytesWritten;
                                break;
                            }
                        }
                        this._tempLoadingStream.Seek(position, SeekOrigin.Begin);
                        this._tempLoadingStream.Write(bufferByte, 0, bLength);
                        // The item total drives progressValue and the completion check
                        // receivingBytes >= totalBytes.
                        itemInfo.receivingBytes += itemInfo.bytesWritten;
                    }

                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.ToString());
                }
            }
        }
        /// <summary>
        /// Writes the whole resume record from offset 0. It starts with an 8-byte totalBytes. Each
        /// segment then gets positionLength, fromPosition, toPosition and receivingBytes as 8-byte
        /// integers, then a byte count and the UTF-8 bytes of fileUrl, then the same for referUrl.
        /// BitConverter uses machine byte order, and ReadStream must read the fields in exactly
        /// this order.
        /// </summary>
        void WriteConfigFile(MultiThreadDownloadItemInfo itemInfo)
        {
            lock (this._locker)
            {
                try
                {
                    bool exe = true;

                    if (_configStream == null)
                    {
                        exe = OpenConfigStream(itemInfo);
                    }
                    if (exe)
                    {
                        long offSet = 0;
                        var fs = this._configStream;
                        fs.Seek(offSet, SeekOrigin.Begin);

                        byte[] bt = BitConverter.GetBytes(itemInfo.totalBytes);
                        fs.Write(bt, (int)offSet, bt.Length);

                        foreach (var item in itemInfo.segmentList)
                        {
                            // Each segment remembers where its record starts so UpdateConfigFile
                            // can patch it in place; with empty URLs the first record starts at 8
                            // and the second at 56.
                            item.offSet = fs.Position;

                            bt = BitConverter.GetBytes(item.positionLength);
                            fs.Write(bt, 0, bt.Length);

                            bt = BitConverter.GetBytes(item.fromPosition);
                            fs.Write(bt, 0, bt.Length);

                            bt = BitConverter.GetBytes(item.toPosition);
                            fs.Write(bt, 0, bt.Length);

                            bt = BitConverter.GetBytes(item.receivingBytes);
                            fs.Write(bt, 0, bt.Length);


                            byte[] btStr = System.Text.Encoding.UTF8.GetBytes(item.fileUrl);
                            bt = BitConverter.GetBytes(btStr.LongLength);
                            fs.Write(bt, 0, bt.Length);
                            fs.Write(btStr, 0, btStr.Length);

                            btStr = System.Text.Encoding.UTF8.GetBytes(item.referUrl);
                            bt = BitConverter.GetBytes(btStr.LongLength);
                            fs.Write(bt, 0, bt.Length);
                            fs.Write(btStr, 0, btStr.Length);
                        }

                        //clear sharestream
                        CloseConfigStream();
                    }
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.ToString());
                }
            }
        }
        /// <summary>
        /// Patches only the receivingBytes field of the segment that just got data, at offSet + 24,
        /// past positionLength, fromPosition and toPosition at 8 bytes each. The rest of the record
        /// is left as is, and the stream stays open between calls.
        /// </summary>
        void UpdateConfigFile(MultiThreadDownloadItemInfo itemInfo)
        {
            lock (this._locker)
            {
                try
                {
                    bool exe = true;
                    if (_configStream == null)
                    {
                        exe = OpenConfigStream(itemInfo);
                    }
                    // Skipped for empty chunks and when the config file cannot be reopened.
                    if (exe && itemInfo.bytesWritten > 0)
                    {
                        foreach (var item in itemInfo.segmentList)
                        {
                            if (itemInfo.rangeKey.Contains(item.rangeKey) && item.receivingBytes != 0)
                            {
                                byte[] bt;
                                bt = BitConverter.GetBytes(item.receivingBytes);

                                this._configStream.Seek(item.offSet + bt.LongLength * 3, SeekOrigin.Begin);
                                this._configStream.Write(bt, 0, bt.Length);
                                break;
                            }

                        }
                    }
                }

                catch (Exception exp)
                {
                    Console.WriteLine(exp.ToString());
                }
            }
        }
        /// <summary>
        /// Single dispatcher for connection progress, keyed on loadingStatus. When the length is
        /// known, it builds segments and writes the record. When data arrives, it saves the chunk,
        /// persists the count and reports progress. When a request finishes, it completes the file,
        /// moves to the next segment or starts GET after HEAD. On error, it marks the item failed
        /// and closes the files.
        /// </summary>
        void OnDownloadFromHttpWeb(MultiThreadDownloadItemInfo itemInfo)
        {
            using (var subPool = new NSAutoreleasePool())
            {
                try
                {
                    if (itemInfo.loadingStatus == NSDownloadStatus.kReceivingContentLength)
                    {
                        // kWaiting is the state DownNewResource requires, so the GET after the
                        // HEAD can start.
                        itemInfo.status = NSTaskState.kWaiting;
                        CalculateSegment(itemInfo);

                        WriteConfigFile(itemInfo); //Create file
                    }
                    else if (itemInfo.loadingStatus == NSDownloadStatus.kReceivingData)
                    {
                        itemInfo.status = NSTaskState.kDownloading;
                        WriteTempFile(itemInfo);
                        UpdateConfigFile(itemInfo);

                        if (ProgressChanged != null)
                        {
                            ProgressChanged(itemInfo);
                        }
                    }
                    else if (itemInfo.loadingStatus == NSDownloadStatus.kFinishedloading)
                    {
                        if (itemInfo.httpMethod != "HEAD")
                        {
                            // Compares the item's total across all segments, so completion is
                            // reached only once every segment's bytes are in.
                            if (itemInfo.receivingBytes >= itemInfo.totalBytes)
                            {
                                itemInfo.status = NSTaskState.kCompleted;
                                itemInfo.CompletedTime = DateTime.Now;
                                // Clamps the count so progressValue reports 100 even when more
                                // bytes arrived than expected.
                                itemInfo.receivingBytes = itemInfo.totalBytes;

                                if (UpdataDBRecord != null)
                                {
                                    UpdataDBRecord(itemInfo);
                                }

                                // Runs after UpdataDBRecord, so subscribers see kCompleted before
                                // the temp file is renamed.
                                Compeletedloading(itemInfo);

                                if (Finishedloading != null)
                                {
                                    // kSuccess is set only when a Finishedloading handler is
                                    // attached.
                                    itemInfo.loadingStatus = NSDownloadStatus.kSuccess;
                                    Finishedloading(this, itemInfo);
                                }
                            }
                            else //Download new segment
                            {
                                // Moves to the next segment; kWaiting lets DownNewResource accept
                                // it, and bytesWritten is reset to 0 for the new request.
                                itemInfo.indexSeg = itemInfo.indexSeg + 1;
                                itemInfo.status = NSTaskState.kWaiting;
                                itemInfo.bytesWritten = 0;
                                DownNewResource(itemInfo);
                            }
                        }
                        else if (itemInfo.httpMethod == "HEAD")
                        {
                            // The HEAD probe finished, so the first GET starts at the indexSeg
                            // that Start reset to 0.
                            DownNewResource(itemInfo);
                        }
                    }
                    else if (itemInfo.loadingStatus == NSDownloadStatus.kFailedWithError)
                    {
                        // Zeroes the received counts before notifying, so progress reads 0 after a
                        // failure; the temp and config files stay on disk, where ReadStream can
                        // pick them up on the next Start.
                        itemInfo.status = NSTaskState.kFailed;
                        itemInfo.bytesWritten = 0;
                        itemInfo.receivingBytes = 0;

                        if (UpdataDBRecord != null)
                        {
                            UpdataDBRecord(itemInfo);
                        }

                        CloseStream();

                        if (FailureError != null)
                        {
                            FailureError(this, itemInfo);
                        }
                    }
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.ToString());
                }
            }
        }
        /// <summary>
        /// Splits totalBytes into equal segments, with count = totalBytes / 1 MiB clamped to 1..10;
        /// the last segment absorbs the remainder. For example, 5,500,003 bytes gives 5 segments of
        /// 1,100,000, from 0-1099999 up to 4400000-5500002, and 500,000 bytes gives one segment,
        /// 0-499999.
        /// </summary>
        void CalculateSegment(MultiThreadDownloadItemInfo itemInfo)
        {
            long segCount = itemInfo.totalBytes / perMinloadingBytes;
            long segLength = itemInfo.totalBytes;
            if (segCount <= 1)
            {
                segCount = 1;
            }
            else if (segCount > maxSegment)
            {
                segCount = maxSegment;
            }
            segLength = segLength / segCount;

            if (itemInfo.segmentList == null)
            {
                itemInfo.segmentList = new List<MultiThreadDownloadSubThreadInfo>();
            }
            else
            {
                itemInfo.segmentList.Clear();
            }

            long fromPos = 0;
            long toPos = 0;
            for (long i = 0; i < segCount; i++)
            {
                // The index sits in offSet only until WriteConfigFile replaces it with the
                // record's file position.
                var si = new MultiThreadDownloadSubThreadInfo(i);
                si.fromPosition = fromPos;
                if (i == segCount - 1)
                {
                    si.toPosition = itemInfo.totalBytes - 1;
                }
                else
                {
                    si.toPosition = fromPos + segLength - 1;
                }
                si.fileUrl = itemInfo.fileUrl;
                si.referUrl = itemInfo.referUrl;

                // rangeKey uses the Content-Range form "bytes from-to" and is matched as a
                // substring of the item's rangeKey, while the Range request header uses
                // "bytes=from-to".
                si.rangeKey = string.Format("bytes {0}-{1}", si.fromPosition, si.toPosition);
                string range = string.Format("bytes={0}-{1}", si.fromPosition, si.toPosition);
                si.headers = NSDictionary.FromObjectAndKey(new NSString(range), new NSString("Range"));

                itemInfo.segmentList.Add(si);
                // Each segment starts right after the previous one ends, so the ranges are
                // contiguous and cover every byte once.
                fromPos = si.toPosition + 1;
            }
        }
        /// <summary>
        /// Starts the GET for indexSeg only when the item is kWaiting. It restamps CreatedTime for
        /// every segment and reports the kDownloading status before requesting.
        /// </summary>
        void DownNewResource(MultiThreadDownloadItemInfo itemInfo)
        {
            if (itemInfo != null && itemInfo.status == NSTaskState.kWaiting)
            {
                itemInfo.CreatedTime = DateTime.Now;
                itemInfo.status = NSTaskState.kDownloading;

                if (this.UpdataDBRecord != null)
                {
                    this.UpdataDBRecord(itemInfo);
                }

                Downloading(itemInfo, "GET");
            }
        }
        /// <summary>
        /// Closes both files before moving. Any existing file at filePath is replaced by the temp
        /// file, then isDelete is set so DeleteTempFile removes the leftover config record.
        /// </summary>
        void Compeletedloading(MultiThreadDownloadItemInfo itemInfo)
        {
            try
            {
                CloseStream();

                if (File.Exists(itemInfo.filePath))
                {
                    File.Delete(itemInfo.filePath);
                }

                if (File.Exists(itemInfo.tempPath))
                {
                    File.Move(itemInfo.tempPath, itemInfo.filePath);
                }

                itemInfo.isDelete = true;
                DeleteTempFile(itemInfo);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
        }
        /// <summary>
        /// Rebuilds segmentList from an existing record and returns true if the config file has any
        /// bytes. Segments that still need data get a Range starting after what was saved; fully
        /// received ones are left out of the list but still counted in itemInfo.receivingBytes.
        /// </summary>
        bool ReadStream(MultiThreadDownloadItemInfo itemInfo)
        {
            bool result = false;
            try
            {
                var fs = this._configStream;
                if (fs != null && fs.Length > 0)
                {
                    result = true;

                    lock (this._locker)
                    {
                        // 8, the size of a long; every integer field in the record has this width.
                        long segBL = BitConverter.GetBytes(0L).LongLength;
                        byte[] bt = new byte[segBL];
                        fs.Read(bt, 0, bt.Length);
                        itemInfo.totalBytes = BitConverter.ToInt64(bt, 0);

                        itemInfo.receivingBytes = 0;
                        itemInfo.segmentList.Clear();
                        while (fs.Position < fs.Length - 1)
                        {
                            var st = new MultiThreadDownloadSubThreadInfo();

                            // Taken again from the reloaded file so UpdateConfigFile patches the
                            // right place.
                            st.offSet = fs.Position;

                            fs.Read(bt, 0, bt.Length);
                            // This stored length overrides the computed value in positionLength.
                            st.positionLength = BitConverter.ToInt64(bt, 0);

                            fs.Read(bt, 0, bt.Length);
                            st.fromPosition = BitConverter.ToInt64(bt, 0);

                            fs.Read(bt, 0, bt.Length);
                            st.toPosition = BitConverter.ToInt64(bt, 0);

                            fs.Read(bt, 0, bt.Length);
                            st.receivingBytes = BitConverter.ToInt64(bt, 0);

                            fs.Read(bt, 0, bt.Length);
                            segBL = BitConverter.ToInt64(bt, 0);
                            byte[] btStr = new byte[segBL];
                            fs.Read(btStr, 0, btStr.Length);
                            st.fileUrl = System.Text.Encoding.UTF8.GetString(btStr);

                            fs.Read(bt, 0, bt.Length);
                            segBL = BitConverter.ToInt64(bt, 0);
                            btStr = new byte[segBL];
                            fs.Read(btStr, 0, btStr.Length);
                            st.referUrl = System.Text.Encoding.UTF8.GetString(btStr);

                            itemInfo.receivingBytes += st.receivingBytes;
                            // For example, segment 0-1099999 with 400000 saved resumes as
                            // bytes=400000-1099999; with 1100000 saved, 0 + 1100000 > 1099999, so
                            // it is dropped.
                            if (st.receivingBytes == 0 || (st.fromPosition + st.receivingBytes <= st.toPosition))
                            {
                                long resumeFrom = st.fromPosition + st.receivingBytes;

                                // fromPosition keeps its original start, so WriteTempFile's
                                // fromPosition + receivingBytes lands exactly on resumeFrom.
                                st.rangeKey = string.Format("bytes {0}-{1}", resumeFrom, st.toPosition);
                                string range = string.Format("bytes={0}-{1}", resumeFrom, st.toPosition);
                                st.headers = NSDictionary.FromObjectAndKey(new NSString(range), new NSString("Range"));

                                itemInfo.segmentList.Add(st);
                            }
                        }
                    }

                    fs.Seek(0, SeekOrigin.Begin);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
            return result;
        }

        /// <summary>
        /// Stops and releases the current connection; does nothing when none is running.
        /// </summary>
        void Cancel()
        {
            if (_cnn != null)
            {
                _cnn.Cancel();
                _cnn.Dispose();
                _cnn = null;
            }
        }

        #endregion

        #endregion

        #region General

        internal MultiThreadDownloadItemInfo downloadingItemInfo { get; set; }

        /// <summary>
        /// Entry point. It opens both files and resets to the first segment, then either resumes
        /// from the record with GET or, with no record, probes the length with HEAD. A null item or
        /// a file that cannot be opened makes it return without raising any event.
        /// </summary>
        internal void Start(MultiThreadDownloadItemInfo itemInfo)
        {
            lock (this._locker)
            {
                if (itemInfo != null && OpenStream(itemInfo))
                {
                    itemInfo.indexSeg = 0;
                    if (ReadStream(itemInfo))
                    {
                        Downloading(itemInfo, "GET");
                    }
                    else
                    {
                        NewDownloadItem(itemInfo);
                    }
                }
            }
        }
        /// <summary>
        /// Runs only when the caller has already set itemInfo.Cancel. It stops the connection,
        /// closes the files without deleting them, sets kStoploading and kWaiting, and reports
        /// zeroed progress.
        /// </summary>
        internal void Stop(MultiThreadDownloadItemInfo itemInfo)
        {
            if (itemInfo.Cancel)
            {
                Cancel();

                itemInfo.loadingStatus = NSDownloadStatus.kStoploading;
                itemInfo.status = NSTaskState.kWaiting;
                itemInfo.CompletedTime = DateTime.Now;
                itemInfo.Cancel = true;
                CloseStream();
                itemInfo.bytesWritten = 0;
                itemInfo.receivingBytes = 0;

                if (ProgressChanged != null)
                {
                    ProgressChanged(itemInfo);
                }
            }
        }
        /// <summary>
        /// Runs only when isDelete is set: it cancels, closes and deletes the temp and config
        /// files. DeleteTempFile clears isDelete, so UpdataDBRecord sees it false, and progress is
        /// then reported as zero.
        /// </summary>
        internal void Delete(MultiThreadDownloadItemInfo itemInfo)
        {
            if (itemInfo.isDelete)
            {
                Cancel();

                itemInfo.Cancel = true;
                CloseStream();

                DeleteTempFile(itemInfo);

                if (this.UpdataDBRecord != null)
                {
                    this.UpdataDBRecord(itemInfo);
                }

                itemInfo.bytesWritten = 0;
                itemInfo.receivingBytes = 0;

                if (ProgressChanged != null)
                {
                    ProgressChanged(itemInfo);
                }
            }
        }

        #endregion
    }
}
