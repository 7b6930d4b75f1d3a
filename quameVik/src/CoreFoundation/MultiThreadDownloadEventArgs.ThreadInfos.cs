/*
 * Holds the state of a multi-threaded download: the file path, total and received sizes, derived
 * temp and config paths, and a percentage. The derived class splits the resource into contiguous
 * byte ranges, one sub-thread record per range. NewInstance stores the size and address list and
 * then builds those ranges. Each address pair gives a sub-thread its Url (key) and ReferenceUrl
 * (value).
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// 多线程下载操作完成事件
    /// </summary>
    public class MultiThreadDownloadCompletedEventArgs : EventArgs
    {
        
        /// <summary>
        /// 获取或设置文件的全路径
        /// </summary>
        public String FilePath { get; set; }

        /// <summary>
        /// 获取或设置文件大小
        /// </summary>
        public Int64 ResourceSize { get; set; }

        /// <summary>
        /// 获取或设置已接收大小
        /// </summary>
        public Int64 ReceiveSize { get; set; }

        /// <summary>
        /// 获取或设置是否取消下载
        /// </summary>
        public Boolean Cancel { get; set; }

        /// <summary>
        /// 获取临时目录
        /// </summary>
        public String TempPath { get { return FilePath + ".temp"; } }

        /// <summary>
        /// 获取配置文件路径
        /// </summary>
        public String ConfigPath
        {
            get
            {
                // For FilePath "a.zip" this yields "a.zip.temp.quameVik.download", so the config
                // file sits beside the temp file.
                return TempPath + @".quameVik.download";
            }
        }

        /// <summary>
        /// 获取下载进度，如果文件大小不合法或等于0返回0
        /// </summary>
        public Int32 Progress
        {
            get
            {
                Int32 progress;
                // A size of zero or below returns 0 rather than dividing by it.
                if (ResourceSize <= 0)
                    progress = 0;
                else
                    progress = Convert.ToInt32(ReceiveSize * 100 / ResourceSize);

                // Integer division truncates. ReceiveSize 512 of ResourceSize 2048 gives 51200 /
                // 2048 = 25.
                return progress;
            }
        }

        /// <summary>
        /// 获取错误消息
        /// </summary>
        public String LastErrorMsg { get; private set; }

        /// <summary>
        /// 获取或设置是否释放资源
        /// </summary>
        public Boolean IsDelete { get; set; }

    }

    /// <summary>
    /// 指示关于下载进度改变的数据
    /// </summary>
    public partial class MultiThreadDownloadEventArgs : MultiThreadDownloadCompletedEventArgs
    {
        private Int64 bufferLength;
        private Int32 threadCount;
        private long speed;
        private long leftTime;
        private bool isSingleThread;
        private List<KeyValuePair<string,string>> urls;
        private List<MultiThreadDownloadSubThreadInfo> subThreadInfos;

        /// <summary>
        /// 获取或设置下载速度
        /// </summary>
        public Int64 Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        /// <summary>
        /// 获取或设置剩余时间
        /// </summary>
        public Int64 LeftTime
        {
            get { return leftTime; }
            set { leftTime = value; }
        }

        /// <summary>
        /// 获取或设置是否为单线程下载
        /// </summary>
        public bool IsSingleThread
        {
            get { return isSingleThread; }
            set { isSingleThread = value; }
        }

        /// <summary>
        /// 获取子线程信息，由多线程创建和维护
        /// </summary>
        public ReadOnlyCollection<MultiThreadDownloadSubThreadInfo> SubThreadInfos
        {
            get
            {
                // Each read wraps the current list in a new read-only view, so callers can see the
                // records but cannot add or remove them.
                return new ReadOnlyCollection<MultiThreadDownloadSubThreadInfo>(subThreadInfos);
            }
        }

        private void initThreadInfos()
        {
            Int64 len, localLen;

            // Counts how many bufferLength-sized blocks fit in the resource, with a minimum of one
            // range.
            len = ResourceSize / bufferLength;
            if (len < 1)
                len = 1;

            if (urls.Count == 1)
            {
                // Single-thread mode puts the whole resource in one range, whatever the block
                // count.
                if (IsSingleThread)
                {
                    localLen = ResourceSize;
                    len = 1;
                }else
                {
                    // Example: ResourceSize 250, bufferLength 100, threadCount 4 gives 2 blocks.
                    // That is within 4, so ranges are 0-99 and 100-249.
                    if (len <= threadCount)
                    {
                        localLen = bufferLength;
                    }
                    else
                    {
                        // Example: ResourceSize 1000, bufferLength 100, threadCount 4 gives 10
                        // blocks, over 4. Each range is then 250 bytes: 0-249, 250-499, 500-749,
                        // 750-999.
                        localLen = ResourceSize / threadCount;
                        len = threadCount;
                    }
                }
            }
            else if (ResourceSize < 0)
            {
                // With several addresses but a negative size, a single range is used.
                localLen = ResourceSize;
                len = 1;
            }
            else
            {
                // With several addresses, the address count replaces threadCount, so ranges are
                // split across one thread per address.
                threadCount = urls.Count;
                if (len <= threadCount)
                {
                    localLen = bufferLength;
                }
                else
                {
                    localLen = ResourceSize / threadCount;
                    len = threadCount;
                }
            }

            int i;
            Int64 From = 0;
            // Clearing first makes repeated calls replace the ranges instead of appending to them.
            subThreadInfos.Clear();
            for (i = 0; i < len; i++)
            {
                MultiThreadDownloadSubThreadInfo m = new MultiThreadDownloadSubThreadInfo(this);
                m.From = From;
                // With several addresses len is at most urls.Count, so each range gets its own
                // address; with one address every range reuses it.
                m.Url = urls[i % urls.Count].Key;
                m.ReferenceUrl = urls[i % urls.Count].Value;
                m.LastReceiveLength = m.ReceiveLength;
                m.StartTime = DateTime.Now;
                if (i == len - 1)
                {
                    // The last range always ends at ResourceSize - 1, so it takes any bytes left
                    // over by the integer division.
                    m.To = ResourceSize - 1 ;
                }
                else
                {
                    m.To = From + localLen - 1;
                }
                subThreadInfos.Add(m);
                // The next range starts right after this one, keeping ranges contiguous and
                // non-overlapping.
                From = m.To + 1;
            }
            
        }

        /// <summary>
        /// 申请一个新的实例
        /// </summary>
        /// <param name="resourceSize">资源文件大小</param>
        /// <param name="urls">地址列表</param>
        internal void NewInstance(Int64 resourceSize,List<KeyValuePair<string,string>> urls)
        {
            this.urls = urls;
            this.ResourceSize = resourceSize;
            // This must run after urls and ResourceSize are assigned, because initThreadInfos
            // reads both.
            initThreadInfos();
        }

        internal void SaveThreadInfos()
        {
            // Delegates to the one-argument overload, passing null.
            SaveThreadInfos(null);
        }

    }

    
}
