using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
    /// <summary>
    /// 进度/按钮单元格（应用列表的操作列）。tbProgressStyle 决定显示的内容：
    /// Button 为备份、卸载按钮（tbCellButtonEnable 中的按钮），Progress/DownloadProgress 为进度条
    /// （tbProgressValue），UnsureProgress 为不确定进度，Failed 为失败文字和重新安装按钮，
    /// Text 为文字（tbText），OneButton、BackupFolder、Reinstall 为单个按钮。
    /// 进度条旁的取消按钮由 tbShowCancelButton 决定。按钮被单击时由表格（tbDataGridViewEx）触发
    /// CellButtonClick，鼠标移到按钮上时触发 ShowToolTip。
    /// </summary>
    public class tbDataGridViewProgressCellEx : tbDataGridViewCell
    {
        private ProgressStyle mProgressStyle = ProgressStyle.Button;
        private CellButtonStyle mButtonEnable = CellButtonStyle.Backup | CellButtonStyle.Uninstall;
        private int mProgressValue;
        private bool mShowCancelButton;
        private string mText = string.Empty;
        private string mTextBackup = string.Empty;
        private string mTextUnInstall = string.Empty;
        private string mTextInstall = string.Empty;
        private string mTextReInstall = string.Empty;
        private string mTextFail = string.Empty;
        private CellButtonStyle mHoverButton = CellButtonStyle.None;

        public ProgressStyle tbProgressStyle
        {
            get { return mProgressStyle; }
            set { mProgressStyle = value; Invalidate(); }
        }

        /// <summary>可用的按钮（按位组合）</summary>
        public CellButtonStyle tbCellButtonEnable
        {
            get { return mButtonEnable; }
            set { mButtonEnable = value; Invalidate(); }
        }

        /// <summary>进度 0 - 100</summary>
        public int tbProgressValue
        {
            get { return mProgressValue; }
            set { mProgressValue = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        public bool tbShowCancelButton
        {
            get { return mShowCancelButton; }
            set { mShowCancelButton = value; Invalidate(); }
        }

        public string tbText
        {
            get { return mText; }
            set { mText = value ?? string.Empty; Invalidate(); }
        }

        public string tbTextBackup
        {
            get { return mTextBackup; }
            set { mTextBackup = value ?? string.Empty; Invalidate(); }
        }

        public string tbTextUnInstall
        {
            get { return mTextUnInstall; }
            set { mTextUnInstall = value ?? string.Empty; Invalidate(); }
        }

        public string tbTextInstall
        {
            get { return mTextInstall; }
            set { mTextInstall = value ?? string.Empty; Invalidate(); }
        }

        public string tbTextReInstall
        {
            get { return mTextReInstall; }
            set { mTextReInstall = value ?? string.Empty; Invalidate(); }
        }

        public string tbTextFail
        {
            get { return mTextFail; }
            set { mTextFail = value ?? string.Empty; Invalidate(); }
        }

        public override object Clone()
        {
            tbDataGridViewProgressCellEx cell = new tbDataGridViewProgressCellEx();
            tbClone(cell);
            cell.mProgressStyle = mProgressStyle;
            cell.mButtonEnable = mButtonEnable;
            cell.mProgressValue = mProgressValue;
            cell.mShowCancelButton = mShowCancelButton;
            cell.mText = mText;
            cell.mTextBackup = mTextBackup;
            cell.mTextUnInstall = mTextUnInstall;
            cell.mTextInstall = mTextInstall;
            cell.mTextReInstall = mTextReInstall;
            cell.mTextFail = mTextFail;
            return cell;
        }

        /// <summary>
        /// The buttons shown for the current style, each with its place in the cell (cell
        /// coordinates): 70 x 24 buttons from the left, 4 pixels apart, vertically centred; the
        /// cancel button is a 16 x 16 box right of the progress bar.
        /// </summary>
        private List<KeyValuePair<CellButtonStyle, Rectangle>> GetButtons(Size cellSize)
        {
            List<KeyValuePair<CellButtonStyle, Rectangle>> buttons = new List<KeyValuePair<CellButtonStyle, Rectangle>>();
            List<CellButtonStyle> styles = new List<CellButtonStyle>();
            switch (mProgressStyle)
            {
                case ProgressStyle.Button:
                    foreach (CellButtonStyle style in new CellButtonStyle[] { CellButtonStyle.Backup, CellButtonStyle.Uninstall })
                    {
                        if ((mButtonEnable & style) == style)
                        {
                            styles.Add(style);
                        }
                    }
                    break;
                case ProgressStyle.OneButton:
                    styles.Add(CellButtonStyle.OneButton);
                    break;
                case ProgressStyle.BackupFolder:
                    styles.Add(CellButtonStyle.BackupFolder);
                    break;
                case ProgressStyle.Reinstall:
                case ProgressStyle.Failed:
                    styles.Add(CellButtonStyle.Reinstall);
                    break;
                case ProgressStyle.Progress:
                case ProgressStyle.DownloadProgress:
                case ProgressStyle.UnsureProgress:
                    if (mShowCancelButton)
                    {
                        buttons.Add(new KeyValuePair<CellButtonStyle, Rectangle>(CellButtonStyle.Cancel, new Rectangle(cellSize.Width - 24, (cellSize.Height - 16) / 2, 16, 16)));
                    }
                    return buttons;
            }
            int left = mProgressStyle == ProgressStyle.Failed ? cellSize.Width - 78 : 4;
            foreach (CellButtonStyle style in styles)
            {
                buttons.Add(new KeyValuePair<CellButtonStyle, Rectangle>(style, new Rectangle(left, (cellSize.Height - 24) / 2, 70, 24)));
                left += 74;
            }
            return buttons;
        }

        private string GetButtonText(CellButtonStyle style)
        {
            switch (style)
            {
                case CellButtonStyle.Backup:
                case CellButtonStyle.BackupFolder:
                    return mTextBackup;
                case CellButtonStyle.Uninstall:
                    return mTextUnInstall;
                case CellButtonStyle.Reinstall:
                    return mTextReInstall;
                case CellButtonStyle.Cancel:
                    return "×";
                default:
                    return mText;
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (mSkipPaint || (paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
            {
                return;
            }
            Font font = cellStyle.Font ?? DataGridView.Font;
            Color foreColor = cellStyle.ForeColor;
            Rectangle content = Rectangle.Inflate(cellBounds, -4, 0);
            switch (mProgressStyle)
            {
                case ProgressStyle.Progress:
                case ProgressStyle.DownloadProgress:
                case ProgressStyle.UnsureProgress:
                    int barRight = mShowCancelButton ? cellBounds.Right - 28 : content.Right;
                    Rectangle bar = new Rectangle(content.Left, cellBounds.Top + cellBounds.Height / 2 - 4, Math.Max(barRight - content.Left, 0), 8);
                    graphics.FillRectangle(GuiHelper.GetCacheBrush(Color.FromArgb(220, 220, 220)), bar);
                    int filled = mProgressStyle == ProgressStyle.UnsureProgress ? bar.Width : bar.Width * mProgressValue / 100;
                    graphics.FillRectangle(GuiHelper.GetCacheBrush(mProgressStyle == ProgressStyle.UnsureProgress ? Color.FromArgb(170, 200, 235) : Color.FromArgb(80, 150, 230)), new Rectangle(bar.X, bar.Y, filled, bar.Height));
                    string text = mProgressStyle == ProgressStyle.UnsureProgress ? mText : mProgressValue + "%";
                    GuiHelper.DrawText(graphics, text, font, new Rectangle(bar.X, cellBounds.Top, bar.Width, bar.Top - cellBounds.Top), foreColor, Color.Transparent, ContentAlignment.BottomCenter);
                    break;
                case ProgressStyle.Text:
                    GuiHelper.DrawText(graphics, mText, font, content, foreColor, Color.Transparent, ContentAlignment.MiddleLeft, Enabled, true);
                    break;
                case ProgressStyle.Failed:
                    GuiHelper.DrawText(graphics, mTextFail, font, content, Color.FromArgb(220, 50, 40), Color.Transparent, ContentAlignment.MiddleLeft, Enabled, true);
                    break;
            }
            foreach (KeyValuePair<CellButtonStyle, Rectangle> button in GetButtons(cellBounds.Size))
            {
                Rectangle rect = button.Value;
                rect.Offset(cellBounds.Location);
                bool enabled = Enabled && (button.Key == CellButtonStyle.Cancel || mProgressStyle != ProgressStyle.Button || (mButtonEnable & button.Key) == button.Key);
                Color back = !enabled ? Color.Gainsboro : (mHoverButton == button.Key ? Color.FromArgb(225, 238, 252) : Color.White);
                graphics.FillRectangle(GuiHelper.GetCacheBrush(back), rect);
                graphics.DrawRectangle(GuiHelper.GetCachePen(Color.FromArgb(170, 170, 170)), new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1));
                GuiHelper.DrawText(graphics, GetButtonText(button.Key), font, rect, enabled ? foreColor : Color.Gray, Color.Transparent, ContentAlignment.MiddleCenter, enabled, true);
            }
        }

        private CellButtonStyle HitButton(Point location)
        {
            Rectangle bounds = DataGridView.GetCellDisplayRectangle(ColumnIndex, RowIndex, false);
            foreach (KeyValuePair<CellButtonStyle, Rectangle> button in GetButtons(bounds.Size))
            {
                if (button.Value.Contains(location))
                {
                    return button.Key;
                }
            }
            return CellButtonStyle.None;
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseMove(e);
            CellButtonStyle hover = HitButton(e.Location);
            if (hover == mHoverButton)
            {
                return;
            }
            mHoverButton = hover;
            Invalidate();
            tbDataGridViewEx grid = DataGridView as tbDataGridViewEx;
            if (hover != CellButtonStyle.None && grid != null)
            {
                grid.RaiseShowToolTip(new CellButtonEventArgs(hover, this));
            }
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
            if (mHoverButton != CellButtonStyle.None)
            {
                mHoverButton = CellButtonStyle.None;
                Invalidate();
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            CellButtonStyle button = HitButton(e.Location);
            tbDataGridViewEx grid = DataGridView as tbDataGridViewEx;
            if (button == CellButtonStyle.None || grid == null || !Enabled)
            {
                return;
            }
            if (mProgressStyle == ProgressStyle.Button && (mButtonEnable & button) != button)
            {
                return;
            }
            grid.RaiseCellButtonClick(new CellButtonEventArgs(button, this));
        }
    }
}
