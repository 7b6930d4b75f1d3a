namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Plain sequential codes, not flags, with All at -1. The numbers differ from PackageType: DEB
    /// is 4 here but Deb is 2 there.
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// 全部类型
        /// </summary>
        All = -1,
        /// <summary>
        /// 未知
        /// </summary>
        UnKnown = 0,
        /// <summary>
        /// 音乐
        /// </summary>
        MP3 = 1,
        /// <summary>
        /// IOS 平台 应用程序
        /// </summary>
        IAP = 2,
        /// <summary>
        /// Cydia游戏
        /// </summary>
        PXL = 3,
        /// <summary>
        /// Cydia应用
        /// </summary>
        DEB = 4,
        /// <summary>
        /// Android应用
        /// </summary>
        APK = 5,
        /// <summary>
        /// png壁纸
        /// </summary>
        PNG = 6,
        /// <summary>
        /// jpg壁纸
        /// </summary>
        JPG = 7,
        /// <summary>
        /// mp4视频
        /// </summary>
        pVideo = 8,

        pScreenShot = 9

    }
}
