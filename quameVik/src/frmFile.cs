/*
 * Sets up the file manager form's initial view state and fills its buttons, menu items and labels
 * with localized text. InitViewState picks which view toggle starts checked from the stored view
 * mode, and places the loading panel over the file list. SetInterface extends the base interface
 * setup with this form's strings, and assigns the text for the richer menus and panels only when
 * the form is not in simple mode.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace quameVik
{
public partial class frmFile : frmFileBase
{

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitViewState()
		{
			// The favorites list is created only when view state is enabled; otherwise
			// mFavoritePaths keeps whatever value it already had.
			if (IsViewStateEnabled())
			{
				mFavoritePaths = new List<string>();
			}
			mFileViewMode = GetFileManagerViewMode();
			// The list button is checked only when view state is enabled and the stored mode is
			// not LargeIcon. For example, disabled view state with a Details mode still checks the
			// large icon button.
			if (IsViewStateEnabled() && mFileViewMode != View.LargeIcon)
			{
				btnViewList.Checked = true;
			}
			else
			{
				btnViewLargeIcon.Checked = true;
			}
			// With no device, the loading panel copies the file list's current size and position,
			// so it matches that area only as it is now and does not follow later resizes. With a
			// device, both panels are docked to fill instead.
			if (CurrentDevice == null)
			{
				pnlTopLoading.Size = pnlFileList.Size;
				pnlTopLoading.Location = pnlFileList.Location;
			}
			else
			{
				tlpMain.Dock = DockStyle.Fill;
				pnlTopLoading.Dock = DockStyle.Fill;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetInterface()
		{
			// The base setup runs first, so the assignments below win for any control it also
			// sets.
			base.SetInterface();
			btnGoUp.tbToolTip = Language.GetString("label.tooltip.goUp");
			btnImport.tbText = Language.GetString("label.uploadFile");
			btnDelete.tbText = Language.GetString("label.delete");
			btnRefresh.tbToolTip = Language.GetString("label.tooltip.reload");
			btnUpload.tbToolTip = Language.GetString("label.file.uploadDevices");
			btnExport.tbToolTip = Language.GetString("button.export.tooltip");
			tsmiCopyPath.Text = Language.GetString("label.copyPath");
			tsmiOpenFolder.Text = Language.GetString("label.file.OpenSearchPath");
			tsmiUploadToPhone.Text = Language.GetString("label.file.uploadToPhone");
			tsmiUploadDirectory.Text = Language.GetString("label.file.uploadToPhoneDirectory");
			tsmiDownLoadToPC.Text = Language.GetString("label.downloadToPC");
			// In simple mode, these controls keep whatever text they already had.
			if (!IsSimpleMode())
			{
				tsmiRefresh.Text = Language.GetString("label.reload");
				tsmiOpenFile.Text = Language.GetString("label.openFileWithSystem");
				tsmiAddToMyFavorite.Text = Language.GetString("label.addToFavorites");
				tsmiShareToWeiBo.Text = Language.GetString("label.shareTo");
				tsmiNewFolder.Text = Language.GetString("label.addFolder");
				tsmiOpen.Text = Language.GetString("label.file.OpenFile");
				tsmiDelete.Text = Language.GetString("label.delete.file");
				tsmiSearchFolder.Text = Language.GetString("label.file.searchinfo");
				tsmiSearchFolderTop.Text = Language.GetString("label.file.searchDevice");
				tsmiSearchApp.Text = Language.GetString("label.file.searchApp");
				txtSearchFile.SearchTipText = Language.GetString("label.searchOptions");
				tsmiCopyFromPC.Text = Language.GetString("label.copyFromPC");
				menuUploadFiles.Text = Language.GetString("label.uploadFiles");
				tsmiMoreFeatures.Text = Language.GetString("label.moreFileFeatures");
				lbltbTuiTitle.Text = Language.GetString("label.tbApp");
				lbltbTuiDescription.Text = Language.GetString("label.tbAppDescription");
				lbltbTui.Text = Language.GetString("label.tbApp");
				lblGetFile.Text = Language.GetString("label.getFile");
				// The two strings are joined directly, with no separator between them.
				lblTbTuiTip.Text = Language.GetString("label.get") + Language.GetString("label.tbApp");
				btnChecktbTui.Text = Language.GetString("label.tbApp");
				lblLoadingDocumentSharing.Text = Language.GetString("label.deviceFileSharingLoadingContent");
				btnFileSharing.Text = Language.GetString("label.file.title");
			}
			btnUploadMenu.tbToolTip = Language.GetString("label.file.upload");
			lblDeviceVersionIsTooLow.Text = Language.GetString("label.deviceVersionIsTooLow");
			lblDownloadApp.Text = Language.GetString("debug.couldnt.download") + Language.GetString("label.download");
			lblFileSharingLoading.Text = Language.GetString("label.DeviceFileSharingLoadingContent");
			btnReloadDocFileSharing.Text = Language.GetString("generic.reload");
			lblFileSharingNotify.Text = Language.GetString("label.FileSharingNotify");
			// Places the link 5 pixels right of lblGettbTui on the same row. For example, X=10 and
			// Width=80 give X=95. Because it uses the label's width at this moment, a later resize
			// of that label does not move the link.
			lblGettbTuiLink.Location = new Point(lblGettbTui.Location.X + lblGettbTui.Width + 5, lblGettbTui.Location.Y);
			lblGettbTuiTip.Text = Language.GetString("label.getTbApp");
			lblFileSharingTitle.Text = Language.GetString("label.fileSharing.loading.content");
			lblLoading.Text = Language.GetString("label.AppIsLoading");
		}
	}
}
