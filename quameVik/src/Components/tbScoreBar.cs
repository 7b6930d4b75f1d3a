/*
 * A user control that draws an experience progress bar in three layers. A background image covers
 * the whole control, a foreground image's width shows progress within the current level, and
 * centred text gives the score against the next level's threshold. Setting tbScore or resizing
 * calls CalcLayout, which derives the level, the fraction and the bar rectangle through
 * GradeHelper. OnPaint only draws from those cached fields, and setting either image only repaints
 * because the layout does not depend on them.
 */
using quameVik;
using quameVik.Components;
using quameVik.Components.My.Resources;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace quameVik.Components
{
    public partial class tbScoreBar : UserControl
    {
        //当前经验值
        private int score = 0;

        //进度条背景图
        private Image barBgImage = null;
        //进度条前景图
        private Image barImage = null;
        //当前进度占总进度百分比
        private float percent = 0f;
        //当前等级
        private int grade = 0;
        //进度条绘制位置
        private Rectangle barRect = new Rectangle(0, 0, 0, 0);
        //进度条文字样式
        private Font textFont = new Font("微软雅黑", 8f);
        //进度条文字颜色
        private Color textColor = Color.FromArgb(0xbb, 0xba, 0xbd);
        //进度条文字
        private string text = "";
        //进度条文字位置
        private Point textLocation = new Point(0, 0);
        //分段进度条
        private tbSplitStructure barBgSplit = new tbSplitStructure();
        /// <summary>
        /// These split settings go with the foreground image to GuiHelper.DrawImage. Only their
        /// string form is exposed, through tbSplitBar.
        /// </summary>
        private tbSplitStructure barSplit = new tbSplitStructure();

        public int tbScore
        {
            get
            {
                return this.score;
            }
            set
            {
                // Layout is recalculated before Invalidate because OnPaint reads grade, percent,
                // barRect and text from fields rather than recomputing them.
                this.score = value;
                this.CalcLayout();
                this.Invalidate();
            }
        }
        /// <summary>
        /// 进度条 背景图片
        /// </summary>
        public Image tbBarBg
        {
            get
            {
                return this.barBgImage;
            }
            set
            {
                this.barBgImage = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 进度条 背景分段图
        /// </summary>
        public string tbSplitBarBg
        {
            get
            {
                return this.barBgSplit.GetString;
            }
        }
        /// <summary>
        /// 进度条前景图
        /// </summary>
        public Image tbBar
        {
            get
            {
                return this.barImage;
            }
            set
            {
                this.barImage = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 进度条 分段图
        /// </summary>
        public string tbSplitBar
        {
            get
            {
                return this.barSplit.GetString;
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            int width = this.Width;
            int height = this.Height;
            // The width is held at a minimum of 5 pixels. Assigning base.Size raises a resize
            // again, but the width then passes the check, so it stops after one extra call.
            if (width < 5)
            {
                width = 5;
            }
            if (this.Width != width)
            {
                base.Size = new Size(width, height);
            }
            this.CalcLayout();
        }
        /// <summary>
        /// The foreground bar covers the share of the client width the score has reached within
        /// its level; the text shows the score against the next level's threshold.
        /// </summary>
        private void CalcLayout()
        {
            this.grade = (int)Math.Floor(GradeHelper.CacGrade(this.score));
            this.percent = GradeHelper.GetPersent(this.score);
            // percent is clamped to 0..1 so the bar never extends past the control. A 200-pixel
            // control with score 85 has percent 0.5 and a 100-pixel bar, while score 0 gives a
            // 0-pixel bar.
            this.barRect = new Rectangle(0, 0, (int)Math.Round(this.Width * Math.Min(Math.Max(this.percent, 0f), 1f)), this.Height);
            // The text shows the score against the threshold of the level after the current one:
            // score 85 shows "85/120" and score 0 shows "0/50".
            this.text = string.Format("{0}/{1}", this.score, GradeHelper.GetScore(this.grade + 1));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = (Graphics)e.Graphics;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // The layers are drawn as background, then foreground, then text, so each one paints
            // over the previous one.
            GuiHelper.DrawImage(graphics, base.ClientRectangle, this.barBgSplit, this.barBgImage);
            GuiHelper.DrawImage(graphics, this.barRect, this.barSplit, this.barImage);
            TextRenderer.DrawText(graphics, this.text, this.textFont, this.ClientRectangle, this.textColor, this.BackColor, GuiHelper.CreateTextFormatFlags(ContentAlignment.MiddleCenter));
        }
    }
}
