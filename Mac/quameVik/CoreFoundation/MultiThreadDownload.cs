/*
 * Coordinates download items. It keeps an active list and a paused list, records each task in the
 * MultiThreadDownloadDB instance, and re-raises each item's events to its own subscribers. NewTask
 * looks the task up in the database. An unknown task is inserted, announced through TaskAdd and
 * started. A known task takes the new save path and URLs, and the TaskExist handler then picks
 * continue, reload or cancel. When an item finishes or fails it leaves the active list and the
 * database object is disposed. Start, Stop and Delete move items between the lists and set the
 * Cancel and isDelete flags.
 */
using System;
using System.Collections.Generic;
using MonoMac.Foundation;
using MonoMac;
using MonoMac.AppKit;

namespace quameVik.CoreFoundation
{
	public sealed class MultiThreadDownload : NSObject {
		//正在下载队列
		private List<MultiThreadDownloadItem> _downloadingQueue = null;
		//正在暂停队列
		private List<MultiThreadDownloadItem> _pauseloadingQueue = null;
		//下载数据列表
		private MultiThreadDownloadDB _downloadingDBase  = null;
		//下载进度
		public event ProgressChangedEventHandler ProgressChanged;
		//下载成功事件
		public event FinishedloadingEventHandler Finishedloading;
		//下载失败事件
		public event FailerrorEventHandler FailureError;
		//下载已存在失败事件
		public event DownloadingTaskExistEventHandler TaskExist;
		//任务添加事件
		public event DownloadingTaskEventHandler TaskAdd;
		//任务更新事件(暂停、启动、更新状态...)
		public event DownloadingTaskEventHandler TaskUpdate;
		//任务删除事件
		public event DownloadingTaskEventHandler TaskDelete;
		//构造函数
		public MultiThreadDownload(){
			// The active and paused lists are separate; Start and Stop move an item between them
			// by removing it from one list and adding it to the other.
			_downloadingQueue = new List<MultiThreadDownloadItem>();
			_pauseloadingQueue = new List<MultiThreadDownloadItem>();
			_downloadingDBase = MultiThreadDownloadDB.GetInstance();
		}
		
		#region 公共数据
		//从队列中清除，释放数据库连接
		private void ClearQueueDBase(MultiThreadDownloadItem item){
			// Runs when any item finishes or fails. It disposes the one database object that every
			// task shares.
			_downloadingQueue.Remove(item);
			_downloadingDBase.Dispose();
		}
		//来创建一个下载实例,
		private MultiThreadDownloadItem CreateDownloadItem(MultiThreadDownloadItemInfo itemInfo){
			MultiThreadDownloadItem item = new MultiThreadDownloadItem ();
			// Removing each handler before adding it means every handler is attached once, even if
			// this code is reused on an item that already has handlers.
			item.FailureError -= OnFailError;
			item.FailureError += OnFailError;
			item.Finishedloading -= OnFinishedloading;
			item.Finishedloading += OnFinishedloading;
			item.ProgressChanged -= OnShowProgress;
			item.ProgressChanged += OnShowProgress;
			item.UpdataDBRecord -= OnUpdataRecord;
			item.UpdataDBRecord += OnUpdataRecord;
			item.downloadingItemInfo = itemInfo;
			return item;
		}
		//下载失败通知信息
		private void OnFailError(object sender, MultiThreadDownloadItemInfo itemInfo) {
			ClearQueueDBase (sender as MultiThreadDownloadItem);
			if (this.FailureError != null) {
				this.FailureError (this, itemInfo);
			}
		}
		private void OnShowProgress(MultiThreadDownloadItemInfo itemInfo){
			// Progress reports with zero bytes received are not forwarded.
			if (this.ProgressChanged != null && itemInfo.receivingBytes>0){
				this.ProgressChanged (itemInfo);
			}
		}
		//下载成功通知信息
		private void OnFinishedloading(object sender, MultiThreadDownloadItemInfo itemInfo) {
			ClearQueueDBase (sender as MultiThreadDownloadItem);
			if (this.Finishedloading != null) {
				this.Finishedloading (this,itemInfo);
			}
		}
		//更新下载进度的记录
		private void OnUpdataRecord(MultiThreadDownloadItemInfo itemInfo){
			// The isDelete flag, which Delete sets, decides whether a record update removes the
			// task row or rewrites it.
			if (itemInfo.isDelete) {
				_downloadingDBase.Delete_Task (itemInfo);
			} else {
				_downloadingDBase.Update_Task (itemInfo);
			}
		}
		//将一个线程添加到下载队列
		private void AddItem2loadingQueue(MultiThreadDownloadItem item){
			if (!_downloadingQueue.Contains (item)) {
				_downloadingQueue.Add (item);
			}
		}
		//将下载实例添加到暂停队列
		private void AddItem2pauseQueue(MultiThreadDownloadItem item){
			if (!_pauseloadingQueue.Contains (item)) {
				_pauseloadingQueue.Add (item);
			}
		}
		private bool DeleteloadingQueue(MultiThreadDownloadItem item){
			// This predicate for RemoveAll selects the items that Stop() has flagged as cancelled.
			return item.downloadingItemInfo.Cancel;
		}
		//创建禁一个任务并启动下载
		private MultiThreadDownloadItem NewDownloadingItem(MultiThreadDownloadItemInfo itemInfo){
			itemInfo.Cancel = false;
			itemInfo.isDelete = false;
			itemInfo.status = NSTaskState.kWaiting;
			itemInfo.CreatedTime = DateTime.Now;
			// The record is inserted with reset flags, a waiting status and a fresh creation time
			// before the item starts. TaskAdd is raised before Start, so listeners learn about the
			// task before its first progress report.
			_downloadingDBase.Insert_Task (itemInfo);
			MultiThreadDownloadItem item = CreateDownloadItem (itemInfo);
			AddItem2loadingQueue (item);
			if (this.TaskAdd != null) {
				this.TaskAdd (item);
			}
			item.Start (itemInfo);
			return item;
		}
		//更新任务
		private MultiThreadDownloadItem UpdateNotloadingItem(MultiThreadDownloadItem item,MultiThreadDownloadItemInfo itemInfo){
			// With no TaskExist subscriber, or one that leaves the value alone, the task
			// continues. A subscriber changes the choice through the ref argument.
			DownloadingAction downloadingAction = DownloadingAction.kContinue;
			if (this.TaskExist!=null) {
				TaskExist (item,ref downloadingAction);
			}
			if (downloadingAction == DownloadingAction.kContinue) {
													//继续下载
													if (itemInfo.status != NSTaskState.kCompleted) {
														// A new item replaces the one passed in. A task
														// whose status is completed is returned without
														// being restarted.
														item = CreateDownloadItem (itemInfo);
														Start (item);
													}
			} else if (downloadingAction == DownloadingAction.kReloading) {
													//重新下载
													try{
														// A reload deletes the partial file and its config
														// file, then the database row, so NewDownloadingItem
														// can insert a fresh record.
														if (System.IO.File.Exists(item.downloadingItemInfo.tempPath)){
															System.IO.File.Delete(item.downloadingItemInfo.tempPath);
														}
														if (System.IO.File.Exists(item.downloadingItemInfo.configPath)){
															System.IO.File.Delete(item.downloadingItemInfo.configPath);
														}
													}catch(Exception exp){
														Console.WriteLine (exp.ToString ());
													}
													_downloadingDBase.Delete_Task (itemInfo);
													item = NewDownloadingItem (itemInfo);
			} else if (downloadingAction == DownloadingAction.kCancel) {
																			//放弃当前下载任务
																			item = null;
			}
			// Cancelling returns null, just as NewTask does when isUpdate is true for a known
			// task.
			return item;
		}
		#endregion
		//通过一个下载单元信息来创建一个下载实例并启动
		public MultiThreadDownloadItem NewTask(MultiThreadDownloadItemInfo itemInfo){
			return NewTask (itemInfo, false);
		}
		public MultiThreadDownloadItem NewTask(MultiThreadDownloadItemInfo itemInfo,bool isUpdate){
			if (itemInfo == null) {
				return null;
			}
			MultiThreadDownloadItem item = null;
			// The database lookup decides between starting a new task and handling one that
			// already exists.
			MultiThreadDownloadItemInfo dbItemInfo = _downloadingDBase.Get_Task (itemInfo);
			if (dbItemInfo == null) {
				item = NewDownloadingItem (itemInfo);
			} else {
				//----------------------------------------------
				dbItemInfo.savePath = itemInfo.savePath;
				// The new save path and URLs replace the stored ones, while the stored status and
				// other progress fields are kept.
				dbItemInfo.fileUrl = itemInfo.fileUrl;
				dbItemInfo.referUrl = itemInfo.referUrl;
				//----------------------------------------------
				//判断任务的状态，包括同步下载
				if (!isUpdate){
					item = UpdateNotloadingItem (CreateDownloadItem (dbItemInfo), dbItemInfo);
				}
			}
			return item;
		}

		//开始下载
		public void Start(MultiThreadDownloadItem item){
			// Clearing Cancel and isDelete before starting keeps the item from being treated as
			// stopped or deleted.
			item.downloadingItemInfo.Cancel = false;
			item.downloadingItemInfo.isDelete = false;
			AddItem2loadingQueue (item);
			_pauseloadingQueue.Remove (item);
			if (this.TaskUpdate != null) {
				this.TaskUpdate (item);
			}
			item.Start (item.downloadingItemInfo);
		}
		//停止下载
		public void Stop(MultiThreadDownloadItem item){
			// Only an active item is actually stopped. The item is added to the paused list either
			// way.
			if (_downloadingQueue.Contains (item)) {
				item.downloadingItemInfo.Cancel = true;
				item.downloadingItemInfo.isDelete = false;
				_downloadingQueue.Remove (item);
				item.Stop (item.downloadingItemInfo);
			}
			AddItem2pauseQueue (item);
		}
		//停止下载
		public void Stop(){
			// Items cannot be removed from a list while foreach walks it, so each one is flagged
			// Cancel here and RemoveAll drops them afterwards.
			foreach (MultiThreadDownloadItem item in _downloadingQueue) {
				item.downloadingItemInfo.Cancel = true;
				item.downloadingItemInfo.isDelete = false;
				AddItem2pauseQueue(item);
				item.Stop (item.downloadingItemInfo);
			}
			_downloadingQueue.RemoveAll (DeleteloadingQueue);
		}
		//删除下载项（包括下载列表中的条目和已下载的文件）
		public void Delete(MultiThreadDownloadItem item){ 
			if (_downloadingQueue.Contains (item) || _pauseloadingQueue.Contains (item)) {
				// Only items in either list are deleted. Setting isDelete before item.Delete makes
				// the record updates remove the task row instead of saving progress.
				item.downloadingItemInfo.isDelete = true;
				item.downloadingItemInfo.Cancel = true;
				item.Delete (item.downloadingItemInfo);
				_downloadingQueue.Remove (item);
				_pauseloadingQueue.Remove (item);
				if (this.TaskDelete != null) {
					this.TaskDelete (item);
				}
			}
		}
	}
}
