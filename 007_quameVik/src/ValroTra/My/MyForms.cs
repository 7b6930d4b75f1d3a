namespace quameVik
{
    // Forms that My.Forms names but no other file of the program holds or opens.
    public class frmNewDevice : quameVik.Components.tbBaseGuiForm
    {
    }

    public class frmFileAppList : quameVik.Components.tbBaseGuiForm
    {
    }

    // My.Forms names the file screen, whose parts (frmFile*.cs) are partial and join this
    // declaration; it lets My.Forms build before they do.
    public partial class frmFile : frmFileBase
    {
    }
}
