namespace quameVik.CoreFoundation
{
	/// <summary>
	/// All is a plain 2; Miss|Exist would give only 1.
	/// </summary>
	public enum PlaylistState
	{
		/// <summary>
		/// 不存在
		/// </summary>
		Miss=0,
		Exist=1,
        /// <summary>
        /// 既是文件夹也是文件
        /// </summary>
        All =2
	}
}
