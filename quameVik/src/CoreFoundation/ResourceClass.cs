namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Members from Music upward are powers of two, so for example Music|Software is 3. All is -1,
    /// which has every bit set, and UnKnown is 0.
    /// </summary>
    public enum ResourceClass
    {
        /// <summary>
        /// 全部资源种类
        /// </summary>
        All = -1,
        /// <summary>
        /// 无效的资源种类
        /// </summary>
        UnKnown = 0,
        /// <summary>
        /// 音乐
        /// </summary>
        Music = 1,
        /// <summary>
        /// 软件
        /// </summary>
        Software = 2,
        /// <summary>
        /// 视频
        /// </summary>
        Vedio = 4,
        /// <summary>
        /// 铃声
        /// </summary>
        Ringtone = 8,
        /// <summary>
        /// 壁纸
        /// </summary>
        Wallpaper = 16,
        /// <summary>
        /// 插件
        /// </summary>
        Plugins = 32
    }
}
