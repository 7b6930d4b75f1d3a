/*
 * Keeps one SQLite database file behind a lazily created single instance. The file holds app
 * packages (SoftInfo), sku-to-itemID pairs (SKU_ITEM), favorites (SoftContainers rows with Type
 * 'Favorites') and key/value metadata such as the schema version (DBInfo). Reload builds the file
 * from a template when it is absent, opens the shared sQLiteConnection and raises the stored
 * version to dbVersion; the public query and write methods then all go through that one connection
 * field. Writes format SQL text with string.Format and SQLiteClass.ReplaceSqlStr and group it into
 * batches of 100 statements, each run as one ExecuteNoneQuery call inside its own transaction.
 * Reads go through SQLiteClass.ExecuteSQL and turn DataTable rows into dictionaries or lists,
 * often lowercasing the paths they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Web;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;

namespace quameVik.CoreFoundation
{
    #region SoftManageDB
    /// <summary>
    /// 存储应用数据库
    /// </summary>
    public class SoftManageDB
    {
        /// <summary>
        /// Chooses which GenreId column Get_GenreText_by_GenreId and Get_AllGenreType read; a value
        /// outside these four makes both return an empty result without querying.
        /// </summary>
        public enum LanguageType
        {
            Zhcn = 0,
            Zhtw = 1,
            Enus = 2,
            Japanese = 3,
        }
        #region 单例准备
        /// <summary>
        /// Default passed to Common.GetValue for ExecutableName, UrlSchemes and StoreId when
        /// AddFrom reads a row; it is also the format argument of two CREATE statements that
        /// contain no placeholder, so it never changes their text.
        /// </summary>
        public static string NOVALUE;
        /// <summary>
        /// Used as a file path: Reload checks File.Exists on it and hands it to
        /// SQLiteClass.CreateConnectionFromFile, and CreateDBFromTemplate builds a new file at it.
        /// </summary>
        private readonly String databaseConnectionString;
        /// <summary>
        /// The connection used by every method except CreateDBFromTemplate; Reload replaces it,
        /// closing an open previous one first, and Dispose closes it.
        /// </summary>
        private SQLiteConnection sQLiteConnection;
        /// <summary>
        /// Target schema version: written into DBInfo when a new file is built, and compared on
        /// each Reload so that a lower stored version is raised to it.
        /// </summary>
        private Version dbVersion;
        private static SoftManageDB instance;
        /// <summary>
        /// Lock object guarding the second null check in GetInstance.
        /// </summary>
        private static readonly object semaphore = new object();
        /// <summary>
        /// Gets the single instance of <see cref="SoftManageDB"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SoftManageDB GetInstance()
        {
            // The outer check skips the lock once the instance exists; the inner check, taken
            // under the lock, stops two threads that both saw null from each constructing an
            // instance.
            if (instance == null)
            {
                lock (semaphore)
                {
                    if (instance == null)
                    {
                        instance = new SoftManageDB();
                    }
                }
            }
          
            return instance;
        }
        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Closes for as long as State reports Open, and swallows any exception from Close, so
            // Dispose never throws. The object stays the single instance, and a later Reload
            // assigns a fresh connection.
            try
            {
                if (null != sQLiteConnection)
                {
                    while (ConnectionState.Open == sQLiteConnection.State)
                    {
                        sQLiteConnection.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only when every step below finishes without an exception; any failure,
        /// including a malformed stored version string in GetDBVersion_NoLog, is swallowed and
        /// yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Reload()
        {
            bool result = false;
            try
            {
                // A missing file is first built through a separate short-lived connection, so its
                // tables and version row exist before the shared connection is opened on it.
                if (!File.Exists(databaseConnectionString))
                {
                    CreateDBFromTemplate(databaseConnectionString);
                }
                // An open previous connection is closed before the field is overwritten; a closed
                // one is simply replaced.
                if (null != sQLiteConnection)
                {
                    if (sQLiteConnection.State == ConnectionState.Open)
                    {
                        sQLiteConnection.Close();
                    }
                }
                sQLiteConnection = (SQLiteConnection)SQLiteClass.CreateConnectionFromFile(databaseConnectionString);
                {
                    // Works on the new shared connection, so it has to follow the assignment
                    // above.
                    InitializeDBSql();
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        #region 数据库初始化
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDBSql()
        {
            Version ver_db;
            if (!ExistDBInfo())
            {
                CreateTableDBInfo(sQLiteConnection);
            }
            ver_db = GetDBVersion_NoLog();
            if (ver_db < dbVersion)
            {
                UpdateVersion(dbVersion);
            }
        }

        /// <summary>
        /// Creates the database file with its tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CreateDBFromTemplate(string path)
        {
            // result && step() short-circuits, so after the first failing step the later table and
            // index steps are skipped. InsertVersion2DBInfo runs regardless, and its result is not
            // counted. An exception inside sets false, and the template connection is closed in
            // finally either way. An exception from CreateConnectionFromFile itself is raised
            // before the try and reaches the caller.
            bool result = true;
            SQLiteConnection sql = (SQLiteConnection)SQLiteClass.CreateConnectionFromFile(path);
            try
            {
                try
                {
                    result = result && CreateTableDBInfo(sql);
                    result = result && CreateTableSoftInfo(sql);
                    result = result && CreateTableSoftContainers(sql);
                    result = result && CreateTableSKU_ITEM(sql);
                    result = result && IndexDBInfo(sql);
                    InsertVersion2DBInfo(dbVersion, sql);
                }
                catch
                {
                    result = false;
                }
            }
            finally
            {
                sql.Close();
            }
            return result;
        }

        /// <summary>
        /// Creates the table DBInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CreateTableDBInfo(SQLiteConnection sql)
        {
            // Like each Create and Index helper here, success means ExecuteNoneQuery left err
            // empty and nothing threw. Because of IF NOT EXISTS, rerunning it on a file that
            // already has the table is a no-op, which InitializeDBSql relies on.
            bool result = true;
            string strSql = "CREATE TABLE IF NOT EXISTS DBInfo (Key INT,Value TEXT );";
            try
            {
                string err = string.Empty;
                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Creates the table SoftInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CreateTableSoftInfo(SQLiteConnection sql)
        {
            bool result = true;
            // Identifier is the primary key, so inserting an Identifier that is already present
            // fails, and PackagePath must be non-null. The column defaults (-1 for CrackedInfo and
            // VersionNumber, 1 for SoftWatchState, 0 for PackageType) apply only to columns an
            // insert omits; the insert statements in this class list every column except Source
            // and sellerName.
            string strSql = "CREATE TABLE IF NOT EXISTS SoftInfo  (" +
                "AppleId TEXT,ArtistId TEXT,ArtistName TEXT,AppIconUrl TEXT,Description TEXT,FileSize BIGINT,Genre TEXT,GenreId TEXT,Identifier TEXT NOT NULL PRIMARY KEY," +
                "ItemId TEXT,LastModifyDate DATETIME,MinimumOSVersion TEXT,PackagePath TEXT NOT NULL,PackageType INT DEFAULT 0,PinyinSort TEXT,Price TEXT ,PurchaseDate DATETIME," +
                "Name TEXT ,CrackedInfo INT DEFAULT -1 ,Source TEXT,ExecutableName TEXT,UIDeviceFamily INT,UrlSchemes TEXT,SoftWatchState INT DEFAULT 1," +
                "VersionNumber INT DEFAULT -1,Version TEXT ,sellerName TEXT,StoreId TEXT,VersionId INT)";
            try
            {
                string err = string.Empty;

                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Creates the table SoftContainers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CreateTableSoftContainers(SQLiteConnection sql)
        {
            bool result = true;
            // The format call finds no {n} placeholder and leaves the statement as written. The
            // favorites methods read and write the rows whose Type is 'Favorites'.
            string strSql = "CREATE TABLE IF NOT EXISTS SoftContainers (ID INT NOT NULL PRIMARY KEY,Type varchar(128),Identifier TEXT);";
            try
            {
                strSql = string.Format(strSql, NOVALUE);
                string err = string.Empty;
                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Creates the table SKU_ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CreateTableSKU_ITEM(SQLiteConnection sql)
        {
            bool result = true;
            // sku is the primary key, so a plain insert of an existing sku fails, while the
            // replace into used by Update_SKU_ITEM overwrites that sku's itemID.
            string strSql = "CREATE TABLE IF NOT EXISTS SKU_ITEM(sku TEXT NOT NULL PRIMARY KEY,itemID TEXT);";
            try
            {
                string err = string.Empty;
                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Indexes the soft info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IndexSoftInfo(SQLiteConnection sql)
        {
            string strSql;
            bool result = false;
            strSql = "CREATE UNIQUE INDEX IF NOT EXISTS Index_SoftInfo_Identifier ON SoftInfo (Identifier)";
            strSql = string.Format(strSql, NOVALUE);
            try
            {
                string err = string.Empty;
                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Indexes the soft sku_ ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IndexSoftSKU_ITEM(SQLiteConnection sql)
        {
            string strSql = "CREATE INDEX IF NOT EXISTS Index_sku_ITEM ON SKU_ITEM (sku)";
            bool result = false;
            try
            {
                string err = string.Empty;
                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Indexes the DB info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IndexDBInfo(SQLiteConnection sql)
        {
            bool result = false;
            // Non-unique index serving the Key lookups in Get_DBInfo and UpdateDBInfo; it does not
            // stop two rows from sharing a key.
            string strSql = "CREATE INDEX IF NOT EXISTS Index_DBInfo_Key ON DBInfo (Key)";
            try
            {
                string err = string.Empty;
                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Checks whether the DBInfo table exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ExistDBInfo()
        {
            string err = string.Empty;
            // Looks DBInfo up in sqlite_master, SQLite's schema catalog, on the shared connection;
            // CheckExistData fills err, but this method does not inspect it.
            string sql = "select count(*) from sqlite_master where type='table' and name='DBInfo'";
            return SQLiteClass.CheckExistData(sql, sQLiteConnection, ref err);
        }

        /// <summary>
        /// Gets the version of the DB.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Version GetDBVersion_NoLog()
        {
            Version result;
            String ver_str;
            result = new Version("3.1.0.0");
            ver_str = Get_DBInfo(DBInfoKey.key_Version);
            if (ver_str.Length > 0)
            {
                result = new Version(ver_str);
            }
            return result;
        }

        /// <summary>
        /// Gets the DBInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String Get_DBInfo(DBInfoKey key)
        {
            string result = "";
            try
            {
                // key.ToString("D") gives the enum's underlying number as text, so a member with
                // value 2 yields Key='2'. The quoted literal still matches, because SQLite
                // converts it to a number when it is compared with the INT-affinity Key column.
                string sql = string.Format("select value from DBInfo where Key='{0}'", Convert.ToInt32(key.ToString("D")));
                DataTable dt = (DataTable)SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
                if (null != dt && dt.Rows.Count > 0)
                {
                    // Only the first row is read; if several rows share the key, SQLite decides
                    // which one comes first, since the query has no ORDER BY.
                    result = dt.Rows[0][0].ToString();
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Inserts the DBInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_DBInfo(DBInfoKey key, string value)
        {
            return Insert_DBInfo(key, value, null);
        }

        /// <summary>
        /// Inserts the DBInfo on the given connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Insert_DBInfo(DBInfoKey key, string value, SQLiteConnection sql)
        {
            bool result = false;
            // A null connection falls back to the shared one. CreateDBFromTemplate passes its own
            // template connection, because the new file is not yet open on the shared field at
            // that point.
            if (null == sql)
            {
                sql = sQLiteConnection;
            }
            try
            {
                string err = string.Empty;
                string sql_format = "insert into DBInfo (Key,Value) VALUES ('{0}','{1}');";
                // The key is written as its number, and the value goes through ReplaceSqlStr
                // before being placed between quotes. Nothing checks for an existing row with the
                // same key, so each call adds a new row.
                string strSql = string.Format(sql_format, Convert.ToInt32(key.ToString("D")), SQLiteClass.ReplaceSqlStr(value));
                SQLiteClass.ExecuteNoneQuery(strSql, sql, null, null, ref err);
                result = err.Length == 0;
            }
            catch
            {
            }
            return result;
        }

        #endregion

        #region 数据库更新
        /// <summary>
        /// Inserts the version to DBInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InsertVersion2DBInfo(Version ver, SQLiteConnection sql)
        {
            return Insert_DBInfo(DBInfoKey.key_Version, ver.ToString(2), sql);
        }

        /// <summary>
        /// Updates the version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateVersion(Version ver)
        {
            // Uses the same two-part text as InsertVersion2DBInfo, but goes through UPDATE on the
            // shared connection.
            return UpdateDBInfo(DBInfoKey.key_Version, ver.ToString(2));
        }

        /// <summary>
        /// Updates the DBInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateDBInfo(DBInfoKey key, string value)
        {
            string err;
            bool result = false;
            try
            {
                err = string.Empty;
                string strSql;
                // Changes every row carrying the key, whereas Get_DBInfo reads only one; when no
                // row has the key, the table is left unchanged.
                string sql_str = "update DBInfo set Value='{0}' where Key='{1}'";
                strSql = string.Format(sql_str, value, Convert.ToInt32(key.ToString("D")));
                SQLiteClass.ExecuteNoneQuery(strSql, sQLiteConnection, null, null, ref err);
                result = String.IsNullOrEmpty(err);
            }
            catch
            {
            }
            return result;
        }
        #endregion

        #region 查询操作

        /// <summary>
        /// Gets the text of the genre by genre id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String Get_GenreText_by_GenreId(string genreid, LanguageType type)
        {
            string convert;
            string item = "";
            convert = "";
            // Each language maps to one fixed column name. A column name cannot be bound as a
            // parameter, so it is formatted into the SQL, while the id is bound as @itemID below.
            switch (type)
            {
                case LanguageType.Zhcn:
                    item = "itemzh_cn";

                    break;
                case LanguageType.Zhtw:
                    item = "itemzh_tw";

                    break;
                case LanguageType.Enus:
                    item = "enName";

                    break;
                case LanguageType.Japanese:
                    item = "japanese";
                    break;
            }

            // An unlisted LanguageType value leaves item empty, and the empty string is returned
            // without touching the database.
            if (item == "")
                return convert;

            String sql;
            sql = String.Format(@"select {0} from GenreId where itemID=@itemID", item);
            DataTable dt = null;
            try
            {
                // Builds the command on the shared connection; any exception while building or
                // filling sets dt to null, and the method then returns an empty string.
                using (SQLiteCommand cmd = sQLiteConnection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@itemID", genreid);
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                    {
                        dt = new DataTable();
                        adapter.Fill(dt);
                    }
                }
            }
            catch
            {
                dt = null;
            }
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // Only the single selected column of the first row is used.
                    convert = Common.GetValue<string>(dt.Rows[0][0], string.Empty);
                }
            }
            return convert;

        }

        /// <summary>
        /// Gets all genre type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> Get_AllGenreType(LanguageType type)
        {
            Dictionary<string, string> result;
            string item = "";
            switch (type)
            {
                case LanguageType.Zhcn:
                    item = "itemzh_cn";

                    break;
                case LanguageType.Zhtw:
                    item = "itemzh_tw";

                    break;
                case LanguageType.Enus:
                    item = "enName";

                    break;
                case LanguageType.Japanese:
                    item = "japanese";
                    break;
            }

            if (item == "")
                return new Dictionary<string, string>();

            result = new Dictionary<string, string>();
            String sql;
            // Selects the id plus the chosen language column; dr[1] below refers to that language
            // column by position.
            sql = String.Format(@"select itemID,{0} from GenreId", item);
            DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            if (null != dt && dt.Rows.Count > 0)
            {
                string columns1 = "";
                foreach (DataRow dr in dt.Rows)
                {
                    columns1 = Common.GetValue<string>(dr["itemID"], string.Empty);
                    // The first row seen for an itemID wins, and later rows with the same itemID
                    // are skipped.
                    if (!result.ContainsKey(columns1))
                    {
                        result.Add(columns1, Common.GetValue<string>(dr[1], string.Empty));
                    }
                }
            }
            return result;
        }
        #endregion

        #region SoftInfo表的增删查
        /// <summary>
        /// Inserts the soft info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_soft_info(List<PackageInfo> listPackageInfo)
        {
            // Appends one INSERT per package and flushes every 100 statements as a single
            // ExecuteNoneQuery inside its own transaction; for example, 250 packages run as
            // batches of 100 and 100, then 50 in the trailing block. The result is true when err
            // is empty after the batches.
            bool result = true;
            IDbTransaction trans = null;
            try
            {
                int m_count = 0;
                string err = string.Empty;
                StringBuilder builder = new StringBuilder(1024);
                string sql_format = @"insert into SoftInfo (PackagePath,FileSize,LastModifyDate,Name,Version,Identifier,Description,AppIconUrl,AppleId,ArtistName,ArtistId,Genre,GenreId,ItemId,Price,MinimumOSVersion,UIDeviceFamily,PackageType,PurchaseDate,PinyinSort,CrackedInfo,ExecutableName,UrlSchemes,SoftWatchState,VersionNumber,StoreId,VersionId) VALUES
('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}','{25}','{26}');";
                foreach (PackageInfo packageInfo in listPackageInfo)
                {
                    // A VersionNumber of 0 is treated as not yet computed and is filled from the
                    // Version text through VersionFormation.FormatVersion; the new value is
                    // written back into the caller's PackageInfo.
                    if (packageInfo.VersionNumber == 0)
                    {
                        packageInfo.VersionNumber = VersionFormation.FormatVersion(packageInfo.Version);
                    }
                    m_count++;
                    // Every value is placed between quotes, numbers included. String fields pass
                    // through ReplaceSqlStr, dates use yyyy-MM-dd HH:mm:ss, UIDeviceFamily becomes
                    // 0 to 3 through AddFrom, and the other enums are stored as their integer
                    // values.
                    builder.Append(string.Format(sql_format,
                        SQLiteClass.ReplaceSqlStr(packageInfo.PackagePath),
                        (long)packageInfo.FileSize,
                        SQLiteClass.ReplaceSqlStr(packageInfo.LastModifyDate.ToString("yyyy-MM-dd HH:mm:ss")),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Name),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Version),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Identifier),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Description),
                        SQLiteClass.ReplaceSqlStr(packageInfo.AppIconUrl),
                        SQLiteClass.ReplaceSqlStr(packageInfo.AppleId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.ArtistName),
                        SQLiteClass.ReplaceSqlStr(packageInfo.ArtistId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Genre),
                        SQLiteClass.ReplaceSqlStr(packageInfo.GenreId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.ItemId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Price),
                        SQLiteClass.ReplaceSqlStr(packageInfo.MinimumOSVersion),
                        (int)AddFrom(packageInfo.UIDeviceFamily),
                        (int)packageInfo.PackageType,
                        SQLiteClass.ReplaceSqlStr(packageInfo.PurchaseDate.ToString("yyyy-MM-dd HH:mm:ss")),
                        SQLiteClass.ReplaceSqlStr(packageInfo.PinyinSort),
                        (int)packageInfo.CrackedInfo,
                        SQLiteClass.ReplaceSqlStr(packageInfo.ExecutableName),
                        SQLiteClass.ReplaceSqlStr(packageInfo.UrlSchemes),
                        (int)packageInfo.SoftWatchState,
                        packageInfo.VersionNumber,
                        SQLiteClass.ReplaceSqlStr(packageInfo.StoreId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.VersionId.ToString())

                        ));
                    // Every 100th statement flushes the builder; resetting m_count and
                    // builder.Length starts the next batch empty.
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                        m_count = 0;
                        builder.Length = 0;
                    }
                }
                // Flushes the remainder of fewer than 100 statements; with an empty list neither
                // block runs and err stays empty.
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                    trans.Commit();
                }
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
            }
            // Only the last transaction object is disposed here; earlier ones were committed and
            // then replaced in the variable.
            if (null != trans)
            {
                trans.Dispose();
            }
            // Writes each Identifier→ItemId pair to SKU_ITEM with replace into. This runs whether
            // or not the insert succeeded, and its outcome is not part of the return value.
            Update_SKU_ITEM(listPackageInfo, true);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_soft_info(PackageInfo info)
        {
            List<PackageInfo> _tmpdata = new List<PackageInfo>();
            _tmpdata.Add(info);
            return Insert_soft_info(_tmpdata);
        }

        /// <summary>
        /// Maps SoftInfo rows to PackageInfo objects keyed by lowercased PackagePath. A row that
        /// throws while being read is skipped, and when two rows' paths differ only in case, the
        /// first row kept wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Dictionary<string, PackageInfo> AddFrom(DataTable data)
        {
            Dictionary<string, PackageInfo> data_dict = new Dictionary<string, PackageInfo>();
            if (null != data && data.Rows.Count > 0)
            {
                foreach (DataRow dr in data.Rows)
                {
                    try
                    {
                        PackageInfo pinfo = new PackageInfo();
                        pinfo.PackagePath = Common.GetValue<string>(dr["PackagePath"], string.Empty);
                        pinfo.FileSize = Common.GetValue<long>(dr["FileSize"], 0);
                        pinfo.LastModifyDate = Common.GetValue<DateTime>(dr["LastModifyDate"], DateTime.MinValue);
                        // PackageType is derived from the path, not from the stored column:
                        // "D:\Apps\Game.IPA" lowercases to end in .ipa and becomes iPA, and any
                        // other ending becomes PXL.
                        if (pinfo.PackagePath.ToLower().EndsWith(".ipa"))
                        {
                            pinfo.PackageType = PackageType.iPA;
                        }
                        else
                        {
                            pinfo.PackageType = PackageType.PXL;
                        }
                        pinfo.PinyinSort = Common.GetValue<string>(dr["PinyinSort"], string.Empty);
                        pinfo.Name = Common.GetValue<string>(dr["Name"], string.Empty);
                        pinfo.Version = Common.GetValue<string>(dr["Version"], string.Empty);
                        pinfo.Identifier = Common.GetValue<string>(dr["Identifier"], string.Empty);
                        pinfo.Description = Common.GetValue<string>(dr["Description"], string.Empty);
                        pinfo.AppIconUrl = Common.GetValue<string>(dr["AppIconUrl"], string.Empty);
                        pinfo.AppleId = Common.GetValue<string>(dr["AppleId"], string.Empty);
                        pinfo.ArtistName = Common.GetValue<string>(dr["ArtistName"], string.Empty);
                        pinfo.ArtistId = Common.GetValue<string>(dr["ArtistId"], string.Empty);
                        pinfo.Genre = Common.GetValue<string>(dr["Genre"], string.Empty);
                        pinfo.GenreId = Common.GetValue<string>(dr["GenreId"], string.Empty);
                        pinfo.ItemId = Common.GetValue<string>(dr["ItemId"], string.Empty);
                        pinfo.Price = Common.GetValue<string>(dr["Price"], string.Empty);
                        pinfo.MinimumOSVersion = Common.GetValue<string>(dr["MinimumOSVersion"], string.Empty);
                        // UIDeviceFamily is stored as 0 to 3 and read back through the int
                        // overload of AddFrom; the -1 default maps to Unknow.
                        pinfo.UIDeviceFamily = AddFrom(Common.GetValue<int>(dr["UIDeviceFamily"], -1));
                        pinfo.PurchaseDate = Common.GetValue<DateTime>(dr["PurchaseDate"], DateTime.MinValue);
                        // These integer defaults match the table's column defaults: -1 for
                        // CrackedInfo and 1 for SoftWatchState.
                        pinfo.CrackedInfo = (CrakedInfo)Common.GetValue<int>(dr["CrackedInfo"], -1);
                        pinfo.ExecutableName = Common.GetValue<string>(dr["ExecutableName"], NOVALUE);
                        pinfo.UrlSchemes = Common.GetValue<string>(dr["UrlSchemes"], NOVALUE);
                        pinfo.SoftWatchState = (SoftWatchState)Common.GetValue<int>(dr["SoftWatchState"], 1);
                        pinfo.VersionNumber = Common.GetValue<long>(dr["VersionNumber"], 0);
                        pinfo.StoreId = Common.GetValue<string>(dr["StoreId"], NOVALUE);
                        pinfo.VersionId = Common.GetValue<int>(dr["VersionId"], -1);
                        if (!data_dict.ContainsKey(pinfo.PackagePath.ToLower()))
                        {
                            data_dict.Add(pinfo.PackagePath.ToLower(), pinfo);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return data_dict;
        }
        /// <summary>
        /// Gets all soft_info. 返回格式：Dictionary -->key为：PackagePath 值为：PackageInfo
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, PackageInfo> Get_AllSoft_info()
        {
            // Reads the whole table on the shared connection; an empty result yields an empty
            // dictionary from AddFrom.
            Dictionary<string, PackageInfo> data = new Dictionary<string, PackageInfo>();
            string sql = @"select * from SoftInfo";
            DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            data = AddFrom(dt);
            return data;

        }
        /// <summary>
        /// Gets all soft_info by state. 返回格式：Dictionary -->key为：PackagePath 值为：PackageInfo
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, PackageInfo> Get_AllSoft_info(SoftWatchState state)
        {
            // Builds a where clause with one SoftWatchState=n test for each flag set in state,
            // joined by or.
            Dictionary<string, PackageInfo> data = new Dictionary<string, PackageInfo>();
            string sql = @"select * from SoftInfo";
            sql += " where ";
            if ((state & SoftWatchState.FileNotExist) == SoftWatchState.FileNotExist)
            {
                sql += String.Format(@"SoftWatchState={0} or ", Convert.ToInt32(SoftWatchState.FileNotExist));
            }
            if ((state & SoftWatchState.FolderWatch) == SoftWatchState.FolderWatch)
            {
                sql += String.Format(@"SoftWatchState={0} or ", Convert.ToInt32(SoftWatchState.FolderWatch));
            }
            if ((state & SoftWatchState.UserAdd) == SoftWatchState.UserAdd)
            {
                sql += String.Format(@"SoftWatchState = {0} or ", Convert.ToInt32(SoftWatchState.UserAdd));
            }
            if ((state & SoftWatchState.UserRemove) == SoftWatchState.UserRemove)
            {
                sql += String.Format(@"SoftWatchState = {0} or ", Convert.ToInt32(SoftWatchState.UserRemove));
            }
            // TrimEnd treats "or " as a set of the characters o, r and space, and strips them from
            // the end. Since each clause ends in a digit, only the trailing " or " is removed:
            // with FolderWatch and UserAdd set, "...SoftWatchState=a or SoftWatchState = b or "
            // becomes "...SoftWatchState = b;".
            sql = sql.TrimEnd("or ".ToCharArray()) + ";";
            DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            data = AddFrom(dt);
            return data;
        }

        /// <summary>
        /// 获取用户移除的应用文件路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> Get_UserRemoveSoft_FilePaths()
        {
            List<string> list = new List<string>();
            // Selects only the rows marked UserRemove; Identifier is selected too, but only
            // PackagePath is used.
            string sql = string.Format(@"select Identifier,PackagePath from SoftInfo where SoftWatchState = {0}", Convert.ToInt32(SoftWatchState.UserRemove));
            DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        // Paths are lowercased and deduplicated through List.Contains, so paths
                        // that differ only in case collapse into one entry; empty paths are
                        // dropped.
                        string path_str = Common.GetValue<string>(dr["PackagePath"], string.Empty).ToLower();
                        if (path_str.Length > 0 && !list.Contains(path_str))
                        {
                            list.Add(path_str);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Maps each favorite's Identifier to its Path. Rows missing either value are skipped, and
        /// a repeated Identifier keeps the last row's path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Dictionary<string, string> GetAllFavourite()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            string sql = @"select * from SoftContainers where Type='Favorites'";

            DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        string iden_str = Common.GetValue<string>(dr["Identifier"], string.Empty);
                        string path_str = Common.GetValue<string>(dr["Path"], string.Empty);
                        if (iden_str.Length > 0 && path_str.Length > 0)
                        {
                            list[iden_str] = path_str;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Stored codes are Unknow 0, iPhone 1, iPad 2 and iPhoneAndiPad 3; any other enum value
        /// also gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int AddFrom(UIDeviceFamily state)
        {
            int result = 0;
            switch (state)
            {
                case UIDeviceFamily.Unknow:
                    result = 0;
                    break;
                case UIDeviceFamily.iPhone:
                    result = 1;
                    break;
                case UIDeviceFamily.iPad:
                    result = 2;
                    break;
                case UIDeviceFamily.iPhoneAndiPad:
                    result = 3;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Inverse of the mapping above: any number other than 1, 2 or 3, including the -1 read
        /// default, gives Unknow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        UIDeviceFamily AddFrom(int state)
        {
            UIDeviceFamily result = UIDeviceFamily.Unknow;
            switch (state)
            {
                case 1:
                    result = UIDeviceFamily.iPhone;
                    break;
                case 2:
                    result = UIDeviceFamily.iPad;
                    break;
                case 3:
                    result = UIDeviceFamily.iPhoneAndiPad;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Updates the soft info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update_soft_info(List<PackageInfo> listPackageInfo)
        {
            // Uses the same batching of 100 statements per transaction, the same column list and
            // the same value formatting as Insert_soft_info, so both must change together when the
            // SoftInfo columns change. A batch that leaves err non-empty is logged through
            // Common.LogException together with its full SQL text, and the last transaction is
            // disposed inside the try.
            bool result = true;
            IDbTransaction trans = null;
            try
            {
                int m_count = 0;
                string err = string.Empty;
                StringBuilder builder = new StringBuilder(1024);
                string sql_format = @"Insert Into [SoftInfo] (PackagePath,FileSize,LastModifyDate,Name,Version,Identifier,Description,AppIconUrl,AppleId,ArtistName,ArtistId,Genre,GenreId,ItemId,Price,MinimumOSVersion,UIDeviceFamily,PackageType,PurchaseDate,PinyinSort,CrackedInfo,ExecutableName,UrlSchemes,SoftWatchState,VersionNumber,StoreId,VersionId) VALUES
('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}','{25}','{26}');";
                foreach (PackageInfo packageInfo in listPackageInfo)
                {
                    if (packageInfo.VersionNumber == 0)
                    {
                        packageInfo.VersionNumber = VersionFormation.FormatVersion(packageInfo.Version);
                    }
                    m_count++;
                    builder.Append(string.Format(sql_format,
                        SQLiteClass.ReplaceSqlStr(packageInfo.PackagePath),
                        (long)packageInfo.FileSize,
                        SQLiteClass.ReplaceSqlStr(packageInfo.LastModifyDate.ToString("yyyy-MM-dd HH:mm:ss")),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Name),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Version),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Identifier),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Description),
                        SQLiteClass.ReplaceSqlStr(packageInfo.AppIconUrl),
                        SQLiteClass.ReplaceSqlStr(packageInfo.AppleId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.ArtistName),
                        SQLiteClass.ReplaceSqlStr(packageInfo.ArtistId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Genre),
                        SQLiteClass.ReplaceSqlStr(packageInfo.GenreId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.ItemId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.Price),
                        SQLiteClass.ReplaceSqlStr(packageInfo.MinimumOSVersion),
                        (int)AddFrom(packageInfo.UIDeviceFamily),
                        (int)packageInfo.PackageType,
                        SQLiteClass.ReplaceSqlStr(packageInfo.PurchaseDate.ToString("yyyy-MM-dd HH:mm:ss")),
                        SQLiteClass.ReplaceSqlStr(packageInfo.PinyinSort),
                        (int)packageInfo.CrackedInfo,
                        SQLiteClass.ReplaceSqlStr(packageInfo.ExecutableName),
                        SQLiteClass.ReplaceSqlStr(packageInfo.UrlSchemes),
                        (int)packageInfo.SoftWatchState,
                        packageInfo.VersionNumber,
                        SQLiteClass.ReplaceSqlStr(packageInfo.StoreId),
                        SQLiteClass.ReplaceSqlStr(packageInfo.VersionId.ToString())
                        ));
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                        // Each of the two logging sites uses its own tag string, so the log shows
                        // which batch failed.
                        if (err.Length > 0)
                        {
                            trans.Rollback();
                            Common.LogException("1-exception-5;" + err + ";" + builder.ToString());
                        }
                        m_count = 0;
                        builder.Length = 0;
                    }
                }
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                    trans.Commit();
                    if (err.Length > 0)
                    {
                        trans.Rollback();
                        Common.LogException("1-exception-6" + err + ";" + builder.ToString());
                    }
                }
                result = string.IsNullOrEmpty(err);
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
            catch
            {
            }
            // As in Insert_soft_info, SKU_ITEM is written with replace into afterwards, whatever
            // this method's outcome.
            Update_SKU_ITEM(listPackageInfo, true);
            return result;
        }

        /// <summary>
        /// Updates the soft info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update_soft_info(PackageInfo info)
        {
            List<PackageInfo> _tmpdata = new List<PackageInfo>();
            _tmpdata.Add(info);
            return Update_soft_info(_tmpdata);
        }

        /// <summary>
        /// Updates the SKU ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Update_SKU_ITEM(List<PackageInfo> listPackageInfo, bool flag)
        {
            // Collects Identifier→ItemId pairs; a later package with the same Identifier
            // overwrites the earlier one, and a null Identifier makes the indexer throw, with
            // nothing here to catch it. flag true writes the pairs through replace into, false
            // through plain insert.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (PackageInfo packageInfo in listPackageInfo)
            {
                dict[packageInfo.Identifier] = packageInfo.ItemId;
            }
            if (flag)
            {
                return Update_SKU_ITEM(dict);
            }
            return Insert_SKU_ITEM(dict);

        }

        /// <summary>
        /// Updates the state of the soft info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update_SoftInfo_Status(SoftWatchState state, string filePath)
        {
            List<String> list = new List<string>();
            list.Add(filePath);
            return Update_SoftInfo_Status(state, list);
        }

        /// <summary>
        /// Updates the state of the soft info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update_SoftInfo_Status(SoftWatchState state, List<String> lstPaths)
        {
            // Sets SoftWatchState for each listed path with UPDATE statements in batches of 100.
            // The WHERE clause uses SQLite's default case-sensitive '=', so a path must match the
            // stored PackagePath text exactly. An exception is logged along with the whole path
            // list, and the result then stays false.
            bool result = false;
            IDbTransaction trans = null;
            try
            {
                string err = string.Empty;
                string sql_format = "update SoftInfo set SoftWatchState={0} where PackagePath='{1}';";
                StringBuilder builder = new StringBuilder();
                int m_count = 0;
                foreach (String filepath in lstPaths)
                {
                    m_count++;
                    // Paths are escaped with SQLiteClass.ReplaceSqlStr here, while the other methods
                    // use SQLiteClass.ReplaceSqlStr.
                    builder.Append(string.Format(sql_format, Convert.ToInt32(state), SQLiteClass.ReplaceSqlStr(filepath)));
                    // Flushes each full batch of 100; when err comes back non-empty, the batch's
                    // SQL is logged under this site's tag.
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, null, ref err);
                        trans.Commit();
                        if (err.Length > 0)
                        {
                            trans.Rollback();
                            Common.LogException("1-exception-1;" + err + ";" + builder.ToString());
                        }
                        m_count = 0;
                        builder.Length = 0;
                    }

                }
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, null, ref err);
                    trans.Commit();
                    if (err.Length > 0)
                    {
                        trans.Rollback();
                        Common.LogException("1-exception-2;" + err + ";" + builder.ToString());
                    }
                }
                result = string.IsNullOrEmpty(err);
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
            catch (Exception ex)
            {
                Common.LogException(ex.ToString() + ";paths:" + string.Join(";", lstPaths.ToArray()), "Update_SoftInfo_Status");
            }
            return result;
        }
        #endregion

        #region 收藏夹相关
        /// <summary>
        /// Gets the SKU_ITEM map of sku to itemID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> Get_SKU_ITEM()
        {
            // Reads every sku→itemID pair and skips rows where either value is empty; if an
            // exception occurs, whatever was collected so far is returned.
            Dictionary<string, string> list = new Dictionary<string, string>();
            try
            {
                string sql = @"select * from SKU_ITEM";
                DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
                if (null != dt && dt.Rows.Count > 0)
                {
                    string sku_str = "";
                    string itemID = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        sku_str = Common.GetValue<string>(dr["sku"], string.Empty);
                        itemID = Common.GetValue<string>(dr["itemID"], string.Empty);
                        if (sku_str.Length > 0 && itemID.Length > 0)
                        {
                            list[sku_str] = itemID;
                        }
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// Inserts the SKU_ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_SKU_ITEM(string sku, string itemID)
        {
            // A null sku makes Dictionary.Add throw before any SQL runs.
            Dictionary<string, string> list = new Dictionary<string, string>();
            list.Add(sku, itemID);
            return Insert_SKU_ITEM(list);
        }
        /// <summary>
        /// Inserts the SKU_ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_SKU_ITEM(Dictionary<string, string> dict)
        {
            // Values that are empty or the text "0" are skipped, so a package whose ItemId is "0"
            // writes nothing. The remaining pairs go out as plain inserts in batches of 100, and
            // an sku that is already present fails on the primary key.
            bool result = true;
            IDbTransaction trans = null;
            try
            {
                int m_count = 0;
                string err = string.Empty;
                StringBuilder builder = new StringBuilder(1024);
                string sql_format = @"insert into SKU_ITEM (sku,itemID) VALUES ('{0}','{1}');";
                foreach (KeyValuePair<string, string> kv in dict)
                {
                    if (string.IsNullOrEmpty(kv.Value) || kv.Value == "0")
                    {
                        continue;
                    }
                    m_count++;
                    builder.Append(string.Format(sql_format,
                        SQLiteClass.ReplaceSqlStr(kv.Key),
                        SQLiteClass.ReplaceSqlStr(kv.Value)));
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                        m_count = 0;
                        builder.Length = 0;
                    }
                }
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                    trans.Commit();
                }
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Updates the SKU_ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update_SKU_ITEM(string sku, string itemID)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            list.Add(sku, itemID);
            return Update_SKU_ITEM(list);
        }

        /// <summary>
        /// Updates the SKU_ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update_SKU_ITEM(Dictionary<string, string> dict)
        {
            // Uses the same filtering and batching as Insert_SKU_ITEM, but replace into removes
            // any row with the same sku before inserting, so an existing sku receives the new
            // itemID instead of failing.
            bool result = true;
            IDbTransaction trans = null;
            try
            {
                int m_count = 0;
                string err = string.Empty;
                StringBuilder builder = new StringBuilder(1024);
                string sql_format = @"replace into SKU_ITEM (sku,itemID) VALUES ('{0}','{1}');";
                foreach (KeyValuePair<string, string> kv in dict)
                {
                    if (string.IsNullOrEmpty(kv.Value) || kv.Value == "0")
                    {
                        continue;
                    }
                    m_count++;
                    builder.Append(string.Format(sql_format,
                        SQLiteClass.ReplaceSqlStr(kv.Key),
                        SQLiteClass.ReplaceSqlStr(kv.Value)));
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                        m_count = 0;
                        builder.Length = 0;
                    }
                }
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                    trans.Commit();
                }
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Deletes the SKU ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Delete_SKU_ITEM(string sku)
        {
            List<string> list = new List<string>();
            list.Add(sku);
            return Delete_SKU_ITEM(list);
        }

        /// <summary>
        /// Deletes the SKU ITEM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Delete_SKU_ITEM(List<string> list)
        {
            // Deletes by exact sku in batches of 100; an sku that has no row deletes nothing.
            bool result = true;
            IDbTransaction trans = null;
            try
            {
                int m_count = 0;
                string err = string.Empty;
                StringBuilder builder = new StringBuilder(1024);
                string sql_format = @"delete from SKU_ITEM where sku='{0}';";
                foreach (string sku in list)
                {
                    m_count++;
                    builder.Append(string.Format(sql_format, SQLiteClass.ReplaceSqlStr(sku)));
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                        m_count = 0;
                        builder.Length = 0;
                    }
                }
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                    trans.Commit();
                }
                result = string.IsNullOrEmpty(err);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Get all favourite path strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetAllFavouritePaths()
        {
            // Merges two sources into one list of lowercased, deduplicated paths: first the Path
            // of favorite rows that have a non-empty Identifier, then the PackagePath of SoftInfo
            // rows marked UserAdd. Deduplication uses List.Contains, so its cost grows with the
            // square of the result size.
            List<string> list = new List<string>();
            string sql = string.Format(@"select * from SoftContainers where Type='Favorites'");

            DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        string iden_str = Common.GetValue<string>(dr["Identifier"], string.Empty);
                        // Favorite rows without an Identifier are left out of this list even when
                        // they carry a Path.
                        if (iden_str.Length == 0)
                        {
                            continue;
                        }
                        string path_str = Common.GetValue<string>(dr["Path"], string.Empty).ToLower();
                        if (path_str.Length > 0 && !list.Contains(path_str))
                        {
                            list.Add(path_str);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                dt.Clear();
                dt = null;
            }
            sql = string.Format(@"select * from SoftInfo where SoftWatchState={0}", (int)SoftWatchState.UserAdd);

            dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        string path_str = Common.GetValue<string>(dr["PackagePath"], string.Empty).ToLower();
                        if (path_str.Length > 0 && !list.Contains(path_str))
                        {
                            list.Add(path_str);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                dt.Clear();
                dt = null;
            }
            return list;
        }

        /// <summary>
        /// Get all favourite identifier strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetAllFavouriteIdentifier()
        {
            // Returns favorite identifiers lowercased and deduplicated; empty identifiers are
            // dropped.
            List<string> list = new List<string>();
            string sql = string.Format(@"select * from SoftContainers where Type='Favorites'");

            DataTable dt = SQLiteClass.ExecuteSQL(sql, sQLiteConnection);
            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        string path_str = Common.GetValue<string>(dr["Identifier"], string.Empty).ToLower();
                        if (path_str.Length > 0 && !list.Contains(path_str))
                        {
                            list.Add(path_str);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Adds to favourite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Add2Favourite(PackageInfo pinfo)
        {
            // The temporary list takes the clearing done by the list overload, so nothing the
            // caller holds is emptied.
            List<PackageInfo> _tmpdata = new List<PackageInfo>();
            _tmpdata.Add(pinfo);
            return Add2Favourite(_tmpdata);
        }
        /// <summary>
        /// Adds to favourite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Add2Favourite(List<PackageInfo> list)
        {
            // Packages that have an Identifier are written with replace into; those with an empty
            // Identifier are set aside and later written with insert or ignore, keyed by their
            // path. Both passes use batches of 100 in separate transactions, and when the second
            // pass runs, result reflects err after it.
            bool result = true;
            IDbTransaction trans = null;
            List<KeyValuePair<string, string>> lstDirectory = new List<KeyValuePair<string, string>>();
            try
            {
                int m_count = 0;
                string err = string.Empty;
                StringBuilder builder = new StringBuilder(1024);
                string sql_format = @"replace into SoftContainers (Identifier,Path,Type) VALUES ('{0}','{1}','Favorites');";
                foreach (PackageInfo pinfo in list)
                {
                    if (pinfo.Identifier.Length == 0)
                    {
                        lstDirectory.Add(new KeyValuePair<string, string>(pinfo.Identifier, pinfo.PackagePath));
                        continue;
                    }
                    m_count++;
                    builder.Append(string.Format(sql_format,
                        SQLiteClass.ReplaceSqlStr(pinfo.Identifier),
                        SQLiteClass.ReplaceSqlStr(pinfo.PackagePath)));
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                        m_count = 0;
                        builder.Length = 0;
                    }
                }
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                    trans.Commit();
                }
                result = string.IsNullOrEmpty(err);

                if (lstDirectory.Count > 0)
                {
                    // insert or ignore leaves an existing row that conflicts on a unique column
                    // untouched instead of failing the batch.
                    sql_format = @"insert or ignore into SoftContainers (Type,Identifier,Path) VALUES ('Favorites','{0}','{1}');";
                    foreach (KeyValuePair<string, string> item in lstDirectory)
                    {
                        m_count++;
                        builder.Append(string.Format(sql_format,
                            SQLiteClass.ReplaceSqlStr(item.Key),
                            SQLiteClass.ReplaceSqlStr(item.Value)));
                        if (m_count == 100)
                        {
                            trans = sQLiteConnection.BeginTransaction();
                            SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                            trans.Commit();
                            m_count = 0;
                            builder.Length = 0;
                        }
                    }
                    if (m_count > 0)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                    }
                    result = string.IsNullOrEmpty(err);
                }

            }
            catch
            {
            }
            // Clears the caller's list, so callers must not rely on its contents after this call;
            // setting the locals to null has no effect outside the method.
            list.Clear();
			list = null;
            lstDirectory.Clear();
			lstDirectory = null;
            return result;
        }

        /// <summary>
        /// Removes from favourite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveFromFavourite(List<PackageInfo> list)
        {
            // Deletes favorite rows by Identifier, or by Path for packages whose Identifier is
            // empty, in batches of 100. Every delete also requires Type='Favorites', so other rows
            // in SoftContainers are never touched.
            bool result = true;
            IDbTransaction trans = null;
            List<string> lstDirectory = new List<string>();
            try
            {
                int m_count = 0;
                string err = string.Empty;
                StringBuilder builder = new StringBuilder(1024);
                string sql_format = @"delete from SoftContainers where Identifier='{0}' and Type='Favorites';";
                foreach (PackageInfo pinfo in list)
                {
                    if (pinfo.Identifier.Length == 0)
                    {
                        lstDirectory.Add(pinfo.PackagePath);
                        continue;
                    }
                    m_count++;
                    builder.Append(string.Format(sql_format, SQLiteClass.ReplaceSqlStr(pinfo.Identifier)));
                    if (m_count == 100)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                        m_count = 0;
                        builder.Length = 0;
                    }
                }
                if (m_count > 0)
                {
                    trans = sQLiteConnection.BeginTransaction();
                    SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                    trans.Commit();
                }
                result = string.IsNullOrEmpty(err);

                if (lstDirectory.Count > 0)
                {
                    sql_format = @"delete from SoftContainers where Type='Favorites' and Path='{0}';";
                    foreach (string item in lstDirectory)
                    {
                        m_count++;
                        builder.Append(string.Format(sql_format, SQLiteClass.ReplaceSqlStr(item)));
                        if (m_count == 100)
                        {
                            trans = sQLiteConnection.BeginTransaction();
                            SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                            trans.Commit();
                            m_count = 0;
                            builder.Length = 0;
                        }
                    }
                    if (m_count > 0)
                    {
                        trans = sQLiteConnection.BeginTransaction();
                        SQLiteClass.ExecuteNoneQuery(builder.ToString(), sQLiteConnection, null, trans, ref err);
                        trans.Commit();
                    }
                    result = string.IsNullOrEmpty(err);
                }
            }
            catch
            {
            }
            // As in Add2Favourite, the caller's list comes back empty.
            list.Clear();
			list = null;
            lstDirectory.Clear();
			lstDirectory = null;
            return result;
        }
        /// <summary>
        /// Removes from favourite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveFromFavourite(PackageInfo pinfo)
        {
            // The temporary list takes the clearing done by the list overload, leaving the
            // caller's own list unaffected.
            List<PackageInfo> _tmpdata = new List<PackageInfo>();
            _tmpdata.Add(pinfo);
            return RemoveFromFavourite(_tmpdata);
        }
        #endregion
    }
    #endregion
}
