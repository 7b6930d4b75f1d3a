/*
 * Reads the phone's notes into a local list and writes added, changed and deleted notes back over
 * the mobile-sync connection. Load opens sync, fetches the notes domain, closes sync and turns the
 * first reply element into Note objects through BindNote and BindAnyList. Changes first settles
 * new notes whose content matches a cached note, using a caller-supplied conflict callback. It
 * then serializes the batch with GetAnyList and sends it in SendNoteApplyChanges; when a reply
 * arrives it updates the cached list and clears change flags. Both paths share m_Notes, which must
 * be assigned through Notes before either is used.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device {
  /// <summary>
  /// iPhone备忘录
  /// </summary>
  public class iPhoneNote : iPhoneBase {

    /// <summary>
    /// Cache of device notes: Load clears and refills it, and Changes removes deleted notes and
    /// appends added ones after a reply. Nothing in this class creates the list.
    /// </summary>
    private List<Note> m_Notes;
    /// <summary>
    /// 备忘录列表
    /// </summary>
    public List<Note> Notes {
      get { return m_Notes; }
      set { m_Notes = value; }
    }

    public override string DomainName {
      get { return iPhoneDomain.Notes; }
    }

    /// <summary>
    /// A fresh list is built on each read, holding only the notes database entity; it is passed
    /// with DomainName to GetSyncData.
    /// </summary>
    public override List<object> EntityNames {
      get {
        List<object> domainNames = new List<object>();
        domainNames.Add(iPhoneEntity.NotesDatabaseName);
        return domainNames;
      }
    }

    /// <summary>
    /// 加载
    /// </summary>
    public void Load() {
      try {
        // 启动同步 
        mDevice.StartMobileSync(100);

        object[] recveMessageArray = null;
        // Cleared before fetching, so a failed fetch leaves the cache empty rather than stale.
        m_Notes.Clear();
        //获取备忘录
        recveMessageArray = GetSyncData(this.DomainName, this.EntityNames);

        //关闭同步
        mDevice.CloseMobileSync();

        //解析备忘录
        if (recveMessageArray != null && recveMessageArray.Length >= 2 && recveMessageArray[0] is Dictionary<object, object>) {
          // Only element 0 is parsed, and only when the reply has at least two elements. isBackup
          // false leaves each note's ChangeType as constructed.
          BindNote(recveMessageArray[0], false);
        }
      } catch (Exception) {
      }
    }

    private void BindNote(object values, bool isBackup) {
      try {
        // Note 列表
        BindAnyList(values, isBackup);

        // BindAnyList catches its own errors, so the sort still runs on a partly bound list.
        m_Notes.Sort(new NoteComparer());
      } catch (Exception) {
      }
    }

    private void BindAnyList(object anyList, bool isBackup = false) {
      try {
        // Each entry maps a device key to a dictionary of fields. A failed cast ends the loop, but
        // the notes already added stay in m_Notes.
        foreach (KeyValuePair<object, object> keyDict in (IEnumerable)anyList) {
          Dictionary<object, object> itemDiction = (Dictionary<object, object>)keyDict.Value;
          Note item = new Note();
          if (isBackup) {
            item.ChangeType = ChangeType.Add;
          }
          item.Key = keyDict.Key.ToString();

          foreach (KeyValuePair<object, object> col in itemDiction) {
            // Field names are lowercased, so matching ignores case; unknown fields are ignored and
            // leave the property at its default.
            switch (col.Key.ToString().ToLower()) {
              case "sync":
                item.Author = Conversions.ToString(col.Value);
                break;
              case "datatype":
                item.ContentType = iPhoneHelper.ContentTypeFromString(Conversions.ToString(col.Value));
                break;
              case "modificationdate":
                item.DateModified = iPhoneHelper.ConvertTimeToPc(Conversions.ToDate(col.Value));
                break;
              case "creationdate":
                item.DateCreated = Conversions.ToDate(col.Value);
                item.DateCreated = iPhoneHelper.ConvertTimeToPc(item.DateCreated);
                break;
              case "content":
                item.Content = Conversions.ToString(col.Value);
                break;
              case "title":
                item.Subject = Conversions.ToString(col.Value);
                break;
            }
          }
          m_Notes.Add(item);
        }
      } catch (Exception) {
      }
    }

    /// <summary>
    /// Builds the outgoing batch keyed by note key. A Del note becomes a key-to-itself entry, e.g.
    /// key "5" gives {"5": "5"}; Add, Mod and Backup notes get a field dictionary; other change
    /// types are left out.
    /// </summary>
    private object GetAnyList(ref List<Note> itemList, bool isBackup = false) {
      Dictionary<object, object> anyList = new Dictionary<object, object>();

      foreach (Note tItem in itemList) {
        Dictionary<object, object> iKeyValue = new Dictionary<object, object>();
        iKeyValue.Add("IsBackup", "OkGo");

        ChangeType changeType = tItem.ChangeType;
        // In backup mode every note is sent as Backup under a newly generated KeyBackup, so each
        // call produces new keys.
        if (isBackup) {
          changeType = ChangeType.Backup;
          tItem.KeyBackup = iPhoneHelper.NewGuidString();
        }

        switch (changeType) {
          case ChangeType.Add:
          case ChangeType.Mod:
          case ChangeType.Backup:
            break;
          case ChangeType.Del:
            anyList.Add(tItem.Key, tItem.Key);
            continue;
          default:
            continue;
        }

        // Notes with empty content or title are silently left out of the batch.
        if (tItem.Content.Length == 0) continue;
        if (tItem.Subject.Length == 0) continue;

        // Unset dates are replaced with the current time on the note itself, so the caller's
        // object is changed.
        if (DateTime.Compare(tItem.DateCreated, DateTime.MinValue) == 0) {
          tItem.DateCreated = DateTime.Now;
        }
        if (DateTime.Compare(tItem.DateModified, DateTime.MinValue) == 0) {
          tItem.DateModified = DateTime.Now;
        }

        if (tItem.Author.Length == 0) {
          tItem.Author = iPhoneDomain.quameVik;
        }

        iKeyValue.Add("ck_sync_peer_names", tItem.Author);
        iKeyValue.Add("content", tItem.Content);
        iKeyValue.Add("creationdate", iPhoneHelper.ConvertTimeToPhone(tItem.DateCreated));
        iKeyValue.Add("modificationdate", iPhoneHelper.ConvertTimeToPhone(tItem.DateModified));
        iKeyValue.Add("title", tItem.Subject);

        if (isBackup) {
          anyList.Add(tItem.KeyBackup, iKeyValue);
        } else {
          anyList.Add(tItem.Key, iKeyValue);
        }
      }
      return anyList;
    }

    /// <summary>
    /// 同步备忘录设置首选项中的数据库
    /// </summary>
    /// <param name="dbAnchor"></param>
    /// <param name="listNote"></param>
    private object SendNoteApplyChanges(int dbAnchor, List<Note> listNote) {
      object recveMessageArray = null;

      object anyList = GetAnyList(ref listNote);
      object sendDataArray = CreateMessage(anyList, ItemType.Main);
      // The reply is cast to an array; when it has three elements and the third is a dictionary,
      // that dictionary maps sent keys to device keys. Example: a note with Key "temp1" and reply
      // {"temp1": "42"} ends up with Key "42".
      if (mDevice.send_message_managed(dbAnchor, sendDataArray)) {
        recveMessageArray = mDevice.receive_message(dbAnchor);
        if (recveMessageArray != null) {
          object[] addResult = (object[])recveMessageArray;
          if ((addResult.Length == 3) && (addResult[2] is Dictionary<object, object>)) {
            foreach (KeyValuePair<object, object> resultAdd in (Dictionary<object, object>)addResult[2]) {
              foreach (Note itemSoure in listNote) {
                if (Operators.ConditionalCompareObjectEqual(itemSoure.Key, resultAdd.Key, false)) {
                  itemSoure.Key = Conversions.ToString(resultAdd.Value);
                  break;
                }
              }
            }
          }
        }
      }
      // Null when the send fails or nothing is received; Changes relies on this to detect failure.
      return recveMessageArray;
    }

    /// <summary>
    /// 同步且仅同步一个备忘录列表的单个备忘录
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool Changes(Note item) {
      List<Note> list = new List<Note>();
      list.Add(item);
      return Changes(list, null);
    }

    /// <summary>
    /// 同步一个备忘录列表的备忘录
    /// </summary>
    /// <param name="listNote"></param>
    /// <returns></returns>
    public bool Changes(List<Note> listNote) {
      return Changes(listNote, null);
    }

    /// <summary>
    /// 同步且仅同步一个备忘录
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool Changes(Note item, SyncConflictEventHandler exitCallBack) {
      List<Note> list = new List<Note>();
      list.Add(item);
      return Changes(list, exitCallBack);
    }

    /// <summary>
    /// 同步备忘录
    /// </summary>
    /// <param name="listNote">需要同步的所有备忘录列表</param>
    /// <returns></returns>
    /// <remarks>
    /// 添加：存在Content重复，提示是否放弃新建，考虑放弃更改，直接跳到下一条
    /// </remarks>
    public bool Changes(List<Note> listNote, SyncConflictEventHandler exitCallBack) {

      // One event object is reused for the whole loop, so once the callback sets UnPrompt, later
      // duplicates are resolved with the last SelectType without asking.
      SyncConflictEventArgs syncEvent = new SyncConflictEventArgs();
      bool isNeedClose = false;
      List<Note> delNote = new List<Note>();
      List<Note> updateNote = new List<Note>();

      // 添加
      foreach (Note note in listNote) {
        switch (note.ChangeType) {
          case ChangeType.Add:
            Note itemNote = null;
            // Only cached notes not themselves marked Add are compared, by exact content match.
            foreach (Note m_Note in m_Notes) {
              if (m_Note.ChangeType != ChangeType.Add) {
                if (Operators.CompareString(m_Note.Content, note.Content, false) == 0) {
                  itemNote = m_Note;
                  break;
                }
              }
            }

            if (itemNote != null) {
              if (!syncEvent.UnPrompt) {
                // Skip is preset, so with no callback a duplicate is dropped.
                syncEvent.SelectType = SelectType.Skip;
                syncEvent.SrcData = itemNote;
                syncEvent.DesData = note;
                if (exitCallBack != null) {
                  exitCallBack(syncEvent);
                }
              }

              // Skip drops the new note; Cover keeps it and also schedules the matching cached
              // note for deletion; CreateNew and Merge send it unchanged. Cancel returns before
              // any list or note is changed or the device is contacted.
              switch (syncEvent.SelectType) {
                case SelectType.Skip:
                  delNote.Add(note);
                  break;
                case SelectType.CreateNew:
                  break;
                case SelectType.Cover:
                  updateNote.Add(itemNote);
                  break;
                case SelectType.Merge:
                  break;
                case SelectType.Cancel:
                  return false;
              }
            }
            break;
        }
        Application.DoEvents();
      }
      // Removal happens after the loop because changing listNote inside the foreach would throw.
      // The caller's list is modified.
      foreach (Note tDelNote in delNote) {
        listNote.Remove(tDelNote);
      }

      // 覆盖：删除设备上原有的备忘录
      foreach (Note tUpdateNote in updateNote) {
        tUpdateNote.ChangeType = ChangeType.Del;
        if (!listNote.Contains(tUpdateNote)) {
          listNote.Add(tUpdateNote);
        }
      }


      // An empty batch succeeds without opening a connection.
      if (listNote.Count == 0) { return true; }
      // isNeedClose records whether this call opened the socket, so only a connection it opened is
      // closed.
      if (mDevice.MobileSyncSocket <= 0) {
        isNeedClose = true;
        // 启动同步 
        mDevice.StartMobileSync(100);
      }

      if (mDevice.MobileSyncSocket <= 0) { return false; }
      int dbAnchor = mDevice.MobileSyncSocket;

      // These data-class messages go out in this fixed order before the batch, and
      // SendOperationComplete follows the batch whatever the reply.
      mDevice.SyncDataClass(dbAnchor, DomainName);
      mDevice.SendDataClassRequest(dbAnchor, DomainName);
      mDevice.SendDataClassMessage(dbAnchor, DomainName);
      mDevice.SendAllChangesComplete(dbAnchor, DomainName);

      object reply = SendNoteApplyChanges(dbAnchor, listNote);

      mDevice.SendOperationComplete(dbAnchor, DomainName);

      // Without a reply the phone took none of the changes, so the list is left as it is.
      if (reply == null) {
        if (isNeedClose) {
          mDevice.CloseMobileSync();
        }
        return false;
      }

      // 设备端修改同步列表
      List<Note> _listAdd = new List<Note>();
      List<Note> _listMod = new List<Note>();
      List<Note> _listDel = new List<Note>();

      // 将添加、更改、删除列到不同列表
      foreach (Note item in listNote) {
        switch (item.ChangeType) {
          case ChangeType.Add:
            _listAdd.Add(item);
            break;
          case ChangeType.Mod:
            _listMod.Add(item);
            break;
          case ChangeType.Del:
            _listDel.Add(item);
            break;
        }
      }


      // iPhoneNote 同步成功，修改列表
      foreach (Note item in _listDel) {
        m_Notes.Remove(item);
      }

      foreach (Note item in _listMod) {
        item.ChangeType = ChangeType.None;
      }

      foreach (Note item in _listAdd) {
        item.ChangeType = ChangeType.None;
        if (!m_Notes.Contains(item)) {
          m_Notes.Add(item);
        }
      }

      if (isNeedClose) {
        mDevice.CloseMobileSync();
      }
      return true;
    }
  }
}
