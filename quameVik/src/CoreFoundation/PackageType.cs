namespace quameVik.CoreFoundation
{
    /// <summary>
    /// This numbering differs from ResourceType, where PXL is 3 and DEB is 4.
    /// </summary>
    public enum PackageType
    {
        /// <summary>
        /// IOS 平台 应用程序
        /// </summary>
        iPA = 0,
        /// <summary>
        /// Cydia游戏
        /// </summary>
        PXL = 1,
        /// <summary>
        /// Cydia应用
        /// </summary>
        Deb = 2,

        UnKnown = 3
    }
}
