using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Helper
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ReadMeForm : Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            RichTextBox1 = new System.Windows.Forms.RichTextBox();
            btnClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // RichTextBox1
            // 
            RichTextBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            RichTextBox1.BackColor = System.Drawing.Color.White;
            RichTextBox1.Location = new System.Drawing.Point(12, 12);
            RichTextBox1.Name = "RichTextBox1";
            RichTextBox1.ReadOnly = true;
            RichTextBox1.Size = new System.Drawing.Size(666, 486);
            RichTextBox1.TabIndex = 0;
            RichTextBox1.Text = "";
            // 
            // btnClose
            // 
            btnClose.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnClose.Location = new System.Drawing.Point(579, 507);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(99, 27);
            btnClose.TabIndex = 1;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // ReadMeForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(690, 542);
            Controls.Add(btnClose);
            Controls.Add(RichTextBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "ReadMeForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Help - PKG_INSTALLER v4.2.2";
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private RichTextBox _RichTextBox1;

        internal virtual RichTextBox RichTextBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RichTextBox1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            set
            {
                if (_RichTextBox1 != null)
                {
                    _RichTextBox1.LinkClicked -= RichTextBox1_LinkClicked;
                }

                _RichTextBox1 = value;
                if (_RichTextBox1 != null)
                {
                    _RichTextBox1.LinkClicked += RichTextBox1_LinkClicked;
                }
            }
        }

        private Button _btnClose;

        internal virtual Button btnClose
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnClose;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            set
            {
                if (_btnClose != null)
                {
                    _btnClose.Click -= btnClose_Click;
                }

                _btnClose = value;
                if (_btnClose != null)
                {
                    _btnClose.Click += btnClose_Click;
                }
            }
        }
    }
}
