namespace quameVik.Device
{
	/// <summary>
	/// Explicit values 0 to 3; FSFreeBytes is also the default value.
	/// </summary>
	public enum DeviceInfoType
	{
		/// <summary>
		/// 带参数时表示获取自动读取与写入空间
		/// </summary>
		FSFreeBytes=0,
		
		FSBlockSize = 1,

		/// <summary>
		/// 带参数时获取总空间
		/// </summary>
		FSTotalBytes = 2,

		/// <summary>
		/// 获取设备型号
		/// </summary>
		Model = 3
	}
}
