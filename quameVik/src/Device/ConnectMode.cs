namespace quameVik.Device
{
	/// <summary>
	/// No member is 0, so an unset ConnectMode matches neither USB nor WIFI.
	/// </summary>
	public enum ConnectMode
	{
		/// <summary>
		/// usb连接通道
		/// </summary>
		USB = 1,
		
		/// <summary>
		///wifi连接通道
		/// </summary>
		WIFI = 2,
	}
}
