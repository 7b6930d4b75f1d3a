/*
 * Gives a form with no title bar a way to be moved and resized with the mouse. For a borderless
 * form, WndProc answers the hit-test message through HandleFormResizeMessages: interior points
 * report the caption, so Windows drags the window itself, and edge bands report the client area,
 * so they reach the mouse handlers. SetFormCursorAndAction sorts a client point into one of nine
 * zones and picks a cursor and an action. CalculateNewRect adds pointer deltas into mStartRect,
 * using AdjustPosition to keep a minimum size. OnMouseUp then applies mStartRect to Location and
 * Size and raises UserResizeFormEvent after a resize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
    /// <summary>
    /// 无标题栏、可通过鼠标移动和调整大小的窗体
    /// </summary>
    public partial class tbBase : Form
    {

        protected bool m_CanBeMove = true;
        protected bool m_CanResize = false;

        /// <summary>
        /// Widths in pixels of the edge bands that count as resize handles: 6 at the left and right
        /// edges, 5 at the top and bottom.
        /// </summary>
        protected int mDiffW = 6;
        protected int mDiffH = 5;
        private bool mTracking = false;
        /// <summary>
        /// The pointer position, in client coordinates, from the last mouse-down or the last
        /// CalculateNewRect call; deltas are measured from it.
        /// </summary>
        private Point mStartPoint = Point.Empty;
        private bool mIsMouseDown = false;
        /// <summary>
        /// Which edge or corner is under the pointer, and whether a drag moves or resizes the form.
        /// Both are set together by SetFormCursorAndAction and cleared together on mouse-up or
        /// leave.
        /// </summary>
        private MouseAction mMouseAction = MouseAction.None;
        private MouseLoaction mMouseLocation = MouseLoaction.None;
        /// <summary>
        /// The pending bounds of the drag outline; Empty means no outline is pending, and OnMouseUp
        /// checks this before it applies anything.
        /// </summary>
        private Rectangle mStartRect = Rectangle.Empty;
        private Rectangle mEndRect = Rectangle.Empty;

        /// <summary>
        /// 窗体大小改变事件处理程序
        /// </summary>
        private EventHandler UserResizeFormEventEvent;

        /// <summary>
        /// 窗体大小改变时产生的事件
        /// </summary>
        public event EventHandler UserResizeFormEvent
        {
            // Synchronized locks on the instance, so concurrent add and remove calls can't lose
            // each other's delegate when they combine into the backing field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                UserResizeFormEventEvent = (EventHandler)System.Delegate.Combine(UserResizeFormEventEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                UserResizeFormEventEvent = (EventHandler)System.Delegate.Remove(UserResizeFormEventEvent, value);
            }
        }

        /// <summary>
        /// 窗体在无边框的样式时，是否可以通过鼠标移动
        /// </summary>
        [System.ComponentModel.Description("窗体在无边框的样式时，是否可以通过鼠标移动")]
        public virtual bool CanbeMove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_CanBeMove;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_CanBeMove = value;
            }
        }
        /// <summary>
        /// 窗体能否通过鼠标调整大小
        /// </summary>
        public virtual bool CanResize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_CanResize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_CanResize = value;
            }
        }
        /// <summary>
        /// 鼠标按下事件处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Start points are recorded only when moving is allowed, so while CanbeMove is false
            // neither a move nor a resize gets a starting point.
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (m_CanBeMove)
                {
                    mIsMouseDown = true;
                    mStartPoint = e.Location;
                }
            }
        }
        /// <summary>
        /// 鼠标放开事件处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // A reversible frame drawn a second time at the same rectangle cancels the first, so
            // this removes the dashed outline at mStartRect before the form takes those bounds.
            mIsMouseDown = false;
            if ((!mStartRect.IsEmpty))
            {
                ControlPaint.DrawReversibleFrame(mStartRect, System.Windows.Forms.ControlPaint.ContrastControlDark, System.Windows.Forms.FrameStyle.Dashed);
                if (mMouseAction == MouseAction.FormMove)
                {
                    Location = mStartRect.Location;
                }
                else if (mMouseAction == MouseAction.FormResize)
                {
                    Location = mStartRect.Location;
                    Size = mStartRect.Size;
                    // Copying the delegate before the null check means a handler removed between
                    // the check and the call can't cause a null invocation.
                    EventHandler handler = UserResizeFormEventEvent;
                    if (handler != null)
                        handler(this, new EventArgs());
                }
                // Clearing the rectangle keeps a later mouse-up without a drag from reapplying
                // these bounds or drawing the frame again.
                mStartRect = Rectangle.Empty;
            }
            mMouseAction = MouseAction.None;
            mMouseLocation = MouseLoaction.None;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 鼠标离开窗体事件处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Only the action and the cursor are reset here; mStartRect and mIsMouseDown keep
            // their values until the next mouse-up.
            if (mMouseAction != MouseAction.None)
            {
                mMouseAction = MouseAction.None;
                mMouseLocation = MouseLoaction.None;
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// 根据窗体的最小尺寸限制鼠标的位置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point AdjustPosition(Point pt)
        {
            Rectangle scRect;
            Size scSize;
            Point newPnt, startPnt;

            // The minimum form size is 860x635, shrunk on each axis to fit the primary screen's
            // working area. For example, a 1024x600 working area gives 860x600, and an 800x600 one
            // gives 800x600.
            scSize = new Size(860, 635);
            newPnt = Point.Empty;
            startPnt = new Point(pt.X, pt.Y);

            scRect = Screen.PrimaryScreen.WorkingArea;
            if (scRect.Width < scSize.Width)
            {
                if (scRect.Height < scSize.Height)
                {
                    scSize = scRect.Size;
                }
                else
                {
                    scSize = new Size(scRect.Width, scSize.Height);
                }
            }
            else if (scRect.Height < scSize.Height)
            {
                scSize = new Size(scSize.Width, scRect.Height);
            }

            // Clamps the pointer so the dragged edge can't pass the point where the form would
            // fall below the minimum size. For a 1000-wide form, the left edge gives newPnt.X =
            // 140, so a pointer at X 200 becomes 140 and the form stays 860 wide. Points on the
            // right edge below 860 are raised to 860.
            switch (mMouseLocation)
            {
                case MouseLoaction.TopLeft:
                    newPnt.X = (Width - scSize.Width);
                    newPnt.Y = (Height - scSize.Height);
                    if (startPnt.X > newPnt.X)
                    {
                        startPnt.X = newPnt.X;
                    }
                    if (startPnt.Y > newPnt.Y)
                    {
                        startPnt.Y = newPnt.Y;
                    }
                    break;
                case MouseLoaction.Top:
                    newPnt.Y = (Height - scSize.Height);
                    if (startPnt.Y > newPnt.Y)
                    {
                        startPnt.Y = newPnt.Y;
                    }
                    break;
                case MouseLoaction.TopRight:
                    newPnt.X = scSize.Width;
                    newPnt.Y = (Height - scSize.Height);
                    if (startPnt.X < newPnt.X)
                    {
                        startPnt.X = newPnt.X;
                    }
                    if (startPnt.Y > newPnt.Y)
                    {
                        startPnt.Y = newPnt.Y;
                    }
                    break;
                case MouseLoaction.Left:
                    newPnt.X = (Width - scSize.Width);
                    if (startPnt.X > newPnt.X)
                    {
                        startPnt.X = newPnt.X;
                    }
                    break;
                // Moving the whole form needs no size limit, so the point is returned unchanged.
                case MouseLoaction.Center:
                    break;
                case MouseLoaction.Right:
                    newPnt.X = scSize.Width;
                    if (startPnt.X < newPnt.X)
                    {
                        startPnt.X = newPnt.X;
                    }
                    break;
                case MouseLoaction.BottomLeft:
                    newPnt.X = (Width - scSize.Width);
                    newPnt.Y = scSize.Height;
                    if (startPnt.X > newPnt.X)
                    {
                        startPnt.X = newPnt.X;
                    }
                    if (startPnt.Y < newPnt.Y)
                    {
                        startPnt.Y = newPnt.Y;
                    }
                    break;
                case MouseLoaction.Bottom:
                    newPnt.Y = scSize.Height;
                    if (startPnt.Y < newPnt.Y)
                    {
                        startPnt.Y = newPnt.Y;
                    }
                    break;
                case MouseLoaction.BottomRight:
                    newPnt.X = scSize.Width;
                    newPnt.Y = scSize.Height;
                    if (startPnt.X < newPnt.X)
                    {
                        startPnt.X = newPnt.X;
                    }
                    if (startPnt.Y < newPnt.Y)
                    {
                        startPnt.Y = newPnt.Y;
                    }
                    break;
                default:
                    break;
            }
            return startPnt;
        }

        /// <summary>
        /// 计算新的窗体的大小和位置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateNewRect(Point pt)
        {
            int dirX, dirY;

            // The deltas are taken from the previous pointer position after clamping, so each call
            // resizes in steps instead of measuring from the first press.
            pt = AdjustPosition(pt);
            dirX = (pt.X - mStartPoint.X);
            dirY = (pt.Y - mStartPoint.Y);
            switch (mMouseLocation)
            {
                // On a top or left edge, the origin moves by the delta and the size shrinks by the
                // same amount, so the opposite edge stays put. For example, previous (3,3) and
                // pointer (-7,13) give dirX -10 and dirY 10, so X drops by 10, Width grows by 10,
                // Y rises by 10 and Height shrinks by 10.
                case MouseLoaction.TopLeft:
                    mStartRect.X += dirX;
                    mStartRect.Y += dirY;
                    mStartRect.Width -= dirX;
                    mStartRect.Height -= dirY;
                    break;
                case MouseLoaction.Top:
                    mStartRect.Y += dirY;
                    mStartRect.Height -= dirY;
                    break;
                case MouseLoaction.TopRight:
                    mStartRect.Y += dirY;
                    mStartRect.Width += dirX;
                    mStartRect.Height -= dirY;
                    break;
                case MouseLoaction.Left:
                    mStartRect.X += dirX;
                    mStartRect.Width -= dirX;
                    break;
                case MouseLoaction.Center:
                    break;
                case MouseLoaction.Right:
                    mStartRect.Width += dirX;
                    break;
                case MouseLoaction.BottomLeft:
                    mStartRect.X += dirX;
                    mStartRect.Width -= dirX;
                    mStartRect.Height += dirY;
                    break;
                case MouseLoaction.Bottom:
                    mStartRect.Height += dirY;
                    break;
                case MouseLoaction.BottomRight:
                    mStartRect.Width += dirX;
                    mStartRect.Height += dirY;
                    break;
                default:
                    break;
            }
            // The clamped point becomes the new reference, and the rectangle is then passed
            // through LimitRect before it is kept.
            mStartPoint = pt;
            mStartRect = LimitRect(mStartRect);
        }
        /// <summary>
        /// 设置窗体的鼠标指针
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFormCursorAndAction(Point pt)
        {
            // With resizing on, the horizontal band is tested first and the vertical band second,
            // so corners win over edges. For a 400x300 form, the point (398,2) has X above 394 and
            // Y below 5, which gives TopRight with the NE-SW cursor.
            if (m_CanResize)
            {
                if (pt.X < mDiffW)
                {
                    if (pt.Y < mDiffH)
                    {
                        this.Cursor = Cursors.SizeNWSE;
                        mMouseLocation = MouseLoaction.TopLeft;
                        mMouseAction = MouseAction.FormResize;
                    }
                    else if (pt.Y > (Height - mDiffH))
                    {
                        this.Cursor = Cursors.SizeNESW;
                        mMouseLocation = MouseLoaction.BottomLeft;
                        mMouseAction = MouseAction.FormResize;
                    }
                    else
                    {
                        this.Cursor = Cursors.SizeWE;
                        mMouseLocation = MouseLoaction.Left;
                        mMouseAction = MouseAction.FormResize;
                    }
                }
                else if (pt.X > (Width - mDiffW))
                {
                    if (pt.Y < mDiffH)
                    {
                        Cursor = Cursors.SizeNESW;
                        mMouseLocation = MouseLoaction.TopRight;
                        mMouseAction = MouseAction.FormResize;
                    }
                    else if (pt.Y > (Height - mDiffH))
                    {
                        Cursor = Cursors.SizeNWSE;
                        mMouseLocation = MouseLoaction.BottomRight;
                        mMouseAction = MouseAction.FormResize;
                    }
                    else
                    {
                        Cursor = Cursors.SizeWE;
                        mMouseLocation = MouseLoaction.Right;
                        mMouseAction = MouseAction.FormResize;
                    }
                }
                else
                {
                    if (pt.Y < mDiffH)
                    {
                        Cursor = Cursors.SizeNS;
                        mMouseLocation = MouseLoaction.Top;
                        mMouseAction = MouseAction.FormResize;
                    }
                    else if (pt.Y > (Height - mDiffH))
                    {
                        Cursor = Cursors.SizeNS;
                        mMouseLocation = MouseLoaction.Bottom;
                        mMouseAction = MouseAction.FormResize;
                    }
                    else if (m_CanBeMove)
                    {
                        Cursor = Cursors.Default;
                        mMouseLocation = MouseLoaction.Center;
                        mMouseAction = MouseAction.FormMove;
                    }
                }
            }
            else if (m_CanBeMove)
            {
                Cursor = Cursors.Hand;
                mMouseLocation = MouseLoaction.Center;
                mMouseAction = MouseAction.FormMove;
            }
        }
        /// <summary>
        /// 截获消息，处理无边框窗体的移动和调整大小
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // 0x84 is WM_NCHITTEST. Forms that have a border keep the default hit-testing;
                // borderless ones answer it themselves.
                case 0x84:
                    if (this.FormBorderStyle != FormBorderStyle.None)
                    {
                        base.WndProc(ref m);
                    }
                    else
                    {
                        HandleFormResizeMessages(ref m);
                    }
                    break;
                // 0xA3 is WM_NCLBUTTONDBLCLK. It is passed on only when resizing is allowed, so a
                // double-click on the area reported as caption can't maximize or restore a form
                // that must keep its size.
                case 0xA3:
                    if (CanResize)
                    {
                        base.WndProc(ref m);
                    }
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        /// <summary>
        /// 无边框窗体，调整窗体大小，处理不能调整大小的策略
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFormResizeMessages(ref Message m)
        {
            Point pt;
            Rectangle scBounds;

            IntPtr i = m.LParam;
            // LParam holds the screen coordinates of the pointer, with x in the low word and y in
            // the high word.
            int intParam = unchecked((int)i.ToInt64());
            pt = new Point(Conversions.ToInteger(NativeMethods.GetLOWORD(intParam)), Conversions.ToInteger(NativeMethods.GetHIWORD(intParam)));
            scBounds = Screen.FromControl(this).Bounds;
            // When the form's screen has a negative origin, as on a monitor left of or above the
            // primary one, the current cursor position is used instead of the words from LParam.
            if (scBounds.X < 0 || scBounds.Y < 0)
            {
                pt = Cursor.Position;
            }
            pt = this.PointToClient(pt);

            // Result 1 is HTCLIENT, so Windows treats the point as client area; if moving is off,
            // the whole form answers this way and nothing drags it.
            if (!m_CanBeMove)
            {
                m.Result = new IntPtr(1);
                return;
            }
            if (m_CanResize)
            {
                // Points in the edge bands count as client area, so the form's own mouse handlers
                // get them for resizing instead of the system.
                if (pt.X < mDiffW || pt.X > (Width - mDiffW) || pt.Y < mDiffH || pt.Y > (Height - mDiffH))
                {
                    m.Result = new IntPtr(1);
                    return;
                }
            }
            // Result 2 is HTCAPTION, so Windows drags the window itself when the user holds the
            // mouse inside the edge bands.
            m.Result = new IntPtr(2);
        }

        /// <summary>
        /// 记录窗口的跟踪状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IsTopMostWindowMsgs(ref Message m)
        {
            IntPtr b;

            b = m.WParam;
            // The tracking flag is true only when WParam is exactly 1; any other value clears it.
            // The message is then answered with NativeMethods.True.
            if (b.ToInt32() == 1)
            {
                mTracking = true;
            }
            else
            {
                mTracking = false;
            }
            m.Result = NativeMethods.True;
        }
    }
}
