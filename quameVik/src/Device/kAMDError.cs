namespace quameVik.Device
{
	/// <summary>
	/// Result codes of the device library calls. The calls return them as int, so each member
	/// carries the library's own 32-bit code; kAMDSuccess is 0.
	/// </summary>
	public enum kAMDError
	{
		kAMDSuccess = 0,

		kAMDUndefinedError = unchecked((int)0xE8000001),

		/// <summary>
		/// 设备不认识此电脑，需要重新配对
		/// </summary>
		kAMDInvalidHostIDError = unchecked((int)0xE800001C)
	}
}
