/*
 * Draws a custom grid cell that paints only its background and borders, taking border styles, grid
 * and selection colours, pens and brushes from its owning tbDataGridView rather than from the
 * paint arguments. Paint fills the background, using the selection colour when the cell is
 * selected and that part was requested, and then calls PaintBorder. PaintBorder first paints the
 * column and row divider strips and shrinks the bounds by them, then draws each of the four edges
 * by its border style, trimming line ends where neighbouring edges meet at a corner. Mouse
 * movement records the grid's hover row and repaints the old and new rows, while Enabled and
 * Invalidate also request repaints through the grid. tbClone copies this cell's state into another
 * cell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace quameVik.Components
{
    /// <summary>
    /// Base cell whose owning grid must be a tbDataGridView: several members cast DataGridView to
    /// that type without checking, so placing the cell in another DataGridView type makes those
    /// casts throw InvalidCastException.
    /// </summary>
    public class tbDataGridViewCell : DataGridViewCell
    {
        #region Proteced Variables
        /// <summary>
        /// Skip-paint flag, reached by subclasses through tbSkipPaint; false after construction.
        /// </summary>
        protected bool mSkipPaint;
        /// <summary>
        /// Backing value for Enabled; true after construction.
        /// </summary>
        protected bool m_Enable;
        #endregion

        #region Public
        /// <summary>
        /// A new cell starts enabled, with painting not skipped.
        /// </summary>
        public tbDataGridViewCell()
            : base()
        {
            mSkipPaint = false;
            m_Enable = true;
        }
        #endregion

        #region Protected Properties
        protected bool tbSkipPaint
        {
            set { mSkipPaint = value; }
            get { return mSkipPaint; }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting Enabled always requests a repaint through Invalidate, even when the value is
        /// unchanged; while the cell is not in a grid nothing is repainted.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enable; }
            set
            {
                if (m_Enable != value)
                {
                    m_Enable = value;
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Hides the base property with a typed view of the owning grid: null while the cell is
        /// detached, and an InvalidCastException if the grid is some other DataGridView type.
        /// </summary>
        public new tbDataGridView DataGridView
        {
            get
            {
                return (tbDataGridView)base.DataGridView;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Public entry to the protected OnMouseDown, so code outside the cell's class chain can
        /// forward a mouse-down to this cell.
        /// </summary>
        public void MouseDown(DataGridViewCellMouseEventArgs e)
        {
            OnMouseDown(e);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Squared distance between two colours in RGB space, with no square root taken; the result
        /// ranges from 0 to 195075 (3 × 255²), so an int holds it. Example: (100,100,100) against
        /// (120,110,100) gives 400 + 100 + 0 = 500.
        /// </summary>
        internal static int ColorDiff(Color a, Color b)
        {
            int r = a.R - b.R;
            int g = a.G - b.G;
            int B = a.B - b.B;
            return r * r + g * g + B * B;
        }
        /// <summary>
        /// Chooses a dark and a light border pen for colour a. When a lies close to the system dark
        /// or light-light colour (squared distance under 1000, or under 2000 in high-contrast
        /// mode), that pen uses a shade derived from a instead of the system colour. Example: a
        /// distance of 500 to ControlDark in normal mode picks ControlPaint.Dark(a). Both ref pens
        /// are always overwritten, and each comes from the grid's getPen.
        /// </summary>
        internal void AdjustedBorderPen(Color a, ref Pen aP_DarkPen, ref Pen aP_LightPen)
        {
            tbDataGridView g = (tbDataGridView)DataGridView;
            int darkDiff = ColorDiff(a, SystemColors.ControlDark);
            int lightDiff = ColorDiff(a, SystemColors.ControlLightLight);
            // High contrast widens the closeness threshold and switches to the stronger DarkDark
            // and LightLight shades.
            if (SystemInformation.HighContrast)
            {
                if (darkDiff < 2000)
                {
                    aP_DarkPen = g.getPen(ControlPaint.DarkDark(a));
                }
                else
                {
                    aP_DarkPen = g.getPen(SystemColors.ControlDark);
                }
                if (lightDiff < 2000)
                {
                    aP_LightPen = g.getPen(ControlPaint.LightLight(a));
                }
                else
                {
                    aP_LightPen = g.getPen(SystemColors.ControlLightLight);
                }
            }
            else
            {
                if (darkDiff < 1000)
                {
                    aP_DarkPen = g.getPen(ControlPaint.Dark(a));
                }
                else
                {
                    aP_DarkPen = g.getPen(SystemColors.ControlDark);
                }
                if (lightDiff < 1000)
                {
                    aP_LightPen = g.getPen(ControlPaint.Light(a));
                }
                else
                {
                    aP_LightPen = g.getPen(SystemColors.ControlLightLight);
                }
            }
        }
        /// <summary>
        /// Tracks which row the mouse is over. The local RowIndex holds the grid's previous hover
        /// row and shadows the cell's own property, so this.RowIndex is needed for the cell's row.
        /// The new hover index is stored even when hover response is off.
        /// </summary>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseMove(e);
            int RowIndex = DataGridView.tbMouseHoverRowIndex;
            DataGridView.tbMouseHoverRowIndex = this.RowIndex;
            // Repaints only when hover response is on and the mouse has entered a different row,
            // so the old row and the new row are both redrawn.
            if (DataGridView.tbMouseHoverResponse && DataGridView.tbMouseHoverRowIndex != RowIndex)
            {
                // The previous hover row may be -1 when no row was hovered yet, or at or past
                // RowCount after rows were removed, so it is range-checked before that row is
                // invalidated.
                if (RowIndex >= 0 && RowIndex < DataGridView.RowCount)
                {
                    ((tbDataGridView)DataGridView).InvalidateRow(RowIndex);
                }
                DataGridView.InvalidateRow(this.RowIndex);
            }
        }
        /// <summary>
        /// Draws the borders from the grid's tbAdvancedCellBorderStyle, not from the
        /// advancedBorderStyle argument; when the grid has no such style, nothing is drawn, not
        /// even the dividers. Divider strips are painted first and cut from bounds, so the edge
        /// lines that follow fall within the remaining rectangle.
        /// </summary>
        protected override void PaintBorder(Graphics graphics, Rectangle clipBounds, Rectangle bounds, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle)
        {
            tbDataGridView g = (tbDataGridView)DataGridView;
            DataGridViewAdvancedBorderStyle aDvBorderStyle = g.tbAdvancedCellBorderStyle;
            if (aDvBorderStyle == null) return;
            #region 画背景及边框
            //画背景
            Pen FillPen = g.getPen(cellStyle.BackColor);
            // Selected cells draw single lines in the grid's selection grid colour. FillPen
            // carries the back colour, so a partial outset can blank an edge before drawing a
            // shorter line over it.
            Pen LinePen = Selected ? g.getPen(g.tbSelectGridColor) : g.getPen(g.GridColor);
            // Dark and light pens both start as the line pen, so in this method the inset, outset
            // and double styles draw in that one colour and differ only in where their lines go.
            Pen DarkPen = LinePen;
            Pen LightPen = LinePen;
            // Column divider width; zero for a cell with no owning column.
            int VAdjusted = (OwningColumn == null) ? 0 : OwningColumn.DividerWidth;
            if (VAdjusted != 0)
            {
                // Clamped so the strip is never wider than the cell.
                if (VAdjusted > bounds.Width)
                {
                    VAdjusted = bounds.Width;
                }
                Color vc;
                switch (aDvBorderStyle.Right)
                {
                    case DataGridViewAdvancedCellBorderStyle.Single:
                        vc = g.getPen(g.GridColor).Color;
                        break;
                    case DataGridViewAdvancedCellBorderStyle.Inset:
                        vc = SystemColors.ControlLightLight;
                        break;
                    default:
                        vc = SystemColors.ControlDark;
                        break;
                }
                // The strip is filled at the left edge of bounds, in a colour picked from the
                // right border style. Example: bounds.X 10, width 80 and divider 2 fill x 10 and
                // 11, then the width drops to 78 while X stays 10.
                graphics.FillRectangle((Brush)g.getBrush(vc), bounds.X, bounds.Y, VAdjusted, bounds.Height);
                bounds.Width -= VAdjusted;
                // Stops when the divider took the whole width, leaving no room for edge lines.
                if (bounds.Width <= 0) return;
            }
            //画底部升格线
            int HAdjusted = (OwningRow == null) ? 0 : OwningRow.DividerHeight;
            // Row divider height, zero with no owning row, is painted as a strip along the bottom
            // of the already narrowed bounds, coloured from the bottom border style.
            if (HAdjusted != 0)
            {
                if (HAdjusted > bounds.Height)
                {
                    HAdjusted = bounds.Height;
                }
                Color lc;
                switch (aDvBorderStyle.Bottom)
                {
                    case DataGridViewAdvancedCellBorderStyle.Single:
                        lc = g.getPen(g.GridColor).Color;
                        break;
                    case DataGridViewAdvancedCellBorderStyle.Inset:
                        lc = SystemColors.ControlLightLight;
                        break;
                    default:
                        lc = SystemColors.ControlDark;
                        break;
                }
                // Example: Bottom 30 and a divider of 1 fill row y 29 across the remaining width,
                // then the height shrinks by one, so the bottom edge line lands on y 28.
                graphics.FillRectangle((Brush)g.getBrush(lc), bounds.X, bounds.Bottom - HAdjusted, bounds.Width, HAdjusted);
                bounds.Height -= HAdjusted;
                if (bounds.Height <= 0) return;
            }
            #endregion

            // When every edge is None, nothing is left to draw after the dividers.
            if (aDvBorderStyle.All == DataGridViewAdvancedCellBorderStyle.None) return;
            // Start and End hold the first and last pixel of a shortened line; each case sets both
            // before using them.
            int Start, End;

            #region 绘制左边的线条
            // Left edge on column bounds.X; the double styles add an inner line on X+1.
            switch (aDvBorderStyle.Left)
            {
                case DataGridViewAdvancedCellBorderStyle.Single:
                    graphics.DrawLine(LinePen, bounds.X, bounds.Y, bounds.X, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Inset:
                    graphics.DrawLine(DarkPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.InsetDouble:
                    // The inner line runs from Y+1 to Bottom-1. It starts at Y when the top edge
                    // is None or a partial outset, and reaches Bottom when the bottom edge is a
                    // partial outset. Example: Y 0 and Bottom 20 give 1 to 19.
                    Start = bounds.Y + 1;
                    End = bounds.Bottom - 1;
                    if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.OutsetPartial || aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start -= 1;
                    }
                    if (aDvBorderStyle.Bottom == DataGridViewAdvancedCellBorderStyle.OutsetPartial)
                    {
                        End += 1;
                    }
                    graphics.DrawLine(LightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom - 1);
                    graphics.DrawLine(DarkPen, bounds.X + 1, Start, bounds.X + 1, End);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Outset:
                    graphics.DrawLine(LightPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.OutsetDouble:
                    Start = bounds.Y + 1;
                    End = bounds.Bottom - 1;
                    if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.OutsetPartial || aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start -= 1;
                    }
                    if (aDvBorderStyle.Bottom == DataGridViewAdvancedCellBorderStyle.OutsetPartial)
                    {
                        End += 1;
                    }
                    graphics.DrawLine(DarkPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom - 1);
                    graphics.DrawLine(LightPen, bounds.X + 1, Start, bounds.X + 1, End);
                    break;
                case DataGridViewAdvancedCellBorderStyle.OutsetPartial:
                    // A partial outset blanks the whole edge with the back colour, then draws a
                    // shorter line from Y+2 to Bottom-3. That line moves one pixel lower under a
                    // double top and one pixel higher when the top is None. Example: Y 0 and
                    // Bottom 20 give 2 to 17.
                    Start = bounds.Y + 2;
                    End = bounds.Bottom - 3;
                    if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                    {
                        Start += 1;
                    }
                    else if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start -= 1;
                    }
                    graphics.DrawLine(FillPen, bounds.X, bounds.Y, bounds.X, bounds.Bottom - 1);
                    graphics.DrawLine(LightPen, bounds.X, Start, bounds.X, End);
                    break;
            }
            #endregion

            #region 绘制右边的线条
            // Right edge on column Right-1; the double styles draw a full-height line on Right-2
            // and a shortened line on Right-1.
            switch (aDvBorderStyle.Right)
            {
                case DataGridViewAdvancedCellBorderStyle.Single:
                    graphics.DrawLine(LinePen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Inset:
                    graphics.DrawLine(LightPen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.InsetDouble:
                    Start = bounds.Y + 1;
                    End = bounds.Bottom - 1;
                    if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.OutsetPartial || aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start -= 1;
                    }
                    // Unlike the left edge, an inset bottom also stretches this inner line down to
                    // Bottom.
                    if (aDvBorderStyle.Bottom == DataGridViewAdvancedCellBorderStyle.OutsetPartial || aDvBorderStyle.Bottom == DataGridViewAdvancedCellBorderStyle.Inset)
                    {
                        End += 1;
                    }
                    graphics.DrawLine(LightPen, bounds.Right - 2, bounds.Y, bounds.Right - 2, bounds.Bottom - 1);
                    graphics.DrawLine(DarkPen, bounds.Right - 1, Start, bounds.Right - 1, End);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Outset:
                    graphics.DrawLine(DarkPen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.OutsetDouble:
                    Start = bounds.Y + 1;
                    End = bounds.Bottom - 1;
                    if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.OutsetPartial || aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start -= 1;
                    }
                    if (aDvBorderStyle.Bottom == DataGridViewAdvancedCellBorderStyle.OutsetPartial)
                    {
                        End += 1;
                    }
                    graphics.DrawLine(DarkPen, bounds.Right - 2, bounds.Y, bounds.Right - 2, bounds.Bottom - 1);
                    graphics.DrawLine(LightPen, bounds.Right - 1, Start, bounds.Right - 1, End);
                    break;
                // Mirrors the left partial outset on column Right-1, with the shorter line in the
                // dark pen.
                case DataGridViewAdvancedCellBorderStyle.OutsetPartial:
                    Start = bounds.Y + 2;
                    End = bounds.Bottom - 3;
                    if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                    {
                        Start += 1;
                    }
                    else if (aDvBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start -= 1;
                    }
                    graphics.DrawLine(FillPen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom - 1);
                    graphics.DrawLine(DarkPen, bounds.Right - 1, Start, bounds.Right - 1, End);
                    break;
            }
            #endregion

            #region 绘制顶部的线条
            // Top edge along row bounds.Y; line ends are pulled in where a left or right edge
            // style already uses the corner pixels.
            switch (aDvBorderStyle.Top)
            {
                case DataGridViewAdvancedCellBorderStyle.Single:
                    graphics.DrawLine(LinePen, bounds.X, bounds.Y, bounds.Right - 1, bounds.Y);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Inset:
                    // Example: X 0, Right 50, a double left edge and an Inset right edge give a
                    // line from 1 to 48.
                    Start = bounds.X;
                    End = bounds.Right - 1;
                    if (aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                    {
                        Start += 1;
                    }
                    if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.Inset || aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.Outset)
                    {
                        End -= 1;
                    }
                    graphics.DrawLine(DarkPen, Start, bounds.Y, End, bounds.Y);
                    break;
                case DataGridViewAdvancedCellBorderStyle.InsetDouble:
                    Start = bounds.X;
                    // The inner line starts at X+1 unless the left edge is None or a partial
                    // outset. It ends at Right-2 unless the right edge is None or a partial
                    // outset, in which case it reaches Right-1.
                    if (aDvBorderStyle.Left != DataGridViewAdvancedCellBorderStyle.OutsetPartial && aDvBorderStyle.Left != DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start += 1;
                    }
                    End = bounds.Right - 2;
                    if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.OutsetPartial || aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        End += 1;
                    }
                    graphics.DrawLine(LightPen, bounds.X, bounds.Y, bounds.Right - 1, bounds.Y);
                    graphics.DrawLine(DarkPen, Start, bounds.Y + 1, End, bounds.Y + 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Outset:
                    Start = bounds.X;
                    End = bounds.Right - 1;
                    if (aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                    {
                        Start += 1;
                    }
                    if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.Inset || aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.Outset)
                    {
                        End -= 1;
                    }
                    graphics.DrawLine(LightPen, Start, bounds.Y, End, bounds.Y);
                    break;
                case DataGridViewAdvancedCellBorderStyle.OutsetDouble:
                    Start = bounds.X;
                    if (aDvBorderStyle.Left != DataGridViewAdvancedCellBorderStyle.OutsetPartial && aDvBorderStyle.Left != DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start += 1;
                    }
                    End = bounds.Right - 2;
                    if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.OutsetPartial || aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.None)
                    {
                        End += 1;
                    }
                    graphics.DrawLine(DarkPen, bounds.X, bounds.Y, bounds.Right - 1, bounds.Y);
                    graphics.DrawLine(LightPen, Start, bounds.Y + 1, End, bounds.Y + 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.OutsetPartial:
                    Start = bounds.X;
                    End = bounds.Right - 1;
                    if (aDvBorderStyle.Left != DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start += 1;
                        if (aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                        {
                            Start += 1;
                        }
                    }
                    if (aDvBorderStyle.Right != DataGridViewAdvancedCellBorderStyle.None)
                    {
                        End -= 1;
                        if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                        {
                            End -= 1;
                        }
                    }
                    graphics.DrawLine(FillPen, Start, bounds.Y, End, bounds.Y);
                    graphics.DrawLine(LightPen, Start + 1, bounds.Y, End - 1, bounds.Y);
                    break;
            }
            #endregion

            #region 绘制底部的线条
            // Bottom edge along row Bottom-1, which sits above any row divider strip painted
            // earlier.
            switch (aDvBorderStyle.Bottom)
            {
                case DataGridViewAdvancedCellBorderStyle.Single:
                    graphics.DrawLine(LinePen, bounds.X, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Inset:
                    // Stops one pixel short of the right end only when the right edge is
                    // InsetDouble.
                    End = bounds.Right - 1;
                    if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                    {
                        End -= 1;
                    }
                    graphics.DrawLine(LightPen, bounds.X, bounds.Bottom - 1, End, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.Outset:
                    Start = bounds.X;
                    End = bounds.Right - 1;
                    // Stops one pixel short when the right edge is either double style.
                    if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.InsetDouble || aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.OutsetDouble)
                    {
                        End -= 1;
                    }
                    graphics.DrawLine(DarkPen, Start, bounds.Bottom - 1, End, bounds.Bottom - 1);
                    break;
                case DataGridViewAdvancedCellBorderStyle.OutsetPartial:
                    // Uses the same end trimming as the partial top, but the visible line is drawn
                    // in the dark pen.
                    Start = bounds.X;
                    End = bounds.Right - 1;
                    if (aDvBorderStyle.Left != DataGridViewAdvancedCellBorderStyle.None)
                    {
                        Start += 1;
                        if (aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                        {
                            Start += 1;
                        }
                    }
                    if (aDvBorderStyle.Right != DataGridViewAdvancedCellBorderStyle.None)
                    {
                        End -= 1;
                        if (aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.OutsetDouble || aDvBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.InsetDouble)
                        {
                            End -= 1;
                        }
                    }
                    graphics.DrawLine(FillPen, Start, bounds.Bottom - 1, End, bounds.Bottom - 1);
                    graphics.DrawLine(DarkPen, Start + 1, bounds.Bottom - 1, End - 1, bounds.Bottom - 1);
                    break;
            }
            #endregion
        }
        /// <summary>
        /// Paints only the background and the border; the value, formatted value and error text are
        /// not drawn here.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            Color cb;
            // The selection colour is used only when the cell is selected and the caller asked for
            // the selection background; otherwise the normal back colour is filled.
            if (Selected && ((paintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground))
                cb = cellStyle.SelectionBackColor;
            else
                cb = cellStyle.BackColor;
            tbDataGridView g = (tbDataGridView)DataGridView;
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                graphics.FillRectangle((Brush)g.getBrush(cb), cellBounds);
            // Passes the full cellBounds to PaintBorder, which draws its strips and lines inside
            // them.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }
        /// <summary>
        /// Copies this cell's value type, style, texts, context menu and tag into cell, plus
        /// selection and value where the conditions below allow.
        /// </summary>
        protected void tbClone(tbDataGridViewCell cell)
        {
            cell.ValueType = ValueType;
            // A new style object, so later style edits on either cell leave the other unchanged.
            cell.Style = new DataGridViewCellStyle(Style);
            cell.ErrorText = ErrorText;
            cell.ToolTipText = ToolTipText;
            cell.ContextMenuStrip = ContextMenuStrip;
            // Selection is copied only when the target cell already belongs to a grid.
            if (cell.DataGridView != null)
            {
                cell.Selected = this.Selected;
            }
            cell.Tag = Tag;
            // A shared row's cell in a grid (RowIndex -1) has no value of its own to copy.
            if (DataGridView == null || RowIndex >= 0)
            {
                cell.Value = this.Value;
            }
        }
        /// <summary>
        /// Asks the grid to repaint just this cell; does nothing while the cell is detached.
        /// </summary>
        public void Invalidate()
        {
            if (DataGridView != null)
            {
                ((tbDataGridView)DataGridView).InvalidateCell(this);
            }
        }
        #endregion
    }
}
