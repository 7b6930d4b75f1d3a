namespace Helper
{
    public partial class LiveUpdateForm : quameVik.Components.tbBaseGuiForm
    {
        // Written from the controls the other parts name (their fields, properties and the setters
        // in LiveUpdateForm.ControlHelpers.cs); the first commit holds no InitializeComponent.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn_close = new quameVik.Components.tbButton();
            this.btn_minimize = new quameVik.Components.tbButton();
            this.pnlMain = new quameVik.Components.tbPanel();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.rtfHistory = new System.Windows.Forms.RichTextBox();
            this.prgDownload = new quameVik.Components.tbControlBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnDownload = new quameVik.Components.tbButton();
            this.btnCancel = new quameVik.Components.tbButton();
            this.bgwCheckUpdate = new System.ComponentModel.BackgroundWorker();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // btn_close: tbBaseForm connects the title-bar buttons it finds by these names
            //
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.Location = new System.Drawing.Point(436, 0);
            this.btn_close.Name = "close_btn";
            this.btn_close.Size = new System.Drawing.Size(24, 24);
            this.btn_close.TabIndex = 0;
            this.btn_close.TabStop = false;
            this.btn_close.tbBackgroundImage = global::Helper.My.Resources.Resources.btn_close;
            this.btn_close.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
            //
            // btn_minimize
            //
            this.btn_minimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_minimize.BackColor = System.Drawing.Color.Transparent;
            this.btn_minimize.Location = new System.Drawing.Point(406, 0);
            this.btn_minimize.Name = "minimized_btn";
            this.btn_minimize.Size = new System.Drawing.Size(24, 24);
            this.btn_minimize.TabIndex = 1;
            this.btn_minimize.TabStop = false;
            this.btn_minimize.tbBackgroundImage = global::Helper.My.Resources.Resources.btn_min;
            this.btn_minimize.tbBackgroundImageState = quameVik.Components.ImageState.ThreeState;
            //
            // pnlMain
            //
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.PictureBox1);
            this.pnlMain.Controls.Add(this.lblInfo);
            this.pnlMain.Location = new System.Drawing.Point(1, 31);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(458, 86);
            this.pnlMain.SizeMode = quameVik.Components.tbPanel.tbSizeMode.StretchImage;
            this.pnlMain.TabIndex = 2;
            //
            // PictureBox1
            //
            this.PictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox1.Image = global::Helper.My.Resources.Resources.icon_upgrade;
            this.PictureBox1.Location = new System.Drawing.Point(16, 11);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(64, 64);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureBox1.TabIndex = 0;
            this.PictureBox1.TabStop = false;
            //
            // lblInfo
            //
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.ForeColor = System.Drawing.Color.Black;
            this.lblInfo.Location = new System.Drawing.Point(92, 22);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(350, 42);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // Panel1
            //
            this.Panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel1.BackColor = System.Drawing.Color.White;
            this.Panel1.Controls.Add(this.rtfHistory);
            this.Panel1.Location = new System.Drawing.Point(12, 126);
            this.Panel1.Name = "Panel1";
            this.Panel1.Padding = new System.Windows.Forms.Padding(4);
            this.Panel1.Size = new System.Drawing.Size(436, 128);
            this.Panel1.TabIndex = 3;
            //
            // rtfHistory
            //
            this.rtfHistory.BackColor = System.Drawing.Color.White;
            this.rtfHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfHistory.Name = "rtfHistory";
            this.rtfHistory.ReadOnly = true;
            this.rtfHistory.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtfHistory.TabIndex = 0;
            this.rtfHistory.Text = "";
            //
            // prgDownload
            //
            this.prgDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.prgDownload.BackColor = System.Drawing.Color.Transparent;
            this.prgDownload.Location = new System.Drawing.Point(12, 264);
            this.prgDownload.Name = "prgDownload";
            this.prgDownload.Size = new System.Drawing.Size(436, 14);
            this.prgDownload.TabIndex = 4;
            this.prgDownload.tbCanDragValue = false;
            this.prgDownload.tbDirection = quameVik.Components.tbControlBar.tbBarDirection.Horizontal;
            this.prgDownload.tbPlayImage = global::Helper.My.Resources.Resources.bar_update_play;
            this.prgDownload.tbPlayMax = 100;
            this.prgDownload.tbPlayMin = 0;
            this.prgDownload.tbPlayValue = 0;
            this.prgDownload.tbShowDot = false;
            this.prgDownload.tbShowText = true;
            //
            // lblMessage
            //
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.lblMessage.Location = new System.Drawing.Point(12, 300);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(230, 16);
            this.lblMessage.TabIndex = 5;
            //
            // btnDownload
            //
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.Location = new System.Drawing.Point(262, 294);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(90, 27);
            this.btnDownload.TabIndex = 6;
            this.btnDownload.tbBackgroundImage = global::Helper.My.Resources.Resources.btn_4_blue;
            this.btnDownload.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnDownload.tbTextColor = System.Drawing.Color.White;
            //
            // btnCancel
            //
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(358, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.tbBackgroundImage = global::Helper.My.Resources.Resources.btn_4_white;
            this.btnCancel.tbBackgroundImageState = quameVik.Components.ImageState.FourState;
            this.btnCancel.tbTextColor = System.Drawing.Color.Black;
            //
            // bgwCheckUpdate
            //
            this.bgwCheckUpdate.WorkerSupportsCancellation = true;
            //
            // LiveUpdateForm
            //
            this.ClientSize = new System.Drawing.Size(460, 330);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_minimize);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.prgDownload);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnCancel);
            this.FilletRadius = 5;
            this.Icon = global::Helper.My.Resources.Resources.update;
            this.MinimumSize = new System.Drawing.Size(400, 280);
            this.Name = "LiveUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tbGuiBackground = global::Helper.My.Resources.Resources.frm_bg_blank;
            this.tbShowTitleOnForm = true;
            this.tbSplit = "";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
