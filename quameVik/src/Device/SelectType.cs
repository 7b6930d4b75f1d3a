namespace quameVik.Device
{
	/// <summary>
	/// Skip is 0, so an unset SelectType means Skip, not None.
	/// </summary>
	public enum SelectType
	{
		/// <summary>
		/// 跳过
		/// </summary>
		Skip,

		/// <summary>
		/// 创建新联系人
		/// </summary>
		CreateNew,
		
		/// <summary>
		/// 覆盖原有联系人
		/// </summary>
		Cover,

		/// <summary>
		/// 合并
		/// </summary>
		Merge,

		/// <summary>
		/// 取消
		/// </summary>
		Cancel,

		/// <summary>
		/// 没有操作
		/// </summary>
		None
	}
}
