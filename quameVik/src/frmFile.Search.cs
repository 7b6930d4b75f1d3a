/*
 * Searches a connected device for application bundles and files whose names contain a text, and
 * lists the matches in mSearchListView. StartSearch stops any earlier search, captures the start
 * folder, makes sure a search node exists in the left tree and selects it, then passes a
 * SearchPara to SearchThread on a new background thread. SearchThread lowercases the text and runs
 * SearchApplications, SearchFolder or both, which add matches through AddSearchItem.
 * SearchApplications uses ReadBundleInfo to match a name read from a bundle's property list when
 * the folder name does not match. mSearchThread, mSearchStartPath and mSearchAfcHandle are shared
 * between these methods, and StopSearch aborts the worker and resets the search state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        /// <summary>
        /// Copies a property list from the device into a fixed temp file, parses it as a dictionary
        /// and fills name from the first of three keys found, in priority order; when readInfo is
        /// set it also fills info from the first of four keys found. Returns true only when a name
        /// was found; if no name key exists, name keeps its incoming value. Every exception is
        /// swallowed, so a failure after the name was read still returns true, and one before it
        /// returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ReadBundleInfo(string path, ref string name, ref string info, bool readInfo)
        {
            bool found = false;
            // The same temp path is reused on every call, so each download overwrites the previous
            // one.
            string plistFile = string.Concat(quameVik.CoreFoundation.Folder.TempFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(65976));
            Dictionary<object, object> plist;
            object[] values;
            Exception error;

            try
            {
                if (mDevice.Exists(path) && mDevice.DownFromPhone(path, plistFile))
                {
                    // If the parsed root is not a dictionary this cast throws and the catch below
                    // returns false.
                    plist = (Dictionary<object, object>)quameVik.Device.CoreFoundation.ManagedPropertyListFromXMLData(plistFile);
                    if (plist != null)
                    {
                        // Each branch tests for one key and takes the value of an entry; only the
                        // first branch that matches runs.
                        if (plist.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66000)))
                        {
                            name = Conversions.ToString(plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66038)]);
                            found = true;
                        }
                        else if (plist.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66076)))
                        {
                            name = (string)Conversions.ToString(plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66118)]);
                            found = true;
                        }
                        else if (plist.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66160)))
                        {
                            name = Conversions.ToString(plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66200)]);
                            found = true;
                        }

                        // SearchApplications always passes false, so there info is left as the
                        // caller set it.
                        if (readInfo)
                        {
                            if (plist.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66240)))
                            {
                                // The value may be a plain string or an array; for an array only
                                // the first element is used, and an empty array leaves info
                                // unchanged.
                                if (plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66276)] is string)
                                {
                                    info = (string)Conversions.ToString(plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66312)]);
                                }
                                else
                                {
                                    // A value that is neither a string nor an object array makes
                                    // this cast throw, which ends the method through the catch.
                                    values = (object[])plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66348)];
                                    if (values.Length > 0)
                                        info = (string)Conversions.ToString(values[0]);
                                }
                            }
                            else if (plist.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66384)))
                            {
                                // This branch indexes the value late-bound at position 0 without
                                // the string check the other branches make.
                                info = Conversions.ToString(NewLateBinding.LateIndexGet(plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66422)], new object[] { 0 }, null));
                            }
                            else if (plist.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66460)))
                            {
                                if (plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66510)] is string)
                                {
                                    info = (string)Conversions.ToString(plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66560)]);
                                }
                                else
                                {
                                    values = (object[])plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66610)];
                                    if (values.Length > 0)
                                        info = Conversions.ToString(values[0]);
                                }
                            }
                            else if (plist.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66660)))
                            {
                                if (plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66706)] is string)
                                {
                                    info = Conversions.ToString(plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66752)]);
                                }
                                else
                                {
                                    values = (object[])plist[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66798)];
                                    if (values.Length > 0)
                                        info = Conversions.ToString(values[0]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The exception is recorded and cleared, so callers never see it and only the
                // return value reports the outcome.
                ProjectData.SetProjectError(Ex);
                error = Ex;
                ProjectData.ClearProjectError();
            }

            return found;
        }

        /// <summary>
        /// Adds to the search list every application bundle folder, first from the system
        /// application folder and then from each folder under the user application folder, whose
        /// folder name or bundle name contains text. Returns at once when no device is connected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SearchApplications(string text)
        {
            string name = default(string);
            quameVik.Device.iPhoneFileInfo info = default(quameVik.Device.iPhoneFileInfo);
            string extra;
            ListViewItem item;

            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(708))
                return;
            if (!IsDeviceConnected(mDevice))
                return;

            // name is reset only once, so it carries over between bundles; this is harmless
            // because a stale name is only compared after ReadBundleInfo returns true, which means
            // it set a new one.
            name = "";
            info = null;

            string[] systemApps = (string[])mDevice.GetFiles(mDevice.iPath.SystemApplictionFolder, true);
            foreach (string appName in systemApps)
            {
                string appPath = string.Concat((string)GetSystemApplicationFolder(mDevice.iPath), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66844), appName);
                // Only entries with the bundle suffix are kept, and the suffix test runs before
                // IsDirectory, which also fills info for the list item.
                if (!((string)appName.ToLower()).EndsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66850)))
                    continue;
                if (!mDevice.IsDirectory(appPath, ref info))
                    continue;

                // Matching is case-insensitive: with text "mail", a folder "MobileMail" with the
                // suffix matches by name without reading its property list, while a folder "Abc"
                // with the suffix matches only if the name read from its bundle contains "mail".
                if (!((string)appName.ToLower()).Contains((string)text.ToLower()))
                {
                    extra = "";
                    if (!ReadBundleInfo(appPath, ref name, ref extra, false) || !name.ToLower().Contains(text.ToLower()))
                        continue;
                }

                item = CreateListviewItem(appPath, info, mSearchListView.View == View.LargeIcon, true, false, "");
                AddSearchItem(item);
            }

            // User applications sit one level deeper: each directory here is a container whose
            // entries are checked with the same suffix, directory and name rules as system
            // bundles.
            string[] userFolders = mDevice.GetDirectories(mDevice.iPath.UserApplictionFolder);
            foreach (string folder in userFolders)
            {
                string folderPath = string.Concat((string)GetUserApplicationFolder(mDevice.iPath), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66862), folder);
                string[] entries = (string[])mDevice.GetFiles(folderPath, true);
                foreach (string entry in entries)
                {
                    string entryPath = (string)ConcatStrings(folderPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66868), entry);
                    if (!((string)entry.ToLower()).EndsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66874)))
                        continue;
                    if (!mDevice.IsDirectory(entryPath, ref info))
                        continue;

                    if (!entry.ToLower().Contains(text.ToLower()))
                    {
                        extra = "";
                        if (!ReadBundleInfo(entryPath, ref name, ref extra, false) || !((string)name.ToLower()).Contains(text.ToLower()))
                            continue;
                    }

                    item = CreateListviewItem(entryPath, info, mSearchListView.View == View.LargeIcon, true, false, "");
                    AddSearchItem(item);
                }
            }
        }

        /// <summary>
        /// Lists path through mSearchAfcHandle and adds each entry whose name contains text,
        /// walking depth-first into subdirectories when recursive is true. Each entry's path is
        /// built by adding a separator only when path does not already end with one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SearchFolder(string path, string text, bool recursive)
        {
            IntPtr handle;
            string entryName;
            ListViewItem item;
            string[] entries;

            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(712))
                return;

            try
            {
                quameVik.Device.iPhoneFileInfo info = null;
                string entryPath = "";
                text = text.ToLower();
                handle = mSearchAfcHandle;
                // The search uses its own connection handle, set up elsewhere, rather than the
                // device's default one.
                entries = (string[])mDevice.GetFiles(handle, path, true);

                foreach (string entry in entries)
                {
                    entryName = entry;
                    entryPath = path + (path.EndsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66886)) ? "" : f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66892)) + entryName;
                    // The return value is ignored; the call is made to fill info, which both the
                    // list item and the recursion test below rely on.
                    mDevice.IsDirectory(handle, entryPath, ref info);
                    // A list item is built for every entry, even ones that do not match and are
                    // never added.
                    item = CreateListviewItem(entryPath, info, mSearchListView.View == View.LargeIcon, true, false, "");

                    // text was lowercased above, so lowercasing the entry name makes the test
                    // case-insensitive.
                    if (StringContains(entryName.ToLower(), text))
                    {
                        AddSearchItem(item);
                    }
                    // Keeps window messages pumping between entries during a long scan.
                    Application.DoEvents();

                    // Recursion passes the already lowercased text, so deeper levels lowercase it
                    // again without changing it.
                    if (recursive && info.isDirectory)
                        SearchFolder(entryPath, text, recursive);
                }
            }
            catch (Exception ex)
            {
                // An error ends only this folder's remaining entries; the parent call's loop goes
                // on with its next entry.
                SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Background worker started by StartSearch; runs the application search and the folder
        /// search in turn for one SearchPara, marking the search as running around them. Errors are
        /// logged rather than rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SearchThread(object para)
        {
            SearchPara search;
            Exception error;

            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(716))
                return;

            try
            {
                search = (SearchPara)para;
                // The text is lowercased once here so that the search methods can compare against
                // lowercased names.
                search.SearchText = (string)search.SearchText.ToLower();
                SetSearchState(true);

                if (search.SearchApp)
                {
                    SearchApplications(search.SearchText);
                }

                // When both folder options are set, the recursive search wins and the
                // top-level-only search is skipped.
                if (search.SearchFolder)
                {
                    SearchFolder(search.SearchPath, search.SearchText, true);
                }
                else if (search.SearchFolderTop)
                {
                    SearchFolder(search.SearchPath, search.SearchText, false);
                }

                if (mSearchListView.View == View.LargeIcon)
                {
                    // The thumbnail update is posted to the UI thread, which owns the list view,
                    // instead of running on this worker.
                    BeginInvoke(new Action<object>(UpdateThumbnailAppFiles), new object[] { mSearchListView });
                }
                SetSearchState(false);
            }
            catch (Exception Ex)
            {
                ProjectData.SetProjectError(Ex);
                error = Ex;
                quameVik.CoreFoundation.Common.Log(string.Concat(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66898), error.ToString()));
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Runs on a user request: ends any running search, works out the start folder, selects the
        /// search results node and starts a new background search with the current text and menu
        /// options.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StartSearch()
        {
            TreeNode selected;
            TreeNode node;
            SearchPara para;

            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(720))
                return;

            try
            {
                // Only one search runs at a time; a thread that has not stopped is aborted before
                // a new one is created.
                if (mSearchThread != null && mSearchThread.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    mSearchThread.Abort();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            // Lets pending messages from the aborted search be handled before the list is cleared
            // below.
            Application.DoEvents();

            // When the current selection is already the search node, mSearchStartPath keeps its
            // previous value, so searching again from the results reuses the folder the first
            // search began in.
            if (Operators.CompareString(mCurrentSelectPath, TreeNodeType.FileSearch.ToString(), false) != 0)
            {
                mSearchStartPath = mCurrentSelectPath;
                // For a UDisk form one specific start path is replaced by the device's documents
                // folder.
                if (mfrmType == FileFormType.UDisk && Operators.CompareString(mSearchStartPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66928), false) == 0)
                {
                    mSearchStartPath = mDevice.iPath.DocumentsFolder;
                }
            }

            selected = (TreeNode)GetSelectedNode(tvwLeft);
            // Selecting the search node below changes mCurrentSelectPath, which is why mSearchStartPath was
            // captured before this point.
            bool isSearchNode = selected != null && selected.Tag != null && GetNodeTag(selected) is TreeNodeType && Conversions.ToInteger(selected.Tag) == 1;

            // The search node is created on first use and then reused; where it lives depends on
            // the form type.
            if (!isSearchNode)
            {
                if (mfrmType == FileFormType.Document)
                {
                    // Inserted at index 0 with a key, a localized caption and an image key, and
                    // tagged so later runs recognise it.
                    if (tvwLeft.Nodes[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67350)] == null)
                    {
                        node = ((TreeNodeCollection)GetTreeNodes(tvwLeft)).Insert(0, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67374), (string)GetLanguageString(Language, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67398)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67462));
                        SetNodeSelectedImageKey(node, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67486));
                        node.Tag = TreeNodeType.FileSearch;
                    }
                    tvwLeft.SelectedNode = tvwLeft.Nodes[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67510)];
                }
                else if (mfrmType == FileFormType.FileSharing)
                {
                    if (GetNodeByKey(tvwLeft.Nodes, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66934)) == null)
                    {
                        node = (TreeNode)((TreeView)tvwLeft).Nodes.Insert(0, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66958), (string)GetLanguageString(Language, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(66982)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67046));
                        SetNodeSelectedImageKey(node, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67070));
                        node.Tag = TreeNodeType.FileSearch;
                    }
                    SetSelectedNode(tvwLeft, ((TreeNodeCollection)GetTreeNodes(tvwLeft))[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67094)]);
                }
                else
                {
                    // For other form types the search node is a child of a named top-level node
                    // rather than a top-level node itself.
                    if (((TreeNodeCollection)GetNodeChildren(tvwLeft.Nodes[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67118)]))[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67134)] == null)
                    {
                        node = ((TreeNodeCollection)GetNodeChildren(GetNodeByKey(GetTreeNodes(tvwLeft), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67158)))).Insert(0, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67174), (string)GetLanguageString(Language, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67198)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67262));
                        node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67286);
                        SetNodeTag(node, TreeNodeType.FileSearch);
                    }
                    SetSelectedNode(tvwLeft, ((TreeNode)GetNodeByKey(tvwLeft.Nodes, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67310))).Nodes[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67326)]);
                }
            }

            // A start folder that no longer exists on the device is replaced by a fixed fallback
            // path.
            if (!DeviceFileExists(mDevice, mSearchAfcHandle, mSearchStartPath))
            {
                mSearchStartPath = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67534);
            }

            mSearchListView.Items.Clear();
            ReloadAlternateImageLists();
            // The search options come from the check state of the three menu items at the moment
            // the search starts.
            para = new SearchPara(mSearchStartPath, txtSearchFile.Text, tsmiSearchFolder.Checked, tsmiSearchFolderTop.Checked, tsmiSearchApp.Checked);
            mSearchThread = new Thread(new ParameterizedThreadStart(SearchThread));
            // A background thread does not keep the process alive if the window closes during a
            // search.
            mSearchThread.IsBackground = true;
            mSearchThread.Start(para);
        }

        /// <summary>
        /// Aborts the search thread if it is still running and, when a search had been marked as
        /// started, clears the search state and refreshes thumbnails. Errors are swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StopSearch()
        {
            try
            {
                if (mSearchThread != null)
                {
                    if (mSearchThread.ThreadState != System.Threading.ThreadState.Stopped)
                        mSearchThread.Abort();
                }

                Application.DoEvents();

                if (mSearchStarted)
                {
                    SetSearchState(false);
                    // Called directly here, whereas SearchThread posts the same update through
                    // BeginInvoke.
                    UpdateThumbnailAppFiles(mSearchListView);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
