/*
 * Fills the summary form's warranty and sales section, and provides helpers that turn raw device
 * values into display text. StartLoadSalesInfo starts LoadSalesInfo on a background thread.
 * LoadSalesInfo prefers the sales record cached in IniSetting for the device identifier and falls
 * back to QuerySalesInfo, which fetches and parses a JSON reply from the server. The result is
 * added as rows to mDetailTable, pushed to the labels through ShowSalesInfo on the UI thread, and
 * written back to the cache. The mode and color helpers also set the mCanScreenshot and
 * mDeviceColor fields as a side effect of producing their text.
 */
using quameVik.CoreFoundation;
using quameVik.Device;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace quameVik
{
    public partial class frmSummary : frmDeviceBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasCacheFiles()
        {
            // The cache folder name is whatever string is stored in the device picture box's Tag;
            // an empty Tag means no folder is looked up and the answer is false.
            string text = Conversions.ToString(this.pbDevice.Tag);
            if (text.Length > 0)
            {
                // GetFiles without a search option lists only the folder's top level, so files
                // inside subfolders do not count.
                return (new DirectoryInfo(mDevice.GetCacheFolder(text, true).FullName).GetFiles().Length > 0);
            }
            return false;
        }

        [MethodImpl((MethodImplOptions.NoInlining))]
        private void StartLoadSalesInfo()
        {
            // At most one loader thread is kept in mThreadSalesInfo; any earlier one still running
            // is aborted first so two loads never add rows to mDetailTable at the same time.
            if (this.mThreadSalesInfo != null)
            {
                try
                {
                    if (this.mThreadSalesInfo.ThreadState != ThreadState.Stopped)
                    {
                        this.mThreadSalesInfo.Abort();
                    }
                }
                catch (Exception ex)
                {
                    // Failures while aborting are swallowed so that a new load is always started.
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
            this.mThreadSalesInfo = new Thread(new ParameterizedThreadStart(this.LoadSalesInfo));
            // The boolean passed as the thread state is not read by LoadSalesInfo.
            this.mThreadSalesInfo.Start(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSalesInfo(SalesInfoPara salesInfo, string country)
        {
            try
            {
                // The method is called from the loader thread, so it re-enters itself on the UI
                // thread through Invoke, which blocks the caller until the labels are set.
                if (this.InvokeRequired)
                {
                    this.Invoke(new frmSummary.SalesInfoCallback(this.ShowSalesInfo), new object[]
                    {
                        salesInfo,
                        country
                    });
                }
                else
                {
                    this.lblPurchase.Text = Conversions.ToString(Interaction.IIf(string.IsNullOrEmpty(salesInfo.PurchaseDate), "(未知)", salesInfo.PurchaseDate));
                    // Uses two placeholders: when both dates are empty it shows the same
                    // placeholder as the other labels, but a known purchase date with no coverage
                    // end date gets a different placeholder text.
                    this.lblProtect.Text = Conversions.ToString(Interaction.IIf(string.IsNullOrEmpty(salesInfo.CovEndDate), Interaction.IIf(string.IsNullOrEmpty(salesInfo.PurchaseDate), "(未知)", "(不再保固)"), salesInfo.CovEndDate));
                    // The form's Controls indexer returns null for a name it cannot find, and the
                    // resulting exception is absorbed by the catch below after the other three
                    // labels have already been set.
                    this.lblSale.Text = Conversions.ToString(Interaction.IIf(string.IsNullOrEmpty(country), "(未知)", country));
                    ((Label)this.Controls["lblLastUnbrickDate"]).Text = Conversions.ToString(Interaction.IIf(string.IsNullOrEmpty(salesInfo.LastUnbrickDate), "(未知)", salesInfo.LastUnbrickDate));
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        [MethodImpl((MethodImplOptions.NoInlining))]
        private void LoadSalesInfo(object state)
        {
            RegionInfo regionInfo = null;
            try
            {
                // The cached record is reused only if it has a purchase country; a missing record
                // or an empty country sends the load to the server.
                SalesInfoPara salesInfoPara = IniSetting.GetSalesInfo(mDevice.Identifier);
                if (salesInfoPara == null || Operators.CompareString(salesInfoPara.PurchCountry, "", false) == 0)
                {
                    // QuerySalesInfo returns null on any failure, and then no rows are added and
                    // nothing is cached.
                    salesInfoPara = this.QuerySalesInfo();
                }
                if (salesInfoPara != null)
                {
                    // mDetailTable is changed here on the background thread, not through Invoke.
                    this.mDetailTable.Rows.Add(new object[]
                    {
                        Language.GetString("LBL_PURCHASE") + Language.GetString("LBL_APPLE_CATEGORY"),
                        salesInfoPara.PurchaseDate
                    });
                    this.mDetailTable.Rows.Add(new object[]
                    {
                        Language.GetString("LBL_APPLECARE") + Language.GetString("LBL_EXPIRTAION"),
                        Conversions.ToString(Interaction.IIf(string.IsNullOrEmpty(salesInfoPara.CovEndDate), Language.GetString(" - "), salesInfoPara.CovEndDate))
                    });
                    // The raw country code is kept as the fallback display text.
                    string purchCountry = salesInfoPara.PurchCountry;
                    try
                    {
                        if (!string.IsNullOrEmpty(salesInfoPara.PurchCountry))
                        {
                            // RegionInfo turns a code such as "US" into its localized display
                            // name; an unrecognized code throws, the exception is swallowed, and
                            // the raw code is shown instead.
                            regionInfo = new RegionInfo(salesInfoPara.PurchCountry);
                            purchCountry = regionInfo.DisplayName;
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                    this.mDetailTable.Rows.Add(new object[]
                    {
                        Language.GetString("LBL_PURCHASE") + Language.GetString("LBL_REGION"),
                        purchCountry
                    });
                    this.ShowSalesInfo(salesInfoPara, purchCountry);
                    // The record is saved even when it came from the cache. A server reply with an
                    // empty country is also saved, so the next load queries again.
                    IniSetting.SetSalesInfo(mDevice.Identifier, salesInfoPara);
                }
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// 查询保修信息
        /// </summary>
        [MethodImpl((MethodImplOptions.NoInlining))]
        private SalesInfoPara QuerySalesInfo()
        {
            SalesInfoPara result;
            try
            {
                string value = mDevice.SerialNumber;
                // The device serial number is put into the {0} slot of the query string.
                string text = WebUrl.Server + "/global/en-us/iphoneactivation/i.action?ecid={0}&page=status";
                // A null or empty reply makes the method return null without parsing.
                string text5 = Utility.GetContentStringFromUrl(string.Format(text, value), Encoding.UTF8, 40000);
                if (string.IsNullOrEmpty(text5))
                {
                    result = null;
                }
                else
                {
                    // A leading byte order mark is removed so that the check for a starting "{"
                    // below can succeed.
                    if (text5.StartsWith("\ufeff", StringComparison.Ordinal))
                    {
                        text5 = text5.Substring("\ufeff".Length, text5.Length - "\ufeff".Length);
                    }
                    // A trailing semicolon marks a reply wrapped in a function call. For example,
                    // cb({"PurchaseDate":"x"}); loses its trailing ";" and ")" and becomes
                    // cb({"PurchaseDate":"x"}, and then everything up to the first "(" is cut,
                    // leaving {"PurchaseDate":"x"}.
                    if (text5.EndsWith(";"))
                    {
                        // TrimEnd removes every trailing ';' and ')' in any mix, but leaves the
                        // closing '}' of the object in place.
                        text5 = text5.TrimEnd(new char[]
                        {
                            ';',
                            ')'
                        });
                        if (!text5.StartsWith("{"))
                        {
                            text5 = text5.Substring(text5.IndexOf('(') + 1);
                        }
                    }
                    // If the parsed value is not a JsonObject, the cast throws and the catch turns
                    // the result into null.
                    JsonObject jsonObject = (JsonObject)JsonParser.ToObject(text5);
                    if (jsonObject == null || jsonObject.Count == 0)
                    {
                        result = null;
                    }
                    else
                    {
                        // Each of the four keys is optional and becomes an empty string when
                        // absent, but a value that is not a JSON string fails its cast and
                        // discards the whole record.
                        SalesInfoPara salesInfoPara = new SalesInfoPara();
                        if (jsonObject.ContainsKey("PurchaseDate"))
                        {
                            salesInfoPara.PurchaseDate = ((JsonString)jsonObject["PurchaseDate"]).Value;
                        }
                        else
                        {
                            salesInfoPara.PurchaseDate = "";
                        }
                        if (jsonObject.ContainsKey("CoverageEndDate"))
                        {
                            salesInfoPara.CovEndDate = ((JsonString)jsonObject["CoverageEndDate"]).Value;
                        }
                        else
                        {
                            salesInfoPara.CovEndDate = "";
                        }
                        if (jsonObject.ContainsKey("PurchCountry"))
                        {
                            salesInfoPara.PurchCountry = ((JsonString)jsonObject["PurchCountry"]).Value;
                        }
                        else
                        {
                            salesInfoPara.PurchCountry = "";
                        }
                        if (jsonObject.ContainsKey("UnbrickDate"))
                        {
                            // The reply's UnbrickDate key feeds the LastUnbrickDate property.
                            salesInfoPara.LastUnbrickDate = ((JsonString)jsonObject["UnbrickDate"]).Value;
                        }
                        else
                        {
                            salesInfoPara.LastUnbrickDate = "";
                        }
                        result = salesInfoPara;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any network, parse or cast error ends in a null result.
                ProjectData.SetProjectError(ex);
                result = null;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        [MethodImpl((MethodImplOptions.NoInlining))]
        private string GetSupportUrl(string model)
        {
            // Null or empty input returns an empty string.
            string result = "";
            if (string.IsNullOrEmpty(model))
            {
                return result;
            }
            string text = model;
            // The comparisons are binary and case sensitive, so only exact codes match, and
            // several different codes share the same page.
            if (Operators.CompareString(text, "MD818", false) == 0)
            {
                result = "https://support.apple.com/mac-pro";
            }
            else
            {
                if (Operators.CompareString(text, "MD878", false) == 0 || Operators.CompareString(text, "MD879", false) == 0 || Operators.CompareString(text, "MGA72", false) == 0)
                {
                    result = "http://www.apple.com/support/macbookair/";
                }
                else
                {
                    if (Operators.CompareString(text, "MC505", false) == 0 || Operators.CompareString(text, "MC506", false) == 0 || Operators.CompareString(text, "MC507", false) == 0)
                    {
                        result = "http://www.apple.com/support/macbookpro/";
                    }
                    else
                    {
                        if (Operators.CompareString(text, "D221", false) == 0 || Operators.CompareString(text, "D331", false) == 0)
                        {
                            result = "https://support.apple.com/ipad-pro";
                        }
                        else
                        {
                            if (Operators.CompareString(text, "D20", false) == 0 || Operators.CompareString(text, "D201", false) == 0 || Operators.CompareString(text, "D171", false) == 0 || Operators.CompareString(text, "D241", false) == 0)
                            {
                                result = "https://www.apple.com/support/iphone/";
                            }
                            else
                            {
                                if (Operators.CompareString(text, "N69", false) == 0)
                                {
                                    result = "https://support.apple.com/en-us/HT201295";
                                }
                                else
                                {
                                    if (Operators.CompareString(text, "P105", false) == 0)
                                    {
                                        result = "http://www.apple.com/support/";
                                    }
                                    else
                                    {
                                        if (Operators.CompareString(text, "K48", false) == 0)
                                        {
                                            result = "https://support.apple.com/tv";
                                        }
                                        else
                                        {
                                            if (Operators.CompareString(text, "D2", false) == 0)
                                            {
                                                result = "http://www.apple.com/support/ipad";
                                            }
                                            else
                                            {
                                                if (Operators.CompareString(text, "D10", false) == 0 || Operators.CompareString(text, "N41", false) == 0 || Operators.CompareString(text, "N42", false) == 0)
                                                {
                                                    result = "http://support.apple.com/ipod";
                                                }
                                                else
                                                {
                                                    if (Operators.CompareString(text, "Watch", false) == 0 || Operators.CompareString(text, "Watch1,1", false) == 0 || Operators.CompareString(text, "Watch1,2", false) == 0)
                                                    {
                                                        result = "https://www.apple.com/support/watch/";
                                                    }
                                                    else
                                                    {
                                                        if (Operators.CompareString(text, "N841AP", false) == 0 || Operators.CompareString(text, "N841MAP", false) == 0 || Operators.CompareString(text, "N851AP", false) == 0)
                                                        {
                                                            result = "https://www.apple.com/support/watch/";
                                                        }
                                                        else if (Operators.CompareString(text, "AppleTV5,3", false) == 0)
                                                        {
                                                            result = "https://support.apple.com/ipad-pro";
                                                        }
                                                        else if (Operators.CompareString(text, "iProd", false) == 0)
                                                        {
                                                            result = "https://www.apple.com/support/downloads/";
                                                        }
                                                        else
                                                        {
                                                            // A code that is not listed is returned unchanged,
                                                            // so callers get the model string back rather than
                                                            // an address.
                                                            result = model;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetModeName(string mode)
        {
            string result = "";
            // The flag is reset to true on every call, so only the last mode converted decides
            // whether screenshots are allowed.
            this.mCanScreenshot = true;
            string text = mode;
            // The mode arrives as a digit string: "0", "1", "3" and "2" map to localized names,
            // and any other value is returned as it is.
            if (Operators.CompareString(text, "0", false) == 0)
            {
                result = Language.GetString("MODE_NORMAL");
            }
            else
            {
                if (Operators.CompareString(text, "1", false) == 0)
                {
                    result = Language.GetString("MODE_DFU");
                }
                else
                {
                    if (Operators.CompareString(text, "3", false) == 0)
                    {
                        result = Language.GetString("MODE_RESTORE");
                    }
                    else if (Operators.CompareString(text, "2", false) == 0)
                    {
                        result = Language.GetString("MODE_RECOVERY");
                        // Only this branch turns screenshots off.
                        this.mCanScreenshot = false;
                    }
                    else
                    {
                        result = mode;
                    }
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetColorName(string colorValue)
        {
            string result = "";
            // The value is parsed as an integer before any name is chosen, so non-numeric text
            // throws here to the caller, and mDeviceColor is set whether or not the name is
            // recognized.
            this.mDeviceColor = (PHBDeviceColorVariation)Conversions.ToInteger(colorValue);
            string text = colorValue;
            // The name match is a string comparison, while the field above is set from the parsed
            // number. For example, "01" parses to 1 for mDeviceColor but gives the unknown color
            // name here.
            if (Operators.CompareString(text, Conversions.ToString(1), false) == 0)
            {
                result = Language.GetString("COLOR_BLACK");
            }
            else if (Operators.CompareString(text, Conversions.ToString(2), false) == 0)
            {
                result = Language.GetString("COLOR_WHITE");
            }
            else
            {
                result = Language.GetString("COLOR_UNKNOWN");
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSerialNumberInfo(string serialNumber)
        {
            string result = "";
            // An empty serial number, a missing device or a serial number of five or fewer
            // characters all yield an empty string.
            if (!string.IsNullOrEmpty(serialNumber))
            {
                if (this.mDevice != null)
                {
                    char[] array = serialNumber.ToCharArray();
                    if (array != null)
                    {
                        if (array.Length > 5)
                        {
                            // The third character must be a digit and the fourth and fifth upper
                            // case letters; otherwise the method returns an empty string before
                            // the HTML wrapping.
                            if (!char.IsDigit(array[2]) || !char.IsUpper(array[3]) || !char.IsUpper(array[4]))
                            {
                                return "";
                            }
                            char c = array[2];
                            string text = Conversions.ToString(array[3]) + Conversions.ToString(array[4]);
                            // Comparing one-digit strings orders them like the digits, so '0' to
                            // '5' pick the first help page and '6' to '9' the second. For example,
                            // "XY3KLZZ" gives '3' and the first page, with "KL" as the letter
                            // pair.
                            if (Operators.CompareString(Conversions.ToString(c), "5", false) <= 0)
                            {
                                result = "http://support.apple.com/kb/HT1353?viewlocale=en_US&locale=" + Conversions.ToString(c);
                            }
                            else
                            {
                                result = "http://support.apple.com/kb/HT2488?viewlocale=en_US&locale=" + Conversions.ToString(c);
                            }
                            // The localized template receives the chosen address, the two letters,
                            // and the date that GetDateByWeek derives from them.
                            result = string.Format(Language.GetString("ASSIST_SN_TEXT_1"), result, text, this.GetDateByWeek(result, text));
                        }
                    }
                }
            }
            if (result.Length > 0)
            {
                // A non-empty result is wrapped in an HTML link with the id lnkRepairQuery.
                result = string.Format("<center><a id='lnkRepairQuery' href='{0}'>在线保修查询</a><br>", result);
            }
            return result;
        }
    }
}
