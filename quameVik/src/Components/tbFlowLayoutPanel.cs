using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 流式布局面板，tbTreeView 的基类（节点控件自上而下排列）
    /// </summary>
    public class tbFlowLayoutPanel : FlowLayoutPanel
    {
    }
}
