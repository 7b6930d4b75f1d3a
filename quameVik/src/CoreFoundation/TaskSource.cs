namespace quameVik.CoreFoundation
{
	/// <summary>
	/// All is 0, so HasFlag(All) is always true and All|Welmero equals Welmero.
	/// </summary>
	public enum TaskSource
	{
		/// <summary>
		/// 全部
		/// </summary>
		All = 0,
		/// <summary>
		/// 助手软件
		/// </summary>
		Welmero =1,
		/// <summary>
		/// Lite软件
		/// </summary>
		WelmeroLite=2,
		/// <summary>
		/// 分享
		/// </summary>
		FamilySharing = 4,
		/// <summary>
		/// AppleDownload软件
		/// </summary>
		AppleDownload=8
	}
}
