/*
 * Turns per-application records read from a connected device into FileSharingPackageInfo objects,
 * then fills in extra details for them. ParseFileSharingPackageInfo builds a dictionary keyed by
 * each record's identifier and reads every field through late-bound calls, so the record values
 * need not be of one fixed type. UpdateDiskUsage takes a later batch of records of the same shape
 * and copies only the two disk usage figures onto entries already in that dictionary, so it
 * depends on parsing having run first. UpdateFileSharingPackageInfo works on one entry at a time:
 * it downloads a property list through an AFC handle opened for the package, copies identifiers
 * from it, and marks the entry as done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
    using quameVik.CoreFoundation;

    public partial class iPhoneDevice : DeviceFunction
    {
        /// <summary>
        /// Builds one FileSharingPackageInfo per usable entry of dict, keyed by the entry key
        /// converted to a string. A null dict gives null; any other input gives a dictionary, which
        /// may be empty. Each field follows one pattern: a late-bound call on the entry value is
        /// converted to Boolean and gates a second late-bound read, so a field whose gate is false
        /// keeps its default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<string, FileSharingPackageInfo> ParseFileSharingPackageInfo(Dictionary<object, object> dict)
        {
            if (dict == null)
            {
                return null;
            }
            Dictionary<string, FileSharingPackageInfo> dictionary = new Dictionary<string, FileSharingPackageInfo>();
            // Any exception inside the loop ends the whole pass. Entries added before the failure
            // are still returned, and later entries are dropped.
            try
            {
                foreach (KeyValuePair<object, object> current in dict)
                {
                    // Entries with a null key or a null value are skipped, because the key becomes
                    // the identifier and every read below goes through the value.
                    if (current.Key == null || current.Value == null)
                    {
                        continue;
                    }
                    FileSharingPackageInfo info = new FileSharingPackageInfo();
                    info.Identifier = Conversions.ToString(current.Key);
                    object value = current.Value;

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(237948), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(237974) }, null, null, null)))
                    {
                        // This one string sets both the package type and the application type.
                        string str = Conversions.ToString(NewLateBinding.LateIndexGet(value, new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238008) }, null));
                        // PackageType is PXL only when the lower-cased text equals the compared
                        // value under a binary comparison, and iPA otherwise.
                        info.PackageType = Operators.CompareString(str.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238042), false) == 0 ? PackageType.PXL : PackageType.iPA;
                        try
                        {
                            // Enum.Parse throws when the text matches no ApplicationType member.
                            // That failure is discarded here, so ApplicationType keeps its default
                            // while the rest of the entry is still parsed.
                            info.ApplicationType = (ApplicationType)Conversions.ToInteger(Enum.Parse(typeof(ApplicationType), str));
                        }
                        catch (Exception exception)
                        {
                            // SetProjectError followed at once by ClearProjectError records the
                            // error and then clears it, so the exception is swallowed. The same
                            // pair has this effect in every catch below.
                            ProjectData.SetProjectError(exception);
                            ProjectData.ClearProjectError();
                        }
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238058), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238084) }, null, null, null)))
                    {
                        object objectValue = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(value, new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238140) }, null));
                        // Only a value that is exactly a string is taken as the version here. A
                        // number or any other type falls through to the next read.
                        if (objectValue != null && objectValue.GetType() == typeof(string))
                        {
                            info.Version = Conversions.ToString(objectValue);
                        }
                    }

                    // Fallback source for the version, used only when the first source left it
                    // null or empty. Concatenating with an empty string turns any value into text;
                    // for example, a numeric 3 becomes the text 3.
                    if (string.IsNullOrEmpty(info.Version) && Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238196), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238222) }, null, null, null)))
                    {
                        info.Version = Conversions.ToString(Operators.ConcatenateObject(NewLateBinding.LateIndexGet(value, new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238256) }, null), ""));
                    }

                    // The name comes from the first of two sources that yields a value. The second
                    // source is consulted only if Name is still null or empty after this one.
                    if (string.IsNullOrEmpty(info.Name) && Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238290), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238316) }, null, null, null)))
                    {
                        info.Name = Conversions.ToString(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238358), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238370) }, null, null, null));
                    }

                    if (string.IsNullOrEmpty(info.Name) && Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238412), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238438) }, null, null, null)))
                    {
                        info.Name = Conversions.ToString(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238466), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238478) }, null, null, null));
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238506), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238532) }, null, null, null)))
                    {
                        info.MinimumOSVersion = Conversions.ToString(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238568), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238580) }, null, null, null));
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238616), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238642) }, null, null, null)))
                    {
                        info.ItemId = Conversions.ToString(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238658), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238670) }, null, null, null));
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238686), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238712) }, null, null, null)))
                    {
                        // Disk usage values go through Conversions.ToLong, which throws on text
                        // that is not numeric. Such a throw ends the whole loop through the outer
                        // catch.
                        info.AppDocomentDiskUsage = Conversions.ToLong(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238748), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238760) }, null, null, null));
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238796), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238822) }, null, null, null)))
                    {
                        info.AppDiskUsage = Conversions.ToLong(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238856), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238868) }, null, null, null));
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238902), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238928) }, null, null, null)))
                    {
                        object objectValue = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238972), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(238984) }, null, null, null));
                        // The sharing flag may arrive as a Boolean or as text. Text is compared
                        // case-insensitively with two accepted values, and any other text gives
                        // false. A value of any other type leaves the flag untouched.
                        if (objectValue is bool)
                        {
                            info.UIFileSharingEnabled = Conversions.ToBoolean(objectValue);
                        }
                        else if (objectValue is string)
                        {
                            info.UIFileSharingEnabled = (string.Compare(Conversions.ToString(objectValue), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239028), true) == 0) || (string.Compare(Conversions.ToString(objectValue), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239038), true) == 0);
                        }
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239050), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239076) }, null, null, null)))
                    {
                        info.ApplicationPath = Conversions.ToString(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239088), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239100) }, null, null, null));
                    }

                    if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239112), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239138) }, null, null, null)))
                    {
                        object objectValue2 = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239170), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239182) }, null, null, null));
                        // An array is interpreted by its no-argument late-bound member and its
                        // first element. A member value of 2 gives iPhoneAndiPad. A member value
                        // of 1 with first element 2 gives iPad. A member value of 1 with first
                        // element 1, or any other combination, gives iPhone.
                        if (objectValue2.GetType() == typeof(object[]))
                        {
                            if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(objectValue2, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239214), new object[0], null, null, null), 2, false))
                            {
                                info.UIDeviceFamily = UIDeviceFamily.iPhoneAndiPad;
                            }
                            else if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(objectValue2, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239230), new object[0], null, null, null), 1, false)
                                && Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(objectValue2, new object[] { 0 }, null), 2, false))
                            {
                                info.UIDeviceFamily = UIDeviceFamily.iPad;
                            }
                            else
                            {
                                info.UIDeviceFamily = UIDeviceFamily.iPhone;
                            }
                        }
                        else if (objectValue2.GetType() == typeof(int))
                        {
                            // A plain integer is cast straight to UIDeviceFamily, so a number with
                            // no matching member is stored unchanged.
                            info.UIDeviceFamily = (UIDeviceFamily)Conversions.ToInteger(objectValue2);
                        }
                    }

                    // Assigning through the indexer means two keys with the same string form do
                    // not throw; the later entry replaces the earlier one.
                    dictionary[info.Identifier] = info;
                    // Pumps pending Windows Forms messages after each entry so the interface keeps
                    // responding during long lists. Event handlers can therefore run while this
                    // loop is still in progress.
                    Application.DoEvents();
                }
            }
            catch (Exception exception2)
            {
                ProjectData.SetProjectError(exception2);
                ProjectData.ClearProjectError();
            }
            return dictionary;
        }

        /// <summary>
        /// Refreshes AppDocomentDiskUsage and AppDiskUsage on entries already in dictInfo, using
        /// records shaped like those given to ParseFileSharingPackageInfo. Nothing happens unless
        /// the check on f passes and both dictionaries are non-null. Keys with no matching
        /// identifier are ignored, so this never adds entries, and the objects in dictInfo are
        /// changed in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateDiskUsage(Dictionary<object, object> dict, Dictionary<string, FileSharingPackageInfo> dictInfo)
        {
            if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3008) && dict != null && dictInfo != null)
            {
                try
                {
                    foreach (KeyValuePair<object, object> current in dict)
                    {
                        if (current.Key == null)
                        {
                            continue;
                        }
                        if (!dictInfo.ContainsKey(current.Key.ToString()))
                        {
                            continue;
                        }
                        FileSharingPackageInfo info = dictInfo[Conversions.ToString(current.Key)];
                        // Reads the value back from dict by the same key, which yields the value
                        // of the current pair.
                        object value = dict[RuntimeHelpers.GetObjectValue(current.Key)];
                        // As in parsing, each usage figure is overwritten only when its gate call
                        // returns true. A figure whose gate is false keeps its earlier number.
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239246), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239272) }, null, null, null)))
                        {
                            info.AppDocomentDiskUsage = Conversions.ToLong(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239308), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239320) }, null, null, null));
                        }
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239356), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239382) }, null, null, null)))
                        {
                            info.AppDiskUsage = Conversions.ToLong(NewLateBinding.LateGet(value, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239416), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239428) }, null, null, null));
                        }
                    }
                }
                catch (Exception exception)
                {
                    // An exception stops the remaining updates, but entries already changed keep
                    // their new values.
                    ProjectData.SetProjectError(exception);
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Loads extra identifiers for one package from a property list file on the device, at most
        /// once per info object. It returns early when the check on f fails, when metadata was
        /// already loaded, or when the package is not a User application. Reaching the end sets
        /// HasLoadiTunesMetadata even when no handle was obtained or the file was absent, so those
        /// cases are not retried.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateFileSharingPackageInfo(FileSharingPackageInfo info)
        {
            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3012))
            {
                return;
            }
            if (GetHasLoadiTunesMetadata(info) || GetApplicationType(info) != ApplicationType.User)
            {
                return;
            }

            // Asks GetAfcByFileSharing for a handle using the package identifier. IntPtr.Zero
            // means no handle, and the method then skips straight to marking the info as loaded.
            IntPtr ptr = GetAfcByFileSharing((string)GetPackageIdentifier(info), HouseArrestType.Internal);
            if (ptr != IntPtr.Zero)
            {
                string str2 = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239462);
                // The file is downloaded only when it exists on the device. The temporary copy is
                // deleted afterwards, whether or not the download succeeded.
                if (CallExists(this, ptr, str2))
                {
                    string str = Folder.GetTempFilePath();
                    if (CallDownFromPhoneOnHandle(this, ptr, str2, str) && File.Exists(str))
                    {
                        // The cast throws InvalidCastException when the parsed result is not this
                        // dictionary type. Nothing here catches it, so the exception reaches the
                        // caller, the temporary file stays, and the flag below remains unset.
                        Dictionary<object, object> dictInfoData = (Dictionary<object, object>)CoreFoundation.ManagedPropertyListFromXMLData(str);
                        bool readItemId = true;
                        if (readItemId)
                        {
                            // A null parse result returns at once, before the temporary file is
                            // deleted and before the flag is set, so a later call will try again.
                            if (dictInfoData == null)
                            {
                                return;
                            }
                            // The item id comes from the first of two keys that is present. When
                            // neither key is present, ItemId keeps its earlier value.
                            if (dictInfoData.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239508)))
                            {
                                info.ItemId = Conversions.ToString(dictInfoData[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239524)]);
                            }
                            else if (dictInfoData.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239540)))
                            {
                                info.ItemId = Conversions.ToString(dictInfoData[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239556)]);
                            }
                        }

                        // Because readItemId is always true, this branch depends only on the key
                        // check. Otherwise the Apple id is looked up in a dictionary nested two
                        // levels down, and that lookup assumes each level holds a dictionary.
                        if (!readItemId || dictInfoData.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239572)))
                        {
                            SetPackageAppleId(info, RuntimeHelpers.GetObjectValue(dictInfoData[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239590)]));
                        }
                        else if (dictInfoData.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239608)))
                        {
                            Dictionary<object, object> dictionary = (Dictionary<object, object>)dictInfoData[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239680)];
                            if (dictionary != null && dictionary.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239752)))
                            {
                                Dictionary<object, object> dictionary2 = (Dictionary<object, object>)dictionary[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239778)];
                                if (dictionary2.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239804)))
                                {
                                    SetPackageAppleId(info, RuntimeHelpers.GetObjectValue(dictionary2[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239822)]));
                                }
                            }
                        }

                        if (dictInfoData.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239840)))
                        {
                            SetPackageStoreId(info, Conversions.ToString(dictInfoData[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239846)]));
                        }
                        if (dictInfoData.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239852)))
                        {
                            // The version id is converted to text and then to an integer. Text
                            // that is not numeric throws here, and because this is outside any
                            // try, the exception reaches the caller.
                            SetPackageVersionId(info, Conversions.ToInteger(Conversions.ToString(dictInfoData[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239922)])));
                        }
                    }

                    try
                    {
                        // Deletion errors are discarded, so a leftover temporary file does not
                        // stop the flag from being set.
                        CallFileDelete(str);
                    }
                    catch (Exception exception)
                    {
                        ProjectData.SetProjectError(exception);
                        ProjectData.ClearProjectError();
                    }
                }
            }
            info.HasLoadiTunesMetadata = true;
        }
    }
}
