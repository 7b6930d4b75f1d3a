using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;

namespace quameVik
{
    /// <summary>
    /// The plist editor's controls, state, constructor and the Show its callers use.
    /// </summary>
    public partial class frmPlistEdit : tbBaseGuiForm
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlLookUp;
        private tbTextBoxPath txtLookUp;
        private tbCheckBox cbxMatchCase;
        private tbButton btnPrevious;
        private tbButton btnNext;
        private Label lblLookUp;
        private tbButton btnCloseLookUp;
        private RichTextBox rtbShowFile;
        private tbPanel pnlTop;
        private tbButton btnSaveToDevice;
        private tbButton btnSearch;
        private tbButton btnSave;
        private tbButton btnRefresh;
        private Label lblStatus;
        private tbButton btn_close;
        private tbButton btn_normal;
        private tbButton btn_minimize;
        private tbContextMenuStrip munSave;
        private ToolStripMenuItem menuSaveAndClose;
        private ToolStripMenuItem menuSaveToPC;
        private TableLayoutPanel tlpMain;
        // The file's path on the device, whether the text was changed, the find options.
        private string mDevicePath = "";
        private bool mIsModified;
        private RichTextBoxFinds mFindOptions = RichTextBoxFinds.None;
        // Where the file was read from: the device, its AFC connection, and the copy on the computer.
        private iPhoneDevice mDevice;
        private IntPtr mAfcHandle;
        private string mLocalPath = "";

        public frmPlistEdit(IApplication application)
        {
            InitializeComponent();
            this.Language = (LanguageInterface)GetApplicationLanguage(application);
            AddControlClick(this.btnSearch, new EventHandler(this.LookUp_Click));
            AddControlClick(this.btnNext, new EventHandler(this.btnNext_Click));
            AddControlClick(this.btnPrevious, new EventHandler(this.btnPrevious_Click));
            AddControlClick(this.btnCloseLookUp, new EventHandler(this.btnCloseLookUp_Click));
            AddControlClick(this.btnRefresh, new EventHandler(this.btnRefresh_Click));
            AddControlClick(this.btn_close, new EventHandler(this.btn_close_Click));
            this.cbxMatchCase.CheckedChanged += new EventHandler(this.cbxMatchCase_CheckedChanged);
            this.rtbShowFile.TextChanged += new EventHandler(this.rtbShowFile_TextChanged);
        }

        /// <summary>
        /// Shows the plist at path on the device; a copy already on the computer (localPath) is read
        /// instead of fetching the file again.
        /// </summary>
        public void Show(IWin32Window owner, string path, iPhoneDevice device, IntPtr afcHandle, string localPath)
        {
            this.mDevicePath = path;
            this.mDevice = device;
            this.mAfcHandle = afcHandle;
            this.mLocalPath = localPath;
            if (CompareStrings(this.mLocalPath, "", false) == 0)
            {
                this.mLocalPath = (string)ConcatStrings(GetTempFolder(), ConcatStrings("\\", GetFileName(path)));
                device.DownFromPhone(afcHandle, path, this.mLocalPath);
            }
            SetFormText(this, GetFileName(path));
            LoadPlist(this.mLocalPath);
            ShowFormWithOwner(this, owner);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadPlist(this.mLocalPath);
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void rtbShowFile_TextChanged(object sender, EventArgs e)
        {
            this.mIsModified = true;
        }

        /// <summary>
        /// A file read as a plist: a binary plist, or XML.
        /// </summary>
        private bool IsPlistFile(string path)
        {
            if (IsBinaryPlist(path))
            {
                return true;
            }
            using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
            {
                char[] head = new char[5];
                return reader.Read(head, 0, 5) == 5 && new string(head) == "<?xml";
            }
        }

        /// <summary>
        /// A binary plist: the file starts with "bplist".
        /// </summary>
        private bool IsBinaryPlist(string path)
        {
            if (!FileExists(path))
            {
                return false;
            }
            byte[] head = new byte[6];
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            int read = ReadFileStream(stream, head, 0, 6);
            DisposeObject(stream);
            return read == 6 && Encoding.ASCII.GetString(head) == "bplist";
        }

        /// <summary>
        /// Whether the text was changed since it was read.
        /// </summary>
        private bool IsModified()
        {
            return this.mIsModified;
        }

        /// <summary>
        /// Finds text from the start of the file.
        /// </summary>
        private void FindFromStart(string text)
        {
            this.txtLookUp.Text = text;
            SetSelectionStart(this.rtbShowFile, 0);
            btnNext_Click(this.btnNext, EventArgs.Empty);
        }

        /// <summary>
        /// The copy on the computer of a file on the device.
        /// </summary>
        private string GetLocalCopyPath(string path)
        {
            return (string)ConcatStrings(GetTempFolder(), ConcatStrings("\\", GetFileName(path)));
        }
    }
}
