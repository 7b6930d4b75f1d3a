/*
 * Builds a configured DataGridViewColumn from a runtime type and display settings in one call. The
 * column is created through the type's parameterless constructor, so colType must be a
 * DataGridViewColumn type that has one. A tbDataGridViewTextBoxColumn gets sortOrder in its header
 * sort entries plus automatic sorting, and any other type is made unsortable. Every column
 * returned is read-only, and its header and body share one alignment.
 */
using System;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 表格列对象数对位助手
    /// </summary>
    public class tbDataGridViewHelper
    {
        /// <summary>
        /// 创建表格列对象
        /// </summary>
        /// <param name="colType">列类型</param>
        /// <param name="strName">列名</param>
        /// <param name="strText">列标题</param>
        /// <param name="width">列宽</param>
        /// <param name="isVisible">是否可见</param>
        /// <param name="isAutoFill">是否自动填充</param>
        /// <param name="alignement">对齐方式</param>
        /// <param name="isMinWidthAsWidth">最小宽度（列宽小于此宽度时出现横向滚动条）</param>
        /// <param name="resizable">可调整宽度设定</param>
        /// <param name="sortOrder">排序</param>
        /// <param name="cellStyleOther">可自定义的单元格样式</param>
        /// <returns>返回表格列对象</returns>
        public static DataGridViewColumn CreateDataGridColumn(Type colType, string strName, string strText, int width, bool isVisible = true, bool isAutoFill = false, DataGridViewContentAlignment alignement = DataGridViewContentAlignment.MiddleLeft, bool isMinWidthAsWidth = false, DataGridViewTriState resizable = DataGridViewTriState.NotSet, SortOrder sortOrder = SortOrder.None, DataGridViewCellStyle cellStyleOther = null)
        {
            // Throws if colType has no public parameterless constructor, and throws
            // InvalidCastException if the created object is not a DataGridViewColumn.
            DataGridViewColumn col = (DataGridViewColumn)Activator.CreateInstance(colType);
            if (col is tbDataGridViewTextBoxColumn)
            {
                tbDataGridViewTextBoxColumn col1 = (tbDataGridViewTextBoxColumn)col;
                col1.HeaderText = strText;
                // Writes the same sortOrder into every entry of HeadersSortOrder, and an empty
                // array skips the loop.
                for (int i = 0; i <= col1.HeadersSortOrder.Length - 1; i += 1)
                    col1.HeadersSortOrder[i] = sortOrder;
                col.SortMode = DataGridViewColumnSortMode.Automatic;
            }
            else
            {
                col.HeaderText = strText;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            col.Name = strName;
            col.Width = width;
            // Example: width 120 with isMinWidthAsWidth true sets both Width and MinimumWidth to
            // 120, so the column cannot be dragged narrower than it starts.
            if (isMinWidthAsWidth)
                col.MinimumWidth = width;

            if (isAutoFill)
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // Forced regardless of the arguments, so a caller that wants editable cells must reset
            // it after the call.
            col.ReadOnly = true;
            col.Visible = isVisible;
            col.HeaderCell.Style.Alignment = alignement;
            col.DefaultCellStyle.Alignment = alignement;
            // With the default NotSet, the column follows the grid's own column-resizing setting.
            col.Resizable = resizable;

            return col;
        }

    }
}
