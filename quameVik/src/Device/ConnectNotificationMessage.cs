namespace quameVik.Device
{
	/// <summary>
	/// No member is 0, so an unset value matches no message, not even Unknown.
	/// </summary>
	public enum ConnectNotificationMessage
	{
		/// <summary>
		/// 设备连接3G网络
		/// </summary>
		Connected = 1,
		
		/// <summary>
		/// 设备已经与3G网络断开
		/// </summary>
		Disconnected = 2,

		/// <summary>
		/// 未知的消息
		/// </summary>
		Unknown =3,
	}
}
