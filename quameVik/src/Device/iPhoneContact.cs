/*
 * Keeps an in-memory copy of a phone's address book (contacts, groups and custom label texts) and
 * moves it between the device's mobile sync service and a byte-shifted backup file. Load fetches
 * the domain's records, and processChangedInfo turns them into Contact and ContactGroup objects:
 * first the contact and group records, then per-contact items (emails, phone numbers, addresses,
 * URLs, dates, related names, IMs), each attached to its owner by identifier. Changes pushes a set
 * of edited contacts and groups. It settles name clashes through a callback, sends the main
 * records through sendInfosToiPhone, applies the new keys the device returns, sends each item kind
 * with syncContactItem, then folds the outcome back into the cached lists. SaveToDB composes the
 * same dictionaries with fresh backup identifiers, and LoadFromDB reverses the encoding, merges
 * the records as additions and replays them through Changes.
 */
using System;
using System.Collections.Generic;
using quameVik.CoreFoundation;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
	/// <summary>
	/// Holds the cached lists and all conversion between them and the dictionary records exchanged
	/// with the device; the load, lookup and sync methods read or write m_listContact and
	/// m_listGroup directly.
	/// </summary>
	public class iPhoneContact : iPhoneBase
	{
		/// <summary>
		/// Sync data class name passed to GetSyncData, ClearSyncData and the data-class
		/// announcements in Changes.
		/// </summary>
		public override string DomainName {
			get { return "com.apple.Addressbook"; }
		}
		
		/// <summary>
		/// Entity names requested together with DomainName; a new list is built on every read, so
		/// changing the returned list does not affect later reads.
		/// </summary>
		public override List<object> EntityNames {
			get {
				List<object> names = new List<object>();
				names.Add("com.apple.contacts.Contact");
				names.Add("com.apple.contacts.ContactGroup");
				return names;
			}
		}
		
		/// <summary>
		/// Cached contacts. Load and processChangedInfo fill it, Changes adds to and removes from
		/// it, and GetContact searches it, but nothing in this class creates it, so it must be
		/// assigned through Contacts before those methods run.
		/// </summary>
		private List<Contact> m_listContact;
		
		/// <summary>
		/// Cached groups, matched by Key in GetGroup and by Name in GetGroupByName; like the
		/// contact list it is filled here but never created here.
		/// </summary>
		private List<ContactGroup> m_listGroup;
		
		/// <summary>
		/// Free-text label texts gathered while reading items that carry their own label, plus
		/// those added through AddLabel; each text is kept once.
		/// </summary>
		private List<string> m_listCustomLabels;
		
		private Dictionary<LabelType, string> dictSystemLabels;
		
		/// <summary>
		/// Order used whenever the contact list is sorted; FirstName until SortMode is set.
		/// </summary>
		private SortMode m_sortMode = SortMode.FirstName;
		
		/// <summary>
		/// Raised by AddLabel after a label is actually appended; texts collected while reading
		/// items do not raise it.
		/// </summary>
		public event EventHandler LabelsChanged;
		
		public event EventHandler<ContactEventArgs> ContactKeyChanged;
		
		public event EventHandler<ContactEventArgs> ItemKeyChanged;
		
		public List<string> CustomLabels {
			get { return m_listCustomLabels; }
			set { m_listCustomLabels = value; }
		}
		
		public List<ContactGroup> Groups {
			get { return m_listGroup; }
			set { m_listGroup = value; }
		}

		public List<Contact> Contacts {
			get { return m_listContact; }
			set { m_listContact = value; }
		}
		
		public Dictionary<LabelType, string> SystemLabels {
			get { return dictSystemLabels; }
			set { dictSystemLabels = value; }
		}
		
		public SortMode SortMode {
			get { return m_sortMode; }
			// Setting the mode re-sorts the cached contacts at once, so the contact list must
			// already be assigned.
			set {
				m_sortMode = value;
				m_listContact.Sort(new ContactComparer(m_sortMode));
			}
		}
		
		/// <summary>
		/// Returns false and raises nothing when the exact text is already present (default string
		/// equality, so case matters); otherwise appends it and notifies LabelsChanged subscribers.
		/// </summary>
		public bool AddLabel(string strLabel)
		{
			if (m_listCustomLabels.Contains(strLabel)) {
				return false;
			}
			m_listCustomLabels.Add(strLabel);
			if (LabelsChanged != null) {
				LabelsChanged(this, EventArgs.Empty);
			}

			return true;
		}
		
		///<summary>
		///根据传入的参数返回一个ContactItem的类型
		///</summary>
		///<param name="detail">内容地址</param>
		private ItemType ItemTypeForItem(Dictionary<object, object> detail)
		{
			// Stays None when the marker key is missing or its value is none of the seven names
			// below; processChangedInfo then handles nothing for that entry.
			ItemType itemType = ItemType.None;

			// The property name stored under this key selects the kind; for example a value of
			// PhoneNumberProperty yields ItemType.PhoneNumber.
			if (detail.ContainsKey("_$!<Property>!$_")) {
				string propperType = detail["_$!<Property>!$_"].ToString();
				switch (propperType) {
					case "EmailProperty":
						itemType = ItemType.Email;
						break;
					case "PhoneNumberProperty":
						itemType = ItemType.PhoneNumber;
						break;
					case "AddressProperty":
						itemType = ItemType.Address;
						break;
					case "URLItemProperty":
						itemType = ItemType.URL;
						break;
					case "InstantMessageProperty":
						itemType = ItemType.IM;
						break;
					case "DateProperty":
						itemType = ItemType.Date;
						break;
					case "RelatedNameProperty":
						{
							itemType = ItemType.Related;
							break;
						}
				}
			}
			return itemType;
		}
		
		///<summary>
		///从iPhone中的通讯录读取数据，并填充自己的数据
		///</summary>
		///<param name="data">从iPhone读取到的数据</param>
		///<param name="isForSync">是否用作同步备份之用</param>
		private void ProcessContactInfo(object data, bool isForSync = false)
		{
			// Expects a dictionary of identifier to detail dictionary whose "_$!<Type>!$_"
			// value is "Contact" or "Group". A record that throws is skipped silently, and
			// the records after it are still read.
			foreach (System.Collections.Generic.KeyValuePair<object, object> item in (IEnumerable)data) {
				try {
					Dictionary<object, object> itemDetail = (Dictionary<object, object>)item.Value;
					//先判断当前数据的类型，Contact,Group
					string itemType = itemDetail["_$!<Type>!$_"].ToString();
					// Records whose type is neither Contact nor Group are passed over without
					// effect.
					if (itemType == "Contact") {
						Contact contact = new Contact();
						if (isForSync) {
							//设置此人的这个属性为Add类型
							contact.ChangeType = ChangeType.Add;
						}
						// The outer dictionary key becomes the identifier that item records and
						// group member lists later refer to.
						contact.Identifier = item.Key.ToString();
						//根据不同的键的名称分配不同的属性，并从相应的值中获取不同的数据
						foreach (KeyValuePair<object, object> subItem in itemDetail) {
							// Keys are lower-cased so matching ignores the source's casing; keys
							// not listed below are dropped.
							string strKey = subItem.Key.ToString().ToLower();
							switch (strKey) {
								case "birthday":
									// Conversions.ToDate accepts a DateTime or a convertible
									// string; a value it cannot convert throws, and the contact
									// built so far is not added.
									contact.Birthday = Conversions.ToDate(subItem.Value);
									break;
								case "companyname":
									contact.CompanyName = (string)subItem.Value;
									break;
								case "department":
									contact.Department = (string)subItem.Value;
									break;
								// FirstName and LastName go through Conversions.ToString, which
								// converts non-string values, while the other text fields are cast
								// and throw if the value is not a string.
								case "firstname":
									contact.FirstName = Conversions.ToString(subItem.Value);
									break;
								case "firstnamepinyin":
									contact.FirstNamePinyin = (string)subItem.Value;
									break;
								case "image":
									//从字节数组中获取到图像
									byte[] buffer = (byte[])subItem.Value;
									MemoryStream stream = new MemoryStream(buffer);
									contact.Photo = (Image)Image.FromStream(stream);
									break;
								case "jobtitle":
									contact.JobTitle = (string)subItem.Value;
									break;
								case "lastname":
									contact.LastName = Conversions.ToString(subItem.Value);
									break;
								case "lastnamepinyin":
									contact.LastNamePinyin = (string)subItem.Value;
									break;
								case "middlename":
									contact.MiddleName = (string)subItem.Value;
									break;
								case "nickname":
									contact.NickName = (string)subItem.Value;
									break;
								case "note":
									contact.Notes = (string)subItem.Value;
									break;
								case "suffix":
									contact.Suffix = (string)subItem.Value;
									break;
								// The source key Title fills Prefix, matching
								// CreateDataForSyncInfo, which writes Prefix back under Title.
								case "title":
									contact.Prefix = (string)subItem.Value;
									break;
							}
						}
						m_listContact.Add(contact);
					} else if (itemType == "Group") {
						ContactGroup group = new ContactGroup();
						if (isForSync) {
							group.ChangeType = ChangeType.Add;
						}
						group.Key = Conversions.ToString(item.Key);
						foreach (KeyValuePair<object, object> subItem in itemDetail) {
							string strKey = subItem.Key.ToString().ToLower();
							switch (strKey) {
								// When a cached group already has this name, the cached one is
								// marked Mod, takes the members read so far into this record, and
								// replaces it, so any members read afterwards also go to the
								// cached group, which keeps its own Key. Example: cached group
								// Family with member a, record Family listing b with its name read
								// first, ends as Family with a and b, marked Mod.
								case "groupname":
									ContactGroup fExistGroup = GetGroupByName((string)subItem.Value);
									if (fExistGroup != null) {
										fExistGroup.ChangeType = ChangeType.Mod;
										foreach (string entry in group.Members) {
											fExistGroup.Members.Add(entry);
										}
										// //已经有这个组了，就把数据更新到这个组里面去
										group = fExistGroup;
									} else {
										group.Name = Conversions.ToString(subItem.Value);
									}
									break;
								case "members":
									foreach (object entry in (IEnumerable)subItem.Value) {
										//这个成员加入到组中
										group.Members.Add(entry.ToString());
									}
									break;
							}
						}
						// Contains stops the cached group from being added a second time when the
						// name matched an existing one.
						if (!(m_listGroup.Contains(group))) {
							m_listGroup.Add(group);
						}
					}
				} catch (Exception e) {
				}
			}
		}

		/// <summary>
		/// Builds one ContactItem from a property record and attaches it to the owner's list for
		/// itemType; the Address and IM kinds have their own readers and reach no list here. A
		/// record whose owner is not cached, or any failure, discards the item silently.
		/// </summary>
		private void ProcessContactItemInfo(object key, object detail, ItemType itemType, bool isForSync = false)
		{
			try {
				ContactItem affectedItem = new ContactItem();
				// For backup data the item is marked Add and its Key stays unset; only device data
				// keeps the record key.
				if (isForSync) {
					affectedItem.ChangeType = ChangeType.Add;
				} else {
					affectedItem.Key = Conversions.ToString(key);
				}
				foreach (System.Collections.Generic.KeyValuePair<object, object> item in (IEnumerable)detail) {
					string strKey = item.Key.ToString().ToLower();
					switch (strKey) {
						// A free-text label makes the item Custom and no generic label read
						// afterwards can change that, while a generic label read first is replaced
						// when label follows; either order ends as Custom with the text in Label.
						case "_$!<label>!$_":
							if (affectedItem.LabelType != LabelType.Custom) {
								affectedItem.LabelType = iPhoneHelper.LabelTypeFromString(item.Value.ToString());
							}
							break;
						case "identifier":
							// identifier holds an array whose first element is the owning
							// contact's identifier; the Compose methods write it as a one-element
							// array.
							affectedItem.ID = Conversions.ToString(NewLateBinding.LateIndexGet(item.Value, new object[] { 0 }, null));
							break;
						case "label":
							affectedItem.Label = (string)item.Value;
							affectedItem.LabelType = LabelType.Custom;
							break;
						case "value":
							affectedItem.Value = Conversions.ToString(item.Value);
							break;
					}
				}
				// Custom texts join the label list once each, without raising LabelsChanged.
				if (affectedItem.LabelType == LabelType.Custom && !(m_listCustomLabels.Contains(affectedItem.Label))) {
					m_listCustomLabels.Add(affectedItem.Label);
				}
				// The owner lookup only succeeds if ProcessContactInfo has already filled the
				// contact list.
				Contact contact = GetContact((string)affectedItem.ID);
				if (contact != null) {
					switch (itemType) {
						case ItemType.Email:
							contact.Emails.Add(affectedItem);
							break;
						case ItemType.PhoneNumber:
							contact.PhoneNumbers.Add(affectedItem);
							break;
						case ItemType.URL:
							contact.URLs.Add(affectedItem);
							break;
						case ItemType.Date:
							contact.Dates.Add(affectedItem);
							break;
						case ItemType.Related:
							contact.Relateds.Add(affectedItem);
							break;
					}
				}
			} catch (Exception e) {
			}
		}

		/// <summary>
		/// Reads an instant-message record like ProcessContactItemInfo does, attaching it to the
		/// owner's IMs; owners not found leave the item unattached.
		/// </summary>
		private void ProcessContactIMInfo(object key, object detail, bool isForSync = false)
		{
			try {
				IMItem affectedItem = new IMItem();
				if (isForSync) {
					affectedItem.ChangeType = ChangeType.Add;
				} else {
					affectedItem.Key = Conversions.ToString(key);
				}
				foreach (KeyValuePair<object, object> item in (IEnumerable)detail) {
					string strKey = item.Key.ToString().ToLower();
					switch (strKey) {
						case "_$!<label>!$_":
							if (affectedItem.LabelType != LabelType.Custom) {
								affectedItem.LabelType = iPhoneHelper.LabelTypeFromString(Conversions.ToString(item.Value));
							}
							break;
						// As ComposeIMData writes them, the owner is the first element of
						// "identifier", the account name is "value", and the service is "label".
						case "identifier":
							affectedItem.ID = Conversions.ToString(NewLateBinding.LateIndexGet(item.Value, new object[] { 0 }, null));
							break;
						case "label":
							// Here label sets IMType and never turns the item Custom, so no
							// free-text label is recorded for IM items.
							affectedItem.IMType = iPhoneHelper.IMTypeFromString(Conversions.ToString(item.Value));
							break;
						case "value":
							affectedItem.Value = Conversions.ToString(item.Value);
							break;
					}
				}
				Contact contact = GetContact((string)affectedItem.ID);
				if (contact != null) {
					contact.IMs.Add(affectedItem);
				}
			} catch (Exception e) {
			}
		}

		/// <summary>
		/// Reads an address record into AddressItem fields; State fills Province and ZIP fills
		/// PostalCode, the reverse of ComposeAddressData.
		/// </summary>
		private void ProcessContactAddressInfo(object key, object detail, bool isForSync = false)
		{
			try {
				AddressItem affectedItem = new AddressItem();
				if (isForSync) {
					affectedItem.ChangeType = ChangeType.Add;
				} else {
					affectedItem.Key = Conversions.ToString(key);
				}
				foreach (KeyValuePair<object, object> item in (IEnumerable)detail) {
					string strKey = item.Key.ToString().ToLower();
					switch (strKey) {
						case "identifier":
							affectedItem.ID = Conversions.ToString(NewLateBinding.LateIndexGet(item.Value, new object[] { 0 }, null));
							break;
						// Both label keys go through LabelTypeFromString, so whichever is
						// enumerated last sets LabelType and no custom text is kept.
						case "_$!<label>!$_":
						case "label":
							affectedItem.LabelType = iPhoneHelper.LabelTypeFromString(Conversions.ToString(item.Value));
							break;
						case "city":
							affectedItem.City = Conversions.ToString(item.Value);
							break;
						case "country":
							affectedItem.Country = Conversions.ToString(item.Value);
							break;
						case "countrycode":
							affectedItem.CountryCode = Conversions.ToString(item.Value);
							break;
						case "state":
							affectedItem.Province = Conversions.ToString(item.Value);
							break;
						case "street":
							affectedItem.Street = Conversions.ToString(item.Value);
							break;
						case "zip":
							affectedItem.PostalCode = Conversions.ToString(item.Value);
							break;
					}
				}
				Contact contact = GetContact((string)affectedItem.ID);
				if (contact != null) {
					contact.Addresses.Add(affectedItem);
				}
			} catch (Exception e) {
			}
		}
		
		///<summary>
		///将精简后的消息Value值，依照自定义传输协议重新解析
		///</summary>
		///<param name="data">精简后的消息内容</param>
		///<param name="isForSync">是否用于备份</param>
		private void processChangedInfo(object data, bool isForSync)
		{
			// data is an array: element 0 is the contact and group dictionary, element 1 an
			// optional sequence of item dictionaries. Contacts are read first because every item
			// is attached by looking up its owner among them.
			try {
				// Device loads replace the cache; backup loads keep it and append, so restored
				// records sit beside the current ones, marked Add.
				if (!isForSync) {
					m_listContact.Clear();
					m_listGroup.Clear();
					m_listCustomLabels.Clear();
				}
				ProcessContactInfo(NewLateBinding.LateIndexGet(data, new object[] { 0 }, null), isForSync);
				// A one-element array carries no items, and the list is then left unsorted.
				if (((Array)data).Length < 2) {
					return;
				}
				foreach (object subData in (IEnumerable)NewLateBinding.LateIndexGet(data, new object[] { 1 }, null)) {
					if (subData == null)
						continue;
					ItemType itemType = ItemType.None;
					foreach (KeyValuePair<object, object> entry in (Dictionary<object, object>)subData) {
						Dictionary<object, object> itemInfo = (Dictionary<object, object>)entry.Value;
						// The kind comes from the first entry ItemTypeForItem recognises and is
						// reused for the rest, so each dictionary is expected to hold one kind;
						// entries before that one are not handled.
						if (itemType == ItemType.None) {
							itemType = ItemTypeForItem(itemInfo);
						}
						switch (itemType) {
							case ItemType.URL:
								//处理的类型为URL
								ProcessContactItemInfo(entry.Key, itemInfo, itemType, isForSync);
								break;
							case ItemType.Date:
								//处理日期
								ProcessContactItemInfo(entry.Key, itemInfo, itemType, isForSync);
								break;
							case ItemType.Address:
								//处理地址
								ProcessContactAddressInfo(entry.Key, itemInfo, isForSync);
								break;
							case ItemType.Email:
								//处理E-Mail
								ProcessContactItemInfo(entry.Key, itemInfo, itemType, isForSync);
								break;
							case ItemType.Related:
								//处理Related
								ProcessContactItemInfo(entry.Key, itemInfo, itemType, isForSync);
								break;
							case ItemType.IM:
								//处理IM
								ProcessContactIMInfo(entry.Key, itemInfo, isForSync);
								break;
							case ItemType.PhoneNumber:
								//处理电话号码
								ProcessContactItemInfo(entry.Key, itemInfo, itemType, isForSync);
								break;
						}
					}
				}
				// Sorted once at the end so contacts added by both readers follow the current
				// SortMode.
				m_listContact.Sort(new ContactComparer(m_sortMode));
			} catch (Exception e) {
			}
		}
		
		///<summary>
		///将从iPhone读取的数据载入到缓冲区中
		///</summary>
		public void Load()
		{
			// Opens a sync session, fetches the domain's records and closes the session before
			// parsing. Only a non-null dictionary as first record counts as data; otherwise the
			// cache is left as it was.
			try {
				mDevice.StartMobileSync(100);
				object[] records = GetSyncData(DomainName, EntityNames);
				if (records != null && records.Length >= 1 && records[0] != null && records[0] is Dictionary<object, object>) {
					mDevice.CloseMobileSync();
					processChangedInfo(records, false);
				} else {
					mDevice.CloseMobileSync();
				}
			} catch (Exception e) {
			}
		}

		/// <summary>
		/// Builds the main record dictionary: each contact or group maps its key to a detail
		/// dictionary, and a deletion maps its key to the key itself. In normal mode only Add, Mod
		/// and Del entries are written, so unchanged ones are skipped; backup mode forces every
		/// entry to Backup and writes it in full.
		/// </summary>
		private object CreateDataForSyncInfo(ref List<Contact> listContact, List<ContactGroup> listGroup, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact item in listContact) {
				Dictionary<object, object> detail = new Dictionary<object, object>();
				detail.Add("_$!<Type>!$_", "Contact");
				ChangeType itemChangeType = item.ChangeType;
				// Backup mode gives each contact a new GUID string in IdentifierBackup; the group
				// loop below and every item composer read it, so this method must run before them.
				if (isForSync) {
					itemChangeType = ChangeType.Backup;
					item.IdentifierBackup = iPhoneHelper.NewGuidString();
				}

				switch (itemChangeType) {
					case ChangeType.Add:
					case ChangeType.Mod:
					case ChangeType.Backup:
						// DateTime.MinValue marks an unset birthday and is not written.
						if (DateTime.Compare(item.Birthday, DateTime.MinValue) != 0) {
							detail.Add("Birthday", item.Birthday);
						}
						if (item.CompanyName.Length > 0) {
							detail.Add("CompanyName", item.CompanyName);
						}
						if (item.Department.Length > 0) {
							detail.Add("Department", item.Department);
						}
						// FirstNamePhonetic is always sent as an empty string, whatever the
						// contact holds.
						detail.Add("FirstNamePhonetic", "");
						if (item.FirstName.Length > 0) {
							detail.Add("FirstName", item.FirstName);
						}
						if (item.FirstNamePinyin.Length > 0) {
							detail.Add("FirstNamePinyin", item.FirstNamePinyin);
						}
						if (item.Photo != null) {
							// The photo is re-encoded as JPEG; if saving fails the contact is
							// still written, only without Image.
							try {
								MemoryStream ms = new MemoryStream();
								item.Photo.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
								detail.Add("Image", ms.ToArray());
							} catch (Exception e) {
							}
						}
						if (item.JobTitle.Length > 0) {
							detail.Add("JobTitle", item.JobTitle);
						}
						if (item.LastName.Length > 0) {
							detail.Add("LastName", item.LastName);
						}
						if (item.LastNamePinyin.Length > 0) {
							detail.Add("LastNamePinyin", item.LastNamePinyin);
						}
						if (item.MiddleName.Length > 0) {
							detail.Add("MiddleName", item.MiddleName);
						}
						if (item.NickName.Length > 0) {
							detail.Add("NickName", item.NickName);
						}
						if (item.Notes.Length > 0) {
							detail.Add("Note", item.Notes);
						}
						if (item.Suffix.Length > 0) {
							detail.Add("Suffix", item.Suffix);
						}
						if (item.Prefix.Length > 0) {
							detail.Add("Title", item.Prefix);
						}

						// Backup records are keyed by the new GUID, device records by the
						// contact's current identifier.
						if (isForSync) {
							completeData.Add(item.IdentifierBackup, detail);
						} else {
							completeData.Add(item.Identifier, detail);
						}
						break;
					case ChangeType.Del:
						completeData.Add(item.Identifier, item.Identifier);
						break;
				}
			}

			foreach (ContactGroup item in listGroup) {
				ChangeType itemChangeType = item.ChangeType;
				if (isForSync) {
					itemChangeType = ChangeType.Backup;
				}

				switch (itemChangeType) {
					case ChangeType.Add:
					case ChangeType.Mod:
					case ChangeType.Backup:
						ArrayList members = new ArrayList();
						foreach (string entry in item.Members) {
							// Backup member lists are translated to the members' new backup
							// identifiers through GetContact, so each member must be a cached
							// contact whose IdentifierBackup the loop above has just set.
							if (isForSync) {
								members.Add(GetContact(entry).IdentifierBackup);
							} else {
								members.Add(entry);
							}
						}

						Dictionary<object, object> detail = new Dictionary<object, object>();
						detail.Add("_$!<Type>!$_", "Group");
						detail.Add("Members", members);
						detail.Add("GroupName", item.Name);

						// Groups use the indexer, so a repeated key replaces the earlier entry;
						// each backup group gets a fresh GUID key.
						if (isForSync) {
							completeData[iPhoneHelper.NewGuidString()] = detail;
						} else {
							completeData[item.Key] = detail;
						}
						break;
					case ChangeType.Del:
						completeData[item.Key] = item.Key;
						break;
				}
			}
			return completeData;
		}

		/// <summary>
		/// Builds one record per email item, keyed by the item's Key; each record names its owner
		/// in a one-element identifier array so the reader can reattach it.
		/// </summary>
		private object ComposeEmailData(ref List<Contact> listContact, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact contact in listContact) {
				foreach (ContactItem item in contact.Emails) {
					ChangeType itemType = item.ChangeType;
					if (isForSync) {
						itemType = ChangeType.Backup;
					}

					switch (itemType) {
						case ChangeType.Add:
						case ChangeType.Mod:
						case ChangeType.Backup:
							Dictionary<object, object> detail = new Dictionary<object, object>();
							List<object> infos = new List<object>();
							if (isForSync) {
								infos.Add(contact.IdentifierBackup);
							} else {
								infos.Add(contact.Identifier);
							}
							detail.Add("_$!<Type>!$_", "EmailProperty");
							detail.Add("identifier", infos.ToArray());
							if (item.Label.Length > 0) {
								detail.Add("label", item.Label);
							}
							// A custom label is sent as generic Other plus the free text under
							// label; ProcessContactItemInfo turns that pair back into Custom.
							if (item.LabelType != LabelType.Custom) {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(item.LabelType));
							} else {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(LabelType.Other));
							}
							detail.Add("value", item.Value);
							completeData[item.Key] = detail;
							break;
						case ChangeType.Del:
							completeData[item.Key] = item.Key;
							break;
					}
				}
			}
			return completeData;
		}

		/// <summary>
		/// Same record layout as ComposeEmailData, tagged PhoneNumberProperty.
		/// </summary>
		private object ComposePhoneNumberData(ref List<Contact> listContact, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact contact in listContact) {
				foreach (ContactItem item in contact.PhoneNumbers) {
					ChangeType itemType = item.ChangeType;
					if (isForSync) {
						itemType = ChangeType.Backup;
					}

					switch (itemType) {
						case ChangeType.Add:
						case ChangeType.Mod:
						case ChangeType.Backup:
							Dictionary<object, object> detail = new Dictionary<object, object>();
							List<object> infos = new List<object>();
							if (isForSync) {
								infos.Add(contact.IdentifierBackup);
							} else {
								infos.Add(contact.Identifier);
							}
							detail.Add("_$!<Type>!$_", "PhoneNumberProperty");
							detail.Add("identifier", infos.ToArray());
							if (item.Label.Length > 0) {
								detail.Add("label", item.Label);
							}
							// Custom and iPhone label types are both sent as Other; any other type
							// maps through LabelTypeToString. Example: a number typed iPhone goes
							// out labelled Other, with its text, if any, under label.
							if (item.LabelType == LabelType.Custom || item.LabelType == LabelType.iPhone) {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(LabelType.Other));
							} else {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(item.LabelType));
							}
							detail.Add("value", item.Value);
							completeData[item.Key] = detail;
							break;
						case ChangeType.Del:
							completeData[item.Key] = item.Key;
							break;
					}
				}
			}
			return completeData;
		}

		/// <summary>
		/// Same record layout as ComposeEmailData, but value is a DateTime parsed from the item's
		/// text.
		/// </summary>
		private object ComposeDateData(ref List<Contact> listContact, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact contact in listContact) {
				foreach (ContactItem item in contact.Dates) {
					ChangeType itemType = item.ChangeType;
					if (isForSync) {
						itemType = ChangeType.Backup;
					}

					switch (itemType) {
						case ChangeType.Add:
						case ChangeType.Mod:
						case ChangeType.Backup:
							Dictionary<object, object> detail = new Dictionary<object, object>();
							List<object> infos = new List<object>();
							if (isForSync) {
								infos.Add(contact.IdentifierBackup);
							} else {
								infos.Add(contact.Identifier);
							}
							detail.Add("_$!<Type>!$_", "DateProperty");
							detail.Add("identifier", infos.ToArray());
							if (item.Label.Length > 0) {
								detail.Add("label", item.Label);
							}
							if (item.LabelType != LabelType.Custom) {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(item.LabelType));
							} else {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(LabelType.Other));
							}
							DateTime date = DateAndTime.Now;
							// TryParse sets date to DateTime.MinValue when it fails, so the Now
							// above is replaced; the invariant formats are then tried after
							// apostrophes are removed, and if they fail too, MinValue is written.
							if (!(DateTime.TryParse(item.Value, out date))) {
								try {
									string s = item.Value.Replace("'", "");
									date = DateTime.ParseExact(s, new string[] {
										"yyyy-MM-dd HH:mm:ss zzz",
										"yyyy-M-d ah:mm:ss zzz"
									}, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
								} catch (Exception e) {
								}
							}
							detail.Add("value", date);
							completeData[item.Key] = detail;
							break;
						case ChangeType.Del:
							completeData.Add(item.Key, item.Key);
							break;
					}
				}
			}
			return completeData;
		}

		/// <summary>
		/// Builds address records; the owner identifier is chosen before the switch, and the key
		/// names mirror those ProcessContactAddressInfo reads.
		/// </summary>
		private object ComposeAddressData(ref List<Contact> listContact, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact item in listContact) {
				foreach (AddressItem address in item.Addresses) {
					Dictionary<object, object> detail = new Dictionary<object, object>();
					List<object> infos = new List<object>();
					ChangeType itemType = address.ChangeType;
					if (isForSync) {
						infos.Add(item.IdentifierBackup);
						itemType = ChangeType.Backup;
					} else {
						infos.Add(item.Identifier);
					}

					switch (itemType) {
						case ChangeType.Add:
						case ChangeType.Mod:
						case ChangeType.Backup:
							detail.Add("_$!<Type>!$_", "AddressProperty");
							detail.Add("identifier", infos.ToArray());
							// A non-empty label sets the cached address's own LabelType to Other,
							// which lasts after this call and makes the generic label below Other.
							if (address.Label.Length > 0) {
								detail.Add("label", address.Label);
								address.LabelType = LabelType.Other;
							}
							if (address.LabelType != LabelType.Custom && address.LabelType != LabelType.iPhone) {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(address.LabelType));
							} else {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(LabelType.Other));
							}
							if (address.City.Length > 0) {
								detail.Add("City", address.City);
							}
							if (address.Country.Length > 0) {
								detail.Add("Country", address.Country);
							}
							if (address.CountryCode.Length > 0) {
								detail.Add("CountryCode", address.CountryCode);
							}
							if (address.Province.Length > 0) {
								detail.Add("State", address.Province);
							}
							if (address.Street.Length > 0) {
								// Each carriage return in the street becomes CR LF; for example
								// A\rB is sent as A\r\nB.
								detail.Add("Street", ((string)address.Street).Replace("\r", "\r\n"));
							}
							if (address.PostalCode.Length > 0) {
								detail.Add("ZIP", address.PostalCode);
							}

							completeData[address.Key] = detail;
							break;
						case ChangeType.Del:
							completeData[address.Key] = address.Key;
							break;
					}
				}
			}
			return completeData;
		}
		
		/// <summary>
		/// IM records carry the service as the lower-cased IMType name under label, which
		/// ProcessContactIMInfo reads back through IMTypeFromString.
		/// </summary>
		private object ComposeIMData(ref List<Contact> listContact, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact contact in listContact) {
				foreach (IMItem im in contact.IMs) {
					Dictionary<object, object> detail = new Dictionary<object, object>();
					List<object> infos = new List<object>();
					ChangeType itemType = im.ChangeType;
					if (isForSync) {
						itemType = ChangeType.Backup;
						infos.Add(contact.IdentifierBackup);
					} else {
						infos.Add(contact.Identifier);
					}

					switch (itemType) {
						case ChangeType.Add:
						case ChangeType.Mod:
						case ChangeType.Backup:
							detail.Add("_$!<Type>!$_", "InstantMessageProperty");
							detail.Add("identifier", infos.ToArray());
							detail.Add("label", im.IMType.ToString().ToLower());
							if (im.LabelType != LabelType.Custom) {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString((LabelType)im.LabelType));
							} else {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(LabelType.Other));
							}
							detail.Add("value", im.Value);

							completeData[im.Key] = detail;
							break;
						case ChangeType.Del:
							completeData[im.Key] = im.Key;
							break;
					}
				}
			}
			return completeData;
		}
		
		/// <summary>
		/// Builds URL records in the same layout as ComposeEmailData, tagged URLItemProperty;
		/// syncContactItem and SaveToDB use it for ItemType.URL.
		/// </summary>
		private object ComposeInfo(ref List<Contact> listContact, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact item in listContact) {
				foreach (ContactItem subItem in item.URLs) {
					ChangeType itemType = subItem.ChangeType;
					if (isForSync) {
						itemType = ChangeType.Backup;
					}
					switch (itemType) {
						case ChangeType.Add:
						case ChangeType.Mod:
						case ChangeType.Backup:
							Dictionary<object, object> detail = new Dictionary<object, object>();
							List<object> infos = new List<object>();
							if (isForSync) {
								infos.Add(item.IdentifierBackup);
							} else {
								infos.Add(item.Identifier);
							}
							detail.Add("_$!<Type>!$_", "URLItemProperty");
							detail.Add("identifier", infos.ToArray());
							if (subItem.Label.Length > 0) {
								detail.Add("label", subItem.Label);
							}
							
							if (subItem.LabelType != LabelType.Custom) {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(subItem.LabelType));
							} else {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(LabelType.Other));
							}
							detail.Add("value", subItem.Value);
							
							completeData[subItem.Key] = detail;
							break;
						case ChangeType.Del:
							completeData[subItem.Key] = subItem.Key;
							break;
					}
				}
			}
			return completeData;
		}

		/// <summary>
		/// Builds related-name records in the same layout as ComposeEmailData, tagged
		/// RelatedNameProperty.
		/// </summary>
		private object ComposeRelatedNames(ref List<Contact> listContact, bool isForSync = false)
		{
			Dictionary<object, object> completeData = new Dictionary<object, object>();
			foreach (Contact item in listContact) {
				foreach (ContactItem subItem in item.Relateds) {
					Dictionary<object, object> detail = new Dictionary<object, object>();
					ChangeType itemType = subItem.ChangeType;

					if (isForSync) {
						itemType = ChangeType.Backup;
					}

					switch (itemType) {
						case ChangeType.Add:
						case ChangeType.Mod:
						case ChangeType.Backup:
							List<object> infos = new List<object>();
							if (isForSync) {
								infos.Add(item.IdentifierBackup);
							} else {
								infos.Add(item.Identifier);
							}
							detail.Add("_$!<Type>!$_", "RelatedNameProperty");
							detail.Add("identifier", infos.ToArray());
							if (subItem.Label.Length > 0) {
								detail.Add("label", subItem.Label);
							}
							if (subItem.LabelType != LabelType.Custom) {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(subItem.LabelType));
							} else {
								detail.Add("_$!<Label>!$_", iPhoneHelper.LabelTypeToString(LabelType.Other));
							}

							detail.Add("value", subItem.Value);

							completeData[subItem.Key] = detail;
							break;
						case ChangeType.Del:
							completeData[subItem.Key] = subItem.Key;
							break;
					}
				}
			}
			return completeData;
		}

		/// <summary>
		/// Linear search by exact identifier, returning the first match or null; the item readers
		/// rely on null to drop items whose owner is unknown.
		/// </summary>
		public Contact GetContact(string identifier)
		{
			Contact foundContact = null;
			foreach (Contact contact in m_listContact) {
				if (contact.Identifier == identifier) {
					foundContact = contact;
					break;
				}
			}
			return foundContact;
		}

		/// <summary>
		/// Linear search by Key; returns null when no group matches.
		/// </summary>
		public ContactGroup GetGroup(string key)
		{
			ContactGroup foundGroup = null;
			
			foreach (ContactGroup group in m_listGroup) {
				if (group.Key == key) {
					foundGroup = group;
					break;
				}
			}
			return foundGroup;
		}
		
		/// <summary>
		/// First group whose Name equals name exactly (case-sensitive); ProcessContactInfo uses it
		/// to merge groups that share a name.
		/// </summary>
		public ContactGroup GetGroupByName(string name)
		{
			ContactGroup foundGroup = null;
			
			foreach (ContactGroup group in m_listGroup) {
				if (group.Name == name) {
					foundGroup = group;
					break;
				}
			}
			return foundGroup;
		}

		/// <summary>
		/// Sends one item kind for listContact as a single message, then applies the new keys the
		/// device returns to the matching items. It returns without changes when sending fails, the
		/// reply is not an array, its third element is not a dictionary, or the list is empty.
		/// </summary>
		private void syncContactItem(int sock, ItemType itemType, ref List<Contact> listContact)
		{
			object data = null;
			
			switch (itemType) {
				case ItemType.Address:
					data = ComposeAddressData(ref listContact, false);
					break;
				case ItemType.IM:
					data = ComposeIMData(ref listContact, false);
					break;
				case ItemType.Email:
					data = ComposeEmailData(ref listContact, false);
					break;
				case ItemType.PhoneNumber:
					data = ComposePhoneNumberData(ref listContact, false);
					break;
				case ItemType.URL:
					data = ComposeInfo(ref listContact, false);
					break;
				case ItemType.Date:
					data = ComposeDateData(ref listContact, false);
					break;
				case ItemType.Related:
					data = ComposeRelatedNames(ref listContact, false);
					break;
				default:
					// Kinds without a composer send an empty dictionary.
					data = new Dictionary<object, object>();
					break;
			}

			object message = CreateMessage(data, itemType);
			if (!mDevice.send_message_managed(sock, message)) {
				return;
			}
			object response = mDevice.receive_message(sock);
			if (response == null || !(response is Array)) {
				return;
			}
			object[] objData = (object[])response;
			if (objData.Length != 3 || objData[2] == null || !(objData[2] is Dictionary<object, object>) || listContact.Count == 0) {
				return;
			}

			// The reply maps each item's old key to a new key, and each new key is matched back to
			// its contact by searching for "C1=<identifier>". The search only moves forward from
			// the current contact, so the replies are expected in the same contact order the items
			// were composed in.
			Dictionary<object, object> arrMissItem = (Dictionary<object, object>)objData[2];
			int contactIndex = 0;
			Contact contact = listContact[contactIndex];
			foreach (KeyValuePair<object, object> pair in arrMissItem) {
				string newKey = Conversions.ToString(pair.Value);
				//找到这个新键所属的联系人
				if (!newKey.Contains(string.Format("C1={0}", contact.Identifier))) {
					for (int index = contactIndex; index <= listContact.Count - 1; index++) {
						if (newKey.Contains(string.Format("C1={0}", listContact[index].Identifier))) {
							contactIndex = index;
							contact = listContact[contactIndex];
							break;
						}
					}
				}

				string oldKey = Conversions.ToString(pair.Key);
				// Only the first item of this kind whose Key equals the old key is renamed, and
				// only within the current contact.
				switch (itemType) {
					case ItemType.Address:
						//修改地址
						foreach (AddressItem address in contact.Addresses) {
							if (address.Key == oldKey) {
								address.Key = newKey;
								break;
							}
						}
						break;
					case ItemType.IM:
						//修改IM
						foreach (IMItem im in contact.IMs) {
							if (im.Key == oldKey) {
								im.Key = newKey;
								break;
							}
						}
						break;
					case ItemType.Email:
						//修改邮箱
						foreach (ContactItem mail in contact.Emails) {
							if (mail.Key == oldKey) {
								mail.Key = newKey;
								break;
							}
						}
						break;
					case ItemType.PhoneNumber:
						//修改电话号码
						foreach (ContactItem phone in contact.PhoneNumbers) {
							if (phone.Key == oldKey) {
								phone.Key = newKey;
								break;
							}
						}
						break;
					case ItemType.URL:
						//修改URL
						foreach (ContactItem url in contact.URLs) {
							if (url.Key == oldKey) {
								url.Key = newKey;
								break;
							}
						}
						break;
					case ItemType.Date:
						//修改日期
						foreach (ContactItem date in contact.Dates) {
							if (date.Key == oldKey) {
								date.Key = newKey;
								break;
							}
						}
						break;
					case ItemType.Related:
						foreach (ContactItem related in contact.Relateds) {
							if (related.Key == oldKey) {
								related.Key = newKey;
								break;
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Sends the main contact and group records, applies identifier changes from the reply,
		/// then sends each item kind in turn. Returns the raw reply, or null when sending failed or
		/// nothing came back; Changes treats null as failure.
		/// </summary>
		private object sendInfosToiPhone(int sock, List<Contact> listContact, List<ContactGroup> listGroup)
		{
			Object arrMissItem = null;
			object data = null;
			data = CreateDataForSyncInfo(ref listContact, listGroup);
			object message = CreateMessage(data, ItemType.Main);

			if (mDevice.send_message_managed(sock, message)) {
				arrMissItem = mDevice.receive_message(sock);
				if (arrMissItem != null) {
					object[] objData = (object[])arrMissItem;
					// Item kinds are sent only for a three-element reply; renamed contact
					// identifiers must already be in place because the item records name their
					// owners by identifier.
					if (objData.Length == 3) {
						if (objData[2] != null && objData[2] is Dictionary<object, object>) {
							Dictionary<object, object> objectPair = (Dictionary<object, object>)objData[2];
							foreach (KeyValuePair<object, object> pair in objectPair) {
								// For each old-to-new pair, group keys are checked first, and
								// matching member entries in groups scanned before a key match are
								// renamed too. A group key match skips the contact search;
								// otherwise the first contact with that identifier takes the new
								// one.
								bool isGroupKey = false;
								foreach (ContactGroup group in listGroup) {
									if (object.Equals(group.Key, pair.Key)) {
										group.Key = pair.Value.ToString();
										isGroupKey = true;
										break;
									}

									long lCount = group.Members.Count - 1;
									for (int ListCount = 0; ListCount <= lCount; ListCount++) {
										if (object.Equals(group.Members[ListCount], pair.Key)) {
											group.Members[ListCount] = pair.Value.ToString();
											break;
										}
									}
								}
								if (isGroupKey)
									continue;
								foreach (Contact contactItem in listContact) {
									if (object.Equals(contactItem.Identifier, pair.Key)) {
										contactItem.Identifier = pair.Value.ToString();
										break;
									}
								}
							}
						}
						// Kinds go in this fixed order, each as its own message and reply on the
						// same socket.
						syncContactItem(sock, ItemType.Email, ref listContact);
						syncContactItem(sock, ItemType.PhoneNumber, ref listContact);
						syncContactItem(sock, ItemType.Address, ref listContact);
						syncContactItem(sock, ItemType.URL, ref listContact);
						syncContactItem(sock, ItemType.Related, ref listContact);
						syncContactItem(sock, ItemType.IM, ref listContact);
						syncContactItem(sock, ItemType.Date, ref listContact);
					}
				}
			}
			return arrMissItem;
		}

		/// <summary>
		/// A null contact becomes an empty list, which makes the main overload return true without
		/// contacting the device.
		/// </summary>
		public bool Changes(Contact contact)
		{
			List<Contact> listContact = new List<Contact>();
			if (contact != null) {
				listContact.Add(contact);
			}
			return Changes(listContact, new List<ContactGroup>());
		}

		public bool Changes(ContactGroup group)
		{
			List<ContactGroup> listGroup = new List<ContactGroup>();
			if (group != null) {
				listGroup.Add(group);
			}
			return Changes(new List<Contact>(), listGroup);
		}

		public bool Changes(List<Contact> listContact)
		{
			return Changes(listContact, new List<ContactGroup>());
		}

		public bool Changes(List<ContactGroup> listGroup)
		{
			return Changes(new List<Contact>(), listGroup);
		}

		/// <summary>
		/// Null arguments become empty lists; with both lists empty nothing is sent and true is
		/// returned.
		/// </summary>
		public bool Changes(Contact contact, ContactGroup group)
		{
			List<Contact> listContact = new List<Contact>();
			if (contact != null) {
				listContact.Add(contact);
			}
			List<ContactGroup> listGroup = new List<ContactGroup>();
			if (group != null) {
				listGroup.Add(group);
			}
			return Changes(listContact, listGroup);
		}

		public bool Changes(Contact contact, List<ContactGroup> listGroup)
		{
			List<Contact> listContact = new List<Contact>();
			if (contact != null) {
				listContact.Add(contact);
			}
			return Changes(listContact, listGroup);
		}

		public bool Changes(List<Contact> listContact, ContactGroup group)
		{
			List<ContactGroup> listGroup = new List<ContactGroup>();
			if (group != null) {
				listGroup.Add(group);
			}
			return Changes(listContact, listGroup);
		}

		public bool Changes(List<Contact> listContact, List<ContactGroup> listGroup)
		{
			return Changes(listContact, listGroup, null);
		}

		/// <summary>
		/// Pushes additions, edits and deletions to the device and mirrors them into the cache.
		/// Returns false when the user cancels, no sync socket opens, or the device gives no reply;
		/// otherwise true, including when nothing is left to send.
		/// </summary>
		public bool Changes(List<Contact> listContact, List<ContactGroup> listGroup, SyncConflictEventHandler exitCallBack)
		{
			SyncConflictEventArgs conflictSync2Old;
			List<Contact> listDeleteByUser = new List<Contact>();
			List<Contact> listChangedContact = new List<Contact>();
			bool needEndSync = false;
			conflictSync2Old = new SyncConflictEventArgs();
			//如果在添加模式下，在本次同步前出现名字相同的情况，那么交给用户处理
			foreach (Contact contactSync in listContact) {
				if (contactSync.ChangeType == ChangeType.Add) {
					//将listContact之中的列表取出来，和m_listContact之中的列表相比较
					Contact firstExistContact = null;
					foreach (Contact contactOld in m_listContact) {
						//寻找这样的联系人
						if (contactOld.ChangeType != ChangeType.Add) {
							// Names clash when last and first names both match ordinally, or when
							// their concatenations match; for example last AB with first C clashes
							// with last A and first BC, since both join to ABC.
							if (string.CompareOrdinal(contactOld.LastName, contactSync.LastName) == 0
								&& string.CompareOrdinal(contactOld.FirstName, contactSync.FirstName) == 0) {
								firstExistContact = contactOld;
								break;
							} else if (string.CompareOrdinal(contactOld.LastName + contactOld.FirstName,
							                                 contactSync.LastName + contactSync.FirstName) == 0) {
								firstExistContact = contactOld;
								break;
							}
						}
					}
					if (firstExistContact != null) {
						// One event args object serves the whole loop: SelectType resets to Skip
						// and the callback runs only while UnPrompt is false, so once the callback
						// sets UnPrompt its last choice applies to every later clash. Without a
						// callback the Skip set here stands.
						if (!conflictSync2Old.UnPrompt) {
							conflictSync2Old.SelectType = SelectType.Skip;
							conflictSync2Old.SrcData = firstExistContact;
							conflictSync2Old.DesData = contactSync;
							if (exitCallBack != null)
								exitCallBack(conflictSync2Old);
						}

						// Skip drops the new contact; Cover keeps it and schedules the existing
						// one for deletion; CreateNew and Merge send the new contact unchanged;
						// Cancel returns before anything is sent.
						switch (conflictSync2Old.SelectType) {
							case SelectType.Skip:
								listDeleteByUser.Add(contactSync);
								break;
							case SelectType.CreateNew:
								break;
							case SelectType.Cover:
								listChangedContact.Add(firstExistContact);
								break;
							case SelectType.Merge:
								break;
							case SelectType.Cancel:
								return false;
							default:
								break;
						}
					}
				}
				// Lets the window process pending messages between contacts, so a long list or an
				// open prompt does not freeze it.
				Application.DoEvents();
			}
			//=====================================
			//删除那些在Contact列表中已经不存在的Contact
			foreach (Contact delElement in listDeleteByUser) {
				// Skipped contacts leave the outgoing list and the member lists of outgoing
				// groups; when LoadFromDB passes the cached lists, this removes them from the
				// cache.
				listContact.Remove(delElement);
				//这里，要在ContactGroup列表中也删除掉
				foreach (ContactGroup group in listGroup) {
					if (group.Members.Contains(delElement.Identifier))
						group.Members.Remove(delElement.Identifier);
				}
			}
			//=====================================
			//将lstChanged添加到listContact中和listGroup中，并且在listGroup中更新
			foreach (Contact contactTmp in listChangedContact) {
				//首先设置此联系人的更改类型为Del，随后将他插入到列表中去
				contactTmp.ChangeType = ChangeType.Del;
				if (!listContact.Contains(contactTmp)) {
					listContact.Add(contactTmp);
				}
				//现在，要在列表中把这个成员移除了
				foreach (ContactGroup containerGroup in m_listGroup) {
					if (containerGroup.Members.Contains(contactTmp.Identifier)
						&& !listGroup.Contains(containerGroup)) {
						containerGroup.Members.Remove(contactTmp.Identifier);
						listGroup.Add(containerGroup);
					}
				}
			}
			//这种情况下，表示没有任何消息需要处理，就直接返回了
			if (listContact.Count == 0 && listGroup.Count == 0) {
				return true;
			}

			// A session opened here is closed before returning; one already open is left open for
			// its owner.
			if (mDevice.MobileSyncSocket <= 0) {
				needEndSync = true;
				mDevice.StartMobileSync(100);
			}
			if (mDevice.MobileSyncSocket <= 0)
				return false;

			int iPhoneSocket = mDevice.MobileSyncSocket;
			// These announcements go out in this order before the records, and
			// SendOperationComplete follows even when the reply is null.
			mDevice.SyncDataClass(iPhoneSocket, DomainName);
			mDevice.SendDataClassRequest(iPhoneSocket, DomainName);
			mDevice.SendDataClassMessage(iPhoneSocket, DomainName);
			mDevice.SendAllChangesComplete(iPhoneSocket, DomainName);
			object reply = sendInfosToiPhone(iPhoneSocket, listContact, listGroup);
			mDevice.SendOperationComplete(iPhoneSocket, DomainName);
			// Without a reply the phone took none of the changes, so the lists are left as they are.
			if (reply == null) {
				if (needEndSync) {
					mDevice.CloseMobileSync();
				}
				return false;
			}
			//=====================================
			List<Contact> listSyncAdd = new List<Contact>();
			List<Contact> listSyncMod = new List<Contact>();
			List<Contact> listSyncDel = new List<Contact>();
			foreach (Contact contact in listContact) {
				switch (contact.ChangeType) {
				case ChangeType.Add:
					listSyncAdd.Add(contact);
					break;
				case ChangeType.Mod:
					listSyncMod.Add(contact);
					break;
				case ChangeType.Del:
					listSyncDel.Add(contact);
					break;
				}
			}
			//删除每一个已经删除的条目
			foreach (Contact contact in listSyncDel) {
				if (contact.Photo != null) {
					contact.Photo.Dispose();
					contact.Photo = null;
				}
				m_listContact.Remove(contact);
				foreach (ContactGroup group in m_listGroup) {
					//如果这个成员属于某个组，那么也删除它
					if (group.Members.Contains(contact.Identifier)) {
						group.Members.Remove(contact.Identifier);
					}
				}
			}
			//处理Mod标记的Contact
			foreach (Contact contact in listSyncMod) {
				contact.ChangeType = ChangeType.None;
			}
			//处理Add标记的Contact
			foreach (Contact contact in listSyncAdd) {
				contact.ChangeType = ChangeType.None;
				if (!(m_listContact.Contains(contact))) {
					m_listContact.Add(contact);
				}
			}
			//=====================================
			List<ContactGroup> listGroupAdd = new List<ContactGroup>();
			List<ContactGroup> listGroupMod = new List<ContactGroup>();
			List<ContactGroup> listGroupDel = new List<ContactGroup>();
			foreach (ContactGroup group in listGroup) {
				switch (group.ChangeType) {
				case ChangeType.Add:
					listGroupAdd.Add(group);
					break;
				case ChangeType.Mod:
					listGroupMod.Add(group);
					break;
				case ChangeType.Del:
					listGroupDel.Add(group);
					break;
				}
			}
			//处理Del的部分
			foreach (ContactGroup group in listGroupDel) {
				m_listGroup.Remove(group);
			}
			//处理Mod的部分
			foreach (ContactGroup group in listGroupMod) {
				group.ChangeType = ChangeType.None;
			}
			//处理Add的部分
			foreach (ContactGroup group in listGroupAdd) {
				group.ChangeType = ChangeType.None;
				if (!m_listGroup.Contains(group)) {
					m_listGroup.Add(group);
				}
			}
			if (needEndSync) {
				mDevice.CloseMobileSync();
			}
			return true;
		}
		
		public void Clear()
		{
			// Asks the base class to clear the domain's sync data; the cached lists are left as
			// they are.
			ClearSyncData(DomainName, EntityNames);
		}
		
		public bool LoadFromDB(string strFile, SyncConflictEventHandler exitCallBack)
		{
			// Restores a file written by SaveToDB into the cache and pushes it to the device.
			// Returns false for a missing file, an unreadable plist or any exception, otherwise
			// the result of Changes.
			bool result = false;
			try {
				if (File.Exists(strFile)) {
					byte[] buffer;
					using (FileStream fs = new FileStream(strFile, FileMode.OpenOrCreate, FileAccess.Read)) {
						// (Length - 1) + 1 is just the file length; a single Read call fills the
						// buffer.
						buffer = new byte[(int)(fs.Length - 1) + 1];
						fs.Read(buffer, 0, buffer.Length);
					}
					
					// Undoes SaveToDB's shift: each byte drops by one and 0x00 wraps to 0xFF, so
					// 0x42 becomes 0x41.
					for (int cnt = 0; cnt <= buffer.Length - 1; cnt++) {
						if (buffer[cnt] == 0)
						{
							buffer[cnt] = 0xFF;
						} else
						{
							buffer[cnt] = (byte)(buffer[cnt] - 1);
						}
					}
					object plistData = CoreFoundation.ManagedPropertyListFromXMLData(buffer);
					if (plistData != null) {
						// Backup mode merges the records as additions, so Changes sends them as
						// new contacts and groups, except groups merged into a cached one of the
						// same name, which go as Mod, and runs the name-clash check against the
						// contacts already cached.
						processChangedInfo(plistData, true);
						result = Changes(m_listContact, m_listGroup, exitCallBack);
					}
				}
			} catch (Exception e) {
			}
			return result;
		}

		public bool SaveToDB(string strFile)
		{
			// Writes the cache as a two-element array, the main records then the seven item
			// dictionaries, in backup mode with fresh identifiers. Returns true only after the
			// encoded file is written; failures return false.
			bool result = false;
			try {
				ArrayList data = new ArrayList();
				List<object> subData = new List<object>();
				// The main records must be composed first, since they assign the IdentifierBackup
				// values the item composers write as owners.
				data.Add(CreateDataForSyncInfo(ref m_listContact, m_listGroup, true));
				subData.Add(ComposeEmailData(ref m_listContact, true));
				subData.Add(ComposePhoneNumberData(ref m_listContact, true));
				subData.Add(ComposeAddressData(ref m_listContact, true));
				subData.Add(ComposeInfo(ref m_listContact, true));
				subData.Add(ComposeRelatedNames(ref m_listContact, true));
				subData.Add(ComposeIMData(ref m_listContact, true));
				subData.Add(ComposeDateData(ref m_listContact, true));
				data.Add(subData);
				// The plist is written to a temporary file and read back so its bytes can be
				// shifted; errors deleting that file are ignored.
				string tmpFile = Folder.GetTempFilePath();
				if (CoreFoundation.WritePlist(data, tmpFile)) {
					byte[] buffers;
					using (FileStream fs = new FileStream(tmpFile, FileMode.OpenOrCreate)) {
						buffers = new byte[(int)(fs.Length - 1) + 1];
						fs.Read(buffers, 0, buffers.Length);
					}
						
					try {
						File.Delete(tmpFile);
					} catch (Exception e) {
					}
					
					// Each byte rises by one and 0xFF wraps to 0x00, so 0x41 becomes 0x42;
					// LoadFromDB reverses this.
					for (int cnt = 0; cnt <= buffers.Length - 1; cnt++) {
						if (buffers[cnt] == 0xFF)
						{
							buffers[cnt] = 0;
						} else
						{
							buffers[cnt] = (byte)(buffers[cnt] + 1);
						}
					}
					//默认覆盖
					using (FileStream fs = new FileStream(strFile, FileMode.Create)) {
						fs.Write(buffers, 0, buffers.Length);
					}
					buffers = null;
					result = true;
				}
			} catch (Exception e) {
			}
			return result;
		}
	}
}
