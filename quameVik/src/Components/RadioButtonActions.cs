namespace quameVik.Components
{
    /// <summary>
    /// tbRadioButton 的动作（tbAction）
    /// </summary>
    public class RadioButtonActions
    {
    }
}
