using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// tbTextBox 的基类：以自己的委托类型公开 Validating 和 LostFocus 事件；TextFormat 限制可输入的字符
    /// （整数、小数、电话号码）；TextTip 为鼠标停留时的提示；边框样式映射到文本框的边框，边框颜色和单位文字
    /// 随控件保存。
    /// </summary>
    public class tbTextBase : TextBox
    {
        public delegate void ValidatingEventHandler(object sender, CancelEventArgs e);
        public delegate void LostFocusEventHandler(object sender, EventArgs e);

        public new event ValidatingEventHandler Validating;
        public new event LostFocusEventHandler LostFocus;

        private tbBorderStyle mBorderStyle = tbBorderStyle.Fixed3D;
        private tbTextFormat mTextFormat = tbTextFormat.Normal;
        private string mTextTip = string.Empty;
        private ToolTip mToolTip;

        public new tbBorderStyle BorderStyle
        {
            get { return mBorderStyle; }
            set
            {
                mBorderStyle = value;
                switch (value)
                {
                    case tbBorderStyle.FixedSingle:
                        base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        break;
                    case tbBorderStyle.Fixed3D:
                        base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                        break;
                    default:
                        base.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        break;
                }
            }
        }

        public Color BorderColor { get; set; }
        public Color BorderColorFocus { get; set; }
        public Color BorderColorFocusIn { get; set; }

        /// <summary>显示在输入内容后面的单位文字</summary>
        public string UnitText { get; set; }

        public tbTextFormat TextFormat
        {
            get { return mTextFormat; }
            set { mTextFormat = value; }
        }

        public string TextTip
        {
            get { return mTextTip; }
            set
            {
                mTextTip = value ?? string.Empty;
                if (mToolTip == null)
                {
                    mToolTip = new ToolTip();
                }
                mToolTip.SetToolTip(this, mTextTip);
            }
        }

        /// <summary>
        /// Integer takes digits only; Single takes digits and one decimal point; PhoneNumber takes
        /// digits, '+' and '-'. Control keys (backspace, paste shortcuts) always pass.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                switch (mTextFormat)
                {
                    case tbTextFormat.Integer:
                        e.Handled = true;
                        break;
                    case tbTextFormat.Single:
                        e.Handled = e.KeyChar != '.' || Text.IndexOf('.') >= 0;
                        break;
                    case tbTextFormat.PhoneNumber:
                        e.Handled = e.KeyChar != '+' && e.KeyChar != '-';
                        break;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && mToolTip != null)
            {
                mToolTip.Dispose();
            }
        }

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
