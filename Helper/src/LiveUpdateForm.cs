/*
 * Declares the fields of a partial Windows Forms window built on tbBaseGuiForm: a
 * BackgroundWorker, buttons, labels, panels, a picture box, a tbControlBar and a rich text box,
 * plus flags and strings kept as form state. Its Dispose override releases the component container
 * before handing off to the base form.
 */
namespace Helper
{
    using Microsoft.VisualBasic.CompilerServices;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class LiveUpdateForm : quameVik.Components.tbBaseGuiForm
    {
        /// <summary>
        /// Each AccessedThroughProperty attribute ties the backing field below it to the property
        /// of the named string, the Visual Basic pattern for WithEvents members.
        /// </summary>
        [AccessedThroughProperty("bgwCheckUpdate")]
        private BackgroundWorker _bgwCheckUpdate;
        [AccessedThroughProperty("btn_close")]
        private quameVik.Components.tbButton _btn_close;
        [AccessedThroughProperty("btn_minimize")]
        private quameVik.Components.tbButton _btn_minimize;
        [AccessedThroughProperty("btnCancel")]
        private quameVik.Components.tbButton _btnCancel;
        [AccessedThroughProperty("btnDownload")]
        private quameVik.Components.tbButton _btnDownload;
        [AccessedThroughProperty("lblInfo")]
        private Label _lblInfo;
        [AccessedThroughProperty("lblMessage")]
        private Label _lblMessage;
        [AccessedThroughProperty("Panel1")]
        private Panel _Panel1;
        [AccessedThroughProperty("PictureBox1")]
        private PictureBox _PictureBox1;
        [AccessedThroughProperty("pnlMain")]
        private quameVik.Components.tbPanel _pnlMain;
        [AccessedThroughProperty("prgDownload")]
        private quameVik.Components.tbControlBar _prgDownload;
        [AccessedThroughProperty("rtfHistory")]
        private RichTextBox _rtfHistory;
        private bool _AppExit;
        private string _strAppName;
        private bool _blnDownloadSilently;
        private string _strMainExeFile;
        private string _strUpdateFolder, _strUpdateFile, _strUpdateVersion;
        private string _strUrl;
        /// <summary>
        /// This container may stay null, so Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose call, not during
            // finalization, and only if the container exists.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // This always runs, even with no container, so the base form still frees its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
