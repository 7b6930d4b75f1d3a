/*
 * A user control that shows an "LV" label followed by the level icons for an experience value.
 * Setting tbGrade or tbGradeText, or resizing the control, reruns CalcLayout, which places the
 * label and the icon area. OnPaint then draws the label at textLocation and passes gradeRect and
 * the stored value to GradeHelper.DrawGradeImage.
 */
using quameVik.Components.My.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    public partial class tbGradeBar : UserControl
    {
        private Font textFont = new Font("微软雅黑", 10f);
        private Color textColor = Color.FromArgb(141, 141, 141);
        private string levelText = "LV";
        private Point textLocation = new Point(0, 0);
        private Rectangle gradeRect = new Rectangle(0, 0, 0, 0);
        private int grade = 0;
        private string gradeText = "";

        /// <summary>
        /// 设置/获取 当前经验值
        /// </summary>
        public int tbGrade
        {
            get
            {
                return this.grade;
            }
            set
            {
                this.grade = value;
                // Layout is refreshed before Invalidate so the repaint that follows uses the
                // current rectangles.
                this.CalcLayout();
                this.Invalidate();
            }
        }
        /// <summary>
        /// 设置/获取 经验标签文字
        /// </summary>
        public string tbGradeText
        {
            get
            {
                return this.gradeText;
            }
            set
            {
                this.gradeText = value;
                this.CalcLayout();
                this.Invalidate();
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The layout is recomputed here so the label stays vertically centred and the icon
            // area spans the new width.
            this.CalcLayout();
        }
        /// <summary>
        /// The level text sits at the left, vertically centred; the grade icons follow it in the
        /// rest of the control.
        /// </summary>
        private void CalcLayout()
        {
            Size textSize = TextRenderer.MeasureText(this.levelText, this.textFont);
            this.textLocation = new Point(0, (this.Height - textSize.Height) / 2);
            // The icon area starts where the measured label ends. Its width is clamped at 0, so a
            // control narrower than the label gives an empty rectangle rather than a negative
            // width. For example, a 100-pixel control with a 20-pixel label gives an area at x 20
            // that is 80 wide.
            this.gradeRect = new Rectangle(textSize.Width, 0, Math.Max(this.Width - textSize.Width, 0), this.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = (Graphics)e.Graphics;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // The label is drawn first and the icons go to its right. The raw experience value is
            // passed on, and DrawGradeImage derives the crowns and fractional icons from it.
            TextRenderer.DrawText(graphics, this.levelText, this.textFont, this.textLocation, this.textColor, this.BackColor, TextFormatFlags.Default);
            GradeHelper.DrawGradeImage(graphics, this.gradeRect, this.grade, Resources.login_sun, Resources.login_sun, Resources.login_moon, Resources.login_star);
        }
    }
}
