/*
 * A DataGridView subclass that paints its own column headers, sorts by rules chosen per column
 * type, and shows rows grouped under header rows keyed by group text. It also ties row selection
 * to a checkbox column and a select-all header. Group header rows live in a dictionary by text:
 * AddGroup and AddGroupItem insert headers and members, RemoveGroupItem drops a group once it is
 * empty, and SelectedRows and OnSortCompare treat headers specially in Group view. The mouse and
 * key overrides manage selection, a drag threshold that raises ItemDrag, and clicks on group text,
 * while OnSelectionChanged keeps the checkbox column in step with the selection. While the grid
 * itself moves the current cell, requested sorts and row removals are queued and then applied by
 * ProcessPendingRows.
 */
namespace quameVik.Components
{
    using quameVik.Components.My.Resources;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [Serializable]
    public partial class tbDataGridView : DataGridView
    {
        /// <summary>
        /// Scale factors of 1024 and its second and third powers; OnSortCompare multiplies the
        /// number parsed from the front of a cell line by one of them before comparing two rows
        /// numerically.
        /// </summary>
        private const long byte_1K = 0x400L;
        private const long byte_1M = 0x100000L;
        private const long byte_1G = 0x40000000L;
        /// <summary>
        /// Caches of GDI brushes and pens keyed by Color, filled by getBrush and getPen and
        /// released in Dispose. Painting code borrows these objects and must not dispose them
        /// itself.
        /// </summary>
        private Hashtable ht_brush = new Hashtable();
        private Hashtable ht_pen = new Hashtable();
        private Color m_tbSelectGridColor;
        private DataGridViewAdvancedBorderStyle m_tbAdvancedCellBorderStyle;
        private DataGridViewAdvancedBorderStyle m_tbAdvancedHeadBorderStyle;
        private DataGridViewCellStyle m_tbDefaultCellOtherStyle;
        private int m_tbSortColumnIndex;
        private Size m_tbSortImgSize;
        private Image m_tbShowSelectAllImg;
        private Image m_tbShowSelectAllStateFalseImg;
        private Image m_tbHeaderBackgroundImg;
        private bool m_tbShowSelectAll;
        /// <summary>
        /// Starts as List. The first AddGroupItem call switches it to Group, which changes what
        /// SelectedRows returns and how text columns sort.
        /// </summary>
        private ViewStyle m_ViewStyle = ViewStyle.List;
        private bool m_tbMouseDraging;
        /// <summary>
        /// Mouse-down point of a plain left press. OnMouseMove measures drag distance from it, and
        /// mouse-up or a drop resets it to Point.Empty.
        /// </summary>
        private Point ptStart;
        /// <summary>
        /// Modifier state sampled in OnMouseDown and cleared on mouse-up and on drop. While any of
        /// these is set, the cell mouse handlers leave selection to the base grid.
        /// </summary>
        private bool m_tbCtrlKeyPressing;
        private bool m_tbShiftKeyPressing;
        private bool m_tbAltKeyPressing;
        /// <summary>
        /// Set when a mouse-down has itself selected a row. It blocks the drag in OnMouseMove and
        /// the reselection in OnCellMouseUp until the button is released.
        /// </summary>
        private bool m_IsDataRowSelecting;
        /// <summary>
        /// Marker read by the selection handler: -1 means nothing is pending, -2 means rows were
        /// just added, and zero or more is the index where rows were just removed.
        /// </summary>
        private int lastSelectedRowIndex = -1;
        /// <summary>
        /// -2 means no row is under the mouse. Every reader tests for zero or more before using the
        /// value as a row index.
        /// </summary>
        private int m_tbMouseHoverRowIndex = -2;
        private bool m_tbMouseHoverResponse;
        /// <summary>
        /// Cleared while a header click selects or deselects every row, so the per-row selection
        /// changes do not each rerun the checkbox synchronisation.
        /// </summary>
        private bool m_tbSelectionChangedEnabled = true;
        private bool m_tbGroupVisible = true;
        /// <summary>
        /// True while this class moves the current cell. During that time AddSortColumn and
        /// AddRemoveRow queue their work in the two lists below instead of acting, and
        /// ProcessPendingRows drains the lists.
        /// </summary>
        private bool m_tbIsSelecting;
        private List<tbDataGridViewRow> m_tbPendingRemoveRows = new List<tbDataGridViewRow>();
        private List<KeyValuePair<tbDataGridViewColumn, ListSortDirection>> m_tbAryListSortColumns = new List<KeyValuePair<tbDataGridViewColumn, ListSortDirection>>();
        private string m_tbGroupClickText;
        /// <summary>
        /// Maps group text to its group header row. The header row's own Rows list holds that
        /// group's member rows.
        /// </summary>
        private Dictionary<string, tbDataGridViewRow> m_tbDictGroupKeys = new Dictionary<string, tbDataGridViewRow>();
        /// <summary>
        /// Cell values for header rows that AddGroupItem creates on demand. AddGroup stores here
        /// the last array it was given.
        /// </summary>
        private object[] m_tbGroupRowTemplateArray;
        public event DragEventHandler ItemDrag;
        public event EventHandler<DataGridViewSortCompareEventArgs> Sorting;
        public event EventHandler<MouseEventArgs> GroupTextClick;

        public tbDataGridView()
        {
            this.DoubleBuffered = true;
            // Must run before the initialiser, which sets the row height through the typed
            // RowTemplate property; that property's cast would fail on a plain DataGridViewRow.
            this.RowTemplate = new tbDataGridViewRow();
            // Same colour as the default selection background that the initialiser gives data
            // cells.
            this.m_tbSelectGridColor = Color.FromArgb(216, 233, 255);
            this.m_tbDefaultCellOtherStyle = new DataGridViewCellStyle();
            this.tbDataGridView_Initialize();
        }

        public string GroupClickText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbGroupClickText; }

            // Null and empty both store string.Empty, so after any assignment the getter never
            // returns null. Before the first assignment it still returns null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_tbGroupClickText = value;
                }
                else
                {
                    m_tbGroupClickText = string.Empty;
                }
            }
        }

        public Color tbSelectGridColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbSelectGridColor; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbSelectGridColor = value; }
        }

        public DataGridViewAdvancedBorderStyle tbAdvancedCellBorderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbAdvancedCellBorderStyle; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbAdvancedCellBorderStyle = value; }
        }

        public DataGridViewAdvancedBorderStyle tbAdvancedHeadBorderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbAdvancedHeadBorderStyle; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbAdvancedHeadBorderStyle = value; }
        }

        public DataGridViewCellStyle tbDefaultCellOtherStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbDefaultCellOtherStyle; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbDefaultCellOtherStyle = value; }
        }

        internal int tbSortColumnIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbSortColumnIndex; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbSortColumnIndex = value; }
        }

        public new tbDataGridViewRow RowTemplate
        {
            // The cast throws InvalidCastException if the template is replaced by a row that is
            // not a tbDataGridViewRow. The constructor installs a matching row so the default
            // state works.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (tbDataGridViewRow) base.RowTemplate; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.RowTemplate = value; }
        }

        public ViewStyle ViewStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ViewStyle; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ViewStyle = value; }
        }

        /// <summary>
        /// Hides the base property with a fresh list built on every read, holding only visible
        /// rows; in Group view, group header rows are left out as well. Callers that read Count and
        /// then index the result build the list twice.
        /// </summary>
        public new List<DataGridViewRow> SelectedRows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<DataGridViewRow> list = new List<DataGridViewRow>();
                // The type of the first selected row decides the branch for all of them. With no
                // selection the plain loop runs and the result is empty.
                if ((base.SelectedRows.Count == 0) || !(base.SelectedRows[0] is tbDataGridViewRow))
                {
                    foreach (DataGridViewRow row in base.SelectedRows)
                    {
                        if (row.Visible)
                        {
                            list.Add(row);
                        }
                    }
                }
                else
                {
                    foreach (tbDataGridViewRow row2 in base.SelectedRows)
                    {
                        if (!row2.Visible)
                        {
                            continue;
                        }
                        if (this.ViewStyle == ViewStyle.Group)
                        {
                            if (!row2.isGroup)
                            {
                                list.Add(row2);
                            }
                        }
                        else
                        {
                            list.Add(row2);
                        }
                    }
                }
                return list;
            }
        }

        public int tbMouseHoverRowIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbMouseHoverRowIndex; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbMouseHoverRowIndex = value; }
        }

        public bool tbMouseHoverResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbMouseHoverResponse; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbMouseHoverResponse = value; }
        }

        public bool tbGroupVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbGroupVisible; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // An unchanged value returns at once, so member visibility is not scanned again.
                if (this.m_tbGroupVisible == value)
                {
                    return;
                }
                this.m_tbGroupVisible = value;
                // Showing groups reveals a header only if at least one of its member rows is
                // visible, so a group whose items are all hidden stays hidden. Hiding groups hides
                // every header regardless of its members.
                if (value)
                {
                    foreach (tbDataGridViewRow group in this.m_tbDictGroupKeys.Values)
                    {
                        bool hasVisibleRow = false;
                        foreach (DataGridViewRow row in group.Rows)
                        {
                            if (row.Visible)
                            {
                                hasVisibleRow = true;
                                break;
                            }
                        }
                        group.Visible = hasVisibleRow;
                    }
                }
                else
                {
                    foreach (tbDataGridViewRow group in this.m_tbDictGroupKeys.Values)
                    {
                        group.Visible = value;
                    }
                }
            }
        }

        public Dictionary<string, tbDataGridViewRow> DictGroupKeys
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbDictGroupKeys; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbDictGroupKeys = value; }
        }

        public object[] GroupRowTemplateArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tbGroupRowTemplateArray; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_tbGroupRowTemplateArray = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbDataGridView_Initialize()
        {
            // Column header style. The header painting methods read its font, colours and
            // alignment through the cell style they are handed.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = Color.FromArgb(0xb2, 0xc4, 0xe1);
            style.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style.ForeColor = Color.Black;
            style.WrapMode = DataGridViewTriState.False;

            // Data cell style. Its selection colour matches m_tbSelectGridColor.
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = Color.White;
            style2.ForeColor = Color.FromArgb(98, 98, 98);
            style2.SelectionBackColor = Color.FromArgb(216, 233, 255);
            style2.SelectionForeColor = Color.Black;
            style2.WrapMode = DataGridViewTriState.False;
            // If creating the preferred font throws, the cell style falls back to a second font
            // family.
            try
            {
                style2.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            }
            catch (Exception)
            {
                style2.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            }

            this.ColumnHeadersDefaultCellStyle = style;
            this.DefaultCellStyle = style2;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.AllowUserToResizeColumns = true;
            this.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(0xf3, 0xf3, 0xf3);
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.BackgroundColor = Color.White;
            this.BorderStyle = BorderStyle.None;
            this.CausesValidation = false;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.ColumnHeadersDefaultCellStyle = style;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Header height is 25 pixels, and header resizing is disabled just above, so the
            // height stays fixed.
            this.ColumnHeadersHeight = 0x19;
            this.DefaultCellStyle = style2;
            this.Dock = DockStyle.Fill;
            this.GridColor = Color.White;
            this.Location = new Point(0, 0);
            this.Margin = new Padding(0);
            this.Name = this.Name;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Size = new Size(400, 300);
            this.ScrollBars = ScrollBars.Both;
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            // Data rows are 22 pixels high. Rows cloned from the template in AddGroupItem inherit
            // this height, while group header rows set 24.
            this.RowTemplate.Height = 0x16;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SolidBrush getBrush(Color clr)
        {
            // The Hashtable indexer returns null for a missing key, which triggers creation. Color
            // equality also compares known-colour identity, so Color.White and an ARGB white get
            // separate entries. After Dispose the table is null and this call throws, so painting
            // must not run after disposal.
            SolidBrush brush = (SolidBrush) this.ht_brush[clr];
            if (brush == null)
            {
                brush = new SolidBrush(clr);
                this.ht_brush.Add(clr, brush);
            }
            return brush;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Pen getPen(Color clr)
        {
            // Uses the same caching as getBrush: one Pen per colour, kept for the lifetime of the
            // grid.
            Pen pen = (Pen) this.ht_pen[clr];
            if (pen == null)
            {
                pen = new Pen(clr);
                this.ht_pen.Add(clr, pen);
            }
            return pen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The base grid is disposed first. Then every cached pen and brush is released and
            // both tables are set to null, so a second Dispose call skips the loops.
            base.Dispose(disposing);
            if (this.ht_pen != null)
            {
                if (this.ht_pen.Count > 0)
                {
                    foreach (Pen pen in this.ht_pen.Values)
                    {
                        pen.Dispose();
                    }
                    this.ht_pen.Clear();
                }
                this.ht_pen = null;
            }
            if (this.ht_brush != null)
            {
                if (this.ht_brush.Count > 0)
                {
                    foreach (SolidBrush brush in this.ht_brush.Values)
                    {
                        brush.Dispose();
                    }
                    this.ht_brush.Clear();
                }
                this.ht_brush = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSortCompare(DataGridViewSortCompareEventArgs e)
        {
            // An exception in the custom rules leaves e.Handled false, so the grid falls back to
            // its default comparison of the cell values. The Sorting event and the base
            // SortCompare event still run in both cases.
            try
            {
                if (e.Column is tbDataGridViewImageColumn)
                {
                    tbDataGridViewCell cell = (tbDataGridViewCell) this.Rows[e.RowIndex1].Cells[e.Column.Index];
                    tbDataGridViewCell cell2 = (tbDataGridViewCell) this.Rows[e.RowIndex2].Cells[e.Column.Index];
                    // Each side counts 1 when it has a value, so rows with a value come first in
                    // ascending order. For example, a null first cell against a non-null second
                    // cell gives 1 - 0 = 1, which places the first row after the second.
                    e.SortResult = (cell2.Value != null ? 1 : 0) - (cell.Value != null ? 1 : 0);
                }
                else if ((e.Column is tbDataGridViewImageAlbumColumn) || (e.Column is tbDataGridViewImageLyricsColumn) || (e.Column is tbDataGridViewImagePlayColumn))
                {
                    tbDataGridViewCell cell = (tbDataGridViewCell) this.Rows[e.RowIndex1].Cells[e.Column.Index];
                    tbDataGridViewCell cell2 = (tbDataGridViewCell) this.Rows[e.RowIndex2].Cells[e.Column.Index];
                    // Larger absolute values come first in ascending order. For example, a first
                    // cell of -3 and a second cell of 5 give 5 - 3 = 2, so the first row goes
                    // after the second. A value that cannot convert to an integer throws, and the
                    // catch below absorbs it.
                    e.SortResult = Math.Abs(Conversions.ToInteger(cell2.Value)) - Math.Abs(Conversions.ToInteger(cell.Value));
                }
                else if (e.Column is tbDataGridViewTextBoxColumn)
                {
                    bool compared = false;
                    // The group rules apply only in Group view with groups visible. Otherwise text
                    // cells are compared directly.
                    if ((this.ViewStyle == ViewStyle.Group) && this.tbGroupVisible)
                    {
                        tbDataGridViewRow row = (tbDataGridViewRow) this.Rows[e.RowIndex1];
                        tbDataGridViewRow row2 = (tbDataGridViewRow) this.Rows[e.RowIndex2];
                        bool ascending = e.Column.HeaderCell.SortGlyphDirection == SortOrder.Ascending;
                        // A header row's Group is itself (set in AddGroup), so comparing
                        // Group.Index keeps whole groups in the order of their header rows. Rows
                        // of the same group fall through to the header-first checks below.
                        if ((row.isGroup && row2.isGroup) || (row.Group.Index != row2.Group.Index))
                        {
                            // Example: a row whose group header sits at index 0 against a row
                            // whose header sits at index 6 gives 0 >= 6 false, so -1, which is
                            // then inverted when the glyph is not Ascending.
                            e.SortResult = (row.Group.Index >= row2.Group.Index) ? 1 : -1;
                            if (!ascending)
                            {
                                e.SortResult = e.SortResult * -1;
                            }
                            compared = true;
                        }
                        else if (row.isGroup)
                        {
                            // Within one group, the header row sorts before its items when the
                            // glyph is Ascending and after them otherwise.
                            e.SortResult = ascending ? -1 : 1;
                            compared = true;
                        }
                        else if (row2.isGroup)
                        {
                            e.SortResult = ascending ? 1 : -1;
                            compared = true;
                        }
                    }

                    if (!compared)
                    {
                        // Compares the line chosen by the header click (SelectHeaderIndex, set in
                        // OnTextColumnHeaderClick). A negative index is clamped to the first line
                        // and written back to the column.
                        tbDataGridViewTextBoxColumn column = (tbDataGridViewTextBoxColumn) e.Column;
                        tbDataGridViewTextBoxCell cell4 = (tbDataGridViewTextBoxCell) this.Rows[e.RowIndex1].Cells[e.Column.Index];
                        tbDataGridViewTextBoxCell cell5 = (tbDataGridViewTextBoxCell) this.Rows[e.RowIndex2].Cells[e.Column.Index];
                        if (column.SelectHeaderIndex < 0)
                        {
                            column.SelectHeaderIndex = 0;
                        }
                        string str5 = cell5.tbLines[column.SelectHeaderIndex];
                        string str4 = cell4.tbLines[column.SelectHeaderIndex];

                        // -1 means no numeric value was recognised. A matching branch parses the
                        // leading number with Conversion.Val, scales and rounds it; the checked
                        // conversion throws on overflow, and the outer catch absorbs that.
                        long num = -1L;
                        long num2 = -1L;
                        if (str4.EndsWith(""))
                        {
                            num = checked((long) Math.Round(Conversion.Val(str4) * byte_1G));
                        }
                        else if (str4.EndsWith(""))
                        {
                            num = checked((long) Math.Round(Conversion.Val(str4) * byte_1M));
                        }
                        else if (str4.EndsWith(""))
                        {
                            num = checked((long) Math.Round(Conversion.Val(str4) * byte_1K));
                        }
                        else if (str4.EndsWith(""))
                        {
                            num = checked((long) Math.Round(Conversion.Val(str4)));
                        }

                        if (str5.EndsWith(""))
                        {
                            num2 = checked((long) Math.Round(Conversion.Val(str5) * byte_1G));
                        }
                        else if (str5.EndsWith(""))
                        {
                            num2 = checked((long) Math.Round(Conversion.Val(str5) * byte_1M));
                        }
                        else if (str5.EndsWith(""))
                        {
                            num2 = checked((long) Math.Round(Conversion.Val(str5) * byte_1K));
                        }
                        else if (str5.EndsWith(""))
                        {
                            num2 = checked((long) Math.Round(Conversion.Val(str5)));
                        }

                        // If either side stayed -1, the two lines are compared as strings.
                        // Otherwise the scaled numbers are compared; for example, 2048 against
                        // 1024 gives 1.
                        if ((num < 0L) || (num2 < 0L))
                        {
                            e.SortResult = string.Compare(str4, str5);
                        }
                        else if (num > num2)
                        {
                            e.SortResult = 1;
                        }
                        else if (num != num2)
                        {
                            e.SortResult = -1;
                        }
                        else
                        {
                            e.SortResult = 0;
                        }

                        // On a tie, when both cells have a second line, the text after the first
                        // '|' of that line decides. For example, 'x|y' against 'x|z' compares 'y'
                        // with 'z'. Empty pieces are dropped, so a line starting with '|' yields
                        // one part and the tie stands.
                        if ((e.SortResult == 0) && (cell5.tbLines.Length > 1) && (cell4.tbLines.Length > 1))
                        {
                            string[] parts = cell4.tbLines[1].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            string[] parts2 = cell5.tbLines[1].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            if ((parts.Length > 1) && (parts2.Length > 1))
                            {
                                e.SortResult = string.Compare(parts[1].Trim(), parts2[1].Trim());
                            }
                        }
                    }
                }
                e.Handled = true;
            }
            catch (Exception)
            {
            }

            // Raised after the custom result is set, so handlers can read or overwrite SortResult
            // and Handled before the base method raises SortCompare.
            EventHandler<DataGridViewSortCompareEventArgs> handler = this.Sorting;
            if (handler != null)
            {
                handler(this, e);
            }
            base.OnSortCompare(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawImageColumn(Graphics g, Rectangle cellbounds, DataGridViewCellStyle dgvcs, tbDataGridViewColumn column)
        {
            // Draws the select-all checkbox header. The image holds four equal-width frames side
            // by side, so one frame is a quarter of its width; a 64-pixel-wide image gives
            // 16-pixel frames.
            string text = column.HeaderText;
            Font font = dgvcs.Font;
            Color foreColor = dgvcs.ForeColor;
            if (font == null)
            {
                font = this.Font;
                foreColor = this.ForeColor;
            }

            Image image = null;
            if (column.tbIsSelectAll)
            {
                image = Resources.chk_4_true;
            }
            else
            {
                image = Resources.chk_4_false;
            }

            Rectangle rectangle3 = new Rectangle(0, 0, (int) Math.Round((double) image.Width / 4.0), image.Height);
            Rectangle empty = Rectangle.Empty;
            // With select-all on, only the checkbox is drawn, centred in the cell, and the header
            // text is left out.
            if (this.m_tbShowSelectAll)
            {
                empty = new Rectangle(cellbounds.Left + ((cellbounds.Width - (image.Width / 4)) / 2) + 1, cellbounds.Top + ((cellbounds.Height - image.Height) / 2) - 1, image.Width / 4, image.Height);
                GuiHelper.DrawImage(g, empty, tbSplitStructure.Empty, image, true, MouseStates.MouseLeave, ImageState.FourState);
                return;
            }
            // Otherwise the first frame is drawn 8 pixels in from the left, and the header text
            // follows in the remaining width with 3 pixels of padding.
            empty = new Rectangle(cellbounds.Left + 8, cellbounds.Top + ((cellbounds.Height - image.Height) / 2) - 1, image.Width, image.Height);
            g.DrawImage(image, empty, rectangle3, GraphicsUnit.Pixel);

            int left = empty.Right + 1;
            Rectangle rectangle2 = new Rectangle(left, cellbounds.Top, cellbounds.Right - left, cellbounds.Height);
            SizeF textSize = g.MeasureString(text, font);
            PointF location = GuiHelper.CalculateLocation(rectangle2, textSize, ContentAlignment.MiddleLeft, new Padding(3));
            g.DrawString(text, font, this.getBrush(foreColor), location);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTextColumn(Graphics g, Rectangle cellbounds, DataGridViewCellStyle dgvcs, tbDataGridViewColumn column)
        {
            string text = column.HeaderText;
            Font font = dgvcs.Font;
            Color foreColor = dgvcs.ForeColor;
            // A style without a font falls back to the grid's font and fore colour together, so
            // the text colour always pairs with the font's source.
            if (font == null)
            {
                font = this.Font;
                foreColor = this.ForeColor;
            }
            SizeF textSize = g.MeasureString(text, font);
            PointF tf = GuiHelper.CalculateLocation(cellbounds, textSize, (ContentAlignment) dgvcs.Alignment, new Padding(3));
            g.DrawString(text, font, this.getBrush(foreColor), tf);
        }

        /// <summary>
        /// A header text split into sub-headers is drawn as equal parts side by side, each with the
        /// cell's alignment; a single header is drawn like any other column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTextBoxColumn(Graphics g, Rectangle cellbounds, DataGridViewCellStyle dgvcs, tbDataGridViewTextBoxColumn column)
        {
            string[] headers = column.Headers;
            if (headers == null || headers.Length <= 1)
            {
                this.DrawTextColumn(g, cellbounds, dgvcs, column);
                return;
            }
            Font font = dgvcs.Font;
            Color foreColor = dgvcs.ForeColor;
            if (font == null)
            {
                font = this.Font;
                foreColor = this.ForeColor;
            }
            // Integer division drops the remainder. For example, 301 pixels over 3 headers gives
            // 100 each, so one pixel at the right is not used by any part.
            int width = cellbounds.Width / headers.Length;
            for (int index = 0; index <= headers.Length - 1; index++)
            {
                Rectangle rect = new Rectangle(cellbounds.Left + index * width, cellbounds.Top, width, cellbounds.Height);
                SizeF textSize = g.MeasureString(headers[index], font);
                PointF tf = GuiHelper.CalculateLocation(rect, textSize, (ContentAlignment) dgvcs.Alignment, new Padding(3));
                g.DrawString(headers[index], font, this.getBrush(foreColor), tf);
            }
        }

        /// <summary>
        /// A click on a text column header picks the sub-header under the mouse as the one rows are
        /// sorted by (OnSortCompare reads that line of each cell) and flips its sort order. The
        /// grid's own header click then sorts the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTextColumnHeaderClick(DataGridViewCellMouseEventArgs e)
        {
            tbDataGridViewTextBoxColumn column = (tbDataGridViewTextBoxColumn) this.Columns[e.ColumnIndex];
            int index = 0;
            if (column.Headers != null && column.Headers.Length > 1 && column.Width > 0)
            {
                // Maps the click's x offset within the cell to a sub-header. With width 300, 3
                // headers and x of 250, 750 / 300 = 2. The clamp keeps x of 300 or more on the
                // last sub-header.
                index = Math.Min(Math.Max(e.X, 0) * column.Headers.Length / column.Width, column.Headers.Length - 1);
            }
            column.SelectHeaderIndex = index;
            if (column.HeadersSortOrder != null && index < column.HeadersSortOrder.Length)
            {
                // The clicked sub-header moves to Descending only from Ascending; from any other
                // order it moves to Ascending. All other sub-headers reset to None, so only one
                // shows an order.
                SortOrder order = column.HeadersSortOrder[index] == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                for (int i = 0; i <= column.HeadersSortOrder.Length - 1; i++)
                {
                    column.HeadersSortOrder[i] = SortOrder.None;
                }
                column.HeadersSortOrder[index] = order;
            }
            // OnCellDoubleClick also reads this value, to leave room for the sort image when
            // sizing the column.
            this.tbSortColumnIndex = e.ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDrawCellHeadSplitLine(Graphics g, Rectangle cellbounds, DataGridViewCellStyle dgvcs, tbDataGridViewColumn column)
        {
            // Paints the whole header cell in order: background colour, background image, then the
            // checkbox, split text or plain text.
            Color color = column.Selected ? dgvcs.SelectionBackColor : dgvcs.BackColor;
            g.FillRectangle(this.getBrush(color), cellbounds);

            if (column.Index == 0)
            {
                // The first column's background is drawn through the overload that also takes the
                // enabled state, hover state and image mode; the other columns use the short form.
                GuiHelper.DrawImage(g, cellbounds, new tbSplitStructure(3, 1, 1, 3), this.m_tbHeaderBackgroundImg, this.Enabled, MouseStates.MouseHover, ImageState.TwoState);
            }
            else
            {
                GuiHelper.DrawImage(g, cellbounds, new tbSplitStructure(3, 1, 1, 3), this.m_tbHeaderBackgroundImg);
            }

            if (column.tbShowSelectAll)
            {
                this.DrawImageColumn(g, cellbounds, dgvcs, column);
            }
            else if (column is tbDataGridViewTextBoxColumn)
            {
                this.DrawTextBoxColumn(g, cellbounds, dgvcs, (tbDataGridViewTextBoxColumn) column);
            }
            else
            {
                this.DrawTextColumn(g, cellbounds, dgvcs, column);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // Only column header cells are owner-drawn; the top-left corner (column -1) and data
            // cells keep the grid's own painting. Setting Handled stops the grid from painting
            // over the custom header.
            if ((e.RowIndex == -1) && (e.ColumnIndex > -1))
            {
                this.OnDrawCellHeadSplitLine(e.Graphics, e.CellBounds, e.CellStyle, (tbDataGridViewColumn) this.Columns[e.ColumnIndex]);
                e.Handled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbDataGridView_EventhandlingEvents()
        {
            // Keeps the column 0 checkboxes equal to row selection and updates the header's
            // select-all state. It is skipped while a header click is changing every row.
            if (!this.m_tbSelectionChangedEnabled)
            {
                return;
            }

            if (this.m_tbShowSelectAll && (this.ColumnCount > 0) && (this.Columns[0] is tbDataGridViewCheckBoxColumn))
            {
                this.SuspendLayout();
                foreach (tbDataGridViewRow row in this.Rows)
                {
                    // Every row is visited, including hidden rows and group headers, and only
                    // cells that differ from their row's selection are written.
                    if (row.Selected != Conversions.ToBoolean(row.Cells[0].Value))
                    {
                        row.Cells[0].Value = row.Selected;
                    }
                }
                // SelectedRows leaves out hidden rows, and in Group view header rows too, so a
                // single hidden row keeps this false even when every row is selected.
                bool allSelected = (this.RowCount > 0) && (this.RowCount == this.SelectedRows.Count);
                ((tbDataGridViewCheckBoxColumn) this.Columns[0]).tbIsSelectAll = allSelected;
                this.ResumeLayout();
            }

            // Drops an automatic single selection that the grid makes by itself. Rows were just
            // added (-2), or the only selected row sits at the index where rows were just removed.
            // OnCellMouseDown, OnKeyDown and SetCurrentRow reset the marker to -1, so a selection
            // the user or the program makes is kept.
            if ((this.SelectedRows.Count == 1) && ((this.lastSelectedRowIndex == -2) || (this.SelectedRows[0].Index == this.lastSelectedRowIndex)))
            {
                this.lastSelectedRowIndex = -1;
                this.SelectedRows[0].Selected = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            this.tbDataGridView_EventhandlingEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            // Only the first added row (e.RowIndex) is checked. If it is unselected, the header's
            // select-all state is cleared and the grid is repainted.
            base.OnRowsAdded(e);
            if (this.m_tbShowSelectAll && (this.ColumnCount > 0) && (this.Columns[0] is tbDataGridViewCheckBoxColumn))
            {
                tbDataGridViewCheckBoxColumn column = (tbDataGridViewCheckBoxColumn) this.Columns[0];
                if (!this.Rows[e.RowIndex].Selected && column.tbIsSelectAll)
                {
                    column.tbIsSelectAll = false;
                    this.Invalidate();
                }
            }
            // Marks the next lone selection as automatic; the selection handler drops it.
            this.lastSelectedRowIndex = -2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            if (this.m_tbShowSelectAll && (this.ColumnCount > 0) && (this.Columns[0] is tbDataGridViewCheckBoxColumn))
            {
                tbDataGridViewCheckBoxColumn column = (tbDataGridViewCheckBoxColumn) this.Columns[0];
                if ((this.RowCount == 0) && column.tbIsSelectAll)
                {
                    column.tbIsSelectAll = false;
                    this.Invalidate();
                }
            }
            // Records where rows were removed, so a lone selection that lands on that index is
            // treated as automatic.
            this.lastSelectedRowIndex = e.RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // A checkbox column turns on select-all mode for itself and for the grid. The other
            // handlers use that mode only when column 0 is the checkbox column.
            base.OnColumnAdded(e);
            if (e.Column is tbDataGridViewCheckBoxColumn)
            {
                ((tbDataGridViewColumn) e.Column).tbShowSelectAll = true;
                this.m_tbShowSelectAll = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            base.OnColumnRemoved(e);
            if (e.Column is tbDataGridViewCheckBoxColumn)
            {
                this.m_tbShowSelectAll = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks act. Other buttons return before the base handler, so they raise no
            // ColumnHeaderMouseClick event.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            tbDataGridViewColumn column = (tbDataGridViewColumn) this.Columns[e.ColumnIndex];
            if (column.tbShowSelectAll)
            {
                column.tbIsSelectAll = !column.tbIsSelectAll;
                // Selection events are muted during the loop, and the synchronisation runs once
                // afterwards instead of once per row.
                this.m_tbSelectionChangedEnabled = false;
                this.InvalidateCell(e.ColumnIndex, -1);
                foreach (tbDataGridViewRow row in this.Rows)
                {
                    row.Selected = column.tbIsSelectAll;
                }
                this.m_tbSelectionChangedEnabled = true;
                this.tbDataGridView_EventhandlingEvents();
            }
            else if (column is tbDataGridViewTextBoxColumn)
            {
                this.OnTextColumnHeaderClick(e);
            }

            try
            {
                // The base handler raises the event and may sort the column. Any exception it
                // throws is swallowed and does not propagate.
                base.OnColumnHeaderMouseClick(e);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            // Acts only on a double-click on a text column's header, sizing that column to its
            // widest text.
            if ((e.RowIndex != -1) || !(this.Columns[e.ColumnIndex] is tbDataGridViewTextBoxColumn))
            {
                return;
            }

            tbDataGridViewTextBoxColumn column = (tbDataGridViewTextBoxColumn) this.Columns[e.ColumnIndex];
            // Starts from the header text width, plus the sort image width when this is the sorted
            // column, and takes the maximum over every row's cell text.
            int num4 = TextRenderer.MeasureText(column.HeaderText, column.HeaderCell.Style.Font).Width;
            if (this.tbSortColumnIndex == e.ColumnIndex)
            {
                num4 += this.m_tbSortImgSize.Width;
            }
            for (int rowIndex = 0; rowIndex <= this.Rows.Count - 1; rowIndex++)
            {
                tbDataGridViewTextBoxCell cell = (tbDataGridViewTextBoxCell) this.Rows[rowIndex].Cells[e.ColumnIndex];
                // Each cell is cast to the text box cell type, so every row, group headers
                // included, must hold one in this column.
                int num3 = TextRenderer.MeasureText(Conversions.ToString(cell.Value), cell.Style.Font).Width;
                if (num3 > num4)
                {
                    num4 = num3;
                }
            }
            column.Width = num4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Setting the scroll bars to another value and back (None, or Both when already None)
            // makes the grid lay out its scroll bars again for the new size. The first displayed
            // cell is saved first and restored afterwards to keep the view where it was.
            DataGridViewCell firstDisplayedCell = this.FirstDisplayedCell;
            ScrollBars scrollBars = this.ScrollBars;
            ScrollBars none = ScrollBars.None;
            if (this.ScrollBars == none)
            {
                none = ScrollBars.Both;
            }
            this.SuspendLayout();
            this.ScrollBars = none;
            this.ScrollBars = scrollBars;
            try
            {
                // A cell without a positive preferred size is not restored, and a restore that
                // throws is ignored.
                if ((firstDisplayedCell != null) && (firstDisplayedCell.PreferredSize.Width > 0) && (firstDisplayedCell.PreferredSize.Height > 0))
                {
                    this.FirstDisplayedCell = firstDisplayedCell;
                }
            }
            catch (Exception)
            {
            }
            this.ResumeLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Any key press clears the automatic-selection marker before the base handler can
            // change the selection.
            this.lastSelectedRowIndex = -1;
            base.OnKeyDown(e);
            if (e.Control && (e.KeyCode == Keys.C))
            {
                try
                {
                    // Ctrl+C copies the selected rows, text columns only: cells are joined by tabs
                    // and rows by CRLF, with trailing separators trimmed. For example, rows
                    // ('a','b') and ('c','d') give "a\tb\r\nc\td". A row whose last cell is empty
                    // loses that cell's tab as well.
                    string str = "";
                    foreach (DataGridViewRow row in this.SelectedRows)
                    {
                        foreach (DataGridViewColumn column in this.Columns)
                        {
                            if (column is tbDataGridViewTextBoxColumn)
                            {
                                str = Conversions.ToString(Operators.ConcatenateObject(str, Operators.ConcatenateObject(row.Cells[column.Name].Value, "\t")));
                            }
                        }
                        str = str.TrimEnd(new char[] { '\t' }) + "\r\n";
                    }
                    // Clipboard failures are ignored.
                    Clipboard.SetText(str.TrimEnd(new char[] { '\r', '\n' }));
                }
                catch (Exception)
                {
                }
            }
            else if (e.Control && (e.KeyCode == Keys.A))
            {
                // Ctrl+A selects every visible row and deselects hidden ones. In Group view,
                // visible header rows are selected too, though SelectedRows leaves them out.
                this.SuspendLayout();
                try
                {
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        row.Selected = row.Visible;
                    }
                }
                catch (Exception)
                {
                }
                this.ResumeLayout();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press on the clickable text of the hovered group header raises GroupTextClick with
            // that header row as sender and skips the base handler, so the selection does not
            // change.
            if ((this.m_tbMouseHoverRowIndex >= 0) && (this.RowCount > this.m_tbMouseHoverRowIndex))
            {
                foreach (tbDataGridViewRow group in this.m_tbDictGroupKeys.Values)
                {
                    if ((group.Index == this.m_tbMouseHoverRowIndex) && group.GroupClickRect.Contains(e.Location))
                    {
                        EventHandler<MouseEventArgs> handler = this.GroupTextClick;
                        if (handler != null)
                        {
                            handler(group, e);
                        }
                        return;
                    }
                }
            }

            Keys modifierKeys = Control.ModifierKeys;
            // Ctrl counts only without Alt, so Ctrl+Alt is treated as Alt.
            this.m_tbCtrlKeyPressing = ((modifierKeys & Keys.Control) == Keys.Control) && ((modifierKeys & Keys.Alt) == Keys.None);
            this.m_tbShiftKeyPressing = (modifierKeys & Keys.Shift) == Keys.Shift;
            this.m_tbAltKeyPressing = (modifierKeys & Keys.Alt) == Keys.Alt;
            // Only a plain left press records a drag origin.
            if ((e.Button == MouseButtons.Left) && !this.m_tbCtrlKeyPressing && !this.m_tbShiftKeyPressing && !this.m_tbAltKeyPressing)
            {
                this.ptStart = e.Location;
            }
            base.OnMouseDown(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends any drag and clears the modifier and selecting flags that the cell mouse
            // handlers read.
            this.m_tbMouseDraging = false;
            this.ptStart = Point.Empty;
            this.m_tbCtrlKeyPressing = false;
            this.m_tbShiftKeyPressing = false;
            this.m_tbAltKeyPressing = false;
            this.m_IsDataRowSelecting = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Once a plain left press on a cell has armed dragging, and that press did not itself
            // select the row, a move of 5 pixels on either axis raises ItemDrag; for example,
            // (10,10) to (13,15). The flag stays set, so the event fires again on each later move
            // until mouse-up or a drop.
            if (this.m_tbMouseDraging && !this.m_IsDataRowSelecting)
            {
                if ((Math.Abs(e.Y - this.ptStart.Y) >= 5) || (Math.Abs(e.X - this.ptStart.X) >= 5))
                {
                    DragEventHandler handler = this.ItemDrag;
                    if (handler != null)
                    {
                        // The DragEventArgs carries no data and passes the current modifier keys
                        // as its key state.
                        handler(this, new DragEventArgs(null, (int) Control.ModifierKeys, e.X, e.Y, DragDropEffects.None, DragDropEffects.None));
                    }
                }
            }

            // Moving over the group text of the hovered header row switches the cursor to a hand
            // and repaints that row, and leaving the text reverses it. A repaint happens only when
            // the hover state changes.
            if ((this.m_tbMouseHoverRowIndex >= 0) && (this.RowCount > this.m_tbMouseHoverRowIndex))
            {
                foreach (tbDataGridViewRow row in this.m_tbDictGroupKeys.Values)
                {
                    if ((row.Index == this.m_tbMouseHoverRowIndex) && row.GroupClickRect.Contains(e.Location))
                    {
                        if (!row.MouseHover)
                        {
                            row.MouseHover = true;
                            this.Cursor = Cursors.Hand;
                            this.InvalidateRow(row.Index);
                        }
                    }
                    else if (row.MouseHover)
                    {
                        row.MouseHover = false;
                        this.Cursor = Cursors.Default;
                        this.InvalidateRow(row.Index);
                    }
                }
            }
            base.OnMouseMove(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            // The old index is kept for the repaint and the group cleanup below, after the field
            // is reset to -2.
            int mouseHoverRowIndex = this.m_tbMouseHoverRowIndex;
            this.m_tbMouseHoverRowIndex = -2;
            if (this.m_tbMouseHoverResponse && (mouseHoverRowIndex >= 0) && (mouseHoverRowIndex < this.RowCount))
            {
                this.InvalidateRow(mouseHoverRowIndex);
            }

            if ((mouseHoverRowIndex >= 0) && (this.RowCount > mouseHoverRowIndex))
            {
                // The loop stops at the header at the old hover index and clears its hover state
                // and cursor.
                foreach (tbDataGridViewRow row in this.m_tbDictGroupKeys.Values)
                {
                    if (row.Index != mouseHoverRowIndex)
                    {
                        continue;
                    }
                    if (row.MouseHover)
                    {
                        row.MouseHover = false;
                        this.Cursor = Cursors.Default;
                        this.InvalidateRow(row.Index);
                    }
                    break;
                }
            }
            base.OnMouseLeave(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // A drop ends the mouse sequence the same way a mouse-up does.
            this.m_tbMouseDraging = false;
            this.ptStart = Point.Empty;
            this.m_tbCtrlKeyPressing = false;
            this.m_tbShiftKeyPressing = false;
            this.m_tbAltKeyPressing = false;
            this.m_IsDataRowSelecting = false;
            base.OnDragDrop(drgevent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // flag asks for a full Refresh at the end. callBase is cleared where this method has
            // already handled the press itself.
            bool flag = false;
            bool callBase = true;
            // Any cell press clears the automatic-selection marker, so the selection it produces
            // is kept.
            this.lastSelectedRowIndex = -1;

            if (e.Button == MouseButtons.Right)
            {
                // A right press on a data cell makes that cell current. If its row is not selected
                // yet, only that row is selected and the base handler is skipped; a row that is
                // already selected keeps the whole selection.
                if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
                {
                    if ((this.FirstDisplayedCell != null) && this.FirstDisplayedCell.Selected)
                    {
                        flag = true;
                    }
                    // m_tbIsSelecting is held around the current-cell move, so sorts or removals
                    // requested by event handlers during the move are queued. ProcessPendingRows
                    // runs them below.
                    this.m_tbIsSelecting = true;
                    this.SetCurrentCellAddressCore(e.ColumnIndex, e.RowIndex, true, false, true);
                    this.m_tbIsSelecting = false;
                    if (!this.SelectedRows.Contains(this.Rows[e.RowIndex]))
                    {
                        this.ClearSelection();
                        this.Rows[e.RowIndex].Selected = true;
                        this.m_IsDataRowSelecting = true;
                        callBase = false;
                    }
                }
            }
            else if ((e.Button == MouseButtons.Left) && !this.m_tbCtrlKeyPressing && !this.m_tbShiftKeyPressing && !this.m_tbAltKeyPressing && (e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                // Arms a possible drag for OnMouseMove.
                this.m_tbMouseDraging = true;
                if ((this.FirstDisplayedCell != null) && this.FirstDisplayedCell.Selected)
                {
                    flag = true;
                }
                this.m_tbIsSelecting = true;
                this.SetCurrentCellAddressCore(e.ColumnIndex, e.RowIndex, true, false, true);
                this.m_tbIsSelecting = false;

                // A press in the select-all checkbox column flips that row's check value without
                // passing through the base handler.
                if (this.m_tbShowSelectAll && (e.ColumnIndex == 0) && (this.Columns[e.ColumnIndex] is tbDataGridViewCheckBoxColumn))
                {
                    tbDataGridViewCheckBoxCell cell = (tbDataGridViewCheckBoxCell) this.Rows.SharedRow(e.RowIndex).Cells[e.ColumnIndex];
                    cell.Value = !Conversions.ToBoolean(cell.Value);
                    this.InvalidateCell(cell);
                    callBase = false;
                }
                else if (this.SelectedRows.Contains(this.Rows[e.RowIndex]))
                {
                    tbDataGridViewCell cell2 = (tbDataGridViewCell) this.Rows.SharedRow(e.RowIndex).Cells[e.ColumnIndex];
                    cell2.MouseDown(e);
                    callBase = false;
                }
                else
                {
                    // An unselected row is selected by the base handler. The flag blocks both the
                    // drag and the mouse-up reselection for this press.
                    this.m_IsDataRowSelecting = true;
                }
            }

            if (callBase)
            {
                base.OnCellMouseDown(e);
            }
            // Runs the removals and sorts queued while the current cell moved.
            this.ProcessPendingRows();
            // Repaints the whole grid when the first displayed cell was selected before the press,
            // or when the current row is the first scrolled row.
            if (flag || ((this.CurrentRow != null) && (this.CurrentRow.Index == this.FirstDisplayedScrollingRowIndex)))
            {
                this.Refresh();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            // A mouse-up on a header or outside the rows returns before the base handler.
            if ((e.RowIndex < 0) || (e.RowIndex >= this.RowCount))
            {
                return;
            }

            if ((e.Button == MouseButtons.Left) && !this.m_tbCtrlKeyPressing && !this.m_tbShiftKeyPressing && !this.m_tbAltKeyPressing && !this.m_IsDataRowSelecting && (e.ColumnIndex >= 0))
            {
                // On the checkbox column, a plain click toggles the cell's Selected state.
                // Elsewhere it collapses the selection to the clicked row, which is how a press on
                // one of several selected rows ends as a single selection.
                if (this.m_tbShowSelectAll && (e.ColumnIndex == 0) && (this.Columns[e.ColumnIndex] is tbDataGridViewCheckBoxColumn))
                {
                    tbDataGridViewCheckBoxCell cell = (tbDataGridViewCheckBoxCell) this.Rows.SharedRow(e.RowIndex).Cells[e.ColumnIndex];
                    cell.Selected = !cell.Selected;
                    this.InvalidateCell(cell);
                }
                else
                {
                    try
                    {
                        // If moving the current cell throws, the selection is not cleared and
                        // stays as it was.
                        this.SetCurrentCellAddressCore(e.ColumnIndex, e.RowIndex, true, false, true);
                        this.ClearSelection();
                        this.Rows[e.RowIndex].Selected = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            base.OnCellMouseUp(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnScroll(ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                foreach (tbDataGridViewRow row in this.DictGroupKeys.Values)
                {
                    this.InvalidateRow(row.Index);
                }
            }
            base.OnScroll(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            // At this point ContextMenuStrip already holds the new strip. Removing the handler
            // before adding it keeps it attached only once if the same strip is assigned again.
            if (this.ContextMenuStrip != null)
            {
                this.ContextMenuStrip.Opening -= new CancelEventHandler(this.onBeforeContextMenuShow);
            }
            base.OnContextMenuStripChanged(e);
            if (this.ContextMenuStrip != null)
            {
                this.ContextMenuStrip.Opening += new CancelEventHandler(this.onBeforeContextMenuShow);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onBeforeContextMenuShow(object sender, CancelEventArgs e)
        {
            // Cancels the menu unless the cursor is over a data row. For example, a right-click on
            // a column header or on the empty area below the rows shows no menu.
            Point point = this.PointToClient(Cursor.Position);
            HitTestInfo info = this.HitTest(point.X, point.Y);
            if ((info == null) || (info.RowIndex < 0) || (info.RowIndex >= this.Rows.Count))
            {
                e.Cancel = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPendingRows()
        {
            // DoEvents lets queued window messages run first, which can re-enter this control's
            // handlers before the queues are processed.
            Application.DoEvents();
            this.SuspendLayout();
            // Each row is deselected before removal, and a failing removal is skipped so the rest
            // still run. Queued sorts are then applied in the order requested, so the last one
            // decides the final order.
            foreach (tbDataGridViewRow row in this.m_tbPendingRemoveRows)
            {
                try
                {
                    if (row.Selected)
                    {
                        row.Selected = false;
                    }
                    this.Rows.Remove(row);
                }
                catch (Exception)
                {
                }
            }
            foreach (KeyValuePair<tbDataGridViewColumn, ListSortDirection> pair in this.m_tbAryListSortColumns)
            {
                try
                {
                    this.Sort((DataGridViewColumn) pair.Key, pair.Value);
                }
                catch (Exception)
                {
                }
            }
            this.ResumeLayout();
            // Both queues are cleared after processing, so each request runs once.
            this.m_tbAryListSortColumns.Clear();
            this.m_tbPendingRemoveRows.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSortColumn(tbDataGridViewColumn column, ListSortDirection direct)
        {
            // While the current cell is moving, sorting at once could re-enter the grid's
            // current-cell change, which the grid rejects. The request is queued for
            // ProcessPendingRows instead.
            if (!this.m_tbIsSelecting)
            {
                this.Sort((DataGridViewColumn) column, direct);
            }
            else
            {
                this.m_tbAryListSortColumns.Add(new KeyValuePair<tbDataGridViewColumn, ListSortDirection>(column, direct));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRemoveRow(tbDataGridViewRow row)
        {
            // Removal is deferred in the same way while the current cell moves.
            if (this.m_tbIsSelecting)
            {
                this.m_tbPendingRemoveRows.Add(row);
            }
            else
            {
                this.Rows.Remove(row);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurrentRow(int rowIndex)
        {
            try
            {
                // Picks the visible column with the lowest Index, not the lowest display position,
                // and defaults to 0 when no column is visible.
                int columnIndex = 0;
                foreach (DataGridViewColumn column in this.Columns)
                {
                    if (column.Visible)
                    {
                        columnIndex = column.Index;
                        break;
                    }
                }
                this.SetCurrentRow(rowIndex, columnIndex);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurrentRow(int rowIndex, int columnIndex)
        {
            // Marks the move as programmatic: requests made meanwhile are queued, and the
            // automatic-selection marker is cleared so the selection handler keeps this selection.
            this.m_tbIsSelecting = true;
            this.lastSelectedRowIndex = -1;
            try
            {
                try
                {
                    // Out-of-range indices change nothing, though pending requests are still
                    // processed in finally.
                    if ((columnIndex > -1) && (columnIndex < this.ColumnCount) && (rowIndex > -1) && (rowIndex < this.RowCount))
                    {
                        int targetIndex = rowIndex;
                        // A hidden target moves to the next visible row, or failing that to the
                        // nearest visible row above. For example, with rows 2 and 3 hidden, asking
                        // for 2 gives 4, or 1 when 4 is hidden too. When no row is visible,
                        // nothing changes.
                        if (!this.Rows[rowIndex].Visible)
                        {
                            targetIndex = -1;
                            for (int num2 = rowIndex; num2 <= this.RowCount - 1; num2++)
                            {
                                if (this.Rows[num2].Visible)
                                {
                                    targetIndex = num2;
                                    break;
                                }
                            }
                            if (targetIndex == -1)
                            {
                                for (int num3 = rowIndex - 1; num3 >= 0; num3--)
                                {
                                    if (this.Rows[num3].Visible)
                                    {
                                        targetIndex = num3;
                                        break;
                                    }
                                }
                            }
                        }

                        if (targetIndex >= 0)
                        {
                            // If the row is already current, it is selected without clearing other
                            // selections, and CurrentCellChanged is raised by hand because the
                            // current cell does not move.
                            if ((this.CurrentRow != null) && (this.CurrentRow.Index == targetIndex))
                            {
                                this.Rows[targetIndex].Selected = true;
                                this.OnCurrentCellChanged(EventArgs.Empty);
                            }
                            else
                            {
                                this.ClearSelection();
                                this.Rows[targetIndex].Selected = true;
                                this.SetCurrentCellAddressCore(columnIndex, targetIndex, true, false, true);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.ProcessPendingRows();
            }
            this.m_tbIsSelecting = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddGroup(string groupText, object[] aryGroupRowTemplate)
        {
            // Calls from another thread are marshalled to the control's thread, and Invoke blocks
            // the caller until the call completes.
            if (this.InvokeRequired)
            {
                this.Invoke(new AddGroupCallBack(this.AddGroup), new object[] { groupText, aryGroupRowTemplate });
                return;
            }

            // Remembered for the header rows that AddGroupItem creates later.
            this.m_tbGroupRowTemplateArray = aryGroupRowTemplate;
            tbDataGridViewRow group = new tbDataGridViewRow(true, groupText);
            // Header rows are 24 pixels high, against 22 for data rows.
            group.Height = 0x18;
            group.CreateCells(this, aryGroupRowTemplate);
            // A header row is its own Group, which OnSortCompare relies on to order groups by
            // header index.
            group.Group = group;
            this.Rows.Add(group);
            // A duplicate text still adds a header row to the grid, but the dictionary keeps the
            // first header, so new items join that first one.
            if (!this.m_tbDictGroupKeys.ContainsKey(groupText))
            {
                this.m_tbDictGroupKeys.Add(groupText, group);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public tbDataGridViewRow AddGroupItem(string groupText, object[] paraArray)
        {
            return this.AddGroupItem(groupText, paraArray, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public tbDataGridViewRow AddGroupItem(string groupText, object[] paraArray, bool isAddFirst)
        {
            int index;
            // Each item is a clone of the row template, so it takes the template's type and
            // height.
            tbDataGridViewRow row3 = (tbDataGridViewRow) this.RowTemplate.Clone();
            if (this.ViewStyle == ViewStyle.List)
            {
                // The first item switches the grid to Group view; nothing in this class switches
                // it back.
                this.ViewStyle = ViewStyle.Group;
            }
            // Any failure, such as an error while creating cells, is swallowed, and the row is
            // still returned.
            try
            {
                row3.CreateCells(this, paraArray);
                // With empty group text the row gets its cells but is never inserted, so it is
                // returned detached from the grid.
                if (groupText.Length > 0)
                {
                    if (this.m_tbDictGroupKeys.ContainsKey(groupText))
                    {
                        tbDataGridViewRow row = this.m_tbDictGroupKeys[groupText];
                        if (!isAddFirst)
                        {
                            // New items go directly under their header, so the newest item of a
                            // group is listed first. isAddFirst instead inserts at index 0, the
                            // top of the whole grid.
                            index = row.Index + 1;
                        }
                        else
                        {
                            index = 0;
                        }
                        row3.GroupText = groupText;
                        row3.isGroup = false;
                        row3.Group = row;
                        this.Rows.Insert(index, row3);
                        row.Rows.Add(row3);
                    }
                    else
                    {
                        // An unknown group gets a header appended at the end, built from the
                        // stored template, and the item is appended right after that header.
                        this.AddGroup(groupText, this.m_tbGroupRowTemplateArray);
                        tbDataGridViewRow group = this.m_tbDictGroupKeys[groupText];
                        group.Rows.Add(row3);
                        row3.GroupText = groupText;
                        row3.isGroup = false;
                        index = this.Rows.Count;
                        row3.Group = group;
                        this.Rows.Insert(index, row3);
                    }
                }
            }
            catch (Exception)
            {
            }
            return row3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveGroupItem(tbDataGridViewRow row)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new RemoveGroupItemCallBack(this.RemoveGroupItem), new object[] { row });
                return;
            }

            // The row is removed from the grid first, and then from its group's member list if it
            // names a known group. Removing the last member also removes the header row and its
            // dictionary key, so the next item with that text creates a new group.
            string groupText = row.GroupText;
            this.Rows.Remove(row);
            if (groupText.Length == 0)
            {
                return;
            }
            if (!this.m_tbDictGroupKeys.ContainsKey(groupText))
            {
                return;
            }

            tbDataGridViewRow dataGridViewRow = this.m_tbDictGroupKeys[groupText];
            dataGridViewRow.Rows.Remove(row);
            if (dataGridViewRow.Rows.Count == 0)
            {
                this.Rows.Remove(dataGridViewRow);
                this.m_tbDictGroupKeys.Remove(groupText);
            }
        }

        /// <summary>
        /// Delegate types for the Invoke calls that AddGroup and RemoveGroupItem make from other
        /// threads.
        /// </summary>
        private delegate void AddGroupCallBack(string groupText, object[] aryGroupRowTemplate);

        private delegate void RemoveGroupItemCallBack(tbDataGridViewRow row);
    }
}
