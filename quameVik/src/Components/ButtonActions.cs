namespace quameVik.Components
{
    /// <summary>
    /// tbButton 的动作（tbAction）
    /// </summary>
    public class ButtonActions
    {
    }
}
