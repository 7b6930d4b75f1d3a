namespace Helper {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    
    
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ProcForm : quameVik.Components.tbBaseGuiForm {
        
        private System.ComponentModel.IContainer components;
        
        [System.Runtime.CompilerServices.AccessedThroughProperty("bgwCheckUpdate")]
        private System.ComponentModel.BackgroundWorker _bgwCheckUpdate;
        
        [System.Runtime.CompilerServices.AccessedThroughProperty("mNotifyIcon")]
        private System.Windows.Forms.NotifyIcon _mNotifyIcon;
        
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (((disposing && this.components != null) 
                        == true)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bgwCheckUpdate = new System.ComponentModel.BackgroundWorker();
            this.mNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.SuspendLayout();
            // 
            // bgwCheckUpdate
            // 
            this.bgwCheckUpdate.WorkerSupportsCancellation = true;
            // 
            // ProcForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 12.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(100, 100);
            this.Location = new System.Drawing.Point(-2000, -2000);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
        
        internal virtual System.ComponentModel.BackgroundWorker bgwCheckUpdate {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._bgwCheckUpdate;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                if ((this._bgwCheckUpdate != null)) {
                    this._bgwCheckUpdate.RunWorkerCompleted -= this.bgwCheckUpdate_RunWorkerCompleted;
                    this._bgwCheckUpdate.DoWork -= this.bgwCheckUpdate_DoWork;
                }
                this._bgwCheckUpdate = value;
                if ((this._bgwCheckUpdate != null)) {
                    this._bgwCheckUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCheckUpdate_DoWork);
                    this._bgwCheckUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCheckUpdate_RunWorkerCompleted);
                }
            }
        }
        
        internal virtual System.Windows.Forms.NotifyIcon mNotifyIcon {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._mNotifyIcon;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mNotifyIcon = value;
            }
        }
    }
}
