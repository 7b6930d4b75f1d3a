namespace quameVik.CoreFoundation
{
	/// <summary>
	/// UnKnown is -1 and zero is unnamed, so an unset value matches no member.
	/// </summary>
	public enum TaskFailedState
	{
		/// <summary>
		/// 未知
		/// </summary>
		UnKnown = -1,
		/// <summary>
		/// 下载链接已经过期（114异常）
		/// </summary>
		LinkUrlOutDate=1,
	}
}
