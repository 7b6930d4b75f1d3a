/*
 * Talks to the device's springboard service and an AFC service connection. The orientation and
 * wallpaper reads reuse the cached mSpringboardSocket when it is positive. Otherwise they open a
 * temporary service connection and stop it before returning. Each sends one dictionary holding a
 * "Command" key and reads one reply. Icon reading goes GetDeviceIconImages → GetIconPositions →
 * GetSpringboardData, and folder members are flattened into one list. SaveIconStates rebuilds the
 * nested page arrays from such a flat IconStates list, using the instance fields mCurrentPage and
 * mCurrentGroupName as running state, then sends the result with SendSpringboardData.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
        /// <summary>
        /// Returns -1 when the service cannot be started, the send fails or the reply is null. When
        /// the reply lacks "interfaceOrientation", TryGetValue sets the out value to null and
        /// Conversions.ToInteger turns that into 0.
        /// </summary>
        public int GetInterfaceOrientation()
        {
            bool flag = false;
            int fd = 0;
            int result = -1;
            // A positive cached socket is used as is and left open; only a non-positive one leads
            // to a temporary connection.
            fd = mSpringboardSocket;
            if (fd <= 0)
            {
                if (StartService("com.apple.springboardservices", ref fd, false))
                {
                    // flag marks that this call opened fd itself, so only that connection is
                    // stopped at the end and the shared socket stays open.
                    flag = true;
                }
                else
                {
                    return result;
                }
            }
            Dictionary<object, object> dict = new Dictionary<object, object>();
            dict.Add("Command", "getInterfaceOrientation");
            if (send_message_managed(fd, dict))
            {
                Dictionary<object, object> dictionary_response2 = (Dictionary<object, object>)receive_message(fd);
                // Seeded with -1 so a null reply keeps the failure value instead of converting
                // null.
                object obj_temp_result = result;
                if (dictionary_response2 != null)
                {
                    dictionary_response2.TryGetValue("interfaceOrientation", out obj_temp_result);
                }
                result = Conversions.ToInteger(obj_temp_result);
            }
            if (flag)
            {
                StopService(ref fd);
            }
            return result;
        }

        #region 获取桌面壁纸
        /// <summary>
        /// 获取手机桌面壁纸
        /// </summary>
        /// <returns></returns>
        public Image GetHomeScreenWallpaper()
        {
            bool flag = false;
            int fd = mSpringboardSocket;
            Dictionary<object, object> dict = null;
            // Stays null when the service fails to start, the send fails, or the reply has no
            // "PNGData".
            Image result = default(Image);
            IDictionary<object, object> response;
            byte[] buf;
            if (fd <= 0)
            {
                if (StartService("com.apple.springboardservices", ref fd, false))
                {
                    flag = true;
                }
                else
                {
                    return result;
                }
            }
            dict = new Dictionary<object, object>();
            dict.Add("Command", "getHomeScreenWallpaperPNGData");
            if (send_message_managed(fd, dict))
            {
                response = (Dictionary<object, object>)receive_message(fd);
                if (response != null && response.ContainsKey("PNGData"))
                {
                    // Throws InvalidCastException if the reply holds "PNGData" as anything other
                    // than a byte array.
                    buf = (byte[])response["PNGData"];
                    // The MemoryStream is not disposed because a Bitmap built from a stream needs
                    // that stream open for the bitmap's whole lifetime.
                    result = new Bitmap(new MemoryStream(buf));
                }
            }
            if (flag)
            {
                StopService(ref fd);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Builds one list per page, keyed "page_0", "page_1", and so on in array order. Each icon
        /// keeps its index within the page as its position, so the second icon on the third page
        /// lands under "page_2" with index 1. With save2plistFlag, each icon dictionary is also
        /// written as a plist to the desktop.
        /// </summary>
        private Dictionary<string, List<DeviceIconPositionStructure>> GetIconPositions(bool save2plistFlag = false)
        {
            Dictionary<string, List<DeviceIconPositionStructure>> dictIconPostition;
            // GetSpringboardData is expected to return an array of pages, each an array of icon
            // dictionaries; any other shape fails the casts here and below.
            object[] iconPages = (object[])GetSpringboardData();

            dictIconPostition = new Dictionary<string, List<DeviceIconPositionStructure>>();

            // The loop bound is inclusive, so an empty pages array gives -1 and the loop never
            // runs.
            int enumPageLength = iconPages.Length - 1;
            int iconPageIndex = 0;
            while (iconPageIndex <= enumPageLength)
            {
                object[] eachPageIcons = (object[])iconPages[iconPageIndex];
                string pageKeyName = string.Format("page_{0}", iconPageIndex);
                List<DeviceIconPositionStructure> lstIconIndex = new List<DeviceIconPositionStructure>();
                int eachIconindex = 0;
                // Index arithmetic here throws OverflowException rather than wrapping.
                checked
                {
                    int enumCount = eachPageIcons.Length - 1;
                    while (eachIconindex <= enumCount)
                    {
                        DeviceIconPositionStructure newIconPositionStruct = new DeviceIconPositionStructure(eachIconindex, (Dictionary<object, object>)eachPageIcons[eachIconindex]);

                        lstIconIndex.Add(newIconPositionStruct);

                        if (save2plistFlag == true)
                        {
                            // For page 2, icon 1, the file is iconCache_2_1.plist in the user's
                            // desktop folder, and an existing file of that name is passed to
                            // WritePlist again.
                            string cachePath = string.Format("{0}\\iconCache_{1}_{2}.plist", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), iconPageIndex, eachIconindex);
                            CoreFoundation.WritePlist(eachPageIcons[eachIconindex], cachePath);
                        }

                        // Pumps pending window messages so the UI stays responsive during the
                        // loop, which lets other UI handlers run in the middle of it.
                        Application.DoEvents();
                        eachIconindex = (eachIconindex + 1);
                    }
                }
                dictIconPostition.Add(pageKeyName, lstIconIndex);
                Application.DoEvents();
                iconPageIndex = checked(iconPageIndex + 1);
            }
            return dictIconPostition;
        }

        /// <summary>
        /// Flattens every page's icons into one list and returns a dictionary with a single entry
        /// whose key is the page count, not a page index. With 3 pages the key is 3. Returns null
        /// when there are no pages. Entries without "iconBytes" are skipped. Plain icons need
        /// "bundleIdentifier", and folder entries carrying "iconLists" are expanded into their
        /// member icons.
        /// </summary>
        public Dictionary<int, List<DeviceIconImageStructure>> GetDeviceIconImages(bool save2plistFlag = false)
        {
            List<DeviceIconImageStructure> lstIconImageInfo;
            Dictionary<string, List<DeviceIconPositionStructure>> dictPositions = GetIconPositions(save2plistFlag);
            if (dictPositions == null)
                return null;
            if (dictPositions.Count == 0)
                return null;

            lstIconImageInfo = new List<DeviceIconImageStructure>();

            string displayName = "";
            foreach (string pageName in dictPositions.Keys)
            {
                foreach (DeviceIconPositionStructure eachIconPositionStruct in dictPositions[pageName])
                {
                    Dictionary<object, object> eachIconDict = eachIconPositionStruct.DictIcons;
                    // A folder is expanded only if its own dictionary also carries "iconBytes",
                    // because the "iconLists" check sits inside this test.
                    if (eachIconDict.ContainsKey("iconBytes"))
                    {
                        if (eachIconDict.ContainsKey("bundleIdentifier"))
                        {
                            if (eachIconDict.ContainsKey("displayIdentifier"))
                                displayName = Conversions.ToString(eachIconDict["displayIdentifier"]);
                            else if (eachIconDict.ContainsKey("displayName"))
                                displayName = Conversions.ToString(eachIconDict["displayName"]);
                            // "iconModDate" is read through the indexer, so an icon with a bundle
                            // identifier but no modification date throws KeyNotFoundException.
                            DeviceIconImageStructure newIconDataInfo = new DeviceIconImageStructure(pageName, displayName, Conversions.ToString(eachIconDict["bundleIdentifier"]), GetIconPNGData(Conversions.ToString(eachIconDict["iconBytes"])));
                            newIconDataInfo.Position = eachIconPositionStruct.Position;
                            newIconDataInfo.IconState.iconModDate.value = Conversions.ToDate(eachIconDict["iconModDate"]);
                            newIconDataInfo.IconState.Page = pageName;
                            lstIconImageInfo.Add(newIconDataInfo);
                        }
                        else if (eachIconDict.ContainsKey("iconLists"))
                        {
                            // "iconLists" holds arrays of member dictionaries, and every inner
                            // array is walked in turn.
                            object[] iconlists = (object[])eachIconDict["iconLists"];
                            int groupCount = iconlists.Length - 1;
                            for (int gIndex = 0; gIndex <= groupCount; gIndex = checked(gIndex + 1))
                            {
                                object[] eachIconLists = (object[])iconlists[gIndex];
                                int iconCount = eachIconLists.Length - 1;
                                for (int iIndex = 0; iIndex <= iconCount; iIndex = checked(iIndex + 1))
                                {
                                    Dictionary<object, object> eachGrpIconDict = (Dictionary<object, object>)eachIconLists[iIndex];
                                    if (eachGrpIconDict.ContainsKey("iconBytes") && eachGrpIconDict.ContainsKey("bundleIdentifier"))
                                    {
                                        // A folder member's name comes only from
                                        // "displayIdentifier", and a member without it throws
                                        // KeyNotFoundException.
                                        displayName = Conversions.ToString(eachGrpIconDict["displayIdentifier"]);
                                        DeviceIconImageStructure newIconDataInfo = new DeviceIconImageStructure(pageName, displayName, Conversions.ToString(eachGrpIconDict["bundleIdentifier"]), GetIconPNGData(Conversions.ToString(eachGrpIconDict["iconBytes"])));
                                        // Members share the folder's own slot position on the
                                        // page, not a position of their own.
                                        newIconDataInfo.Position = eachIconPositionStruct.Position;
                                        // The folder name and the iconLists flag mark this entry
                                        // as a folder member; SaveIconStates relies on these to
                                        // regroup members into a folder.
                                        newIconDataInfo.IconState.customerGroup.displayName.value = Conversions.ToString(eachIconDict["displayName"]);
                                        newIconDataInfo.IconState.customerGroup.iconLists.value = true;
                                        newIconDataInfo.IconState.iconModDate.value = Conversions.ToDate(eachGrpIconDict["iconModDate"]);
                                        newIconDataInfo.IconState.Page = pageName;
                                        lstIconImageInfo.Add(newIconDataInfo);
                                    }
                                    Application.DoEvents();
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                    Application.DoEvents();
                }
                Application.DoEvents();
            }

            Dictionary<int, List<DeviceIconImageStructure>> dictResult = new Dictionary<int, List<DeviceIconImageStructure>>();
            // Only one entry is ever added, so callers read the flat list from the single value
            // and the page count from its key.
            dictResult.Add(dictPositions.Count, lstIconImageInfo);

            return dictResult;
        }

        /// <summary>
        /// Appends one folder element to the page's element list. The element holds the group name
        /// plus a one-element array that wraps the member array, so the folder always gets exactly
        /// one inner list. dictObj gains two keys through Add, so it must be empty on entry;
        /// callers replace it after each call to keep a duplicate key from throwing
        /// ArgumentException.
        /// </summary>
        private void GetIconListElement(ref List<object> iconListElementItems, ref Dictionary<object, object> dictObj, ref List<object> subiconListElementItems, IconStates iconItem, string displayName)
        {
            object[] tmpLists = null;
            dictObj.Add(iconItem.customerGroup.displayName.key, displayName);
            object[] subItems = (object[])CallObjectListToArray(subiconListElementItems);
            tmpLists = new object[1];
            tmpLists[0] = subItems;
            dictObj.Add(iconItem.customerGroup.iconLists.key, tmpLists);
            iconListElementItems.Add(dictObj);
        }

        /// <summary>
        /// Expects iconItems ordered so that icons of one page, and members of one folder, are
        /// adjacent. Each page is flushed into objListItems as an array that wraps one array of
        /// element dictionaries. Anything already in objListItems is sent along with the new pages.
        /// </summary>
        public void SaveIconStates(ref List<IconStates> iconItems, ref List<object> objListItems)
        {
            List<object> absArrListitems;
            List<object> objIconListElementItems;
            Dictionary<object, object> eachIconListElementObj;
            List<object> subiconListElementItems;
            Dictionary<object, object> eachIconObj;
            IconStates tmpIconItem;

            // mCurrentGroupName is reset to "" only on the first call, while State is 0; later
            // calls start with whatever value the previous call left. State 2 marks initialization
            // in progress, a re-entry then throws IncompleteInitialization, and the finally block
            // marks it done.
            Monitor.Enter(mCurrentGroupNameInit);
            try
            {
                if (mCurrentGroupNameInit.State == 0)
                {
                    mCurrentGroupNameInit.State = 2;
                    mCurrentGroupName = "";
                }
                else if (mCurrentGroupNameInit.State == 2)
                {
                    throw new IncompleteInitialization();
                }
            }
            finally
            {
                mCurrentGroupNameInit.State = 1;
                Monitor.Exit(mCurrentGroupNameInit);
            }

            // The same first-call-only reset, applied to mCurrentPage.
            Monitor.Enter(mCurrentPageInit);
            try
            {
                if (mCurrentPageInit.State == 0)
                {
                    mCurrentPageInit.State = 2;
                    mCurrentPage = "";
                }
                else if (mCurrentPageInit.State == 2)
                {
                    throw new IncompleteInitialization();
                }
            }
            finally
            {
                mCurrentPageInit.State = 1;
                Monitor.Exit(mCurrentPageInit);
            }

            absArrListitems = new List<object>();
            objIconListElementItems = new List<object>();
            subiconListElementItems = new List<object>();
            eachIconListElementObj = new Dictionary<object, object>();
            // Gives tmpIconItem a value before the loop, which the after-loop flush reads when
            // iconItems is empty.
            tmpIconItem = new IconStates(false, "");

            foreach (IconStates eachIcon in iconItems)
            {
                eachIconObj = new Dictionary<object, object>();
                tmpIconItem = eachIcon;
                // The first icon, or the first after a flush cleared mCurrentPage, sets the
                // current page.
                if (Operators.CompareString(mCurrentPage, "", false) == 0)
                {
                    mCurrentPage = tmpIconItem.Page;
                }

                // With pages page_0, page_0, page_1, the third icon triggers this. Page_0's open
                // folder and elements are flushed into objListItems, the buffers are reset, and
                // mCurrentPage becomes page_1.
                if (Operators.CompareString(mCurrentPage, "", false) != 0 && Operators.CompareString(mCurrentPage, tmpIconItem.Page, false) != 0)
                {
                    if (Operators.CompareString(mCurrentGroupName, "", false) != 0 && subiconListElementItems.Count > 0)
                    {
                        // eachIcon supplies only the key names; the folder's name comes from
                        // mCurrentGroupName.
                        GetIconListElement(ref objIconListElementItems, ref eachIconListElementObj, ref subiconListElementItems, eachIcon, mCurrentGroupName);
                        eachIconListElementObj = new Dictionary<object, object>();
                        subiconListElementItems = new List<object>();
                    }
                    absArrListitems.Add(CallObjectListToArray(objIconListElementItems));
                    objListItems.Add(CallObjectListToArray(absArrListitems));
                    objIconListElementItems = new List<object>();
                    absArrListitems = new List<object>();
                    mCurrentPage = tmpIconItem.Page;
                }

                // Consecutive members with the same group name go into one folder. For members A
                // and B of "Games" followed by C of "Tools", reaching C emits Games holding [A,
                // B], then starts Tools with C.
                if (tmpIconItem.customerGroup.iconLists.value)
                {
                    if (Operators.CompareString(mCurrentGroupName, tmpIconItem.customerGroup.displayName.value, false) != 0)
                    {
                        if (Operators.CompareString(mCurrentGroupName, "", false) != 0 && subiconListElementItems.Count > 0)
                        {
                            GetIconListElement(ref objIconListElementItems, ref eachIconListElementObj, ref subiconListElementItems, eachIcon, mCurrentGroupName);
                            eachIconListElementObj = new Dictionary<object, object>();
                            subiconListElementItems = new List<object>();
                        }
                        mCurrentGroupName = tmpIconItem.customerGroup.displayName.value;
                    }
                    // Members are stored only as their displayIdentifier value, not as
                    // dictionaries.
                    subiconListElementItems.Add(tmpIconItem.displayIdentifier.value);
                }
                else
                {
                    // A plain icon first closes any open folder, so the folder comes before this
                    // icon in the page's order.
                    if (subiconListElementItems.Count > 0 && Operators.CompareString(mCurrentGroupName, "", false) != 0)
                    {
                        GetIconListElement(ref objIconListElementItems, ref eachIconListElementObj, ref subiconListElementItems, eachIcon, mCurrentGroupName);
                        eachIconListElementObj = new Dictionary<object, object>();
                        subiconListElementItems = new List<object>();
                    }
                    // A plain icon becomes a dictionary with a single key, displayIdentifier.
                    eachIconObj.Add(eachIcon.displayIdentifier.key, eachIcon.displayIdentifier.value);
                    objIconListElementItems.Add(eachIconObj);
                }
            }

            // Flushes the last page and any open folder after the loop. mCurrentPage is cleared so the next
            // call starts from the first icon's page.
            if (Operators.CompareString(mCurrentPage, tmpIconItem.Page, false) == 0)
            {
                if (Operators.CompareString(mCurrentGroupName, "", false) != 0 && subiconListElementItems.Count > 0)
                {
                    GetIconListElement(ref objIconListElementItems, ref eachIconListElementObj, ref subiconListElementItems, tmpIconItem, mCurrentGroupName);
                }
                absArrListitems.Add(objIconListElementItems.ToArray());
                objListItems.Add(absArrListitems.ToArray());
                mCurrentPage = "";
            }
            // Sends the whole accumulated list, including anything the caller placed in
            // objListItems beforehand.
            SendSpringboardData(objListItems.ToArray());
        }

        /// <summary>
        /// Rebuilds the AFC link. It closes the current AFC connection, stops fd, starts
        /// "com.apple.afc" on fd, and asks that connection to start serviceCmd. A new AFC
        /// connection is opened on fd only after a reply whose "Command" is "ReadyForMessages".
        /// Otherwise pAFCConnection is left as CloseAFCConnection set it, and fd stays as started.
        /// </summary>
        private void ReconnectiOSDevice(string serviceCmd, ref int fd, ref IntPtr pAFCConnection)
        {
            bool flag = false;
            // The AFC connection is closed before the service socket under it is stopped.
            CloseAFCConnection(ref pAFCConnection, false);
            StopService(ref fd);
            if (!StartService("com.apple.afc", ref fd, false))
                return;
            try
            {
                Dictionary<object, object> dictionary = new Dictionary<object, object>();
                dictionary.Add("Command", "startService");
                dictionary.Add("Service", serviceCmd);
                if (send_message_managed(fd, dictionary))
                {
                    IDictionary<object, object> dictionary_response = null;
                    // Blocks on replies until the ready command or a null reply. A reply with
                    // "status" but no "Command" clears flag and keeps waiting.
                    while (true)
                    {
                        dictionary_response = (Dictionary<object, object>)receive_message(fd);
                        if (dictionary_response == null)
                            break;
                        if (dictionary_response.ContainsKey("Command"))
                        {
                            string command = dictionary_response["Command"].ToString();
                            if (Operators.CompareString(command.Trim(), "ReadyForMessages", false) == 0)
                            {
                                flag = true;
                                break;
                            }
                        }
                        else if (dictionary_response.ContainsKey("status"))
                        {
                            flag = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the exchange is recorded and then cleared; flag stays
                // false, so no AFC connection is opened.
                ProjectData.SetProjectError(ex);
                flag = false;
                ProjectData.ClearProjectError();
            }
            if (flag)
            {
                pAFCConnection = OpenAFCConnection(fd, false);
            }
        }
    }

}
