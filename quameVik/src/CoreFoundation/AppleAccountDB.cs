/*
 * Keeps a per-account record of area, store description and server id in an in-memory DataSet,
 * plus a most-recent-first list of up to five account names. AddStoreInfo is the single write
 * path: it inserts or updates the account's row, moves the account to the front of the recent
 * list, rebuilds the recent table and then hands the DataSet to Common.Serialize. GetStoreInfo and
 * GetTheLatestAccoutList read that shared state, and all callers reach one shared instance through
 * GetInstance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

namespace quameVik.CoreFoundation
{
    public class AppleAccountDB
    {
        /// <summary>
        /// Target path for Common.Serialize, under the user's application-data folder.
        /// </summary>
        private string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AccountHistory.db");

        private DataTable dtStoreInfo;

        private DataTable dtRecent;

        private DataSet ds = new DataSet();

        /// <summary>
        /// Cached recent-account names, newest first. The recent table is rebuilt from this list.
        /// </summary>
        private List<string> _recentAccountList = new List<string>();

        private static AppleAccountDB instance;

        private static readonly object _object;

        /// <summary>
        /// Double-checked locking. The unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static AppleAccountDB GetInstance()
        {
            if (instance == null)
            {
                lock (_object)
                {
                    if (AppleAccountDB.instance == null)
                    {
                        AppleAccountDB.instance = new AppleAccountDB();
                    }
                }
            }
            return AppleAccountDB.instance;
        }

        /// <summary>
        /// Upsert keyed on account name, matched without regard to case. Any exception from
        /// serializing is swallowed, so a failed save leaves the in-memory data updated with no
        /// signal to the caller.
        /// </summary>
        public void AddStoreInfo(AppleAccountInfo info)
        {
            DataRow dataRow = this.GetRow(info.Account);
            if (dataRow == null)
            {
                DataRow newRow = this.dtStoreInfo.NewRow();
                newRow["account_name"] = info.Account;
                newRow["area"] = info.Area;
                newRow["store_description"] = info.StoredDescrption;
                newRow["server_id"] = info.ServerId;
                this.dtStoreInfo.Rows.Add(newRow);
            }
            else
            {
                dataRow["area"] = info.Area;
                dataRow["store_description"] = info.StoredDescrption;
                dataRow["server_id"] = info.ServerId;
            }

            this.UpdateHistoryRecent(info.Account);

            try
            {
                Common.Serialize<DataSet>(this.fileName, this.ds);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the passed object in place and returns true only when the account has a row. Null
        /// column values come back as empty strings.
        /// </summary>
        public bool GetStoreInfo(AppleAccountInfo info)
        {
            bool result = false;
            DataRow row = this.GetRow(info.Account);
            if (row != null)
            {
                info.Area = Common.GetValue<string>(row["area"], string.Empty);
                info.StoredDescrption = Common.GetValue<string>(row["store_description"], string.Empty);
                info.ServerId = Common.GetValue<string>(row["server_id"], string.Empty);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Walks the rows from last to first, so if two rows share a name differing only in case,
        /// the later row wins.
        /// </summary>
        private DataRow GetRow(string account)
        {
            DataRow result = null;
            for (int num = this.dtStoreInfo.Rows.Count - 1; num >= 0; num--)
            {
                if (string.Compare(this.dtStoreInfo.Rows[num]["account_name"].ToString(), account, true) == 0)
                {
                    result = this.dtStoreInfo.Rows[num];
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the list from the recent table only while it is empty, and returns the live list
        /// itself, so later calls to AddStoreInfo change what earlier callers hold.
        /// </summary>
        public List<string> GetTheLatestAccoutList()
        {
            if (_recentAccountList.Count == 0)
            {
                foreach (DataRow dataRow in dtRecent.Rows)
                {
                    string value = Common.GetValue<string>(dataRow["account_name"], string.Empty);
                    if (value.Length > 0)
                    {
                        _recentAccountList.Add(value);
                    }
                }
            }
            return _recentAccountList;
        }

        /// <summary>
        /// Moves the account to the front and trims the list to five. For example, [a,b,c,d,e] plus
        /// c gives [c,a,b,d,e], then plus f gives [f,c,a,b,d]. Contains uses case-sensitive
        /// equality, unlike GetRow.
        /// </summary>
        private void UpdateHistoryRecent(string account)
        {
            if (_recentAccountList.Contains(account))
            {
                _recentAccountList.Remove(account);
            }
            _recentAccountList.Insert(0, account);

            while (_recentAccountList.Count > 5)
            {
                _recentAccountList.RemoveAt(_recentAccountList.Count - 1);
            }

            // The table is cleared and refilled so its row order matches the list.
            dtRecent.Clear();
            foreach (string current in _recentAccountList)
            {
                DataRow dataRow = dtRecent.NewRow();
                dataRow["account_name"] = current;
                dtRecent.Rows.Add(dataRow);
            }
        }

        static AppleAccountDB()
        {
            AppleAccountDB._object = new object();
            AppleAccountDB.instance = null;
        }
    }
}
