namespace quameVik.Device
{
	public enum HouseArrestType
	{
		/// <summary>
		/// 应用程序
		/// </summary>
		App,

		/// <summary>
		/// 视频列表
		/// </summary>
		Video,

		/// <summary>
		/// 文档空间
		/// </summary>
		Document,

		/// <summary>
		/// 文件系统空间
		/// </summary>
		FileSystem,

		/// <summary>
		/// 用于内刊的空间
		/// </summary>
		Internal,

		/// <summary>
		/// None is last with value 5; an unset HouseArrestType is App, not None.
		/// </summary>
		None
	}
}
