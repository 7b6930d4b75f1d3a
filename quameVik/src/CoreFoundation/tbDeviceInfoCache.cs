/*
 * Keeps a table of device records in memory and stores it in a file, so that device details and
 * the time of the last upload survive a restart. A single instance loads the file, or builds an
 * empty table with the expected columns, and exposes add, remove, save and clear operations that
 * all lock on one shared object. The last upload time is kept as an ordinary row whose DeviceKey
 * equals UPLOADTIMEKEY, and its time is in the startTime column. Callers add or remove rows and
 * then call Save to write them to disk, because changes are only in memory until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// 数据缓存类
    /// </summary>
    public class tbDeviceInfoCache
    {
        /// <summary>
        /// 缓存的数据转换成DataTable
        /// </summary>
        /// <returns></returns>
        private DataTable _datas;
        /// <summary>
        /// _appdataPath
        /// </summary>
        private string _appdataPath;

        /// <summary>
        /// 数据列表(动态数据)
        /// </summary>
        /// <returns></returns>
        public List<tbDeviceInfo> Datas
        {
            #region 将DataTable转换成List
            // Builds a new list from the table on every read, so changing a returned tbDeviceInfo
            // does not change the cache. The list also includes the upload-time row, because that
            // row is stored like any other device.
            get
            {
                // The column checks run once per read rather than once per row. After Init these
                // columns always exist, because Init adds any that are missing.
                bool isContainsBasebandSerialNumber = false;
                if (_datas.Columns.Contains("BasebandSerialNumber"))
                {
                    isContainsBasebandSerialNumber = true;
                }
                // JailbreakStatus
                bool isContainsJailbreakStatus = false;
                if (_datas.Columns.Contains("JailbreakStatus"))
                {
                    isContainsJailbreakStatus = true;
                }
                // Each cell is read through Common.GetValue with a default of empty string, 0 or
                // DateTime.MinValue, matching the column type.
                List<tbDeviceInfo> list = new List<tbDeviceInfo>();
                foreach (DataRow row in _datas.Rows)
                {
                    tbDeviceInfo device = new tbDeviceInfo();
                    device.Key = Common.GetValue(row["DeviceKey"], "");
                    device.softId = Common.GetValue(row["SoftId"], 0);
                    device.mac = Common.GetValue(row["MAC"], "");
                    device.ActivationState = Common.GetValue(row["ActivationState"], "");
                    device.BasebandBootloaderVersion = Common.GetValue(row["BasebandBootloaderVersion"], "");
                    device.BasebandVersion = Common.GetValue(row["BasebandVersion"], "");
                    device.BluetoothAddress = Common.GetValue(row["BluetoothAddress"], "");
                    device.BuildVersion = Common.GetValue(row["BuildVersion"], "");
                    device.DeviceClass = Common.GetValue(row["DeviceClass"], "");
                    device.FirmwareVersion = Common.GetValue(row["FirmwareVersion"], "");
                    device.ModelNumber = Common.GetValue(row["ModelNumber"], "");
                    device.ProductType = Common.GetValue(row["ProductType"], "");
                    device.ProductVersion = Common.GetValue(row["ProductVersion"], "");
                    device.RegionInfo = Common.GetValue(row["RegionInfo"], "");
                    device.UniqueDeviceID = Common.GetValue(row["UniqueDeviceID"], "");
                    device.SerialNumber = Common.GetValue(row["SerialNumber"], "");
                    device.WiFiAddress = Common.GetValue(row["WiFiAddress"], "");
                    device.IntegratedCircuitCardIdentity = Common.GetValue(row["IntegratedCircuitCardIdentity"], "");
                    device.InternationalMobileEquipmentIdentity = Common.GetValue(row["InternationalMobileEquipmentIdentity"], "");
                    device.InternationalMobileSubscriberIdentity = Common.GetValue(row["InternationalMobileSubscriberIdentity"], "");
                    device.DeviceName = Common.GetValue(row["DeviceName"], "");
                    device.DeviceColor = Common.GetValue(row["DeviceColor"], "");
                    device.startTime = Common.GetValue(row["startTime"], DateTime.MinValue);

                    // Presence of BasebandSerialNumber stands in for all three columns, because
                    // Init adds UniqueChipID, BasebandGoldCertId and BasebandSerialNumber
                    // together.
                    if (isContainsBasebandSerialNumber)
                    {
                        device.UniqueChipID = Common.GetValue(row["UniqueChipID"], "");
                        device.BasebandGoldCertId = Common.GetValue(row["BasebandGoldCertId"], "");
                        device.BasebandSerialNumber = Common.GetValue(row["BasebandSerialNumber"], "");
                    }
                    if (isContainsJailbreakStatus)
                    {
                        device.JailbreakStatus = Common.GetValue(row["JailbreakStatus"], "");
                    }
                    list.Add(device);
                }
                return list;
            }
            #endregion
        }
        /// <summary>
        /// tbDeviceInfoCache
        /// </summary>
        private static tbDeviceInfoCache theInstance = null;
        /// <summary>
        /// The same object guards creation of the single instance and every change to the table.
        /// </summary>
        private static readonly object obj = new object();
        
        /// <summary>
        /// GetInstanse
        /// </summary>
        /// <returns></returns>
        public static tbDeviceInfoCache GetInstanse()
        {
            // Double-checked creation: the outer check skips the lock once the instance exists,
            // and the inner check stops two threads that both passed the outer check from each
            // building a cache.
            if (theInstance == null)
            {
                lock (obj)
                {
                    if (theInstance == null)
                    {
                        theInstance = new tbDeviceInfoCache();
                    }
                }
            }
            return theInstance;
        }

        /// <summary>
        /// The cache lives in Folder.CrashLogDeviceInfo; its upload-time row takes the key the
        /// version cache (tbVersionInfoCache) gives its own.
        /// </summary>
        private tbDeviceInfoCache()
        {
            // The path must be set before Init, because Init reads the file at that path.
            _appdataPath = Folder.CrashLogDeviceInfo;
            UPLOADTIMEKEY = "WODETELEPHONE";
            Init();
        }

        /// <summary>
        /// Init
        /// </summary>
        private void Init()
        {
            // Any failure to read or deserialize is swallowed, and _datas stays null. The cache
            // then starts empty instead of throwing from the constructor.
            if (File.Exists(_appdataPath))
            {
                try
                {
                    _datas = Common.Deserialize<DataTable>(_appdataPath);
                }
                catch { }
            }
            // A missing or unreadable file gives a fresh table with the base columns. DeviceKey is
            // the lookup key used by the upload-time and remove methods.
            if (_datas == null)
            {
                _datas = new DataTable();
                _datas.Columns.Add("DeviceKey", typeof(System.String));
                _datas.Columns.Add("SoftId", typeof(System.Int32));
                _datas.Columns.Add("MAC", typeof(System.String));
                _datas.Columns.Add("ActivationState", typeof(System.String));
                _datas.Columns.Add("BasebandBootloaderVersion", typeof(System.String));
                _datas.Columns.Add("BasebandVersion", typeof(System.String));
                _datas.Columns.Add("BluetoothAddress", typeof(System.String));
                _datas.Columns.Add("BuildVersion", typeof(System.String));
                _datas.Columns.Add("DeviceClass", typeof(System.String));
                _datas.Columns.Add("FirmwareVersion", typeof(System.String));
                _datas.Columns.Add("ModelNumber", typeof(System.String));
                _datas.Columns.Add("ProductType", typeof(System.String));
                _datas.Columns.Add("ProductVersion", typeof(System.String));
                _datas.Columns.Add("RegionInfo", typeof(System.String));
                _datas.Columns.Add("UniqueDeviceID", typeof(System.String));
                _datas.Columns.Add("SerialNumber", typeof(System.String));
                _datas.Columns.Add("WiFiAddress", typeof(System.String));
                _datas.Columns.Add("IntegratedCircuitCardIdentity", typeof(System.String));
                _datas.Columns.Add("InternationalMobileEquipmentIdentity", typeof(System.String));
                _datas.Columns.Add("InternationalMobileSubscriberIdentity", typeof(System.String));
                _datas.Columns.Add("DeviceName", typeof(System.String));
                _datas.Columns.Add("DeviceColor", typeof(System.String));
                _datas.Columns.Add("startTime", typeof(System.DateTime));
            }

            // A table loaded from an older file may lack these columns. Adding them here means
            // later reads and writes of these fields do not fail on a missing column.
            if (_datas != null && _datas.Columns != null && !_datas.Columns.Contains("BasebandSerialNumber"))
            {
                _datas.Columns.Add("UniqueChipID", typeof(System.String));
                _datas.Columns.Add("BasebandGoldCertId", typeof(System.String));
                _datas.Columns.Add("BasebandSerialNumber", typeof(System.String));
            }

            // Upgrades loaded tables in the same way for JailbreakStatus, independently of the
            // check above.
            if (_datas != null && _datas.Columns != null && !_datas.Columns.Contains("JailbreakStatus"))
            {
                _datas.Columns.Add("JailbreakStatus", typeof(System.String));
            }
        }

        /// <summary>
        /// UPLOADTIMEKEY
        /// </summary>
        public string UPLOADTIMEKEY;

        #region 写上传时间

        /// <summary>
        /// 写上传数据最后时间
        /// </summary>
        /// <param name="time"></param>
        public void AddUploadTime(DateTime time)
        {
            #region
            // When no upload-time row exists yet, or its time is DateTime.MinValue, a new row is
            // added through AddCacheData. That row has only Key and startTime set, and
            // AddCacheData takes the lock itself.
            if (GetUploadTime() == DateTime.MinValue)
            {
                var dev = new tbDeviceInfo();
                dev.Key = UPLOADTIMEKEY;
                dev.startTime = time;

                // AddCacheData also passes this marker record on to
                // tbDeviceCache.AddLastDeviceInfo, just as it does for real devices.
                AddCacheData(dev);
                return;
            }
            lock (obj)
            {
                try
                {
                    // Only the first row whose key matches UPLOADTIMEKEY is updated. The
                    // comparison ignores case, and string.Concat with an empty string turns a
                    // DBNull key into an empty string, so a null key never matches.
                    foreach (DataRow item in _datas.Rows)
                    {
                        if (string.Concat(item["DeviceKey"], "").ToString().ToLower() == UPLOADTIMEKEY.ToLower())
                        {
                            item["startTime"] = time;
                            // Breaking right after the update keeps the loop from going on past
                            // the found row.
                            break;
                        }
                    }
                }
                catch { }
            }
            #endregion

        }
        #endregion

        #region 读写缓存

        /// <summary>
        /// 读取上次上传数据时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetUploadTime()
        {
            #region 读上传数据时间
            // Returns DateTime.MinValue when no row has the key. The key match here is exact and
            // case-sensitive, and the first matching row wins.
            DateTime getUploadDataTime = DateTime.MinValue;
            foreach (DataRow item in _datas.Rows)
            {
                if (Common.GetValue(item["DeviceKey"], "") == UPLOADTIMEKEY)
                {
                    getUploadDataTime = Common.GetValue(item["startTime"], DateTime.MinValue);
                    break;
                }
            }
            return getUploadDataTime;
            #endregion
        }
        /// <summary>
        /// 添加上传缓存数据
        /// </summary>
        /// <param name="info"></param>
        public void AddCacheData(tbDeviceInfo info)
        {
            // Every column, including the ones Init may add later, is filled from the record. This
            // relies on Init having added all of them, or the row assignment throws and the
            // exception is swallowed.
            lock (obj)
            {
                try
                {
                    #region  添加

                    // Duplicate keys are not checked, so adding the same Key twice stores two
                    // rows.
                    DataRow dr = _datas.NewRow();
                    dr["DeviceKey"] = info.Key;
                    dr["SoftId"] = info.softId;
                    dr["MAC"] = info.mac;
                    dr["ActivationState"] = info.ActivationState;
                    dr["BasebandBootloaderVersion"] = info.BasebandBootloaderVersion;
                    dr["BasebandVersion"] = info.BasebandVersion;
                    dr["BluetoothAddress"] = info.BluetoothAddress;
                    dr["BuildVersion"] = info.BuildVersion;
                    dr["DeviceClass"] = info.DeviceClass;
                    dr["FirmwareVersion"] = info.FirmwareVersion;
                    dr["ModelNumber"] = info.ModelNumber;
                    dr["ProductType"] = info.ProductType;
                    dr["ProductVersion"] = info.ProductVersion;
                    dr["RegionInfo"] = info.RegionInfo;
                    dr["UniqueDeviceID"] = info.UniqueDeviceID;
                    dr["SerialNumber"] = info.SerialNumber;
                    dr["WiFiAddress"] = info.WiFiAddress;
                    dr["IntegratedCircuitCardIdentity"] = info.IntegratedCircuitCardIdentity;
                    dr["InternationalMobileEquipmentIdentity"] = info.InternationalMobileEquipmentIdentity;
                    dr["InternationalMobileSubscriberIdentity"] = info.InternationalMobileSubscriberIdentity;
                    dr["DeviceName"] = info.DeviceName;
                    dr["DeviceColor"] = info.DeviceColor;
                    dr["startTime"] = info.startTime;
                    dr["UniqueChipID"] = info.UniqueChipID;
                    dr["BasebandGoldCertId"] = info.BasebandGoldCertId;
                    dr["BasebandSerialNumber"] = info.BasebandSerialNumber;
                    dr["JailbreakStatus"] = info.JailbreakStatus;
                    // The row is in the table before the record is passed on. An exception from
                    // the next call still leaves the row added, because the catch does not undo
                    // it.
                    _datas.Rows.Add(dr);
                    // Every record added here, including the upload-time marker, is also handed to
                    // tbDeviceCache.
                    quameVik.CoreFoundation.tbDeviceCache.GetInstanse().AddLastDeviceInfo(info);  //Reg for LastDeviceInfo
                    #endregion
                }
                catch
                { }
            }
        }
        /// <summary>
        /// 删除数据缓存
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveCacheData(string key)
        {
            lock (obj)
            {
                try
                {
                    // Matches keys without regard to case. Only the first matching row is removed.
                    foreach (DataRow item in _datas.Rows)
                    {
                        if (string.Concat(item["DeviceKey"], "").ToString().ToLower() == key.ToLower())
                        {
                            _datas.Rows.Remove(item);
                            // The break is required: removing a row and then letting the foreach
                            // go on over the same Rows collection would throw.
                            break;
                        }
                    }
                }
                catch
                { }
            }
            // Returns true whether or not a row was found or an exception occurred, so the result
            // carries no information.
            return true;
        }
        /// <summary>
        /// 保存缓存
        /// </summary>
        public void Save()
        {
            lock (obj)
            {
                try
                {
                    // An empty table is not written, so a table emptied through RemoveCacheData
                    // leaves the previous file on disk. Clear deletes the file instead.
                    // Serialization errors are swallowed, and the data then stays only in memory.
                    if (_datas != null && _datas.Rows.Count > 0)
                    {
                        Common.Serialize(_appdataPath, _datas);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            lock (obj)
            {
                try
                {
                    if (_datas != null)
                    {
                        // DataTable.Clear removes the rows but keeps the columns, so the cache
                        // stays usable without running Init again.
                        _datas.Clear();
                    }
                    if (File.Exists(_appdataPath))
                    {
                        // Deleting the file means a later run builds a fresh table instead of
                        // reloading old rows.
                        File.Delete(_appdataPath);
                    }
                }
                catch { }
            }
        }
        #endregion
    }

}
