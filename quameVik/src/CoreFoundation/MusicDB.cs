/*
 * Keeps a local SQLite database file, built from Folder.DocumentFolder, that holds key/value info
 * rows, favourite paths stored per identifier with a jailbreak flag, and SKUs stored per UDID and
 * FileSharingType. One shared instance is created lazily, and Reload must run before any read: it
 * creates and seeds the file when it is missing, opens the long-lived connection that every read
 * uses, and compares the stored version. Every write opens its own connection to the same file,
 * runs multi-row writes inside a transaction, and closes that connection afterwards. Errors are
 * caught, and callers see false, an empty string or an empty dictionary instead of an exception.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Implements IDisposable only to close the shared read connection. Write methods do not depend
    /// on that connection, because each one opens its own connection to dbFilePath.
    /// </summary>
    public class MusicDB : System.IDisposable
    {
        /// <summary>
        /// Set once in the static constructor and read by Reload, InitDatabase and every write
        /// method, so all connections point at the same file.
        /// </summary>
        private static string dbFilePath;
        /// <summary>
        /// This is the shared read connection. It is assigned only in Reload, so reads made before
        /// a successful Reload have no open connection to use, and the catch blocks then return
        /// empty results.
        /// </summary>
        private SQLiteConnection connection;
        /// <summary>
        /// Target version. InitDatabase writes it into a new database, and UpgradeVersion compares
        /// the stored version against it.
        /// </summary>
        private System.Version dbVersion;
        /// <summary>
        /// The lazily created singleton. It is assigned only inside the lock in Instance.
        /// </summary>
        private static MusicDB instance;
        /// <summary>
        /// The lock object that guards creation of the singleton.
        /// </summary>
        private static object instanceLock;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static MusicDB()
        {
            // The database path is fixed for the process lifetime, because it is computed once
            // when the type is first touched.
            dbFilePath = Folder.DocumentFolder + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(190154);
            instance = null;
            instanceLock = new object();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MusicDB Instance()
        {
            // Double-checked creation. The first test skips the lock once the instance exists. The
            // second test, made inside the lock, stops two threads that both saw null from each
            // building their own MusicDB. The constructor does not open the database, so callers
            // still need Reload.
            if (instance == null)
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new MusicDB();
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// Prepares the database for use and returns true only when every step finishes without an
        /// exception. Any throw, such as a malformed stored version in GetDBVersion, makes it
        /// return false and leaves connection however the failed step left it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Reload()
        {
            bool result = false;
            try
            {
                // A missing file is created and seeded first. The bool result of InitDatabase is
                // not checked here, so the flow goes on to open the file whether or not seeding
                // succeeded.
                if (!System.IO.File.Exists(dbFilePath))
                {
                    this.InitDatabase(dbFilePath);
                }

                // An earlier connection is closed before the field is replaced, so calling Reload
                // again does not leave the old handle open.
                if (this.connection != null && this.connection.State == System.Data.ConnectionState.Open)
                {
                    this.connection.Close();
                }

                this.connection = SQLiteClass.CreateConnectionFromFile(dbFilePath);

                // The version check runs on the new shared connection, because GetDBVersion reads
                // through this.connection.
                this.UpgradeVersion();

                result = true;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Writes the target version only when the stored version is lower. For example, with 1.0
        /// stored and 1.2 as the target, CompareTo gives a negative value and UpdateVersion writes
        /// "1.2". With 1.2 or higher stored, nothing is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpgradeVersion()
        {
            System.Version version = null;

            version = this.GetDBVersion();

            if (version.CompareTo(dbVersion) >= 0)
            {
                return;
            }

            this.UpdateVersion(dbVersion);
        }

        /// <summary>
        /// Runs the first seed statement on the caller's connection. It succeeds only when
        /// ExecuteNoneQuery leaves errMsg empty and nothing throws. The connection is not closed
        /// here, because InitDatabase owns it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool RunInitScript1(SQLiteConnection writeConn)
        {
            bool result = default(bool);
            string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(185828);
            try
            {
                string errMsg = string.Empty;

                SQLiteClass.ExecuteNoneQuery(sql, writeConn, null, null, ref errMsg);

                result = string.IsNullOrEmpty(errMsg);
            }
            catch
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Runs the second seed statement, with the same success rule as the first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool RunInitScript2(SQLiteConnection writeConn)
        {
            bool result = default(bool);
            string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(186030);
            try
            {
                string errMsg = string.Empty;

                SQLiteClass.ExecuteNoneQuery(sql, writeConn, null, null, ref errMsg);

                result = string.IsNullOrEmpty(errMsg);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs the third seed statement, with the same success rule as the first two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool RunInitScript3(SQLiteConnection writeConn)
        {
            bool result = default(bool);
            string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(186882);
            try
            {
                string errMsg = string.Empty;

                SQLiteClass.ExecuteNoneQuery(sql, writeConn, null, null, ref errMsg);

                result = string.IsNullOrEmpty(errMsg);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Seeds a new database file through one dedicated connection, which is always closed in
        /// the finally block. The three scripts run in order, and each runs only if every earlier
        /// one succeeded. If the first fails, the second and third are skipped and the result stays
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool InitDatabase(string dbPath)
        {
            bool result = true;
            SQLiteConnection writeConn = null;

            writeConn = (SQLiteConnection)SQLiteClass.CreateConnectionFromFile(dbPath);
            try
            {
                if (result)
                {
                    result = this.RunInitScript1(writeConn);
                }

                if (result)
                {
                    result = this.RunInitScript2(writeConn);
                }

                if (result)
                {
                    result = this.RunInitScript3(writeConn);
                }


                // The version row is written after the script chain whatever its outcome. Its bool
                // result is not folded into result, but an exception from it still turns result to
                // false.
                this.InsertVersion(dbVersion, writeConn);
            }
            catch
            {
                result = false;
            }
            finally
            {
                writeConn.Close();
            }


            return result;
        }

        /// <summary>
        /// Runs the existence query on the shared connection and returns CheckExistData's answer.
        /// Any error text it produces is discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CheckTableExists()
        {
            string errMsg = string.Empty;
            string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(187642);
            return SQLiteClass.CheckExistData(sql, this.connection, ref errMsg);
        }

        /// <summary>
        /// Reads the stored version string through Get_DBInfo. Because Get_DBInfo returns "" when
        /// the row is missing or the read fails, the empty case falls back to the default version
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Version GetDBVersion()
        {
            System.Version version = default(System.Version);

            string defaultVersion = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(187840);

            string value = string.Empty;

            value = this.Get_DBInfo(DBInfoKey.key_Version);

            if (value.Length > 0)
            {
                // A stored value that is not a valid version string makes the constructor throw.
                // Nothing here catches that, so the exception reaches the try block in Reload.
                version = new System.Version(value);
            }
            else
            {
                version = new System.Version(defaultVersion);
            }


            return version;
        }

        /// <summary>
        /// Looks up one info value on the shared connection. The enum key is formatted and
        /// converted to an integer to fill the query, so the format must produce digits; if it does
        /// not, Convert throws and "" comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Get_DBInfo(DBInfoKey key)
        {
            string value = "";
            System.Data.DataTable dt = null;
            try
            {
                string sql = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(187850), System.Convert.ToInt32(key.ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(187946))));
                dt = SQLiteClass.ExecuteSQL(sql, this.connection);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first column of the first row is used. Extra rows are ignored,
                        // and when no row or no table comes back the result stays "".
                        value = dt.Rows[0][0].ToString();
                    }
                }
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// The public entry point for writing info. It passes no connection, so
        /// InsertDBInfoInternal opens and closes a temporary one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Insert_DBInfo(DBInfoKey key, string value)
        {
            return this.InsertDBInfoInternal(key, value);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool InsertVersion(System.Version version, SQLiteConnection writeConn)
        {
            // ToString(2) keeps only the major and minor parts. For example, version 2.3.7 is
            // stored as "2.3", and UpdateVersion uses the same form.
            return this.InsertDBInfoInternal(DBInfoKey.key_Version, version.ToString(2), writeConn);
        }

        //可以传入已经打开的连接,如果传入的已经打开的连接,方法退出后会还原为打开的状态
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool InsertDBInfoInternal(DBInfoKey key, string value, SQLiteConnection writeConn = null)
        {
            // closeConn records whether this method owns the connection. It becomes true only when
            // the method had to open one itself, so a connection passed in by a caller is never
            // closed here.
            bool result = false;
            bool closeConn = false;

            if (writeConn == null)
            {
                writeConn = SQLiteClass.CreateConnectionFromFile(dbFilePath);
                closeConn = true;
            }

            try
            {
                string errMsg = string.Empty;
                string sql = string.Empty;

                {

                    //插入
                    sql = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(187952), System.Convert.ToInt32(key.ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188148))), SQLiteClass.ReplaceSqlStr(value));

                    SQLiteClass.ExecuteNoneQuery(sql, writeConn, null, null, ref errMsg);
                }

                // Success means ExecuteNoneQuery left errMsg empty. An exception skips this line
                // and the catch sets false.
                result = errMsg.Length == 0;
            }
            catch
            {
                result = false;
            }

            //如果传入的写连接不为空,并且需要临时创建
            if (closeConn && writeConn != null)
            {
                //关闭连接
                if (writeConn.State == System.Data.ConnectionState.Open)
                {
                    writeConn.Close();
                    writeConn.Dispose();
                    writeConn = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Overwrites the stored version row with the major.minor form of the given version.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateVersion(System.Version version)
        {
            return this.UpdateDBInfo(DBInfoKey.key_Version, version.ToString(2));
        }

        /// <summary>
        /// Always opens its own connection and closes it before returning. Unlike the insert path,
        /// it does not accept a connection from the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateDBInfo(DBInfoKey key, string value)
        {
            bool result = false;
            SQLiteConnection writeConn = null;

            writeConn = (SQLiteConnection)SQLiteClass.CreateConnectionFromFile(dbFilePath);
            try
            {
                string errMsg = string.Empty;
                string sql = string.Empty;

                {
                    // The arguments are ordered value first and key second, the reverse of the
                    // insert statement, so the format placeholders of this statement must follow
                    // that order.
                    sql = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188154), SQLiteClass.ReplaceSqlStr(value), System.Convert.ToInt32(key.ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188264))));

                    SQLiteClass.ExecuteNoneQuery(sql, writeConn, null, null, ref errMsg);
                }

                result = errMsg.Length == 0;
            }
            catch
            {
                result = false;
            }

            //关闭连接
            if (writeConn != null && writeConn.State == System.Data.ConnectionState.Open)
            {
                writeConn.Close();
                writeConn.Dispose();
                writeConn = null;
            }
            return result;
        }


        /// <summary>
        /// Wraps a single path in a list so that one batched code path handles both the single and
        /// the many case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Insert_FavoritePath(string identifier, bool jailbreaked, string path)
        {
            List<string> list = new List<string>();
            list.Add(path);
            return this.Insert_FavoritePath(identifier, jailbreaked, list);
        }

        /// <summary>
        /// Adds every path under one identifier and flag inside a single transaction on a
        /// connection of its own. Statements are sent in batches to cut down the number of
        /// ExecuteNoneQuery calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Insert_FavoritePath(string identifier, bool jailbreaked, List<string> listPath)
        {
            bool result = false;

            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);

            SQLiteConnection writeConn = SQLiteClass.CreateConnectionFromFile(dbFilePath);
            System.Data.IDbTransaction writeConn_Transaction = null;

            try
            {
                string errMsg = string.Empty;

                string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188270);
                int count = 0;
                writeConn_Transaction = writeConn.BeginTransaction();

                foreach (var path in listPath)
                {
                    // The flag is written as 1 or 0, and Get_FavoritePath turns that number back
                    // into a bool.
                    sb.Append(string.Format(sql, SQLiteClass.ReplaceSqlStr(identifier), jailbreaked ? 1 : 0, SQLiteClass.ReplaceSqlStr(path)));

                    count = count + 1;
                    // Sends every tenth statement as one batch and then resets the buffer and the
                    // counter. For example, 23 paths go out as 10, then 10, and the leftover 3 are
                    // sent after the loop.
                    if (count == 10)
                    {
                        SQLiteClass.ExecuteNoneQuery(sb.ToString(), writeConn, null, writeConn_Transaction, ref errMsg);
                        count = 0;
                        sb.Length = 0;
                    }
                }

                // Flushes the partial batch. An empty list adds nothing here, then commits an
                // empty transaction and returns true.
                if (count > 0)
                {
                    ;//不足10条剩余的语句
                    SQLiteClass.ExecuteNoneQuery(sb.ToString(), writeConn, null, writeConn_Transaction, ref errMsg);
                }
                // The commit runs before errMsg is checked, so the return value reports the error
                // state left by the last ExecuteNoneQuery call, not whether the commit happened.
                writeConn_Transaction.Commit();

                result = errMsg.Length == 0;

            }
            catch
            {
            }

            // Cleanup runs after the try block whether or not it succeeded. The connection is
            // closed and disposed only while it is still open.
            if (writeConn_Transaction != null)
            {
                writeConn_Transaction.Dispose();
            }
            if (writeConn != null && writeConn.State == System.Data.ConnectionState.Open)
            {
                writeConn.Close();
                writeConn.Dispose();
                writeConn = null;
            }

            return result;
        }


        /// <summary>
        /// Wraps one path in a list and uses the batched delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Delete_FavoritePath(string identifier, string path)
        {
            List<string> list = new List<string>();
            list.Add(path);
            return this.Delete_FavoritePath(identifier, list);
        }

        /// <summary>
        /// Removes the given paths for one identifier, sending batches of ten statements inside one
        /// transaction on its own connection, in the same way as Insert_FavoritePath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Delete_FavoritePath(string identifier, List<string> listPath)
        {
            bool result = false;

            SQLiteConnection writeConn = SQLiteClass.CreateConnectionFromFile(dbFilePath);
            System.Data.IDbTransaction writeConn_Transaction = null;

            try
            {
                string errMsg = string.Empty;

                string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188650);


                System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
                int count = 0;
                writeConn_Transaction = writeConn.BeginTransaction();

                foreach (string path in listPath)
                {
                    sb.Append(string.Format(sql, SQLiteClass.ReplaceSqlStr(identifier), SQLiteClass.ReplaceSqlStr(path)));

                    count = count + 1;
                    if (count == 10)
                    {
                        SQLiteClass.ExecuteNoneQuery(sb.ToString(), writeConn, null, writeConn_Transaction, ref errMsg);
                        count = 0;
                        sb.Length = 0;
                    }
                }

                if (count > 0)
                {
                    ;//不足10条剩余的语句
                    SQLiteClass.ExecuteNoneQuery(sb.ToString(), writeConn, null, writeConn_Transaction, ref errMsg);
                }
                writeConn_Transaction.Commit();

                // The result is true when the last batch left errMsg empty. Any exception,
                // including one from Commit, leaves it false.
                result = errMsg.Length == 0;
            }
            catch
            {
            }

            if (writeConn_Transaction != null)
            {
                writeConn_Transaction.Dispose();
            }
            if (writeConn != null && writeConn.State == System.Data.ConnectionState.Open)
            {
                writeConn.Close();
                writeConn.Dispose();
                writeConn = null;
            }

            return result;
        }


        /// <summary>
        /// Returns the paths stored for one identifier mapped to their flag, read through the
        /// shared connection. An error or a missing table gives an empty dictionary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string, bool> Get_FavoritePath(string identifier)
        {
            Dictionary<string, bool> dicRet = new Dictionary<string, bool>();
            try
            {
                string errMsg = string.Empty;

                {
                    string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188746);
                    System.Data.DataTable dt = SQLiteClass.ExecuteSQL(string.Format(sql, SQLiteClass.ReplaceSqlStr(identifier)), this.connection);

                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in dt.Rows)
                            {
                                string path = Common.GetValue(row[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188848)], string.Empty);
                                bool jailbreaked = System.Convert.ToBoolean(Common.GetValue(row[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188860)], 0));
                                // When the same path appears in more than one row, the first row's
                                // flag is kept and later duplicates are skipped, so Add never
                                // throws on a repeated key.
                                if (!dicRet.ContainsKey(path))
                                {
                                    dicRet.Add(path, jailbreaked);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }


            return dicRet;
        }

        /// <summary>
        /// Builds one query from a fixed opening plus one fragment for each path. It returns true
        /// when that query yields at least one row; false covers no match, a null table, or an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckPathExist(List<string> lstPaths)
        {
            bool exists = false;
            try
            {
                string errMsg = string.Empty;

                {
                    System.Text.StringBuilder sqlCMD = new System.Text.StringBuilder();

                    sqlCMD.Append(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188886));

                    foreach (string path in lstPaths)
                    {
                        sqlCMD.Append(string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(188972), SQLiteClass.ReplaceSqlStr(path)));
                    }


                    // Drops the last three characters of the built text, which trims the tail that
                    // the final path fragment added. With an empty list, only the opening text is
                    // cut.
                    System.Data.DataTable dt = SQLiteClass.ExecuteSQL(sqlCMD.ToString(0, sqlCMD.Length - 3), this.connection);

                    sqlCMD.Length = 0;


                    // Existence means any row at all. Column contents are not examined.
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            exists = true;
                        }
                    }
                }
            }
            catch
            {
            }


            return exists;
        }

        /// <summary>
        /// Wraps one type and SKU pair in a dictionary so that the batched insert handles it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Insert_OpenWith_Soft(string UDID, FileSharingType type, string SKU)
        {
            Dictionary<FileSharingType, string> dict = new Dictionary<FileSharingType, string>();
            dict.Add(type, SKU);
            return this.Insert_OpenWith_Soft(UDID, dict);
        }

        /// <summary>
        /// Writes one statement for each FileSharingType and SKU pair of a UDID inside one
        /// transaction on its own connection. A dictionary cannot repeat a type, so each type is
        /// written at most once per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Insert_OpenWith_Soft(string UDID, Dictionary<FileSharingType, string> dict)
        {
            bool result = false;

            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);

            SQLiteConnection writeConn = SQLiteClass.CreateConnectionFromFile(dbFilePath);
            System.Data.IDbTransaction writeConn_Transaction = null;

            try
            {
                string errMsg = string.Empty;

                string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189012);
                int count = 0;
                writeConn_Transaction = writeConn.BeginTransaction();

                foreach (var item in dict)
                {

                    // The counter is increased before the statement is added here, but because the
                    // check follows the append, each batch still holds exactly 30 statements. For
                    // example, 65 pairs go out as 30, 30 and then 5.
                    count = count + 1;

                    sb.Append(string.Format(sql, SQLiteClass.ReplaceSqlStr(UDID), (int)item.Key, SQLiteClass.ReplaceSqlStr(item.Value)));
                    if (count == 30)
                    {
                        SQLiteClass.ExecuteNoneQuery(sb.ToString(), writeConn, null, writeConn_Transaction, ref errMsg);
                        count = 0;
                        sb.Length = 0;
                    }
                }

                if (count > 0)
                {
                    ;//不足30条剩余的语句
                    SQLiteClass.ExecuteNoneQuery(sb.ToString(), writeConn, null, writeConn_Transaction, ref errMsg);
                }
                writeConn_Transaction.Commit();

                // As in the path methods, the commit comes before errMsg is read, and the result
                // reflects only the error state after the last ExecuteNoneQuery.
                result = errMsg.Length == 0;

            }
            catch
            {
            }

            if (writeConn_Transaction != null)
            {
                writeConn_Transaction.Dispose();
            }
            if (writeConn != null && writeConn.State == System.Data.ConnectionState.Open)
            {
                writeConn.Close();
                writeConn.Dispose();
                writeConn = null;
            }

            return result;
        }



        /// <summary>
        /// Removes a single row matching UDID, type and SKU, using one statement in a transaction
        /// on a connection of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Delete_OpenWith_Soft(string UDID, FileSharingType type, string SKU)
        {
            bool result = false;

            SQLiteConnection writeConn = null;

            writeConn = SQLiteClass.CreateConnectionFromFile(dbFilePath);
            System.Data.IDbTransaction writeConn_Transaction = null;

            try
            {
                string errMsg = string.Empty;

                string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189390);
                writeConn_Transaction = writeConn.BeginTransaction();

                // The enum is passed as its integer value, matching the integer that the insert
                // methods store for the type.
                string sqlCmd = string.Format(sql, SQLiteClass.ReplaceSqlStr(UDID), (int)type, SQLiteClass.ReplaceSqlStr(SKU));
                SQLiteClass.ExecuteNoneQuery(sqlCmd, writeConn, null, writeConn_Transaction, ref errMsg);

                writeConn_Transaction.Commit();

                result = errMsg.Length == 0;
            }
            catch
            {
            }

            if (writeConn_Transaction != null)
            {
                writeConn_Transaction.Dispose();
            }
            if (writeConn != null && writeConn.State == System.Data.ConnectionState.Open)
            {
                writeConn.Close();
                writeConn.Dispose();
                writeConn = null;
            }

            return result;
        }


        /// <summary>
        /// Maps each stored type to its SKU for one UDID, read through the shared connection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<FileSharingType, string> Get_OpenWith_Soft(string UDID)
        {
            Dictionary<FileSharingType, string> dicRet = new Dictionary<FileSharingType, string>();
            try
            {
                string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189550);
                string sqlCmd = string.Format(sql, SQLiteClass.ReplaceSqlStr(UDID));

                string errMsg = string.Empty;

                System.Data.DataTable dt = SQLiteClass.ExecuteSQL(sqlCmd, this.connection);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            string sku = Common.GetValue(row[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189716)], string.Empty);
                            // The stored integer is cast straight back to FileSharingType. An
                            // integer with no named member still becomes a valid enum value.
                            FileSharingType type = (FileSharingType)Common.GetValue(row[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189726)], 1);
                            // Assigning by indexer means a later row for the same type replaces
                            // the earlier SKU instead of throwing.
                            dicRet[type] = sku;
                        }
                    }
                }
            }
            catch
            {
            }

            return dicRet;
        }


        /// <summary>
        /// Same lookup with the map reversed: SKU to type. The query also receives the fixed
        /// integer 256 as its second argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string, FileSharingType> Get_OpenWith_Soft_ByVideo(string UDID)
        {
            Dictionary<string, FileSharingType> dicRet = new Dictionary<string, FileSharingType>();
            try
            {
                string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189738);

                string sqlCmd = string.Format(sql, SQLiteClass.ReplaceSqlStr(UDID), 256);

                string errMsg = string.Empty;

                System.Data.DataTable dt = SQLiteClass.ExecuteSQL(sqlCmd, this.connection);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            string sku = Common.GetValue(row[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189930)], string.Empty);
                            FileSharingType type = (FileSharingType)Common.GetValue(row[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189940)], 1);
                            // When two rows share a SKU, the later row's type wins.
                            dicRet[sku] = type;
                        }
                    }
                }
            }
            catch
            {
            }

            return dicRet;
        }


        /// <summary>
        /// Returns the SKU of the first row matching UDID and type, or an empty string when nothing
        /// matches or the read fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Get_OpenWith_Soft(string UDID, FileSharingType type)
        {
            string sku = string.Empty;
            try
            {
                string sql = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(189952);
                string sqlCmd = string.Format(sql, SQLiteClass.ReplaceSqlStr(UDID), (int)type);

                string errMsg = string.Empty;

                System.Data.DataTable dt = SQLiteClass.ExecuteSQL(sqlCmd, this.connection);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            sku = Common.GetValue(row[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(190144)], string.Empty);
                            // Stops after the first row, so extra matches are ignored.
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            return sku;
        }

        #region 类似Dispose方法
        /// <summary>
        /// Closes the shared read connection only. The singleton keeps its reference, and a later
        /// Reload opens a fresh connection on the same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            try
            {
                if (this.connection != null)
                {
                    if (this.connection.State == System.Data.ConnectionState.Open)
                    {
                        // Closing a connection that is already closed is skipped by the state
                        // check. Any exception is ignored so that disposal never throws.
                        this.connection.Close();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
