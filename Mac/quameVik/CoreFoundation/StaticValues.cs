/*
 * Declares the enums shared by the download code and the rest of the app, and the delegate types
 * for its progress, finish, failure and record-update events.
 */
using MonoMac.Foundation;
using System;

namespace quameVik.CoreFoundation
{
    #region enum

    /// <summary>
    /// 状态
    /// </summary>
    public enum NSTaskState
    {
        kUnKnown = -1,
        kAll = 0,
        kWaiting = 1,
        kDownloading = 2,
        kCompleted = 3,
        kFailed = 4
    }
    /// <summary>
    /// 下载状态
    /// </summary>
    [Flags]
    public enum NSDownloadStatus
    {
        /// <summary>
        /// Negative values mark failure or an unset phase; OnDownloadFromHttpWeb compares these
        /// values by equality, one phase at a time.
        /// </summary>
        kFailedWithError = -2,
        kUnknow = -1,

        kSuccess = 0,
        kFinishedloading = 1,
        kReceivingData = 2,
        kReceivingContentLength = 3,
        kStoploading = 4,

    }
    /// <summary>
    /// 分类
    /// </summary>
    [Flags]
    public enum ResourceClass
    {
        /// <summary>
        /// All is -1, with every bit set, so a bitwise test against it matches any class; the other
        /// members are single bits from 1 to 1 &lt;&lt; 5.
        /// </summary>
        All = -1,
        UnKnown = 0,
        Music = 1,
        Software = 2,
        Vedio = 1 << 2,
        Ringtone = 1 << 3,//铃声
        Wallpaper = 1 << 4,//墙纸
        Plugins = 1 << 5,//插件
    }
    /// <summary>
    /// 资源类型
    /// </summary>
    public enum ResourceType
    {
        All = -1,
        UnKnown = 0,
        MP3 = 1,
        IPA = 2,
        PXL = 3,
        DEB = 4,
        APK = 5,
        PNG = 6,
        JPG = 7,
        Video = 8,
        ScreenShot = 9

    }
    /// <summary>
    /// 任务来源
    /// </summary>
    [Flags]
    public enum TaskSource
    {
        /// <summary>
        /// All is 0 here, unlike -1 in ResourceClass; each source is one bit, so several can be
        /// combined.
        /// </summary>
        All = 0,
        Welmero = 1 << 0,
        WelmeroLite = 1 << 1,
        FamilySharing = 1 << 2,
        AppleDownload = 1 << 3,
    }
    /// <summary>
    /// 下载中事件处理方式
    /// </summary>
    public enum DownloadingAction
    {
        kContinue = 0,
        kReloading = 1,
        kCancel = 2,
    }
    /// <summary>
    /// 数据库Key
    /// </summary>
    public enum DBInfoKey
    {
        key_Version = 0,
        key_isShowGuidForm = 1,
        key_WeatherCityName = 2,
        key_iTunesDllOffset = 3,
        key_iTunesGuidOffset = 4,
    }

    #endregion

    #region Delegate

    /// <summary>
    /// Raised with kSuccess after the temp file has been moved to its final path.
    /// </summary>
    public delegate void FinishedloadingEventHandler(object sender, MultiThreadDownloadItemInfo itemInfo);

    public delegate void ProgressChangedEventHandler(MultiThreadDownloadItemInfo itemInfo);

    public delegate void DownloadingTaskEventHandler(MultiThreadDownloadItem item);

    /// <summary>
    /// The handler sets action through ref to tell the caller to continue, reload or cancel an
    /// existing task.
    /// </summary>
    public delegate void DownloadingTaskExistEventHandler(MultiThreadDownloadItem item, ref DownloadingAction action);

    /// <summary>
    /// Raised when an item's state changes: at the start of each segment, on completion, on failure
    /// and on delete.
    /// </summary>
    internal delegate void UpdateDataBaseRecordEventHandler(MultiThreadDownloadItemInfo itemInfo);

    public delegate void FailerrorEventHandler(object sender, MultiThreadDownloadItemInfo itemInfo);

    #endregion
}
