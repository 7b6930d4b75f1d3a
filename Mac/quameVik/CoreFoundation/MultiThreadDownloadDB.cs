/*
 * Keeps a SQLite record of download tasks in a file under the document folder, reached through one
 * shared instance. The private constructor creates the file when it is missing, opens the single
 * connection held in mConn and raises the DBInfo version row up to mDbVersion; the task queries
 * and writes then run on that connection. Task rows are read into MultiThreadDownloadItemInfo
 * objects and written back as SQL text built by string formatting, with text values passed through
 * Sqlite3Class.FormateSqlString. Times are stored as whole seconds counted from DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using System.Data.Common;

namespace quameVik.CoreFoundation
{
	public class MultiThreadDownloadDB : IDisposable
    {
		/// <summary>
		/// The connection that task and DBInfo statements use once Reload has run; each Reload
		/// replaces it, and Dispose closes it.
		/// </summary>
		private SqliteConnection mConn;
        /// <summary>
        /// Schema version this code expects. It is written into a newly created file and used as
        /// the floor when an existing file reports a lower version.
        /// </summary>
        private Version mDbVersion;
        private readonly int mClearRubbishIntervalDays = 30;
        private readonly string mDownloadDbFile = Folder.DocumentFolder + "/tbDownload.db";
        /// <summary>
        /// Order matters: the folder must exist before Reload can create the database file inside
        /// it. A failure in Reload is logged and swallowed, so the instance can still be built
        /// without a working connection.
        /// </summary>
        MultiThreadDownloadDB()
        {
            mDbVersion = new Version("2.0");
            Folder.CheckFolder(Folder.DocumentFolder);
            Reload();
        }
		#region 单例
		private static MultiThreadDownloadDB _instance = null;
		private static readonly object _locker = new object();

		/// <summary>
		/// 获取唯一实例
		/// </summary>
		public static MultiThreadDownloadDB GetInstance()
		{
			if (_instance == null)
			{
				lock (_locker)
				{
					if (_instance == null)
					{
						_instance = new MultiThreadDownloadDB();
					}
				}
			}
			return _instance;
		}
		#endregion

        /// <summary>
        /// Closes only the shared connection. The static instance stays set, so a later GetInstance
        /// returns this same object with its connection closed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (mConn != null && mConn.State == ConnectionState.Open)
                { mConn.Close(); }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
#region private function

        /// <summary>
        /// Needs mConn open. A file without a DBInfo table gets a fresh empty one. Only lower
        /// versions are changed: a stored "1.0" is updated to "2.0", while a stored "3.0" is left
        /// as it is.
        /// </summary>
        private void Check_DBVersion()
        {
            if (!Check_DBInfo_Exist())
            {
                //创建DBInfo
                CreateTable_DBInfo(mConn);
            }

            //检查版本号一致性
            Version dbVersion = Get_DBInfo_Version();
            if (dbVersion.CompareTo(mDbVersion) < 0)
            {
                Update_DBInfo_Version(mDbVersion);
            }
        }

        /// <summary>
        /// Returns true only when the file exists or was created, the connection opened and the
        /// version check finished without an exception. Any exception is written to the console and
        /// gives false.
        /// </summary>
        private bool Reload()
        {
            bool bflow = false;
            try
            {
                if (!File.Exists(mDownloadDbFile))
                {
                    CreateDB(mDownloadDbFile);
                }

                // Closing the earlier open connection before replacing it keeps a repeated Reload
                // from leaving the old handle open.
                if (mConn != null && mConn.State == ConnectionState.Open)
                { mConn.Close(); }

                mConn = Sqlite3Class.CreateConnectionFromFile(mDownloadDbFile);

                Check_DBVersion();

                bflow = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                bflow = false;
            }
            return bflow;
        }


        /// <summary>
        /// Success is judged by the error text that Sqlite3Class hands back through the ref
        /// parameter, where empty means true. An exception is logged and also gives false.
        /// </summary>
        private bool ExecuteNoneQuery(string sSql, SqliteConnection conn)
        {
            try
            {
                string strError = String.Empty;
				Sqlite3Class.ExecuteNoneQuery(sSql, conn, null, null,ref strError);

                if (String.IsNullOrEmpty(strError))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Dropping first lets this also reset the table. Each row pairs a DBInfoKey, stored as its
        /// numeric value in keystate, with its text in value.
        /// </summary>
        private bool CreateTable_DBInfo(SqliteConnection conn)
        {
            //创建信息表
            string strSQL = @"Drop Table IF Exists [DBInfo];
						CREATE TABLE [DBInfo] ( 
						[keystate] INTEGER,
						[value] TEXT
						);";
            return ExecuteNoneQuery(strSQL, conn);
        }

        /// <summary>
        /// AUTOINCREMENT makes SQLite keep the highest ROWID handed out in sqlite_sequence, which
        /// Get_Task_NewID reads. The time columns hold INTEGER seconds from GetNumberTime.
        /// </summary>
        private bool CreateTable_Task(SqliteConnection conn)
        {
            string strSQL = @"Drop Table IF Exists [task];
						 CREATE TABLE [task] (
						 [ROWID] INTEGER PRIMARY KEY AUTOINCREMENT
						,[resource_size] INTEGER DEFAULT 0
						,[receive_size] INTEGER DEFAULT 0

						,[class] INTEGER DEFAULT 0
						,[type] INTEGER DEFAULT 0
						,[status] INTEGER DEFAULT 0

						,[create_time] INTEGER 
						,[completed_time] INTEGER

						,[sort] INTEGER

						,[name] TEXT
						,[save_path] TEXT
						,[url] TEXT
						,[reference_url] TEXT
						);";
            return ExecuteNoneQuery(strSQL, conn);
        }

        /// <summary>
        /// Uses its own short-lived connection because mConn is not open yet when the file is
        /// missing. The version row goes in through that same connection before it is closed and
        /// disposed.
        /// </summary>
        private bool CreateDB(string filepath)
        {
            bool bflow = false;
            try
            {
                SqliteConnection conn = Sqlite3Class.CreateConnectionFromFile(filepath);
                bflow = CreateTable_DBInfo(conn);
                bflow = bflow && CreateTable_Task(conn);

                //向DBInfo插入版本
                Insert_DBInfo_Version(mDbVersion, conn);
                conn.Close();
                conn.Dispose();
                bflow = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                bflow = false;
            }
            return bflow;
        }

        /// <summary>
        /// Queries sqlite_master, SQLite's schema catalog, for a table named DBInfo and returns the
        /// answer from Sqlite3Class.CheckExistData.
        /// </summary>
        private bool Check_DBInfo_Exist()
        {
            string strError = string.Empty;
            string strSQL = "SELECT name "
                + " FROM [sqlite_master] "
                + " WHERE  type = 'table' AND name = 'DBInfo'";
            return Sqlite3Class.CheckExistData(strSQL, mConn, ref strError);
        }

        /// <summary>
        /// Starts from 1.0, so a missing or empty version row counts as the oldest version; a
        /// stored "2.0" becomes Version 2.0. The Version constructor throws on text it cannot
        /// parse.
        /// </summary>
        private Version Get_DBInfo_Version()
        {
            Version version = new Version("1.0");
            string strValue = Get_DBInfo(DBInfoKey.key_Version);
            if (strValue.Length > 0)
            {
                version = new Version(strValue);
            }

            return version;
        }

        /// <summary>
        /// 获取数据库信息
        /// </summary>
        /// <param name="key">key 值</param>
        /// <returns>值</returns>
        public string Get_DBInfo(DBInfoKey key)
        {
            String output = string.Empty;
            try
            {
                string strSQL = string.Format("SELECT value FROM [DBInfo] WHERE keystate={0};", Convert.ToInt32(key.ToString("d")));

                DataTable dt = Sqlite3Class.ExecuteSQL(strSQL, mConn);
                if (dt != null && dt.Rows.Count > 0)
                {
                    output = dt.Rows[0][0].ToString();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return output;
        }

        /// <summary>
        /// ToString(2) writes only major and minor, so 2.0 is stored as "2.0", the form
        /// Get_DBInfo_Version parses back.
        /// </summary>
        private bool Insert_DBInfo_Version(Version ver, SqliteConnection conn)
        {
            return Insert_DBInfo(DBInfoKey.key_Version, ver.ToString(2), conn);
        }

        /// <summary>
        /// A null conn falls back to mConn. Each call adds a new row, so the table can hold several
        /// rows per key, and Get_DBInfo reads only the first.
        /// </summary>
        private bool Insert_DBInfo(DBInfoKey key, string value, SqliteConnection conn)
        {
            if (conn == null)
            { conn = this.mConn; }
            
            string strSQL = string.Format("INSERT INTO [DBInfo] (keystate,value) VALUES ({0},'{1}')", Convert.ToInt32(key.ToString("d")), Sqlite3Class.FormateSqlString(value));
            return ExecuteNoneQuery(strSQL, conn);
        }

        private bool Update_DBInfo_Version(Version ver)
        {
            return Update_DBInfo(DBInfoKey.key_Version, ver.ToString(2));
        }

        /// <summary>
        /// Changes every row with this key. When no such row exists, nothing is added.
        /// </summary>
        private bool Update_DBInfo(DBInfoKey key, string value)
        {
            string strSQL = string.Format("UPDATE [DBInfo] SET  value= '{0}' WHERE keystate= {1}", Sqlite3Class.FormateSqlString(value), Convert.ToInt32(key.ToString("d")));
            return ExecuteNoneQuery(strSQL, mConn);
        }

        /// <summary>
        /// Every column goes through Common.GetValue with a default of 0 or empty text, and enum
        /// columns are read as Int64 and then cast. An exception partway is logged, and the partly
        /// filled item is still returned.
        /// </summary>
        private MultiThreadDownloadItemInfo InitTaskFromDataRow(DataRow dr)
        {
			MultiThreadDownloadItemInfo itemTask = new MultiThreadDownloadItemInfo();
            try
            {
                itemTask.taskId = Common.GetValue<Int64>(dr["ROWID"], 0);
                itemTask.totalBytes = Common.GetValue<Int64>(dr["resource_size"], 0);
                itemTask.receivingBytes = Common.GetValue<Int64>(dr["receive_size"], 0);

                itemTask.Class = (ResourceClass)Common.GetValue<Int64>(dr["class"], 0);
                itemTask.Type = (ResourceType)Common.GetValue<Int64>(dr["type"], 0);
                itemTask.status = (NSTaskState)Common.GetValue<Int64>(dr["status"], 0);
                itemTask.CreatedTime = GetNormalTime(Common.GetValue<Int64>(dr["create_time"], 0));
                itemTask.CompletedTime = GetNormalTime(Common.GetValue<Int64>(dr["completed_time"], 0));

                itemTask.sort = Common.GetValue<Int64>(dr["sort"], 0);

                itemTask.fileName = Common.GetValue<String>(dr["name"], string.Empty);
                itemTask.savePath = Common.GetValue<String>(dr["save_path"], string.Empty);
                itemTask.fileUrl = Common.GetValue<String>(dr["url"], string.Empty);
                itemTask.referUrl = Common.GetValue<String>(dr["reference_url"], string.Empty);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return itemTask;
        }

		/// <summary>
		/// The shorter overloads fill in an empty saveFile, TaskSource.All and false, and all of
		/// them end in the four-argument version.
		/// </summary>
		public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo itemInfo)
        {
            return Get_Task(itemInfo, string.Empty);
        }

		public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo itemInfo, string saveFile)
        {
            return Get_Task(itemInfo, saveFile, TaskSource.All);
        }
		public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo itemInfo, string saveFile, TaskSource source)
        {
            return Get_Task(itemInfo, saveFile, source, false);
        }

		/// <summary>
		/// Matches on url. With saveFile, the name and the save_path must match as well. The
		/// folder is tried with and
		/// without a trailing '/'. Only the first row is returned, or null if none matches. source
		/// and isCheckAccount are not used here.
		/// </summary>
		public MultiThreadDownloadItemInfo Get_Task(MultiThreadDownloadItemInfo itemInfo, string saveFile, TaskSource source, bool isCheckAccount)
        {
			MultiThreadDownloadItemInfo itemTask = null;
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendFormat("SELECT ROWID,resource_size,receive_size,class,type,status,create_time,completed_time,sort,name,save_path,url,reference_url FROM [task] WHERE url='{0}' ", Sqlite3Class.FormateSqlString(itemInfo.fileUrl));

                // For example, saveFile "/dl/a/file.zip" requires name "file.zip" and save_path
                // "/dl/a" or "/dl/a/".
                if (!String.IsNullOrEmpty(saveFile))
                {
                    sbSQL.AppendFormat(" AND name='{0}' AND (save_path='{1}' OR save_path='{2}')", Sqlite3Class.FormateSqlString(System.IO.Path.GetFileName(saveFile)),
                        Sqlite3Class.FormateSqlString(System.IO.Path.GetDirectoryName(saveFile)),
                        Sqlite3Class.FormateSqlString(System.IO.Path.GetDirectoryName(saveFile).TrimEnd(new char[] { '/' }) + "/"));
                }

                DataTable dt = Sqlite3Class.ExecuteSQL(sbSQL.ToString(), mConn);

                if (dt != null && dt.Rows.Count > 0)
                {
                    itemTask = InitTaskFromDataRow(dt.Rows[0]);
                }
            }
           
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return itemTask;
        }

        /// <summary>
        /// 获取最新的ID，最大值再+1,已经删除了的不能重用。
        /// </summary>
        /// <returns></returns>
        public Int64 Get_Task_NewID()
        {
            Int64 newID = 1;

            string strSQL = "SELECT seq FROM [sqlite_sequence] WHERE [name]='task'";
            DataTable dt = Sqlite3Class.ExecuteSQL(strSQL, mConn);
            if (dt != null && dt.Rows.Count > 0)
            {
                newID = Common.GetValue<Int64>(dt.Rows[0][0], (Int64)1) + 1;
            }
            return newID;
        }
		public bool Delete_Task(MultiThreadDownloadItemInfo task)
        {
			List<MultiThreadDownloadItemInfo> listTask = new List<MultiThreadDownloadItemInfo>();
            listTask.Add(task);

            return Delete_Task(listTask);
        }

		/// <summary>
		/// Deletes by ROWID in calls of 30 statements each, plus one call for the remainder, so 65
		/// tasks run as 30, 30 and 5. The shared error string is checked after the last call. An
		/// empty list runs nothing and returns true, and any exception gives false.
		/// </summary>
		public bool Delete_Task(List<MultiThreadDownloadItemInfo> listTask)
        {
            bool bflow = false;
            try
            {
                string error = string.Empty;
                string fmt = @"DELETE FROM [task] WHERE ROWID='{0}';
";
                StringBuilder sbSQL = new StringBuilder();
                int i = 0;
				foreach (MultiThreadDownloadItemInfo task in listTask)
                {
                    sbSQL.AppendFormat(fmt, task.taskId);
                    i += 1;
                    if (i == 30)
                    {
						Sqlite3Class.ExecuteNoneQuery(sbSQL.ToString(), mConn, null, null,ref error);
                        i = 0;
                        sbSQL.Length = 0;
                    }
                }
                if (i > 0)
                {
					Sqlite3Class.ExecuteNoneQuery(sbSQL.ToString(), mConn, null, null,ref error);
                }

                if (String.IsNullOrEmpty(error))
                {
                    bflow = true;
                }
                else
                {
                    bflow = false;
                }
            }
            catch
            {
            }
            return bflow;
        }

		public bool Update_Task(MultiThreadDownloadItemInfo task)
        {
			List<MultiThreadDownloadItemInfo> listTask = new List<MultiThreadDownloadItemInfo>();
            listTask.Add(task);

            return Update_Task(listTask);
        }


		/// <summary>
		/// Rewrites every column of each task matched by ROWID, in calls of 30 statements as in
		/// Delete_Task. There is no try block here, so an exception reaches the caller.
		/// </summary>
		public bool Update_Task(List<MultiThreadDownloadItemInfo> listTask)
        {
            StringBuilder sbSQL = new StringBuilder();
            string error = string.Empty;
            int i = 0;
			foreach (MultiThreadDownloadItemInfo task in listTask)
            {
                i += 1;
                StringBuilder sbFiled = new StringBuilder();
                sbFiled.AppendFormat(@" resource_size={0}", task.totalBytes)
                .AppendFormat(",receive_size={0}", task.receivingBytes)
                .AppendFormat(",class={0}", Convert.ToInt32(task.Class))
                .AppendFormat(",type={0}", Convert.ToInt32(task.Type))
                .AppendFormat(",status={0}", Convert.ToInt32(task.status))
                .AppendFormat(",create_time='{0}'", GetNumberTime(task.CreatedTime))
                .AppendFormat(",completed_time='{0}'", GetNumberTime(task.CompletedTime))
                .AppendFormat(",sort={0}", task.sort)
                .AppendFormat(",name='{0}'", Sqlite3Class.FormateSqlString(task.fileName))
                .AppendFormat(",save_path='{0}'", Sqlite3Class.FormateSqlString(task.savePath))
                .AppendFormat(",url='{0}'", Sqlite3Class.FormateSqlString(task.fileUrl))
                .AppendFormat(",reference_Url='{0}'", Sqlite3Class.FormateSqlString(task.referUrl));

                sbSQL.AppendFormat(" UPDATE [task] SET {0} WHERE ROWID={1};\r\n", sbFiled.ToString(), task.taskId);
                if (i == 30)
                {
					Sqlite3Class.ExecuteNoneQuery(sbSQL.ToString(), mConn, null, null,ref error);
                    i = 0;
                    sbSQL.Length = 0;
                }
            }
            if (i > 0)
            {
				Sqlite3Class.ExecuteNoneQuery(sbSQL.ToString(), mConn, null, null,ref error);
            }

            if (String.IsNullOrEmpty(error))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

		/// <summary>
		/// Sets taskId from Get_Task_NewID before inserting and sets sort to taskId times 1000, so
		/// task 42 gets sort 42000. ROWID is not listed, so AUTOINCREMENT chooses it, normally seq
		/// plus one, which is the same number. The result is true whenever the error text stays
		/// empty, and that includes the case where an exception was logged.
		/// </summary>
		public bool Insert_Task(MultiThreadDownloadItemInfo task)
        {
            string error = string.Empty;
            string fmt = @"INSERT INTO [task]({0}) VALUES ({1});
";
            StringBuilder sbFiled = new StringBuilder();
            StringBuilder sbValues = new StringBuilder();
            string strSQL = string.Empty;
            try
            {
                task.taskId = Get_Task_NewID();
                task.sort = task.taskId * 1000;
                sbFiled.Append(",resource_size");
                sbValues.AppendFormat(",{0}", task.totalBytes);

                sbFiled.Append(",receive_size");
                sbValues.AppendFormat(",{0}", task.receivingBytes);

                sbFiled.Append(",class");
                sbValues.AppendFormat(",{0}", Convert.ToInt32(task.Class));

                sbFiled.Append(",type");
                sbValues.AppendFormat(",{0}", Convert.ToInt32(task.Type));

                sbFiled.Append(",status");
                sbValues.AppendFormat(",{0}", Convert.ToInt32(task.status == NSTaskState.kWaiting ? NSTaskState.kWaiting : task.status));

                sbFiled.Append(",create_time");
                sbValues.AppendFormat(",{0}", GetNumberTime(task.CreatedTime));

                sbFiled.Append(",completed_time");
                sbValues.AppendFormat(",{0}", GetNumberTime(task.CompletedTime));

                sbFiled.Append(",sort");
                sbValues.AppendFormat(",{0}", Convert.ToInt32(task.sort));

                sbFiled.Append(",name");
                sbValues.AppendFormat(",'{0}'", Sqlite3Class.FormateSqlString(task.fileName));

                sbFiled.Append(",save_path");
                sbValues.AppendFormat(",'{0}'", Sqlite3Class.FormateSqlString(task.savePath));

                sbFiled.Append(",url");
                sbValues.AppendFormat(",'{0}'", Sqlite3Class.FormateSqlString(task.fileUrl));

                sbFiled.Append(",reference_Url");
                sbValues.AppendFormat(",'{0}'", Sqlite3Class.FormateSqlString(task.referUrl));

                // Each field and value was appended with a leading comma, and TrimStart drops the
                // first one from each list, giving "resource_size,receive_size,...".
                strSQL += string.Format(fmt, sbFiled.ToString().TrimStart(new char[] { ',' })
                    , sbValues.ToString().TrimStart(new char[] { ',' }));


                Sqlite3Class.ExecuteNoneQuery(strSQL, mConn, null, null,ref error);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            sbFiled = null;
            sbValues = null;
            return string.IsNullOrEmpty(error);
        }

        #endregion

        #region 帮助方法

       
        /// <summary>
        /// The cast drops fractional seconds. DateTime.MinValue maps to 0 and one day later maps to
        /// 86400. GetNormalTime reverses this, so an unset DateTime.MinValue round-trips through 0.
        /// </summary>
        private Int64 GetNumberTime(DateTime dt)
        {
            return (Int64)(dt - DateTime.MinValue).TotalSeconds;
        }

        private DateTime GetNormalTime(Int64 seconds)
        {
            DateTime d = DateTime.MinValue;
            return d.AddSeconds(seconds);
        }
        #endregion
    }
}
