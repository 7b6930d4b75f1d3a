/*
 * Holds the names of device-side services as shared read-only strings, grouped into a common set
 * and a private set. They are static readonly fields rather than constants, so callers read the
 * values at run time instead of having them baked in at compile time.
 */
namespace Welmero.Device
{
	/// <summary>
	/// Mobile service names.
	/// </summary>
	public static class MobileServiceNames
	{	
		#region	common services
		/// <summary>
		/// Each value is sent to the device as text, so changing a string changes which service is
		/// requested by name.
		/// </summary>
		public static readonly string AMSVC_AFC = "com.apple.afc";
		public static readonly string AMSVC_AFC2 = "com.apple.afc2";//iOS5.1 loss service of afc
		public static readonly string AMSVC_BATTERY = "com.apple.mobile.battery";
		public static readonly string AMSVC_ITUNES = "com.apple.mobile.iTunes";
		public static readonly string AMSVC_DISK_USAGE = "com.apple.disk_usage";
		public static readonly string AMSVC_ITUNES_STORED = "com.apple.itunesstored";
		public static readonly string AMSVC_INTERNATIONAL = "com.apple.international";
		public static readonly string AMSVC_HOURSE_ARREST = "com.apple.mobile.house_arrest";
		public static readonly string AMSVC_SYNCCALCELREQUEST="com.apple.itunes-client.syncCancelRequest";
		public static readonly string AMSVC_MOBDEV_SYNCSTART="com.apple.itunes-mobdev.syncWillStart";
		public static readonly string AMSVC_MOBDEV_SYNCFINISH="com.apple.itunes-mobdev.syncDidFinish";
		public static readonly string AMSVC_LOCKSYNC = "com.apple.itunes.lock_sync";//the key to lockdown
		public static readonly string AMSVC_LOCKREQUEST = "com.apple.itunes-mobdev.syncLockRequest";//sync lock request
		public static readonly string AMSVC_INSTALLATION_PROXY="com.apple.mobile.installation_proxy";
		public static readonly string AMSVC_NOTIFICATION_PROXY="com.apple.mobile.notification_proxy";
		#endregion

		#region private services    
		/// <summary>
		/// Names in this group are kept apart from the common set above.
		/// </summary>
		public static readonly string AMSVC_CONTACTS = "com.apple.Contacts";
		public static readonly string AMSVC_SPRINGBOARD = "com.apple.springboardservices";
		#endregion
	}
}
