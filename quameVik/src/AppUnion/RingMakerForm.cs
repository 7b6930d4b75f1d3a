using System.Windows.Forms;

using quameVik.Android;
using quameVik.Components;
using quameVik.AppUnion.Properties;

namespace quameVik.AppUnion
{
    public partial class RingMakerForm : tbBaseGuiForm
    {
    }
}
