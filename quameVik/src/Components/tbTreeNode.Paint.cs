using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    public partial class tbTreeNode
    {
        /// <summary>
        /// 绘制节点：图标、文本（标签用 LabelFont，可带阴影）、右侧依次为同步动画、状态图、进度条、计数器。
        /// 加减号按钮和排出按钮是子控件，自己绘制。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (this.TreeView != null)
            {
                this.mTextLeft = this.Padding.Left + System.Math.Max(this.Level, 0) * this.TreeView.Indent;
            }
            Rectangle textRect = this.GetTextRectangle();
            int right = textRect.Right;

            if (this.NodeIcon != null)
            {
                int iconWidth = this.NodeIcon.Width / (int)this.NodeIconState;
                Rectangle iconRect = new Rectangle(textRect.Left - iconWidth, (this.Height - this.NodeIcon.Height) / 2, iconWidth, this.NodeIcon.Height);
                GuiHelper.DrawImage(g, iconRect, tbSplitStructure.Empty, this.NodeIcon, this.Enabled, this.IsSelected ? MouseStates.MouseHover : MouseStates.MouseLeave, this.NodeIconState);
            }

            if (this.IsLabel)
            {
                if (this.Shadow)
                {
                    Rectangle shadowRect = textRect;
                    shadowRect.Offset(this.ShadowOffset);
                    GuiHelper.DrawText(g, this.NodeText, this.LabelFont, shadowRect, this.ShadowColor, Color.Transparent, ContentAlignment.MiddleLeft);
                }
                GuiHelper.DrawText(g, this.NodeText, this.LabelFont, textRect, this.ForeColor, Color.Transparent, ContentAlignment.MiddleLeft);
            }
            else
            {
                if (this.IsSelected && !this.NodeTextShadow.IsEmpty)
                {
                    Rectangle shadowRect = textRect;
                    shadowRect.Offset(0, 1);
                    GuiHelper.DrawText(g, this.NodeText, this.Font, shadowRect, this.NodeTextShadow, Color.Transparent, ContentAlignment.MiddleLeft);
                }
                GuiHelper.DrawText(g, this.NodeText, this.Font, textRect, this.ForeColor, Color.Transparent, ContentAlignment.MiddleLeft);
            }

            if (this.InSync && this.NodeInSyncImage != null && this.NodeInSyncImageCount > 0)
            {
                int frameWidth = this.NodeInSyncImage.Width / this.NodeInSyncImageCount;
                right += 3;
                this.mInSyncRect = new Rectangle(right, (this.Height - this.NodeInSyncImage.Height) / 2, frameWidth, this.NodeInSyncImage.Height);
                g.DrawImage(this.NodeInSyncImage, this.mInSyncRect, new Rectangle(frameWidth * this.mInSyncFrameIndex, 0, frameWidth, this.NodeInSyncImage.Height), GraphicsUnit.Pixel);
                right += frameWidth;
            }
            if (this.NodeStateImage != null)
            {
                right += 3;
                g.DrawImage(this.NodeStateImage, right, (this.Height - this.NodeStateImage.Height) / 2, this.NodeStateImage.Width, this.NodeStateImage.Height);
                right += this.NodeStateImage.Width;
            }
            if (this.ProgressValue > -1 && this.ProgressValue <= 100)
            {
                right += 3;
                Rectangle barRect = new Rectangle(right, (this.Height - this.mProgressHeight) / 2, this.mProgressWidth, this.mProgressHeight);
                g.FillRectangle(GuiHelper.GetCacheBrush(Color.FromArgb(220, 220, 220)), barRect);
                g.FillRectangle(GuiHelper.GetCacheBrush(Color.FromArgb(80, 150, 230)), new Rectangle(barRect.X, barRect.Y, barRect.Width * this.ProgressValue / 100, barRect.Height));
                right += this.mProgressWidth;
            }
            if (this.NodeCountNumber != null && this.NodeCountNumber.Trim().Length > 0)
            {
                Size countSize = TextRenderer.MeasureText(g, this.NodeCountNumber, this.mNormalFont, Size.Empty, TextFormatFlags.NoPadding);
                right += 3;
                Rectangle countRect = new Rectangle(right, (this.Height - countSize.Height) / 2 - 1, countSize.Width + 6, countSize.Height + 2);
                GuiHelper.DrawImage(g, countRect, new tbSplitStructure(countRect.Height / 2, 0, countRect.Height / 2, 0), this.NodeCountBackground, true, this.IsSelected ? MouseStates.MouseHover : MouseStates.MouseLeave, ImageState.TwoState, ImageLayout.Vertical);
                GuiHelper.DrawText(g, this.NodeCountNumber, this.mNormalFont, countRect, this.ForeColor, Color.Transparent, ContentAlignment.MiddleCenter);
            }
        }
    }
}
