/*
 * Static helpers over System.Data.SQLite that open connections and run queries, readers and
 * non-query commands against a connection the caller supplies. Failures are not thrown. They come
 * back as a null result or -1, with the exception message written to a ref errMsg where one is
 * offered. The short overloads discard that message, so their callers can only see that something
 * failed.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace quameVik.CoreFoundation
{
    public class SQLiteClass3
    {
        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien. Null or empty input gives an empty string.
        /// </summary>
        public static string ReplaceSqlStr(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return string.Empty;
            }
            return sql.Replace("'", "''");
        }

        /// <summary>
        /// Returns false both when the query fails and when it returns no rows. Only errMsg tells
        /// the two cases apart.
        /// </summary>
        public static bool CheckExistData(string sql, SQLiteConnection conn, ref string errMsg)
        {
            DataTable dataTable = SQLiteClass3.ExecuteSQL(sql, conn, ref errMsg);
            if (dataTable == null)
            {
                return false;
            }
            if (dataTable.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static DataTable ExecuteSQL(string sql, SQLiteConnection conn)
        {
            string text = string.Empty;
            return SQLiteClass3.ExecuteSQL(sql, conn, ref text);
        }

        /// <summary>
        /// Buffers the whole result into a new DataTable. If the fill throws, the method returns
        /// null rather than a partly filled table. The adapter is disposed on both paths.
        /// </summary>
        public static DataTable ExecuteSQL(string sql, SQLiteConnection conn, ref string errMsg)
        {
            SQLiteDataAdapter sQLiteDataAdapter = null;
            DataTable dataTable = new DataTable();

            try
            {
                sQLiteDataAdapter = new SQLiteDataAdapter(sql, conn);
                sQLiteDataAdapter.Fill(dataTable);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                dataTable = null;
            }
            finally
            {
                if (sQLiteDataAdapter != null)
                {
                    sQLiteDataAdapter.Dispose();
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Returns an opened connection, or null if construction or Open throws. The caller owns
        /// the returned connection and must close it.
        /// </summary>
        public static SQLiteConnection CreateConnection(string connectionString)
        {
            SQLiteConnection sQLiteConnection = null;
            try
            {
                sQLiteConnection = new SQLiteConnection(connectionString);
                sQLiteConnection.Open();
            }
            catch
            {
                // Best-effort close of a half-opened connection. Any error from the close is
                // ignored so that null is still returned.
                try
                {
                    if (sQLiteConnection != null && sQLiteConnection.State == ConnectionState.Open)
                    {
                        sQLiteConnection.Close();
                    }
                }
                catch
                {
                }
                sQLiteConnection = null;
            }
            return sQLiteConnection;
        }

        public static SQLiteConnection CreateConnectionFromFile(string dbFile)
        {
            return SQLiteClass3.CreateConnection(string.Format("Data Source={0};Version=3;", dbFile));
        }

        /// <summary>
        /// On success the result is the reader from ExecuteReader, which the caller must dispose.
        /// On failure it is null with errMsg set.
        /// </summary>
        public static IDataReader ExecuteReader(string sql, SQLiteConnection conn, ref string errMsg)
        {
            SQLiteCommand sQLiteCommand = null;
            IDataReader result = null;

            try
            {
                sQLiteCommand = conn.CreateCommand();
                sQLiteCommand.CommandText = sql;
                result = sQLiteCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                result = null;
            }
            finally
            {
                if (sQLiteCommand != null)
                {
                    sQLiteCommand.Dispose();
                }
            }
            return result;
        }

        public static int ExecuteNoneQuery(string sql, SQLiteConnection conn)
        {
            string text = string.Empty;
            return SQLiteClass3.ExecuteNoneQuery(sql, conn, null, null, ref text);
        }

        /// <summary>
        /// Returns 0 without touching the connection when sql is null or empty, -1 on any
        /// exception, and otherwise the affected-row count that ExecuteNonQuery reports.
        /// </summary>
        public static int ExecuteNoneQuery(string sql, SQLiteConnection conn, SQLiteParameter[] paras, SQLiteTransaction transaction, ref string errMsg)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return 0;
            }

            int num = 0;
            SQLiteCommand sQLiteCommand = null;
            try
            {
                sQLiteCommand = conn.CreateCommand();
                sQLiteCommand.CommandText = sql;
                // Parameters are added in array order. A null or empty array adds none.
                if (paras != null && paras.Length > 0)
                {
                    SQLiteParameter[] array = paras;
                    for (int i = 0; i < array.Length; i++)
                    {
                        SQLiteParameter value = array[i];
                        sQLiteCommand.Parameters.Add(value);
                    }
                }
                // Enlists the command in the caller's transaction. Commit or rollback stays with
                // the caller.
                if (transaction != null)
                {
                    sQLiteCommand.Transaction = transaction;
                }
                num = sQLiteCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                num = -1;
                errMsg = ex.Message;
            }
            finally
            {
                if (sQLiteCommand != null)
                {
                    sQLiteCommand.Dispose();
                }
            }
            return num;
        }
    }
}
