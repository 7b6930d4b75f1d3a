namespace quameVik.CoreFoundation
{
    /// <summary>
    /// None is -1; the rest run contiguously from 60001 to 60030 in the groups marked below, so the
    /// next free value is 60031.
    /// </summary>
    public enum FunctionKey
    {
        None = -1,
        /*左栏IPOD*/
        Welcome = 60001,
        App = 60002,
        Music = 60003,
        Video = 60004,
        Photo = 60005,
        Book = 60006,
        Document = 60007,
        More = 60008,
        /*左栏播客*/
        TVShows = 60009,
        Podcasts = 60010,
        iTunesU = 60011,
        /*左栏电脑共享*/
        Tones = 60012,
        MusicVideo = 60013,
        /*左栏信息*/
        Contact = 60014,
        Note = 60015,
        SMS = 60016,
        CallHistory = 60017,
        /*左栏小白*/
        FileSystem = 60018,
        UDisk = 60019,
        IconManager = 60020,
        Backup = 60021,
        Restore = 60022,
        ClearRubbish = 60023,
        SystemRepair = 60024,
        FileSharing = 60025,
        LocalApp = 60026,
        LocalUpdate = 60027,
        LocalAppFavourite = 60028,
        DeviceApp = 60029,
        DeviceUpdate = 60030,
    }
}
