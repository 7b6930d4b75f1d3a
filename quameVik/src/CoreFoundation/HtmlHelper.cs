using System;
using System.Collections.Specialized;
using System.Net;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Sends the version and device records to the server (WebUrl) as form posts.
    /// </summary>
    public class HtmlHelper
    {
        public static bool UploadPcVerInfo(int softId, string key, string version, string osType, int uid, DateTime startTime, int runTimes, int softStatus, string functionStr)
        {
            return Post(WebUrl.PcVerInfoUrl, "softId", softId, "key", key, "version", version, "osType", osType, "uid", uid,
                "startTime", startTime.ToString("yyyy-MM-dd HH:mm:ss"), "runTimes", runTimes, "softStatus", softStatus, "function", functionStr);
        }

        public static bool UploadDeviceInfo(int uid, int softid, string macAddress, string activationState, string basebandBootloaderVersion, string basebandVersion, string bluetoothAddress, string buildVersion, string deviceClass, string firmwareVersion, string modelNumber, string productType, string productVersion, string regionInfo, string uniqueDeviceId, string serialNumber, string wifiAddress, string iccid, string imei, string imsi, string deviceColor, string deviceName, string loginStartTime, string uniqueChipId, string basebandGoldCertId, string basebandSerialNumber, string jailbreakStatus)
        {
            return Post(WebUrl.DeviceInfoUrl, "uid", uid, "softid", softid, "mac", macAddress, "activationState", activationState,
                "basebandBootloaderVersion", basebandBootloaderVersion, "basebandVersion", basebandVersion, "bluetoothAddress", bluetoothAddress,
                "buildVersion", buildVersion, "deviceClass", deviceClass, "firmwareVersion", firmwareVersion, "modelNumber", modelNumber,
                "productType", productType, "productVersion", productVersion, "regionInfo", regionInfo, "uniqueDeviceId", uniqueDeviceId,
                "serialNumber", serialNumber, "wifiAddress", wifiAddress, "iccid", iccid, "imei", imei, "imsi", imsi, "deviceColor", deviceColor,
                "deviceName", deviceName, "loginStartTime", loginStartTime, "uniqueChipId", uniqueChipId, "basebandGoldCertId", basebandGoldCertId,
                "basebandSerialNumber", basebandSerialNumber, "jailbreakStatus", jailbreakStatus);
        }

        /// <summary>
        /// True when the server took the form; any failure gives false.
        /// </summary>
        private static bool Post(string url, params object[] namesAndValues)
        {
            NameValueCollection form = new NameValueCollection();
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                form.Add((string)namesAndValues[i], Convert.ToString(namesAndValues[i + 1]));
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.UploadValues(url, form);
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.Log(ex.ToString() + " " + url);
                return false;
            }
        }
    }
}
