/*
 * Keeps the file browser form in step with a connected device. It builds its image lists, hooks
 * the device's install and uninstall success events, and updates the left tree and the package
 * dictionary when an app with file sharing appears or disappears. OnConnect registers the
 * handlers, and OnDisconnect removes them before resetting icons and closing or redirecting the
 * form. Both handlers first move onto the UI thread, then change mFileSharingPackages, then the
 * tree. FileSharing forms rebuild the selected node, while Music and Video forms add or remove a
 * single node.
 */
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace quameVik
{
	public partial class frmFile : frmFileBase
	{
		private void InitializeImageLists()
		{
			this.imlFileSmall = new ImageList();
			this.imlFileLarge = new ImageList();
			this.imlSearchSmall = new ImageList();
			this.imlSearchLarge = new ImageList();
			this.ilFileSharing = new ImageList();
			this.imlFileSmall.ColorDepth = ColorDepth.Depth32Bit;
			this.imlFileLarge.ColorDepth = ColorDepth.Depth32Bit;
			SetImageSize(this.imlFileSmall, new Size(16, 16));
			this.imlFileLarge.ImageSize = new Size(75, 75);
			this.imlSearchSmall.ColorDepth = ColorDepth.Depth32Bit;
			this.imlSearchLarge.ColorDepth = ColorDepth.Depth32Bit;
			this.imlSearchSmall.ImageSize = new Size(16, 16);
			SetImageSize(this.imlSearchLarge, new Size(75, 75));
			SetImageSize(this.ilFileSharing, new Size(30, 30));
			this.ilFileSharing.ColorDepth = ColorDepth.Depth32Bit;
			if (this.mfrmType == FileFormType.FileSharing || this.mfrmType == FileFormType.Video)
			{
				// FileSharing and Video forms replace the 75x75 large size set above with 65x65,
				// so these lines must come after those assignments.
				this.imlFileLarge.ImageSize = new Size(65, 65);
				this.imlSearchLarge.ImageSize = new Size(65, 65);
			}
			// The reloads run only after every size and colour depth is final.
			ReloadImageLists();
			ReloadAlternateImageLists();
		}

		public Form tbParent
		{
			get
			{
				return this.mParentForm;
			}
			set
			{
				this.mParentForm = value;
			}
		}

		private void SetApplicationEvents(bool register)
		{
			// A null device or any form type other than FileSharing, Music or Video makes this a
			// no-op. Calls should alternate true and false, since two registrations would attach
			// each handler twice.
			if (this.mDevice == null)
			{
				return;
			}
			switch (this.mfrmType)
			{
				case FileFormType.FileSharing:
				case FileFormType.Music:
				case FileFormType.Video:
					if (register)
					{
						this.mDevice.UninstallApplicationSucceed += this.OnUninstallApplicationSucceed;
						this.mDevice.InstallApplicationSucceed += this.OnInstallApplicationSucceed;
					}
					else
					{
						this.mDevice.UninstallApplicationSucceed -= this.OnUninstallApplicationSucceed;
						this.mDevice.InstallApplicationSucceed -= this.OnInstallApplicationSucceed;
					}
					break;
			}
		}

		public override void OnConnect(iPhoneDevice device)
		{
			base.OnConnect(device);
			CallSetApplicationEvents(this, true);
		}

		public override void OnDisconnect(iPhoneDevice device)
		{
			// Handlers are detached before teardown so no install or uninstall event reaches a
			// closing form.
			SetApplicationEvents(false);
			if (this.mFileSharingPackages != null && mFileSharingPackages.Count > 0)
			{
				foreach (FileSharingPackageInfo current in this.mFileSharingPackages.Values)
				{
					SetAppIconOriginal(current, null);
				}
			}
			// Video forms stay open, and every other type closes.
			if (this.mfrmType != FileFormType.Video)
			{
				this.Close();
			}
			// Forms other than FileSharing send the application back to its welcome view, passing
			// the form's Tag.
			if (this.mfrmType != FileFormType.FileSharing)
			{
				this.mApplication.GotoWelcome(GetObjectValue(this.Tag));
			}
			base.OnDisconnect(device);
		}

		private void OnInstallApplicationSucceed(object sender, InstallApplicationCompletedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler<InstallApplicationCompletedEventArgs>(OnInstallApplicationSucceed), RuntimeHelpers.GetObjectValue(sender), e);
				return;
			}
			// Apps without UIFileSharingEnabled are ignored, and so is an identifier that is
			// already stored, so a repeated event adds nothing.
			if (!e.Info.UIFileSharingEnabled)
			{
				return;
			}
			if (this.mFileSharingPackages.ContainsKey(e.UDID))
			{
				return;
			}
			if (this.mFileSharingPackages.ContainsKey(e.Info.Identifier))
			{
				return;
			}
			// The entry is stored before the tree changes because AddFileSharingNode looks the
			// package up by node name.
			this.mFileSharingPackages.Add(e.Info.Identifier, e.Info);
			try
			{
				switch (this.mfrmType)
				{
					case FileFormType.FileSharing:
						// The selected node is rebuilt in place through the ref argument, and
						// mSharingAppsChanged records that the app list changed.
						if (this.tvwLeft.SelectedNode != null)
						{
							this.mSharingAppsChanged = true;
							tbTreeViewEx tv = this.tvwLeft;
							TreeNode tn = tv.SelectedNode;
							this.ShowFileSharingNode(TreeNodeType.FileSharing, ref tn);
							tv.SelectedNode = tn;
						}
						break;
					case FileFormType.Music:
					case FileFormType.Video:
						CallAddFileSharingNode(this, e.Info);
						break;
				}
			}
			catch (Exception ex)
			{
				// The exception is recorded and cleared, so a failed tree update still leaves the
				// dictionary entry in place.
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void OnUninstallApplicationSucceed(object sender, UninstallApplicationCompletedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler<UninstallApplicationCompletedEventArgs>(OnUninstallApplicationSucceed), RuntimeHelpers.GetObjectValue(sender), e);
				return;
			}
			if (!this.mFileSharingPackages.ContainsKey(e.Identifier))
			{
				return;
			}
			this.mFileSharingPackages.Remove(e.Identifier);
			// A running upload or download is cancelled only when the selected node's name matches
			// the identifier exactly, with case counting.
			if (this.tvwLeft.SelectedNode != null
				&& Operators.CompareString(this.tvwLeft.SelectedNode.Name, e.Identifier, false) == 0
				&& (this.mIsDownload || this.mIsUpload))
			{
				DoCancel(btnAbrot, EventArgs.Empty);
			}
			try
			{
				switch (this.mfrmType)
				{
					case FileFormType.FileSharing:
						if (tvwLeft.SelectedNode != null)
						{
							mSharingAppsChanged = true;
							tbTreeViewEx tv = this.tvwLeft;
							TreeNode tn = tv.SelectedNode;
							this.ShowFileSharingNode(TreeNodeType.FileSharing, ref tn);
							tv.SelectedNode = tn;
						}
						break;
					case FileFormType.Music:
					case FileFormType.Video:
						// RemoveFileSharingNode checks ContainsKey, so the second removal of the
						// same key does nothing.
						RemoveFileSharingNode(e.Identifier);
						break;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void AddFileSharingNode(FileSharingPackageInfo info)
		{
			// The icon key is the identifier when the package supplies an icon, and a fixed
			// default key otherwise.
			string text = string.Empty;
			if (info.AppIcon != null)
			{
				this.tvwLeft.ImageList.Images.Add(info.Identifier, info.AppIcon);
				AddTreeImage(this.tvwLeft, info.Identifier, info.AppIcon);
				text = info.Identifier;
			}
			else
			{
				text = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61230);
			}
			TreeNode node = this.tvwLeft.Nodes.Add(info.Identifier, info.Name, text);
			node.SelectedImageKey = text;
			node.Tag = TreeNodeType.FileSharing;
			if (this.tvwLeft.ImageList.Images.ContainsKey(node.Name))
			{
				node.ImageKey = node.Name;
				return;
			}
			// When no image exists under the node name, the icon is fetched from the device by
			// identifier and version.
			FileSharingPackageInfo current = this.mFileSharingPackages[node.Name];
			Image devicePNGData = iPhoneDeviceHelper.GetDevicePNGData(this.mDevice, current.Identifier, current.Version);
			if (devicePNGData == null)
			{
				return;
			}
			current.AppIconOriginal = devicePNGData;
			object[] array = new object[] { node.Name, RuntimeHelpers.GetObjectValue(current.AppIconOriginal.Clone()) };
			// The true flag marks the first argument for copy-back, so a value changed by the
			// late-bound call becomes the node's new name.
			bool[] array2 = new bool[] { true, false };
			NewLateBinding.LateCall(this.tvwLeft.ImageList.Images, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(61258), array, null, null, array2, true);
			if (array2[0])
			{
				node.Name = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(array[0]), typeof(string));
			}
			if (!this.tvwLeft.ImageList.Images.ContainsKey(node.Name))
			{
				return;
			}
			node.ImageKey = node.Name;
			SetNodeSelectedImageKey(node, node.Name);
			// A thumbnail fitted to the tree's image size is also stored under the identifier.
			Image thumbnail = Utility.GetThumbnail(devicePNGData, this.tvwLeft.ImageList.ImageSize, false, true, false, GetTransparentColor(), PixelFormat.Format32bppArgb);
			if (thumbnail == null)
			{
				return;
			}
			this.tvwLeft.ImageAdd(current.Identifier, thumbnail);
		}

		private void RemoveFileSharingNode(string identifier)
		{
			if (this.mFileSharingPackages.ContainsKey(identifier))
			{
				this.mFileSharingPackages.Remove(identifier);
			}
			// The list view is taken before the node is removed, and it is cleared only if the
			// removal leaves no node selected.
			tbListView listView = (tbListView)(object)GetCurrentListView();
			this.tvwLeft.Nodes.RemoveByKey(identifier);
			if (this.tvwLeft.SelectedNode != null)
			{
				return;
			}
			if (listView != null)
			{
				listView.Items.Clear();
			}
			UpdateButtonStatus();
		}

		private void OnReload(object sender, EventArgs e)
		{
			this.RefreshSelectedNode();
		}

		private void SetAppListVisible(bool visible)
		{
			if (this.InvokeRequired)
			{
				// Calls from other threads are marshalled onto the UI thread.
				this.Invoke(new Action<bool>(SetAppListVisible), new object[] { visible });
				return;
			}
			// The no-app panel is shown only on FileSharing forms when visible is true, and in
			// every other case it is hidden behind other controls.
			if (visible && this.mfrmType == FileFormType.FileSharing)
			{
				BringControlToFront(pnlNoApp);
				((Control)picNoApp).Visible = true;
			}
			else
			{
				SendControlToBack(this.pnlNoApp);
				SetVisible(picNoApp, false);
			}
		}
	}
}
