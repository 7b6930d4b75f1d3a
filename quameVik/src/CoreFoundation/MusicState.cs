namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Values are implicit from 0; inserting a member renumbers every later one.
	/// </summary>
	public enum MusicState
	{
		/// <summary>
		/// 解析文件和ID3
		/// </summary>
		Info_All,			
		/// <summary>
		/// 只解析文件
		/// </summary>
		Info_File,		
		/// <summary>
		/// 只解析ID3
		/// </summary>
		Info_ID3,		
		/// <summary>
		/// 直接解析wav文件
		/// </summary>
		Info_Wave,		
		/// <summary>
		/// 解析wave失败
		/// </summary>
		Info_WaveFail,	
		/// <summary>
		/// 显示歌手歌曲
		/// </summary>
		Info_Show,		
	}
}
