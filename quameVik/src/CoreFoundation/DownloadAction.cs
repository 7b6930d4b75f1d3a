namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Values start at 1, so an unset DownloadAction (0) matches no member.
	/// </summary>
	public enum DownloadAction {
		/// <summary>
		/// 继续
		/// </summary>
		Continue = 1,
		/// <summary>
		/// 重新开始
		/// </summary>
		ReDownload = 2,
		Cancel = 3,
	}
}
