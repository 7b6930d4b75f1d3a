using System.Collections.Generic;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// The last information seen for each device in this run, by serial number.
    /// </summary>
    public class tbDeviceCache
    {
        private static readonly tbDeviceCache _instance = new tbDeviceCache();
        private readonly Dictionary<string, tbDeviceInfo> _lastDeviceInfos = new Dictionary<string, tbDeviceInfo>();

        public static tbDeviceCache GetInstanse()
        {
            return _instance;
        }

        public void AddLastDeviceInfo(tbDeviceInfo info)
        {
            if (info == null || string.IsNullOrEmpty(info.SerialNumber))
            {
                return;
            }
            lock (_lastDeviceInfos)
            {
                _lastDeviceInfos[info.SerialNumber] = info;
            }
        }

        public tbDeviceInfo GetLastDeviceInfo(string serialNumber)
        {
            tbDeviceInfo info = null;
            lock (_lastDeviceInfos)
            {
                if (serialNumber != null)
                {
                    _lastDeviceInfos.TryGetValue(serialNumber, out info);
                }
            }
            return info;
        }
    }
}
