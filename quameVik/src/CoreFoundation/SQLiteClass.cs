/*
 * Static helpers that run SQL text against a caller-supplied SQLite connection. Queries come back
 * as a filled DataTable or an open reader, and non-query statements return the row count reported
 * by the command. Errors are caught and reported through a ref message plus a null or -1 result
 * instead of being thrown. CreateConnection hands back an already opened connection, or null if
 * opening fails.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation
{
	public class SQLiteClass
	{
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Brien
		/// becomes O''Brien; null or empty input gives an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReplaceSqlStr(string sql)
		{
			if (string.IsNullOrEmpty(sql))
			{
				return string.Empty;
			}
			return sql.Replace("'", "''");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CheckExistData(string sql, SQLiteConnection conn, ref string errMsg)
		{
			DataTable table = ExecuteSQL(sql, conn, ref errMsg);
			// A failed query and an empty result both give false; only errMsg tells them apart.
			if (table == null)
			{
				return false;
			}
			if (table.Rows.Count > 0)
			{
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable ExecuteSQL(string sql, SQLiteConnection conn)
		{
			string s = string.Empty;
			// The error text is discarded, so a null table is the caller's only sign of failure.
			return ExecuteSQL(sql, conn, ref s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable ExecuteSQL(string sql, SQLiteConnection conn, ref string errMsg)
		{
			SQLiteDataAdapter adapter = null;
			DataTable dt = new DataTable();
			try
			{
				adapter = new SQLiteDataAdapter(sql, conn);
				adapter.Fill(dt);
			}
			catch (Exception ex)
			{
				// errMsg is written only here, so on success it keeps whatever the caller passed
				// in.
				errMsg = ex.Message;
				dt = null;
			}
			finally
			{
				if (adapter != null)
				{
					adapter.Dispose();
				}
			}
			return dt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SQLiteConnection CreateConnection(string connectionString)
		{
			SQLiteConnection conn = null;
			try
			{
				conn = new SQLiteConnection(connectionString);
				conn.Open();
			}
			catch
			{
				try
				{
					if ((conn != null) && (conn.State == ConnectionState.Open))
					{
						conn.Close();
					}
				}
				catch
				{
				}
				// Any failure, including a malformed connection string, yields null, so callers
				// must check before use.
				conn = null;
			}
			return conn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SQLiteConnection CreateConnectionFromFile(string dbFile)
		{
			return CreateConnection(string.Format("Data Source={0}", dbFile));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDataReader ExecuteReader(string sql, SQLiteConnection conn, ref string errMsg)
		{
			SQLiteCommand cmd = null;
			IDataReader reader = null;
			try
			{
				cmd = conn.CreateCommand();
				cmd.CommandText = sql;
				// The caller owns the returned reader and must close it.
				reader = cmd.ExecuteReader();
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				reader = null;
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			return reader;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ExecuteNoneQuery(string sql, SQLiteConnection conn)
		{
			string s = string.Empty;
			// Runs with no parameters or transaction and drops the error text, leaving -1 as the
			// only failure sign.
			return ExecuteNoneQuery(sql, conn, null, null, ref s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ExecuteNoneQuery(string sql, SQLiteConnection conn, 
			SQLiteParameter[] paras, IDbTransaction transaction, ref string errMsg)
		{
			int ret = 0;
			SQLiteCommand cmd = null;
			try
			{
				cmd = conn.CreateCommand();
				cmd.CommandText = sql;
				if ((paras != null) && (paras.Length > 0))
				{
					foreach(SQLiteParameter s in paras)
					{
						cmd.Parameters.Add(s);
					}
				}
				if (transaction != null)
				{
					// The transaction must be a SQLiteTransaction; any other type makes this cast
					// throw, which is caught and reported as -1.
					cmd.Transaction = (SQLiteTransaction)transaction;
				}
				ret = cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ret = -1;
				errMsg = ex.Message;
			}
			finally
			{
				if (cmd != null)
				{
					((IDisposable)cmd).Dispose();
				}
			}
			return ret;
		}

	}
}
