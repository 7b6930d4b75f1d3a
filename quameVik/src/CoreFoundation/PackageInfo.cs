/*
 * Holds the metadata of one app package (names, identifiers, store fields, sizes, dates and state
 * flags) along with icon images that are built on demand. Most string getters turn a null or empty
 * field into string.Empty and store it back, so callers can read Length without a null check. The
 * small icon is built from the file at AppIconUrl through LoadImage when AppIcon or
 * AppIconOriginal is read, or pushed in through InitImage. Both routes pass the thumbnail through
 * WatermarkPXL. Dispose releases both held images, and Equals matches by identifier and version,
 * or by package path when no identifier is set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace quameVik.CoreFoundation
{
	[Serializable]
	public class PackageInfo : IDisposable
	{
		/// <summary>
		/// String fields start as empty strings, not null; the setters accept null, and most
		/// matching getters turn it back into string.Empty on read.
		/// </summary>
		private string _name = string.Empty;
		private string _version = string.Empty;
		private long _versionNumber = 0L;
		private string _identifier = string.Empty;
		private string _description = string.Empty;
		private string _packagePath = string.Empty;
		private string _appIconUrl = string.Empty;
		private string _minimumOSVersion = string.Empty;
		private string _appleId = string.Empty;
		private string _artistName = string.Empty;
		private string _artistId = string.Empty;
		private string _genre = string.Empty;
		private string _genreId = string.Empty;
		private string _itemId = string.Empty;
		private string _price = string.Empty;
		/// <summary>
		/// The FileSize setter keeps _fileSize and _fileSizeDisplay in step, and nothing else
		/// writes them.
		/// </summary>
		private long _fileSize = 0L;
		private string _fileSizeDisplay = string.Empty;
		private bool _reservedFlag = false;
		private PackageType _packageType = PackageType.UnKnown;
		private DateTime _purchaseDate = Constants.DEFAULT_DATETIME;
		private DateTime _lastModifyDate = Constants.DEFAULT_DATETIME;
		private UIDeviceFamily _deviceFamily = UIDeviceFamily.iPhone;
		private bool _fileSharingEnabled = false;
		private CrakedInfo _crackedInfo = CrakedInfo.UnCraked;
		private ApplicationType _applicationType = ApplicationType.User;
		private Image _appIcon = null;
		private Image _appIconOriginal = null;
		private string _pinyinSort = string.Empty;
		private string _executableName = string.Empty;
		private string _urlSchemes = string.Empty;
		private SoftWatchState _softWatchState = SoftWatchState.Spawn;
		/// <summary>
		/// The thumbnail size is 48x48 by default and 60x60 when isDeivceSize is true.
		/// </summary>
		private Size _iconSize = new Size(48, 48);
		private Size _deviceIconSize = new Size(60, 60);
		private Size _artworkSize = new Size(512, 512);
		private string _storeId = string.Empty;
		private int _versionId = 0;
		private string _deviceId = string.Empty;
		private bool _isUpdate = false;
		private object _tag = null;
		private bool _isDownFromCacheFirst = false;
		private string _loginAppleId = string.Empty;
		private bool _reservedFlag2 = false;

		/// <summary>
		/// Builds the small icon from the file at AppIconUrl. It returns without a change when an
		/// original icon or a small icon is already held, when the path is empty or missing, or
		/// when the file cannot be read as an image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadImage(bool isDeivceSize = false)
		{
			// An icon set through InitImage also blocks a reload here, so a later change to the
			// file at AppIconUrl is not picked up until InitImage(null) clears the icon.
			if (_appIconOriginal != null || _appIcon != null)
			{
				return;
			}
			if (_appIconUrl.Length <= 0 || !System.IO.File.Exists(_appIconUrl))
			{
				return;
			}
			Image image = iPhonePNG.ImageFromFile(_appIconUrl);
			if (image == null)
			{
				return;
			}
			// For example, LoadImage(true) makes a 60x60 thumbnail and LoadImage() makes a 48x48
			// one.
			Size thumbnailSize = _iconSize;
			if (isDeivceSize)
			{
				thumbnailSize = _deviceIconSize;
			}
			_appIcon = Utility.GetThumbnail(image, thumbnailSize);
			// The full-size source image is disposed once the thumbnail exists, so _appIcon holds
			// only the image returned by Utility.GetThumbnail.
			image.Dispose();
			image = null;
			// The watermark is applied after thumbnailing, so it is drawn at thumbnail size.
			WatermarkPXL();
		}

		/// <summary>
		/// Replaces the small icon with a thumbnail of img, or clears it when img is null. The old
		/// icon is captured first and disposed only after the field holds its replacement. img
		/// itself is not disposed here, so the caller keeps ownership of it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InitImage(Image img, bool isDeivceSize = false)
		{
			Image image = _appIcon;
			if (img != null)
			{
				Size thumbnailSize = _iconSize;
				if (isDeivceSize)
				{
					thumbnailSize = _deviceIconSize;
				}
				_appIcon = Utility.GetThumbnail(img, thumbnailSize);
				WatermarkPXL();
			}
			else
			{
				_appIcon = null;
			}
			if (image != null)
			{
				image.Dispose();
				image = null;
			}
		}

		/// <summary>
		/// Runs from LoadImage, InitImage and the PackageType setter. It applies only when the type
		/// is PXL and an icon is already built.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WatermarkPXL()
		{
			if (_packageType == PackageType.PXL && _appIcon != null)
			{
				_appIcon = Utility.WatermarkPXL(_appIcon, false);
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A null field is stored back as string.Empty, so this getter returns "" rather
				// than null. The same pattern repeats in the other string getters that check
				// IsNullOrEmpty.
				bool flag = string.IsNullOrEmpty(_name);
				if (flag)
				{
					_name = string.Empty;
				}
				return _name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_name = value;
			}
		}

		public string Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_version);
				if (flag)
				{
					_version = string.Empty;
				}
				return _version;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_version = value;
			}
		}

		public long VersionNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _versionNumber;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_versionNumber = value;
			}
		}

		public string Identifier
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_identifier);
				if (flag)
				{
					_identifier = string.Empty;
				}
				return _identifier;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_identifier = value;
			}
		}

		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_description);
				if (flag)
				{
					_description = string.Empty;
				}
				return _description;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_description = value;
			}
		}

		public string PackagePath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_packagePath);
				if (flag)
				{
					_packagePath = string.Empty;
				}
				return _packagePath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_packagePath = value;
			}
		}

		public string AppIconUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_appIconUrl);
				if (flag)
				{
					_appIconUrl = string.Empty;
				}
				return _appIconUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appIconUrl = value;
			}
		}

		public Image AppIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading AppIcon can read a file from disk the first time, at the default 48x48
				// size.
				LoadImage(false);
				return _appIcon;
			}
		}

		public Image AppIconOriginal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// LoadImage fills only _appIcon, so this returns whatever the setter stored, or
				// null.
				LoadImage(false);
				return _appIconOriginal;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appIconOriginal = value;
			}
		}

		public string AppleId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_appleId);
				if (flag)
				{
					_appleId = string.Empty;
				}
				return _appleId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appleId = value;
			}
		}

		public Image iTunesArtwork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Image result = null;
				// The cache folder is keyed by the package file name. For example, PackagePath
				// "C:/x/App.ipa" gives CacheFolder + "/iTunesArtwork/App.ipa/". Extraction runs
				// only when the cached file is missing, so later reads reuse the extracted copy.
				string text = Folder.CacheFolder + "/iTunesArtwork/" + Path.GetFileName(PackagePath) + "/";
				string str = text + "iTunesArtwork";
				if (!System.IO.File.Exists(str))
				{
					Utility.unzip(PackagePath, text, new string[] { "ARTWORK_ENTRY_PLACEHOLDER" }, false, false);
				}
				// The file is checked again because extraction may not produce it; result then
				// stays null. Each read calls iPhonePNG.ImageFromFile again, and the Image is not
				// kept in this object.
				if (System.IO.File.Exists(str))
				{
					result = iPhonePNG.ImageFromFile(str);
				}
				return result;
			}
		}

		public string ArtistName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_artistName);
				if (flag)
				{
					_artistName = string.Empty;
				}
				return _artistName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_artistName = value;
			}
		}

		public string ArtistId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_artistId);
				if (flag)
				{
					_artistId = string.Empty;
				}
				return _artistId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_artistId = value;
			}
		}

		public string Genre
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_genre);
				if (flag)
				{
					_genre = string.Empty;
				}
				return _genre;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_genre = value;
			}
		}

		public string GenreId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_genreId);
				if (flag)
				{
					_genreId = string.Empty;
				}
				return _genreId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_genreId = value;
			}
		}

		public string ItemId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_itemId);
				if (flag)
				{
					_itemId = string.Empty;
				}
				return _itemId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_itemId = value;
			}
		}

		public string Price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_price);
				if (flag)
				{
					_price = string.Empty;
				}
				return _price;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_price = value;
			}
		}

		public bool IsFree
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// This reads the Price getter, not the field directly.
				bool flag = Price.Length == 0 || string.Compare(Price, "0", StringComparison.Ordinal) == 0;
				// Only an empty Price or exactly "0" counts as free. The ordinal, exact comparison
				// means "0.00" or "Free" count as not free.
				if (flag)
				{
					return true;
				}
				return false;
			}
		}

		public long FileSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _fileSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// An unchanged value returns early and skips reformatting. Because _fileSize
				// starts at 0, setting 0 never formats, so FileSizeDisplay stays empty for a zero
				// size.
				if (_fileSize == value)
				{
					return;
				}
				_fileSize = value;
				_fileSizeDisplay = Utility.FormatFileSize(value);
			}
		}

		public string FileSizeDisplay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// This stays empty until FileSize has been set to a non-zero value.
				return _fileSizeDisplay;
			}
		}

		public string MinimumOSVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = string.IsNullOrEmpty(_minimumOSVersion);
				if (flag)
				{
					_minimumOSVersion = string.Empty;
				}
				return _minimumOSVersion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_minimumOSVersion = value;
			}
		}

		public PackageType PackageType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _packageType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_packageType = value;
				// Setting the type watermarks an icon that is already built. An icon built later
				// gets the watermark in LoadImage or InitImage instead.
				WatermarkPXL();
			}
		}

		/// <summary>
		/// Unlike the getters above, the PinyinSort, ExecutableName, UrlSchemes, StoreId, DeviceId
		/// and LoginAppleId getters return their field as is, so they return null if null was
		/// assigned.
		/// </summary>
		public string PinyinSort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pinyinSort;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pinyinSort = value;
			}
		}

		public UIDeviceFamily UIDeviceFamily
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _deviceFamily;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_deviceFamily = value;
			}
		}

		public DateTime PurchaseDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _purchaseDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_purchaseDate = value;
			}
		}

		public DateTime LastModifyDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _lastModifyDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_lastModifyDate = value;
			}
		}

		public DateTime DateDisplay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Uncracked packages show PurchaseDate, and every other CrakedInfo value shows
				// LastModifyDate.
				bool flag = CrackedInfo == CrakedInfo.UnCraked;
				if (flag)
				{
					return PurchaseDate;
				}
				return LastModifyDate;
			}
		}

		public CrakedInfo CrackedInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _crackedInfo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_crackedInfo = value;
			}
		}

		public ApplicationType ApplicationType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _applicationType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_applicationType = value;
			}
		}

		public string ExecutableName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _executableName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_executableName = value;
			}
		}

		public string UrlSchemes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _urlSchemes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_urlSchemes = value;
			}
		}

		public SoftWatchState SoftWatchState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _softWatchState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_softWatchState = value;
			}
		}

		public string StoreId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _storeId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_storeId = value;
			}
		}

		public int VersionId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _versionId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_versionId = value;
			}
		}

		public string DeviceId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _deviceId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_deviceId = value;
			}
		}

		public bool IsUpdate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isUpdate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isUpdate = value;
			}
		}

		public bool UIFileSharingEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _fileSharingEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_fileSharingEnabled = value;
			}
		}

		public object Tag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _tag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_tag = value;
			}
		}

		public string LoginAppleId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _loginAppleId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_loginAppleId = value;
			}
		}

		public bool IsDownFromCacheFirst
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isDownFromCacheFirst;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isDownFromCacheFirst = value;
			}
		}

		/// <summary>
		/// When this instance has a non-empty Identifier, two packages are equal if their
		/// Identifier and Version match, ignoring case. Otherwise their PackagePath values are
		/// compared, ignoring case. For example, "com.a.b" with "1.0" equals "COM.A.B" with "1.0"
		/// even when the paths differ. Only this side's Identifier length picks the rule.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (ReferenceEquals(obj, this))
			{
				return true;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			PackageInfo packageInfo = (PackageInfo)obj;
			if (Identifier.Length > 0)
			{
				return string.Compare(Identifier, packageInfo.Identifier, true) == 0 && string.Compare(Version, packageInfo.Version, true) == 0;
			}
			return string.Compare(PackagePath, packageInfo.PackagePath, true) == 0;
		}

		/// <summary>
		/// Disposes both images, swallows any exception they throw, and then suppresses
		/// finalization. After this both fields are null, so a later read of AppIcon makes
		/// LoadImage build the icon again from AppIconUrl.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			try
			{
				if (_appIcon != null)
				{
					_appIcon.Dispose();
					_appIcon = null;
				}
				if (_appIconOriginal != null)
				{
					_appIconOriginal.Dispose();
					_appIconOriginal = null;
				}
			}
			catch (Exception)
			{
			}
			GC.SuppressFinalize(this);
		}
	}
}
