/*
 * Reads the phone's bookmark tree over a mobile sync session and writes bookmark changes back to
 * it. Load fetches the raw entries, ReadBookmarks turns them into Bookmark objects in a flat list,
 * a key lookup and a root list, and links each child to its parent. Changes sends a list of edited
 * bookmarks: CreateChanges builds one key-to-record map each for folders and for bookmarks, and
 * SendChanges sends both. The flat list is then brought up to date with what was sent. A sync
 * session must be open for these calls; Changes opens one itself if needed and closes only the one
 * it opened.
 */
namespace quameVik.Device
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;

	/// <summary>
	/// Works through mDevice, GetSyncData and CreateMessage from iPhoneBase; the three collections
	/// below hold the tree that Load builds.
	/// </summary>
	public class iPhoneBookmark : iPhoneBase
	{
		/// <summary>
		/// Every entry read, folders and bookmarks alike, in read order; a later key that is
		/// already present is left out.
		/// </summary>
		private List<Bookmark> mBookFolders;
		/// <summary>
		/// Entries whose Parent is empty, sorted with BookmarkComparer once a read completes.
		/// </summary>
		private List<Bookmark> mRootFolders;
		/// <summary>
		/// Maps each Key to its Bookmark so that parents can be found by the Parent key.
		/// </summary>
		private Dictionary<string, Bookmark> mBookmarkDict;

		public List<Bookmark> BookFolders
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return mBookFolders;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				mBookFolders = value;
			}
		}

		public List<Bookmark> RootFolders
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return mRootFolders;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				mRootFolders = value;
			}
		}

		/// <summary>
		/// Sync domain used both to fetch entries and to announce the data class before sending
		/// changes.
		/// </summary>
		public override string DomainName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256126);
			}
		}

		/// <summary>
		/// Both entity names asked for in one GetSyncData call, so folders and bookmarks arrive
		/// together.
		/// </summary>
		public override List<object> EntityNames
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				List<object> list = new List<object>();
				list.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256168));
				list.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256224));
				return list;
			}
		}

		/// <summary>
		/// Entity name under which the folder map from CreateChanges is sent.
		/// </summary>
		public List<object> EntityNamesFolder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				List<object> list = new List<object>();
				list.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256284));
				return list;
			}
		}

		public List<object> EntityNamesBookmark
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				List<object> list = new List<object>();
				list.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256340));
				return list;
			}
		}

		/// <summary>
		/// Replaces the in-memory tree with the phone's current bookmarks; all errors are
		/// swallowed, so a failed load leaves the collections empty or partly filled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Load()
		{
			// Does nothing at all when this check returns false.
			if (global::f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3156)) {
				try {
					mDevice.StartMobileSync(100);
					// Cleared before the fetch, so the old tree is gone even if the fetch fails.
					mBookFolders.Clear();
					mBookmarkDict.Clear();
					mRootFolders.Clear();
					object[] results = GetSyncData(DomainName, EntityNames);
					// A missing result, fewer than two items, or a string in place of data in the
					// first item counts as no data.
					if (results == null || results.Length < 2 || results[0] == null || results[0] is string) {
						mDevice.CloseMobileSync();
						return;
					}

					// The session is closed before parsing, because only results[0], already in
					// memory, is needed from here on.
					mDevice.CloseMobileSync();
					ReadResult(results[0], false);
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Is_backup marks every entry read as an Add; the sort happens only if ReadBookmarks
		/// returns without throwing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReadResult(object result, bool Is_backup)
		{
			try {
				ReadBookmarks(result, Is_backup);
				mRootFolders.Sort(new BookmarkComparer());
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Expects result to enumerate key/value pairs whose value is a property dictionary, then
		/// links the entries once all have been read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReadBookmarks(object result, bool Is_backup = false)
		{
			if (global::f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3160)) {
				// A failed cast, a missing key or an overflow stops the whole read, keeping the
				// entries added so far.
				try {
					foreach (object current in (IEnumerable)result) {
						KeyValuePair<object, object> keyValuePair2;
						if (current == null) {
							keyValuePair2 = default(KeyValuePair<object, object>);
						} else {
							keyValuePair2 = (KeyValuePair<object, object>)current;
						}

						Dictionary<object, object> item = (Dictionary<object, object>)keyValuePair2.Value;
						string text = item[global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256400)].ToString();
						Bookmark bookmark2 = new Bookmark();
						if (Is_backup) {
							bookmark2.ChangeType = ChangeType.Add;
						}

						bookmark2.Key = keyValuePair2.Key.ToString();
						// The type value is matched case-sensitively, while the property keys
						// below are lowered first.
						bookmark2.IsFolder = (Operators.CompareString(text, global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256482), false) == 0);
						foreach (KeyValuePair<object, object> keyValuePair in item) {
							// Keys that match none of the four names are ignored.
							string text2 = keyValuePair.Key.ToString().ToLower();
							if (Operators.CompareString(text2, global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256538), false) == 0) {
								bookmark2.Name = Conversions.ToString(keyValuePair.Value);
							} else if (Operators.CompareString(text2, global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256550), false) == 0) {
								// Only the first element of the parent array is kept.
								bookmark2.Parent = ((Array)keyValuePair.Value).GetValue(0).ToString();
							} else if (Operators.CompareString(text2, global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256566), false) == 0) {
								// Val gives a double, which is rounded to even before the checked
								// cast, so "3.6" gives 4 and "2.5" gives 2; a value beyond the int
								// range throws.
								bookmark2.Position = checked((int)Math.Round(Conversion.Val(keyValuePair.Value)));
							} else if (Operators.CompareString(text2, global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256586), false) == 0) {
								bookmark2.Url = Conversions.ToString(keyValuePair.Value);
							}
						}

						// The first entry with a given key wins; later duplicates are dropped from
						// all lists.
						if (!mBookmarkDict.ContainsKey(bookmark2.Key)) {
							mBookmarkDict.Add(bookmark2.Key, bookmark2);
							mBookFolders.Add(bookmark2);
						}
					}

					// Runs after every entry is in the dictionary, so a parent that comes after
					// its child in the data is still found; an entry whose parent key is unknown
					// ends up neither a root nor a child.
					foreach (Bookmark bookmark in mBookFolders) {
						if (bookmark.Parent.Length <= 0) {
							mRootFolders.Add(bookmark);
						} else if (mBookmarkDict.ContainsKey(bookmark.Parent)) {
							bookmark.Owner = mBookmarkDict[bookmark.Parent];
							mBookmarkDict[bookmark.Parent].Childs.Add(bookmark);
						}
					}
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Builds the key-to-record map for one entity; Add, Mod and Backup produce a full record,
		/// while Del maps the key to itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object CreateChanges(ref List<Bookmark> items, bool Is_backup = false)
		{
			Dictionary<object, object> dictionary2 = new Dictionary<object, object>();
			foreach (Bookmark bookmark in items) {
				Dictionary<object, object> dictionary = new Dictionary<object, object>();
				if (bookmark.IsFolder) {
					dictionary.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256596), global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256678));
				} else {
					dictionary.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256734), global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256816));
				}

				ChangeType changeType = bookmark.ChangeType;
				// In backup mode every item is written as a full record under a newly made key,
				// kept in KeyBackup, whatever its ChangeType.
				if (Is_backup) {
					changeType = ChangeType.Backup;
					bookmark.KeyBackup = iPhoneHelper.NewGuidString();
				}

				switch (changeType) {
					case ChangeType.Add:
					case ChangeType.Mod:
					case ChangeType.Backup:
						dictionary.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256876), bookmark.Name);
						if (bookmark.Parent.Length > 0) {
							dictionary.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256888), bookmark.Parent);
						}

						// A zero position is stored back on the bookmark as 1 before it is sent.
						if (bookmark.Position == 0) {
							bookmark.Position = 1;
						}

						dictionary.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256904), bookmark.Position);
						if (!bookmark.IsFolder) {
							dictionary.Add(global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256924), bookmark.Url);
						}

						// Two items with the same key make Add throw, so keys in one call must be
						// distinct.
						if (Is_backup) {
							dictionary2.Add(bookmark.KeyBackup, dictionary);
						} else {
							dictionary2.Add(bookmark.Key, dictionary);
						}

						break;
					// Items whose ChangeType matches none of these cases are left out of the map.
					case ChangeType.Del:
						dictionary2.Add(bookmark.Key, bookmark.Key);
						break;
				}
			}

			return dictionary2;
		}

		/// <summary>
		/// Folders and bookmarks are sent as two separate messages, folders first, on the same
		/// connection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object SendChanges(int conn, List<Bookmark> listBookmark)
		{
			object obj = null;
			List<Bookmark> list = new List<Bookmark>();
			List<Bookmark> list2 = new List<Bookmark>();
			foreach (Bookmark bookmark in listBookmark) {
				if (bookmark.IsFolder) {
					list.Add(bookmark);
				} else {
					list2.Add(bookmark);
				}
			}

			// Folders go first, presumably so that parent folders exist before the bookmarks that
			// refer to them.
			object obj2 = CreateChanges(ref list);
			object message = CreateMessage(obj2, EntityNamesFolder);
			object obj3 = CreateChanges(ref list2);
			object message2 = CreateMessage(obj3, EntityNamesBookmark);
			// Each message is also written as a plist file in the desktop folder, its name
			// formatted with the current time.
			string fileName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + string.Format(
				global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256934), DateTime.Now.ToString(
					global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256964)));
			CoreFoundation.WritePlist(message, fileName);
			string fileName2 = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + string.Format(
				global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256984), DateTime.Now.ToString(
					global::f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(257014)));
			CoreFoundation.WritePlist(message2, fileName2);
			// The result is the reply to the bookmark message, or the folder reply if the bookmark
			// message fails to send; null means neither was answered.
			if (mDevice.send_message_managed(conn, message)) {
				obj = mDevice.receive_message(conn);
			}

			if (mDevice.send_message_managed(conn, message2)) {
				obj = mDevice.receive_message(conn);
			}

			return obj;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Changes(Bookmark item)
		{
			List<Bookmark> list = new List<Bookmark>();
			list.Add(item);
			return Changes(list, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Changes(List<Bookmark> listBookmark)
		{
			return Changes(listBookmark, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Changes(Bookmark item, SyncConflictEventHandler exitCallBack)
		{
			List<Bookmark> list = new List<Bookmark>();
			list.Add(item);
			return Changes(list, null);
		}

		/// <summary>
		/// Edits the caller's list in place: skipped items are removed and covered items are added
		/// as deletions before anything is sent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Changes(List<Bookmark> listBookmark, SyncConflictEventHandler exitCallBack)
		{
			SyncConflictEventArgs syncConflictEventArgs = new SyncConflictEventArgs();
			bool flag3 = false;
			List<Bookmark> list4 = new List<Bookmark>();
			List<Bookmark> list5 = new List<Bookmark>();
			// Only Add items are checked for conflicts; the callback can set SelectType, and
			// Cancel stops the call before anything is sent.
			foreach (Bookmark bookmark in listBookmark) {
				if (bookmark.ChangeType == ChangeType.Add) {
					Bookmark bookmark3 = null;
					if (bookmark3 != null) {
						if (!syncConflictEventArgs.UnPrompt) {
							syncConflictEventArgs.SelectType = SelectType.Skip;
							syncConflictEventArgs.SrcData = bookmark3;
							syncConflictEventArgs.DesData = bookmark;
							if (exitCallBack != null) {
								exitCallBack(syncConflictEventArgs);
							}
						}

						switch (syncConflictEventArgs.SelectType) {
							case SelectType.Skip:
								list5.Add(bookmark);
								break;
							case SelectType.CreateNew:
								break;
							case SelectType.Cover:
								list4.Add(bookmark3);
								break;
							case SelectType.Merge:
								break;
							case SelectType.Cancel:
								return false;
						}
					}
				}

				// Lets the UI handle pending events once per item.
				System.Windows.Forms.Application.DoEvents();
			}

			// Applied after the loop, since the list cannot be changed while it is being
			// enumerated.
			foreach (Bookmark bookmark5 in list5) {
				listBookmark.Remove(bookmark5);
			}

			foreach (Bookmark bookmark6 in list4) {
				bookmark6.ChangeType = ChangeType.Del;
				if (!listBookmark.Contains(bookmark6)) {
					listBookmark.Add(bookmark6);
				}
			}

			// Nothing left to send counts as success, and no session is opened.
			if (listBookmark.Count == 0) {
				return true;
			}

			// flag3 records that this call opened the session, so only that session is closed at
			// the end.
			if (mDevice.MobileSyncSocket <= 0) {
				flag3 = true;
				mDevice.StartMobileSync(100);
			}

			if (mDevice.MobileSyncSocket <= 0) {
				return false;
			}

			// The data class is set up, requested and announced before the changes go out, and the
			// operation is completed afterwards.
			int conn = mDevice.MobileSyncSocket;
			mDevice.SyncDataClass(conn, DomainName);
			mDevice.SendDataClassRequest(conn, DomainName);
			mDevice.SendDataClassMessage(conn, DomainName);
			object reply = SendChanges(conn, listBookmark);
			mDevice.SendOperationComplete(conn, DomainName);
			// Without a reply the phone took none of the changes, so the list is left as it is.
			if (reply == null) {
				if (flag3) {
					mDevice.CloseMobileSync();
				}
				return false;
			}
			List<Bookmark> list6 = new List<Bookmark>();
			List<Bookmark> list7 = new List<Bookmark>();
			List<Bookmark> list8 = new List<Bookmark>();
			// Items with other change types are sent but not tracked afterwards.
			foreach (Bookmark bookmark7 in listBookmark) {
				switch (bookmark7.ChangeType) {
					case ChangeType.Add:
						list6.Add(bookmark7);
						break;
					case ChangeType.Mod:
						list7.Add(bookmark7);
						break;
					case ChangeType.Del:
						list8.Add(bookmark7);
						break;
				}
			}

			// Only mBookFolders is updated here; the key dictionary, root list and parent links
			// stay as they were until the next Load.
			foreach (Bookmark bookmark8 in list8) {
				mBookFolders.Remove(bookmark8);
			}

			foreach (Bookmark bookmark9 in list7) {
				bookmark9.ChangeType = ChangeType.None;
			}

			foreach (Bookmark bookmark10 in list6) {
				bookmark10.ChangeType = ChangeType.None;
				if (!mBookFolders.Contains(bookmark10)) {
					mBookFolders.Add(bookmark10);
				}
			}

			// A session that was already open before the call is left open for the caller.
			if (flag3) {
				mDevice.CloseMobileSync();
			}

			return true;
		}
	}
}
