/*
 * Keeps a SQLite store of download task records, of install-task pairs (a file path plus a device
 * id), and of a small key/value info table that holds the schema version. GetInstance lazily
 * builds one instance under a lock. The private constructor sets the file path, makes sure the
 * folder exists and calls Reload. Reload creates the file with all three tables if it is missing,
 * opens the shared connection and checks the stored version. Later queries and writes build SQL
 * text by formatting, pass text values through SQLiteClass.ReplaceSqlStr, and map task rows to
 * MultiThreadDownloadItemInfo. DateTime values are stored as whole seconds since
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Callers reach the class only through GetInstance because the constructor is private, so
    /// every caller shares one connection field.
    /// </summary>
    public class MultiThreadDownloadDB : IDisposable
    {
        /// <summary>
        /// Age in days after which a task whose file was never created counts as overdue. It is set
        /// to 30 in the constructor and read by GetAll_Task_Overdue and DeleteAll_Task_Overdue, so
        /// both use the same cutoff.
        /// </summary>
        private readonly int _overDueDays;
        /// <summary>
        /// Full path of the database file under Folder.DocumentFolder. Reload creates the file here
        /// if it does not exist yet.
        /// </summary>
        private readonly string _sqlitePath;
        /// <summary>
        /// Connection used by almost every instance method. Reload replaces it and Dispose closes
        /// it. It stays null until Reload reaches its assignment, for example when CreateDB throws
        /// first.
        /// </summary>
        private SQLiteConnection _sqlitePathConnnect;
        /// <summary>
        /// Schema version this code expects. CreateDB writes it into a new file, and CheckDBVersion
        /// compares it with the stored value and writes it back when the stored one is lower.
        /// </summary>
        private Version _dbVersion;
        /// <summary>
        /// The single lazily created instance returned by GetInstance.
        /// </summary>
        private static MultiThreadDownloadDB db = null;
        /// <summary>
        /// Lock object that guards only the creation of the instance in GetInstance.
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test makes sure
        /// that when two threads both pass the outer test, only the first to take the lock
        /// constructs an instance.
        /// </summary>
        public static MultiThreadDownloadDB GetInstance()
        {
            if (MultiThreadDownloadDB.db == null)
            {
                object syncRoot = MultiThreadDownloadDB.syncObject;
                lock (syncRoot)
                {
                    if (MultiThreadDownloadDB.db == null)
                    {
                        MultiThreadDownloadDB.db = new MultiThreadDownloadDB();
                    }
                }
            }
            return MultiThreadDownloadDB.db;
        }

        /// <summary>
        /// The folder check has to come before Reload, because CreateDB opens a connection to a
        /// file inside that folder.
        /// </summary>
        private MultiThreadDownloadDB()
        {
            this._overDueDays = 30;
            // The folder and file name are joined with a backslash, not with Path.Combine.
            this._sqlitePath = Folder.DocumentFolder + "\\6DB8353DB77E3BFB.db";
            this._dbVersion = new Version("1.0");
            Folder.CheckFolder(Folder.DocumentFolder);
            // The bool from Reload is ignored, so construction completes even when the file cannot
            // be opened. Later calls then use whatever the connection field holds.
            this.Reload();
        }
        /// <summary>
        /// Closes the shared connection only when it is open and swallows any exception. The static
        /// instance is not cleared, so GetInstance still returns this object, and Reload can open a
        /// new connection on it.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._sqlitePathConnnect != null &&
                    this._sqlitePathConnnect.State == System.Data.ConnectionState.Open)
                {
                    this._sqlitePathConnnect.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 检测数据库版本号,决定需不需要升级数据库
        /// </summary>
        private void CheckDBVersion()
        {
            // A file without the info table gets it here before the version is read. This step
            // needs the shared connection, which Reload has already assigned.
            if (!this.CheckDBInfoTableExist())
            {
                this.CreateDBInfoTable(this._sqlitePathConnnect);
            }
            Version version = this.GetDBVersion();
            if (version.CompareTo(this._dbVersion) < 0)
            {
                this.UpdateDBVertion(this._dbVersion);
            }
        }
        /// <summary>
        /// 重新创建数据库连接
        /// </summary>
        public bool Reload()
        {
            // Returns true only when every step finishes without throwing; any exception is
            // swallowed and leaves false. The order matters: the schema is created through a
            // separate short-lived connection, then the old connection is closed, then the new one
            // is opened and checked.
            bool result = false;
            try
            {
                // Only a missing file gets the full schema. An existing file is opened as it is,
                // and only its info table is ensured later by CheckDBVersion.
                if (!File.Exists(this._sqlitePath))
                {
                    this.CreateDB(this._sqlitePath);
                }
                // The previous connection is closed before the field is overwritten, so a repeated
                // Reload leaves no open handle behind.
                if (this._sqlitePathConnnect != null)
                {
                    if (this._sqlitePathConnnect.State == System.Data.ConnectionState.Open)
                    {
                        this._sqlitePathConnnect.Close();
                    }
                }
                this._sqlitePathConnnect = SQLiteClass.CreateConnectionFromFile(this._sqlitePath);
                this.CheckDBVersion();
                result = true;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// INFO_KEY is an INTEGER PRIMARY KEY, so REPLACE INTO in _DBInfo_Insert keeps at most one
        /// row per key. Success means the error text stays empty after the call; an exception gives
        /// false.
        /// </summary>
        private bool CreateDBInfoTable(SQLiteConnection conn)
        {
            bool result;
            string sql = "CREATE TABLE IF NOT EXISTS " + DBInfoClass.DBInfo.TableName + "(INFO_KEY INTEGER PRIMARY KEY, INFO_VALUE TEXT)";
            try
            {
                string error = string.Empty;
                SQLiteClass.ExecuteNoneQuery(sql, conn, null, null, ref error);
                result = string.IsNullOrEmpty(error);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The columns match the ones Insert_Task writes and DowloadTaskInfoByRow reads. The time
        /// columns hold seconds from DateTimeToSecond. They are written as quoted text, and
        /// SQLite's INTEGER affinity stores numeric text as integers.
        /// </summary>
        private bool CreateTaskTable(SQLiteConnection conn)
        {
            bool result;
            string sql = "CREATE TABLE IF NOT EXISTS TASK(TASK_ID INTEGER PRIMARY KEY, RESOURCE_SIZE INTEGER, RECEIVE_SIZE INTEGER, CLASS INTEGER, TYPE INTEGER, STATUS INTEGER, FILE_CREATE INTEGER, IS_DELETED INTEGER, CREATE_TIME INTEGER, MODIFY_TIME INTEGER, DELETE_TIME INTEGER, COMPLETE_TIME INTEGER, UPDATE_TIME INTEGER, SORT INTEGER, CATEGORY TEXT, TASK_NAME TEXT, SAVE_PATH TEXT, URL TEXT, REFERENCE_URL TEXT, APPLE_URL TEXT, SOURCE_URL TEXT, VERSION TEXT, IDENTIFIER TEXT, REQUIREMENTS TEXT, DEVELOPER TEXT, DESCRIPTION TEXT, URLID TEXT, LOADID TEXT, SOURCE INTEGER, NEED_COOKIE INTEGER, UPLOAD_URL TEXT, APPLE_METADATA TEXT, APPLE_ID TEXT, ITEM_ID TEXT, COMPANY TEXT, PRICE TEXT, COOKIES TEXT)";
            try
            {
                string error = string.Empty;
                SQLiteClass.ExecuteNoneQuery(sql, conn, null, null, ref error);
                result = string.IsNullOrEmpty(error);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The install-task table has no key. Insert_InstallTask avoids duplicate (FILE_PATH, UUID)
        /// pairs with its NOT EXISTS check.
        /// </summary>
        private bool CreateInstallTaskTable(SQLiteConnection conn)
        {
            bool result;
            string sql = "CREATE TABLE IF NOT EXISTS " + DBFileInfo.InstallTask.TableName + "(FILE_PATH TEXT, UUID TEXT)";
            try
            {
                string error = string.Empty;
                SQLiteClass.ExecuteNoneQuery(sql, conn, null, null, ref error);
                result = string.IsNullOrEmpty(error);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Works on its own connection, because the shared field may not exist yet. If opening that
        /// connection throws, the exception goes up to Reload's catch.
        /// </summary>
        private bool CreateDB(string path)
        {
            bool result = true;
            SQLiteConnection conn = SQLiteClass.CreateConnectionFromFile(path);
            try
            {
                try
                {
                    // The && chain stops at the first failing table, so the later tables are not
                    // attempted. The result of the version insert is not folded into the returned
                    // value.
                    result = result && this.CreateDBInfoTable(conn);
                    result = result && this.CreateTaskTable(conn);
                    result = result && this.CreateInstallTaskTable(conn);
                    this.InsertDBVersion(this._dbVersion, conn);
                }
                catch
                {
                    result = false;
                }
            }
            finally
            {
                // The connection is closed even when a step throws, so the file is free before
                // Reload opens the shared connection on it.
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Looks up the table by name in sqlite_master on the shared connection, so Reload must
        /// assign that connection before calling this.
        /// </summary>
        private bool CheckDBInfoTableExist()
        {
            string error = string.Empty;
            string sql = "SELECT * FROM sqlite_master WHERE type = 'table' AND name = '" + DBInfoClass.DBInfo.TableName + "'";
            return SQLiteClass.CheckExistData(sql, this._sqlitePathConnnect, ref error);
        }

        /// <summary>
        /// Returns true when a row with FILE_CREATE=1 has the file's name and a SAVE_PATH equal to
        /// its directory or starting with it. Example: "C:\d\a.ipa" gives TASK_NAME 'a.ipa' and the
        /// patterns 'C:\d' and 'C:\d%'; the second also matches subfolders. Exceptions are logged
        /// with the path appended and give false.
        /// </summary>
        public bool CheckFileExist(string filepath)
        {
            bool result = false;
            try
            {
                string sql = "SELECT * FROM TASK WHERE 1=1 AND FILE_CREATE=1 AND TASK_NAME = '{0}' AND (SAVE_PATH LIKE  '{1}' OR SAVE_PATH LIKE" + "'" + "{2}" + "')";

                string taskname = System.IO.Path.GetFileName(filepath);

                string savepath = System.IO.Path.GetDirectoryName(filepath);
                string sql_createitemstable = string.Format(sql, SQLiteClass.ReplaceSqlStr(taskname), SQLiteClass.ReplaceSqlStr(savepath), SQLiteClass.ReplaceSqlStr(savepath) + "%");

                DataTable dataTable = SQLiteClass.ExecuteSQL(sql_createitemstable, this._sqlitePathConnnect);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    result = true;
                }
            }
            catch (System.Exception ex)
            {
                Common.LogException(ex.ToString() + filepath, "CheckFileExist");
            }
            return result;
        }

        /// <summary>
        /// The cutoff is the current time minus _overDueDays, in seconds since DateTime.MinValue.
        /// Rows whose file was never created (FILE_CREATE=0) and whose CREATE_TIME is at or before
        /// the cutoff are returned. DeleteAll_Task_Overdue removes rows with the same filter.
        /// </summary>
        public List<MultiThreadDownloadItemInfo> GetAll_Task_Overdue()
        {
            List<MultiThreadDownloadItemInfo> list = new List<MultiThreadDownloadItemInfo>();
            DateTime now = DateTime.Now;
            DateTime value = now.AddDays((double)(-(double)this._overDueDays));
            string arg_1C_0 = this.DateTimeToSecond(value).ToString();
            string sql = "SELECT * FROM TASK WHERE FILE_CREATE=0 AND CREATE_TIME<='" + arg_1C_0 + "'";
            DataTable dataTable = SQLiteClass.ExecuteSQL(sql, this._sqlitePathConnnect);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    list.Add(this.DowloadTaskInfoByRow(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 获取loadID
        /// </summary>
        public string Get_Task_LoadID(string saveFile)
        {
            if (saveFile.Length == 0)
            {
                return "";
            }
            String loadid = "";
            string sql;
            sql = @"SELECT * FROM TASK WHERE (SAVE_PATH like '{0}'  OR  SAVE_PATH like '{1}') AND TASK_NAME like '{2}'  ORDER BY TASK_ID DESC LIMIT 0,1";
            // Example: "D:\x\app.ipa" gives the patterns 'D:\x' and 'D:\x\loadID\%' and the name
            // 'app.ipa'. TrimEnd stops a root directory such as "D:\" from turning into
            // "D:\\loadID\%".
            sql = string.Format(sql, SQLiteClass.ReplaceSqlStr(System.IO.Path.GetDirectoryName(saveFile)), SQLiteClass.ReplaceSqlStr(System.IO.Path.GetDirectoryName(saveFile).TrimEnd('\\')) + "\\loadID\\%", SQLiteClass.ReplaceSqlStr(System.IO.Path.GetFileName(saveFile)));
            DataTable dataTable = SQLiteClass.ExecuteSQL(sql, this._sqlitePathConnnect);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                // LOADID is read by its column name from the SELECT * row.
                loadid = Common.GetValue<string>(dr["LOADID"], "");
            }
            return loadid;
        }

        /// <summary>
        /// Searches with the All source and without the account check.
        /// </summary>
        public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo newInfo, string saveFile)
        {
            return this.Get_Task(newInfo, saveFile, TaskSource.All);
        }

        /// <summary>
        /// Searches with the All source and the given account check.
        /// </summary>
        public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo newInfo, string saveFile, bool isCheckAccount)
        {
            return this.Get_Task(newInfo, saveFile, TaskSource.All, isCheckAccount);
        }
        /// <summary>
        /// Searches with the given source and without the account check.
        /// </summary>
        public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo newInfo, string saveFile, TaskSource source)
        {
            return this.Get_Task(newInfo, saveFile, source, false);
        }
        /// <summary>
        /// Returns the first matching row as a task, or null when nothing matches. There is no
        /// ORDER BY, so with several matches SQLite decides which row comes first.
        /// </summary>
        public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo newInfo, string saveFile, TaskSource source, bool isCheckAccount)
        {
            MultiThreadDownloadItemInfo result = null;
            string sql = string.Format("SELECT * FROM TASK WHERE URL='{0}'", SQLiteClass.ReplaceSqlStr(newInfo.Url));

            // For Apple downloads the URL query is replaced entirely by ITEM_ID plus VERSION, and
            // APPLE_ID as well when isCheckAccount is set. Source and saveFile play no part in
            // this branch.
            if (newInfo.Source == TaskSource.AppleDownload)
            {
                sql = "select * from TASK where ITEM_ID = '{0}'  and VERSION = '{1}'";
                sql = string.Format(sql, SQLiteClass.ReplaceSqlStr(newInfo.ItemId), SQLiteClass.ReplaceSqlStr(newInfo.Version));
                if (isCheckAccount)
                {
                    sql = string.Concat(sql, string.Format(" AND APPLE_ID = '{0}'", SQLiteClass.ReplaceSqlStr(newInfo.AppleId)));
                }
            }
            else
            {
                if (newInfo.SourceUrl.Length > 0)
                {
                    sql = string.Concat(sql, string.Format(" AND SOURCE_URL='{0}'", SQLiteClass.ReplaceSqlStr(newInfo.SourceUrl)));
                }
                // A source equal to the enum's default value adds no SOURCE filter. Any other
                // source is compared by its integer value.
                if (source != default(TaskSource))
                {
                    sql = string.Concat(sql, string.Format(" AND SOURCE={0}", System.Convert.ToInt32(source)));
                }
                // The category is compared exactly, but only when it contains the substring "app".
                // Other categories do not narrow the search.
                if (newInfo.Category.Contains("app"))
                {
                    sql = string.Concat(sql, string.Format(" AND CATEGORY='{0}'", SQLiteClass.ReplaceSqlStr(newInfo.Category)));
                }
                if (!string.IsNullOrEmpty(saveFile))
                {
                    string savePath = System.IO.Path.GetDirectoryName(saveFile);
                    // The directory is matched exactly or as a prefix, with trailing backslashes
                    // removed before the % is added. The file name must match TASK_NAME exactly.
                    sql = string.Concat(sql, string.Format(" AND (SAVE_PATH = '{0}' OR SAVE_PATH LIKE '{1}') AND TASK_NAME = '{2}'",
                        SQLiteClass.ReplaceSqlStr(savePath),
                        SQLiteClass.ReplaceSqlStr(savePath.TrimEnd('\\')) + "%",
                        SQLiteClass.ReplaceSqlStr(System.IO.Path.GetFileName(saveFile))));
                }
            }

            DataTable dataTable1 = SQLiteClass.ExecuteSQL(sql, this._sqlitePathConnnect);
            if (dataTable1 != null && dataTable1.Rows.Count > 0)
            {
                result = this.DowloadTaskInfoByRow(dataTable1.Rows[0]);
            }
            return result;
        }
        public List<MultiThreadDownloadItemInfo> GetAll_Task()
        {
            // Every filter is left open. The single TaskState.All adds no STATUS condition further
            // down.
            return this.GetAll_Task(ResourceClass.All, ResourceType.All, TaskState.All, string.Empty);
        }
        public List<MultiThreadDownloadItemInfo> GetAll_Task(TaskSource source)
        {
            // A one-element list holding TaskState.All, so only the source narrows the query.
            List<TaskState> list = new List<TaskState>();
            list.Add(TaskState.All);
            return this.GetAll_Task(ResourceClass.All, ResourceType.All, list, string.Empty, string.Empty, source);
        }

        public List<MultiThreadDownloadItemInfo> GetAll_Task(ResourceClass resClass, ResourceType resType, TaskState status, string category)
        {
            return this.GetAll_Task(resClass, resType, status, category, string.Empty);
        }

        public List<MultiThreadDownloadItemInfo> GetAll_Task(ResourceClass resClass, ResourceType resType, TaskState status, string category, string description)
        {
            // The single status is wrapped in a list. A count of one takes the STATUS= branch, or
            // no status filter when the status is All.
            List<TaskState> list = new List<TaskState>();
            list.Add(status);
            return this.GetAll_Task(resClass, resType, list, category, description, TaskSource.All);
        }

        public List<MultiThreadDownloadItemInfo> GetAll_Task(ResourceClass resClass, ResourceType resType, List<TaskState> listStatus, string category, string description)
        {
            // Same filters as the six-argument overload, with the All source.
            return this.GetAll_Task(resClass, resType, listStatus, category, description, TaskSource.All);
        }

        /// <summary>
        /// Builds a WHERE clause that starts with "1 = 1", so each optional filter can simply
        /// append " AND ...". Every row of the result is mapped to a task. An empty list is
        /// returned when nothing matches.
        /// </summary>
        public List<MultiThreadDownloadItemInfo> GetAll_Task(ResourceClass resClass, ResourceType resType, List<TaskState> listStatus, string category, string description, TaskSource source)
        {
            List<MultiThreadDownloadItemInfo> list = new List<MultiThreadDownloadItemInfo>();
            string text = "SELECT * FROM TASK WHERE {0}";
            StringBuilder stringBuilder = new StringBuilder("1 = 1");
            if (source != default(TaskSource))
            {
                stringBuilder.Append(string.Format(" AND SOURCE={0}", System.Convert.ToInt32(source)));
            }
            if (resClass != ResourceClass.All)
            {
                StringBuilder stringBuilder2 = stringBuilder;
                string format = " AND CLASS={0}";
                int num = System.Convert.ToInt32(resClass);
                stringBuilder2.Append(string.Format(format, num.ToString()));
            }
            if (resType != ResourceType.All)
            {
                StringBuilder stringBuilder3 = stringBuilder;
                string format2 = " AND TYPE={0}";
                int num2 = System.Convert.ToInt32(resType);
                stringBuilder3.Append(string.Format(format2, num2.ToString()));
            }
            // With two or more states, each value is quoted and joined into an IN list, and
            // TaskState.All counts as an ordinary value here. Example: states with values 2 and 5
            // build "'2', '5', ". The Substring drops the trailing ", ", which gives STATUS IN
            // ('2', '5').
            if (listStatus.Count > 1)
            {
                string text2 = "";
                using (List<TaskState>.Enumerator enumerator = listStatus.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        TaskState current = enumerator.Current;
                        string text3 = text2;
                        string format3 = "'{0}', ";
                        int num3 = System.Convert.ToInt32(current);
                        text2 = text3 + string.Format(format3, num3.ToString());
                    }
                }
                text2 = text2.Substring(0, text2.Length - 2);
                stringBuilder.Append(string.Format(" AND STATUS IN ({0})", text2));
            }
            else if (listStatus.Count == 1)
            {
                TaskState taskState = listStatus[0];
                if (taskState != TaskState.All)
                {
                    StringBuilder stringBuilder4 = stringBuilder;
                    string format4 = " AND STATUS={0}";
                    int num4 = System.Convert.ToInt32(taskState);
                    stringBuilder4.Append(string.Format(format4, num4.ToString()));
                }
            }
            // Only an exact string.Empty skips the filter; any other category must match CATEGORY
            // exactly.
            if (category != string.Empty)
            {
                stringBuilder.Append(string.Format(" AND CATEGORY='{0}'", SQLiteClass.ReplaceSqlStr(category)));
            }
            if (!string.IsNullOrEmpty(description))
            {
                // The description matches anywhere inside DESCRIPTION, because % is placed on both
                // sides.
                stringBuilder.Append(string.Format(" AND DESCRIPTION LIKE '%{0}%'", SQLiteClass.ReplaceSqlStr(description)));
            }
            DataTable dataTable = SQLiteClass.ExecuteSQL(string.Format(text, stringBuilder.ToString()), this._sqlitePathConnnect);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    list.Add(this.DowloadTaskInfoByRow(dataRow));
                }
            }
            return list;
        }
        /// <summary>
        /// 获取Task表中最大的TaskID加1
        /// </summary>
        public long Get_Task_NewID()
        {
            // Example: a largest TASK_ID of 41 gives 42. MAX without GROUP BY always returns one
            // row, and over an empty table that row holds NULL, which goes to Common.GetValue with
            // fallback 1 before the +1. The value 1 is returned only when no table or row comes
            // back.
            long result = 1L;
            string sql = "SELECT Max(TASK_ID) FROM TASK";
            DataTable dataTable = SQLiteClass.ExecuteSQL(sql, this._sqlitePathConnnect);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                result = Common.GetValue<long>(dataTable.Rows[0][0], 1L) + 1L;
            }
            return result;
        }
        /// <summary>
        /// 删除过期的任务列表
        /// </summary>
        public bool DeleteAll_Task_Overdue()
        {
            // Same cutoff and filter as GetAll_Task_Overdue. The result is true when no error text
            // comes back, even if no row was deleted.
            DateTime now = DateTime.Now;
            DateTime dateTime = now.AddDays((double)(-(double)this._overDueDays));
            string arg_1D_0 = this.DateTimeToSecond(dateTime).ToString();
            string cmdText = "DELETE FROM TASK WHERE FILE_CREATE=0 AND CREATE_TIME<='" + arg_1D_0 + "'";

            string error = string.Empty;
            SQLiteClass.ExecuteNoneQuery(cmdText, this._sqlitePathConnnect, null, null, ref error);
            return error.Length == 0;
        }
        /// <summary>
        /// 删除任务实列
        /// </summary>
        public bool Delete_Task(MultiThreadDownloadItemInfo task)
        {
            // Wraps the single task in a list so the batched overload does the work.
            List<MultiThreadDownloadItemInfo> list = new List<MultiThreadDownloadItemInfo>();
            list.Add(task);
            return this.Delete_Task(list);
        }

        /// <summary>
        /// Deletes by TASK_ID only. The other fields of each task are ignored.
        /// </summary>
        public bool Delete_Task(List<MultiThreadDownloadItemInfo> listTask)
        {
            bool result = false;
            try
            {
                string text = string.Empty;
                string sqlFmt = "DELETE FROM TASK WHERE TASK_ID = {0};";
                StringBuilder stringBuilder = new StringBuilder();
                int num = 0;
                foreach (MultiThreadDownloadItemInfo multiThreadDownloadItemInfo in listTask)
                {
                    stringBuilder.Append(string.Format(sqlFmt, multiThreadDownloadItemInfo.TaskID));
                    num++;
                    // Up to 30 DELETE statements go in one ExecuteNoneQuery call, then the builder
                    // is emptied. Example: 65 tasks are sent as batches of 30, 30 and 5.
                    if (num == 30)
                    {
                        SQLiteClass.ExecuteNoneQuery(stringBuilder.ToString(), this._sqlitePathConnnect, null, null, ref text);
                        num = 0;
                        stringBuilder.Length = 0;
                    }
                }
                // Sends the remaining statements that did not fill a batch. An empty list sends
                // nothing and returns true.
                if (num > 0)
                {
                    SQLiteClass.ExecuteNoneQuery(stringBuilder.ToString(), this._sqlitePathConnnect, null, null, ref text);
                }
                // Success is judged by the shared error text after the last call. An exception
                // gives false.
                result = (text.Length == 0);
            }
            catch
            {
            }
            return result;
        }


        public bool Update_Task(MultiThreadDownloadItemInfo task)
        {
            // Wraps the single task so the batched overload does the work.
            List<MultiThreadDownloadItemInfo> list = new List<MultiThreadDownloadItemInfo>();
            list.Add(task);
            return this.Update_Task(list);
        }
        /// <summary>
        /// Writes one UPDATE per task keyed by TASK_ID and sends them in batches of 30, as
        /// Delete_Task does. There is no try block here, so exceptions reach the caller. An empty
        /// list returns true.
        /// </summary>
        public bool Update_Task(List<MultiThreadDownloadItemInfo> listTask)
        {
            string sqlFmt = "UPDATE TASK SET {0} WHERE {1};";
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            StringBuilder stringBuilder3 = new StringBuilder();
            string sql_text = string.Empty;
            int count = 0;
            foreach (MultiThreadDownloadItemInfo listTask_info in listTask)
            {
                count++;
                stringBuilder2.Length = 0;
                stringBuilder3.Length = 0;
                stringBuilder3.Append(string.Format("TASK_ID = {0}", listTask_info.TaskID));
                stringBuilder2.Append("RESOURCE_SIZE = " + listTask_info.ResourceSize);
                stringBuilder2.Append(",RECEIVE_SIZE = " + listTask_info.ReceiveSize);
                stringBuilder2.Append(",CLASS = " + Convert.ToInt32(listTask_info.Class).ToString());
                stringBuilder2.Append(",TYPE = " + Convert.ToInt32(listTask_info.Type).ToString());
                stringBuilder2.Append(",STATUS = " + Convert.ToInt32(listTask_info.Status).ToString());
                // Bools are stored as 0 or 1, and FILE_CREATE=1 is what CheckFileExist and the
                // overdue filters test.
                stringBuilder2.Append(",FILE_CREATE = " + (!listTask_info.FileCreate ? "0" : "1"));
                stringBuilder2.Append(",IS_DELETED = " + (!listTask_info.IsDeleted ? "0" : "1"));
                // Times are written as quoted seconds from DateTimeToSecond, the same format
                // Insert_Task uses.
                stringBuilder2.Append(",CREATE_TIME = '" + this.DateTimeToSecond(listTask_info.CreateTime) + "'");
                stringBuilder2.Append(",MODIFY_TIME = '" + this.DateTimeToSecond(listTask_info.ModifyTime) + "'");
                stringBuilder2.Append(",DELETE_TIME = '" + this.DateTimeToSecond(listTask_info.DeleteTime) + "'");
                stringBuilder2.Append(",COMPLETE_TIME = '" + this.DateTimeToSecond(listTask_info.CompletedTime) + "'");
                stringBuilder2.Append(",UPDATE_TIME = '" + this.DateTimeToSecond(listTask_info.UpdateTime) + "'");
                stringBuilder2.Append(",SORT = " + listTask_info.Sort.ToString());
                stringBuilder2.Append(",CATEGORY='" + SQLiteClass.ReplaceSqlStr(listTask_info.Category) + "'");
                stringBuilder2.Append(",TASK_NAME='" + SQLiteClass.ReplaceSqlStr(listTask_info.Name) + "'");
                stringBuilder2.Append(",SAVE_PATH='" + SQLiteClass.ReplaceSqlStr(listTask_info.SavePath) + "'");
                stringBuilder2.Append(",URL='" + SQLiteClass.ReplaceSqlStr(listTask_info.Url) + "'");
                stringBuilder2.Append(",REFERENCE_URL='" + SQLiteClass.ReplaceSqlStr(listTask_info.ReferenceUrl) + "'");
                stringBuilder2.Append(",APPLE_URL='" + SQLiteClass.ReplaceSqlStr(listTask_info.AppleUrl) + "'");
                stringBuilder2.Append(",SOURCE_URL='" + SQLiteClass.ReplaceSqlStr(listTask_info.SourceUrl) + "'");
                stringBuilder2.Append(",VERSION='" + SQLiteClass.ReplaceSqlStr(listTask_info.Version) + "'");
                stringBuilder2.Append(",IDENTIFIER='" + SQLiteClass.ReplaceSqlStr(listTask_info.Identifier) + "'");
                stringBuilder2.Append(",REQUIREMENTS='" + SQLiteClass.ReplaceSqlStr(listTask_info.Requirements) + "'");
                stringBuilder2.Append(",DEVELOPER='" + SQLiteClass.ReplaceSqlStr(listTask_info.Developer) + "'");
                stringBuilder2.Append(",DESCRIPTION='" + SQLiteClass.ReplaceSqlStr(listTask_info.Description) + "'");
                // URLID and LOADID are written only when non-empty, so an empty value in memory
                // keeps the stored one. SOURCE and NEED_COOKIE are not in this SET list and keep
                // their inserted values.
                if (listTask_info.UrlId.Length > 0)
                {
                    stringBuilder2.Append(",URLID='" + SQLiteClass.ReplaceSqlStr(listTask_info.UrlId) + "'");
                }
                if (listTask_info.LoadId.Length > 0)
                {
                    stringBuilder2.Append(",LOADID='" + SQLiteClass.ReplaceSqlStr(listTask_info.LoadId) + "'");
                }
                stringBuilder2.Append(",UPLOAD_URL='" + SQLiteClass.ReplaceSqlStr(listTask_info.UploadUrl) + "'");
                stringBuilder2.Append(",APPLE_METADATA='" + SQLiteClass.ReplaceSqlStr(listTask_info.AppleMetadata) + "'");
                stringBuilder2.Append(",APPLE_ID='" + SQLiteClass.ReplaceSqlStr(listTask_info.AppleId) + "'");
                stringBuilder2.Append(",ITEM_ID='" + SQLiteClass.ReplaceSqlStr(listTask_info.ItemId) + "'");
                stringBuilder2.Append(",COMPANY='" + SQLiteClass.ReplaceSqlStr(listTask_info.Company) + "'");
                stringBuilder2.Append(",PRICE='" + SQLiteClass.ReplaceSqlStr(listTask_info.Price) + "'");
                stringBuilder2.Append(",COOKIES='" + SQLiteClass.ReplaceSqlStr(listTask_info.CookiesString) + "'");
                stringBuilder.Append(string.Format(sqlFmt, stringBuilder2.ToString(), stringBuilder3.ToString()));
                if (count == 30)
                {
                    SQLiteClass.ExecuteNoneQuery(stringBuilder.ToString(), this._sqlitePathConnnect, null, null, ref sql_text);
                    count = 0;
                    stringBuilder.Length = 0;
                }
            }
            if (count > 0)
            {
                SQLiteClass.ExecuteNoneQuery(stringBuilder.ToString(), this._sqlitePathConnnect, null, null, ref sql_text);
            }
            if (sql_text.Length != 0)
            {
                return false;
            }
            return true;
        }

        public bool Update_Task_ResourceSize(MultiThreadDownloadItemInfo task)
        {
            // The placeholders run out of order: {0} is the size, {1} the modify time and {2} the
            // URL. Every row with that URL is updated, not just one TASK_ID.
            string sql = @"UPDATE TASK SET MODIFY_TIME = '{1}' , RESOURCE_SIZE = {0} WHERE URL = '{2}'";
            sql = string.Format(sql, task.ResourceSize, this.DateTimeToSecond(task.ModifyTime), SQLiteClass.ReplaceSqlStr(task.Url));
            string error = string.Empty;
            SQLiteClass.ExecuteNoneQuery(sql, this._sqlitePathConnnect, null, null, ref error);

            if (error.Length > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 插入任务实列
        /// </summary>
        public bool Insert_Task(MultiThreadDownloadItemInfo task)
        {
            // Returns true when the insert reports no error and no exception was thrown; an
            // exception message goes into text and gives false.
            string text = string.Empty;
            string sql = @"INSERT INTO TASK  ";
            StringBuilder stringBuilder = new StringBuilder(100);
            StringBuilder stringBuilder2 = new StringBuilder(100);
            try
            {
                // TaskID and Sort are set on the caller's object before the SQL is built, so the
                // caller sees them even if the insert fails. Example: a new ID of 42 gives Sort
                // 42000.
                task.TaskID = this.Get_Task_NewID();
                task.Sort = task.TaskID * 1000L;
                stringBuilder.Append(", TASK_ID");
                stringBuilder2.Append("," + task.TaskID);
                stringBuilder.Append(", RESOURCE_SIZE");
                stringBuilder2.Append("," + task.ResourceSize);
                stringBuilder.Append(", RECEIVE_SIZE");
                stringBuilder2.Append("," + task.ReceiveSize);
                stringBuilder.Append(", CLASS");
                stringBuilder2.Append("," + Convert.ToInt32(task.Class));
                stringBuilder.Append(", TYPE");
                stringBuilder2.Append("," + Convert.ToInt32(task.Type));
                stringBuilder.Append(", STATUS");
                TaskState value;
                // A status left at the enum's default value is stored as Download instead.
                if (task.Status != default(TaskState))
                {
                    value = task.Status;
                }
                else
                {
                    value = TaskState.Download;
                }
                stringBuilder2.Append("," + Convert.ToInt32(value));
                stringBuilder.Append(", FILE_CREATE");
                // The bools become 0 or 1, and FILE_CREATE=0 marks the row for the overdue
                // queries.
                stringBuilder2.Append("," + ((!task.FileCreate) ? "0" : "1"));
                stringBuilder.Append(", IS_DELETED");
                stringBuilder2.Append("," + ((!task.IsDeleted) ? "0" : "1"));
                stringBuilder.Append(", CREATE_TIME");
                stringBuilder2.Append(",'" + this.DateTimeToSecond(task.CreateTime) + "'");
                stringBuilder.Append(", MODIFY_TIME");
                stringBuilder2.Append(",'" + this.DateTimeToSecond(task.ModifyTime) + "'");
                stringBuilder.Append(", DELETE_TIME");
                stringBuilder2.Append(",'" + this.DateTimeToSecond(task.DeleteTime) + "'");
                stringBuilder.Append(", COMPLETE_TIME");
                stringBuilder2.Append(",'" + this.DateTimeToSecond(task.CompletedTime) + "'");
                stringBuilder.Append(", UPDATE_TIME");
                stringBuilder2.Append(",'" + this.DateTimeToSecond(task.UpdateTime) + "'");
                stringBuilder.Append(", SORT");
                // Convert.ToInt32 throws once Sort exceeds int.MaxValue, which happens at TaskID
                // values above 2147483. The catch below then reports the insert as failed.
                stringBuilder2.Append(",'" + Convert.ToInt32(task.Sort) + "'");
                stringBuilder.Append(", CATEGORY");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Category) + "'");
                stringBuilder.Append(", TASK_NAME");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Name) + "'");
                stringBuilder.Append(", SAVE_PATH");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.SavePath) + "'");
                stringBuilder.Append(", URL");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Url) + "'");
                stringBuilder.Append(", REFERENCE_URL");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.ReferenceUrl) + "'");
                stringBuilder.Append(", SOURCE_URL");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.SourceUrl) + "'");
                stringBuilder.Append(", APPLE_URL");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.AppleUrl) + "'");
                stringBuilder.Append(", VERSION");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Version) + "'");
                stringBuilder.Append(", IDENTIFIER");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Identifier) + "'");
                stringBuilder.Append(", REQUIREMENTS");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Requirements) + "'");
                stringBuilder.Append(", DEVELOPER");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Developer) + "'");
                stringBuilder.Append(", DESCRIPTION");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Description) + "'");
                stringBuilder.Append(", URLID");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.UrlId) + "'");
                stringBuilder.Append(", LOADID");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.LoadId) + "'");
                stringBuilder.Append(", SOURCE");
                // SOURCE is stored as the enum's integer value, which Get_Task and GetAll_Task
                // compare against.
                stringBuilder2.Append("," + Convert.ToInt32(task.Source));
                stringBuilder.Append(", NEED_COOKIE");
                // Convert.ToInt32 turns the bool into 0 or 1.
                stringBuilder2.Append("," + Convert.ToInt32(task.NeedCookie));
                stringBuilder.Append(", UPLOAD_URL");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.UploadUrl) + "'");
                stringBuilder.Append(", APPLE_METADATA");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.AppleMetadata) + "'");
                stringBuilder.Append(", APPLE_ID");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.AppleId) + "'");
                stringBuilder.Append(", ITEM_ID");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.ItemId) + "'");
                stringBuilder.Append(", COMPANY");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Company) + "'");
                stringBuilder.Append(", PRICE");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.Price) + "'");
                stringBuilder.Append(", COOKIES");
                stringBuilder2.Append(",'" + SQLiteClass.ReplaceSqlStr(task.CookiesString) + "'");

                // Each column and value entry was appended with a leading comma, and TrimStart
                // removes the first one, so both lists start cleanly.
                sql = sql + "(" + stringBuilder.ToString().TrimStart(',') + ") VALUES (" + stringBuilder2.ToString().TrimStart(',') + ")";
                SQLiteClass.ExecuteNoneQuery(sql, this._sqlitePathConnnect, null, null, ref text);
            }
            catch (Exception ex)
            {
                text = ex.Message;
            }
            // text is set when ExecuteNoneQuery reports an error or an exception stops the insert.
            if (text.Length == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts whole seconds from DateTime.MinValue and drops any fraction; Kind is not taken
        /// into account. Example: one day and 30.7 seconds after MinValue gives 86430.
        /// </summary>
        private long DateTimeToSecond(DateTime a)
        {
            TimeSpan timeSpan = a - DateTime.MinValue;
            return (long)timeSpan.TotalSeconds;
        }
        /// <summary>
        /// Inverse of DateTimeToSecond. The fallback 0 used by DowloadTaskInfoByRow maps to
        /// DateTime.MinValue, and a round trip loses the sub-second part.
        /// </summary>
        private DateTime SecondToDateTime(long a)
        {
            return DateTime.MinValue.AddSeconds((double)a);
        }

        /// <summary>
        /// 插入任务暂存
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="uuid"></param>
        public bool Insert_InstallTask(string strFilePath, string uuid)
        {
            string strErr = "";
            string strSql = "";
            string strColumns = "";
            string strValues = "";
            // {0} and {1} fill the NOT EXISTS check, and {2} and {3} are the column and value
            // lists. If the same (FILE_PATH, UUID) pair is already stored, the INSERT...SELECT
            // adds nothing and still reports success.
            string strFormat = "INSERT INTO " + DBFileInfo.InstallTask.TableName + "({2}) SELECT {3} WHERE NOT EXISTS (SELECT 1 FROM " + DBFileInfo.InstallTask.TableName + " WHERE FILE_PATH = '{0}' AND UUID = '{1}')";
            try
            {
                // Each column and value is appended with a leading comma, which TrimStart removes
                // when the format is filled.
                strColumns = strColumns + ",FILE_PATH";
                strValues = strValues + ",'" + SQLiteClass.ReplaceSqlStr(strFilePath) + "'";
                strColumns = strColumns + ",UUID";
                strValues = strValues + ",'" + SQLiteClass.ReplaceSqlStr(uuid) + "'";
                strSql = strSql + string.Format(strFormat, SQLiteClass.ReplaceSqlStr(strFilePath), SQLiteClass.ReplaceSqlStr(uuid), strColumns.TrimStart(','), strValues.TrimStart(','));
                SQLiteClass.ExecuteNoneQuery(strSql, this._sqlitePathConnnect, null, null, ref strErr);
            }
            catch
            {
            }

            if (strErr.Length != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 删除任务暂存
        /// </summary>
        public bool Delete_InstallTask(string strFilePath, string strPhoneSerial)
        {
            // Removes every row with this exact path and device pair. It returns true when no
            // error text comes back, even if no row matched, and false on an exception.
            bool result = false;
            string error;
            try
            {
                error = string.Empty;
                string delSql = "DELETE FROM " + DBFileInfo.InstallTask.TableName + @" WHERE FILE_PATH = '{0}' AND UUID = '{1}'";

                delSql = string.Format(delSql, SQLiteClass.ReplaceSqlStr(strFilePath), SQLiteClass.ReplaceSqlStr(strPhoneSerial));
                SQLiteClass.ExecuteNoneQuery(delSql, this._sqlitePathConnnect, null, null, ref error);
                return error.Length == 0;
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// 查询所有任务
        /// </summary>
        public List<string[]> GetAll_InstallTask()
        {
            // Each element is a two-item array: index 0 is FILE_PATH and index 1 is UUID. A NULL
            // column becomes "".
            List<string[]> list = new List<string[]>();
            string sql = "select FILE_PATH, UUID from " + DBFileInfo.InstallTask.TableName;
            var dt = SQLiteClass.ExecuteSQL(sql, this._sqlitePathConnnect);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(new string[] { Common.GetValue<string>(dr["FILE_PATH"], ""), Common.GetValue<string>(dr["UUID"], "") });
                }
            }
            return list;
        }
        /// <summary>
        /// 通过文件路径查询关联设备
        /// </summary>
        public List<string> Get_InstallTask_PhoneIdentifier_ByFilePath(string filePath)
        {
            // Collects the distinct non-empty UUIDs stored for an exact file path, in the order
            // the rows come back.
            List<string> phoneIds = new List<string>();

            string sqlStr = string.Format("select UUID from " + DBFileInfo.InstallTask.TableName + " where FILE_PATH = '{0}'", SQLiteClass.ReplaceSqlStr(filePath));
            DataTable dt = SQLiteClass.ExecuteSQL(sqlStr, this._sqlitePathConnnect);
            string uuid = "";
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    uuid = Common.GetValue<string>(dr["UUID"], "");
                    // Empty values and repeated UUIDs are skipped, so each device appears once.
                    if (uuid.Length > 0 && !phoneIds.Contains(uuid))
                    {
                        phoneIds.Add(uuid);
                    }
                }
            }
            return phoneIds;
        }
        /// <summary>
        /// 通过设备标识查询文件路径
        /// </summary>
        public List<string> Get_InstallTask_FilePath_byPhoneIdentifier(string strSerial)
        {
            // Collects the distinct non-empty file paths stored for one device id. The local named
            // uuid holds a path here.
            List<string> filePaths = new List<string>();

            string sqlStr = string.Format("select FILE_PATH from " + DBFileInfo.InstallTask.TableName + " where UUID = '{0}'", SQLiteClass.ReplaceSqlStr(strSerial));
            DataTable dt = SQLiteClass.ExecuteSQL(sqlStr, this._sqlitePathConnnect);
            string uuid = "";
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    uuid = Common.GetValue<string>(dr["FILE_PATH"], "");
                    if (uuid.Length > 0 && !filePaths.Contains(uuid))
                    {
                        filePaths.Add(uuid);
                    }
                }
            }
            return filePaths;
        }

        /// <summary>
        /// 写DBInfo
        /// </summary>
        public bool Insert_DBInfo(DBInfoKey key, string value)
        {
            // Passing null makes _DBInfo_Insert use the shared connection.
            return this._DBInfo_Insert(key, value, null);
        }

        private bool InsertDBVersion(Version version, SQLiteConnection conn)
        {
            // ToString(2) keeps only major.minor, so the expected version is stored as "1.0".
            return this._DBInfo_Insert(DBInfoKey.key_Version, version.ToString(2), conn);
        }

        /// <summary>
        /// A null conn falls back to the shared connection. CreateDB passes its own connection
        /// because the shared one does not exist yet at that point. REPLACE INTO replaces any row
        /// that already holds the key.
        /// </summary>
        private bool _DBInfo_Insert(DBInfoKey key, string value, SQLiteConnection conn)
        {
            bool result = false;
            if (conn == null)
            {
                conn = this._sqlitePathConnnect;
            }
            try
            {
                string error = string.Empty;
                string format = "REPLACE INTO {0}(INFO_KEY, INFO_VALUE) VALUES({1},'{2}')";
                // key.ToString("D") gives the enum's numeric text, which Convert.ToInt32 turns
                // into the integer key.
                string sqlFmt = string.Format(format, DBInfoClass.DBInfo.TableName, Convert.ToInt32(key.ToString("D")), SQLiteClass.ReplaceSqlStr(value));
                SQLiteClass.ExecuteNoneQuery(sqlFmt, conn, null, null, ref error);
                if (error.Length == 0)
                {
                    return true;
                }
            }
            catch
            {
            }
            return result;
        }

        private bool UpdateDBVertion(Version version)
        {
            // Stores major.minor text through Update_DBInfo on the shared connection.
            return this.Update_DBInfo(DBInfoKey.key_Version, version.ToString(2));
        }
        /// <summary>
        /// 获取数据库版本信息
        /// </summary>
        private Version GetDBVersion()
        {
            Version result = null;
            string text = this.Get_DBInfo(DBInfoKey.key_Version);
            if (text == "")
            {
                result = new Version("0.0.0.0");
            }
            else
            {
                result = new Version(text);
            }
            return result;
        }
        /// <summary>
        /// 通过key 获取DBInfo值
        /// </summary>
        /// <param name="key">DBInfoKey</param>
        /// <returns>string value</returns>
        public string Get_DBInfo(DBInfoKey key)
        {
            // Returns INFO_VALUE for the key, or "" when there is no table, no row or an
            // exception.
            DataTable dataTable = null;
            string result = "";
            try
            {
                string sql = string.Format("SELECT * FROM {0} WHERE INFO_KEY = {1}", DBInfoClass.DBInfo.TableName, Convert.ToInt32(key.ToString("D")));
                dataTable = SQLiteClass.ExecuteSQL(sql, this._sqlitePathConnnect);
                if (dataTable == null)
                {
                    return result;
                }
                if (dataTable.Rows.Count > 0)
                {
                    // Index 1 is INFO_VALUE, because the CREATE statement declares INFO_KEY first.
                    result = dataTable.Rows[0][1].ToString();
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// 通过key更新DBInfo
        /// </summary>
        private bool Update_DBInfo(DBInfoKey key, string value)
        {
            // Changes INFO_VALUE only on a row whose INFO_KEY matches the key's number. The key is
            // quoted here, unlike in _DBInfo_Insert and Get_DBInfo. The result is true when no
            // error text comes back.
            bool result = false;
            try
            {
                string sql = null;
                string sql_dbupdate = "UPDATE " + DBInfoClass.DBInfo.TableName + " SET INFO_VALUE = '{0}' WHERE INFO_KEY = '{1}'";
                sql = string.Format(sql_dbupdate, SQLiteClass.ReplaceSqlStr(value), Convert.ToInt32(key.ToString("D")));
                string error = string.Empty;
                SQLiteClass.ExecuteNoneQuery(sql, this._sqlitePathConnnect, null, null, ref error);
                if (error.Length == 0)
                {
                    return true;
                }
            }
            catch
            {
            }
            return result;
        }


        /// <summary>
        /// 根据一行datarow 生成下载任务
        /// </summary>
        private MultiThreadDownloadItemInfo DowloadTaskInfoByRow(DataRow dr)
        {
            // Reads each column by name, with a fallback when the value is missing. If a step
            // throws, the partly filled object is returned, never null.
            MultiThreadDownloadItemInfo multiThreadDownloadItemInfo = new MultiThreadDownloadItemInfo();
            try
            {
                #region 数据格式转换
                multiThreadDownloadItemInfo.TaskID = Common.GetValue<long>(dr["TASK_ID"], 0L);
                multiThreadDownloadItemInfo.ResourceSize = Common.GetValue<long>(dr["RESOURCE_SIZE"], 0L);
                multiThreadDownloadItemInfo.ReceiveSize = Common.GetValue<long>(dr["RECEIVE_SIZE"], 0L);
                // The enums are cast straight from the stored integers, the same values the write
                // methods produce with Convert.ToInt32.
                multiThreadDownloadItemInfo.Class = (ResourceClass)Common.GetValue<long>(dr["CLASS"], 0L);
                multiThreadDownloadItemInfo.Type = (ResourceType)Common.GetValue<long>(dr["TYPE"], 0L);
                multiThreadDownloadItemInfo.Status = (TaskState)Common.GetValue<long>(dr["STATUS"], 0L);
                multiThreadDownloadItemInfo.FileCreate = Common.GetValue<bool>(dr["FILE_CREATE"], false);
                multiThreadDownloadItemInfo.IsDeleted = Common.GetValue<bool>(dr["IS_DELETED"], false);
                multiThreadDownloadItemInfo.CreateTime = this.SecondToDateTime(Common.GetValue<long>(dr["CREATE_TIME"], 0L));
                multiThreadDownloadItemInfo.ModifyTime = this.SecondToDateTime(Common.GetValue<long>(dr["MODIFY_TIME"], 0L));
                multiThreadDownloadItemInfo.DeleteTime = this.SecondToDateTime(Common.GetValue<long>(dr["DELETE_TIME"], 0L));
                multiThreadDownloadItemInfo.CompletedTime = this.SecondToDateTime(Common.GetValue<long>(dr["COMPLETE_TIME"], 0L));
                multiThreadDownloadItemInfo.UpdateTime = this.SecondToDateTime(Common.GetValue<long>(dr["UPDATE_TIME"], 0L));
                multiThreadDownloadItemInfo.Sort = Common.GetValue<long>(dr["SORT"], 0L);
                multiThreadDownloadItemInfo.Category = Common.GetValue<string>(dr["CATEGORY"], string.Empty);
                multiThreadDownloadItemInfo.Name = Common.GetValue<string>(dr["TASK_NAME"], string.Empty);
                multiThreadDownloadItemInfo.SavePath = Common.GetValue<string>(dr["SAVE_PATH"], string.Empty);
                multiThreadDownloadItemInfo.Url = Common.GetValue<string>(dr["URL"], string.Empty);
                multiThreadDownloadItemInfo.ReferenceUrl = Common.GetValue<string>(dr["REFERENCE_URL"], string.Empty);
                multiThreadDownloadItemInfo.SourceUrl = Common.GetValue<string>(dr["SOURCE_URL"], string.Empty);
                multiThreadDownloadItemInfo.AppleUrl = Common.GetValue<string>(dr["APPLE_URL"], string.Empty);
                multiThreadDownloadItemInfo.Version = Common.GetValue<string>(dr["VERSION"], string.Empty);
                multiThreadDownloadItemInfo.Identifier = Common.GetValue<string>(dr["IDENTIFIER"], string.Empty);
                multiThreadDownloadItemInfo.Requirements = Common.GetValue<string>(dr["REQUIREMENTS"], string.Empty);
                multiThreadDownloadItemInfo.Developer = Common.GetValue<string>(dr["DEVELOPER"], string.Empty);
                multiThreadDownloadItemInfo.Description = Common.GetValue<string>(dr["DESCRIPTION"], string.Empty);
                multiThreadDownloadItemInfo.UrlId = Common.GetValue<string>(dr["URLID"], string.Empty);
                multiThreadDownloadItemInfo.LoadId = Common.GetValue<string>(dr["LOADID"], string.Empty);
                // SOURCE falls back to 1, while the other numeric columns fall back to 0.
                multiThreadDownloadItemInfo.Source = (TaskSource)Common.GetValue<int>(dr["SOURCE"], 1);
                multiThreadDownloadItemInfo.NeedCookie = Common.GetValue<bool>(dr["NEED_COOKIE"], false);
                multiThreadDownloadItemInfo.UploadUrl = Common.GetValue<string>(dr["UPLOAD_URL"], string.Empty);
                multiThreadDownloadItemInfo.AppleMetadata = Common.GetValue<string>(dr["APPLE_METADATA"], string.Empty);
                multiThreadDownloadItemInfo.AppleId = Common.GetValue<string>(dr["APPLE_ID"], string.Empty);
                multiThreadDownloadItemInfo.ItemId = Common.GetValue<string>(dr["ITEM_ID"], string.Empty);
                multiThreadDownloadItemInfo.Company = Common.GetValue<string>(dr["COMPANY"], string.Empty);
                multiThreadDownloadItemInfo.Price = Common.GetValue<string>(dr["PRICE"], string.Empty);
                // The COOKIES text that the write methods store is parsed back into a dictionary
                // here.
                multiThreadDownloadItemInfo.Cookies = this.GetCookieFromCookieStr(Common.GetValue<string>(dr["COOKIES"], string.Empty));
                return multiThreadDownloadItemInfo;
                #endregion
            }
            catch
            {
            }
            return multiThreadDownloadItemInfo;
        }
        /// <summary>
        /// 读取COOKIE
        /// </summary>
        /// <param name="cookieStr"></param>
        private Dictionary<string, string> GetCookieFromCookieStr(string cookieStr)
        {
            // Splits on ';' into pairs and each pair on '=', then trims both sides. A pair is kept
            // only when it has exactly two parts, and the first value wins for a repeated key.
            // Example: "a=1; b=2; a=3; c" gives {a:1, b:2}. A value that contains '=' splits into
            // more than two parts and is dropped.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(cookieStr))
            {
                return dictionary;
            }
            char[] separator = new char[] { ';' };
            string[] array2 = cookieStr.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            if (array2 == null)
            {
                return dictionary;
            }
            string[] array3 = null;
            char[] separator1 = new char[] { '=' };
            for (int i = 0; i <= array2.Length - 1; i++)
            {
                array3 = array2[i].Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                if (array3 != null && array3.Length == 2 && !dictionary.ContainsKey(array3[0].Trim()))
                {
                    dictionary.Add(array3[0].Trim(), array3[1].Trim());
                }
            }
            return dictionary;
        }
    }
}
