namespace quameVik.Device
{
	/// <summary>
	/// Keys are fixed at 70 to 77, so the default value 0 is not a key.
	/// </summary>
	public enum CapacityInfoKey
	{
		TotalDataAvailable = 70,

		TotalDataCapacity = 71,

		TotalDiskCapacity = 72,

		TotalSystemAvailable = 73,

		TotalSystemCapacity = 74,

		AmountDataReserved = 75,

		AmountDataAvailable = 76,

		/// <summary>
		/// 获取系统占用的大小
		/// </summary>
		MobileApplicationUsage = 77

	}
}
