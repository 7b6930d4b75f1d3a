/*
 * Fills the form's main and favorite list views with device folder entries, and sends each
 * tree-node selection to the loader that matches it. LoadCommonFolders and LoadFileSystemFolders
 * build a small fixed set of items that depends on whether the device is jailbroken. They then
 * replace the list contents, refresh the buttons and item count, and queue a thumbnail update when
 * the file view is in large-icon mode. LoadFavoriteItems reads the stored favorite paths for the
 * device, rewrites them to suit its jailbreak state and adds each distinct path once. LoadTreeNode
 * either loads at once or starts a background LoadFolderThread, and SwitchThumbnail moves to the
 * UI thread to swap item image keys for the current view.
 */
using quameVik.Components;
using quameVik.Device;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        /// <summary>
        /// A device that is not jailbroken gets one file-sharing entry. A jailbroken device always
        /// gets the user and system app entries plus up to three optional ones, so it shows 2 to 5
        /// items. Each entry has five columns, with the localized label in the second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCommonFolders()
        {
            ListViewItem item = null;
            List<ListViewItem> items = new List<ListViewItem>();

            if (!this.IsJailbroken(this.mDevice))
            {
                // DEF_TAG_FILESHARING is passed where the other entries pass a device path.
                item = this.CreateListviewItem(this.mApplicationText, "ApplicationFolder", new string[]
                {
                    "",
                    this.Language.GetString("File.Label.Application"),
                    "",
                    "",
                    ""
                }, this.DEF_TAG_FILESHARING);
                items.Add(item);
            }
            else
            {
                // This entry is added only when Ix8EQ0ncbS is set.
                if (this.Ix8EQ0ncbS)
                {
                    item = this.CreateListviewItem(this.qz, "OfflineInstallFolder", new string[]
                    {
                        "",
                        this.Language.GetString("File.Label.OfflineInstall"),
                        "",
                        "",
                        ""
                    }, "/OfflineInstall");
                    items.Add(item);
                }

                // The Installous and Cydia entries appear only when their folder exists on the
                // device, so a missing folder leaves no dead entry.
                if (this.mDevice.Exists(this.mDevice.iPath.InstallousFolder))
                {
                    item = this.CreateListviewItem(this.mInstallousText, "InstallousFolder", new string[]
                    {
                        "",
                        this.Language.GetString("File.Label.Installous"),
                        "",
                        "",
                        ""
                    }, this.mDevice.iPath.InstallousFolder);
                    items.Add(item);
                }

                if (this.mDevice.Exists(this.mDevice.iPath.CydiaInstallFolder))
                {
                    item = this.CreateListviewItem(this.mCydiaText, "CydiaInstallFolder", new string[]
                    {
                        "",
                        this.Language.GetString("File.Label.CydiaInstall"),
                        "",
                        "",
                        ""
                    }, this.mDevice.iPath.CydiaInstallFolder);
                    items.Add(item);
                }

                item = this.CreateListviewItem(this.mApplicationText, "UserAppFolder", new string[]
                {
                    "",
                    this.Language.GetString("File.Label.UserApp"),
                    "",
                    "",
                    ""
                }, this.mDevice.iPath.UserApplictionFolder);
                items.Add(item);

                item = this.CreateListviewItem(this.UrDEupktxj, "SystemAppFolder", new string[]
                {
                    "",
                    this.Language.GetString("File.Label.SystemApp"),
                    "",
                    "",
                    ""
                }, this.mDevice.iPath.SystemApplictionFolder);
                items.Add(item);
            }

            // Count is taken from the built list, because the view is cleared and refilled next.
            int count = items.Count;
            // Clearing before adding makes the view show only these entries and not those of the
            // node selected before.
            this.ClearListView(this.mListView);
            this.AddListViewItem(this.mListView, items);
            this.UpdateShowButtonStatus("");
            this.UpdateButtonStatus();
            this.UpdateListViewItemCount(count);

            // BeginInvoke posts the thumbnail pass to the message queue, so it runs after this
            // method has added the items.
            if (this.mFileViewMode == View.LargeIcon)
            {
                this.BeginInvoke(new Action<object>(this.UpdateThumbnailOther), new object[]
                {
                    this.mListView
                });
            }
        }

        /// <summary>
        /// Gives two items (Media and Computer) on a jailbroken device and only Computer otherwise.
        /// The Computer entry is tagged with the literal "Computer" rather than a device path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFileSystemFolders()
        {
            ListViewItem item = null;
            List<ListViewItem> items = new List<ListViewItem>();

            if (this.IsJailbroken(this.mDevice))
            {
                item = this.CreateListviewItem("Media", "MediaFolder", new string[]
                {
                    "",
                    this.Language.GetString("File.Label.Media"),
                    "",
                    "",
                    ""
                }, this.mDevice.iPath.MediaFolder);
                items.Add(item);
            }

            item = this.CreateListviewItem(this.GetDeviceHintText(), "ComputerFolder", new string[]
            {
                "",
                this.Language.GetString("File.Label.Computer"),
                "",
                "",
                ""
            }, "Computer");
            items.Add(item);

            int count = items.Count;
            this.ClearListView(this.mListView);
            this.AddListViewItem(this.mListView, items);
            this.UpdateShowButtonStatus("");
            this.UpdateButtonStatus();
            this.UpdateListViewItemCount(count);

            if (this.mFileViewMode == View.LargeIcon)
            {
                this.BeginInvoke(new Action<object>(this.UpdateThumbnailOther), new object[]
                {
                    this.mListView
                });
            }
        }

        /// <summary>
        /// Favorites are read from the database only on the first call or when refresh is true;
        /// later calls just report the cached count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFavoriteItems(bool refresh = false)
        {
            if (!this.mFavoritesLoaded || refresh)
            {
                // The flag is set before loading, so a call made during the DoEvents pumping below
                // does not start a second load.
                this.mFavoritesLoaded = true;
                // Keys are stored paths. The code treats a true value as a full filesystem path
                // and a false value as a path relative to the media root.
                Dictionary<string, bool> favorites = this.mMusicDB.Get_FavoritePath(this.mDevice.Identifier);
                List<string> addedPaths = new List<string>();

                this.mFavoriteListView.SuspendLayout();
                this.mFavoriteListView.Items.Clear();

                foreach (KeyValuePair<string, bool> pair in favorites)
                {
                    iPhoneFileInfo fileInfo = null;
                    string path = pair.Key;

                    if (this.IsJailbroken(this.mDevice) && !pair.Value)
                    {
                        // Example: on a jailbroken device, "DCIM" stored with false becomes
                        // ApplicationMediaPath + "/DCIM".
                        path = Constants.ApplicationMediaPath + "/" + path.TrimStart(new char[] { '/' });
                    }
                    else if (!this.IsJailbroken(this.mDevice) && pair.Value)
                    {
                        // The longer "/private/var/mobile/Media" prefix is removed first, since
                        // removing "/var/mobile/Media" first would leave "/private" behind.
                        // Example: "/private/var/mobile/Media/DCIM" becomes "/DCIM".
                        path = path.Replace("/private/var/mobile/Media", "").Replace("/var/mobile/Media", "");
                        path = "/" + path.TrimStart(new char[] { '/' });
                    }

                    // After rewriting, two stored keys can map to the same path, and only the
                    // first one is shown.
                    if (addedPaths.Contains(path))
                    {
                        continue;
                    }

                    // IsDirectory fills fileInfo by ref. It is passed on with the original key so
                    // the item can still refer to the stored favorite.
                    this.mDevice.IsDirectory(path, ref fileInfo);
                    this.mFavoriteListView.Items.Add(this.CreateListviewItem(path, fileInfo, this.mFavoriteListView.View == View.LargeIcon, true, true, pair.Key));
                    addedPaths.Add(path);
                    // Pending UI messages are processed between items, because each one needs a
                    // device query.
                    System.Windows.Forms.Application.DoEvents();
                }

                addedPaths.Clear();
                this.mFavoriteListView.ResumeLayout();
            }

            // Runs on both the cached and the reloaded path, so the count always matches the
            // favorite view.
            this.UpdateListViewItemCount(this.mFavoriteListView.Items.Count);
        }

        /// <summary>
        /// Loads that can take long run on background threads; the common and file-system lists are
        /// built at once on the calling thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTreeNode(TreeNode node, bool refresh, bool reload)
        {
            TreeNodeType nodeType = this.GetTreeNodeType(node);
            this.PrepareNodeSelect();

            switch (nodeType)
            {
                // For a device node the root loader depends on the form type. Other form types
                // load nothing.
                case TreeNodeType.Device:
                    if (this.mfrmType == FileFormType.FileSystem)
                    {
                        this.LoadDeviceRootItems();
                    }
                    else if (this.mfrmType == FileFormType.UDisk)
                    {
                        this.LoadOtherRootItems();
                    }
                    break;

                // These node types load nothing here.
                case TreeNodeType.FileSearch:
                case TreeNodeType.MyFavorite:
                case TreeNodeType.VoiceMemo:
                    break;

                case TreeNodeType.Media:
                case TreeNodeType.Root:
                case TreeNodeType.Other:
                case TreeNodeType.FileSharing:
                case TreeNodeType.Document:
                {
                    this.PrepareFolderLoad();
                    // The "N" format gives 32 hex digits without hyphens; this serves as the
                    // thread's id in ThreadPara.
                    Guid id = Guid.NewGuid();
                    ThreadPara para = new ThreadPara(id.ToString("N"), node.Name, node.FullPath, nodeType, refresh, reload, false);
                    Thread thread = new Thread(new ParameterizedThreadStart(this.LoadFolderThread));
                    thread.Priority = ThreadPriority.Highest;
                    thread.IsBackground = true;
                    // Only the first thread for a given node name is recorded. Later threads for
                    // that name still start but are not stored.
                    if (!this.mPathLoadThreads.ContainsKey(node.Name))
                    {
                        this.mPathLoadThreads.Add(node.Name, thread);
                    }
                    thread.Start(para);
                    break;
                }

                case TreeNodeType.Common:
                    this.LoadCommonFolders();
                    break;

                case TreeNodeType.FileSystem:
                    this.LoadFileSystemFolders();
                    break;

                // Other node types keep one tracked thread per type, and the id is the type name
                // instead of a Guid.
                default:
                {
                    ThreadPara para = new ThreadPara(nodeType.ToString(), node.Name, node.FullPath, nodeType, refresh, reload, false);
                    Thread thread = new Thread(new ParameterizedThreadStart(this.LoadFolderThread));
                    thread.IsBackground = true;
                    if (this.mNodeTypeLoadThreads.ContainsKey(nodeType))
                    {
                        Thread runningThread = this.mNodeTypeLoadThreads[nodeType];
                        // A thread is aborted only if it has not already stopped, so a finished
                        // thread is simply replaced.
                        if (runningThread != null && runningThread.ThreadState != ThreadState.Stopped)
                        {
                            this.mNodeTypeLoadThreads[nodeType].Abort();
                        }
                    }
                    // The indexer adds or replaces the entry, so the new thread becomes the
                    // tracked one for this type.
                    this.mNodeTypeLoadThreads[nodeType] = thread;
                    thread.Start(para);
                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SwitchThumbnail(object objListView)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has finished the swap;
                // RuntimeHelpers.GetObjectValue hands on the argument unchanged.
                this.Invoke(new Action<object>(this.SwitchThumbnail), new object[]
                {
                    RuntimeHelpers.GetObjectValue(objListView)
                });
                return;
            }

            quameVik.Components.tbListView tbListView = (quameVik.Components.tbListView)objListView;
            tbListView.SuspendLayout();

            // The image key rule depends on the selected tree node type, not on the list view
            // passed in.
            switch (mTreeNodeType)
            {
                case TreeNodeType.Device:
                case TreeNodeType.FileSystem:
                case TreeNodeType.Common:
                    foreach (ListViewItem listViewItem in tbListView.Items)
                    {
                        // The view mode is read from mListView, even when a different list view is
                        // passed in.
                        if (mListView.View == View.LargeIcon)
                        {
                            // Items keyed "ThumbnailAppication" keep their key and never get a
                            // suffix.
                            if (string.Equals(listViewItem.ImageKey, "ThumbnailAppication"))
                            {
                                continue;
                            }
                            // Example: in large-icon view "Folder" becomes "FolderThumbnail".
                            // Leaving that view removes every "Thumbnail" in the key, giving
                            // "Folder" back.
                            listViewItem.ImageKey = (listViewItem.ImageKey + "Thumbnail");
                        }
                        else if (listViewItem.ImageKey.EndsWith("Thumbnail"))
                        {
                            listViewItem.ImageKey = listViewItem.ImageKey.Replace("Thumbnail", "");
                        }
                    }
                    break;

                default:
                {
                    // App and file-sharing nodes follow the app view mode; all other nodes follow
                    // the file view mode.
                    View view = this.mFileViewMode;
                    if (mTreeNodeType == TreeNodeType.UserApp || mTreeNodeType == TreeNodeType.SystemApp || mTreeNodeType == TreeNodeType.FileSharing)
                    {
                        view = this.mAppViewMode;
                    }

                    foreach (ListViewItem listViewItem2 in tbListView.Items)
                    {
                        // An image stored under the item's name, such as a generated thumbnail,
                        // takes priority over the generic icon for its extension.
                        if (view == View.LargeIcon && tbListView.LargeImageList.Images.ContainsKey(listViewItem2.Name))
                        {
                            listViewItem2.ImageKey = listViewItem2.Name;
                        }
                        else if (mTreeNodeType == TreeNodeType.FileSharing && view == View.Details && tbListView.SmallImageList.Images.ContainsKey(listViewItem2.Name))
                        {
                            listViewItem2.ImageKey = listViewItem2.Name;
                        }
                        else
                        {
                            // Fallback: GetExtension gets the large-icon flag and a folder flag.
                            // The folder flag is true only when the item's Tag equals
                            // ListViewItemType.Folder.
                            listViewItem2.ImageKey = this.GetExtension(listViewItem2.Name, view == View.LargeIcon, Conversions.ToBoolean(Interaction.IIf(Operators.ConditionalCompareObjectEqual(listViewItem2.Tag, ListViewItemType.Folder, false), true, false)));
                        }
                    }
                    break;
                }
            }

            // Layout resumes only after every key has changed, so the view redraws once.
            tbListView.ResumeLayout();
        }
    }
}
