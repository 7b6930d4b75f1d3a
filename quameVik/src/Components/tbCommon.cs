namespace quameVik.Components
{
    /// <summary>
    /// 控件库共用的定义
    /// </summary>
    public static class tbCommon
    {
        /// <summary>
        /// 按钮的显示方式（tbDisplayMode）
        /// </summary>
        public enum DisplayModes
        {
            /// <summary>图片和文字</summary>
            ContainText
        }
    }
}
