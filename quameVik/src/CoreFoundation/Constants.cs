using System;

namespace quameVik
{
	/// <summary>
	/// Fixed values shared by the screens, the device layer and the core library.
	/// </summary>
	public class Constants
	{
		public static readonly DateTime DEFAULT_DATETIME = new DateTime(1970, 1, 1);
		public const string FormatDateTime = "yyyy-MM-dd";
		// Appended to a year to make the first day of that year.
		public const string WelcomLeaveMsg600 = "-01-01";

		// Lockdown domains, keys and names the device layer asks for.
		public const string DiskUsage = "com.apple.disk_usage";
		public const string DiskUsageRefreshKey = "CalculateDiskUsage";
		public const string DiagnosticsRelayDomain = "com.apple.mobile.battery";
		public const string Battery_CurrentCapacity = "BatteryCurrentCapacity";
		public const string Battery_IsCharging = "BatteryIsCharging";
		public const string AMSvcLabel = "com.apple.itunes-mobdev.syncWillStart";
		public const string AFCCOMM = "/com.apple.itunes.lock_sync";
		public const string ApplicationMediaPath = "/private/var/mobile/Media";

		// Screenshot shells: the cache folder and the file names on the server.
		public const string ScreenShotShellFolder = "\\ScreenShotShell\\";
		public const string AppleTvPrefix = "appletv";
		public const string iPhonePrefix = "iphone";
		public const string iPadPrefix = "ipad";
		public const string iPadProLower = "ipad6,";
		public const string iPadAir2Lower = "ipad5,";
		public const string iPadAirLower = "ipad4,";
		public const string iPadMiniLower = "ipad mini";
		public const string iPhone6Plus = "iphone7,1";
		public const string iPhone6SPlus = "iphone8,2";
		public const string iPhone5sLower = "iphone6,";
		public const string iPodLower = "ipod";
		public const string WebNameAppleTV = "AppleTV.png";
		public const string WebNameiPadPro = "iPadPro.png";
		public const string WebNameiPhone6Gold = "iPhone6Gold.png";
		public const string WebNameiPhone6Silver = "iPhone6Silver.png";
		public const string WebNameiPad4Gold = "iPad4Gold.png";
		public const string WebNameiPad4SpaceGray = "iPad4SpaceGray.png";
		public const string WebNameiPadAir2 = "iPadAir2.png";
		public const string WebNameiPhone6PlusSilver = "iPhone6PlusSilver.png";
		public const string WebNameiPhone6PlusGreen = "iPhone6PlusGreen.png";
		public const string WebNameiPhone5sGold = "iPhone5sGold.png";
		public const string WebNameiPhone5sGray = "iPhone5sGray.png";
		public const string WebNameiPodWhite = "iPodWhite.png";
		public const string WebNameiPodBlack = "iPodBlack.png";
	}
}
