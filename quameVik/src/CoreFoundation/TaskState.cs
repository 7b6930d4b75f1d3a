namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Waiting is 0 and is the default; All (-1) is used as a query value.
	/// </summary>
	public enum TaskState
	{
		/// <summary>
		/// 全部
		/// </summary>
		All = -1,

		/// <summary>
		/// 等待
		/// </summary>
		Waiting=0,

		/// <summary>
		/// 下载中
		/// </summary>
		Download=1,

		/// <summary>
		/// 完成
		/// </summary>
		Completed=2,

		/// <summary>
		/// 失败
		/// </summary>
		Failed=3
	}
}
