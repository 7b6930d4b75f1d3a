using System;
using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    /// <summary>
    /// The app manager's backup dialog: the folder the selected apps are backed up to, and
    /// whether their documents go with them.
    /// </summary>
    public class frmDeviceAppBackup : tbBaseGuiForm
    {
        private Label lblInfo;
        internal tbTextBox txtPath;
        internal CheckBox ckbBackAllRecord;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        public frmDeviceAppBackup(IApplication application)
        {
            this.Language = application.Language;
            this.lblInfo = new Label();
            this.txtPath = new tbTextBox();
            this.ckbBackAllRecord = new CheckBox();
            this.btnBrowse = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblInfo.Location = new Point(15, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(380, 20);
            this.txtPath.Location = new Point(15, 42);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(300, 23);
            this.btnBrowse.Location = new Point(320, 42);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(75, 23);
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.ckbBackAllRecord.AutoSize = true;
            this.ckbBackAllRecord.Location = new Point(15, 75);
            this.ckbBackAllRecord.Name = "ckbBackAllRecord";
            this.ckbBackAllRecord.Text = "同时备份应用的文档和数据";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(239, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(320, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(410, 145);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.txtPath, this.btnBrowse, this.ckbBackAllRecord, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmDeviceAppBackup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "备份应用";
        }

        /// <summary>
        /// Fills the dialog for the first selected app (or the number of apps of a batch); the
        /// folder offered is the program's backup folder.
        /// </summary>
        public void LoadData(FileSharingPackageInfo info, int count, bool isBatch, iPhoneDevice device)
        {
            this.lblInfo.Text = isBatch ? string.Format("备份 {0} 个应用到：", count) : string.Format("备份 {0} 到：", info.Name);
            if (this.txtPath.Text.Length == 0)
            {
                this.txtPath.Text = Folder.BackupFolder;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = this.txtPath.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtPath.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
