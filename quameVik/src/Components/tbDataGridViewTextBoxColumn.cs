/*
 * A grid column built on tbDataGridViewTextBoxCell whose header text can hold several parts. The
 * HeaderText setter splits the text on a separator string into Headers, rebuilds HeadersSortOrder
 * with one None entry per part, and stores the full text in the header cell. Clone copies the base
 * state through tbClone, then reassigns HeaderText, which rebuilds the parts and resets every sort
 * order to None rather than copying the current orders. It also copies SelectHeaderIndex and
 * shares the tbCellStyleOther reference.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace quameVik.Components
{
    public class tbDataGridViewTextBoxColumn : tbDataGridViewColumn
    {
        public tbDataGridViewTextBoxColumn()
            : base(new tbDataGridViewTextBoxCell())
        {
        }

        #region "New Proerty"
        /// <summary>
        /// Null until HeaderText is assigned on this class, so Headers and HeadersSortOrder return
        /// null before then.
        /// </summary>
        protected string[] mHeaders;
        protected int mSelectHeaderIndex;
        protected SortOrder[] mHeadersSortOrder;
        /// <summary>
        /// 默认其他列，比如图标列样式
        /// </summary>
        protected DataGridViewCellStyle mCellStyleOther;

        #endregion

        #region "Overridden Properties"
        public new tbDataGridViewTextBoxCell CellTemplate
        {
            // The cast throws InvalidCastException if the template was replaced through the base
            // property with another cell type.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return (tbDataGridViewTextBoxCell)base.CellTemplate; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { base.CellTemplate = value; }
        }

        /// <summary>
        /// 获取或设置当前列的表头文本，以逗号作为分隔符表示分列。
        /// </summary>
        public new string HeaderText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
            // Returns the unsplit text stored in the header cell, not the Headers parts.
            return Convert.ToString(HeaderCell.Value); 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // A null value becomes "", which splits into a single empty part.
                if (value == null)
                {
                    value = "";
                }
                // StringSplitOptions.None keeps empty parts, so N separators always give N + 1
                // headers.
                mHeaders = value.Split(new string[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114036) }, StringSplitOptions.None);
                // The length expression equals mHeaders.Length, so there is one sort order for
                // each header part.
                mHeadersSortOrder = new SortOrder[mHeaders.Length - 1 + 1];
                var rect = HeaderCell.ContentBounds;
                int iWidth = (int)Math.Round(rect.Width / (double)mHeaders.Length);
                for (int i = 0; i <= Headers.Length - 1; i++)
                {
                    mHeadersSortOrder[i] = SortOrder.None;
                }
                // Assigned last, so the getter returns the full text only after both arrays match
                // it.
                HeaderCell.Value = value;
            }
        }
        #endregion

        #region "New Property"
        public string[] Headers
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mHeaders; }
        }

        /// <summary>
        ///  选中列头的索引， -1 表示没选中
        ///  不包括 0
        /// </summary>
        public int SelectHeaderIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mSelectHeaderIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mSelectHeaderIndex = value; }
        }
        /// <summary>
        /// 默认其他列，比如图标列样式
        /// </summary>
        public DataGridViewCellStyle tbCellStyleOther
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mCellStyleOther; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mCellStyleOther = value; }
        }

        /// <summary>
        /// A replacement array is not checked against Headers, and the next HeaderText assignment
        /// overwrites it.
        /// </summary>
        public SortOrder[] HeadersSortOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mHeadersSortOrder; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mHeadersSortOrder = value; }
        }
        #endregion

        /// <summary>
        /// Returns a copy of this instance
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            tbDataGridViewTextBoxColumn column = new tbDataGridViewTextBoxColumn();
            base.tbClone(column);
            // This goes through the setter, so the copy gets fresh Headers and sort orders that
            // are all None.
            column.HeaderText = HeaderText;
            column.SelectHeaderIndex = SelectHeaderIndex;
            column.tbCellStyleOther = tbCellStyleOther;
            return column;
        }
    }
}
