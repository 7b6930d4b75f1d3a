namespace quameVik
{
    // Forms that My.Forms names but no other file of the program holds or opens.
    public class frmNewDevice : quameVik.Components.tbBaseGuiForm
    {
    }

    public class frmFileAppList : quameVik.Components.tbBaseGuiForm
    {
    }
}
