/*
 * Holds everything known about one download task: the source and referrer URLs, where the final
 * file, partial data and resume record live, and the byte totals. It also carries status,
 * timestamps, cookies, the latest received chunk and the list of byte-range segments.
 * MultiThreadDownloadItem reads and updates it as the download goes on and passes it to its event
 * subscribers. The derived properties compute paths and progress anew on each read.
 */
using MonoMac.Foundation;
using System;
using System.Collections.Generic;
using System.IO;

namespace quameVik.CoreFoundation
{
    public class MultiThreadDownloadItemInfo : NSObject, IComparable<MultiThreadDownloadItemInfo>
    {
        #region Field

        string _fName;

        #endregion

        #region Constructor
        /// <summary>
        /// statusCode starts at 500 and httpMethod at HEAD; segmentList and Cookies start empty
        /// rather than null, which ReadStream's segmentList.Clear relies on.
        /// </summary>
        public MultiThreadDownloadItemInfo()
        {
            //区域索引
            this.indexSeg = 0;
            //耗损时候
            this.elapsedSecond = 0;
            //开始秒数
            this.startSecond = 0;
            //任务Id
            this.taskId = 0;
            //排序
            this.sort = 0;
            //总长度
            this.totalBytes = 0;
            //已接收
            this.receivingBytes = 0;
            //分类
            this.Class = ResourceClass.Software;
            //资源类型
            this.Type = ResourceType.IPA;
            //下载Url
            this.fileUrl = string.Empty;
            //引用Url
            this.referUrl = string.Empty;
            //保存路径
            this.savePath = Folder.DownloadFolder;

            //出错信息
            this.errorMsg = string.Empty;
            //状态
            this.status = NSTaskState.kUnKnown;
            //创建时间
            this.CreatedTime = DateTime.MinValue;
            //完成时间
            this.CompletedTime = DateTime.MinValue;
            //Cookies
            this.Cookies = new Dictionary<string, string>();
            //Cookies字符串
            this.CookiesString = string.Empty;

            //接收数据
            this.receivedData = new NSData();
            //下载状态
            this.loadingStatus = NSDownloadStatus.kUnknow;
            //是否取消
            this.Cancel = false;
            //是否删除
            this.isDelete = false;
            //状态码
            this.statusCode = 500;
            //下载区域
            this.segmentList = new List<MultiThreadDownloadSubThreadInfo>();

            // Matched against each segment's rangeKey to decide which segment a received chunk
            // belongs to.
            this.rangeKey = string.Empty;

            // Stays HEAD until a segment GET starts; the finished branch uses it to tell the
            // length probe apart from a segment download.
            this.httpMethod = "HEAD";

            _fName = string.Empty;
        }

        #endregion

        #region Proprety

        //区域索引
        public int indexSeg { get; set; }
        //耗损时候
        public double elapsedSecond { get; set; }
        //开始秒数
        public double startSecond { get; set; }
        //任务Id
        public long taskId { get; set; }
        //排序
        public long sort { get; set; }
        //总长度
        public long totalBytes { get; set; }
        //已接收
        public long receivingBytes { get; set; }
        //进度
        public long progressValue
        {
            // Whole-number percent, multiplied before dividing so small ratios do not truncate to
            // 0. For example, 5,242,880 of 10,485,760 gives 50; with totalBytes 0 the result is 0.
            get
            {
                long result = 0;
                if (totalBytes > 0)
                {
                    result = (this.receivingBytes * 100) / totalBytes;
                }
                return result;
            }
        }
        //一块数据的长度
        public uint bytesWritten { get; set; }
        //文件名
        public string fileName
        {
            // Derived from the last path component of fileUrl and cached; for example, a URL path
            // of /files/app.ipa gives app.ipa. Setting an empty name makes the next read derive it
            // again.
            get
            {
                if (string.IsNullOrEmpty(_fName) && !string.IsNullOrEmpty(fileUrl))
                {
                    _fName = Path.GetFileName(NSUrl.FromString(fileUrl).Path);
                }
                return _fName;
            }
            set
            {
                _fName = value;
            }
        }
        //下载Url
        public string fileUrl { get; set; }
        //Referce Url
        public string referUrl { get; set; }
        //保存路径
        public string savePath { get; set; }
        //文件保存路径
        public string filePath
        {
            // savePath joined with fileName; tempPath appends .tb and configPath appends .tb.cfg,
            // so all three files sit in the same folder.
            get
            {
                return Path.Combine(savePath, this.fileName);
            }
        }
        //文件缓冲路径
        public string tempPath
        {
            get
            {
                return this.filePath + ".tb";
            }
        }
        //文件配置路径
        public string configPath
        {
            get
            {
                return this.tempPath + ".cfg";
            }
        }
        //出错信息
        public string errorMsg { get; set; }
        //状态
        public NSTaskState status { get; set; }
        //创建时间
        public DateTime CreatedTime { get; set; }
        //完成时间
        public DateTime CompletedTime { get; set; }
        //Cookies
        public Dictionary<string, string> Cookies { get; set; }
        //Cookies字符串
        public string CookiesString { get; set; }
        //分类
        public ResourceClass Class { get; set; }
        //资源类型
        public ResourceType Type { get; set; }
        //是否删除
        public bool isDelete { get; set; }
        //接收数据
        public NSData receivedData { get; set; }
        //下载状态
        public NSDownloadStatus loadingStatus { get; set; }
        //状态码
        public int statusCode { get; set; }
        //是否取消
        public bool Cancel { get; set; }
        //下载区域
        public List<MultiThreadDownloadSubThreadInfo> segmentList { get; set; }

        public string rangeKey { get; set; }

        public string httpMethod { get; set; }
        #endregion

        #region Method
        public int CompareTo(MultiThreadDownloadItemInfo other)
        {
            // Orders by sort, highest first.
            return other.sort.CompareTo(this.sort);
        }
        /// <summary>
        /// Objects of different runtime types are never equal and the same instance always is;
        /// otherwise NSObject's own equality decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || base.GetType() != obj.GetType())
            {
                return false;
            }
            if (object.ReferenceEquals(obj, this))
            {
                return true;
            }
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // Defers to NSObject, in step with Equals.
            return base.GetHashCode();
        }
        public override string ToString()
        {
            // Identifies the task by taskId only.
            return string.Format("TaskId={0}", this.taskId);
        }

        #endregion
    }
}
