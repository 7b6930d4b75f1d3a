/*
 * Holds one device's reported properties, together with a user id, a software id and a login start
 * time, each in a private field behind a plain get/set property with no checks or conversions.
 * Callers fill the properties and then call SendDeviceData, which reads them all in one pass and
 * hands them by position to HtmlHelper.UploadDeviceInfo, turning the start time into text first.
 * The bool from that call is the method's result. Key is stored here but is not among the values
 * the upload receives.
 */
using System;
using sc = System.Collections;
using System.Management;
using System.Web;
namespace quameVik.CoreFoundation
{
    /// <summary>
    /// 表2-设备信息表 ，保存设备的基本信息
    /// </summary>
    public class tbDeviceInfo
    {
        /// <summary>
        /// 识别码
        /// </summary>
        private string key;
        /// <summary>
        /// 识别码
        /// </summary>
        public string Key
        {
            // Key is only read and written through this property; SendDeviceData does not pass it
            // on, so setting it does not change what is uploaded.
            get { return this.key; }
            set { this.key = value; }
        }
        /// <summary>
        /// 用户Id
        /// </summary>
        private int userId;
        /// <summary>
        /// 用户Id
        /// </summary>
        public int uid
        {
            // The public name uid maps to the field userId; SendDeviceData reads it through this
            // property and sends it as the first upload argument. An unset value is 0.
            get { return this.userId; }
            set { this.userId = value; }
        }
        /// <summary>
        /// 软件ID
        /// </summary>
        private int softwareId;
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softId
        {
            // softId backs softwareId and goes second to the upload; like uid it is 0 when never
            // set.
            get { return this.softwareId; }
            set { this.softwareId = value; }
        }
        /// <summary>
        /// 网卡物理地址(MAC)
        /// </summary>
        private string macAddress;
        /// <summary>
        /// 网卡物理地址(MAC)
        /// </summary>
        public string mac
        {
            // mac has its own field, separate from WiFiAddress and BluetoothAddress, and each of
            // the three is passed to the upload in its own position.
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }
        /// <summary>
        /// ActivationState[String]-激活状态
        /// </summary>
        private string activationState;
        /// <summary>
        /// ActivationState[String]-激活状态
        /// </summary>
        public string ActivationState
        {
            // Like every string property here, an unset value stays null and reaches the upload as
            // null, since neither the setter nor SendDeviceData replaces it.
            get { return this.activationState; }
            set { this.activationState = value; }
        }
        /// <summary>
        /// BasebandBootloaderVersion[String]-基带版本
        /// </summary>
        private string basebandBootloaderVersion;
        /// <summary>
        /// BasebandBootloaderVersion[String]-基带版本
        /// </summary>
        public string BasebandBootloaderVersion
        {
            get { return this.basebandBootloaderVersion; }
            set { this.basebandBootloaderVersion = value; }
        }
        /// <summary>
        /// BasebandVersion[String]-基带固件版本
        /// </summary>
        private string basebandVersion;
        /// <summary>
        /// BasebandVersion[String]-基带固件版本
        /// </summary>
        public string BasebandVersion
        {
            get { return this.basebandVersion; }
            set { this.basebandVersion = value; }
        }
        /// <summary>
        /// BluetoothAddress[String]-蓝牙地址
        /// </summary>
        private string bluetoothAddress;
        /// <summary>
        /// BluetoothAddress[String]-蓝牙地址
        /// </summary>
        public string BluetoothAddress
        {
            get { return this.bluetoothAddress; }
            set { this.bluetoothAddress = value; }
        }
        /// <summary>
        /// BuildVersion[String]-内部版本
        /// </summary>
        private string buildVersion;
        /// <summary>
        /// BuildVersion[String]-内部版本
        /// </summary>
        public string BuildVersion
        {
            get { return this.buildVersion; }
            set { this.buildVersion = value; }
        }
        /// <summary>
        /// DeviceClass[String]-设备种类
        /// </summary>
        private string deviceClass;
        /// <summary>
        /// DeviceClass[String]-设备种类
        /// </summary>
        public string DeviceClass
        {
            get { return this.deviceClass; }
            set { this.deviceClass = value; }
        }
        /// <summary>
        /// FirmwareVersion[String]-固件版本
        /// </summary>
        private string firmwareVersion;
        /// <summary>
        /// FirmwareVersion[String]-固件版本
        /// </summary>
        public string FirmwareVersion
        {
            get { return this.firmwareVersion; }
            set { this.firmwareVersion = value; }
        }
        /// <summary>
        /// ModelNumber[String]
        /// </summary>
        private string modelNumber;
        /// <summary>
        /// ModelNumber[String]
        /// </summary>
        public string ModelNumber
        {
            get { return this.modelNumber; }
            set { this.modelNumber = value; }
        }
        /// <summary>
        /// ProductType[String]
        /// </summary>
        private string productType;
        /// <summary>
        /// ProductType[String]
        /// </summary>
        public string ProductType
        {
            // ProductType and ProductVersion are separate fields sent side by side in the upload,
            // ProductType first; keep them apart when editing either.
            get { return this.productType; }
            set { this.productType = value; }
        }
        /// <summary>
        /// ProductVersion[String]-iOS版本
        /// </summary>
        private string productVersion;
        /// <summary>
        /// ProductVersion[String]-iOS版本
        /// </summary>
        public string ProductVersion
        {
            get { return this.productVersion; }
            set { this.productVersion = value; }
        }
        /// <summary>
        /// RegionInfo[String]-设备区域
        /// </summary>
        private string regionInfo;
        /// <summary>
        /// RegionInfo[String]-设备区域
        /// </summary>
        public string RegionInfo
        {
            get { return this.regionInfo; }
            set { this.regionInfo = value; }
        }

        /// <summary>
        /// UniqueDeviceID[String]-Udid
        /// </summary>
        private string uniqueDeviceId;
        /// <summary>
        /// UniqueDeviceID[String]-Udid
        /// </summary>
        public string UniqueDeviceID
        {
            // UniqueDeviceID, SerialNumber and the other identity strings are stored exactly as
            // given; no trimming, case change or format check happens on set or on send.
            get { return this.uniqueDeviceId; }
            set { this.uniqueDeviceId = value; }
        }
        /// <summary>
        /// SerialNumber[String]-设备序列号
        /// </summary>
        private string serialNumber;
        /// <summary>
        /// SerialNumber[String]-设备序列号
        /// </summary>
        public string SerialNumber
        {
            get { return this.serialNumber; }
            set { this.serialNumber = value; }
        }
        /// <summary>
        /// WiFiAddress[String]-WiFi地址
        /// </summary>
        private string wifiAddress;
        /// <summary>
        /// WiFiAddress[String]-WiFi地址
        /// </summary>
        public string WiFiAddress
        {
            get { return this.wifiAddress; }
            set { this.wifiAddress = value; }
        }
        /// <summary>
        /// IntegratedCircuitCardIdentity[String]-物理sim卡编号
        /// </summary>
        private string iccid;
        /// <summary>
        /// IntegratedCircuitCardIdentity[String]-物理sim卡编号
        /// </summary>
        public string IntegratedCircuitCardIdentity
        {
            // The public name IntegratedCircuitCardIdentity backs the short field iccid; the IMEI
            // and IMSI properties below follow the same long-name-to-short-field pattern.
            get { return this.iccid; }
            set { this.iccid = value; }
        }
        /// <summary>
        /// InternationalMobileEquipmentIdentity[String]-设备易识别码
        /// </summary>
        private string imei;
        /// <summary>
        /// InternationalMobileEquipmentIdentity[String]-设备易识别码
        /// </summary>
        public string InternationalMobileEquipmentIdentity
        {
            get { return this.imei; }
            set { this.imei = value; }
        }
        /// <summary>
        /// InternationalMobileSubscriberIdentity[String]-客户识别码
        /// </summary>
        private string imsi;
        /// <summary>
        /// InternationalMobileSubscriberIdentity[String]-客户识别码
        /// </summary>
        public string InternationalMobileSubscriberIdentity
        {
            get { return this.imsi; }
            set { this.imsi = value; }
        }
        /// <summary>
        /// DeviceColor[String]-设备颜色
        /// </summary>
        private string deviceColor;
        /// <summary>
        /// DeviceColor[String]-设备颜色
        /// </summary>
        public string DeviceColor
        {
            get { return this.deviceColor; }
            set { this.deviceColor = value; }
        }
        /// <summary>
        /// DeviceName[String]-设备名称
        /// </summary>
        private string deviceName;
        /// <summary>
        /// DeviceName[String]-设备名称
        /// </summary>
        public string DeviceName
        {
            get { return this.deviceName; }
            set { this.deviceName = value; }
        }
        /// <summary>
        /// 当前登录开始时间
        /// </summary>
        private DateTime loginStartTime;
        /// <summary>
        /// 当前登录开始时间
        /// </summary>
        public DateTime startTime
        {
            // startTime is the only value that is neither a string nor an int; if never set it
            // keeps default(DateTime), which SendDeviceData still formats and sends rather than
            // skipping.
            get { return this.loginStartTime; }
            set { this.loginStartTime = value; }
        }
        /// <summary>
        /// 芯片ID
        /// </summary>
        private string uniqueChipId;
        /// <summary>
        /// 芯片ID
        /// </summary>
        public string UniqueChipID
        {
            // UniqueChipID, BasebandGoldCertId and BasebandSerialNumber are sent in that order,
            // right after the formatted start time.
            get { return this.uniqueChipId; }
            set { this.uniqueChipId = value; }
        }
        /// <summary>
        /// 基带ID
        /// </summary>
        private string basebandGoldCertId;
        /// <summary>
        /// 基带ID
        /// </summary>
        public string BasebandGoldCertId
        {
            get { return this.basebandGoldCertId; }
            set { this.basebandGoldCertId = value; }
        }
        /// <summary>
        /// 基带编号
        /// </summary>
        private string basebandSerialNumber;
        /// <summary>
        /// 基带编号
        /// </summary>
        public string BasebandSerialNumber
        {
            get { return this.basebandSerialNumber; }
            set { this.basebandSerialNumber = value; }
        }
        /// <summary>
        /// 越狱状态
        /// </summary>
        private string jailbreakStatus;
        /// <summary>
        /// 越狱状态
        /// </summary>
        public string JailbreakStatus
        {
            // JailbreakStatus is a free-form string, not a bool, and is the last upload argument.
            get { return this.jailbreakStatus; }
            set { this.jailbreakStatus = value; }
        }
        /// <summary>
        /// 发送设备信息
        /// </summary>
        /// <returns></returns>
        public bool SendDeviceData()
        {
            // Starts false but is overwritten by the upload result below, so when the call returns
            // normally the method's value comes from HtmlHelper.UploadDeviceInfo.
            bool a = false;

            // Reads every property into a local before the call; the locals hold the values as
            // they are at this moment, so the argument list below is built from one snapshot of
            // the object.
            int uid = this.uid;
            int softid = this.softId;
            string macAddress = this.mac;
            string activationState = this.ActivationState;
            string basebandBootloaderVersion = this.BasebandBootloaderVersion;
            string basebandVersion = this.BasebandVersion;
            string bluetoothAddress = this.BluetoothAddress;
            string buildVersion = this.BuildVersion;
            string deviceClass = this.DeviceClass;
            string firmwareVersion = this.FirmwareVersion;
            string modelNumber = this.ModelNumber;
            string productType = this.ProductType;
            string productVersion = this.ProductVersion;
            string regionInfo = this.RegionInfo;
            string uniqueDeviceId = this.UniqueDeviceID;
            string serialNumber = this.SerialNumber;
            string wifiAddress = this.WiFiAddress;
            string iccid = this.IntegratedCircuitCardIdentity;
            string imei = this.InternationalMobileEquipmentIdentity;
            string imsi = this.InternationalMobileSubscriberIdentity;
            string deviceColor = this.DeviceColor;
            string deviceName = this.DeviceName;
            // DateTime is a value type, so this local is a copy of the start time; it becomes a
            // string only inside the call below.
            DateTime loginStartTime = this.startTime;
            string uniqueChipId = this.UniqueChipID;
            string basebandGoldCertId = this.BasebandGoldCertId;
            string basebandSerialNumber = this.BasebandSerialNumber;
            string jailbreakStatus = this.JailbreakStatus;

            // Arguments are positional and almost all are strings, so their order must match
            // UploadDeviceInfo's parameters exactly: swapping two string arguments would still
            // compile but send each value under the wrong field. The start time is passed as text,
            // produced by DateTime.ToString with the format string returned by
            // f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(195202). Key is not included.
            a = HtmlHelper.UploadDeviceInfo(uid, softid, macAddress, activationState, basebandBootloaderVersion, basebandVersion, bluetoothAddress, buildVersion, deviceClass, firmwareVersion, modelNumber, productType, productVersion, regionInfo, uniqueDeviceId, serialNumber, wifiAddress, iccid, imei, imsi, deviceColor, deviceName, loginStartTime.ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(195202)), uniqueChipId, basebandGoldCertId, basebandSerialNumber, jailbreakStatus);
            // The result is whatever the upload returned; no exception is caught here, so any
            // exception from the upload or from formatting the start time reaches the caller
            // instead of a false result.
            return a;
        }
    }
}
