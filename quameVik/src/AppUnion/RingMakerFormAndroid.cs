using System.Windows.Forms;
using quameVik.Components;

namespace quameVik.AppUnion
{
    public partial class RingMakerFormAndroid : quameVik.Components.tbBaseGuiForm
    {
    }
}
