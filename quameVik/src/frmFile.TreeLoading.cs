/*
 * Builds the left navigation tree of the file form in one of four layouts: a device tree, a device
 * tree with only the documents folder, a flat list of five document categories, and a flat
 * owner-drawn list of file-sharing apps. Each loader works on tvwLeft inside BeginUpdate/EndUpdate
 * and clears it first. The two device loaders leave the tree empty when mDevice is null or
 * disconnected. LoadFileSharingTree fills mFileSharingPackages keyed by app identifier and then
 * calls LoadFileSharingIcons, which matches root node names against that cache to fetch and
 * install full icons.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using System.CodeDom.Compiler;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        /// <summary>
        /// Rebuilds the device layout under a device root node with three groups: favorites, common
        /// and file system. Which common and file-system children appear depends on
        /// mDevice.Jailbreaked, on VersionNumber, and on whether the Installous folder exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDeviceTree()
        {
            // Captions are stored before the connection check, so these fields are refreshed even
            // when the tree ends up empty.
            mDocumentsText = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61268));
            nIJEpS1eSg = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61306));
            mInstallousText = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61362));
            mCydiaText = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61414));
            mApplicationText = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61470));
            UrDEupktxj = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61516));
            qz = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61560));

            tbTreeViewEx tree = tvwLeft;
            // Repainting stays suspended until EndUpdate, so every exit path, including the early
            // return below, must call EndUpdate.
            tree.BeginUpdate();
            tree.Nodes.Clear();
            tree.ImageList = imlSmall;

            if (mDevice == null || !mDevice.IsConnected)
            {
                tree.EndUpdate();
                return;
            }

            string deviceName = mDevice.DeviceName;
            // A null or empty device name is replaced with a fixed fallback caption.
            if (String.IsNullOrEmpty(deviceName))
            {
                deviceName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61596);
            }

            // The first argument becomes the node's Name key; the selection near the end of this
            // method looks the root node up by key.
            TreeNode deviceNode = tree.Nodes.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61612), deviceName, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61628));
            deviceNode.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61644);
            // Tag holds a TreeNodeType, so other code can tell node roles apart without parsing
            // captions.
            deviceNode.Tag = TreeNodeType.Device;

            TreeNode node = deviceNode.Nodes.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61660), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61684)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61736));
            node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61760);
            node.Tag = TreeNodeType.MyFavorite;

            TreeNode commonNode = deviceNode.Nodes.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61784), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61808)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61870));
            commonNode.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61886);
            commonNode.Tag = TreeNodeType.Common;

            TreeNode fileSystemNode = deviceNode.Nodes.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61902), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61926)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61974));
            fileSystemNode.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61998);
            fileSystemNode.Tag = TreeNodeType.FileSystem;

            if (mDevice.Jailbreaked)
            {
                if (mDevice.VersionNumber >= 400)
                {
                    // Ix8EQ0ncbS is only assigned in this branch, so on a non-qualifying device it
                    // keeps whatever value it had before.
                    Ix8EQ0ncbS = iPhoneDeviceHelper.CheckSoftInstalledByPNGData(mDevice, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62022));
                    if (Ix8EQ0ncbS)
                    {
                        node = commonNode.Nodes.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62058), qz, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62072));
                        node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62086);
                        node.Tag = TreeNodeType.Document;
                        // An empty child lets the node show an expander before its real children
                        // are listed.
                        node.Nodes.Add("");
                    }
                }

                // The Installous node is added only when its folder exists on the device. The
                // Cydia, system and user application nodes below are added whenever the device is
                // jailbroken.
                if (DeviceExists(mDevice, mDevice.iPath.InstallousFolder))
                {
                    node = commonNode.Nodes.Add(mDevice.iPath.InstallousFolder, mInstallousText, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62100));
                    node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62124);
                    node.Tag = TreeNodeType.Installous;
                    AddPlaceholderNode(node, true);
                }

                // The return value of CheckFolder is ignored; the Cydia node is added whatever it
                // reports.
                mDevice.CheckFolder(mDevice.iPath.CydiaInstallFolder);
                node = commonNode.Nodes.Add(mDevice.iPath.CydiaInstallFolder, mCydiaText, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62148));
                node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62162);
                node.Tag = TreeNodeType.Cydia;
                AddPlaceholderNode(node, true);

                node = commonNode.Nodes.Add(mDevice.iPath.UserApplictionFolder, mApplicationText, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62176));
                node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62186);
                node.Tag = TreeNodeType.SystemApp;
                AddPlaceholderNode(node, true);

                // The result of GetUserApplicationFolder is cast to string for use as the node
                // key.
                node = commonNode.Nodes.Add((string)GetUserApplicationFolder(mDevice.iPath), UrDEupktxj, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62196));
                node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62206);
                node.Tag = TreeNodeType.UserApp;
                AddPlaceholderNode(node, true);

                // Media sits under the file-system group, not the common group.
                node = fileSystemNode.Nodes.Add(mDevice.iPath.MediaFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62216), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62230));
                node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62246);
                node.Tag = TreeNodeType.Media;
                AddPlaceholderNode(node, true);
            }
            else
            {
                // Without a jailbreak, the common group holds only the file-sharing node, keyed by
                // DEF_TAG_FILESHARING, instead of the jailbreak and app folders.
                node = commonNode.Nodes.Add(DEF_TAG_FILESHARING, mApplicationText, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62262));
                node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62272);
                node.Tag = TreeNodeType.FileSharing;
                AddPlaceholderNode(node, true);
            }

            // Every connected device gets this node as the last child of the file-system group; on
            // a jailbroken device it follows Media.
            node = fileSystemNode.Nodes.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62282), GetDeviceHintText(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62288));
            node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62304);
            node.Tag = TreeNodeType.Root;
            AddPlaceholderNode(node, true);

            tree.EndUpdate();
            // The string indexer searches only root nodes by Name and returns null when no key
            // matches, which leaves nothing selected.
            tree.SelectedNode = tree.Nodes[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62320)];
            deviceNode.Expand();
            fileSystemNode.Expand();
            commonNode.Expand();
        }

        /// <summary>
        /// Shows only the device root and one documents-folder node tagged UDisk. The node's key is
        /// DocumentsFolder, and that same key selects it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadUDiskTree()
        {
            // mDocumentsText is set before the connection check, as in LoadDeviceTree.
            mDocumentsText = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62336));
            tbTreeViewEx tree = tvwLeft;
            tree.BeginUpdate();
            tree.Nodes.Clear();
            tree.ImageList = imlSmall;

            if (mDevice == null || !mDevice.IsConnected)
            {
                tree.EndUpdate();
                return;
            }

            string deviceName = mDevice.DeviceName;
            if (String.IsNullOrEmpty(deviceName))
            {
                deviceName = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62374);
            }

            TreeNode deviceNode = tree.Nodes.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62390), deviceName, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62406));
            deviceNode.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62422);
            deviceNode.Tag = TreeNodeType.Device;

            TreeNode documentsNode = deviceNode.Nodes.Add(mDevice.iPath.DocumentsFolder, mDocumentsText, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62438));
            documentsNode.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62452);
            documentsNode.Tag = TreeNodeType.UDisk;
            // The one-argument overload is used here, unlike the folder nodes in LoadDeviceTree,
            // which pass true.
            AddPlaceholderNode(documentsNode);

            tree.EndUpdate();
            // The documents node is looked up through the device node's children, because it is
            // not a root node.
            tree.SelectedNode = deviceNode.Nodes[mDevice.iPath.DocumentsFolder];
            deviceNode.Expand();
        }

        /// <summary>
        /// Replaces the tree with five flat root nodes, one per document category, without checking
        /// the device. The style settings here (no lines or expanders, 35-pixel rows, owner
        /// drawing) stay on tvwLeft, because the device loaders only reset Nodes and ImageList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDocumentTypeTree()
        {
            tbTreeViewEx tree = tvwLeft;
            tree.BeginUpdate();
            tree.Nodes.Clear();
            tree.ShowLines = false;
            tree.ShowPlusMinus = false;
            tree.ShowRootLines = false;
            tree.FullRowSelect = true;
            tree.ItemHeight = 35;
            tree.Indent = 10;
            tree.HotTracking = false;
            tree.ImageList = imlDocumentSmall;
            // With OwnerDrawAll, the tree's DrawNode handling paints each row entirely.
            tree.DrawMode = TreeViewDrawMode.OwnerDrawAll;

            // Keys are enum member names; for example, MyWord.ToString() gives "MyWord", which the
            // selection at the end of this method uses again.
            TreeNode node = tvwLeft.Nodes.Add(quameVik.CoreFoundation.FileSharingType.MyWord.ToString(), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62466)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62510));
            node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62522);
            node.Tag = TreeNodeType.Document;

            node = tvwLeft.Nodes.Add(quameVik.CoreFoundation.FileSharingType.MyPDF.ToString(), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62534)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62576));
            node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62586);
            node.Tag = TreeNodeType.Document;

            node = tvwLeft.Nodes.Add(quameVik.CoreFoundation.FileSharingType.MyTXT.ToString(), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62596)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62638));
            node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62648);
            node.Tag = TreeNodeType.Document;

            node = tvwLeft.Nodes.Add(quameVik.CoreFoundation.FileSharingType.MyPPT.ToString(), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62658)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62700));
            node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62710);
            node.Tag = TreeNodeType.Document;

            node = tvwLeft.Nodes.Add(quameVik.CoreFoundation.FileSharingType.MyExcel.ToString(), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62720)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62766));
            node.SelectedImageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62780);
            node.Tag = TreeNodeType.Document;

            // Unlike the other loaders, this one selects before EndUpdate.
            tree.SelectedNode = tvwLeft.Nodes[quameVik.CoreFoundation.FileSharingType.MyWord.ToString()];
            tree.EndUpdate();
        }

        /// <summary>
        /// Lists the file-sharing apps as flat owner-drawn root nodes with 40-pixel rows. reload is
        /// passed to the package helper. The toolbar buttons are set at the start and all turned
        /// off when loading finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFileSharingTree(bool reload = false)
        {
            SetToolbarButtons(true, false, false, true, false, false);

            List<quameVik.CoreFoundation.FileSharingPackageInfo> packages = iPhoneDeviceHelper.GetFileSharingPackagesWithoutIcon(mDevice, reload, true);
            // The app list is told to show when the helper returns null or an empty list.
            SetAppListVisible(packages == null || packages.Count == 0);
            if (packages == null)
            {
                // A null result becomes an empty list, so the loop runs zero times and the tree
                // stays empty.
                packages = new List<quameVik.CoreFoundation.FileSharingPackageInfo>();
            }

            tbTreeViewEx tree = tvwLeft;
            tree.BeginUpdate();
            tree.Nodes.Clear();
            tree.ShowLines = false;
            tree.ShowPlusMinus = false;
            tree.ShowRootLines = false;
            tree.FullRowSelect = true;
            tree.ItemHeight = 40;
            tree.Indent = 10;
            tree.HotTracking = false;
            tree.ImageList = ilFileSharing;
            tree.DrawMode = TreeViewDrawMode.OwnerDrawAll;

            tvwLeft.SuspendLayout();
            foreach (quameVik.CoreFoundation.FileSharingPackageInfo package in packages)
            {
                // mFileSharingPackages is never cleared here, so the first package stored for an
                // identifier is kept, even on a reload.
                if (!mFileSharingPackages.ContainsKey(package.Identifier))
                {
                    mFileSharingPackages.Add(package.Identifier, package);
                }
                // Pending window messages are processed once per package, so the UI can repaint
                // during long lists.
                Application.DoEvents();

                string imageKey;
                // A package that already has an icon is registered under its identifier; otherwise
                // a shared fallback image key is used.
                if (package.AppIcon != null)
                {
                    tvwLeft.ImageList.Images.Add(package.Identifier, package.AppIcon);
                    tvwLeft.ImageAdd(package.Identifier, package.AppIcon);
                    imageKey = package.Identifier;
                }
                else
                {
                    imageKey = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62794);
                }

                // The node's Name is the package identifier, and LoadFileSharingIcons relies on it
                // to find the cached package.
                TreeNode node = tvwLeft.Nodes.Add(package.Identifier, package.Name, imageKey);
                node.SelectedImageKey = imageKey;
                node.Tag = TreeNodeType.FileSharing;
            }
            tvwLeft.ResumeLayout();
            tree.EndUpdate();

            packages.Clear();
            // Icons are fetched one by one after the list is visible, so nodes first appear with
            // their initial images.
            LoadFileSharingIcons();
            SetToolbarButtons(false, false, false, false, false, false);
        }

        /// <summary>
        /// Walks the root nodes and gives each matched app its device icon. Nodes with no cached
        /// package, or whose key already exists in the ImageList, only get ImageKey set to their
        /// Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFileSharingIcons()
        {
            foreach (TreeNode node in tvwLeft.Nodes)
            {
                Application.DoEvents();
                if (!mFileSharingPackages.ContainsKey(node.Name) || tvwLeft.ImageList.Images.ContainsKey(node.Name))
                {
                    node.ImageKey = node.Name;
                    continue;
                }

                quameVik.CoreFoundation.FileSharingPackageInfo package = mFileSharingPackages[node.Name];
                // The icon is requested by identifier and version; a null result leaves the node's
                // current image unchanged.
                Image icon = iPhoneDeviceHelper.GetDevicePNGData(mDevice, package.Identifier, package.Version);
                if (icon == null)
                {
                    continue;
                }

                package.AppIconOriginal = icon;
                // The node name and a clone of the original icon are passed in a late-bound call
                // on the image collection, so the ImageList does not hold the same Image object as
                // AppIconOriginal.
                NewLateBinding.LateCall(tvwLeft.ImageList.Images, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(62804), new object[] { node.Name, package.AppIconOriginal.Clone() }, null, null, null, true);
                // If the key is still missing after the call, the node keeps its existing image
                // keys.
                if (!tvwLeft.ImageList.Images.ContainsKey(node.Name))
                {
                    continue;
                }

                node.ImageKey = node.Name;
                node.SelectedImageKey = node.Name;
                // The thumbnail is scaled to the ImageList's image size, with a transparent
                // background and 32-bit ARGB pixels, and is added through ImageAdd only when it is
                // not null.
                Image thumbnail = Utility.GetThumbnail(icon, tvwLeft.ImageList.ImageSize, false, true, false, Color.Transparent, PixelFormat.Format32bppArgb);
                if (thumbnail != null)
                {
                    tvwLeft.ImageAdd(package.Identifier, thumbnail);
                }
            }
        }
    }
}
