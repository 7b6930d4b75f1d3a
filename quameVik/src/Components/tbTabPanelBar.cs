/*
 * Draws and manages the title strip of a tab panel: it lays out the owning container's pages as
 * tabs between left- and right-anchored toolbar buttons, scrolls them when they don't fit, paints
 * each tab's background, progress circle or icon, close box and text, and turns mouse input into
 * selection, close and context-menu actions. LayoutPages is the core; resizes, several property
 * setters, page closes and the scroll buttons all lead into it. It writes each page's Visible and
 * Bounds, which painting and hit-testing then read. The container's Pages list is shared state,
 * while the scroll start, hover indices and close target are kept here between events, and closing
 * and web navigation are handed back to the container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace quameVik.Components
{
    // 标题栏 是tbTabpanel 控件的一部分。
    [ToolboxItem(false)]
    public class tbTabPanelBar : tbToolBarPanel
    {

        #region 内部变量

        /// <summary>
        /// The owning panel; its Pages, SelectedPage and SelectedIndex are read and written here,
        /// and closing and web navigation are delegated to it. It must be set before any layout,
        /// paint or mouse event runs.
        /// </summary>
        private tbTabPanel tbContainer;

        /// <summary>
        /// Scroll buttons for the tab strip (right-anchored) and web navigation buttons
        /// (left-anchored); all are created in the constructor through AddButton and positioned by
        /// LayoutPages.
        /// </summary>
        private tbToolBarButton btnPageNext;
        private tbToolBarButton btnPagePrev;
        private tbToolBarButton btnWebNext;
        private tbToolBarButton btnWebPrev;
        private tbToolBarButton btnWebHome;
        private tbToolBarButton btnWebRefresh;

        /// <summary>
        /// Left and right edges of the tab area, recomputed by every LayoutPages call after the
        /// anchored buttons are placed; tabs are fitted between them.
        /// </summary>
        private int mBarLeftOffset;
        private int mBarRightOffset;
        private tbSplitStructure splitStructure;

        private Color mBarShadowColor;
        private Point mBarShadowOffset;
        private int mPageMargion;
        private int mPageSpace;
        private int mPageHeight;
        private int mPageOffset;
        private bool mPageOnCenter;
        private BarStyle mBarStyle;

        private Color mForeColor;
        private Font mForeFontSelected;

        private bool mShowWebButtons;
        /// <summary>
        /// Current icon of the refresh button; the property setter swaps images only when this
        /// value changes.
        /// </summary>
        private BarRefreshButtonStatus mRefreshButtonState;

        private bool mShowRightBubblesImage;

        private ToolStripMenuItem mMenuItemClose;
        private ContextMenuStrip mPageMenu;

        private bool mShowOnlyOnePage;

        private tbSplitStructure mBackgroundImageSplit;
        private Image mBackgroundImage;
        private ImageState mBackgroundImageState;

        private Image mPageBarImage;
        private Image mPageBarImageSelected;
        private ImageState mPageBarImageState;

        private Image mCloseImage;
        private Image mCloseImageSelected;

        private Image mWebIconLeft;
        private Image mWebIconRight;
        private Image mWebIconHome;
        private Image mPageIconPrev;
        private Image mPageIconNext;
        private Image mWebIconRefresh;
        private Image mWebIconRefresh_Stop;

        /// <summary>
        /// Index of the first page the strip tries to show; pages before it are hidden. It is moved
        /// by the scroll buttons, by OnPageClosed and by LayoutPages itself when the selected page
        /// must be brought into view.
        /// </summary>
        private int mPageIndex;
        /// <summary>
        /// Index of the last page LayoutPages managed to place; it decides whether the next button
        /// is enabled and is checked by OnPageClosed.
        /// </summary>
        private int mLastVisibleIndex;
        /// <summary>
        /// Page under the cursor and page whose close box is under the cursor, or -1 for none;
        /// OnPaint reads both to pick image states.
        /// </summary>
        private int mMouseHoverIndex;
        private int mCloseHoverIndex;
        /// <summary>
        /// Page targeted by the next close: set by a left click on a close box or a right click on
        /// a closable tab, then read by OnClosePage, which the context menu also reaches after that
        /// right click.
        /// </summary>
        private int mCloseIndex;
        /// <summary>
        /// Only decremented in OnClosePage, and never below zero.
        /// </summary>
        private int mCloseLockCount;

        #endregion

        #region 属性及相关方法

        /// <summary>
        /// Like the other plain style setters, this only repaints; it doesn't re-run LayoutPages,
        /// so tab positions stay as they were until the next layout.
        /// </summary>
        [Category("界面样式"), Description("标题栏 页签与页签之间的距离")]
        public int tbPageSpace
        {
            get { return mPageSpace; }
            set
            {
                mPageSpace = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("标题栏 页签的高度")]
        public int tbPageHeight
        {
            get { return mPageHeight; }
            set
            {
                mPageHeight = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Setting Height resizes the control, which runs OnResize and therefore LayoutPages.
        /// </summary>
        [Category("界面样式"), Description("标题栏 页签的高度")]
        public int tbBarHeight
        {
            get { return Height; }
            set
            {
                Height = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("标题栏 页签 文字与边的距离")]
        public int tbPageMargion
        {
            get { return mPageMargion; }
            set
            {
                mPageMargion = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("是否显示页签 剧中显示")]
        public bool tbPageOnCenter
        {
            get { return mPageOnCenter; }
            set
            {
                mPageOnCenter = value;
                Invalidate();
            }
        }

        /// <summary>
        /// iTunes applies a fixed look: page spacing of -10, no background image and a dark gray
        /// back color. Customer changes nothing, so values already set are kept.
        /// </summary>
        public BarStyle tbPageStyle
        {
            get { return mBarStyle; }
            set
            {
                mBarStyle = value;
                switch (mBarStyle)
                {
                    case BarStyle.iTunes:
                    {
                        mPageSpace = -10;
                        BackgroundImage = null;
                        BackColor = Color.FromArgb(64, 65, 64);
                        break;
                    }

                    case BarStyle.Customer:
                    {
                        break;
                    }
                }
                Invalidate();
            }
        }

        [Description("标题栏 背景色"), Category("界面样式")]
        public Color tbBarColor
        {
            get { return BackColor; }
            set
            {
                BackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The tab area's left edge depends on which left-anchored buttons are visible, so the tabs
        /// are re-laid out after toggling the four web buttons.
        /// </summary>
        [Description("标题栏 是否显示左侧的web相关按钮"), Category("界面样式")]
        public bool tbBarShowWebButtons
        {
            get { return mShowWebButtons; }
            set
            {
                mShowWebButtons = value;
                if (mShowWebButtons)
                {
                    btnWebNext.Visible = true;
                    btnWebPrev.Visible = true;
                    btnWebHome.Visible = true;
                    btnWebRefresh.Visible = true;
                }
                else
                {
                    btnWebNext.Visible = false;
                    btnWebPrev.Visible = false;
                    btnWebHome.Visible = false;
                    btnWebRefresh.Visible = false;
                }
                LayoutPages(true);
            }
        }

        [Category("界面样式"), Description("标题栏 web后退按钮的状态")]
        public bool tbBarWebButtonsPreviousEnable
        {
            get { return btnWebPrev.Enabled; }
            set
            {
                btnWebPrev.Enabled = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("标题栏 web前进按钮的状态")]
        public bool tbBarWebButtonsNextEnable
        {
            get { return btnWebNext.Enabled; }
            set
            {
                btnWebNext.Enabled = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("标题栏 web首页按钮的状态")]
        public bool tbBarWebButtonsHomeEnable
        {
            get { return btnWebHome.Enabled; }
            set
            {
                btnWebHome.Enabled = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("标题栏 web刷新按钮的状态")]
        public bool tbBarWebButtonsRefreshEnable
        {
            get { return btnWebRefresh.Enabled; }
            set
            {
                btnWebRefresh.Enabled = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("标题栏 控制刷新按钮显示刷新状态还是停止状态")]
        public BarRefreshButtonStatus tbBarWebButtonsRefreshStatus
        {
            get { return mRefreshButtonState; }
            set
            {
                // Only on a real change: swaps the refresh button image between the refresh and
                // stop icons, both drawn with four image states.
                if (mRefreshButtonState != value)
                {
                    mRefreshButtonState = value;
                    if (mRefreshButtonState == BarRefreshButtonStatus.Refresh)
                    {
                        btnWebRefresh.tbBackgroundImage = mWebIconRefresh;
                        btnWebRefresh.tbBackgroundImageState = ImageState.FourState;
                    }
                    else
                    {
                        btnWebRefresh.tbBackgroundImage = mWebIconRefresh_Stop;
                        btnWebRefresh.tbBackgroundImageState = ImageState.FourState;
                    }
                    Invalidate();
                }
            }
        }

        [Category("界面样式"), Description("标题栏 文字阴影的颜色")]
        public Color tbBarShadowColor
        {
            get { return mBarShadowColor; }
            set
            {
                mBarShadowColor = value;
                Invalidate();
            }
        }

        [Category("界面样式"), Description("标题栏 文字阴影的颜色")]
        public Point tbBarShadowOffset
        {
            get { return mBarShadowOffset; }
            set
            {
                mBarShadowOffset = value;
                Invalidate();
            }
        }

        public bool tbPagePrevButtonEnable
        {
            get { return btnWebPrev.Enabled; }
            set { btnWebPrev.Enabled = value; }
        }

        public bool tbPageNextButtonEnable
        {
            get { return btnWebNext.Enabled; }
            set { btnWebNext.Enabled = value; }
        }

        public string tbPageMenuItemCloseText
        {
            get { return mMenuItemClose.Text; }
            set { mMenuItemClose.Text = value; }
        }

        internal bool ShowOnlyOnePage
        {
            get { return mShowOnlyOnePage; }
            set { mShowOnlyOnePage = value; }
        }

        #endregion

        #region 外部方法

        /// <summary>
        /// Re-runs layout while keeping the selected page in view, then repaints the whole bar.
        /// </summary>
        internal void RefreshLayout()
        {
            LayoutPages(true);
            Invalidate();
        }

        /// <summary>
        /// Repaints only one tab's rectangle, using the Bounds LayoutPages assigned; indices
        /// outside the page list are ignored.
        /// </summary>
        internal void InvalidatePage(int index)
        {
            if (index >= 0 && index < tbContainer.Pages.Count)
            {
                Invalidate(tbContainer.Pages[index].Bounds);
            }
        }

        /// <summary>
        /// When the closed page was the first one shown, or the strip was showing up to the last
        /// page or the one before it, the start steps back one page (not below 0) so tabs from the
        /// left can fill the room; other closes leave the scroll position alone.
        /// </summary>
        internal void OnPageClosed(int index)
        {
            if (index == mPageIndex || mLastVisibleIndex >= tbContainer.Pages.Count - 2)
            {
                mPageIndex = mPageIndex - 1;
                if (mPageIndex < 0)
                {
                    mPageIndex = 0;
                }
                LayoutPages(true);
                Invalidate();
            }
        }

        #endregion

        #region 处理左右滚动按钮及划分标题栏条形区域

        /// <summary>
        /// With keepSelectedVisible, passes repeat with mPageIndex moved right until the selected
        /// page fits. Example: 100 px tabs with 210 px available show two at a time (100, then 103
        /// + 100 = 203), so with page 3 selected the start moves 0 to 1 to 2 and pages 2 and 3 are
        /// shown.
        /// </summary>
        private void LayoutPages(bool keepSelectedVisible = true)
        {
            // mBarLeftOffset starts at 10 and grows by each visible left button's width plus 10;
            // mBarRightOffset starts at Width - 5 and shrinks the same way.
            int buttonSpace = 10;
            mBarLeftOffset = 10;
            mBarRightOffset = Width - 5;

            foreach (tbToolBarButton button in ToolButtons)
            {
                switch (button.Anchor)
                {
                    case AnchorStyles.Left:
                        if (button.Visible)
                        {
                            button.Location = new Point(mBarLeftOffset, (Height - button.Height) / 2);
                            mBarLeftOffset = mBarLeftOffset + (button.Width + buttonSpace);
                        }
                        break;

                    // Right-anchored buttons are placed and take space whether or not they are
                    // visible, so the tab area's right edge doesn't move when the scroll buttons
                    // show or hide.
                    case AnchorStyles.Right:
                        button.Location = new Point(mBarRightOffset - button.Width, (Height - button.Height) / 2);
                        mBarRightOffset = mBarRightOffset - (button.Width + buttonSpace);
                        break;
                }
            }

            int margin = 2; // 左右按钮四周留下的空隙宽度
            int pageSpace = 3;
            int minWidth = 50;
            int maxWidth = 150;
            bool overflow;
            int availableWidth;
            int usedWidth;
            int left;

            while (true)
            {
                // Each pass starts from scratch, with 2 px of margin on each side and tabs placed
                // left to right from mPageIndex.
                overflow = false;
                availableWidth = mBarRightOffset - mBarLeftOffset - margin * 2;
                usedWidth = 0;
                left = mBarLeftOffset + margin;

                int lastIndex = tbContainer.Pages.Count - 1;
                for (int index = 0; index <= lastIndex; index++)
                {
                    tbTabPanelPage page = tbContainer.Pages[index];
                    // Pages before the scroll start are hidden, and after the first tab that
                    // doesn't fit every later one is hidden too, even a narrower one that would
                    // fit, so the visible tabs form one contiguous run.
                    if (index < mPageIndex || overflow)
                    {
                        page.Visible = false;
                        continue;
                    }

                    Size textSize = TextRenderer.MeasureText(page.Text, mForeFontSelected);
                    // Tab width is the text width in the selected font plus the page's Width
                    // value, clamped to 50..150. For example, 30 + 12 = 42 becomes 50, and 200
                    // becomes 150. Measuring in the selected font keeps a tab's width the same
                    // whether or not it is selected.
                    int width = textSize.Width + page.Width;
                    if (width < minWidth)
                    {
                        width = minWidth;
                    }
                    else if (width > maxWidth)
                    {
                        width = maxWidth;
                    }

                    if (usedWidth + width > availableWidth)
                    {
                        page.Visible = false;
                        overflow = true;
                        continue;
                    }

                    page.Visible = true;
                    page.Bounds = new Rectangle(left + usedWidth, (Height - tbPageHeight) / 2, width, tbPageHeight);
                    // The 3 px gap is counted after every placed tab, including the last, so
                    // usedWidth ends 3 px wider than the tabs and their inner gaps.
                    usedWidth = usedWidth + (width + pageSpace); // 更新分配的空间
                    mLastVisibleIndex = index;
                }

                // Stop when no retry is wanted, nothing is selected, or the selected page was
                // placed.
                if (!keepSelectedVisible || tbContainer.SelectedPage == null || tbContainer.SelectedPage.Visible)
                {
                    break;
                }

                // Move the start right by one and try again; if it runs past the last page it
                // resets to 0 and one final pass runs without the selected-page requirement, which
                // guarantees the loop ends.
                mPageIndex = mPageIndex + 1;
                if (mPageIndex >= tbContainer.Pages.Count)
                {
                    mPageIndex = 0;
                    keepSelectedVisible = false;
                }
            }

            // Tabs are always centered in the available width. Example: 300 px available and two
            // 100 px tabs give usedWidth 206, so the first tab starts 47 px after left and the
            // second 103 px after that.
            int offset = left + (availableWidth - usedWidth) / 2;
            foreach (tbTabPanelPage page in tbContainer.Pages)
            {
                if (!page.Visible)
                {
                    continue;
                }

                Rectangle bounds = page.Bounds;
                page.Bounds = new Rectangle(offset, bounds.Top, bounds.Width, bounds.Height);
                offset = offset + (bounds.Width + pageSpace);
            }

            // Scroll buttons are hidden only when everything from page 0 fits; otherwise both
            // show, next enabled unless the last page is visible, previous enabled unless the
            // start is page 0.
            if (!overflow && mPageIndex <= 0)
            {
                btnPageNext.Visible = false;
                btnPagePrev.Visible = false;
                return;
            }

            btnPageNext.Visible = true;
            btnPagePrev.Visible = true;
            btnPageNext.Enabled = mLastVisibleIndex != tbContainer.Pages.Count - 1;
            btnPagePrev.Enabled = mPageIndex != 0;
        }

        /// <summary>
        /// Layout depends on Width and Height, so every resize recomputes the offsets and tab
        /// bounds.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutPages(true);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Right click on a visible tab: a closable tab opens the context menu at the cursor
            // with that tab remembered as close target; a non-closable tab gets no menu.
            if (e.Button == MouseButtons.Right)
            {
                for (int index = 0; index <= tbContainer.Pages.Count - 1; index++)
                {
                    tbTabPanelPage curPage = tbContainer.Pages[index];
                    if (curPage.Visible && curPage.Bounds.Contains(e.Location))
                    {
                        if (!curPage.CanClose)
                        {
                            return;
                        }

                        mCloseIndex = index;
                        mPageMenu.Show(Cursor.Position);
                        return;
                    }
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                for (int index = 0; index <= tbContainer.Pages.Count - 1; index++)
                {
                    tbTabPanelPage curPage = tbContainer.Pages[index];
                    if (!curPage.Visible || !curPage.Bounds.Contains(e.Location))
                    {
                        continue;
                    }

                    // A click on a close box closes that page without selecting it.
                    if (curPage.CanClose && curPage.CloseRectangle.Contains(e.Location))
                    {
                        mCloseIndex = index;
                        OnClosePage(this, EventArgs.Empty);
                        return;
                    }

                    // The current selected page gets Selected = false before SelectedPage is
                    // reassigned. Clicking the already-selected tab does nothing.
                    if (tbContainer.SelectedIndex != index)
                    {
                        tbContainer.SelectedPage.Selected = false;
                        tbContainer.SelectedPage = curPage;
                        Invalidate();
                    }
                    return;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool changeIndex = false;

            // Each page's Bounds is hit-tested; the whole bar is repainted only when a hover index
            // actually changed.
            for (int index = 0; index <= tbContainer.Pages.Count - 1; index++)
            {
                tbTabPanelPage curPage = tbContainer.Pages[index];
                if (!curPage.Bounds.Contains(e.Location))
                {
                    continue;
                }

                if (mMouseHoverIndex != index)
                {
                    mMouseHoverIndex = index;
                    changeIndex = true;
                }

                if (curPage.CloseRectangle.Contains(e.Location))
                {
                    if (mCloseHoverIndex != index)
                    {
                        mCloseHoverIndex = index;
                        changeIndex = true;
                    }
                }
                else
                {
                    mCloseHoverIndex = -1;
                }

                if (changeIndex)
                {
                    Invalidate();
                }
                return;
            }

            // Cursor over no tab: both hover indices are cleared once, so further moves over empty
            // space cause no repaint.
            if (mMouseHoverIndex != -1)
            {
                mMouseHoverIndex = -1;
                mCloseHoverIndex = -1;
                Invalidate();
            }
        }

        /// <summary>
        /// Clears the hover state so no tab keeps its hover look after the cursor has left the bar.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) // 离开标题栏区域后响应事件
        {
            base.OnMouseLeave(e);
            if (mMouseHoverIndex != -1)
            {
                mMouseHoverIndex = -1;
                mCloseHoverIndex = -1;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graph = e.Graphics;

            // Only visible pages are drawn, each at the Bounds LayoutPages gave it.
            for (int index = 0; index <= tbContainer.Pages.Count - 1; index++)
            {
                tbTabPanelPage curPage = tbContainer.Pages[index];
                if (!curPage.Visible)
                {
                    continue;
                }

                // Tab state priority: selected (Selected) wins over hover. On a selected tab the
                // close image drops back to its normal state unless the cursor is on the close box
                // itself, which is drawn in the MouseDown state.
                MouseStates currentState = MouseStates.MouseLeave;
                MouseStates closeState = MouseStates.MouseLeave;
                if (mMouseHoverIndex == index)
                {
                    currentState = MouseStates.MouseHover;
                    closeState = MouseStates.MouseHover;
                }
                if (curPage.Selected)
                {
                    currentState = MouseStates.MouseDown;
                    closeState = MouseStates.MouseLeave;
                }
                if (mCloseHoverIndex == index)
                {
                    closeState = MouseStates.MouseDown;
                }

                GuiHelper.DrawImage(graph, curPage.Bounds, mBackgroundImageSplit, mBackgroundImage, true, currentState, mBackgroundImageState);

                // A ProgressValue from 0 to 100 replaces the icon with a circle outline and a pie
                // swept clockwise from twelve o'clock by 3.6 degrees per percent, so 25 gives 90
                // degrees, in the page's circle color or its selected variant; other values fall
                // back to the icon image, if there is one.
                if (curPage.ProgressValue > -1 && curPage.ProgressValue <= 100)
                {
                    graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graph.SmoothingMode = SmoothingMode.AntiAlias;
                    Color clr = curPage.CircleColor;
                    if (curPage.Selected)
                    {
                        clr = curPage.CircleColorSelect;
                    }
                    graph.DrawEllipse((Pen)GuiHelper.GetCachePen(clr), curPage.IconRectangle);
                    graph.FillPie((Brush)GuiHelper.GetCacheBrush(clr), curPage.IconRectangle, -90f, 360f * curPage.ProgressValue * 0.01f);
                }
                else if (curPage.IconImage != null)
                {
                    // Scales the whole icon image into IconRectangle.
                    graph.DrawImage(curPage.IconImage, curPage.IconRectangle, new Rectangle(0, 0, curPage.IconImage.Width, curPage.IconImage.Height), GraphicsUnit.Pixel);
                }

                if (curPage.CanClose)
                {
                    GuiHelper.DrawImage(graph, curPage.CloseRectangle, tbSplitStructure.Empty, (Image)curPage.CloseImage, true, closeState, curPage.CloseImageState);
                }

                // Selected tabs use the bold font and mForeColor (black by default); other tabs
                // use the control's own Font and ForeColor.
                Font actualForeFont = curPage.Selected ? mForeFontSelected : Font;
                Color useForeColor = curPage.Selected ? mForeColor : ForeColor;
                GuiHelper.DrawText(graph, curPage.Text, actualForeFont, curPage.TextRectangle, useForeColor, Color.Transparent, ContentAlignment.MiddleCenter, true, true, true);
            }
        }

        #endregion

        #region 按钮单击事件

        /// <summary>
        /// Shared by close-box clicks and the context menu; the page closed is whatever mCloseIndex
        /// holds at that moment.
        /// </summary>
        private void OnClosePage(object sender, EventArgs e) // 关闭按钮事件
        {
            if (mCloseLockCount > 0)
            {
                mCloseLockCount = mCloseLockCount - 1;
            }
            mShowRightBubblesImage = false;
            tbContainer.ClosePage(mCloseIndex);
        }

        /// <summary>
        /// Scrolling calls LayoutPages(false) so the retry loop doesn't push the start back toward
        /// the selected page, which would undo a move away from it.
        /// </summary>
        private void btnPageNext_Click(object sender, EventArgs e) // 在标题栏显示下一页
        {
            mPageIndex = mPageIndex + 1;
            if (mPageIndex > tbContainer.Pages.Count - 1)
            {
                mPageIndex = tbContainer.Pages.Count - 1;
            }
            LayoutPages(false);
            Invalidate();
        }

        private void btnPagePrev_Click(object sender, EventArgs e) // 在标题栏显示上一页
        {
            mPageIndex = mPageIndex - 1;
            if (mPageIndex < 0)
            {
                mPageIndex = 0;
            }
            LayoutPages(false);
            Invalidate();
        }

        /// <summary>
        /// Relies on mCloseIndex having been set by the right click that opened the menu.
        /// </summary>
        private void closeMenuItem_Click(object sender, EventArgs e) // 关闭当前页
        {
            OnClosePage(null, EventArgs.Empty);
        }

        /// <summary>
        /// Wired to btnWebNext in the constructor; it only raises the container's forward event.
        /// </summary>
        private void pageMenuItem1_Click(object sender, EventArgs e)
        {
            tbContainer.RaiseWebNext();
        }

        /// <summary>
        /// Wired to btnWebPrev; raises the container's back event.
        /// </summary>
        private void pageMenuItem2_Click(object sender, EventArgs e)
        {
            tbContainer.RaiseWebPrevious();
        }

        /// <summary>
        /// Wired to btnWebHome; raises the container's home event.
        /// </summary>
        private void pageMenuItem3_Click(object sender, EventArgs e)
        {
            tbContainer.RaiseWebHome();
        }

        /// <summary>
        /// Wired to btnWebRefresh; raises the container's refresh event whatever icon the button
        /// currently shows.
        /// </summary>
        private void pageMenuItem4_Click(object sender, EventArgs e)
        {
            tbContainer.RaiseWebRefresh();
        }

        #endregion


        /// <summary>
        /// Fields are set and buttons created before Height is assigned at the end, because
        /// changing Height can raise OnResize and run LayoutPages, which needs tbContainer and the
        /// buttons.
        /// </summary>
        public tbTabPanelBar(tbTabPanel container)
        {
            tbContainer = container;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            mPageHeight = 24;
            mPageMargion = 5;
            mBarStyle = BarStyle.Customer;
            mForeColor = Color.Black;
            // A bold copy of the control's Font taken at construction; later Font changes don't
            // update it, and it is also the font used to measure tab widths.
            mForeFontSelected = new Font(Font, FontStyle.Bold);
            mBackgroundImageState = ImageState.ThreeState;
            mRefreshButtonState = BarRefreshButtonStatus.Refresh;
            mMouseHoverIndex = -1;
            mCloseHoverIndex = -1;

            // All six buttons start hidden. LayoutPages places them in ToolButtons' enumeration
            // order, left ones moving rightward and right ones leftward; web buttons appear
            // through tbBarShowWebButtons and page buttons through LayoutPages.
            btnWebPrev = AddButton(AnchorStyles.Left, false, pageMenuItem2_Click);
            btnWebNext = AddButton(AnchorStyles.Left, false, pageMenuItem1_Click);
            btnWebHome = AddButton(AnchorStyles.Left, false, pageMenuItem3_Click);
            btnWebRefresh = AddButton(AnchorStyles.Left, false, pageMenuItem4_Click);
            btnPageNext = AddButton(AnchorStyles.Right, false, btnPageNext_Click);
            btnPagePrev = AddButton(AnchorStyles.Right, false, btnPagePrev_Click);

            mMenuItemClose = new ToolStripMenuItem();
            mMenuItemClose.Click += closeMenuItem_Click;
            mPageMenu = new ContextMenuStrip();
            mPageMenu.Items.Add(mMenuItemClose);
            Height = 30;
        }

        /// <summary>
        /// Creates a toolbar button, wires its Click handler and registers it in ToolButtons so
        /// LayoutPages will position it.
        /// </summary>
        private tbToolBarButton AddButton(AnchorStyles anchor, bool visible, EventHandler click)
        {
            tbToolBarButton button = new tbToolBarButton();
            button.Anchor = anchor;
            button.Visible = visible;
            button.Click += click;
            ToolButtons.Add(button);
            return button;
        }

        #region 构造函数及释放资源所需方法

        /// <summary>
        /// Releases the context menu and its close item only on explicit disposal; any exception
        /// there is swallowed so base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    mPageMenu.Dispose();
                    mMenuItemClose.Dispose();
                }
            }
            catch (Exception)
            {
            }

            base.Dispose(disposing);
        }

        #endregion

        #region  私有成员

        /// <summary>
        /// Picks the refresh button's icon through tbBarWebButtonsRefreshStatus.
        /// </summary>
        public enum BarRefreshButtonStatus : int
        {
            Stop = 0,
            Refresh = 1
        }

        /// <summary>
        /// Selects a preset look through tbPageStyle; only iTunes changes any settings.
        /// </summary>
        public enum BarStyle : int
        {
            iTunes = 0,
            Customer = 1
        }

        public enum tbMouseState : int
        {
            MouseDown = 0,
            MouseLeave = 1,
            MouseHover = 2,
            MouseMove = 3,
            MouseEnter = 4,
            MouseUp = 5
        }

        #endregion

    }
}
