/*
 * Keeps a single process-wide table of version and usage records, keyed by the Key column, that is
 * loaded from and saved to the file at Folder.CrashLogPCInfo. The first GetInstanse call builds
 * the instance, and its constructor loads the file or starts an empty table with a fixed
 * ten-column schema. A file without the FunctionMapping column is copied row by row into a fresh
 * table with that column. Two reserved keys hold one upload-time row and one last-use row, which
 * the Add and Get methods find by scanning the rows. Changes stay in memory until Save writes them
 * back, and Clear empties the table and deletes the file.
 */
using quameVik.CoreFoundation;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace quameVik.CoreFoundation;

public class tbVersionInfoCache
{
    /// <summary>
    /// The only store behind every read and write; rows are added, edited and removed in place.
    /// </summary>
    private DataTable dtDatas;
    
    private string fileLog = "";
    
    private static tbVersionInfoCache s_instance = null;
    
    /// <summary>
    /// One lock guards both singleton creation and every table change, so the constructor's
    /// AddCacheData calls take the same lock again while GetInstanse holds it; this works because
    /// C# lock is reentrant on one thread.
    /// </summary>
    private static readonly object objLock = new object();
    
    /// <summary>
    /// Reserved Key value for the row whose startTime holds the last upload time.
    /// </summary>
    public string UPLOADTIMEKEY = "WODETELEPHONE";
    
    /// <summary>
    /// Reserved Key value for the row holding the last run count and function-mapping text.
    /// </summary>
    public string SOFTUSESTATEKEY = "ZHANWEISHOUJIHAOMA";
    
    /// <summary>
    /// Builds a new entity list on each read, so editing the returned objects never changes the
    /// table.
    /// </summary>
    public List<tbVersionInfo> Datas
    {
        get
        {
            return this.ConvertToEntityFromDataTable(this.dtDatas);
        }
    }

    /// <summary>
    /// Double-checked creation: the outer null test skips the lock once the instance exists, and
    /// the inner test stops a second thread that waited on the lock from building another one.
    /// </summary>
    public static tbVersionInfoCache GetInstanse()
    {
        if (s_instance == null)
        {
            lock (objLock)
            {
                if (s_instance == null)
                {
                    s_instance = new tbVersionInfoCache(Folder.CrashLogPCInfo);
                }
            }
        }
        return s_instance;
    }
    
    private tbVersionInfoCache(string fileLog)
    {
        this.fileLog = fileLog;
        this.PrepareCache();
    }
    
    private void PrepareCache()
    {
        if (File.Exists(this.fileLog))
        {
            try
            {
                DataTable dataTable = Common.Deserialize<DataTable>(this.fileLog);
                // A file is used only if it has rows and a Soft91Status column; otherwise the code
                // falls through to an empty table, and the file is overwritten on the next Save
                // that has rows.
                if (dataTable != null && dataTable.Rows.Count > 0 && dataTable.Columns.Contains("Soft91Status"))
                {
                    if (dataTable.Columns.Contains("FunctionMapping"))
                    {
                        this.dtDatas = dataTable;
                    }
                    else
                    {
                        this.InitDataTable();
                        List<tbVersionInfo> datas = this.ConvertToEntityFromDataTable(dataTable);
                        
                        int num = 0;
                        while (num < datas.Count)
                        {
                            this.AddCacheData(datas[num]);
                            num++;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        // Also covers a deserialize exception, which the catch above swallows, so dtDatas is never
        // null after construction.
        if (this.dtDatas == null)
        {
            this.InitDataTable();
        }
    }
    
    private void InitDataTable()
    {
        this.dtDatas = new DataTable();
        this.dtDatas.Columns.Add("mac", Type.GetType("System.String"));
        this.dtDatas.Columns.Add("softId", Type.GetType("System.Int32"));
        this.dtDatas.Columns.Add("Key", Type.GetType("System.String"));
        this.dtDatas.Columns.Add("Version", Type.GetType("System.String"));
        this.dtDatas.Columns.Add("osType", Type.GetType("System.String"));
        this.dtDatas.Columns.Add("uid", Type.GetType("System.Int32"));
        this.dtDatas.Columns.Add("startTime", Type.GetType("System.DateTime"));
        this.dtDatas.Columns.Add("runTimes", Type.GetType("System.Int32"));
        this.dtDatas.Columns.Add("Soft91Status", Type.GetType("System.Int32"));
        this.dtDatas.Columns.Add("FunctionMapping", Type.GetType("System.String"));
    }
    
    public void AddUploadTime(DateTime time)
    {
        tbVersionInfo tbVersionInfo = new tbVersionInfo();
        tbVersionInfo.Key = UPLOADTIMEKEY;
        tbVersionInfo.startTime = time;
        // When no matching row gives a date, a new row is appended; otherwise the first row whose
        // Key matches UPLOADTIMEKEY, ignoring case, gets the new time.
        if (GetUploadTime() == DateTime.MinValue)
        {
            AddCacheData(tbVersionInfo);
        }
        else
        {
            lock (objLock)
            {
                try
                {
                    foreach (DataRow dataRow in this.dtDatas.Rows)
                    {
                        if (string.Concat(dataRow["Key"], "").ToString().ToLower() == UPLOADTIMEKEY.ToLower())
                        {
                            dataRow["startTime"] = time;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
    
    public DateTime GetUploadTime()
    {
        DateTime result = DateTime.MinValue;
        // Reads under objLock, so the rows cannot change while they are enumerated.
        lock (objLock)
        {
            foreach (DataRow dataRow in this.dtDatas.Rows)
            {
                // Matches the key exactly, while the write methods compare lowercase forms.
                if (Common.GetValue<string>(dataRow["Key"], "") == UPLOADTIMEKEY)
                {
                    result = Common.GetValue<DateTime>(dataRow["startTime"], DateTime.MinValue);
                    break;
                }
            }
        }
        return result;
    }
    
    /// <summary>
    /// Updates the first last-use row, ignoring case, or adds one when none exists; the entity
    /// built here is used only in that second case.
    /// </summary>
    public void AddLastSoftUseState(int runTime)
    {
        // Reads the current function-usage text before taking objLock, and stores it with the run
        // count.
        string value = FunctionMapping.GetInstanse().FunctionUsed;
        tbVersionInfo tbVersionInfo = new tbVersionInfo();
        tbVersionInfo.Key = SOFTUSESTATEKEY;
        tbVersionInfo.runTimes = runTime;
        tbVersionInfo.FunctionMapping = value;
        lock (objLock)
        {
            bool flag = false;
            try
            {
                foreach (DataRow dataRow in this.dtDatas.Rows)
                {
                    if (string.Concat(dataRow["Key"], "").ToString().ToLower() == this.SOFTUSESTATEKEY.ToLower())
                    {
                        dataRow["runTimes"] = runTime;
                        dataRow["FunctionMapping"] = value;
                        flag = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            // flag stays false both when no row matched and when the loop threw, so either case
            // appends a new row.
            if (!flag)
            {
                AddCacheData(tbVersionInfo);
            }
        }
    }
    
    /// <summary>
    /// The ref arguments keep the caller's values when no row has the exact SOFTUSESTATEKEY. When a
    /// row is found, -1 and "" are the fallbacks passed to GetValue.
    /// </summary>
    public void GetLastSoftUseState(ref int runTime, ref string functionMapping)
    {
        lock (objLock)
        {
            foreach (DataRow dataRow in this.dtDatas.Rows)
            {
                if (Common.GetValue<string>(dataRow["Key"], "") == this.SOFTUSESTATEKEY)
                {
                    runTime = Common.GetValue<int>(dataRow["runTimes"], -1);
                    functionMapping = Common.GetValue<string>(dataRow["FunctionMapping"], "");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Copies every entity field into a new row. Any failure, such as a value the column type
    /// rejects, is swallowed and no row is added.
    /// </summary>
    public void AddCacheData(tbVersionInfo info)
    {
        lock (objLock)
        {
            try
            {
                DataRow dataRow = this.dtDatas.NewRow();
                dataRow["Key"] = info.Key;
                dataRow["softId"] = info.softId;
                dataRow["mac"] = info.mac;
                dataRow["Version"] = info.Version;
                dataRow["osType"] = info.osType;
                dataRow["uid"] = info.uid;
                dataRow["startTime"] = info.startTime;
                dataRow["runTimes"] = info.runTimes;
                dataRow["Soft91Status"] = info.Soft91Status;
                dataRow["FunctionMapping"] = info.FunctionMapping;
                this.dtDatas.Rows.Add(dataRow);
            }
            catch (Exception)
            {
            }
        }
    }
    
    /// <summary>
    /// Removes only the first row whose Key matches, ignoring case. The break right after Remove
    /// stops the foreach from going on over the changed collection. It returns true whether or not
    /// a row was removed.
    /// </summary>
    public bool RemoveCacheData(string key)
    {
        lock (objLock)
        {
            try
            {
                foreach (DataRow dataRow in this.dtDatas.Rows)
                {
                    if (string.Concat(dataRow["Key"], "").ToString().ToLower() == key.ToLower())
                    {
                        this.dtDatas.Rows.Remove(dataRow);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        return true;
    }
    
    public void Save()
    {
        lock (objLock)
        {
            try
            {
                // An empty table is not written, so after removing every row the file keeps its
                // older contents until Clear deletes it.
                if (this.dtDatas != null && this.dtDatas.Rows.Count > 0)
                {
                    Common.Serialize<DataTable>(this.fileLog, this.dtDatas);
                }
            }
            catch (Exception)
            {
            }
        }
    }
    
    /// <summary>
    /// Empties the in-memory table but keeps its columns, so later Add calls still work, then
    /// deletes the file.
    /// </summary>
    public void Clear()
    {
        lock (objLock)
        {
            try
            {
                if (this.dtDatas != null)
                {
                    this.dtDatas.Clear();
                }
                if (File.Exists(this.fileLog))
                {
                    File.Delete(this.fileLog);
                }
            }
            catch (Exception)
            {
            }
        }
    }

    private List<tbVersionInfo> ConvertToEntityFromDataTable(DataTable dtDatas)
    {
        List<tbVersionInfo> list = new List<tbVersionInfo>();
        // A null, columnless or rowless table gives an empty list rather than null.
        if (dtDatas == null || dtDatas.Columns == null || dtDatas.Columns.Count == 0 || dtDatas.Rows.Count == 0)
        {
            return list;
        }
        
        // Only FunctionMapping is checked for, since older files lack it; every other column is
        // read directly.
        bool flag = dtDatas.Columns.Contains("FunctionMapping");
        foreach (DataRow dataRow in dtDatas.Rows)
        {
            tbVersionInfo tbVersionInfo = new tbVersionInfo();
            tbVersionInfo.Key = Common.GetValue<string>(dataRow["Key"], "");
            tbVersionInfo.softId = Common.GetValue<int>(dataRow["softId"], 0);
            tbVersionInfo.mac = Common.GetValue<string>(dataRow["mac"], "");
            tbVersionInfo.Version = Common.GetValue<string>(dataRow["Version"], "");
            tbVersionInfo.osType = Common.GetValue<string>(dataRow["osType"], "");
            tbVersionInfo.uid = Common.GetValue<int>(dataRow["uid"], 0);
            tbVersionInfo.startTime = Common.GetValue<DateTime>(dataRow["startTime"], DateTime.MinValue);
            tbVersionInfo.runTimes = Common.GetValue<int>(dataRow["runTimes"], 0);
            tbVersionInfo.Soft91Status = Common.GetValue<int>(dataRow["Soft91Status"], 0);
            if (flag)
            {
                tbVersionInfo.FunctionMapping = Common.GetValue<string>(dataRow["FunctionMapping"], "");
            }
            list.Add(tbVersionInfo);
        }
        return list;
    }
}
