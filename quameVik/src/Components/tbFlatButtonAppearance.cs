using System.Drawing;

namespace quameVik.Components
{
    /// <summary>
    /// 平面样式的外观（FlatAppearance）：边框颜色
    /// </summary>
    public class tbFlatButtonAppearance
    {
        public Color BorderColor { get; set; }
    }
}
