/*
 * Shows help text in a read-only box, sets the close button's label by the user's language, and
 * opens clicked links outside the program. On load, the language is read from the Language key in
 * myCP.ini, which sits in a per-user documents folder named after whichever installer executable
 * is found beside the program. If that file or key is missing or empty, the installed UI culture
 * name is used instead.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.CoreFoundation;

namespace Helper
{
    public partial class ReadMeForm : Form
    {
        public ReadMeForm()
        {
            // Load is only raised when the form is first shown, so subscribing before
            // InitializeComponent still catches it; the icon is set once the controls exist.
            Load += ReadMeForm_Load;
            InitializeComponent();
            Icon = My.Resources.Resources.helper;
        }

        private void ReadMeForm_Load(object sender, EventArgs e)
        {

            string _langName;

            // The result is a culture name such as "ja-JP" or the ini value, and the branches
            // below match by prefix, so "ja-JP" and "ja" both take the ja branch.
            _langName = GetLanguageName();


            if (_langName == Strings.Space(1) + "_th-TH")
            {
                btnClose.Text = Strings.Space(1);
            }
            else if (_langName.StartsWith("ja"))
            {
                btnClose.Text = Strings.Space(1);
            }
            else if (_langName.StartsWith("zh"))
            {
                btnClose.Text = Strings.Space(1);
            }
            else if (_langName.StartsWith("ko"))
            {
                btnClose.Text = Strings.Space(1);
            }
            else
            {
                btnClose.Text = Strings.Space(1);
            }
        }

        private string GetLanguageName()
        {

            string _iniFile, _langName;

            _langName = "";
            _iniFile = GetDocumentFolder().TrimEnd('\\') + @"\myCP.ini";

            if (System.IO.File.Exists(_iniFile))
            {
                // Reads key Language from section Language; an empty result falls through to the
                // culture fallback below.
                _langName = IniClass.GetIniSectionKey("Language", "Language", _iniFile);
            }
            if (string.IsNullOrEmpty(_langName))
            {
                // For example, a system installed with a Korean UI gives "ko-KR", which matches
                // the ko branch.
                _langName = My.MyProject.Computer.Info.InstalledUICulture.Name;
            }

            return _langName;
        }

        private void RichTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                string URL = e.LinkText;
                // The link text is passed straight to the shell, which opens it in the default
                // program for its kind. Mono's shell opens no URL, so there the desktop's opener
                // (xdg-open) is asked instead.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    Process.Start("xdg-open", "\"" + URL + "\"");
                    return;
                }
                Process.Start(URL);
            }
            catch (Exception ex)
            {
                // Any failure to open the link is swallowed; setting and then clearing the Visual
                // Basic project error leaves no error state behind.
                Exception ex2 = ex;
                ProjectData.SetProjectError(ex2);
                ProjectData.ClearProjectError();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string GetDocumentFolder()
        {
            string DocumentFolder = "PKG_INSTALLER";
            string ExeDirectory;
            string myDir;
            // All trailing backslashes are trimmed and exactly one is added back, so the file
            // names below join cleanly.
            ExeDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + @"\";

            myDir = ExeDirectory + "PKG_INSTALLER.exe";
            // The checks run in this order and the first executable found wins; if none exists,
            // the default "PKG_INSTALLER" is kept.
            if (System.IO.File.Exists(myDir))
            {
                DocumentFolder = "PKG_INSTALLER";
            }
            else
            {
                myDir = ExeDirectory + "PKG_INSTALLER_x86.exe";
                if (System.IO.File.Exists(myDir))
                {
                    DocumentFolder = "PKG_INSTALLER_x86";
                }
                else
                {
                    myDir = ExeDirectory + "PKG_INSTALLER_x64.exe";
                    if (System.IO.File.Exists(myDir))
                    {
                        DocumentFolder = "PKG_INSTALLER_x64";
                    }
                }
            }

            // Example: with only PKG_INSTALLER_x86.exe beside the program, this returns the user's
            // documents folder followed by "\PKG_INSTALLER_x86".
            return string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Personal).TrimEnd('\\'), DocumentFolder);
        }
    }
}
