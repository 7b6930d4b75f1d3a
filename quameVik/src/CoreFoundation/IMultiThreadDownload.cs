using System.Collections.Generic;
using quameVik.Device;

using System.Collections.ObjectModel;
namespace quameVik.CoreFoundation
{
	/// <summary>
	/// A download queue split into waiting and downloading lists. In the filters, All is -1 for
	/// ResourceClass, ResourceType and TaskState, but TaskSource.All is 0 while its other members
	/// are the bits 1, 2, 4 and 8. So TaskSource filters cannot be combined or tested with the same
	/// logic as the others.
	/// </summary>
	public interface IMultiThreadDownload
	{
		#region 事件

		/// <summary>
		/// 下载进度回调
		/// </summary>
		event MultiThreadDownloadHandler DownloadItemCallBack;

		/// <summary>
		/// 下载完成
		/// </summary>
		event MultiThreadDownloadCompletedHandler DownloadItemCompleted;

		/// <summary>
		/// Task lifecycle notifications; each one passes only the affected item.
		/// </summary>
		event TaskChangedHandler TaskStart;
		event TaskChangedHandler TaskAdd;
		event TaskChangedHandler TaskUpdate;
		event TaskChangedHandler TaskDelete;
		/// <summary>
		/// TaskExistHandler takes DownloadAction by ref, so a handler chooses Continue, ReDownload
		/// or Cancel. With several subscribers, each sees the value the previous one set and the
		/// last write wins. An unset action is 0, which matches no member.
		/// </summary>
		event TaskExistHandler TaskExist;
        event TaskChangedHandler TaskHasDownloadSucceed;
		#endregion
		#region 属性

		/// <summary>
		/// 下载任务个数
		/// </summary>
		int MaxDownloadCount { get; set; }

		/// <summary>
		/// 等待任务列表
		/// </summary>
		ReadOnlyCollection<MultiThreadDownloadItem> WaitingList
		{
			// This is a read-only view; change the queue through NewTask, Start, Stop and Delete.
			get;
		}

		/// <summary>
		/// 下载任务列表
		/// </summary>
		ReadOnlyCollection<MultiThreadDownloadItem> DownloadingList
		{
			// A read-only view; callers cannot add or remove entries through it.
			get;
		}

		#endregion

		/// <summary>
		/// 新增任务
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		MultiThreadDownloadItem NewTask(MultiThreadDownloadItemInfo info);

		/// <summary>
		/// 根据种类，状态获取任务
		/// </summary>
		/// <param name="resClass"></param>
		/// <param name="resType"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, TaskState state);

		/// <summary>
		/// 根据种类,状态，维度获取任务
		/// </summary>
		/// <param name="resClass"></param>
		/// <param name="resType"></param>
		/// <param name="state"></param>
		/// <param name="category"></param>
		/// <returns></returns>
		List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, TaskState state, string category);

		/// <summary>
		/// 根据种类,状态列表，维度获取任务
		/// </summary>
		/// <param name="resClass"></param>
		/// <param name="resType"></param>
		/// <param name="ListState"></param>
		/// <param name="category"></param>
		/// <returns></returns>
		List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, List<TaskState> ListState, string category);

		/// <summary>
		/// 根据种类，状态，来源，获取任务
		/// </summary>
		/// <param name="resClass"></param>
		/// <param name="resType"></param>
		/// <param name="state"></param>
		/// <param name="source"></param>
		/// <returns></returns>
		List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, TaskState state, TaskSource source);

		/// <summary>
		/// 根据种类,状态列表，维度，来源获取任务
		/// </summary>
		/// <param name="resClass"></param>
		/// <param name="resType"></param>
		/// <param name="ListState"></param>
		/// <param name="category"></param>
		/// <param name="source"></param>
		/// <returns></returns>
		List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, List<TaskState> ListState, string category, TaskSource source);

		/// <summary>
		/// 获取记数
		/// </summary>
		/// <returns></returns>
		int GetCount();

		/// <summary>
		/// 获取正在下载的数量
		/// </summary>
		/// <returns></returns>
		int GetDownloadingCount();

		/// <summary>
		/// 运行任务
		/// </summary>
		/// <param name="item"></param>
		void Start(MultiThreadDownloadItem item);

		/// <summary>
		/// 停止任务
		/// </summary>
		/// <param name="item"></param>
		void Stop(MultiThreadDownloadItem item);

		/// <summary>
		/// 删除任务
		/// </summary>
		/// <param name="item"></param>
		void Delete(MultiThreadDownloadItem item);

		/// <summary>
		/// 保存排序
		/// </summary>
		/// <param name="listInfos"></param>
		void SaveSort(List<MultiThreadDownloadItemInfo> listInfos);

		/// <summary>
		/// 判断任务是否存在(等待中，下载中)
		/// </summary>
		/// <param name="item"></param>
		/// <param name="isWaiting"></param>
		/// <returns></returns>
		bool IsWaitingOrDownloading(MultiThreadDownloadItem item, ref bool isWaiting);

		/// <summary>
		/// 检查指定的url是否在等待列表中。
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		bool IsWaiting(string url);

		/// <summary>
		/// 退出app
		/// </summary>
		void AppExist();

		/// <summary>
		/// 更新下载列表中的影片的新地址。
		/// </summary>
		/// <param name="newInfo"></param>
		/// <returns></returns>
		bool Update115DownloadUrls(MultiThreadDownloadItem newInfo, List<KeyValuePair<string, string>> listUrls);
		
	}

	/// <summary>
	/// 任务改变通知
	/// </summary>
	/// <param name="item"></param>
	public delegate void TaskChangedHandler(MultiThreadDownloadItem item);

	/// <summary>
	/// 任务已经存在
	/// </summary>
	/// <param name="item"></param>
	/// <param name="action"></param>
	/// <returns></returns>
	public delegate void TaskExistHandler(MultiThreadDownloadItem item, ref DownloadAction action);
}
