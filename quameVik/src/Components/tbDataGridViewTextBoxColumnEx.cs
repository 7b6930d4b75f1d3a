using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 文本列，单元格为 tbDataGridViewTextBoxCellEx
    /// </summary>
    public class tbDataGridViewTextBoxColumnEx : tbDataGridViewTextBoxColumn
    {
        public tbDataGridViewTextBoxColumnEx()
        {
            this.CellTemplate = new tbDataGridViewTextBoxCellEx();
        }

        public override object Clone()
        {
            tbDataGridViewTextBoxColumnEx column = new tbDataGridViewTextBoxColumnEx();
            base.tbClone(column);
            column.HeaderText = HeaderText;
            column.SelectHeaderIndex = SelectHeaderIndex;
            column.tbCellStyleOther = tbCellStyleOther;
            return column;
        }
    }

    /// <summary>
    /// 文本单元格，图标可半透明绘制（tbIconTranslucent，例如尚未安装完成的应用）
    /// </summary>
    public class tbDataGridViewTextBoxCellEx : tbDataGridViewTextBoxCell
    {
        private bool mIconTranslucent;

        public bool tbIconTranslucent
        {
            get { return mIconTranslucent; }
            set
            {
                mIconTranslucent = value;
                Invalidate();
            }
        }

        protected override void DrawIcon(Graphics graphics, Rectangle iconRect)
        {
            if (!mIconTranslucent)
            {
                base.DrawIcon(graphics, iconRect);
                return;
            }
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = 0.4f;
                attributes.SetColorMatrix(matrix);
                graphics.DrawImage(mIcon, iconRect, 0, 0, mIcon.Width, mIcon.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        public override object Clone()
        {
            tbDataGridViewTextBoxCellEx cell = new tbDataGridViewTextBoxCellEx();
            base.tbClone(cell);
            cell.SetLines(this.tbLines);
            cell.SetSourceText(this.tbSourceText);
            cell.mIconTranslucent = mIconTranslucent;
            cell.mIcon = mIcon;
            cell.mIconSize = mIconSize;
            cell.mPadding = mPadding;
            return cell;
        }
    }
}
