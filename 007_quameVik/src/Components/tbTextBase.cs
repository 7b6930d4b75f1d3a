using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// tbTextBox 的基类：以自己的委托类型公开 Validating 和 LostFocus 事件
    /// </summary>
    public class tbTextBase : TextBox
    {
        public delegate void ValidatingEventHandler(object sender, CancelEventArgs e);
        public delegate void LostFocusEventHandler(object sender, EventArgs e);

        public new event ValidatingEventHandler Validating;
        public new event LostFocusEventHandler LostFocus;

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            ValidatingEventHandler handler = Validating;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            LostFocusEventHandler handler = LostFocus;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
