using System;

namespace quameVik.Device
{
	/// <summary>
	/// Values are implicit, so member order sets every number; None is 0, so an unset command reads
	/// as unknown.
	/// </summary>
	public enum ATHostCommandType
	{
		/// <summary>
		/// 未知类型
		/// </summary>
		None,

		AssetManifest,
		
		/// <summary>
		/// 资源指标
		/// </summary>
		AssetMetrics,

		/// <summary>
		/// 连接无效
		/// </summary>
		ConnectionInvalid,

		/// <summary>
		/// 文件异常
		/// </summary>
		FileError,

		/// <summary>
		/// 已安装列表
		/// </summary>
		InstalledAssets,

		Ping,

		/// <summary>
		/// 传输过程
		/// </summary>
		Progress,

		/// <summary>
		/// 等待同步
		/// </summary>
		ReadyForSync,


		RequestingSync,

		/// <summary>
		/// 同步方式已经确认
		/// </summary>
		SyncAllowed,
		
		/// <summary>
		/// 同步失败
		/// </summary>
		SyncFailed,

		/// <summary>
		/// 同步已经完成
		/// </summary>
		SyncFinished
	}
}
