/*
 * A subclass supplies the domain name and entity names, and this code drives a mobile-sync session
 * on the shared device and builds request messages. GetSyncData and ClearSyncData reuse an open
 * session socket or start one, then run SyncDataClass. After that they send the request, the
 * message, all-changes-complete and finish in that order. Each closes the session only if it
 * opened it itself. GetSyncData also reads the device's reply to set CanSync. CreateMessage wraps
 * content in a five-element list headed by a fixed string and the domain name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
    public abstract class iPhoneBase
    {

        /// <summary>
        /// Every session and data-class call in this class goes through this device object.
        /// </summary>
        protected iPhoneDevice mDevice;

        /// <summary>
        /// Only GetSyncData sets this, from the device's reply. It keeps its last value when the
        /// reply doesn't match or can't be read.
        /// </summary>
        protected bool mCanSync;

        protected bool mOpeniCloud;

        public bool CanSync
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mCanSync;
            }
        }

        public bool OpeniCloud
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mOpeniCloud;
            }
        }

        /// <summary>
        /// Placed second in every message built by CreateMessage. GetSyncData passes its last
        /// dot-separated segment to DisableDeviceOption.
        /// </summary>
        public abstract string DomainName
        {
            get;
        }

        /// <summary>
        /// Used as the message list for ItemType.Main, with each entry converted to a string.
        /// </summary>
        public abstract List<object> EntityNames
        {
            get;
        }

        /// <summary>
        /// Picks the message list by type. Main copies every entity name as a string, each other
        /// listed type adds one fixed string, and an unlisted value leaves the list empty. The
        /// content and list then go to the other overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected object CreateMessage(object dictContent, ItemType type = ItemType.Main)
        {
            List<object> list = new List<object>();
            switch (type)
            {
                case ItemType.Main:
                    foreach (object entityName in this.EntityNames)
                    {
                        list.Add(Conversions.ToString(entityName));
                    }
                    break;
                case ItemType.Address:
                    list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255034));
                    break;
                case ItemType.IM:
                    list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255222));
                    break;
                case ItemType.Email:
                    list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255154));
                    break;
                case ItemType.PhoneNumber:
                    list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255268));
                    break;
                case ItemType.URL:
                    list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255334));
                    break;
                case ItemType.Date:
                    list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255104));
                    break;
                case ItemType.Related:
                    list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255382));
                    break;
            }
            return this.CreateMessage(RuntimeHelpers.GetObjectValue(dictContent), list);
        }

        /// <summary>
        /// Builds [fixed string, DomainName, dictContent, true, options], where options maps one
        /// fixed key to msg and another to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected object CreateMessage(object dictContent, List<object> msg)
        {
            Dictionary<object, object> dictionary = new Dictionary<object, object>();
            dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255448), msg);
            dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255508), true);
            List<object> list = new List<object>();
            list.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255610));
            list.Add(this.DomainName);
            list.Add(RuntimeHelpers.GetObjectValue(dictContent));
            list.Add(true);
            list.Add(dictionary);
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object[] GetSyncData(string dataClass, List<object> listEntityNamesKey)
        {
            bool flag = false;
            int num = this.mDevice.MobileSyncSocket;
            List<object> list = new List<object>();
            // Takes the last dot-separated part of DomainName, so "a.b.c" gives "c". An empty or
            // all-dot name leaves the array empty, which makes the index -1 and throws
            // IndexOutOfRangeException.
            string[] array = this.DomainName.Split(new char[]
            {
                '.'
            }, StringSplitOptions.RemoveEmptyEntries);
            this.mDevice.DisableDeviceOption(array[checked(array.Length - 1)]);
            // With no open socket, a session is started and flag records it so it is closed at the
            // end. A socket that was already open is left open.
            if (this.mDevice.MobileSyncSocket <= 0)
            {
                flag = true;
                this.mDevice.StartMobileSync(100);
                num = this.mDevice.MobileSyncSocket;
            }
            // Starting a session can fail; null then means no session was available, and no
            // data-class call has been made.
            if (num <= 0)
            {
                return null;
            }
            object response = RuntimeHelpers.GetObjectValue(this.mDevice.SyncDataClass(num, dataClass));
            // Any failure while reading the reply is swallowed. Because the assignments come after
            // the reads, mCanSync keeps its old value and the sync continues.
            try
            {
                // Element 0 of the reply is a status. One value allows sync; another makes element
                // 2 choose between false and true. Any other value leaves mCanSync unchanged.
                string status = Conversions.ToString(NewLateBinding.LateIndexGet(response, new object[] { 0 }, null));
                if (Operators.CompareString(status, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255660), false) == 0)
                {
                    this.mCanSync = true;
                }
                else if (Operators.CompareString(status, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255732), false) == 0)
                {
                    string syncType = Conversions.ToString(NewLateBinding.LateIndexGet(response, new object[] { 2 }, null));
                    if (Operators.CompareString(syncType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255820), false) == 0)
                    {
                        this.mCanSync = false;
                    }
                    else if (Operators.CompareString(syncType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255950), false) == 0)
                    {
                        this.mCanSync = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // The request and message results are returned as elements 0 and 1, in that order. The
            // completion and finish calls run after both sends.
            list.Add(RuntimeHelpers.GetObjectValue(this.mDevice.SendDataClassRequest(num, dataClass)));
            list.Add(this.mDevice.SendDataClassMessage(num, dataClass));
            this.mDevice.SendAllChangesComplete(num, dataClass);
            this.mDevice.FinishSyncDataClass(num, dataClass, listEntityNamesKey);
            // Closes the session only if this method opened it.
            if (flag)
            {
                this.mDevice.CloseMobileSync();
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ClearSyncData(string dataClass, List<object> listEntityNamesKey)
        {
            bool flag = false;
            int num = 0;
            // When this check is true, num stays 0 and no session is looked up, opened or closed
            // here. The clear sequence below still runs, with socket 0.
            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3144))
            {
                num = this.mDevice.MobileSyncSocket;
                if (this.mDevice.MobileSyncSocket <= 0)
                {
                    flag = true;
                    this.mDevice.StartMobileSync(100);
                    num = this.mDevice.MobileSyncSocket;
                }
                // Returns false only when no session could be opened; otherwise the method returns
                // true whatever the device calls did.
                if (num <= 0)
                {
                    return false;
                }
                this.mDevice.SyncDataClass(num, dataClass);
            }

            // Clears the records first, then follows the same send, complete and finish order as
            // GetSyncData.
            this.mDevice.ClearAllRecords(num, dataClass);
            this.mDevice.SendDataClassRequest(num, dataClass);
            this.mDevice.SendDataClassMessage(num, dataClass);
            this.mDevice.SendAllChangesComplete(num, dataClass);
            this.mDevice.FinishSyncDataClass(num, dataClass, listEntityNamesKey);

            if (flag)
            {
                this.mDevice.CloseMobileSync();
            }
            return true;
        }
    }
}
