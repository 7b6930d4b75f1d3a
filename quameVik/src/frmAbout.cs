using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;

namespace quameVik
{
    /// <summary>
    /// The about box of the main menu: the program's name and version.
    /// </summary>
    public class frmAbout : tbBaseGuiForm
    {
        private Label lblVersion;
        private Button btnOK;

        public frmAbout()
        {
            this.lblVersion = new Label();
            this.btnOK = new Button();
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(30, 25);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = Application.ProductName + " " + Application.ProductVersion;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(200, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(290, 105);
            this.Controls.AddRange(new Control[] { this.lblVersion, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
        }
    }
}
