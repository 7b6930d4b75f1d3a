namespace quameVik.Components
{
    /// <summary>
    /// 展开按钮的位置和方向（tbControlBar.tbBtnExpandState）
    /// </summary>
    public enum BtnExpandState
    {
        CenterRightExpand
    }
}
