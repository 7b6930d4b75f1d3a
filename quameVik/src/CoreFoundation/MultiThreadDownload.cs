/*
 * Runs a process-wide queue of download items. Tasks enter a waiting list through NewTask or
 * Start, and a one-second timer promotes them into the downloading list while fewer than
 * MaxDownloadCount are running and no other promoted item uses the same host. Each item's
 * completion or stop callback moves it out again. Task rows are kept in MultiThreadDownloadDB, so
 * the lists hold in-memory items while the database holds status, sizes and file names. Stop and
 * Delete pause or cancel a running item and record it in a pending list, which the item's
 * DownloadStopped callback later clears, and the timer, Start, Stop, Delete and the completion
 * handler coordinate through one lock, syncobj.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Timers;
namespace quameVik.CoreFoundation
{
	public partial class MultiThreadDownload : IMultiThreadDownload, IDisposable
	{
		/// <summary>
		/// Backing delegates for the public events below; each is null until a handler subscribes,
		/// so every raise site checks for null first.
		/// </summary>
		private MultiThreadDownloadHandler DownloadItemCallBack_Event;
		private MultiThreadDownloadCompletedHandler DownloadItemCompleted_Event;
		private MultiThreadDownloadItemHandler IconDownloadedEvent_Event;
		private TaskChangedHandler TaskStart_Event;
		private TaskChangedHandler TaskAdd_Event;
		/// <summary>
		/// Backs the public TaskUpdate event, which Start and each timer promotion raise.
		/// </summary>
		private TaskChangedHandler m_BeforeTaskUpdate;
		private TaskChangedHandler TaskDelete_Event;
		/// <summary>
		/// Backs TaskExist; NewTask passes a DownloadAction by ref through it and reads back the
		/// handler's choice.
		/// </summary>
		private TaskExistHandler m_TaskExist;
		private TaskChangedHandler TaskHasDownloadSucceed_Event;
		/// <summary>
		/// Guards the waiting, downloading and pending lists and the host list against the timer
		/// thread; timer_Elapsed, Start, Stop, Delete and the completion handler take it.
		/// </summary>
		private object syncobj;
		/// <summary>
		/// Maximum number of items in the downloading list; it starts at 3, and MaxDownloadCount
		/// rejects values below 1.
		/// </summary>
		private int icount;
		/// <summary>
		/// Queue of items not yet started; index 0 is the head that the timer tries first. NewTask
		/// inserts there, while Start and MaxDownloadCount append at the tail.
		/// </summary>
		private List<MultiThreadDownloadItem> m_ListWaiting;
		private List<MultiThreadDownloadItem> m_ListDownloading;
		/// <summary>
		/// Items paused by Stop whose DownloadStopped callback has not yet arrived; the timer does
		/// not call BeginDownload on an item listed here.
		/// </summary>
		private List<MultiThreadDownloadItem> m_NeedStopping;
		/// <summary>
		/// Items cancelled by Delete whose temporary files are removed once their DownloadStopped
		/// callback arrives; DeleteTempFiles takes an item out again.
		/// </summary>
		private List<MultiThreadDownloadItem> NeedDeleting;
		private Timer timer;
		private MultiThreadDownloadDB m_db;
		private object timerSyncObj;
		/// <summary>
		/// Hosts that currently have an item promoted by the timer; update_speedcheck adds and
		/// removes entries, so the timer does not promote a second item for a host already listed.
		/// </summary>
		private List<string> listSpeedCheckHost;
		/// <summary>
		/// Lazily created singleton returned by Instance; obj_object is the lock for its creation.
		/// </summary>
		private static MultiThreadDownload m_MultiThreadDownload;
		private static object obj_object = new object();
		private object elapsedSyncObj;
		/// <summary>
		/// Every add and remove accessor here is marked Synchronized, so subscription changes lock
		/// on this instance, which is a separate lock from syncobj.
		/// </summary>
		public event MultiThreadDownloadHandler DownloadItemCallBack
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.DownloadItemCallBack_Event = (MultiThreadDownloadHandler)Delegate.Combine(this.DownloadItemCallBack_Event, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.DownloadItemCallBack_Event = (MultiThreadDownloadHandler)Delegate.Remove(this.DownloadItemCallBack_Event, value);
			}
		}
		public event MultiThreadDownloadCompletedHandler DownloadItemCompleted
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.DownloadItemCompleted_Event = (MultiThreadDownloadCompletedHandler)Delegate.Combine(this.DownloadItemCompleted_Event, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.DownloadItemCompleted_Event = (MultiThreadDownloadCompletedHandler)Delegate.Remove(this.DownloadItemCompleted_Event, value);
			}
		}
		public event MultiThreadDownloadItemHandler IconDownloadedEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.IconDownloadedEvent_Event = (MultiThreadDownloadItemHandler)Delegate.Combine(this.IconDownloadedEvent_Event, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.IconDownloadedEvent_Event = (MultiThreadDownloadItemHandler)Delegate.Remove(this.IconDownloadedEvent_Event, value);
			}
		}
		public event TaskChangedHandler TaskStart
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.TaskStart_Event = (TaskChangedHandler)Delegate.Combine(this.TaskStart_Event, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.TaskStart_Event = (TaskChangedHandler)Delegate.Remove(this.TaskStart_Event, value);
			}
		}
		public event TaskChangedHandler TaskAdd
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.TaskAdd_Event = (TaskChangedHandler)Delegate.Combine(this.TaskAdd_Event, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.TaskAdd_Event = (TaskChangedHandler)Delegate.Remove(this.TaskAdd_Event, value);
			}
		}
		public event TaskChangedHandler TaskUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.m_BeforeTaskUpdate = (TaskChangedHandler)Delegate.Combine(this.m_BeforeTaskUpdate, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.m_BeforeTaskUpdate = (TaskChangedHandler)Delegate.Remove(this.m_BeforeTaskUpdate, value);
			}
		}
		public event TaskChangedHandler TaskDelete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.TaskDelete_Event = (TaskChangedHandler)Delegate.Combine(this.TaskDelete_Event, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.TaskDelete_Event = (TaskChangedHandler)Delegate.Remove(this.TaskDelete_Event, value);
			}
		}
		public event TaskExistHandler TaskExist
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.m_TaskExist = (TaskExistHandler)Delegate.Combine(this.m_TaskExist, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.m_TaskExist = (TaskExistHandler)Delegate.Remove(this.m_TaskExist, value);
			}
		}
		public event TaskChangedHandler TaskHasDownloadSucceed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.TaskHasDownloadSucceed_Event = (TaskChangedHandler)Delegate.Combine(this.TaskHasDownloadSucceed_Event, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.TaskHasDownloadSucceed_Event = (TaskChangedHandler)Delegate.Remove(this.TaskHasDownloadSucceed_Event, value);
			}
		}
		/// <summary>
		/// Exposes the database singleton that the constructor fetched.
		/// </summary>
		public MultiThreadDownloadDB DownloadDB
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.m_db;
			}
		}
		/// <summary>
		/// Lowering the limit demotes items from the end of the downloading list: each is flagged
		/// Cancel, paused and appended to the waiting tail. For example, going from 3 to 1 with
		/// three running items moves the last two back to waiting, behind every item already
		/// queued. Raising the limit changes no list, and the next timer tick fills the new slots.
		/// Zero or negative values are ignored.
		/// </summary>
		public int MaxDownloadCount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.icount;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				if (value <= 0)
				{
					return;
				}
				this.icount = value;
				while (this.m_ListDownloading.Count > this.icount)
				{
					MultiThreadDownloadItem multiThreadDownloadItem = this.m_ListDownloading[this.m_ListDownloading.Count - 1];
					this.m_ListDownloading.Remove(multiThreadDownloadItem);
					multiThreadDownloadItem.MainInfo.Cancel = true;
					multiThreadDownloadItem.Pause();
					this.m_ListWaiting.Add(multiThreadDownloadItem);
				}
			}
		}
		/// <summary>
		/// Wraps the live list rather than copying it, so later changes to the queue show through
		/// the returned view.
		/// </summary>
		public ReadOnlyCollection<MultiThreadDownloadItem> WaitingList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return new ReadOnlyCollection<MultiThreadDownloadItem>(this.m_ListWaiting);
			}
		}
		public ReadOnlyCollection<MultiThreadDownloadItem> DownloadingList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return new ReadOnlyCollection<MultiThreadDownloadItem>(this.m_ListDownloading);
			}
		}
		/// <summary>
		/// Three downloads at a time; the timer moves waiting items into free slots every second.
		/// </summary>
		private MultiThreadDownload()
		{
			this.syncobj = new object();
			this.timerSyncObj = new object();
			this.elapsedSyncObj = new object();
			this.icount = 3;
			this.m_ListWaiting = new List<MultiThreadDownloadItem>();
			this.m_ListDownloading = new List<MultiThreadDownloadItem>();
			this.m_NeedStopping = new List<MultiThreadDownloadItem>();
			this.NeedDeleting = new List<MultiThreadDownloadItem>();
			this.listSpeedCheckHost = new List<string>();
			this.m_db = MultiThreadDownloadDB.GetInstance();
			// Elapsed fires on a thread-pool thread every 1000 ms, which is why timer_Elapsed
			// takes syncobj before touching the lists.
			this.timer = new Timer(1000);
			this.timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
			this.timer.Start();
		}
		/// <summary>
		/// Double-checked creation: the outer null test avoids the lock once the instance exists.
		/// The inner test stops two threads that both saw null from each building an instance with
		/// its own running timer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static MultiThreadDownload Instance()
		{
			object obj;
			if (MultiThreadDownload.m_MultiThreadDownload == null)
			{
				obj = MultiThreadDownload.obj_object;
				lock (obj)
				{
					if (MultiThreadDownload.m_MultiThreadDownload == null)
					{
						MultiThreadDownload.m_MultiThreadDownload = new MultiThreadDownload();
					}
				}
			}
			return MultiThreadDownload.m_MultiThreadDownload;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Timer callbacks can overlap on pool threads, so this lock keeps two ticks from
			// promoting items at the same time. It is the same lock that Start, Stop
			// and Delete take.
			lock (this.syncobj)
			{
				// Nothing to do when every slot is taken or the queue is empty; for example, with
				// icount 3 and three items downloading, the tick returns at once.
				if (this.m_ListDownloading.Count >= this.icount || this.m_ListWaiting.Count == 0)
				{
					return;
				}
				// Any exception thrown while promoting, including one from an event handler or
				// BeginDownload, silently ends this pass. Items already moved stay moved, and the
				// next tick carries on.
				try
				{
					for (int i = this.m_ListWaiting.Count - 1; i >= 0; i--)
					{
						// Walks the queue from the head; the index counts down as passes are
						// tried. If an item's host already has a running download, that item
						// is skipped and the next item behind it is tried on the next pass,
						// so one blocked item does not hold up the rest.
						MultiThreadDownloadItem multiThreadDownloadItem = this.m_ListWaiting[this.m_ListWaiting.Count - 1 - i];
						if (!this.update_speedcheck(true, multiThreadDownloadItem.ItemInfo.Url))
						{
							continue;
						}
						// Promotion happens before the pending check, so an item still awaiting a
						// stop or delete callback takes a slot without starting.
						// item_StatusChanged calls BeginDownload for it when that callback
						// arrives.
						this.m_ListWaiting.Remove(multiThreadDownloadItem);
						this.m_ListDownloading.Add(multiThreadDownloadItem);
						if (!this.m_NeedStopping.Contains(multiThreadDownloadItem) && !this.NeedDeleting.Contains(multiThreadDownloadItem))
						{
							multiThreadDownloadItem.BeginDownload();
							if (this.TaskStart_Event != null)
							{
								this.TaskStart_Event(multiThreadDownloadItem);
							}
						}
						// TaskUpdate is raised for every promoted item, including one whose start
						// was deferred above.
						if (this.m_BeforeTaskUpdate != null)
						{
							this.m_BeforeTaskUpdate(multiThreadDownloadItem);
						}
						// Stops as soon as the slots are full; items further back wait for the
						// next tick.
						if (this.m_ListDownloading.Count >= this.icount)
						{
							break;
						}
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Attached to each item's ItemInfoCreated event; it writes the resource size held in the
		/// info to its database row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SaveProperty(MultiThreadDownloadItemInfo info)
		{
			this.m_db.Update_Task_ResourceSize(info);
		}
		/// <summary>
		/// Handles an item's DownloadStopped event and finishes what Delete or Stop began. A
		/// deleted item has its temporary and config files removed now that its transfer has
		/// stopped, and a stopped item leaves m_NeedStopping. In either case, if the timer promoted
		/// the item again while the stop was pending, it skipped BeginDownload, so the download is
		/// started here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void item_StatusChanged(MultiThreadDownloadItem item)
		{
			if (this.NeedDeleting.Contains(item))
			{
				this.DeleteTempFiles(item);
				if (this.m_ListDownloading.Contains(item))
				{
					item.BeginDownload();
				}
				return;
			}
			if (this.m_NeedStopping.Contains(item))
			{
				this.m_NeedStopping.Remove(item);
				if (this.m_ListDownloading.Contains(item))
				{
					item.BeginDownload();
				}
			}
		}
		/// <summary>
		/// Removes the partial download and then its config file. A failure is ignored, so if
		/// deleting the temp file throws, the config file stays. The item leaves NeedDeleting
		/// either way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DeleteTempFiles(MultiThreadDownloadItem item)
		{
			try
			{
				File.Delete(item.ItemInfo.TempPath);
				File.Delete(item.ItemInfo.ConfigPath);
			}
			catch
			{
			}
			this.NeedDeleting.Remove(item);
		}
		/// <summary>
		/// Relays each item's DownloadProgress event unchanged to DownloadItemCallBack subscribers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DownloadItem_DownloadItemCallBack(object sender, MultiThreadDownloadEventArgs e)
		{
			if (this.DownloadItemCallBack_Event != null)
			{
				this.DownloadItemCallBack_Event(sender, e);
			}
		}
		/// <summary>
		/// Handles each item's DownloadCompleted event for finished transfers as well as cancelled
		/// or paused ones. It sets the final status and saves the info, drops the item from the
		/// downloading list, notifies subscribers, and only then frees the item's host for the
		/// timer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DownloadItem_DownloadItemCompleted(object sender, MultiThreadDownloadCompletedEventArgs e)
		{
			MultiThreadDownloadItem multiThreadDownloadItem = sender as MultiThreadDownloadItem;
			// A non-positive ResourceSize counts as a failure unless the event reports a cancel,
			// in which case the status is left as it was.
			if (e.ResourceSize <= 0L)
			{
				if (!e.Cancel)
				{
					multiThreadDownloadItem.ItemInfo.Status = TaskState.Failed;
				}
			}
			else
			{
				// Counts as finished only when the received bytes reach the size, for example 1000
				// of 1000. With 600 of 1000, the status is kept and only the received count of 600
				// is stored below.
				if (e.ReceiveSize >= e.ResourceSize)
				{
					try
					{
						// An existing file at the target path is replaced. The status becomes
						// Completed only if the move succeeds; a file error is swallowed and
						// leaves the status unchanged, while ReceiveSize is still recorded.
						if (File.Exists(e.FilePath))
						{
							File.Delete(e.FilePath);
						}
						File.Move(e.TempPath, e.FilePath);
						multiThreadDownloadItem.ItemInfo.Status = TaskState.Completed;
						multiThreadDownloadItem.ItemInfo.CompletedTime = DateTime.Now;
						File.Delete(e.ConfigPath);
					}
					catch
					{
					}
				}
				multiThreadDownloadItem.ItemInfo.ReceiveSize = e.ReceiveSize;
			}
			// The row is saved before the item leaves the list and before DownloadItemCompleted
			// subscribers run.
			this.m_db.Update_Task(multiThreadDownloadItem.ItemInfo);
			lock (this.syncobj)
			{
				if (this.m_ListDownloading.Contains(multiThreadDownloadItem))
				{
					this.m_ListDownloading.Remove(multiThreadDownloadItem);
				}
			}
			if (this.DownloadItemCompleted_Event != null)
			{
				this.DownloadItemCompleted_Event(sender, e);
			}
			// The host is released only after subscribers return, so until then the timer promotes
			// no other item for that host. It is done under syncobj because the timer reads and
			// changes the same host list.
			lock (this.syncobj)
			{
				this.update_speedcheck(false, multiThreadDownloadItem.ItemInfo.Url);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void item_IconDownloaded(MultiThreadDownloadItem item)
		{
			if (this.IconDownloadedEvent_Event != null)
			{
				this.IconDownloadedEvent_Event(item);
			}
		}
		/// <summary>
		/// Wraps an info record in a new item and gives it a MainInfo carrying the file path if it
		/// has none. It sets IsSingleThread and IsNeedTryDown on the item's info and attaches this
		/// manager's handlers. Each handler is removed before it is added, so this method never
		/// attaches it twice. DownloadStarted is routed to item_IconDownloaded, which raises
		/// IconDownloadedEvent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private MultiThreadDownloadItem CreateNewDownloadItem(MultiThreadDownloadItemInfo info)
		{
			MultiThreadDownloadItem multiThreadDownloadItem = new MultiThreadDownloadItem(info);
			if (multiThreadDownloadItem.MainInfo == null)
			{
				multiThreadDownloadItem.MainInfo = new MultiThreadDownloadEventArgs();
				multiThreadDownloadItem.MainInfo.FilePath = info.FilePath;
			}
			multiThreadDownloadItem.ItemInfo.IsSingleThread = true;
			multiThreadDownloadItem.ItemInfo.IsNeedTryDown = true;
			multiThreadDownloadItem.ItemInfoCreated -= new MultiThreadDownloadItemInfoHandler(this.SaveProperty);
			multiThreadDownloadItem.ItemInfoCreated += new MultiThreadDownloadItemInfoHandler(this.SaveProperty);
			multiThreadDownloadItem.DownloadStopped -= new MultiThreadDownloadItemHandler(this.item_StatusChanged);
			multiThreadDownloadItem.DownloadStopped += new MultiThreadDownloadItemHandler(this.item_StatusChanged);
			multiThreadDownloadItem.DownloadProgress -= new MultiThreadDownloadHandler(this.DownloadItem_DownloadItemCallBack);
			multiThreadDownloadItem.DownloadProgress += new MultiThreadDownloadHandler(this.DownloadItem_DownloadItemCallBack);
			multiThreadDownloadItem.DownloadCompleted -= new MultiThreadDownloadCompletedHandler(this.DownloadItem_DownloadItemCompleted);
			multiThreadDownloadItem.DownloadCompleted += new MultiThreadDownloadCompletedHandler(this.DownloadItem_DownloadItemCompleted);
			multiThreadDownloadItem.DownloadStarted -= new MultiThreadDownloadItemHandler(this.item_IconDownloaded);
			multiThreadDownloadItem.DownloadStarted += new MultiThreadDownloadItemHandler(this.item_IconDownloaded);
			return multiThreadDownloadItem;
		}
		/// <summary>
		/// Picks the first name that is free both on disk and among database tasks: the plain name,
		/// then base(1).ext, base(2).ext and so on. For example, if report.pdf exists in SavePath
		/// and report(1).pdf is already recorded, the name becomes report(2).pdf. Only Name
		/// changes. The loop has no upper bound.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CreateUniqueFileName(MultiThreadDownloadItemInfo item)
		{
			string value;
			int num = 0;
			while (true)
			{
				if (num > 0)
				{
					value = string.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(item.Name), num, Path.GetExtension(item.Name));
				}
				else
				{
					value = item.Name;
				}
				string path = Path.Combine(item.SavePath, value);
				if (!File.Exists(path) && !this.m_db.CheckFileExist(path))
				{
					break;
				}
				num++;
			}
			item.Name = value;
		}
		/// <summary>
		/// Stops and releases the timer so no further promotions run, ignoring any error. The lists
		/// and running items are left as they are.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			try
			{
				this.timer.Stop();
				this.timer.Dispose();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Adds a download or reuses the matching stored task. A stored task is refreshed from
		/// newInfo and then, by newInfo's flags, reported as already finished, queued through
		/// Start, re-queued from scratch, or handed to TaskExist subscribers to decide. A new task
		/// gets Waiting status, fresh timestamps and, except on ReDownload, a unique file name, and
		/// it goes to the head of the queue. Returns null for a null argument or when a handler
		/// picks Cancel.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MultiThreadDownloadItem NewTask(MultiThreadDownloadItemInfo newInfo)
		{
			if (newInfo == null)
			{
				return null;
			}
			DownloadAction downloadAction = DownloadAction.Continue;
			MultiThreadDownloadItem result = null;
			// FilePath is passed to the lookup only when a DeviceId is given; otherwise an empty
			// string is passed.
			MultiThreadDownloadItemInfo task = this.m_db.Get_Task(newInfo, !string.IsNullOrEmpty(newInfo.DeviceId) ? newInfo.FilePath : "");
			bool createNew = task == null;
			if (task != null)
			{
				task.UrlId = newInfo.UrlId;
				task.LoadId = newInfo.LoadId;
				// A null or empty DeviceId leaves the stored value untouched here and skips
				// the later device checks.
				if (!string.IsNullOrEmpty(newInfo.DeviceId))
				{
					task.DeviceId = newInfo.DeviceId;
				}
				task.Url = newInfo.Url;
				task.ListUrl = newInfo.ListUrl;
				task.Cookies = newInfo.Cookies;
				task.IsFree = newInfo.IsFree;
				task.DeviceId = newInfo.DeviceId;
				task.AppleId = newInfo.AppleId;
				task.Identifier = newInfo.Identifier;
				task.Version = newInfo.Version;
				task.AppleMetadata = newInfo.AppleMetadata;
				task.IsNeedTryDown = newInfo.IsNeedTryDown;
				result = this.CreateNewDownloadItem(task);
				// For an update, a file already on disk marks the task Completed without
				// downloading, and a task that never finished is queued. A task that finished but
				// whose file is gone is deleted and re-inserted as a fresh Waiting task with a
				// received size of 0.
				if (newInfo.IsUpdate)
				{
					if (File.Exists(task.FilePath))
					{
						result.ItemInfo.Status = TaskState.Completed;
						if (!string.IsNullOrEmpty(newInfo.DeviceId))
						{
							this.m_db.Insert_InstallTask(task.FilePath, newInfo.DeviceId);
						}
						if (this.TaskHasDownloadSucceed_Event != null)
						{
							this.TaskHasDownloadSucceed_Event(result);
						}
					}
					else if (task.Status != TaskState.Completed)
					{
						this.Start(result);
					}
					else
					{
						task.Status = TaskState.Waiting;
						task.ReceiveSize = 0L;
						// Delete drops any queued copy and the stored row and cancels the item;
						// the same info is then inserted again and put at the head of the queue.
						this.Delete(result);
						this.m_db.Insert_Task(task);
						this.m_ListWaiting.Insert(0, result);
						if (this.TaskAdd_Event != null)
						{
							this.TaskAdd_Event(result);
						}
					}
				}
				else if (newInfo.IsNeedTryDown)
				{
					this.Start(result);
				}
				else
				{
					// With no TaskExist subscriber, the action stays Continue, so the stored task
					// is queued through Start.
					if (this.m_TaskExist != null)
					{
						this.m_TaskExist(result, ref downloadAction);
					}
					switch (downloadAction)
					{
					case DownloadAction.Continue:
						this.Start(result);
						break;
					// ReDownload discards the partial files and falls through to the new-task path
					// below, which keeps the existing file name rather than making a unique one.
					case DownloadAction.ReDownload:
						this.DeleteTempFiles(result);
						createNew = true;
						break;
					case DownloadAction.Cancel:
						result = null;
						break;
					// Any other action value also creates a new task, with a unique name.
					default:
						createNew = true;
						break;
					}
				}
			}
			if (createNew)
			{
				task = newInfo;
				result = this.CreateNewDownloadItem(task);
				task.FileCreate = false;
				task.Status = TaskState.Waiting;
				task.CreateTime = DateTime.Now;
				task.ModifyTime = DateTime.Now;
				// On ReDownload the name is kept, so the new download targets the same path as the
				// discarded one; otherwise a clash with an existing file or task adds a numbered
				// suffix.
				if (downloadAction != DownloadAction.ReDownload)
				{
					this.CreateUniqueFileName(task);
				}
				this.m_db.Insert_Task(task);
				// New tasks go to index 0, the head the timer tries first, while Start appends at
				// the tail, so a fresh task is tried before items resumed through Start.
				this.m_ListWaiting.Insert(0, result);
				if (this.TaskAdd_Event != null)
				{
					this.TaskAdd_Event(result);
				}
			}
			// Links the task's file path to the device in the database whenever a DeviceId was
			// given, for stored and new tasks alike.
			if (!string.IsNullOrEmpty(newInfo.DeviceId))
			{
				this.m_db.Insert_InstallTask(task.FilePath, newInfo.DeviceId);
			}
			return result;
		}
		/// <summary>
		/// Convenience overload: one state, no category filter, all sources.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, TaskState state)
		{
			return this.GetItems(resClass, resType, state, string.Empty);
		}
		/// <summary>
		/// Wraps the single state in a list and keeps every source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, TaskState state, string category)
		{
			return this.GetItems(resClass, resType, new List<TaskState>
			{
				state
			}, category);
		}
		/// <summary>
		/// Passes TaskSource.All as the source filter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, List<TaskState> ListState, string category)
		{
			return this.GetItems(resClass, resType, ListState, category, TaskSource.All);
		}
		/// <summary>
		/// Single state with an empty category, filtered by source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, TaskState state, TaskSource source)
		{
			return this.GetItems(resClass, resType, new List<TaskState>
			{
				state
			}, string.Empty, source);
		}
		/// <summary>
		/// Loads matching rows from the database and wraps each in a new item with this manager's
		/// handlers. These objects are not the ones held in the waiting or downloading lists, which
		/// is why Start, Stop and Delete find queued items by TaskID.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<MultiThreadDownloadItem> GetItems(ResourceClass resClass, ResourceType resType, List<TaskState> ListState, string category, TaskSource source)
		{
			List<MultiThreadDownloadItemInfo> all_Task = this.m_db.GetAll_Task(resClass, resType, ListState, category, "", source);
			List<MultiThreadDownloadItem> list = new List<MultiThreadDownloadItem>();
			foreach (MultiThreadDownloadItemInfo current in all_Task)
			{
				list.Add(this.CreateNewDownloadItem(current));
			}
			return list;
		}
		/// <summary>
		/// Counts stored tasks that are downloading, waiting or failed, leaving out Plugins tasks;
		/// it reads the database, not the in-memory lists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetCount()
		{
			int num = 0;
			List<TaskState> list = new List<TaskState>();
			list.Add(TaskState.Download);
			list.Add(TaskState.Waiting);
			list.Add(TaskState.Failed);
			List<MultiThreadDownloadItemInfo> all_Task = this.m_db.GetAll_Task(ResourceClass.All, ResourceType.All, list, string.Empty, string.Empty, TaskSource.All);
			foreach (MultiThreadDownloadItemInfo current in all_Task)
			{
				if (current.Class != ResourceClass.Plugins)
				{
					num++;
				}
			}
			return num;
		}
		/// <summary>
		/// Counts in-memory downloading items other than Plugins; queued items are not included.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetDownloadingCount()
		{
			int num = 0;
			for (int i = this.m_ListDownloading.Count - 1; i >= 0; i--)
			{
				MultiThreadDownloadItem multiThreadDownloadItem = this.m_ListDownloading[i];
				if (multiThreadDownloadItem.ItemInfo.Class != ResourceClass.Plugins)
				{
					num++;
				}
			}
			return num;
		}
		/// <summary>
		/// Queues an item for the timer to promote. If no item with the same TaskID is already
		/// waiting or downloading, its status is set to Download, saved only when it changes, and
		/// the item is appended at the queue's tail. TaskUpdate is raised in every case, including
		/// for an item that was already queued.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Start(MultiThreadDownloadItem item)
		{
			object obj = this.syncobj;
			System.Threading.Monitor.Enter(obj);
			try
			{
				bool isWaiting = false;
				if (!this.IsWaitingOrDownloading(item, ref isWaiting))
				{
					// The status reads Download while the item is still waiting; the transfer
					// itself begins on a later timer tick.
					if (item.ItemInfo.Status != TaskState.Download)
					{
						item.ItemInfo.Status = TaskState.Download;
						item.ItemInfo.UpdateTime = DateTime.Now;
						this.m_db.Update_Task(item.ItemInfo);
					}
					this.m_ListWaiting.Add(item);
				}
				if (this.m_BeforeTaskUpdate != null)
				{
					this.m_BeforeTaskUpdate(item);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}
		/// <summary>
		/// Stops an item found by TaskID. A waiting entry is dropped and reported to
		/// DownloadItemCompleted as cancelled, with no transfer. A running entry is recorded in
		/// m_NeedStopping, removed from the downloading list and paused, and it stays pending until
		/// its DownloadStopped event reaches item_StatusChanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Stop(MultiThreadDownloadItem item)
		{
			object obj = this.syncobj;
			System.Threading.Monitor.Enter(this.syncobj);
			try
			{
				MultiThreadDownloadItem multiThreadDownloadItem = null;
				multiThreadDownloadItem = this.IsWaiting(item);
				if (multiThreadDownloadItem != null)
				{
					this.m_ListWaiting.Remove(multiThreadDownloadItem);
					item.MainInfo.Cancel = true;
					if (this.DownloadItemCompleted_Event != null)
					{
						this.DownloadItemCompleted_Event(item, item.MainInfo);
					}
				}
				multiThreadDownloadItem = this.IsDownloading(item);
				if (multiThreadDownloadItem != null)
				{
					this.m_NeedStopping.Add(multiThreadDownloadItem);
					this.m_ListDownloading.Remove(multiThreadDownloadItem);
					multiThreadDownloadItem.Pause();
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}
		/// <summary>
		/// Removes a task by TaskID from both lists, cancels it, marks it deleted and removes its
		/// row. If the task was in neither list, its temporary files are deleted at once. Otherwise
		/// they are left for item_StatusChanged to remove once the download stops. TaskDelete is
		/// raised in every case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(MultiThreadDownloadItem item)
		{
			object obj = this.syncobj;
			System.Threading.Monitor.Enter(this.syncobj);
			try
			{
				bool flag = false;
				// The loop breaks right after Remove, so the enumerator is never advanced over the
				// changed list, which would throw.
				foreach (MultiThreadDownloadItem current in this.m_ListWaiting)
				{
					if (current.ItemInfo.TaskID == item.ItemInfo.TaskID)
					{
						this.m_ListWaiting.Remove(current);
						flag = true;
						break;
					}
				}
				using (List<MultiThreadDownloadItem>.Enumerator enumerator2 = this.m_ListDownloading.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						MultiThreadDownloadItem current2 = enumerator2.Current;
						if (current2.ItemInfo.TaskID == item.ItemInfo.TaskID)
						{
							this.m_ListDownloading.Remove(current2);
							// For a running task, the list's own instance replaces the argument,
							// so the cancel and the pending-delete mark apply to the object whose
							// transfer is live.
							item = current2;
							flag = true;
							break;
						}
					}
				}
				this.NeedDeleting.Add(item);
				item.CancelDownload();
				item.ItemInfo.IsDeleted = true;
				this.m_db.Delete_Task(item.ItemInfo);
				if (!flag)
				{
					this.DeleteTempFiles(item);
				}
				if (this.TaskDelete_Event != null)
				{
					this.TaskDelete_Event(item);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}
		/// <summary>
		/// Writes the given infos back to the database in one call; the in-memory queue order is
		/// not changed here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SaveSort(List<MultiThreadDownloadItemInfo> listInfos)
		{
			this.m_db.Update_Task(listInfos);
		}
		/// <summary>
		/// Looks up by TaskID, waiting list first. isWaiting is only ever set to true and never
		/// reset, so callers must start it at false. It stays false when the item is downloading or
		/// absent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsWaitingOrDownloading(MultiThreadDownloadItem item, ref bool isWaiting)
		{
			MultiThreadDownloadItem multiThreadDownloadItem = null;
			multiThreadDownloadItem = this.IsWaiting(item);
			if (multiThreadDownloadItem != null)
			{
				isWaiting = true;
			}
			else
			{
				multiThreadDownloadItem = this.IsDownloading(item);
			}
			return multiThreadDownloadItem != null;
		}
		/// <summary>
		/// Matches queued items against either Url or SourceUrl; downloading items are not checked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsWaiting(string url)
		{
			bool result = false;
			foreach (MultiThreadDownloadItem current in this.m_ListWaiting)
			{
				if (current.ItemInfo.Url == url || current.ItemInfo.SourceUrl == url)
				{
					result = true;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Stops the timer so nothing new is promoted, then calls CompletedDownLoad on the first
		/// downloading item until the list is empty. The loop ends only when something removes
		/// index 0, as DownloadItem_DownloadItemCompleted does, or when a call throws, which is
		/// swallowed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AppExist()
		{
			this.timer.Stop();
			try
			{
				while (this.m_ListDownloading.Count > 0)
				{
					this.m_ListDownloading[0].CompletedDownLoad();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Passes the key and value pairs to the item's UpdateConfigFile and returns its result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Update115DownloadUrls(MultiThreadDownloadItem newInfo, List<KeyValuePair<string, string>> listUrls)
		{
			return newInfo.UpdateConfigFile(listUrls);
		}
		/// <summary>
		/// Finds the queued instance with the same TaskID, or null; the first match wins.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private MultiThreadDownloadItem IsWaiting(MultiThreadDownloadItem item)
		{
			MultiThreadDownloadItem result = null;
			using (List<MultiThreadDownloadItem>.Enumerator enumerator = this.m_ListWaiting.GetEnumerator())
			{
				MultiThreadDownloadItem current;
				while (enumerator.MoveNext())
				{
					current = enumerator.Current;
					if (current.ItemInfo.TaskID == item.ItemInfo.TaskID)
					{
						result = current;
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Finds the downloading instance with the same TaskID, or null; the first match wins.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private MultiThreadDownloadItem IsDownloading(MultiThreadDownloadItem item)
		{
			MultiThreadDownloadItem result = null;
			using (List<MultiThreadDownloadItem>.Enumerator enumerator = this.m_ListDownloading.GetEnumerator())
			{
				MultiThreadDownloadItem current;
				while (enumerator.MoveNext())
				{
					current = enumerator.Current;
					if (current.ItemInfo.TaskID == item.ItemInfo.TaskID)
					{
						result = current;
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Tracks which hosts have a promoted download. With add, it records the host and returns
		/// true only if the host was not already listed, so a second item on the same host is
		/// refused. Without add, it returns true and removes the host when it was listed. An empty
		/// URL returns true without tracking anything. A URL that Uri cannot parse returns false,
		/// which keeps such an item waiting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool update_speedcheck(bool add, string hostsUrl)
		{
			bool result = false;
			if (hostsUrl.Length == 0)
			{
				return true;
			}
			try
			{
				string host = new Uri(hostsUrl).Host;
				if (add)
				{
					if (!this.listSpeedCheckHost.Contains(host))
					{
						this.listSpeedCheckHost.Add(host);
						result = true;
					}
				}
				else if (this.listSpeedCheckHost.Contains(host))
				{
					this.listSpeedCheckHost.Remove(host);
					result = true;
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
		/// <summary>
		/// Looks up a stored task in the database with an empty path and the third lookup flag set,
		/// and returns it unchanged; no list or item is touched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MultiThreadDownloadItemInfo AppleSoftExit(MultiThreadDownloadItemInfo newInfo)
		{
			MultiThreadDownloadItemInfo task = this.m_db.Get_Task(newInfo, "", true);
			return task;
		}
	}
}
