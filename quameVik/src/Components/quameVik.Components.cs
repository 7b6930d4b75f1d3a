/*
 * Declares the shared vocabulary of the components layer. It holds enums for UI state, playback,
 * device capacity and toolbar buttons, and interfaces that a host application, its plugins, a
 * package reader and a media player implement. Several interfaces carry their own nested
 * delegates, and the package reader also nests an enum, so handlers must be written against those
 * nested types. Some enums pin explicit numbers so values line up with Win32 messages or Windows
 * Media Player codes, while others take implicit numbering from zero. The declarations hold no
 * state or logic of their own.
 */
using quameVik.CoreFoundation;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
#pragma warning disable

namespace quameVik.Components
{
    public enum ClickType
    {
        LrcForm,
        Player,
        SettingForm
    }

    public enum DataType
    {
        Button,
        CheckBox,
        Image,
        ImageAlbum,
        ImageLyrics,
        ImagePlay,
        ImageFileExist,
        Progress,
        TextBox
    }

    public enum DeviceCapacityType
    {
        CameraCapacity,
        AudioCapacity,
        VideoCapacity,
        EBookCapacity,
        RingtoneCapacity,
        VoiceMemoCapacity,
        TotalDataAvailable,
        TotalDataCapacity,
        TotalDiskCapacity,
        TotalSystemAvailable,
        TotalSystemCapacity,
        AmountDataReserved,
        AmountDataAvailable,
        MobileApplicationUsage,
        OtherCapacity,
        Unknown
    }

    /// <summary>
    /// None is the last member (6), so an unassigned FormDock holds TopLeft (0), not None.
    /// </summary>
    public enum FormDock
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        None
    }

    public enum GotoItemAction
    {
        None,
        App,
        Music,
        Video
    }

    /// <summary>
    /// Status reaches listeners only through UpdateStatusEvent, whose handler type is nested in
    /// this interface; IsBackuping has a setter, so code outside the implementation can change the
    /// flag too.
    /// </summary>
    public interface IAppleIntelligenceBackup
    {
        bool IsBackuping { get; set; }

        event UpdateStatusEventHandler UpdateStatusEvent;

        void CheckSoft2Backup();

        void IntelligenceBackup(List<FileSharingPackageInfo> lstBackup);

        public delegate void UpdateStatusEventHandler(object sender, IntelligenceBackupEventArgs args);
    }

    /// <summary>
    /// Exposes loaded packages as lists keyed by string in DictPackages and reports changes through
    /// six events, each typed by a delegate nested in this interface.
    /// </summary>
    public interface IApplePackageReader
    {
        Dictionary<string, List<PackageInfo>> DictPackages { get; }

        bool HadLoad { get; }

        bool IsLoadCompleted { get; }

        event PackageRemovedEventHandler PackageRemoved;

        event PackageAddEventHandler PackageAdd;

        event LoadProgressEventHandler LoadProgress;

        event PackageReloadCompletedEventHandler PackageReloadCompleted;

        event PackageNewFilesReloadStartEventHandler PackageNewFilesReloadStart;

        event PackageNewFilesReloadCompletedEventHandler PackageNewFilesReloadCompleted;

        void Load(string source, bool isReload);

        void AddPackage(string strPath);

        void AddPackage(List<string> lstPath);

        /// <summary>
        /// Inside this interface Action resolves to the nested enum, not System.Action, so act is
        /// one of AddFiles, Reload, Remove or Delete rather than a callback.
        /// </summary>
        bool RemovePackage(List<PackageInfo> lstPackages, Action act);

        void CollectLocalSoft(string strUid);

        public enum Action
        {
            AddFiles,
            Reload,
            Remove,
            Delete
        }

        /// <summary>
        /// Handlers get the position and total separately and compute any percentage themselves,
        /// e.g. index 3 of iTotal 12 gives 25 percent; act reuses the nested Action enum.
        /// </summary>
        public delegate void LoadProgressEventHandler(int index, int iTotal, string source, Action act, string currentFile);

        public delegate void PackageAddEventHandler(List<PackageInfo> lstPackages);

        public delegate void PackageNewFilesReloadCompletedEventHandler(string strSource);

        public delegate void PackageNewFilesReloadStartEventHandler(string strSource);

        public delegate void PackageReloadCompletedEventHandler(List<PackageInfo> lstPackages, string source);

        public delegate void PackageRemovedEventHandler(List<PackageInfo> lstPackages);
    }

    /// <summary>
    /// Because it extends IServiceContainer and IWin32Window, the host can register and resolve
    /// services by type and can be passed as the owner window of dialogs through its Handle.
    /// </summary>
    public interface IApplication : IServiceContainer, IWin32Window
    {
        /// <summary>
        /// Typed GotoItemAction, unrelated to the nested Action enum of IApplePackageReader despite
        /// the shared name.
        /// </summary>
        GotoItemAction Action { get; set; }

        LanguageInterface Language { get; }

        event FormClosingEventHandler MainFormClosing;

        void SetLabelText(FunctionKey func, string strText);

        void GotoWelcome(object frmTag);

        void GotoItem(string strName);
    }

    /// <summary>
    /// Base contract that each IPlugin-prefixed interface below extends; it requires only a Name.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
    }

    public interface IPluginCheckLocalSoftUpdate : IPlugin
    {
        event HasUpdateLocalSoftUpdateEventHandler HasUpdateLocalSoftUpdate;

        event UpdateLoalSoftUpdateCountEventHandler UpdateLoalSoftUpdateCount;

        void CheckLocalSoftUpdate();

        void HasLocalSoftUpdate(Dictionary<FileSharingPackageInfo, List<SoftUpdatePara>> dictUpdateSoft);

        void LoadUpdateSoft(Dictionary<FileSharingPackageInfo, List<SoftUpdatePara>> dictUpdateSoft);

        public delegate void HasUpdateLocalSoftUpdateEventHandler(object sender, Dictionary<FileSharingPackageInfo, List<SoftUpdatePara>> dictUpdateSoft);

        public delegate void UpdateLoalSoftUpdateCountEventHandler(object sendere, int count);
    }

    /// <summary>
    /// Combines the plugin contract with IMultiThreadDownload and adds two download entry points,
    /// one returning a MultiThreadDownloadItemInfo and one returning nothing.
    /// </summary>
    public interface IPluginDownloadManager : IPlugin, IMultiThreadDownload
    {
        MultiThreadDownloadItemInfo GoogleMusicDownload(string strCode, string strName);

        void ScreenshotPluginDownload(string strVersion);
    }

    public interface IPluginLyrics : IPlugin
    {
        bool ShowLrc { get; }

        event EventHandler<ClickEventArgs> LrcClick;

        event System.EventHandler LrcSetting;

        event System.EventHandler LrcClear;

        void UpdateLrcSetting();

        void OpenLrc(ClickEventArgs e);

        void CloseLrc(ClickEventArgs e);

        void ClearLrc();
    }

    public interface IPluginWebSite : IPlugin
    {
        void ShareSoft2TonbugTui(PackageInfo package);

        void NavigateInTonbutui(string url);
    }

    /// <summary>
    /// Position is exposed both as a settable double and as a read-only string, so seeking has to
    /// go through CurrentPosition.
    /// </summary>
    public interface IWMPControls
    {
        double CurrentPosition { get; set; }

        string CurrentPositionString { get; }

        void Play();

        void Play(int index);

        void Stop();

        void Pause();

        void FastForward();

        void FastReverse();

        void Next();

        void Previous();

        void PlayItem(WMPMedia pIWMPMedia);
    }

    /// <summary>
    /// Player state is read through properties and changes are pushed through the events below,
    /// each with its own EventArgs type except CheckingCurrentPlaylist, which uses plain EventArgs.
    /// </summary>
    public interface IWMPPlayer
    {
        PlaySource PlaySource { get; set; }

        UserPlayMode PlayMode { get; set; }

        event EventHandler<MediaBufferingChangedEventArgs> BufferingTimeChange;

        event EventHandler<MediaChangedEventArgs> CurrentMediaChange;

        event EventHandler<MediaPlaylistChangedEventArgs> CurrentPlaylistChange;

        event EventHandler<MediaPlayPositionChangedEventArgs> CurrentPositionChange;

        event EventHandler<MediaDownloadProgressChangedEventArgs> DownloadProgressChange;

        event EventHandler<MediaOpenStateChangedEventArgs> OpenStateChange;

        event EventHandler<MediaIndexEventArgs> PlayMediaUrlInit;

        event EventHandler<MediaPlayStateChangedEventArgs> PlayStateChange;

        event EventHandler<MediaUrlEventArgs> PlayStartBefore;

        event EventHandler<MediaUrlEventArgs> PlayStart;

        event EventHandler<MediaUrlEventArgs> PlayEnd;

        event EventHandler<MediaIndexEventArgs> LoadMediaInfoCompleted;

        event EventHandler<MediaIndexEventArgs> PlayMediaIndexChange;

        event EventHandler<MediaPlayTimeEventArgs> PlayMediaTime;

        event EventHandler CheckingCurrentPlaylist;

        int CurrentMediaIndex { get; }

        WMPMedia CurrentMedia { get; set; }

        Playlist CurrentUserPlaylist { get; set; }

        WMPMediaCollection MediaCollection { get; }

        WMPNetwork Network { get; }

        WMPOpenState OpenState { get; }

        WMPPlayState PlayState { get; }

        WMPPlaylistCollection PlaylistCollection { get; }

        WMPSettings Settings { get; }

        Playlist[] UserPlaylistCollection { get; }

        double PlayLength { get; }

        string Status { get; }

        string URL { get; set; }

        bool IsOnline { get; }

        Playlist GetUserPlaylist(string name);

        Playlist AddUserPlaylist(string name);

        Playlist AddUserPlaylist(string name, PlaylistType type);

        void RemoveUserPlaylist(string name);

        void ClearUserPlaylist();

        void ResetMediaUrl(int mediaIndex, string mediaUrl, Playlist playlist);

        /// <summary>
        /// urlList is passed by ref, so an implementation may replace the caller's list object
        /// itself, not only its contents.
        /// </summary>
        void ResetPlayList(ref List<string> urlList, Playlist playlist);

        void ResetPlayList(int count, Playlist playlist);

        void PlayPrev();

        void PlayNext();
    }

    public enum ImageLayout
    {
        Horizontal,
        Vertical
    }
    public enum ImageState
    {
        /// <summary>
        /// Numbering starts at 1, so each numbered state equals its count (FourState is 4) and
        /// Scale and Brightness follow as 9 and 10; default(ImageState) is 0, which matches no
        /// member.
        /// </summary>
        OneState = 1,
        TwoState,
        ThreeState,
        FourState,
        FiveState,
        SixState,
        SevenState,
        EightState,
        /// <summary>鼠标状态的图片效果：按下时图片略缩小</summary>
        Scale,
        /// <summary>鼠标状态的图片效果：悬停时图片变亮</summary>
        Brightness
    }

    public enum IntelligenceBackupStatus
    {
        LoadIPA,
        LoadPXL,
        LoadInstallSoftUnSucceed,
        LoadLocalSoft,
        Read2Backup,
        BackupOver
    }

    public enum ListViewItemType
    {
        File,
        Folder,
        Unknown
    }

    public enum LyricsState
    {
        None,
        LRC,
        IOS,
        ALL
    }

    public enum MainButtonType
    {
        SaveToPC,
        DownloadToPC,
        UploadToDevice,
        ApplyToCover,
        Invisible
    }

    public enum MouseAction
    {
        FormMove,
        FormResize,
        FormFocus,
        None
    }

    public enum MouseStates
    {
        MouseLeave,
        MouseHover,
        MouseDown,
        MouseMove,
        MouseEnter,
        MouseUp,
        Disabled
    }

    public enum PlaySource
    {
        Local,
        Web,
        Ringtone,
        Radio,
        Undefined
    }
    public enum PlaylistType
    {
        Local,
        Web,
        Google
    }

    public enum TB_ListView
    {
        /// <summary>
        /// LVM_FIRST is the Win32 list-view message base 0x1000; the other two are offsets from it,
        /// 4096 + 20 = 4116 and 4096 + 53 = 4149, ready for SendMessage.
        /// </summary>
        LVM_FIRST = 4096,
        LVM_SCROLL = 4116,
        LVM_SETICONSPACING = 4149
    }

    public enum TB_ScrollBar
    {
        SB_LINEUP,
        SB_LINEDOWN,
        SB_PAGEUP,
        SB_PAGEDOWN,
        SB_THUMBPOSITION,
        /// <summary>
        /// Numbering restarts here, so SB_HORZ equals SB_LINEUP (0) and SB_VERT equals SB_LINEDOWN
        /// (1), as in Win32; a value cast back to this enum cannot tell which meaning was intended.
        /// </summary>
        SB_HORZ = 0,
        SB_VERT
    }

    /// <summary>
    /// From RotateRight upward each value is a distinct power of two, so those buttons can be OR-ed
    /// into one mask, e.g. RotateRight | Delete is 20; Close is 0, and Prev and Next reuse the
    /// values of Path (1) and Size (2).
    /// </summary>
    public enum ToolBarButtonType
    {
        Close = 0,
        Path = 1,
        Size = 2,
        Prev = 1,
        Next = 2,
        RotateRight = 4,
        RotateLeft = 8,
        Delete = 16,
        SuitSize = 32,
        RealSize = 64,
        Edit = 128,
        ZoomIn = 256,
        ZoomOut = 512,
        WeiBo = 1024,
        Main = 2048,
        WeiBo2 = 4096,
        Screenshot = 8192
    }

    public enum UserPlayMode
    {
        /// <summary>
        /// Undefined is pinned at -1, so OrderPlay takes 0 and is what an unassigned UserPlayMode
        /// holds.
        /// </summary>
        Undefined = -1,
        OrderPlay,
        LoopPlay,
        RandomPlay,
        SingleCycle
    }

    public enum ViewStyle
    {
        List,
        Group
    }

    public enum ViewType
    {
        /// <summary>
        /// Unknown is pinned at -1, so an unassigned ViewType holds FromDevice (0).
        /// </summary>
        Unknown = -1,
        FromDevice,
        FromPC,
        FromWeb,
        Screenshot
    }

    /// <summary>
    /// Values follow the Windows Media Player openState codes, so a raw code cast to this enum
    /// keeps its meaning; members are listed by name, not in numeric order.
    /// </summary>
    public enum WMPOpenState
    {
        wmposBeginCodecAcquisition = 14,
        wmposBeginIndividualization = 18,
        wmposBeginLicenseAcquisition = 16,
        wmposEndCodecAcquisition = 15,
        wmposEndIndividualization = 19,
        wmposEndLicenseAcquisition = 17,
        wmposMediaChanging = 8,
        wmposMediaConnecting = 10,
        wmposMediaLoading = 11,
        wmposMediaLocating = 9,
        wmposMediaOpen = 13,
        wmposMediaOpening = 12,
        wmposMediaWaiting = 20,
        wmposOpeningUnknownURL = 21,
        wmposPlaylistChanged = 7,
        wmposPlaylistChanging = 1,
        wmposPlaylistConnecting = 3,
        wmposPlaylistLoading = 4,
        wmposPlaylistLocating = 2,
        wmposPlaylistOpening = 5,
        wmposPlaylistOpenNoMedia = 6,
        wmposUndefined = 0
    }

    /// <summary>
    /// Member names match the mode names Windows Media Player settings accept in getMode and
    /// setMode, so ToString yields the string to pass.
    /// </summary>
    public enum WMPPlayMode
    {
        autoRewind,
        showFrame,
        shuffle,
        loop
    }

    /// <summary>
    /// Values follow the Windows Media Player playState codes, from wmppsUndefined at 0 to
    /// wmppsLast at 12.
    /// </summary>
    public enum WMPPlayState
    {
        wmppsBuffering = 6,
        wmppsLast = 12,
        wmppsMediaEnded = 8,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsReady = 10,
        wmppsReconnecting = 11,
        wmppsScanForward = 4,
        wmppsScanReverse = 5,
        wmppsStopped = 1,
        wmppsTransitioning = 9,
        wmppsUndefined = 0,
        wmppsWaiting = 7
    }

    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);
}
