using System;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 带单元格按钮的表格：tbDataGridViewProgressCellEx 上的按钮被单击时触发 CellButtonClick，
    /// 鼠标移到按钮上时触发 ShowToolTip。
    /// </summary>
    public class tbDataGridViewEx : tbDataGridView
    {
        public event EventHandler<CellButtonEventArgs> CellButtonClick;
        public event EventHandler<CellButtonEventArgs> ShowToolTip;

        /// <summary>
        /// 取消所有行的选择，新加入或替换的行不带上原来的选择
        /// </summary>
        public void ClearsItems()
        {
            this.ClearSelection();
        }

        internal void RaiseCellButtonClick(CellButtonEventArgs e)
        {
            EventHandler<CellButtonEventArgs> handler = CellButtonClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseShowToolTip(CellButtonEventArgs e)
        {
            EventHandler<CellButtonEventArgs> handler = ShowToolTip;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
