namespace quameVik.CoreFoundation
{
	public enum MonitorState
	{
		/// <summary>
		/// 显示全部歌曲,无播放列表先关监控项
		/// </summary>
		Monitor_All = -1,			
		/// <summary>
		/// 未监控播放列表的歌曲
		/// </summary>
		Monitor_False = 0,			
		/// <summary>
		/// 已监控播放列表的歌曲
		/// </summary>
		Monitor_True = 1,			
		/// <summary>
		/// 文件夹歌曲
		/// </summary>
		Monitor_File = 2,
		/// <summary>
		/// Value 3 equals Monitor_True (1) plus Monitor_File (2), though the enum is not marked
		/// Flags.
		/// </summary>
		Monitor_TrueAndFile = 3
	}
}
