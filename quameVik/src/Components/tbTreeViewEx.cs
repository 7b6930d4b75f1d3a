using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 树视图：自绘（OwnerDrawAll）时节点图标取 ImageAdd 登记的图片（按节点的 ImageKey，选中时 SelectedImageKey），
    /// 没有登记时取 ImageList 中的图片。
    /// </summary>
    public class tbTreeViewEx : TreeView
    {
        private Dictionary<string, Image> mImages = new Dictionary<string, Image>();

        public tbTreeViewEx()
        {
            this.DoubleBuffered = true;
        }

        public void ImageAdd(string key, Image image)
        {
            mImages[key] = image;
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if (this.DrawMode != TreeViewDrawMode.OwnerDrawAll)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            Rectangle row = new Rectangle(0, e.Bounds.Top, this.ClientSize.Width, e.Bounds.Height);
            bool selected = (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected;
            e.Graphics.FillRectangle(GuiHelper.GetCacheBrush(selected ? SystemColors.Highlight : this.BackColor), row);
            int left = e.Node.Level * this.Indent + 4;
            string key = selected && !string.IsNullOrEmpty(e.Node.SelectedImageKey) ? e.Node.SelectedImageKey : e.Node.ImageKey;
            Image image = null;
            if (key != null && !mImages.TryGetValue(key, out image) && this.ImageList != null && this.ImageList.Images.ContainsKey(key))
            {
                image = this.ImageList.Images[key];
            }
            if (image != null)
            {
                int size = System.Math.Min(image.Height, row.Height - 2);
                e.Graphics.DrawImage(image, new Rectangle(left, row.Top + (row.Height - size) / 2, size, size));
                left += size + 4;
            }
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? this.Font, Rectangle.FromLTRB(left, row.Top, row.Right, row.Bottom), selected ? SystemColors.HighlightText : this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnDrawNode(e);
        }
    }
}
