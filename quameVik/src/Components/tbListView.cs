using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 列表视图：自绘选中项（Rectangle_FillColor 填充、Rectangle_LineColor 边框）；详细信息视图中
    /// 奇偶行交替使用 BackColor 和 RowList_ColorCombined，行间以 LineColor 画线（GridLines 时），
    /// 其余行的线为 RowList_LineColorCombined。
    /// </summary>
    public class tbListView : ListView
    {
        private Color mLineColor = Color.FromArgb(231, 232, 234);
        private Color mRectangleFillColor = Color.FromArgb(221, 224, 227);
        private Color mRectangleLineColor = Color.FromArgb(174, 177, 181);
        private Color mRowColorCombined = Color.FromArgb(241, 242, 244);
        private Color mRowLineColorCombined = Color.FromArgb(236, 237, 238);

        public tbListView()
        {
            this.OwnerDraw = true;
            this.DoubleBuffered = true;
        }

        public Color LineColor
        {
            get { return mLineColor; }
            set { mLineColor = value; Invalidate(); }
        }

        public Color Rectangle_FillColor
        {
            get { return mRectangleFillColor; }
            set { mRectangleFillColor = value; Invalidate(); }
        }

        public Color Rectangle_LineColor
        {
            get { return mRectangleLineColor; }
            set { mRectangleLineColor = value; Invalidate(); }
        }

        public Color RowList_ColorCombined
        {
            get { return mRowColorCombined; }
            set { mRowColorCombined = value; Invalidate(); }
        }

        public Color RowList_LineColorCombined
        {
            get { return mRowLineColorCombined; }
            set { mRowLineColorCombined = value; Invalidate(); }
        }

        /// <summary>
        /// 列表滚动过（滚动条或滚轮）时置为 true；缩略图加载据此从可见项重新开始，并自行清除
        /// </summary>
        public bool ScrollBar { get; set; }

        /// <summary>
        /// 加载序号：每次开始加载加 1，进行中的加载发现序号变了就停止
        /// </summary>
        public int ResponseIndex { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case 0x0114: //WM_HSCROLL
                case 0x0115: //WM_VSCROLL
                case 0x020A: //WM_MOUSEWHEEL
                    this.ScrollBar = true;
                    break;
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (this.View == View.Details)
            {
                return;
            }
            if (!e.Item.Selected)
            {
                e.DrawDefault = true;
                return;
            }
            DrawSelection(e.Graphics, e.Bounds);
            ImageList images = this.View == View.LargeIcon ? this.LargeImageList : this.SmallImageList;
            Rectangle textRect = e.Bounds;
            Image image = GetImage(e.Item, images);
            if (image != null)
            {
                if (this.View == View.LargeIcon)
                {
                    e.Graphics.DrawImage(image, e.Bounds.Left + (e.Bounds.Width - images.ImageSize.Width) / 2, e.Bounds.Top + 2, images.ImageSize.Width, images.ImageSize.Height);
                    textRect = Rectangle.FromLTRB(e.Bounds.Left, e.Bounds.Top + images.ImageSize.Height + 2, e.Bounds.Right, e.Bounds.Bottom);
                }
                else
                {
                    e.Graphics.DrawImage(image, e.Bounds.Left + 2, e.Bounds.Top + (e.Bounds.Height - images.ImageSize.Height) / 2, images.ImageSize.Width, images.ImageSize.Height);
                    textRect = Rectangle.FromLTRB(e.Bounds.Left + images.ImageSize.Width + 4, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
                }
            }
            TextFormatFlags flags = (this.View == View.LargeIcon ? TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak : TextFormatFlags.Left | TextFormatFlags.VerticalCenter) | TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(e.Graphics, e.Item.Text, e.Item.Font ?? this.Font, textRect, this.ForeColor, flags);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            Color back = e.ItemIndex % 2 == 0 ? this.BackColor : mRowColorCombined;
            e.Graphics.FillRectangle(GuiHelper.GetCacheBrush(back), e.Bounds);
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(GuiHelper.GetCacheBrush(mRectangleFillColor), e.Bounds);
            }
            e.Graphics.DrawLine(GuiHelper.GetCachePen(this.GridLines ? mLineColor : mRowLineColorCombined), e.Bounds.Left, e.Bounds.Bottom - 1, e.Bounds.Right, e.Bounds.Bottom - 1);
            Rectangle textRect = e.Bounds;
            if (e.ColumnIndex == 0)
            {
                Image image = GetImage(e.Item, this.SmallImageList);
                if (image != null)
                {
                    e.Graphics.DrawImage(image, e.Bounds.Left + 2, e.Bounds.Top + (e.Bounds.Height - this.SmallImageList.ImageSize.Height) / 2, this.SmallImageList.ImageSize.Width, this.SmallImageList.ImageSize.Height);
                    textRect = Rectangle.FromLTRB(e.Bounds.Left + this.SmallImageList.ImageSize.Width + 4, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
                }
            }
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, e.Item.Font ?? this.Font, textRect, this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        private void DrawSelection(Graphics g, Rectangle bounds)
        {
            Rectangle rect = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            g.FillRectangle(GuiHelper.GetCacheBrush(mRectangleFillColor), rect);
            g.DrawRectangle(GuiHelper.GetCachePen(mRectangleLineColor), rect);
        }

        private static Image GetImage(ListViewItem item, ImageList images)
        {
            if (images == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(item.ImageKey) && images.Images.ContainsKey(item.ImageKey))
            {
                return images.Images[item.ImageKey];
            }
            if (item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
            {
                return images.Images[item.ImageIndex];
            }
            return null;
        }
    }
}
