using System.Data;
using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;

namespace quameVik
{
    /// <summary>
    /// The summary screen's details dialog: every item of the device's info table (item, value)
    /// in a read-only grid.
    /// </summary>
    public class frmDetail : tbBaseGuiForm
    {
        private DataGridView dgvDetail;
        private Button btnOK;

        public frmDetail(IApplication application, DataTable table)
        {
            this.Language = application.Language;
            this.dgvDetail = new DataGridView();
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDetail.BackgroundColor = Color.White;
            this.dgvDetail.Dock = DockStyle.Fill;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.DataSource = table;
            this.btnOK = new Button();
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(460, 520);
            this.Controls.Add(this.dgvDetail);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmDetail";
            this.ShowInTaskbar = false;
            this.Text = "详细信息";
        }
    }
}
