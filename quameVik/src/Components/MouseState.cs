namespace quameVik.Components
{
    /// <summary>
    /// tbLoginControl 上鼠标所在（按下）的区域
    /// </summary>
    public enum MouseState
    {
        MouseOut,
        UserImage,
        More,
        Grade,
        Score,
        Login,
        Register,
        NoLogin
    }
}
