namespace quameVik.CoreFoundation
{
	/// <summary>
	/// All is a plain value of 2, not Miss|Exist, which would be 1.
	/// </summary>
	public enum FileState
	{
		/// <summary>
		/// 数据库(文件不存在,播放列表中不存在)
		/// </summary>
		Miss = 0,

		/// <summary>
		/// 数据库(文件存在,播放列表中存在)
		/// </summary>
		Exist = 1,
        /// <summary>
        /// 同时具有
        /// </summary>
        All =2
	}
}
