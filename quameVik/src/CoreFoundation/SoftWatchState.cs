namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Values are powers of two, so states combine; for example, FileNotExist|UserRemove is 9.
	/// </summary>
	public enum SoftWatchState
	{
		Spawn = 0,
		/// <summary>
		/// 文件不存在
		/// </summary>
		FileNotExist=1,
		/// <summary>
		/// 当前在监控文件夹
		/// </summary>
		FolderWatch = 2,
		/// <summary>
		/// 用户添加
		/// </summary>
		UserAdd=4,
		/// <summary>
		/// 用户删除了
		/// </summary>
		UserRemove=8
	}
}
