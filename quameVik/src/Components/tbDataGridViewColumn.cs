/*
 * Extends DataGridViewColumn with a flag for showing a select-all control, a select-all state and
 * a tip text, and gives subclasses tbClone so their Clone can construct their own instance and
 * copy the column settings onto it. The parameterless constructor uses a tbDataGridViewCell
 * template, while subclasses pass their own cell through the protected constructor. Setting the
 * select-all state repaints the column's header cell only when the value changes and the column
 * belongs to a grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 表格列对象扩展
    /// </summary>
    public class tbDataGridViewColumn : DataGridViewColumn
    {
        public tbDataGridViewColumn()
            : base(new tbDataGridViewCell())
        {
        }

        /// <summary>
        /// 以指定的单元格作为新行的模板
        /// </summary>
        protected tbDataGridViewColumn(DataGridViewCell cellTemplate)
            : base(cellTemplate)
        {
        }

        /// <summary>
        /// 克隆一个列
        /// </summary>
        /// <param name="column">要复制属性和值的列</param>
        protected void tbClone(tbDataGridViewColumn column)
        {
            // The header cell is copied for the clone, so each column owns its own header cell.
            column.HeaderCell = (DataGridViewColumnHeaderCell)this.HeaderCell.Clone();
            column.HeaderCellCore = (DataGridViewHeaderCell)this.HeaderCellCore.Clone();
            column.HeaderText = this.HeaderText;
            column.MinimumWidth = this.MinimumWidth;
            column.Name = this.Name;
            column.ReadOnly = this.ReadOnly;
            column.Resizable = this.Resizable;
            column.Selected = this.Selected;
            // Site, ContextMenuStrip and Tag are assigned by reference, so the clone shares these
            // objects with this column.
            column.Site = this.Site;
            column.SortMode = this.SortMode;
            column.AutoSizeMode = this.AutoSizeMode;
            column.ContextMenuStrip = this.ContextMenuStrip;
            column.DividerWidth = this.DividerWidth;
            column.FillWeight = this.FillWeight;
            column.Frozen = this.Frozen;
            column.Tag = this.Tag;
            column.ToolTipText = this.ToolTipText;
            column.ValueType = this.ValueType;
            column.Visible = this.Visible;
            column.Width = this.Width;
            column.tbShowSelectAll = this.tbShowSelectAll;

            // This assignment goes through the setter, so the clone's header is invalidated only
            // if the clone is already attached to a grid and the value differs from its current
            // one.
            column.tbIsSelectAll = this.tbIsSelectAll;

        }

        private bool __showSelectAll = false;
        /// <summary>
        /// 是否显示全选控件
        /// </summary>
        public bool tbShowSelectAll { get { return this.__showSelectAll; } set { this.__showSelectAll = value; } }

        /// <summary>
        /// The setter returns early on an unchanged value, so repeated assignments cause no extra
        /// repaint, and the header row index -1 targets this column's header cell.
        /// </summary>
        private bool isSelectAll = false;
        /// <summary>
        /// 是否处于全选状态
        /// </summary>
        internal bool tbIsSelectAll { get { return this.isSelectAll; } set { if (value == isSelectAll) return; this.isSelectAll = value; if (this.DataGridView != null) { this.DataGridView.InvalidateCell(this.Index, -1); } } }

        /// <summary>
        /// Starts as an empty string rather than null, so readers get a usable string before
        /// anything is assigned.
        /// </summary>
        private string textTip = "";
        /// <summary>
        /// 业务文本的Tip
        /// </summary>
        public string tbTextTip { get { return this.textTip; } set { this.textTip = value; } }
    }
}
