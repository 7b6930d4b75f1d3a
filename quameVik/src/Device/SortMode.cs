namespace quameVik.Device
{
	/// <summary>
	/// Values are implicit; FirstName is 0 and so the default.
	/// </summary>
	public enum SortMode
	{
		/// <summary>
		/// 按名字
		/// </summary>
		FirstName,

		/// <summary>
		/// 按姓
		/// </summary>
		LastName,

		/// <summary>
		/// 按识别码
		/// </summary>
		Identifier
	}
}
