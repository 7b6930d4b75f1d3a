/*
 * A text cell that keeps the raw value in mSourceText and a split copy in mLinesText, then paints
 * an optional icon followed by those lines. SetValue splits the new text on a separator string and
 * hands only the first part to the base cell's value. Paint reads mLinesText, not the cell value,
 * so the extra lines exist only in this painter: one line follows the cell alignment, and several
 * lines are stacked with the remainder in grey. Clone copies the base state through tbClone, then
 * shares the lines array and the source text.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
    public class tbDataGridViewTextBoxCell : tbDataGridViewCell
    {
        #region "New Proerty"
        /// <summary>
        /// 表格中的原始内容
        /// </summary>
        protected string mSourceText;
        /// <summary>
        /// 表格中的内容，分行
        /// </summary>
        protected string[] mLinesText;
        /// <summary>
        /// 内容是否折叠
        /// </summary>
        protected bool mIsCracked;
        protected Image mImageAuthorised;
        protected Image mIcon;
        /// <summary>
        /// Horizontal gap in pixels between the icon's right edge and the start of the text area.
        /// </summary>
        protected int mIconPlaceText = 20;
        protected Padding mPadding = new Padding(0);
        /// <summary>
        /// The icon rectangle always uses this size, whatever the image's own size, because
        /// DrawIcon stretches the image into it.
        /// </summary>
        protected Size mIconSize = new Size(16, 16);
        protected bool mIconShadow = false;
        /// <summary>
        /// Set only by Paint when an icon exists, so it keeps its last position if the icon is
        /// later cleared.
        /// </summary>
        protected Rectangle mIconRect;
        #endregion

        public tbDataGridViewTextBoxCell()
        {
            mSourceText = "";
            // Starts with one empty element so SetValue can read mLinesText[0] on its first call
            // without an index error.
            mLinesText = new string[] { "" };
        }

        #region "New Property"

        /// <summary>
        /// Unlike tbIcon, this setter does not invalidate the cell, so a new size appears only on
        /// the next repaint.
        /// </summary>
        public Size tbIconSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIconSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mIconSize = value; }
        }

        public bool tbIconShadow
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mIconShadow; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mIconShadow = value; }
        }

        /// <summary>
        /// The setter calls InvalidateCell on DataGridView when the cell already belongs to a
        /// grid.
        /// </summary>
        public Image tbIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mIcon = value;
                if (this.DataGridView != null)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }
        /// <summary>
        /// 图标与文字之间的距离
        /// </summary>
        public int tbIconPlaceText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIconPlaceText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mIconPlaceText = value;
                if (this.DataGridView != null)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// 原来内容
        /// </summary>
        public string[] tbLines
        {
            // Returns the internal array itself, so changing its elements changes what Paint
            // draws.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mLinesText; }
        }

        public string tbSourceText
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mSourceText; }
        }

        public bool tbIsCracked
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mIsCracked; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mIsCracked = value; }
        }
        public Padding tbPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPadding; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                mPadding = value;
                Invalidate();
            }
        }


        #endregion

        #region "Overridden Properties"


        /// <summary>
        /// Gets the type of the underlying value for this cell
        /// </summary>
        public override object DefaultNewRowValue
        {
            // New rows start with an empty string rather than null, which matches the
            // normalisation in SetValue.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ""; }
        }

        public override Type ValueType
        {
            // The getter always reports String and the setter discards what it is given, so the
            // value type cannot be changed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Type.GetType("System.String"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        #endregion

        #region "New Method"
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetSourceText(string sourceText)
        {
            mSourceText = sourceText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetLines(string[] lines)
        {
            mLinesText = lines;
        }
        #endregion

        /// <summary>
        /// Returns a copy of this instance
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            tbDataGridViewTextBoxCell cell = new tbDataGridViewTextBoxCell();
            // This method itself copies only the lines and the source text. Icon, padding and the
            // other fields come across only if tbClone copies them.
            base.tbClone(cell);
            cell.SetLines(this.tbLines);
            cell.SetSourceText(this.tbSourceText);
            return cell;
        }

        /// <summary>
        /// Draws tbIcon stretched into the icon rectangle.
        /// </summary>
        protected virtual void DrawIcon(Graphics graphics, Rectangle iconRect)
        {
            // Graphics.DrawImage with a rectangle scales mIcon to fill iconRect. Subclasses can
            // override this to draw the icon another way.
            graphics.DrawImage(mIcon, iconRect);
        }

        /// <summary>
        /// Paints the background and borders through the base cell, then the icon (tbIconSize,
        /// vertically centred after the padding) and the text lines: one line uses the cell
        /// alignment; with several lines the first sits in the upper half and the rest, in grey,
        /// in the lower half.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // Background and borders are already drawn by the base call, so returning here only
            // skips the icon and the text.
            if (mSkipPaint || (paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
            {
                return;
            }
            // Content area inside the padding. For example, cellBounds (0,0,200,40) with a padding
            // of 4 on every side gives (4,4,192,32).
            Rectangle rect = new Rectangle(cellBounds.X + mPadding.Left, cellBounds.Y + mPadding.Top, cellBounds.Width - mPadding.Horizontal, cellBounds.Height - mPadding.Vertical);
            if (mIcon != null)
            {
                // Centred vertically, continuing the example: 4 + (32 - 16) / 2 = 12, giving an
                // icon at (4,12,16,16). The text area then starts at 4 + 16 + 20 = 40.
                mIconRect = new Rectangle(rect.X, rect.Y + (rect.Height - mIconSize.Height) / 2, mIconSize.Width, mIconSize.Height);
                DrawIcon(graphics, mIconRect);
                rect = Rectangle.FromLTRB(mIconRect.Right + mIconPlaceText, rect.Top, rect.Right, rect.Bottom);
            }
            Font font = cellStyle.Font ?? DataGridView.Font;
            // A selected row uses SelectionForeColor so the text stays readable against the
            // selection background.
            Color foreColor = (elementState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor;
            // Falls back to the formatted value when no split lines are stored.
            string[] lines = mLinesText ?? new string[] { Conversions.ToString(formattedValue) };
            if (lines.Length <= 1)
            {
                // The cast works because DataGridViewContentAlignment and ContentAlignment share
                // numeric values for matching positions.
                GuiHelper.DrawText(graphics, lines.Length == 0 ? "" : lines[0], font, rect, foreColor, Color.Transparent, (ContentAlignment)cellStyle.Alignment, true, true);
                return;
            }
            // Integer division gives any odd pixel to the lower half: a height of 33 gives an
            // upper half of 16 and a lower half of 17.
            Rectangle upper = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
            Rectangle lower = Rectangle.FromLTRB(rect.X, upper.Bottom, rect.Right, rect.Bottom);
            GuiHelper.DrawText(graphics, lines[0], font, upper, foreColor, Color.Transparent, ContentAlignment.BottomLeft, true, true);
            // Lines after the first are joined with single spaces. For example, {"a","b","c"}
            // draws "a" above and "b c" below.
            GuiHelper.DrawText(graphics, string.Join(" ", lines, 1, lines.Length - 1), font, lower, Color.Gray, Color.Transparent, ContentAlignment.TopLeft, true, true);
        }

        /// <summary>
        /// Attempts to set the underlying value of the cell
        /// </summary>
        /// <param name="rowIndex">The zero-based row index of the cell</param>
        /// <param name="value">The new cell value</param>
        /// <returns>True if the value is successfully set; otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool SetValue(int rowIndex, object value)
        {
            // Null and empty input are both normalised to "" so the comparison and the split below
            // always work on a string.
            if (string.IsNullOrEmpty(Conversions.ToString(value)))
            {
                value = "";
            }
            // Binary string comparison against the stored text. An unchanged value returns false
            // without touching the lines or the base value.
            if (!Operators.ConditionalCompareObjectNotEqual(mSourceText, Operators.ConcatenateObject(value, ""), false))
            {
                return false;
            }
            mSourceText = Conversions.ToString(value);
            // The old first line is kept so the code can detect a change that affected only the
            // later lines.
            string sTemp = mLinesText[0];
            bool bStandard = false;
            // StringSplitOptions.None keeps empty parts, so the result always has at least one
            // element and mLinesText[0] below is valid.
            mLinesText = mSourceText.Split(new string[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114042) }, StringSplitOptions.None);
            if (Operators.CompareString(sTemp, mLinesText[0], false) == 0)
            {
                bStandard = true;
            }
            // Only the first part becomes the base cell value, and mLinesText has already been
            // replaced even if this call reports failure.
            bool result = base.SetValue(rowIndex, mLinesText[0]);
            // The first line, the only part given to the base value, is unchanged, so the cell is
            // invalidated explicitly so that Paint redraws the new later lines.
            if (bStandard && DataGridView != null)
            {
                DataGridView.InvalidateCell(this);
            }
            return result;
        }
    }
}
