/*
 * Turns fixed device-relative names into the path strings used to reach media, sync, iTunes,
 * ringtone, book and application locations on a connected iPhone. The three values given to the
 * constructor decide the result. The version number picks which pair of substring rewrites
 * CheckPath applies and which wallpaper form is returned. The jailbroken flag decides whether
 * CheckPath stops before adding the media root, and the match flag only picks the wallpaper
 * suffix. Most properties pass a literal through CheckPath, while the rest return fixed strings
 * that ignore device state; nothing is cached, so each read rebuilds its path.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
	/// <summary>
	/// Instances do not change after construction: the three private fields are written only by the
	/// constructor, so one instance yields the same paths for its whole life.
	/// </summary>
	public class iPhonePath
	{
		/// <summary>
		/// Compared against 113 in CheckPath and against 400 in WallpaperFolder; a value exactly at
		/// either threshold takes the newer branch.
		/// </summary>
		private int iPhoneCodeVersion;
		/// <summary>
		/// When true, CheckPath returns right after the version rewrites, so paths skip marker
		/// stripping and never get the media root.
		/// </summary>
		private bool iPhoneCodeJailBroken;
		/// <summary>
		/// Holds the constructor's isMatched argument and is read only by WallpaperFolder to choose
		/// between its two suffixes.
		/// </summary>
		private bool udid;

		/// <summary>
		/// Keeps the device's version number, whether it is jailbroken and the product-type match
		/// the device found when it connected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public iPhonePath(int version, bool jailBroken, bool isMatched)
		{
			this.iPhoneCodeVersion = version;
			this.iPhoneCodeJailBroken = jailBroken;
			this.udid = isMatched;
		}

		/// <summary>
		/// Rewrites a device-relative path in four ordered stages: version-specific substring
		/// replacement, an early return for jailbroken devices, removal of two substrings when
		/// either marker is present, and finally prefixing with the media root unless the path
		/// already starts with the checked prefix. Every CheckPath-based property feeds a literal
		/// through here, so changing a stage changes all of them. A null argument fails with
		/// NullReferenceException at the first Replace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string CheckPath(string iPath)
		{
			// Exactly one rewrite pair runs: versions below 113 use the first pair, and 113 and
			// above use the second. Within a pair the second Replace sees the output of the first.
			if (this.iPhoneCodeVersion < 113)
			{
				iPath = iPath.Replace("UNREADABLE_OLD_FIND_1", "UNREADABLE_OLD_REPLACE_1");
				iPath = iPath.Replace("UNREADABLE_OLD_FIND_2", "UNREADABLE_OLD_REPLACE_2");
			}
			else
			{
				iPath = iPath.Replace("UNREADABLE_NEW_FIND_1", "UNREADABLE_NEW_REPLACE_1");
				iPath = iPath.Replace("UNREADABLE_NEW_FIND_2", "UNREADABLE_NEW_REPLACE_2");
			}

			// Jailbroken devices still get the version rewrite above but return here, so a literal
			// such as "iTunes_Control/Music" comes back without the media root if the rewrites
			// leave it alone.
			if (this.iPhoneCodeJailBroken)
				return iPath;

			// Either marker being present triggers removal of both substrings, and a path with
			// neither marker keeps them. Removal runs before the prefix check below, so it can
			// change whether that check returns early.
			if (iPath.IndexOf("UNREADABLE_MARKER_1") >= 0 || iPath.IndexOf("UNREADABLE_MARKER_2") >= 0)
			{
				// Replace with an empty string deletes every occurrence, not only the first.
				iPath = iPath.Replace("UNREADABLE_REMOVE_1", "").Replace("UNREADABLE_REMOVE_2", "");
			}

			// Paths that already start with this prefix are returned without the media root being
			// added.
			if (iPath.StartsWith("UNREADABLE_PREFIX_CHECK"))
				return iPath;

			// A separator is inserted unless the path already starts with one. For
			// example, "PhotoData" reaching this line comes out as
			// "/private/var/root/Media/PhotoData".
			iPath = "/private/var/root/Media" + (iPath.StartsWith("/", StringComparison.Ordinal) ? "" : "/") + iPath;
			// For DocumentsFolder's "/User/Documents" no separator is added, giving
			// "/private/var/root/Media/User/Documents" when the earlier stages neither alter nor
			// return the input.
			return iPath;
		}

		public string MediaFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Like every CheckPath-based property, the result depends on the version and
                // jailbreak state, so the same property can differ between two connected devices.
                return CheckPath("iTunes_Control/Media");
            }
		}

		public string UISoundsFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returned as a fixed absolute path without CheckPath, so neither the version nor
                // the jailbroken flag affects it.
                return "/Media/UISounds";
            }
		}

		public string CameraFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_CAMERA_FOLDER");
            }
		}

		public string PhotoDataFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("PhotoData");
            }
		}

		public string Camera100APPLEFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The 100APPLE, 999APPLE and MISC folders share the DCIM parent. None begins with
                // a separator, so a non-jailbroken device gets
                // "/private/var/root/Media/DCIM/100APPLE" when no earlier stage alters or returns
                // the string.
                return CheckPath("DCIM/100APPLE");
            }
		}

		public string Camera999APPLEFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("DCIM/999APPLE");
            }
		}

		public string CameraMISCFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("DCIM/MISC");
            }
		}

		public string PhotosLibraryFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("Photos/Library");
            }
		}

		public string AirlockMedia
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_AIRLOCK_MEDIA");
            }
		}

		public string AirlockRingtone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("Airlock/Ringtone");
            }
		}

		public string AirlockMediaArtwork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("Airlock/Media/Artwork");
            }
		}

		public string AirlockPhoto
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("Airlock/Photo");
            }
		}

		public string iTunesControlSyncMediaFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/Sync/Media");
            }
		}

		public string iTunesControlRingtonesSyncFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_RINGTONES_SYNC_FOLDER");
            }
		}

		public string RecordingsSyncFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/Sync/Recordings");
            }
		}

		public string PhotosSyncFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/Sync/Photos");
            }
		}

		public string iTunesSDFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_SD_FOLDER");
            }
		}

		public string iTunesControlFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_CONTROL_FOLDER");
            }
		}

		public string iTunesControlMusicFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/Music");
            }
		}

		public string iTunesDB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/iTunes/iTunesDB");
            }
		}

		public string iTunesCDB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/iTunes/iTunesCDB");
            }
		}

		public string iTunesLibrary
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/iTunes/iTunes9Library.itdb");
            }
		}

		public string iTunesArtworkFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/iTunes/Artwork");
            }
		}

		public string iTunesArtworkDB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_ARTWORK_DB");
            }
		}

		public string iTunesPhotoFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_PHOTO_FOLDER");
            }
		}

		public string iTunesPhotoThumbsFolder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_PHOTO_THUMBS_FOLDER");
            }
		}

		public string iTunesPhotoDatabase
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_PHOTO_DATABASE");
            }
		}

		public string iTunesLock
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/iTunes/iTunesLock");
            }
		}

		public string iTunesPlayCountsPlist
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_PLAY_COUNTS_PLIST");
            }
		}

		public string iTunesPlayCountsDB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The file name is written percent-encoded with %20 and passes through CheckPath
                // unchanged unless a rewrite or removal matches it.
                return CheckPath("iTunes_Control/iTunes/Play%20Counts");
            }
		}

		public string iTunesPhotosFolderAlbums
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_ITUNES_PHOTOS_FOLDER_ALBUMS");
            }
		}

		public string RingtonesPlist
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_RINGTONES_PLIST");
            }
		}

        public string RingtonesFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("iTunes_Control/Ringtones");
            }
        }

        public string Ringtones_LibraryFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This fixed path ends with a separator, as do the two application folders at the
                // end, while the other fixed paths do not; code joining a name onto it must
                // account for that.
                return "/Library/Ringtones/";
            }
        }

        public string WallpaperFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Versions of 400 and above get a base plus one of two suffixes chosen by the
                // match flag. Below 400 the fixed form is returned whatever that flag holds, and
                // no CheckPath stage applies in either case.
                if (this.iPhoneCodeVersion >= 400)
                {
                    // Interaction.IIf evaluates both suffix arguments and returns Object, hence
                    // the Conversions.ToString before concatenation.
                    return "UNREADABLE_WALLPAPER_BASE" + Conversions.ToString(Interaction.IIf(this.udid, "UNREADABLE_WALLPAPER_SUFFIX_1", "UNREADABLE_WALLPAPER_SUFFIX_2"));
                }
                return "/Library/Wallpaper";
            }
        }

        public string VoiceMemosFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_VOICE_MEMOS_FOLDER");
            }
        }

        public string VoiceMemosDB
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This literal has no leading separator, so on a non-jailbroken device the media
                // root is joined in front of it, yielding
                // "/private/var/root/Media/Media/DataAssets/Voice.sqlite" when the earlier stages
                // leave it alone.
                return CheckPath("Media/DataAssets/Voice.sqlite");
            }
        }

        public string VoiceMemosPlist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_VOICE_MEMOS_PLIST");
            }
        }

        public string DocumentsFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The leading separator here means the separator test in CheckPath adds none,
                // unlike the relative literals used by most properties above.
                return CheckPath("/User/Documents");
            }
        }

        public string BooksFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("/User/Books");
            }
        }

        public string BooksPlist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("/User/Books.plist");
            }
        }

        public string BooksPurchasesFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("/User/Purchases.sqlitedb");
            }
        }

        public string BooksPurchasesPlist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CheckPath("UNREADABLE_BOOKS_PURCHASES_PLIST");
            }
        }

        public string PxlInstallFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A fixed path that ignores CheckPath; it and the next four properties return the
                // same string for every device state.
                return "/var/lib/pxl";
            }
        }

        public string InstallousFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "/var/Install/Installous/Downloads";
            }
        }

        public string CydiaInstallFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "/private/var/root/Library/Caches/com.saurik.Cydia/archives";
            }
        }

        public string SystemApplictionFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "/System/Library/CoreServices/SpringBoard.app/";
            }
        }

        public string UserApplictionFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returned with a trailing separator and no CheckPath stage, so it is the same for
                // jailbroken and non-jailbroken devices.
                return "/var/mobile/Applications/";
            }
        }
    }
}
