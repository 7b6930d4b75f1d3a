/*
 * Holds the contact data for a device: groups of member strings, and contacts with name fields, a
 * photo, and lists of phone, email, date, URL, address, IM and related sub-items. The Identifier
 * setter raises IdentifierChanged with the new and old values before it stores the new one. The
 * Photo setter disposes the image it replaces, so a contact owns whatever image it holds. The
 * ChangeType setter passes a Del or None change down to the address, date, email, IM, phone and
 * URL items. When the value is None it first drops the items already marked Del.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Windows;
using System.Data.SQLite;

namespace quameVik.Device
{
    /// <summary>
    /// 联系人组
    /// </summary>
    public class ContactGroup : BaseItem
    {
        private string _Name;

        /// <summary>
        /// 联系人组名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Has no initializer, so Members is null until a list is assigned, and callers must check
        /// before adding.
        /// </summary>
        private List<string> _Members;

        /// <summary>
        /// 联系人组成员
        /// </summary>
        public List<string> Members
        {
            get { return _Members; }
            set { _Members = value; }
        }
    }

    /// <summary>
    /// 联系人
    /// </summary>
    public class Contact
    {

        #region 变量

        /// <summary>
        /// 系统备份标识
        /// </summary>
        private string _IdentifierBackup;

        /// <summary>
        /// Set this through Identifier so that IdentifierChanged subscribers are told. Writing the
        /// field directly skips the event.
        /// </summary>
        private string _Identifier;

        /// <summary>
        /// 生日
        /// </summary>
        private DateTime _Birthday;

        /// <summary>
        /// 公司名称
        /// </summary>
        private string _CompanyName;

        /// <summary>
        /// 所属部门
        /// </summary>
        private string _Department;

        /// <summary>
        /// 名
        /// </summary>
        private string _FirstName;

        /// <summary>
        /// 名拼音
        /// </summary>
        private string _FirstNamePinyin;

        /// <summary>
        /// 相片
        /// </summary>
        private Image _Photo;

        /// <summary>
        /// 职位
        /// </summary>
        private string _JobTitle;

        /// <summary>
        /// 姓
        /// </summary>
        private string _LastName;

        /// <summary>
        /// 姓拼音
        /// </summary>
        private string _LastNamePinyin;

        /// <summary>
        /// 中间名
        /// </summary>
        private string _MiddleName;

        /// <summary>
        /// 昵称
        /// </summary>
        private string _NickName;

        /// <summary>
        /// 备注
        /// </summary>
        private string _Notes;

        /// <summary>
        /// 后缀
        /// </summary>
        private string _Suffix;

        /// <summary>
        /// 前缀
        /// </summary>
        private string _Prefix;

        /// <summary>
        /// 电话号码
        /// </summary>
        private List<ContactItem> _PhoneNumbers = new List<ContactItem>();

        /// <summary>
        /// 邮箱
        /// </summary>
        private List<ContactItem> _Emails = new List<ContactItem>();

        /// <summary>
        /// 相关
        /// </summary>
        private List<ContactItem> _Relateds = new List<ContactItem>();

        /// <summary>
        /// 网址
        /// </summary>
        private List<ContactItem> _URLs = new List<ContactItem>();

        /// <summary>
        /// 日期
        /// </summary>
        private List<ContactItem> _Dates = new List<ContactItem>();

        /// <summary>
        /// 地址
        /// </summary>
        private List<AddressItem> _Addresses = new List<AddressItem>();

        /// <summary>
        /// 即时消息
        /// </summary>
        private List<IMItem> _IMs = new List<IMItem>();

        /// <summary>
        /// 变化类型
        /// </summary>
        private ChangeType _ChangeType;

        #endregion

        /// <summary>
        /// 系统备份标识
        /// </summary>
        public string IdentifierBackup
        {
            get
            {
                return _IdentifierBackup;
            }
            set
            {
                // A null assignment is ignored and the earlier backup stays, so this property
                // cannot clear the value once it is set.
                if (value != null)
                {
                    _IdentifierBackup = value;
                }
            }
        }

        public string Identifier
        {
            get
            {
                return _Identifier;
            }
            set
            {
                // StrComp with CompareMethod.Binary is an ordinal comparison that returns 0 on a
                // match. Null and unchanged values therefore neither store nor notify. For
                // example, with "A" stored, setting "A" does nothing, and setting "B" raises the
                // event with ("B", "A") and then stores "B".
                if ((value != null) && (Strings.StrComp(value, _Identifier, CompareMethod.Binary) != 0))
                {
                    // The event fires before the field is updated, so a handler that reads
                    // Identifier still sees the previous value. The new value is passed first and
                    // the old one second.
                    if (IdentifierChanged != null)
                    {
                        IdentifierChanged(this, new ContactEventArgs(value, _Identifier));
                    }
                    _Identifier = value;
                }
            }
        }

        public event EventHandler<ContactEventArgs> IdentifierChanged;


        /// <summary>
        /// 生日
        /// </summary>
        public DateTime Birthday
        {
            // DateTime is a value type, so a contact whose birthday was never set reports
            // DateTime.MinValue rather than null.
            get { return _Birthday; }
            set { _Birthday = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        /// <summary>
        /// 所属部门
        /// </summary>
        public string Department
        {
            get { return _Department; }
            set { _Department = value; }
        }

        /// <summary>
        /// 名
        /// </summary>
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        /// <summary>
        /// 名拼音
        /// </summary>
        public string FirstNamePinyin
        {
            get { return _FirstNamePinyin; }
            set { _FirstNamePinyin = value; }
        }



        /// <summary>
        /// 相片
        /// </summary>
        public Image Photo
        {
            get { return _Photo; }
            set
            {
                // The old image is disposed only when a different reference is assigned.
                // Reassigning the same instance keeps it alive.
                if (this._Photo != value)
                {
                    if (_Photo != null)
                    {
                        // After this, an Image that a caller read from Photo earlier is unusable.
                        // Assigning null disposes the current photo and leaves the property empty.
                        this._Photo.Dispose();
                        this._Photo = null;
                    }
                }
                this._Photo = value;
            }
        }

        /// <summary>
        /// 职位
        /// </summary>
        public string JobTitle
        {
            get { return _JobTitle; }
            set { _JobTitle = value; }
        }

        /// <summary>
        /// 姓
        /// </summary>
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        /// <summary>
        /// 姓拼音
        /// </summary>
        public string LastNamePinyin
        {
            get { return _LastNamePinyin; }
            set { _LastNamePinyin = value; }
        }

        /// <summary>
        /// 中间名
        /// </summary>
        public string MiddleName
        {
            get { return _MiddleName; }
            set { _MiddleName = value; }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName
        {
            get { return _NickName; }
            set { _NickName = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        /// <summary>
        /// 后缀
        /// </summary>
        public string Suffix
        {
            get { return _Suffix; }
            set { _Suffix = value; }
        }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public List<ContactItem> PhoneNumbers
        {
            // The list fields start as empty lists, but these setters accept any value. A null
            // list here makes a later ChangeType assignment throw when it enumerates the list.
            get { return _PhoneNumbers; }
            set { _PhoneNumbers = value; }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public List<ContactItem> Emails
        {
            get { return _Emails; }
            set { _Emails = value; }
        }

        /// <summary>
        /// 相关
        /// </summary>
        public List<ContactItem> Relateds
        {
            get { return _Relateds; }
            set { _Relateds = value; }
        }

        /// <summary>
        /// 网址
        /// </summary>
        public List<ContactItem> URLs
        {
            get { return _URLs; }
            set { _URLs = value; }
        }

        /// <summary>
        /// 日期
        /// </summary>
        public List<ContactItem> Dates
        {
            get { return _Dates; }
            set { _Dates = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public List<AddressItem> Addresses
        {
            get { return _Addresses; }
            set { _Addresses = value; }
        }

        /// <summary>
        /// 即时消息
        /// </summary>
        public List<IMItem> IMs
        {
            get { return _IMs; }
            set { _IMs = value; }
        }

        /// <summary>
        /// 变化类型
        /// </summary>
        public ChangeType ChangeType
        {
            get { return _ChangeType; }
            set
            {
                object list;

                // The value is stored before the check, so any type other than Del or None is
                // recorded on the contact alone and its items are left untouched.
                _ChangeType = value;

                if (_ChangeType != ChangeType.Del && _ChangeType != ChangeType.None)
                {
                    return;
                }

                // For None, items marked Del are removed before the reset. Otherwise the reset
                // below would turn them into unchanged entries that look as if they were never
                // deleted. For example, phones [A: Del, B: Del-free] set to None leave only B,
                // with its ChangeType None.
                if (_ChangeType == ChangeType.None)
                {
                    // The object local lets one pair of helpers serve List<AddressItem>,
                    // List<ContactItem> and List<IMItem>. The helpers change the list in place and
                    // do not replace the reference, so each cast-back assignment restores the same
                    // instance.
                    list = _Addresses;
                    RemoveDeletedItems(ref list);
                    _Addresses = (List<AddressItem>)list;

                    list = _Dates;
                    RemoveDeletedItems(ref list);
                    _Dates = (List<ContactItem>)list;

                    list = _Emails;
                    RemoveDeletedItems(ref list);
                    _Emails = (List<ContactItem>)list;

                    list = _IMs;
                    RemoveDeletedItems(ref list);
                    _IMs = (List<IMItem>)list;

                    list = _PhoneNumbers;
                    RemoveDeletedItems(ref list);
                    _PhoneNumbers = (List<ContactItem>)list;

                    list = _URLs;
                    RemoveDeletedItems(ref list);
                    _URLs = (List<ContactItem>)list;
                }

                // The same value is written to every item in the six lists. Del marks all of them
                // for deletion along with the contact, and None clears their pending changes.
                list = _Addresses;
                SetItemChangeType(ref list, value);
                _Addresses = (List<AddressItem>)list;

                list = _Dates;
                SetItemChangeType(ref list, value);
                _Dates = (List<ContactItem>)list;

                list = _Emails;
                SetItemChangeType(ref list, value);
                _Emails = (List<ContactItem>)list;

                list = _IMs;
                SetItemChangeType(ref list, value);
                _IMs = (List<IMItem>)list;

                list = _PhoneNumbers;
                SetItemChangeType(ref list, value);
                _PhoneNumbers = (List<ContactItem>)list;

                list = _URLs;
                SetItemChangeType(ref list, value);
                _URLs = (List<ContactItem>)list;
            }
        }

        /// <summary>
        /// Removes from a list, in place, every element whose ChangeType is Del. Elements are read
        /// as BaseItem, so a list holding anything else throws InvalidCastException.
        /// </summary>
        private void RemoveDeletedItems(ref object items)
        {
            // Matches are collected first and removed in a second pass, because removing from a
            // List<T> while a foreach walks it throws InvalidOperationException.
            List<BaseItem> delList = new List<BaseItem>();

            foreach (BaseItem item in (IEnumerable)items)
            {
                if (item.ChangeType == ChangeType.Del)
                {
                    delList.Add(item);
                }
            }

            // IList.Remove drops the first element equal to the item, so each collected entry
            // removes one occurrence.
            foreach (BaseItem item in delList)
            {
                ((IList)items).Remove(item);
            }
        }

        /// <summary>
        /// Overwrites the ChangeType of each element, whatever its previous value. The ref
        /// parameter matches the calling pattern, and the list reference itself is never
        /// reassigned. An empty list is left as it is.
        /// </summary>
        private void SetItemChangeType(ref object items, ChangeType ValueType)
        {
            foreach (BaseItem item in (IEnumerable)items)
            {
                item.ChangeType = ValueType;
            }
        }
    }

    /// <summary>
    /// 地址
    /// </summary>
    public class AddressItem : LabelItem
    {

        /// <summary>
        /// 城市
        /// </summary>
        private string _City;

        /// <summary>
        /// 国家
        /// </summary>
        private string _Country;

        /// <summary>
        /// 国家代码
        /// </summary>
        private string _CountryCode;

        /// <summary>
        /// 邮政编码
        /// </summary>
        private string _PostalCode;

        /// <summary>
        /// 省份
        /// </summary>
        private string _Province;

        /// <summary>
        /// 街道
        /// </summary>
        private string _Street;

        /// <summary>
        /// 城市
        /// </summary>
        public string City
        {
            // Address parts are stored exactly as given, with no trimming or validation, and any
            // of them may be null.
            get { return _City; }
            set { _City = value; }
        }

        /// <summary>
        /// 国家
        /// </summary>
        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }

        /// <summary>
        /// 国家代码
        /// </summary>
        public string CountryCode
        {
            get { return _CountryCode; }
            set { _CountryCode = value; }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string PostalCode
        {
            get { return _PostalCode; }
            set { _PostalCode = value; }
        }

        /// <summary>
        /// 省份
        /// </summary>
        public string Province
        {
            get { return _Province; }
            set { _Province = value; }
        }

        /// <summary>
        /// 街道
        /// </summary>
        public string Street
        {
            get { return _Street; }
            set { _Street = value; }
        }
    }

    /// <summary>
    /// 即时消息
    /// </summary>
    public class IMItem : ContactItem
    {
        /// <summary>
        /// IMItem instances live in Contact.IMs, so the ChangeType cascade and the Del pruning in
        /// Contact apply to them like any other contact item.
        /// </summary>
        private IMType _IMType;

        /// <summary>
        /// 即时消息类型
        /// </summary>
        public IMType IMType
        {
            get { return _IMType; }
            set { _IMType = value; }
        }
    }
}
