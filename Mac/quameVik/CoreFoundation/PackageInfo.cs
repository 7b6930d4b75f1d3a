/*
 * Holds the metadata of one app package, with most string properties reading back as empty rather
 * than null and an icon that loads lazily. Equality and hashing key on Identifier, falling back to
 * PackagePath when Identifier is empty, and both compare ignoring case. FileSharingPackageInfo
 * adds disk-usage figures whose display strings come from Utility.FormatFileSize, and the two
 * CopyTo methods convert between the base and derived type by copying a fixed set of properties.
 * Because Equals requires the same runtime type, a copy in the other type never equals its source.
 */
using System;
using MonoMac.AppKit;

namespace quameVik.CoreFoundation
{
    public class PackageInfo : IDisposable
    {
        /// <summary>
        /// Starts at 0, so the size display text stays empty until FileSize is set to a non-zero
        /// value.
        /// </summary>
        private long m_fileSize = 0L;
        bool m_onlyforiPad = false;
        /// <summary>
        /// Filled lazily from m_appIconUrl by the AppIcon getter unless a value is assigned
        /// directly.
        /// </summary>
        private NSImage m_AppIcon;
        private NSImage m_AppIconOriginal;
        private bool mUIFileSharingEnabled;
        private int m_VersionId = 0;
        private string m_name = string.Empty;
        private string m_version = string.Empty;
        private string m_identifier = string.Empty;
        private string m_description = string.Empty;
        private string m_pkgPath = string.Empty;
        private string m_appIconUrl = string.Empty;
        private string m_minimumOSVersion = string.Empty;
        private string m_appleId = string.Empty;
        private string m_artistName = string.Empty;
        private string m_artistId = string.Empty;
        private string m_genre = string.Empty;
        private string m_genreId = string.Empty;
        private string m_itemId = string.Empty;
        private string m_price = string.Empty;
        private string m_fileSizeDisplay = string.Empty;
        private PackageType m_PackageType = PackageType.UnKnown;
        private ApplicationType m_ApplicationType = ApplicationType.User;
        /// <summary>
        /// Both dates start at a fixed value parsed with the current culture until they are
        /// assigned.
        /// </summary>
        private DateTime m_purchaseDate = Convert.ToDateTime("2000-01-01 00:00:00");
        private DateTime m_lastModifyDate = Convert.ToDateTime("2000-01-01 00:00:00");
        private string m_pinyinSort = string.Empty;
        private UIDeviceFamily m_UIDeviceFamily = UIDeviceFamily.iPhone;
        private SoftWatchState m_SoftWatchState = SoftWatchState.FileNotExist;
        private string m_ExecutableName = string.Empty;
        private string m_UrlSchemes = string.Empty;
        private CrakedInfo m_CrakedInfo = CrakedInfo.Unknow;
        private string m_StoreId = string.Empty;
        private string m_DeviceId = string.Empty;
        /*程序位置*/
        private string m_ExecutePath = string.Empty;
        /*程序入口*/
        private string m_ExecutePathEntryName = string.Empty;

        public PackageInfo()
        {
        }

        public ApplicationType ApplicationType
        {
            get { return m_ApplicationType; }
            set { m_ApplicationType = value; }
        }

        public NSImage AppIcon
        {
            get
            {
                // The image is built once from the stored URL string and then reused; changing
                // AppIconUrl later does not reload it unless AppIcon is first set to null.
                if (m_AppIcon == null)
                {
                    m_AppIcon = new NSImage(m_appIconUrl);
                }
                return m_AppIcon;
            }
            set
            {
                m_AppIcon = value;
            }
        }

        public NSImage AppIconOriginal
        {
            set
            {
                m_AppIconOriginal = value;
            }
        }

        public int VersionId
        {
            get { return m_VersionId; }
            set { m_VersionId = value; }
        }

        public string Name
        {
            // Null or empty is replaced by string.Empty on read and stored back, so callers can
            // use Length without a null check; Equals and GetHashCode rely on this for Identifier,
            // Version and PackagePath, and the same pattern runs through the string properties
            // down to MinimumOSVersion.
            get { if (string.IsNullOrEmpty(m_name)) m_name = string.Empty; return m_name; }
            set { m_name = value; }
        }

        public string Version
        {
            get { if (string.IsNullOrEmpty(m_version)) m_version = string.Empty; return m_version; }
            set { m_version = value; }
        }

        public string Identifier
        {
            get { if (string.IsNullOrEmpty(m_identifier)) m_identifier = string.Empty; return m_identifier; }
            set { m_identifier = value; }
        }

        public string Description
        {
            get { if (string.IsNullOrEmpty(m_description)) m_description = string.Empty; return m_description; }
            set { m_description = value; }
        }

        public string PackagePath
        {
            get { if (string.IsNullOrEmpty(m_pkgPath)) m_pkgPath = string.Empty; return m_pkgPath; }
            set { m_pkgPath = value; }
        }

        public string AppIconUrl
        {
            get { if (string.IsNullOrEmpty(m_appIconUrl)) m_appIconUrl = string.Empty; return m_appIconUrl; }
            set { m_appIconUrl = value; }
        }

        public string AppleId
        {
            get { if (string.IsNullOrEmpty(m_appleId)) m_appleId = string.Empty; return m_appleId; }
            set { m_appleId = value; }
        }

        public string ArtistName
        {
            get { if (string.IsNullOrEmpty(m_artistName)) m_artistName = string.Empty; return m_artistName; }
            set { m_artistName = value; }
        }

        public string ArtistId
        {
            get { if (string.IsNullOrEmpty(m_artistId)) m_artistId = string.Empty; return m_artistId; }
            set { m_artistId = value; }
        }

        public string Genre
        {
            get { if (string.IsNullOrEmpty(m_genre)) m_genre = string.Empty; return m_genre; }
            set { m_genre = value; }
        }

        public string GenreId
        {
            get { if (string.IsNullOrEmpty(m_genreId)) m_genreId = string.Empty; return m_genreId; }
            set { m_genreId = value; }
        }

        public string ItemId
        {
            get { if (string.IsNullOrEmpty(m_itemId)) m_itemId = string.Empty; return m_itemId; }
            set { m_itemId = value; }
        }

        public string Price
        {
            get { if (string.IsNullOrEmpty(m_price)) m_price = string.Empty; return m_price; }
            set { m_price = value; }
        }

        public long FileSize
        {
            get { return m_fileSize; }
            set 
            {
                // The display text is refreshed only when the size changes; setting 0 on a new
                // instance leaves it empty, while setting 2048 formats it once.
                if (m_fileSize != value)
                {
                    m_fileSize = value;
                    m_fileSizeDisplay = Utility.FormatFileSize(value);
                }
            }
        }

        public bool OnlyforiPad
        {
            set { m_onlyforiPad = value; }
        }

        public string MinimumOSVersion
        {
            get { if (string.IsNullOrEmpty(m_minimumOSVersion)) m_minimumOSVersion = string.Empty; return m_minimumOSVersion; }
            set { m_minimumOSVersion = value; }
        }

        public PackageType PackageType
        {
            get { return m_PackageType; }
            set { m_PackageType = value; }
        }

        public string PinyinSort
        {
            // Unlike the string properties above, PinyinSort, ExecutableName and UrlSchemes return
            // whatever was set, including null.
            get { return m_pinyinSort; }
            set { m_pinyinSort = value; }
        }
        
        public UIDeviceFamily UIDeviceFamily
        {
            get { return m_UIDeviceFamily; }
            set { m_UIDeviceFamily = value; }
        }

        public DateTime PurchaseDate
        {
            get { return m_purchaseDate; }
            set { m_purchaseDate = value; }
        }

        public bool UIFileSharingEnabled
        {
            get { return mUIFileSharingEnabled; }
            set { mUIFileSharingEnabled = value; }
        }

        public string ExecutableName
        {
            get { return m_ExecutableName; }
            set { m_ExecutableName = value; }
        }

        public string UrlSchemes
        {
            get { return m_UrlSchemes; }
            set { m_UrlSchemes = value; }
        }

        public CrakedInfo CrackedInfo
        {
            get { return m_CrakedInfo; }
            set { m_CrakedInfo = value; }
        }
        
        public DateTime LastModifyDate
        {
            get { return m_lastModifyDate; }
            set { m_lastModifyDate = value; }
        }
        
        public string StoreId{
            set { m_StoreId = value;}
        }
        
        public void Dispose() {
            // Only suppresses finalisation; the icon fields are left as they are.
            GC.SuppressFinalize(this);
        }

        public override int GetHashCode()
        {
            // The hash uses Identifier, or PackagePath when Identifier is empty, ignoring case as
            // Equals does, so packages that Equals matches get the same hash.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Identifier.Length > 0 ? this.Identifier : this.PackagePath);
        }

        public override bool Equals(object obj)
        {
            bool ret = false;
            if (obj == null)
                return false;
            if (object.ReferenceEquals(obj, this))
                return true;
            // The exact runtime type must match, so a PackageInfo and a FileSharingPackageInfo
            // holding the same data are never equal.
            if (base.GetType() != obj.GetType())
                return false;
            PackageInfo bannerItem = (PackageInfo)obj;
            if (bannerItem != null)
            {
                // Only this instance's Identifier picks the mode: when it is set, identifiers must
                // match ignoring case and then either both non-empty Versions match or both
                // VersionIds are the same positive number; com.a 1.0 equals COM.A 1.0, but with an
                // empty Version and VersionId 0 the result is false.
                if (this.Identifier.Length > 0)
                {
                    if (string.Compare(this.Identifier, bannerItem.Identifier, true) == 0)
                    {
                        if (this.Version.Length > 0 && string.Compare(this.Version, bannerItem.Version, true) == 0)
                        {
                            ret = true;
                        }
                        else if (this.VersionId > 0 && this.VersionId == bannerItem.VersionId)
                        {
                            ret = true;
                        }
                    }
                }
                else
                {
                    // Without an identifier, the package paths alone decide, again ignoring case.
                    if (string.Compare(this.PackagePath, bannerItem.PackagePath, true) == 0)
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Copies through the public getters and setters, so nulls become empty strings and
        /// FileSize passes through its setter; VersionId, the icons, UrlSchemes,
        /// UIFileSharingEnabled, OnlyforiPad and StoreId are not copied.
        /// </summary>
        public void CopyTo(FileSharingPackageInfo pInfo) {
            pInfo.Name = this.Name;
            pInfo.Version = this.Version;
            pInfo.Identifier = this.Identifier;
            pInfo.Description = this.Description;
            pInfo.PackagePath = this.PackagePath;
            pInfo.AppIconUrl = this.AppIconUrl;
            pInfo.AppleId = this.AppleId;
            pInfo.ArtistName = this.ArtistName;
            pInfo.ArtistId = this.ArtistId;
            pInfo.Genre = this.Genre;
            pInfo.GenreId = this.GenreId;
            pInfo.ItemId = this.ItemId;
            pInfo.Price = this.Price;
            pInfo.FileSize = this.FileSize;
            pInfo.MinimumOSVersion = this.MinimumOSVersion;
            pInfo.PackageType = this.PackageType;
            pInfo.PinyinSort = this.PinyinSort;
            pInfo.UIDeviceFamily = this.UIDeviceFamily;
            pInfo.PurchaseDate = this.PurchaseDate;
            pInfo.LastModifyDate = this.LastModifyDate;
            pInfo.CrackedInfo = this.CrackedInfo;
            pInfo.ApplicationType = this.ApplicationType;
            pInfo.ExecutableName = this.ExecutableName;
        }
    }
    
    /// <summary>
    /// Extends PackageInfo with disk usage and paths; Equals and GetHashCode are inherited, so
    /// these added fields play no part in equality.
    /// </summary>
    public class FileSharingPackageInfo : PackageInfo
    {
        /// <summary>
        /// Sets the fields to the same values their initialisers give: zero usage, the 未知 display
        /// text, empty paths and false.
        /// </summary>
        public FileSharingPackageInfo()
        {
            this._pkgContainerPath = string.Empty;
            this.m_AppDiskUsage = 0L;
            this.m_AppDiskUsageDisplay = "未知";
            this.m_AppDocomentDiskUsage = 0L;
            this.m_AppDocomentDiskUsageDisplay = "未知";
            this.m_ApplicationPath = string.Empty;
            this.m_HasLoadiTunesMetadata = false;
        }
        
        /// <summary>
        /// Builds a new base PackageInfo with the same properties as CopyTo(FileSharingPackageInfo)
        /// except ExecutableName, which stays empty; the disk-usage fields are not carried over.
        /// </summary>
        public PackageInfo CopyTo() {
            PackageInfo pInfo = new PackageInfo();
            pInfo.Name = this.Name;
            pInfo.Version = this.Version;
            pInfo.Identifier = this.Identifier;
            pInfo.Description = this.Description;
            pInfo.PackagePath = this.PackagePath;
            pInfo.AppIconUrl = this.AppIconUrl;
            pInfo.AppleId = this.AppleId;
            pInfo.ArtistName = this.ArtistName;
            pInfo.ArtistId = this.ArtistId;
            pInfo.Genre = this.Genre;
            pInfo.GenreId = this.GenreId;
            pInfo.ItemId = this.ItemId;
            pInfo.Price = this.Price;
            pInfo.FileSize = this.FileSize;
            pInfo.MinimumOSVersion = this.MinimumOSVersion;
            pInfo.PackageType = this.PackageType;
            pInfo.PinyinSort = this.PinyinSort;
            pInfo.UIDeviceFamily = this.UIDeviceFamily;
            pInfo.PurchaseDate = this.PurchaseDate;
            pInfo.LastModifyDate = this.LastModifyDate;
            pInfo.CrackedInfo = this.CrackedInfo;
            pInfo.ApplicationType = this.ApplicationType;
            return pInfo;
        }

        public long AppDiskUsage
        {
            get
            {
                return this.m_AppDiskUsage;
            }
            set
            {
                // Unlike FileSize, every assignment reformats the display text, even when the
                // value is unchanged.
                this.m_AppDiskUsage = value;
                this.m_AppDiskUsageDisplay = Utility.FormatFileSize(value);
            }
        }

        public string AppDiskUsageDisplay
        {
            get
            {
                return this.m_AppDiskUsageDisplay;
            }
        }
        public long AppDocumentDiskUsage
        {
            set
            {
                // Setting the document usage replaces its display text; until then it reads as 未知,
                // and the number itself is exposed only through that text.
                this.m_AppDocomentDiskUsage = value;
                this.m_AppDocomentDiskUsageDisplay = Utility.FormatFileSize(value);
            }
        }
        public string AppDocumentDiskUsageDisplay
        {
            get
            {
                return this.m_AppDocomentDiskUsageDisplay;
            }
        }
        public string ApplicationPath
        {
            set
            {
                this.m_ApplicationPath = value;
            }
        }

        private string _pkgContainerPath;

        private long m_AppDiskUsage = 0L;
        /// <summary>
        /// Both display strings start as 未知 and change only when the matching setter runs.
        /// </summary>
        private string m_AppDiskUsageDisplay = "未知";

        private long m_AppDocomentDiskUsage = 0L;

        private string m_AppDocomentDiskUsageDisplay = "未知";
        
        private string m_ApplicationPath = string.Empty;

        private bool m_HasLoadiTunesMetadata = false;
    
    }
}
