namespace quameVik.Device
{
	/// <summary>
	/// kConnected is 0, so an unset DeviceAction reads as connected.
	/// </summary>
	public enum DeviceAction
	{
		/// <summary>
		/// 设备已连接
		/// </summary>
		kConnected = 0,
		
		/// <summary>
		/// 设备已断开
		/// </summary>
		kDisConnected = 1,

		/// <summary>
		/// 设备通知已停止
		/// </summary>
		kNotifcationStopped = 2,
	}
}
