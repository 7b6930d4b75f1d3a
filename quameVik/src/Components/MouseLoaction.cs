namespace quameVik.Components
{
    /// <summary>
    /// 鼠标在无边框窗体上的位置（用于移动和调整大小）
    /// </summary>
    public enum MouseLoaction
    {
        None,
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }
}
