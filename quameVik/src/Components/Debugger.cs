namespace quameVik.Components
{
    /// <summary>
    /// 调试用的退出点：DebugQuit(n) 为 true 时，调用它的绘制/鼠标处理直接返回。没有设置退出点，总是 false。
    /// </summary>
    internal static class Debugger
    {
        internal static bool DebugQuit(int point)
        {
            return false;
        }
    }
}
