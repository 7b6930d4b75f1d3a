/*
 * Declares the enums shared across the program for install, download, progress and file-operation
 * states, grid cell buttons and tree node kinds, plus the IGroupName interface. CellButtonStyle is
 * a bit mask, and several enums pin explicit start values or skip numbers, so any stored or
 * compared integers depend on those exact values.
 */
using System;
#pragma warning disable
namespace quameVik
{
    /// <summary>
    /// Each nonzero member is a distinct power of two, so styles combine with |, e.g. Backup |
    /// Uninstall is 3; without a Flags attribute, ToString of such a combination prints the number.
    /// </summary>
    public enum CellButtonStyle
    {
        None = 0,
        Backup = 1,
        Uninstall = 2,
        Cancel = 4,
        Failed = 8,
        OneButton = 16,
        BackupFolder = 32,
        Reinstall = 64,
        Info = 128,
        Ignore = 256,
        Playing = 512,
        Paused = 1024,
        FileNoExist = 2048,
        Edit = 4096,
        Progress = 8192
    }

    public enum CheckFamilySharingStatus
    {
        CheckStart,
        CheckEnd,
        UnPass
    }

    public enum CloseAction
    {
        Close,
        Minize,
        Cancel
    }

    /// <summary>
    /// Others comes first, so an unassigned DownloadStatus reads as Others.
    /// </summary>
    public enum DownloadStatus
    {
        Others,
        Waiting,
        Downloading,
        DownloadCancel,
        DownloadSucceed,
        DownloadFailed,
        DownloadDeleted,
        CheckFamilyUnPass,
        Installing,
        Transfering,
        InstallSucceed,
        InstallUnSucceed,
        FileNotExist,
        Nomal,
        PingItems,
        PingedItems,
        NoNetwork,
        FailedWithNoNetwokr,
        Pause,
        DownloadFinish
    }
    public enum FileFormType
    {
        FileSystem,
        UDisk,
        Document,
        FileSharing,
        Video,
        Music
    }

    public enum FileOperate
    {
        None,
        CopyAndReplace,
        /// <summary>
        /// CopyNew is pinned at 3, leaving 2 unnamed, and Skip and Cancel become 4 and 5.
        /// </summary>
        CopyNew = 3,
        Skip,
        Cancel
    }

    public interface IGroupName
    {
        string GroupName { get; set; }
    }

    public enum InstallState
    {
        /// <summary>
        /// Nomal is -1, so Waiting takes 0 and is the default value; Ready2Install is pinned at 9,
        /// leaving 8 unnamed after RestoreContainer (7), and later members run up to
        /// AllInstallCompleted at 14.
        /// </summary>
        Nomal = -1,
        Waiting,
        HaveNotInstall,
        UnZipping,
        Transfering,
        Installing,
        Succeed,
        UnSucceed,
        RestoreContainer,
        Ready2Install = 9,
        Add2DataGridView,
        CheckFamilySharingStatus,
        CancelInstall,
        AlreadyInstall,
        AllInstallCompleted
    }

    public enum PackageInstallState
    {
        /// <summary>
        /// Starts at 1, so values run from 1 to 5 and default 0 matches no member.
        /// </summary>
        Installed = 1,
        UnInstalled,
        InstallLower,
        InstallHighter,
        Unknow
    }
    public enum PackageSource
    {
        /// <summary>
        /// iTunes is 1 and Others 2, so 0 is unnamed.
        /// </summary>
        iTunes = 1,
        Others
    }

    public enum ProgressAction
    {
        SyncPrepair,
        Prepair,
        CreateThumbnail,
        Transfer,
        UpdateDatabase,
        Completed,
        Delete,
        DownloadApp,
        START,
        TRANSFERRING,
        MESSAGE,
        PACKING,
        PACKED
    }

    public enum ProgressStyle
    {
        None,
        Button,
        Progress,
        DownloadProgress,
        UnsureProgress,
        Failed,
        Text,
        OneButton,
        BackupFolder,
        Reinstall
    }

    public enum TreeNodeType
    {
        Device,
        FileSearch,
        MyFavorite,
        iPod,
        UDisk,
        Ringtones,
        iBooks,
        VoiceMemo,
        Cydia,
        PxlInstall,
        Installous,
        SystemApp,
        UserApp,
        Media,
        Root,
        Other,
        FileSharing,
        Document,
        Video,
        Common,
        FileSystem,
        iDevice,
        Disk,
        Install,
        DEVELOPER,
        DCIM,
        RingTone
    }
}
