/*
 * Holds metadata about an app package and its store listing for display. Most string getters turn
 * a null or empty backing field into "" and store it, so readers never see null. Several store
 * fields can only be set. Size text comes from Utility.FormatFileSize: FileSize caches it when the
 * value changes, while the disk-usage displays are formatted on each read.
 */
using System;
using MonoMac.AppKit;

namespace Welmero.CoreFoundation
{
  public class PackageInfo
  {
    /// <summary>
    /// Icons start null and both disk usages start at 0.
    /// </summary>
    public PackageInfo () 
    {
      this.AppIcon = null;
      this.AppIconMask = null;
      this.AppDiskUsage = 0;
      this.AppDocumentDiskUsage = 0;
    }

    private NSImage m_appIconMask;
    private string m_name = "";
    private string m_version = "";
    private string m_identifier = "";
    private string m_description = "";
    private string m_pkgPath = "";
    private string m_appIconFile = "";
    private string m_minimumOSVersion = "";

    #region AppStore 信息
    private string m_appleId = "";
    private string m_artistName = "";
    private string m_artistId = "";
    private string m_genre = "";
    private string m_genreId = "";
    private string m_itemId = "";
    private string m_price = "";
    /// <summary>
    /// Kept in step with m_fileSize by the FileSize setter.
    /// </summary>
    private string m_fileSizeDisplay = "";
    private long m_fileSize = 0;
    private bool m_onlyforiPad = false;
    private PackageType m_PackageType = PackageType.UnKnown;
    private DateTime m_purchaseDate = Convert.ToDateTime("2000-01-01 00:00:00");
    private string m_pinyinSort = "";
    private UIDeviceFamily m_UIDeviceFamily = UIDeviceFamily.iPhone;
    #endregion


    public string Name
    {
      get {
        // Setting null is allowed; the next read replaces it with "" in the field itself, so later
        // reads skip this check.
        if (string.IsNullOrEmpty(m_name)) { m_name = ""; }
        return m_name; 
      }
      set { m_name = value; }
    }

    public string Version
    {
      get { 
        if (string.IsNullOrEmpty(m_version)) { m_version = ""; }
        return m_version;
      }
      set { m_version = value; }
    }

    public string Identifier
    {
      get {
        if (string.IsNullOrEmpty (m_identifier)) { m_identifier = ""; }
        return m_identifier; 
      }
      set { m_identifier = value; }
    }

    public string PackagePath
    {
      set { m_pkgPath = value; }
    }

    public NSImage AppIcon
    {
      get; set;
    }

    public NSImage AppIconMask
    {
      set { m_appIconMask = value; }
    }

    public string AppIconUrl
    {
      get { 
        if (string.IsNullOrEmpty (m_appIconFile)) { m_appIconFile = ""; }
        return m_appIconFile; 
      }
      set { m_appIconFile = value; }
    }

    public long AppDiskUsage
    {
      get; set;
    }
    public long AppDocumentDiskUsage
    {
      get; set;
    }

    public string AppDiskUsageDisplay
    {
      get {
        // Formatted on every read, e.g. 1536 gives "1.5 KB".
        return Utility.FormatFileSize(this.AppDiskUsage);
      }
    }
    public string AppDocumentDiskUsageDisplay
    {
      get {
        return Utility.FormatFileSize(this.AppDocumentDiskUsage);
      }
    }

    #region 从Apple Store获取的信息
    /// <summary>
    /// Among the store properties, AppleId, MinimumOSVersion, UIDeviceFamily and PurchaseDate have
    /// getters; the rest can only be set.
    /// </summary>
    public string AppleId
    {
      get { 
        if (string.IsNullOrEmpty (m_appleId)) { m_appleId = ""; }
        return m_appleId; 
      }
      set { m_appleId = value; }
    }

    public string ArtistName
    {
      set { m_artistName = value; }
    }

    public string ArtistId
    {
      set { m_artistId = value; }
    }

    public string Genre
    {
      set { m_genre = value; }
    }

    public string GenreId
    {
      set { m_genreId = value; }
    }

    public string ItemId
    {
      set { m_itemId = value; }
    }

    public string Price
    {
      set { m_price = value; }
    }

    public long FileSize
    {
      set {
        // The text is recomputed only when the value changes. Because m_fileSize starts at 0,
        // setting 0 on a new instance leaves m_fileSizeDisplay as "" rather than "0 Bytes".
        if (this.m_fileSize != value) {
          this.m_fileSize = value;
          this.m_fileSizeDisplay = Utility.FormatFileSize (value);
        }
      }
    }

    public bool OnlyforiPad
    {
      set { m_onlyforiPad = value; }
    }

    public string MinimumOSVersion
    {
      get { 
        if (string.IsNullOrEmpty (m_minimumOSVersion)) { m_minimumOSVersion = ""; }
        return m_minimumOSVersion; 
      }
      set { m_minimumOSVersion = value; }
    }

    public PackageType PackageType
    {
      set { m_PackageType = value; }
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
    #endregion


  }
}
