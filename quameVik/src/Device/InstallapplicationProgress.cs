namespace quameVik.Device
{
	/// <summary>
	/// Numeric order is not stage order: InstallFailed (5) follows Completed (4), and
	/// OnRestoreContainer is 6.
	/// </summary>
	public enum InstallapplicationProgress
	{
		/// <summary>
		/// 未开始
		/// </summary>
		NotStart = 0,

		/// <summary>
		/// 正在解压缩
		/// </summary>
		OnUnzip = 1,

		/// <summary>
		/// 正在传输
		/// </summary>
		OnTransfer = 2,

		/// <summary>
		/// 正在安装
		/// </summary>
		OnInstall = 3,

		/// <summary>
		/// 完成
		/// </summary>
		Completed = 4,

		/// <summary>
		/// 安装失败
		/// </summary>
		InstallFailed = 5,

		/// <summary>
		/// 正在恢复容器
		/// </summary>
		OnRestoreContainer = 6
	}
}
