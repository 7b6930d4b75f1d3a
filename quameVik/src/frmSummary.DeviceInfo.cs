/*
 * Fills a detail table and several summary labels on the frmSummary form with values read from the
 * connected device, and copies many of the same values into a tbDeviceInfo object the caller
 * passes in. LoadDeviceInfo does its reads while holding a Monitor lock on mDevice and inside a
 * device session that it opens and closes itself. It fetches each key with GetDeviceValue and adds
 * a row only when the value comes back non-empty, so the table holds only the keys the device
 * answers. GetExistingDevicePath is a small helper that returns one path when ExistsByAFC reports
 * it present on the device.
 */
namespace quameVik
{
    using quameVik.CoreFoundation;
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using quameVik.Device;

    public partial class frmSummary : frmDeviceBase
    {
        /// <summary>
        /// Reads a fixed sequence of device keys into mDetailTable, the labels and info. Each row's
        /// caption is built by joining two Language.GetString lookups. The info fields it touches
        /// are assigned only when the matching value is non-empty, so any other field of info keeps
        /// whatever value it already had.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDeviceInfo(tbDeviceInfo info)
        {
            // When the RjJeEhjwm check with 1316 returns false, the method returns before it
            // resets the table, takes the lock or opens a session, and the caller's info is left
            // untouched.
            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(1316))
            {
                return;
            }
            // InitDataTable runs before the lock is taken, so it does not wait on any other holder
            // of the mDevice monitor.
            this.InitDataTable();
            // The session is opened only after the lock is held, and later closed before the lock
            // is released, so two callers locking on the same device object cannot interleave
            // their sessions.
            Monitor.Enter(this.mDevice);
            this.mDevice.StartSession(false);
            try
            {
                // This single variable is reused for every key; each read replaces it before the
                // emptiness check.
                string value = string.Empty;
                // Either flag is enough to pick the first pair of texts. JailbreakStatus and lblJB
                // are always set here, whatever the later reads return.
                if (this.mDevice.Jailbreaked || this.mDevice.InstallCydia)
                {
                    info.JailbreakStatus = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(105898);
                    this.lblJB.Text = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(105904);
                }
                else
                {
                    info.JailbreakStatus = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(105914);
                    this.lblJB.Text = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(105920);
                }
                // Conversions.ToString turns a null or non-string value into text instead of
                // throwing, unlike the direct (string) casts used for some of the keys below.
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.DeviceName));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(105930)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(105982)), value);
                    info.DeviceName = value;
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.ProductVersion));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106024)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106084)), value);
                    info.ProductVersion = value;
                    // lblPN gets the product version first. If a phone number is found further
                    // down, it replaces this text. For example, a device reporting both ends with
                    // the phone number shown.
                    this.lblPN.Text = value;
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.ProductType));
                if (!string.IsNullOrEmpty(value))
                {
                    // The value column is a format string filled with the product name from
                    // GetProductName and then the raw product type. GetProductName is called again
                    // for lblMode.
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106126)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106180)), string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106222), this.GetProductName(value), value));
                    info.ProductType = value;
                    this.lblMode.Text = this.GetProductName(value);
                }
                // A direct cast to string: a non-string value here throws InvalidCastException,
                // which the catch at the end absorbs, so every read after this point is skipped.
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.DeviceColor));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106242)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106296)), value);
                    info.DeviceColor = value;
                    // The value is lowercased and compared with two strings, giving a three-way
                    // choice for lblColor. Interaction.IIf evaluates all of its arguments, so
                    // every WVBxsgea6 call on this line runs, whichever branch is chosen.
                    this.lblColor.Text = Conversions.ToString(Interaction.IIf(Operators.CompareString(value.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106338), false) == 0, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106352), RuntimeHelpers.GetObjectValue(Interaction.IIf(Operators.CompareString(value.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106360), false) == 0, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106374), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106382)))));
                }
                // This uses the GetDeviceValue overload that takes two strings. Its result only
                // adds a table row and is not copied into info.
                value = Conversions.ToString(this.mDevice.GetDeviceValue(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106390), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106438)));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106456)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106502)), value);
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.PhoneNumber));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106544)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106598)), value);
                    // This overwrites the lblPN text set from ProductVersion above; the product
                    // version still stays in its own table row and in info.
                    this.lblPN.Text = value;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.SerialNumber));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106640)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106696)), value);
                    info.SerialNumber = value;
                    this.lblSN.Text = value;
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.UniqueDeviceID));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106738)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106798)), value);
                    info.UniqueDeviceID = value;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.ModelNumber));
                if (!string.IsNullOrEmpty(value))
                {
                    // Concatenating with "" under VB rules turns a null RegionInfo into an empty
                    // suffix. For example, a model "ABC12" with region "X/A" gives "ABC12X/A", and
                    // the same model with no region gives "ABC12". The combined text goes to the
                    // row and to lblFM, while info keeps only the bare model.
                    string regionInfo = Conversions.ToString(Operators.ConcatenateObject(this.mDevice.GetDeviceValue(DeviceInfoKey.RegionInfo), ""));
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106840)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106894)), value + regionInfo);
                    info.ModelNumber = value;
                    this.lblFM.Text = value + regionInfo;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.CPUArchitecture));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106936)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(106998)), value);
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.TimeZone));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107040)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107088)), value);
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.TimeZoneOffsetFromUTC));
                if (!string.IsNullOrEmpty(value))
                {
                    // Val reads the leading number of the text (0 if there is none). Rounding and
                    // then long division truncate toward zero. For example, "28800" gives 8,
                    // "-18000" gives -5 and "-12600" gives -3, not -4. The checked cast throws on
                    // int overflow, and the catch below absorbs that.
                    int offsetHours = checked((int)((long)Math.Round(Conversion.Val(value)) / 3600L));
                    string offsetText = string.Empty;
                    // Only strictly positive hours take this prefix; zero and negative offsets
                    // take the other one. The minus sign of a negative number comes from ToString,
                    // not from the prefix.
                    if (offsetHours > 0)
                    {
                        offsetText = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107130) + offsetHours.ToString();
                    }
                    else
                    {
                        offsetText = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107136) + offsetHours.ToString();
                    }
                    // The prefixed hour text and a localized word are merged by a format string
                    // into the single value shown in the row.
                    string offsetDisplay = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107142), offsetText, this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107176)));
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107212)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107264)), offsetDisplay);
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.Uses24HourClock));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107306)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107374)), value);
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107416), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107466)));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107486)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107534)), value);
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.WiFiAddress));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107576)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107630)), value);
                    info.WiFiAddress = value;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.BluetoothAddress));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107672)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107722)), value);
                    info.BluetoothAddress = value;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.InternationalMobileEquipmentIdentity));
                if (!string.IsNullOrEmpty(value))
                {
                    // These three identity rows take their caption straight from WVBxsgea6 with no
                    // Language lookup, so they are not passed through the localization step.
                    this.mDetailTable.Rows.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107764), value);
                    info.InternationalMobileEquipmentIdentity = value;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.IntegratedCircuitCardIdentity));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107778), value);
                    info.IntegratedCircuitCardIdentity = value;
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.InternationalMobileSubscriberIdentity));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107794), value);
                    info.InternationalMobileSubscriberIdentity = value;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.ActivationState));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107808)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107870)), value);
                    info.ActivationState = value;
                    // The lowercased state is compared with a single string; any other state,
                    // including unexpected ones, falls to the second label text.
                    this.lblActive.Text = Conversions.ToString(Interaction.IIf(value.ToLower() == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107912), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107934), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107944)));
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.PasswordProtected));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(107954)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108020)), value);
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.MLBSerialNumber));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108062)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108124)), value);
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.BasebandVersion));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108166)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108228)), value);
                    info.BasebandVersion = value;
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.FirmwareVersion));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108270)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108332)), value);
                    info.FirmwareVersion = value;
                }
                value = (string)RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.HardwareModel));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108374)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108432)), value);
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.UniqueChipID));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108474)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108530)), value);
                    info.UniqueChipID = value;
                }
                value = Conversions.ToString(this.mDevice.GetDeviceValue(DeviceInfoKey.BasebandGoldCertId));
                if (!string.IsNullOrEmpty(value))
                {
                    this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108572)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108640)), value);
                    info.BasebandGoldCertId = value;
                }
                // Kept as object because this key may come back as a byte array or as a string,
                // and each needs different handling.
                object basebandSerial = RuntimeHelpers.GetObjectValue(this.mDevice.GetDeviceValue(DeviceInfoKey.BasebandSerialNumber));
                if (basebandSerial != null)
                {
                    value = string.Empty;
                    // Raw bytes are shown as Base64, so the row and info hold printable text. A
                    // value of any type other than byte[] or a non-empty string leaves value empty
                    // and adds no row.
                    if (basebandSerial is byte[])
                    {
                        value = Convert.ToBase64String((byte[])basebandSerial);
                    }
                    else if ((basebandSerial is string) && !string.IsNullOrEmpty((string)basebandSerial))
                    {
                        value = (string)basebandSerial;
                    }
                    if (!string.IsNullOrEmpty(value))
                    {
                        this.mDetailTable.Rows.Add(this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108682)) + this.Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108754)), value);
                        info.BasebandSerialNumber = value;
                    }
                }
            }
            catch (Exception exception1)
            {
                // Every exception from the reads is swallowed here. Rows and info fields set
                // before the failure stay in place, and control always continues to StopSession
                // and Monitor.Exit.
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
            // The session is stopped while the lock is still held, mirroring the start order, so
            // the next lock holder finds no open session from this call.
            this.mDevice.StopSession();
            Monitor.Exit(this.mDevice);
        }

        /// <summary>
        /// Returns the path from WVBxsgea6 when ExistsByAFC reports it on the device, and an empty
        /// string otherwise. Callers can test the result with string.IsNullOrEmpty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetExistingDevicePath()
        {
            string path = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(108796);
            return this.mDevice.ExistsByAFC(path) ? path : string.Empty;
        }
    }
}
