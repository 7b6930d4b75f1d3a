using System;
using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;

namespace quameVik
{
    /// <summary>
    /// Asks, when the main window is closed, whether the program goes to the tray or exits. The
    /// program keeps no settings store, so the question is asked on every close.
    /// </summary>
    public class frmAppExist : tbBaseGuiForm
    {
        private RadioButton rdoMinize;
        private RadioButton rdoClose;
        private Button btnOK;
        private Button btnCancel;

        public frmAppExist()
        {
            this.rdoMinize = new RadioButton();
            this.rdoClose = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.rdoMinize.AutoSize = true;
            this.rdoMinize.Checked = true;
            this.rdoMinize.Location = new Point(30, 20);
            this.rdoMinize.Name = "rdoMinize";
            this.rdoMinize.Text = "最小化到系统托盘";
            this.rdoClose.AutoSize = true;
            this.rdoClose.Location = new Point(30, 50);
            this.rdoClose.Name = "rdoClose";
            this.rdoClose.Text = "退出程序";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(110, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(200, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(290, 125);
            this.Controls.AddRange(new Control[] { this.rdoMinize, this.rdoClose, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmAppExist";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关闭提示";
        }

        /// <summary>
        /// Minize when the user keeps the program in the tray, Close when it exits, Cancel when the
        /// question is dismissed.
        /// </summary>
        public static CloseAction CheckClosingFromSetting(IApplication application)
        {
            using (frmAppExist frm = new frmAppExist())
            {
                if (frm.ShowDialog((IWin32Window)application) != DialogResult.OK)
                {
                    return CloseAction.Cancel;
                }
                return frm.rdoMinize.Checked ? CloseAction.Minize : CloseAction.Close;
            }
        }
    }
}
