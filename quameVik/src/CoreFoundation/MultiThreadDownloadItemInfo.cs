/*
 * Holds the state of one download task: file name and save folder, the list of download and
 * reference URLs, cookies, progress counters, and metadata used when Source is AppleDownload.
 * Several properties are linked. Url, ReferenceUrl and the ListUrl setter all read or rewrite the
 * first entry of the URL list, and the Cookies setter refreshes the cached cookie header string.
 * FilePath, TempPath, ConfigPath and IconCachePath are derived from SavePath, the sanitized Name,
 * ItemId and Version. IconUrl and IconCachePath are worked out on first read and then kept,
 * DownloadJPG uses both to fetch a thumbnail, and Equals and CompareTo let tasks be found in lists
 * and ordered by Sort.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace quameVik.CoreFoundation
{
    public class MultiThreadDownloadItemInfo : IComparable<MultiThreadDownloadItemInfo>
    {
        #region 成员变量

        private string name;
        private string url;
        /// <summary>
        /// Left empty until IconUrl derives it from AppleMetadata or a caller assigns it.
        /// </summary>
        private string iconUrl;
        /// <summary>
        /// Filled on the first read of IconCachePath and never recomputed afterwards.
        /// </summary>
        private string iconCachePath;
        private string urlId;
        private string loadId;
        /// <summary>
        /// Read by the Url setter, IconUrl, DownloadJPG and Equals, so its value changes how each
        /// of them behaves.
        /// </summary>
        private TaskSource source;
        private List<MultiThreadDownloadSubThreadInfo> listSubThread;
        /// <summary>
        /// Each entry pairs a download URL (Key) with its reference URL (Value). Entry 0 backs both
        /// Url and ReferenceUrl.
        /// </summary>
        private List<KeyValuePair<string, string>> listUrl;
        private Dictionary<string, string> cookies;
        /// <summary>
        /// Cached cookie header text built from cookies. The Cookies setter refills it, and
        /// CookiesString refills it lazily while it is empty.
        /// </summary>
        private string cookiesString;
        private TaskFailedState taskFailedState;
        private bool needCookie;
        private string uploadUrl;
        private string appleMetadata;
        private string appleId;
        private string itemId;
        private string company;
        private string price;
        private string priceDisplay;
        private string deviceId;
        private bool isUpdate;
        private bool isFree;
        private bool isAccountDifferent;
        private bool isNeedTryDown;

        #endregion

        /// <summary>
        /// Every string starts empty and every collection starts non-null, because getters such as
        /// IconUrl, IconCachePath and CookiesString test Length or iterate without a null check.
        /// Enum, numeric and date properties keep their defaults.
        /// </summary>
        public MultiThreadDownloadItemInfo()
        {
            name = string.Empty;
            url = string.Empty;
            iconUrl = string.Empty;
            iconCachePath = string.Empty;
            urlId = string.Empty;
            loadId = string.Empty;
            listSubThread = new List<MultiThreadDownloadSubThreadInfo>();
            listUrl = new List<KeyValuePair<string, string>>();
            cookies = new Dictionary<string, string>();
            cookiesString = string.Empty;
            uploadUrl = string.Empty;
            appleMetadata = string.Empty;
            appleId = string.Empty;
            itemId = string.Empty;
            company = string.Empty;
            price = string.Empty;
            priceDisplay = string.Empty;
            deviceId = string.Empty;
            Category = string.Empty;
            SavePath = string.Empty;
            AppleUrl = string.Empty;
            SourceUrl = string.Empty;
            Version = string.Empty;
            Identifier = string.Empty;
            Requirements = string.Empty;
            Developer = string.Empty;
            Description = string.Empty;
        }

        #region 对外属性

        /// <summary>
        /// 下载任务ID，由SQLite数据库编号生成
        /// </summary>
        public long TaskID { get; set; }

        /// <summary>
        /// 下载资源文件总大小，用于计算进度及判断是否下载完成；总大小为0的资源视为新建资源，下载行为默认视为下载第一个字节
        /// </summary>
        public long ResourceSize { get; set; }

        /// <summary>
        /// 已下载资源文件大小，用于计算进度及计算多线程下各区块位置
        /// </summary>
        public long ReceiveSize { get; set; }

        /// <summary>
        /// 资源类型（图片、音频、视频、压缩文件、文档、其他）
        /// </summary>
        public ResourceClass Class { get; set; }

        /// <summary>
        /// 资源类型（下载资源、恢复资源、刷机资源、app下载、视频、音乐）
        /// </summary>
        public ResourceType Type { get; set; }

        /// <summary>
        /// 下载任务当前状态
        /// </summary>
        public TaskState Status { get; set; }

        /// <summary>
        /// 下载资源是否创建完成
        /// </summary>
        public bool FileCreate { get; set; }

        /// <summary>
        /// 是否删除任务
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 是否强制单线程下载此任务
        /// </summary>
        public bool IsSingleThread { get; set; }

        /// <summary>
        /// 下载任务创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 下载任务修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 下载任务删除时间
        /// </summary>
        public DateTime DeleteTime { get; set; }

        /// <summary>
        /// 下载任务完成时间（包括成功和失败）
        /// </summary>
        public DateTime CompletedTime { get; set; }

        /// <summary>
        /// 下载任务更新时间
        /// </summary>
        public DateTime UpdateTime { set; get; }

        /// <summary>
        /// 任务序列值
        /// </summary>
        public long Sort { get; set; }

        /// <summary>
        /// 资源类型（不同细分类型的压缩文件在此边会有区别）
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 资源文件名，不包含路径
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                // Illegal file-name characters are replaced first, then the result is cut to its
                // first 250 characters, so a 300-character value is stored as 250. FilePath and
                // every path built on it use this stored value.
                name = Common.ReplaceWinIllegalName(value);

                if (name.Length > 250)
                {
                    name = name.Substring(0, 250);
                }
            }
        }
    
        /// <summary>
        /// 资源文件保存目录，不包含资源文件名（D:\Test\）
        /// </summary>
        public string SavePath { get; set; }

        /// <summary>
        /// 资源文件下载URL（第一个地址）
        /// </summary>
        public string Url
        {
            get { return url; }
            set
            {
                // The first entry is shared with ReferenceUrl, so only its Key is replaced and a
                // reference URL set earlier is kept.
                if (ListUrl.Count > 0)
                {
                    // 已有URL时替换第一个地址
                    ListUrl[0] = new KeyValuePair<string, string>(value, ListUrl[0].Value);
                }
                else 
                {
                    // Source must already be AppleDownload for this branch to apply. Any other
                    // source adds one entry, while AppleDownload adds the same URL twice, giving a
                    // two-entry list.
                    if (Source != TaskSource.AppleDownload) 
                    {
                        ListUrl.Add(new KeyValuePair<string, string>(value, string.Empty));
                    }
                    else
                    {
                        // 苹果应用下载时添加两次
                        ListUrl.Add(new KeyValuePair<string, string>(value, string.Empty));
                        ListUrl.Add(new KeyValuePair<string, string>(value, string.Empty));
                    }
                }
                
                // The ListUrl setter also routes through here, so the url field follows entry 0
                // whenever a non-empty list is assigned.
                url = value;
            }
        }

        /// <summary>
        /// 资源文件缩略图URL
        /// </summary>
        public string IconUrl
        {
            get
            {
                // 为空时特殊赋值
                if (iconUrl.Length == 0)
                {
                    // 苹果应用下载时从附加信息中提取
                    if (Source == TaskSource.AppleDownload)
                    {
                        // A URL is derived only when nothing was assigned, the Source is
                        // AppleDownload and metadata is present. The result is stored in the
                        // field, so an empty result is retried on the next read while a non-empty
                        // one is reused.
                        if (AppleMetadata.Length > 0)
                        {
                            // GetMiddleString finds the first one-character marker, skips past the
                            // second one after it, and takes the text up to the string returned by
                            // the lookup call.
                            iconUrl = GetMiddleString(Convert.ToChar(131).ToString(), Convert.ToChar(130).ToString(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(206432), AppleMetadata);
                        }
                    }
                }
                return iconUrl;
            }
            set { iconUrl = value; }
        }

        /// <summary>
        /// 资源文件缩略图本地缓存路径
        /// </summary>
        public string IconCachePath
        {
            get 
            {
                string fileName; string parentFolder;
                
                // The path is computed once and cached, and there is no setter. Changing ItemId or
                // Version after the first read does not change it.
                if (iconCachePath.Length == 0)
                {
                    fileName = Common.ReplaceWinIllegalName(ItemId);

                    // Reading this property creates folders when they are missing: Common under
                    // Folder.CacheFolder, and inside it a folder named after the sanitized ItemId.
                    parentFolder = Path.Combine(Folder.CacheFolder, "Common");
                    if (!Directory.Exists(parentFolder))
                    {
                        Directory.CreateDirectory(parentFolder);
                    }

                    parentFolder = Path.Combine(parentFolder, fileName);
                    // 检查缓存目录是否存在
                    if (!Directory.Exists(parentFolder))
                    {
                        Directory.CreateDirectory(parentFolder);
                    }

                    // With Version "2.1" the file name is "V2.1" after illegal characters are
                    // replaced. With no Version it is "Small.png".
                    if (Version.Length > 0)
                    {
                        iconCachePath = Path.Combine(parentFolder, Common.ReplaceWinIllegalName(string.Format("V{0}", Version)));
                    }
                    else
                    {
                        iconCachePath = Path.Combine(parentFolder, Common.ReplaceWinIllegalName(string.Format("Small.png", fileName)));
                    }
                }
                return iconCachePath;
            }
        }

        /// <summary>
        /// 资源文件下载的参考URL，有些网站的下载地址是从参考地址重定向过来的，在登录情况下是没问题的，但是直接取URL地址就会失败
        /// </summary>
        public string ReferenceUrl
        {
            get 
            {
                // The reference URL lives in the Value of entry 0, and an empty list yields an
                // empty string.
                if (ListUrl.Count > 0) 
                {
                    return ListUrl[0].Value;
                }
                else
                {
                    return string.Empty;
                }
            }
            set 
            {
                if (ListUrl.Count > 0)
                {
                    ListUrl[0] = new KeyValuePair<string, string>(ListUrl[0].Key, value);
                }
                else 
                {
                    // With no entries yet, a placeholder entry with an empty download URL is
                    // added. A later Url assignment fills in its Key and keeps this Value, so
                    // setting ReferenceUrl first skips the Url setter's branch that adds two
                    // entries.
                    ListUrl.Add(new KeyValuePair<string, string>(string.Empty, value));
                }
            }
        }

        /// <summary>
        /// 此任务在服务器上的源地址
        /// </summary>
        public string AppleUrl { get; set; }

        /// <summary>
        /// 此任务在服务器的备用源的地址
        /// </summary>
        public string SourceUrl { get; set; }

        /// <summary>
        /// 资源文件版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 资源文件唯一标识符
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// 资源文件依赖的程序
        /// </summary>
        public string Requirements { get; set; }

        /// <summary>
        /// 资源文件开发者
        /// </summary>
        public string Developer { get; set; }

        /// <summary>
        /// 资源文件介绍
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 资源文件的本地保存地址，包含路径和文件名
        /// </summary>
        public string FilePath
        {
            get 
            {
                // Combines SavePath with the sanitized name field, so D:\Test\ and a.zip give
                // D:\Test\a.zip.
                return Path.Combine(SavePath, name);   
            }
        }

        /// <summary>
        /// 资源文件下载进度（整数）
        /// </summary>
        public int Progress
        {
            get 
            {
                int progress;
                // Integer arithmetic truncates, so 512 of 2048 bytes gives 51200 / 2048 = 25. A
                // ResourceSize of zero reports 0 instead of dividing by zero.
                if (ResourceSize > 0)
                {
                    progress = Convert.ToInt32((ReceiveSize * 100) / ResourceSize);
                }
                else 
                {
                    progress = 0;
                }
                return progress;
            }
        }

        /// <summary>
        /// 资源文件的临时保存地址，包含路径和文件名
        /// </summary>
        public string TempPath
        {
            // Appends a suffix obtained from the lookup call to FilePath, so the partial file sits
            // beside the final one in SavePath.
            get { return FilePath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(206510); }
        }

        /// <summary>
        /// 下载任务的配置文件保存路径，包含路径和文件名。(下载过程中断点续传记录配置文件)
        /// </summary>
        public string ConfigPath
        {
            // Built from TempPath rather than FilePath, so the resume record carries both suffixes
            // and stays next to the partial file.
            get { return TempPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(206520); }
        }

        /// <summary>
        /// 资源文件下载地址的追踪ID，跟原地址的区别是，此地址由客户端从原地址或compatible协议返回的地址获得；用户下载文件时尽可能调用此地址
        /// </summary>
        public string UrlId
        {
            get { return urlId; }
            set { urlId = value; }
        }

        /// <summary>
        /// 资源文件本地缓存追踪ID，跟原地址的区别是，此地址由客户端从服务器地址CRC字符串获得；用户检查资源文件是否在本地有缓存及缓存是否有效
        /// </summary>
        public string LoadId
        {
            get { return loadId; }
            set { loadId = value; }
        }

        /// <summary>
        /// 下载任务来源标记
        /// </summary>
        public TaskSource Source 
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// 此任务对应的需要下载的URL列表
        /// </summary>
        public List<KeyValuePair<string, string>> ListUrl
        {
            get { return listUrl; }
            set
            {
                // The caller's list itself is stored, so the caller's later edits show here. A
                // null value is stored and then throws on the Count check.
                listUrl = value;

                if(value.Count > 0)
                {
                    // Passing the first Key back through Url rewrites entry 0 with the same Key
                    // and Value and updates the url field. An empty list leaves url at its
                    // previous value.
                    Url = listUrl[0].Key;
                }
            }
        }
        
        /// <summary>
        /// 需要发送附带的cookie
        /// </summary>
        public Dictionary<string, string> Cookies
        { 
            get { return cookies; }
            set 
            {
                // The header string is recomputed whenever a new dictionary is assigned. Editing
                // the stored dictionary in place later does not refresh cookiesString unless it is
                // still empty. A null dictionary throws inside CookiesParser after the field is
                // replaced.
                cookies = value;
                // 获取cookies字符串直接赋值
                cookiesString = CookiesParser(value);
            }
        }

        /// <summary>
        /// 需要发送附带的cookies字符串
        /// </summary>
        public string CookiesString
        {
            get 
            {
                // The string is built only while the cache is empty, so an empty dictionary is
                // re-parsed on every read and keeps yielding an empty string.
                if (cookiesString.Length == 0)
                {
                    cookiesString = CookiesParser(Cookies);
                }

                return cookiesString; 
            }
        }

        private string CookiesParser(Dictionary<string, string> dictCookies)
        {
            StringBuilder sb = new StringBuilder();
            char Separator = ';';
            foreach(string key in dictCookies.Keys)
            {
                // Each pair is written as key=value followed by ';', in dictionary enumeration
                // order, so {a:1, b:2} gives "a=1;b=2;" before trimming.
                sb.AppendFormat("{0}={1}{2}", key, dictCookies[key], Separator);
            }
            // TrimEnd strips every trailing semicolon, so "a=1;b=2;" becomes "a=1;b=2". A last
            // value that itself ends in ';' loses it too.
            string result = sb.ToString().TrimEnd(";".ToCharArray());
            sb.Remove(0, sb.Length);
            sb = null;
            return result;
        }

        /// <summary>
        /// 下载失败的状态
        /// </summary>
        public TaskFailedState TaskFailedState
        {
            get { return taskFailedState; }
            set { taskFailedState = value; }
        }

        /// <summary>
        /// 是否需要cookies标记
        /// </summary>
        public bool NeedCookie 
        {
            get { return needCookie; }
            set { needCookie = value; }
        }

        public string UploadUrl
        {
            get { return uploadUrl; }
            set { uploadUrl = value; }
        }

        /// <summary>
        /// 苹果应用下载附加信息
        /// </summary>
        public string AppleMetadata 
        {
            get { return appleMetadata; }
            set { appleMetadata = value; }
        }

        /// <summary>
        /// 苹果应用下载的应用ID
        /// </summary>
        public string AppleId 
        {
            get { return appleId; }
            set { appleId = value; }
        }

        /// <summary>
        /// 苹果应用下载的应用itemId
        /// </summary>
        public string ItemId 
        {
            get { return itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// 苹果应用开发厂商名称
        /// </summary>
        public string Company 
        {
            get { return company; }
            set { company = value; }
        }

        /// <summary>
        /// 苹果应用价格参数，用于购买
        /// </summary>
        public string Price 
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// 苹果应用价格显示
        /// </summary>
        public string PriceDisplay 
        {
            get { return priceDisplay; }
            set { priceDisplay = value; }
        }

        /// <summary>
        /// 设备唯一编号
        /// </summary>
        public string DeviceId 
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        /// <summary>
        /// 下载的应用是否为升级
        /// </summary>
        public bool IsUpdate 
        {
            get { return isUpdate; }
            set { isUpdate = value; }
        }

        /// <summary>
        /// 下载的应用是否为免费
        /// </summary>
        public bool IsFree 
        {
            get { return isFree; }
            set { isFree = value; }
        }

        /// <summary>
        /// 下载的应用是否为不同账号下载
        /// </summary>
        public bool IsAccountDifferent 
        {
            get { return isAccountDifferent; }
            set { isAccountDifferent = value; }
        }

        /// <summary>
        /// 是否需要尝试用源码下载
        /// </summary>
        public bool IsNeedTryDown
        {
            get { return isNeedTryDown; }
            set { isNeedTryDown = value; }
        }


        #endregion

        #region 方法
        /// <summary>
        /// IComparable接口的实现
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(MultiThreadDownloadItemInfo other)
        {
            // This orders items by descending Sort: a smaller Sort sorts after a greater one, and
            // equal Sort values compare equal.
            return other.Sort.CompareTo(Sort);
        }

        /// <summary>
        /// 从文本中截取起始标记之后、结束标记之前的内容
        /// </summary>
        /// <param name="before">定位用的起始标记</param>
        /// <param name="after">内容前的标记</param>
        /// <param name="end">内容后的标记</param>
        /// <param name="xml">源文本</param>
        /// <returns></returns>
        private string GetMiddleString(string before, string after, string end, string xml)
        {
            string context = "";
            int startPos, afterPos, endPos;
            // When the start marker is absent, the method returns an empty string without
            // searching further.
            if (xml.Contains(before))
            {
                try
                {
                    startPos = xml.IndexOf(before, StringComparison.InvariantCulture);
                    context = xml.Substring(startPos + before.Length);
                    // Each search runs only in the text left after the previous marker, so the
                    // later markers are looked for only after the start marker.
                    afterPos = context.IndexOf(after, StringComparison.InvariantCulture);
                    context = context.Substring(afterPos + after.Length);
                    endPos = context.IndexOf(end, StringComparison.InvariantCulture);
                    context = context.Substring(0, endPos);
                }
                catch (Exception Ex)
                {
                    // Any exception, such as Substring rejecting the -1 that IndexOf returns for a
                    // missing end marker, is logged and not rethrown. context then holds whatever
                    // the last completed step left in it.
                    Common.LogException(Ex.ToString());
                }
            }
            // Surrounding whitespace is trimmed from the extracted text before it is returned.
            return context.Trim();
        }

        /// <summary>
        /// 下载JPG图片文件
        /// </summary>
        /// <returns></returns>
        public bool DownloadJPG()
        {
            bool result = false;
            // Only tasks whose Source is AppleDownload fetch a thumbnail. Any other source returns
            // false without touching the disk.
            if(Source == TaskSource.AppleDownload)
            {
                // Reading IconUrl may derive it from AppleMetadata, and reading IconCachePath
                // creates the cache folders, so these checks have side effects.
                if (IconUrl.Length > 0)
                {
                    // An icon already on disk is reused, and the download runs only when the cache
                    // file is missing.
                    if (!File.Exists(IconCachePath))
                    {
                        Http httpDown = new Http();
                        httpDown.DownLoadFile(IconUrl, IconCachePath);
                    }

                    // Success is judged solely by whether the cache file exists afterwards, so a
                    // file left by an earlier run also returns true.
                    if (File.Exists(IconCachePath))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 重写Equals，防止在List里面的Contains返回错误的对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            MultiThreadDownloadItemInfo itemInfo;

            // null and objects of a different runtime type, subclasses included, compare unequal.
            // The same reference compares equal.
            if (obj == null)
            {
                return result;
            }
            // 最优化的比较
            if (this.GetType() != obj.GetType())
            {
                return result;
            }
            // 第一步：比较地址
            if (object.ReferenceEquals(obj, this))
            {
                return true;
            }
            // 第二步：苹果应用下载按ItemId比较
            if (Source == TaskSource.AppleDownload)
            {
                // Only this instance's Source picks the rule. For AppleDownload, two tasks with
                // the same ItemId are equal, so List.Contains or Remove finds a task for the same
                // item even when it is a different object.
                itemInfo = (MultiThreadDownloadItemInfo)obj;
                // 每个AppleId唯一
                if (this.ItemId == itemInfo.ItemId)
                {
                    result = true;
                }
            }
            else
            {
                // For any other source this falls back to object.Equals, which is reference
                // equality. That case was already ruled out above, so the result is false.
                return base.Equals(obj);
            }

            return result;
        }

        #endregion
    }
}
