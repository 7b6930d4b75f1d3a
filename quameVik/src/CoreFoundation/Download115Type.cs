namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Values are implicit, from Telecom as 0 to Others as 6.
	/// </summary>
	public enum Download115Type
	{
		/// <summary>
		/// 电信
		/// </summary>
		Telecom,

		/// <summary>
		/// 联通
		/// </summary>
		Unicom,

		/// <summary>
		/// 备用
		/// </summary>
		Backup,
		
		CNC,

		UDown,

		Homekong,

		Others
	}
}
