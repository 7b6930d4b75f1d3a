namespace Helper
{
    public partial class LiveUpdateForm : quameVik.Components.tbBaseGuiForm
    {
    }
}
