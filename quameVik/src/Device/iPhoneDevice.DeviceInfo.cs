/*
 * Exposes facts about a connected device: its name, product type, iOS version, serial number,
 * colour and identifier. Most of these are read lazily through GetDeviceValue and kept in fields.
 * GetDeviceValue and SetDeviceValue open a connection and a session only when none is open, and
 * close only what they opened, so they work whether or not the caller already holds them.
 * GetDeviceInfo instead walks the key/value list that AFC serves on the service handle. The other
 * properties report state set elsewhere in the class, or read the iTunes version from the Windows
 * registry.
 */
using quameVik.Device.Native;
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
        /// <summary>
        /// Computed once and cached, with null meaning "not yet computed". The property tests
        /// ProductType against three prefixes and strips two fixed substrings from it. It then
        /// compares the leading number left over against a threshold. When no prefix matches or the
        /// number is too low, the result is the empty string.
        /// </summary>
        public string ImagePathEx
        {
            get
            {
                if (mImagePathEx == null)
                {
                    // Set to empty before the branches, so a device that matches none of them is
                    // still looked up only once and later reads return the cached empty string.
                    mImagePathEx = string.Empty;
                    var str = ProductType;
                    if (str.StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234342)))
                    {
                        // Conversion.Val reads the leading numeric part of the remaining text and
                        // yields 0 when there is none, so an unexpected format falls below the
                        // threshold instead of throwing. A remainder of 31 sets the path; 30
                        // leaves it empty.
                        int _ver = (int)Math.Round(Conversion.Val(str.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234358), "").Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234374), "")));
                        if (_ver >= 31)
                        {
                            mImagePathEx = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234380);
                        }
                    }
                    else if (str.StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234390)))
                    {
                        int _ver = (int)Math.Round(Conversion.Val(str.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234402), "").Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234414), "")));
                        if (_ver >= 31)
                        {
                            mImagePathEx = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234420);
                        }
                    }
                    else if (str.StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234430)))
                    {
                        int _ver = (int)Math.Round(Conversion.Val(str.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234442), "").Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234454), "")));
                        // This third family needs 41 or more, not 31.
                        if (_ver >= 41)
                        {
                            mImagePathEx = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234460);
                        }
                    }
                }

                return mImagePathEx;
            }
        }

        #region properties

        public ConnectMode ConnectMode
        {
            get
            {
                return mConnectMode;
            }
        }

        public bool iTunes82
        {
            get
            {
                return mIsDriverV8;
            }
        }

        /// <summary>
        /// True for any nonzero mServiceState; the state itself is assigned elsewhere in the class.
        /// </summary>
        public bool InstallCydia
        {
            get
            {
                return mServiceState != 0;
            }
        }

        public ATHostMessage ATHostMessage
        {
            get
            {
                return mATHostMessage;
            }
        }

        /// <summary>
        /// mServiceAfcHandle is also the handle GetDeviceInfo opens its device-info listing on, and
        /// it is separate from the handle MobileAfcHandle returns.
        /// </summary>
        public nint DefaultAfcHandle
        {
            get
            {
                return mServiceAfcHandle;
            }
        }

        public nint MobileAfcHandle
        {
            get
            {
                return mAfcHandle;
            }
        }

        public iPhonePath iPath
        {
            get
            {
                return mPath;
            }
        }

        /// <summary>
        /// Cached after the first non-empty read. If the device reports no name, every read queries
        /// the device again; ?? "" keeps the result non-null.
        /// </summary>
        public string DeviceName
        {
            get
            {
                if (string.IsNullOrEmpty(mDeviceName))
                {
                    mDeviceName = Conversions.ToString(GetDeviceValue(DeviceInfoKey.DeviceName)) ?? "";
                }

                return mDeviceName;
            }

            // Ignores empty values and values equal to the cached name under case-sensitive
            // comparison. The device is written first, so the cache and the event change only when
            // SetDeviceValue reports success.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                if (string.Compare(value, mDeviceName, false) == 0)
                {
                    return;
                }

                if (!SetDeviceValue(DeviceInfoKey.DeviceName, value))
                {
                    return;
                }

                mDeviceName = value;
                // Copying the delegate to a local before the null check keeps a handler removed on
                // another thread between the check and the call from causing a null invocation.
                var ev = DeviceNameChangedEvent;
                if (ev != null)
                {
                    ev(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Appending "" turns a null device value into an empty string, which ImagePathEx relies on
        /// when it calls StartsWith. An empty result is fetched again on the next read.
        /// </summary>
        public string ProductType
        {
            get
            {
                if (string.IsNullOrEmpty(mProductType))
                {
                    mProductType = (Conversions.ToString(GetDeviceValue(DeviceInfoKey.ProductType)) + "");
                }

                return mProductType;
            }
        }
        public string ProductVersion
        {
            get
            {
                if (string.IsNullOrEmpty(mProductVersion))
                {
                    mProductVersion = Conversions.ToString(GetDeviceValue(DeviceInfoKey.ProductVersion)) ?? "";
                }

                return mProductVersion;
            }
        }
        public int VersionNumber
        {
            get
            {
                if (mVersionNumber == 0)
                {
                    // Separators are stripped and the result right-padded to two digits more than
                    // the major version has, so "7.1" becomes 710, "7" becomes 700 and "10.0"
                    // becomes 1000. A version with a third part such as
                    // "7.1.2" gives 712, which is not padded the same way. Zero marks "not yet
                    // computed", so a value that parses to 0 is fetched again on every call.
                    // int.Parse throws on an empty or non-numeric version.
                    mVersionNumber = int.Parse(ProductVersion.Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234470), "").PadRight(ProductVersion.Split('.')[0].Length + 2, '0'));
                }

                return mVersionNumber;
            }
        }
        /// <summary>
        /// Checks Length rather than IsNullOrEmpty, so mPartitionType has to hold a non-null string
        /// before the first read.
        /// </summary>
        public string PartitionType
        {

            get
            {
                if (mPartitionType.Length == 0)
                {
                    mPartitionType = Conversions.ToString(GetDeviceValue(DeviceInfoKey.PartitionType)) ?? "";
                }

                return mPartitionType;
            }
        }
        /// <summary>
        /// Not cached: each read asks the native layer for a fresh copy. An exception from that
        /// call is swallowed and yields "".
        /// </summary>
        public string Identifier
        {
            get
            {
                string strID = "";

                nint ptrID = 0;
                try
                {
                    ptrID = MobileDeviceNative.AMDeviceCopyDeviceIdentifier(mDeviceHandle);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // The copied CF object is converted first and then released, because the copy
                    // belongs to this caller. A zero pointer skips both steps and leaves "".
                    if (ptrID != 0L)
                    {
                        strID = Conversions.ToString(CoreFoundation.ManagedTypeFromCFType(ref ptrID));
                        CoreFoundation.CFRelease(ptrID);
                    }
                }

                return strID;
            }
        }
        /// <summary>
        /// Unlike the other cached strings, no ?? "" is applied, so a missing value can come back
        /// null and is fetched again on the next read.
        /// </summary>
        public string SerialNumber
        {

            get
            {
                if (string.IsNullOrEmpty(mSerialNumber))
                {
                    mSerialNumber = Conversions.ToString(GetDeviceValue(DeviceInfoKey.SerialNumber));
                }

                return mSerialNumber;
            }

        }
        /// <summary>
        /// Reports mIsInfoLoaded, which is a separate flag from the mIsConnected that
        /// GetDeviceValue and SetDeviceValue check before connecting.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return mIsInfoLoaded;
            }
        }
        public bool Jailbreaked
        {


            get
            {
                return mServiceAvailable;
            }
        }
        /// <summary>
        /// Re-reads the registry on every call. It looks in a fixed key under HKEY_LOCAL_MACHINE
        /// for a subkey whose lowercased name equals a fixed text, and takes the first value of
        /// that subkey that names an existing file. The result is that file's FileVersion. Any
        /// exception, such as a missing key, ends with "".
        /// </summary>
        public string iTunesVersion
        {
            get
            {
                string strPath = "";
                string srcvalue;
                string srcName;

                try
                {
                    using (RegistryKey o_l_m_1 = Registry.LocalMachine)
                    {
                        using (RegistryKey o_l_k_1 = o_l_m_1.OpenSubKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234476)))
                        {
                            foreach (var k in o_l_k_1.GetSubKeyNames())
                            {
                                if (string.Compare(k.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234582), false) == 0)
                                {
                                    using (RegistryKey o_l_k_2 = (RegistryKey)o_l_k_1.OpenSubKey(k))
                                    {
                                        var arrName = (string[])o_l_k_2.GetValueNames();
                                        for (int l = 0, loopTo = arrName.Length - 1; l <= loopTo; l++)
                                        {
                                            srcName = arrName[l];
                                            srcvalue = o_l_k_2.GetValue(srcName).ToString() ?? "";
                                            if (!string.IsNullOrEmpty(srcvalue))
                                            {
                                                if (File.Exists(srcvalue))
                                                {
                                                    strPath = srcvalue;
                                                    // Stops at the first value that names an existing
                                                    // file; later values are not checked.
                                                    break;
                                                }
                                            }
                                        }

                                        // Leaves the subkey loop after the first matching subkey,
                                        // even when none of its values named a file.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                catch (Exception myEx_1)
                {
                }

                // An empty path means nothing was found. The file is checked again before its
                // version is read.
                if (string.Compare(strPath, "", false) == 0)
                {
                    return "";
                }
                else if (!File.Exists(strPath))
                {
                    return "";
                }
                else
                {
                    try
                    {
                        return FileVersionInfo.GetVersionInfo(strPath).FileVersion!;
                    }

                    catch (Exception ex)
                    {
                        // Do Nothing...
                    }
                }

                return "";
            }
        }
        /// <summary>
        /// Default stands for "not yet resolved". A device value that matches none of the four
        /// compared strings leaves the field at Default, so the next read asks the device again.
        /// Two different strings both map to Black.
        /// </summary>
        public PHBDeviceColorVariation DeviceColor
        {
            get
            {
                if (mColorVariation == PHBDeviceColorVariation.Default)
                {
                    string srcvalue = Conversions.ToString(GetDeviceValue(DeviceInfoKey.DeviceColor));
                    if (string.Compare(srcvalue, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234606), false) == 0)
                    {
                        mColorVariation = PHBDeviceColorVariation.White;
                    }
                    else if (string.Compare(srcvalue, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234620), false) == 0 || string.Compare(srcvalue, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234634), false) == 0)
                    {
                        mColorVariation = PHBDeviceColorVariation.Black;
                    }
                    else if (string.Compare(srcvalue, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234666), false) == 0)
                    {
                        mColorVariation = PHBDeviceColorVariation.Unknown;
                    }
                }

                return mColorVariation;
            }
        }
        /// <summary>
        /// The fixed directory has to exist as a directory over AFC and list at least one entry;
        /// otherwise the result is false.
        /// </summary>
        public bool HasApplicationCache
        {
            get
            {
                string strDir = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234684);
                if (IsDirectoryByAFC(strDir))
                {
                    return GetFilesByAFC(strDir, true).Length > 0;
                }

                return false;
            }
        }


        #endregion


        #region VirtualMethod

        /// <summary>
        /// Opens the device-info listing on mServiceAfcHandle and reads pairs until one has an
        /// empty key. The first key equal to the enum member's name, ignoring case, supplies the
        /// result. The method returns "" when the open fails or nothing matches.
        /// </summary>
        public string GetDeviceInfo(DeviceInfoType key)
        {
            string Result = "";
            kAMDError kAMDErr = kAMDError.kAMDUndefinedError;
            nint ptrDeviceInfo = 0;
            nint ptrKey;
            nint ptr_DevKeyValue;
            string strKey;
            string strValue;
            kAMDErr = (kAMDError)MobileDeviceNative.AFCDeviceInfoOpen(mServiceAfcHandle, ref ptrDeviceInfo);
            if (kAMDErr == kAMDError.kAMDSuccess && ptrDeviceInfo != 0L)
            {
                while (true)
                {
                    // Resetting both pointers before each read means a read that writes nothing
                    // yields a null key, which ends the loop instead of matching the previous pair
                    // again.
                    ptrKey = 0;
                    ptr_DevKeyValue = 0;
                    // The read's return code is not checked; a null or empty key is the only thing
                    // that stops the loop.
                    MobileDeviceNative.AFCKeyValueRead(ptrDeviceInfo, ref ptrKey, ref ptr_DevKeyValue);
                    // AFC answers plain C strings, read as ANSI text like the file-info readers do.
                    strKey = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrKey);
                    strValue = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr_DevKeyValue);
                    if (string.IsNullOrEmpty(strKey))
                    {
                        break;
                    }

                    bool _case2 = string.Compare(strKey.ToLower(), key.ToString().ToLower(), false) == 0;
                    if (_case2)
                    {
                        Result = strValue;
                        break;
                    }
                }

                // Closed only on the path where the open succeeded.
                MobileDeviceNative.AFCKeyValueClose(ptrDeviceInfo);
            }

            return Result;
        }
        /// <summary>
        /// A null domain selects the default domain, and the enum member's name is used as the key
        /// text.
        /// </summary>
        public object GetDeviceValue(DeviceInfoKey key)
        {
            return GetDeviceValue((string)null, key);
        }

        public object GetDeviceValue(string key)
        {
            return GetDeviceValue((string)null, key);
        }
        public object GetDeviceValue(string domain, DeviceInfoKey key)
        {
            return GetDeviceValue(domain, key.ToString());
        }
        /// <summary>
        /// Connects only when mIsConnected is false and starts a session only when none is open.
        /// The value is read with whichever session exists, and afterwards only the session and
        /// connection this call opened are closed, leaving a caller's own ones in place. Returns
        /// null when connecting fails, when no session can be had, or on any exception.
        /// </summary>
        public object GetDeviceValue(string domain, string key)
        {
            object objValue = null;
            try
            {
                bool bIsConnected = false;
                bool bIsStartSession = false;
                kAMDError kAMDErr = kAMDError.kAMDSuccess;
                if (!mIsConnected)
                {
                    kAMDErr = Connect();
                    if (kAMDErr != kAMDError.kAMDSuccess)
                    {
                        return objValue;
                    }

                    bIsConnected = true;
                }

                if (!mIsSessionStarted)
                {
                    kAMDErr = StartSession(false);
                    if (kAMDErr == kAMDError.kAMDSuccess)
                    {
                        bIsStartSession = true;
                    }
                }

                // If StartSession failed and no session was already open, the read is skipped but
                // a connection opened here is still closed below.
                if (mIsSessionStarted || bIsStartSession)
                {
                    objValue = MobileDeviceNative.CopyDeviceValue(mDeviceHandle, domain, key);
                    if (bIsStartSession)
                    {
                        StopSession();
                    }
                }

                if (bIsConnected)
                {
                    Disconnect();
                }
            }

            catch (Exception)
            {
            }

            return objValue;
        }
        /// <summary>
        /// The enum member's name becomes the key, and the domain defaults to null.
        /// </summary>
        public bool SetDeviceValue(DeviceInfoKey key, object objValue)
        {
            return SetDeviceValue(key.ToString(), objValue);
        }
        public bool SetDeviceValue(string strKey, object objValue)
        {
            return SetDeviceValue((string)null, strKey, objValue);
        }
        /// <summary>
        /// Uses the same connect-and-session pattern as GetDeviceValue and returns the result of
        /// CallAMDeviceSetValue. It returns false on a connect failure, when no session is
        /// available, or on any exception; the DeviceName setter uses this flag to decide whether
        /// to update its cache.
        /// </summary>
        public bool SetDeviceValue(string strDomain, string strKey, object objValue)
        {
            kAMDError kAMDErr;
            bool Result = false;
            try
            {
                bool bIsConnected = false;
                bool bIsStartSession = false;
                kAMDErr = kAMDError.kAMDSuccess;
                if (!mIsConnected)
                {
                    kAMDErr = Connect();
                    if (kAMDErr != kAMDError.kAMDSuccess)
                    {
                        return Result;
                    }

                    bIsConnected = true;
                }

                if (!mIsSessionStarted)
                {
                    kAMDErr = StartSession(false);
                    if (kAMDErr == kAMDError.kAMDSuccess)
                    {
                        bIsStartSession = true;
                    }
                }

                if (mIsSessionStarted || bIsStartSession)
                {
                    Result = CallAMDeviceSetValue(mDeviceHandle, strDomain, strKey, objValue);
                    if (bIsStartSession)
                    {
                        StopSession();
                    }
                }

                if (bIsConnected)
                {
                    Disconnect();
                }
            }

            catch (Exception)
            {
            }

            return Result;
        }

        #endregion

    }
}
