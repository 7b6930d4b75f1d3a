using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    public partial class tbBase
    {
        /// <summary>
        /// 鼠标移动：未按下时按位置设置指针和将要进行的动作；按下后以虚线框跟随移动或调整大小，
        /// 松开时（OnMouseUp）窗体取虚线框的位置和大小。
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!mIsMouseDown)
            {
                mMouseAction = MouseAction.None;
                SetFormCursorAndAction(e.Location);
                return;
            }
            if (mMouseAction == MouseAction.None || this.Parent != null)
            {
                return;
            }
            if (mStartRect.IsEmpty)
            {
                mStartRect = this.Bounds;
            }
            else
            {
                ControlPaint.DrawReversibleFrame(mStartRect, ControlPaint.ContrastControlDark, FrameStyle.Dashed);
            }
            if (mMouseAction == MouseAction.FormMove)
            {
                mStartRect.Offset(e.X - mStartPoint.X, e.Y - mStartPoint.Y);
                mStartPoint = e.Location;
            }
            else
            {
                CalculateNewRect(e.Location);
            }
            ControlPaint.DrawReversibleFrame(mStartRect, ControlPaint.ContrastControlDark, FrameStyle.Dashed);
        }

        /// <summary>
        /// 窗体调整大小后的最小尺寸：与 AdjustPosition 相同，860 x 635，但不超过主屏幕的工作区。
        /// </summary>
        private Rectangle LimitRect(Rectangle rect)
        {
            Rectangle scRect = Screen.PrimaryScreen.WorkingArea;
            Size minSize = new Size(Math.Min(860, scRect.Width), Math.Min(635, scRect.Height));
            if (rect.Width < minSize.Width)
            {
                rect.Width = minSize.Width;
            }
            if (rect.Height < minSize.Height)
            {
                rect.Height = minSize.Height;
            }
            return rect;
        }
    }
}
