/*
 * Draws a list of toolbar buttons directly onto the panel and handles their mouse interaction
 * itself. Two fields carry the interaction state: the hovered button is set by OnMouseMove, and
 * the pressed button is set by OnMouseDown. Both are cleared by OnMouseUp or OnMouseLeave, and
 * each of these handlers invalidates the panel. OnPaint reads the two fields to choose each
 * button's background image, icon image and state. Releasing the mouse over a visible, enabled
 * button calls that button's MouseDown().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace quameVik.Components
{
    /// <summary>
    /// 工具栏显示类
    /// </summary>
    public class tbToolBarPanel : tbPanel
    {
        #region 屬性定義

        /// <summary>
        /// Button under the pointer; only visible, enabled, non-ReadOnly buttons can become
        /// current, because OnMouseMove skips the rest.
        /// </summary>
        private tbToolBarButton currentButton = null;
        /// <summary>
        /// Button pressed but not yet released; OnMouseDown hit-tests every button in the list to
        /// set it.
        /// </summary>
        private tbToolBarButton mouseDownButton = null;
        /// <summary>
        /// Shared by all buttons and disposed together with the panel.
        /// </summary>
        private ToolTip tooltip = new ToolTip();

        private List<tbToolBarButton> toolButton = new List<tbToolBarButton>();
        /// <summary>
        /// 工具栏按钮
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public List<tbToolBarButton> ToolButtons
        {
            get { return toolButton; }
            // Replacing the list does not repaint; the new list is used from the next paint or
            // mouse event.
            set { toolButton = value; }
        }

        #endregion

        #region 重写OnPaint方法 OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            // When DebugQuit returns true, nothing is painted, not even the base panel.
            if (Debugger.DebugQuit(2364))
            {
                return;
            }

            base.OnPaint(e);
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            MouseStates state;
            MouseStates iconState;
            foreach (tbToolBarButton button in this.ToolButtons)
            {
                if (!button.Visible)
                {
                    continue;
                }

                // Buttons that are neither hovered nor pressed are drawn in the MouseLeave state.
                state = MouseStates.MouseLeave;
                iconState = MouseStates.MouseLeave;
                Image backgroundImage = button.tbBackgroundImage;
                Image iconImage = button.tbIconImage;

                //处理鼠标状态
                if (mouseDownButton != null && mouseDownButton == button)
                {
                    state = MouseStates.MouseDown;
                    iconState = MouseStates.MouseDown;
                }
                else if (currentButton != null && currentButton == button)
                {
                    state = MouseStates.MouseHover;
                    // A hovered button keeps the MouseDown icon state unless it has its own
                    // tbIconMouseHover image, which switches it to MouseHover.
                    iconState = MouseStates.MouseDown;
                }

                //绘制背景
                switch (state)
                {
                    // A state-specific image, when set, replaces the default background or icon;
                    // when none is set, the defaults are drawn with the state chosen above.
                    case MouseStates.MouseLeave:
                        if (button.tbImageMouseLeave != null)
                            backgroundImage = button.tbImageMouseLeave;
                        if (button.tbIconMouseLeave != null)
                        {
                            iconState = MouseStates.MouseLeave;
                            iconImage = button.tbIconMouseLeave;
                        }
                        break;

                    case MouseStates.MouseHover:
                        if (button.tbImageMouseHover != null)
                            backgroundImage = button.tbImageMouseHover;
                        if (button.tbIconMouseHover != null)
                        {
                            iconState = MouseStates.MouseHover;
                            iconImage = button.tbIconMouseHover;
                        }
                        break;

                    case MouseStates.MouseDown:
                        if (button.tbImageMouseDown != null)
                            backgroundImage = button.tbImageMouseDown;
                        if (button.tbIconMouseDown != null)
                        {
                            iconState = MouseStates.MouseDown;
                            iconImage = button.tbIconMouseDown;
                        }
                        break;

                }
                //背景
                GuiHelper.DrawImage(e.Graphics, button.ClientRectangle, tbSplitStructure.Empty, backgroundImage, button.Enabled, state, button.tbBackgroundImageState);
                // Icon and text are laid out left to right from the button's own left edge.
                int left = button.Location.X;
                Point p = button.Location;
                int top = p.Y;

                int leftDis = 3;

                //绘制图标
                if (iconImage != null)
                {
                    // The drawn icon width is the image width divided by the integer value of
                    // tbIconImageState; for example, 64 / 4 = 16.
                    int width = iconImage.Width / (int)button.tbIconImageState;
                    left += leftDis;
                    // The icon is centred against the panel's height, not the button's, then
                    // raised by 1 px; a 30 px panel with a 16 px icon gives top + 6.
                    Rectangle iconRect = new Rectangle(left, top + (Height - iconImage.Height) / 2 - 1, width, iconImage.Height);
                    GuiHelper.DrawImage(e.Graphics, iconRect, tbSplitStructure.Empty, iconImage, button.Enabled, iconState, button.tbIconImageState);

                    // Moves past the icon so the text starts after it.
                    left += width;
                }
                //绘制文字
                if (button.tbText.Length > 0)
                {
                    int space = 3;
                    // Text begins 3 px after the icon. For a button at X 10 with a 16 px icon, the
                    // icon sits at 13 and the text at 32; without an icon, the text sits at 13.
                    left += space;
                    // The text rectangle is exactly as wide as the measured text and as tall as
                    // the button.
                    Rectangle textRect = new Rectangle(left, top, TextRenderer.MeasureText(button.tbText, button.Font).Width, button.ClientRectangle.Height);
                    GuiHelper.DrawText(e.Graphics, button.tbText, button.Font, textRect, button.ForeColor, Color.Transparent, button.tbTextAlign);
                }
            }
        }
        #endregion

        #region OnDispose方法
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Disposes the tooltip together with the panel.
            tooltip.Dispose();
        }
        #endregion
        #region 重写鼠标处理函数
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // When DebugQuit returns true, hover tracking and the cursor are left untouched.
            if (Debugger.DebugQuit(2368))
            {
                return;
            }

            base.OnMouseMove(e);
            bool entered = false;
            bool changed = false;
            // The first matching button wins, because the loop breaks on a hit.
            foreach (tbToolBarButton button in ToolButtons)
            {
                if (!button.Visible)
                {
                    continue;
                }
                if (button.ReadOnly || !button.Enabled)
                {
                    continue;
                }
                Rectangle r = button.ClientRectangle;
                if (r.Contains(e.Location))
                {
                    entered = true;
                    // The tooltip is shown only when the hovered button changes, not on every move
                    // within it.
                    if (currentButton != button)
                    {
                        changed = true;
                        currentButton = button;
                        //提示鼠标位置小偏移
                        if (ToolButtons.Count != 2)
                        {
                            Point location = Point.Empty;
                            if (Width < Height)
                            {
                                // On a panel taller than wide, the tip appears 20 px above the
                                // button.
                                location = new Point(button.Location.X, button.Location.Y - 20);
                            }
                            else
                            {
                                // Otherwise the tip appears at the button's right edge, vertically
                                // centred; a 24x24 button at (40,0) gives (64,12).
                                location = new Point(button.Location.X + button.Size.Width, (int)Math.Round(button.Location.Y + button.Size.Height / 2.0));
                            }
                            tooltip.Show(button.tbToolTip, this, location.X, location.Y, 1500);
                        }
                        else
                        {
                            tooltip.SetToolTip(this, button.tbToolTip);
                        }
                    }
                    break;
                }
            }

            if (entered)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                // Moving off every button clears the hover state, which counts as a change only if
                // a button was hovered.
                Cursor = Cursors.Default;
                if (currentButton != null)
                {
                    changed = true;
                    currentButton = null;
                }
            }

            if (changed)
            {
                // Repaints only on a change, so moving within one button causes no redraw.
                this.Invalidate();
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            bool pressed = false;
            // Unlike the other handlers, this hit test does not skip hidden or disabled buttons.
            foreach (tbToolBarButton button in toolButton)
            {
                Rectangle r = button.ClientRectangle;
                if (r.Contains(e.Location))
                {
                    pressed = true;
                    this.mouseDownButton = button;
                    break;
                }
            }
            if (pressed)
            {
                Invalidate();
            }
            else
            {
                // A press outside every button clears the pressed state without repainting.
                this.mouseDownButton = null;
            }

        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The button under the release point gets MouseDown(), even if it differs from the
            // button that was pressed.
            foreach (tbToolBarButton button in this.ToolButtons)
            {
                //退出此次循环
                if (!button.Visible || (!button.Enabled))
                {
                    continue;
                }

                Rectangle r = button.ClientRectangle;
                if (r.Contains(e.Location))
                {

                    button.MouseDown();
                    break;
                }
            }

            // Releasing always ends the press, and repaints only if a button had been drawn as
            // pressed.
            if (mouseDownButton != null)
            {
                mouseDownButton = null;
                Invalidate();
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the panel clears hover and press together, so no button stays highlighted.
            if (mouseDownButton != null || currentButton != null)
            {
                mouseDownButton = null;
                currentButton = null;
                this.Invalidate();
            }
        }

        #endregion


    }
}
