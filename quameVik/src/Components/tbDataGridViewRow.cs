using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// tbDataGridView 的行。分组视图中分组标题行（isGroup）跨整行绘制 GroupText 和表格的 GroupClickText，
    /// Rows 为该组的数据行；数据行的 Group 指向所属的标题行（标题行的 Group 指向自己）。
    /// </summary>
    public class tbDataGridViewRow : DataGridViewRow
    {
        public bool isGroup;
        private string mGroupText = string.Empty;
        private tbDataGridViewRow mGroup;
        private List<tbDataGridViewRow> mRows = new List<tbDataGridViewRow>();
        private bool mMouseHover;
        private Rectangle mGroupClickRect = Rectangle.Empty;

        public tbDataGridViewRow()
        {
        }

        public tbDataGridViewRow(bool isGroup, string groupText)
        {
            this.isGroup = isGroup;
            GroupText = groupText;
        }

        public string GroupText
        {
            get { return mGroupText; }
            set { mGroupText = value ?? string.Empty; }
        }

        public tbDataGridViewRow Group
        {
            get { return mGroup; }
            set { mGroup = value; }
        }

        public List<tbDataGridViewRow> Rows
        {
            get { return mRows; }
        }

        public bool MouseHover
        {
            get { return mMouseHover; }
            set { mMouseHover = value; }
        }

        /// <summary>标题行上 GroupClickText 的区域（表格坐标），未绘制时为空</summary>
        public Rectangle GroupClickRect
        {
            get { return mGroupClickRect; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
        {
            tbDataGridView grid = DataGridView as tbDataGridView;
            if (!isGroup || grid == null)
            {
                base.Paint(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow);
                return;
            }

            Rectangle bounds = new Rectangle(rowBounds.Left, rowBounds.Top, grid.ClientSize.Width - rowBounds.Left, rowBounds.Height);
            graphics.FillRectangle(grid.getBrush(grid.DefaultCellStyle.BackColor), bounds);
            graphics.DrawLine(grid.getPen(grid.GridColor), bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);

            Font font = grid.DefaultCellStyle.Font ?? grid.Font;
            using (Font groupFont = new Font(font, FontStyle.Bold))
            {
                Size textSize = TextRenderer.MeasureText(graphics, GroupText, groupFont);
                Rectangle textRect = new Rectangle(bounds.Left + 6, bounds.Top, textSize.Width, bounds.Height);
                TextRenderer.DrawText(graphics, GroupText, groupFont, textRect, grid.DefaultCellStyle.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

                mGroupClickRect = Rectangle.Empty;
                if (!string.IsNullOrEmpty(grid.GroupClickText))
                {
                    using (Font linkFont = new Font(font, mMouseHover ? FontStyle.Underline : FontStyle.Regular))
                    {
                        Size linkSize = TextRenderer.MeasureText(graphics, grid.GroupClickText, linkFont);
                        mGroupClickRect = new Rectangle(textRect.Right + 10, bounds.Top + (bounds.Height - linkSize.Height) / 2, linkSize.Width, linkSize.Height);
                        TextRenderer.DrawText(graphics, grid.GroupClickText, linkFont, mGroupClickRect, Color.FromArgb(0, 102, 204), TextFormatFlags.Left | TextFormatFlags.NoPadding);
                    }
                }
            }
        }
    }
}
