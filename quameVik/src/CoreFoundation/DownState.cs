namespace quameVik.CoreFoundation
{
	/// <summary>
	/// None is 0 and is the default; Failed is 3.
	/// </summary>
	public enum DownState
	{
		None = 0,
		/// <summary>
		/// 等待中
		/// </summary>
		Waiting = 1,

		/// <summary>
		/// 下载中
		/// </summary>
		Downloading = 2,
		
		/// <summary>
		/// 失败
		/// </summary>
		Failed = 3
	}
}
