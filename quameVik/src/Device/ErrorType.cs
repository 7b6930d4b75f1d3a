namespace quameVik.Device
{
	/// <summary>
	/// Unknown is 0, so an unset ErrorType reads as Unknown.
	/// </summary>
	public enum ErrorType
	{
		/// <summary>
		/// 未知错误
		/// </summary>
		Unknown =0 ,
		
		/// <summary>
		/// 磁盘已满
		/// </summary>
		DiskIsFull = 1 ,

		/// <summary>
		/// 打开文件失败
		/// </summary>
		OpenFileFail = 2,
	}
}
