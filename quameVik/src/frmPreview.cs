using System;
using System.Drawing;
using System.Windows.Forms;
using quameVik.Components;

namespace quameVik
{
    /// <summary>
    /// The summary screen's screenshot preview: one screenshot, a loading note while it is taken,
    /// a message when the device gave none, and a button that asks for another.
    /// </summary>
    public class frmPreview : tbBaseGuiForm
    {
        private PictureBox pbScreenshot;
        private Label lblMessage;
        private Label lblLoading;
        private Button btnReGet;
        private Button btnClose;

        public event EventHandler ReGetScreenshot;

        public frmPreview(IApplication application)
        {
            this.Language = application.Language;
            this.pbScreenshot = new PictureBox();
            this.lblMessage = new Label();
            this.lblLoading = new Label();
            this.btnReGet = new Button();
            this.pbScreenshot.Location = new Point(10, 10);
            this.pbScreenshot.Name = "pbScreenshot";
            this.pbScreenshot.Size = new Size(320, 480);
            this.pbScreenshot.SizeMode = PictureBoxSizeMode.Zoom;
            this.lblLoading.Location = new Point(10, 500);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(320, 20);
            this.lblLoading.Text = "正在截屏，请稍候...";
            this.lblLoading.Visible = false;
            this.lblMessage.Location = new Point(10, 500);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(230, 40);
            this.btnReGet.Location = new Point(250, 505);
            this.btnReGet.Name = "btnReGet";
            this.btnReGet.Size = new Size(80, 25);
            this.btnReGet.Text = "重新截屏";
            this.btnReGet.Click += new EventHandler(this.btnReGet_Click);
            this.btnClose = new Button();
            this.btnClose.Location = new Point(250, 535);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 25);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(340, 570);
            this.Controls.AddRange(new Control[] { this.pbScreenshot, this.lblLoading, this.lblMessage, this.btnReGet, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmPreview";
            this.ShowInTaskbar = false;
            this.Text = "截屏";
        }

        public Image Screenshot
        {
            get { return this.pbScreenshot.Image; }
            set { this.pbScreenshot.Image = value; }
        }

        public void SetPanelLoading(bool blnVisible)
        {
            this.lblLoading.Visible = blnVisible;
            this.lblLoading.BringToFront();
            this.btnReGet.Enabled = !blnVisible;
            Application.DoEvents();
        }

        /// <summary>
        /// blnStatus false: the device gave no screenshot; an iPhone is asked to be unlocked.
        /// </summary>
        public void SetLabelMessageStatus(bool blnStatus, bool is_iPhone)
        {
            if (blnStatus)
            {
                this.lblMessage.Text = "";
            }
            else
            {
                this.lblMessage.Text = is_iPhone ? "截屏失败，请解锁 iPhone 后重试" : "截屏失败，请重试";
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnReGet_Click(object sender, EventArgs e)
        {
            if (this.ReGetScreenshot != null)
            {
                this.ReGetScreenshot(this, e);
            }
        }
    }
}
