/*
 * Hosts a set of tab pages: a tab bar sits across the top and a container panel below holds each
 * page's control, with only the selected page's control brought to the front. Pages are held in a
 * page collection that calls back into AddPageControl, while selection runs through
 * SetSelectedIndex and SelectPage, which update page flags, a short name history, the container
 * layout and the bar. Closing a page uses that history to pick the page to show next. Most styling
 * properties forward straight to the bar, and the web-button events are raised by the bar through
 * the internal Raise methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace quameVik.Components
{
    [DefaultMember("Pages")]
    public class tbTabPanel : Panel
    {
        /// <summary>
        /// Strip drawn above the content area; it is positioned by SetBarLayout and receives most
        /// of the styling properties.
        /// </summary>
        private tbTabPanelBar mBar;
        /// <summary>
        /// Holds every page's control as a child, so Contains and ContainsKey check this panel
        /// rather than Pages.
        /// </summary>
        private Panel mPanelContainer;
        /// <summary>
        /// Index into Pages of the current page, or -1 before anything is selected; it can go stale
        /// after closes, so SelectedPage range-checks it.
        /// </summary>
        private int mSelectedIndex;
        /// <summary>
        /// Names of recently selected pages, oldest first, capped at ten entries by SelectPage and
        /// read back from the end by SelectPreviousPage.
        /// </summary>
        private List<string> mSelectedHistory;
        private Image mBackgroundImage;
        private tbSplitStructure mBackgroundImageSplit;
        /// <summary>
        /// Only moves the bar; the container is still placed directly below the bar's height,
        /// whatever this offset is.
        /// </summary>
        private Point mBarOffset;
        private bool mShowBar;
        private tbTabPanelPageCollection mPages;

        public event EventHandler WebNext;
        public event EventHandler WebPrevious;
        public event EventHandler WebHome;
        public event EventHandler WebRefresh;
        public event EventHandler SelectIndexChanged;
        public event EventHandler ClosePageEvent;

        public tbTabPanel()
        {
            // Starts with no selection, so SelectedPage returns null until a page is selected.
            mSelectedIndex = -1;
            mSelectedHistory = new List<string>();
            mShowBar = true;
            mPages = new tbTabPanelPageCollection(this);
            mBar = new tbTabPanelBar(this);
            mPanelContainer = new Panel();
            mPanelContainer.Resize += OnContainerResize;
            this.BackColorChanged += OnPanelBackColorChanged;
            this.Controls.Add(mBar);
            this.Controls.Add(mPanelContainer);
            InitializeComponent();
            // Run last so the bar and container are sized from the panel's initial client area.
            SetBarLayout();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            SetBarLayout();
        }

        /// <summary>
        /// With the bar shown, the container fills the rest below it: a 400-pixel-high panel with a
        /// 30-pixel bar gives a container at (0,30) that is 370 pixels high. With the bar hidden,
        /// the container takes the whole panel size.
        /// </summary>
        private void SetBarLayout()
        {
            if (mShowBar)
            {
                mBar.Visible = true;
                mBar.Location = mBarOffset;
                mBar.Size = new Size(ClientRectangle.Width, mBar.Height);
                mPanelContainer.Location = new Point(0, mBar.Height);
                mPanelContainer.Size = new Size(ClientRectangle.Width, ClientRectangle.Height - mBar.Height);
            }
            else
            {
                mBar.Visible = false;
                mPanelContainer.Location = Point.Empty;
                mPanelContainer.Size = this.Size;
            }
        }

        public bool ShowBar
        {
            get { return mShowBar; }
            set
            {
                if (value != mShowBar)
                {
                    mShowBar = value;
                    SetBarLayout();
                }
            }
        }

        public tbTabPanelPageCollection Pages
        {
            get { return mPages; }
        }

        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            // Equal values are skipped, and SetSelectedIndex silently ignores indexes outside
            // Pages, so an invalid value leaves the selection unchanged.
            set
            {
                if (mSelectedIndex != value)
                {
                    SetSelectedIndex(value);
                }
            }
        }

        public tbTabPanelPage SelectedPage
        {
            get
            {
                // -1 means no page is selected; an index outside Pages also yields no page.
                if (mSelectedIndex < 0 || mSelectedIndex >= Pages.Count)
                {
                    return null;
                }
                return Pages[mSelectedIndex];
            }
            // Null or foreign pages are ignored. The index is stored directly and SelectPage then
            // does the visual switch, the history entry and the change event.
            set
            {
                if (value == null || !Pages.Contains(value))
                {
                    return;
                }
                mBar.ShowOnlyOnePage = true;
                mSelectedIndex = Pages.IndexOf(value);
                SelectPage(value);
            }
        }

        public Image tbBackgroundImage
        {
            get { return mBackgroundImage; }
            set
            {
                mBackgroundImage = value;
                this.Invalidate();
            }
        }

        public string tbBackgroundImageSplit
        {
            get { return mBackgroundImageSplit.GetString; }
        }

        /// <summary>
        /// Returns -1 only when there is no bar; setting goes through the bar's own height
        /// property.
        /// </summary>
        public int tbBarHeight
        {
            get
            {
                if (mBar != null)
                {
                    return mBar.Height;
                }
                return -1;
            }
            set { mBar.tbBarHeight = value; }
        }

        [Category("界面样式")]
        [Description("标题栏 是否显示左侧的web相关按钮")]
        public bool tbBarShowWebButtons
        {
            get { return mBar.tbBarShowWebButtons; }
            set { mBar.tbBarShowWebButtons = value; }
        }

        [Description("标题栏 web后退按钮的状态")]
        [Category("界面样式")]
        public bool tbBarWebButtonsPreviousEnable
        {
            get { return mBar.tbBarWebButtonsPreviousEnable; }
            set { mBar.tbBarWebButtonsPreviousEnable = value; }
        }

        [Description("标题栏 web前进按钮的状态")]
        [Category("界面样式")]
        public bool tbBarWebButtonsNextEnable
        {
            get { return mBar.tbBarWebButtonsNextEnable; }
            set { mBar.tbBarWebButtonsNextEnable = value; }
        }

        [Description("标题栏 web首页按钮的状态")]
        [Category("界面样式")]
        public bool tbBarWebButtonsHomeEnable
        {
            get { return mBar.tbBarWebButtonsHomeEnable; }
            set { mBar.tbBarWebButtonsHomeEnable = value; }
        }

        [Category("界面样式")]
        [Description("标题栏 web刷新按钮的状态")]
        public bool tbBarWebButtonsReflashEnable
        {
            get { return mBar.tbBarWebButtonsRefreshEnable; }
            set { mBar.tbBarWebButtonsRefreshEnable = value; }
        }

        [Category("界面样式")]
        [Description("标题栏 文字阴影的颜色")]
        public Color tbBarShadowColor
        {
            get { return mBar.tbBarShadowColor; }
            set { mBar.tbBarShadowColor = value; }
        }

        [Description("标题栏 文字阴影的颜色")]
        [Category("界面样式")]
        public Point tbBarShadowOffset
        {
            get { return mBar.tbBarShadowOffset; }
            set { mBar.tbBarShadowOffset = value; }
        }

        [Description("是否显示页签 居中显示")]
        [Category("界面样式")]
        public bool tbPageOnCenter
        {
            get { return mBar.tbPageOnCenter; }
            set
            {
                mBar.tbPageOnCenter = value;
                this.Invalidate();
            }
        }

        [Category("界面样式")]
        [Description("标题栏 控制刷新按钮显示刷新状态还是停止状态")]
        public tbTabPanelBar.BarRefreshButtonStatus tbBarWebButtonsRefreshStatus
        {
            get { return mBar.tbBarWebButtonsRefreshStatus; }
            set { mBar.tbBarWebButtonsRefreshStatus = value; }
        }

        public Image tbBarBackgroundImage
        {
            get { return mBar.tbBackgroundImage; }
            set { mBar.tbBackgroundImage = value; }
        }

        public string tbPageBackgroundImageSplit
        {
            get { return mBar.tbSplit; }
            set { mBar.tbSplit = value; }
        }

        [Description("标题栏 页签与页签之间的距离")]
        [Category("界面样式")]
        public int tbPageSpace
        {
            get { return mBar.tbPageSpace; }
            set { mBar.tbPageSpace = value; }
        }

        [Category("界面样式")]
        [Description("标题栏 页签的高度")]
        public int tbPageHeight
        {
            get { return mBar.tbPageHeight; }
            set { mBar.tbPageHeight = value; }
        }

        public bool tbPagePrevButtonEnable
        {
            get { return mBar.tbPagePrevButtonEnable; }
            set { mBar.tbPagePrevButtonEnable = value; }
        }

        public bool tbPageNextButtonEnable
        {
            get { return mBar.tbPageNextButtonEnable; }
            set { mBar.tbPageNextButtonEnable = value; }
        }

        internal void InvalidateBar()
        {
            mBar.Invalidate();
        }

        internal void ReloadBar()
        {
            mBar.RefreshLayout();
        }

        public string tbPageMenuItemCloseText
        {
            get { return mBar.tbPageMenuItemCloseText; }
            set { mBar.tbPageMenuItemCloseText = value; }
        }

        public Point tbBarOffset
        {
            get { return mBarOffset; }
            // Always re-runs the layout, even when the new offset equals the old one.
            set
            {
                mBarOffset = value;
                OnBarOffsetChanged(this, EventArgs.Empty);
            }
        }

        public bool Contains(Control control)
        {
            if (mPanelContainer != null)
            {
                return mPanelContainer.Controls.Contains(control);
            }
            return false;
        }

        public virtual bool ContainsKey(string key)
        {
            if (mPanelContainer != null)
            {
                return mPanelContainer.Controls.ContainsKey(key);
            }
            return false;
        }

        public void ClosePage(int index)
        {
            if (index >= 0 && index < Pages.Count)
            {
                ClosePage(Pages[index]);
            }
        }

        /// <summary>
        /// The close event is raised before the argument is checked, so it fires even for a null
        /// page or one that is not in Pages.
        /// </summary>
        public void ClosePage(tbTabPanelPage page)
        {
            RaiseClosePageEvent();
            if (page == null || !Pages.Contains(page))
            {
                return;
            }

            // The index is taken before removal because the bar is told which position was closed.
            int index = Pages.IndexOf(page);
            Pages.Remove(page);
            if (page.PageFrom != null)
            {
                // A hosted Form is closed and any other control is disposed; an exception here is
                // swallowed, so the page itself is still disposed below.
                try
                {
                    if (page.PageFrom is Form)
                    {
                        ((Form)page.PageFrom).Close();
                    }
                    else
                    {
                        page.PageFrom.Dispose();
                    }
                    GC.SuppressFinalize(page.PageFrom);
                    page.PageFrom = null;
                }
                catch (Exception)
                {
                }
            }
            page.Dispose();
            page = null;

            // While the collection is clearing its pages, no replacement is selected and the bar
            // is not notified for each removal.
            if (mPages != null && !mPages.IsClrearPages)
            {
                SelectPreviousPage();
                mBar.OnPageClosed(index);
            }
        }

        /// <summary>
        /// Pops names off the end of the history until one names a page still in Pages, discarding
        /// empty and stale names along the way. For example, with history A, B, C and C just
        /// closed: C is not found and is dropped, then B is found and selected. An empty history
        /// falls back to index 0, and with no pages left SetSelectedIndex does nothing.
        /// </summary>
        private void SelectPreviousPage()
        {
            int index = -1;
            string name = "";
            while (mSelectedHistory.Count > 0)
            {
                name = mSelectedHistory[mSelectedHistory.Count - 1];
                mSelectedHistory.RemoveAt(mSelectedHistory.Count - 1);
                if (string.IsNullOrEmpty(name))
                {
                    index = -1;
                }
                else
                {
                    index = Pages.IndexOfKey(name);
                }

                if (!string.IsNullOrEmpty(name) && index >= 0)
                {
                    break;
                }
            }

            if (index >= 0 && index < Pages.Count)
            {
                // Selecting re-adds the chosen name to the history, so it becomes the newest entry
                // again.
                SetSelectedIndex(index);
            }
            else
            {
                SetSelectedIndex(0);
            }
        }

        /// <summary>
        /// Stretches every child of the container to the container's full size at its origin,
        /// whichever page is selected.
        /// </summary>
        private void OnContainerResize(object sender, EventArgs e)
        {
            Panel panel = (Panel)sender;
            foreach (Control ctl in panel.Controls)
            {
                ctl.Location = new Point(0, 0);
                ctl.Size = panel.Size;
            }
        }

        private void OnPanelBackColorChanged(object sender, EventArgs e)
        {
            if (mBar != null)
            {
                // Keeps the bar's background the same colour as the panel's.
                mBar.BackColor = this.BackColor;
            }
        }

        private void OnBarOffsetChanged(object sender, EventArgs e)
        {
            SetBarLayout();
        }

        internal void RaiseClosePageEvent()
        {
            // Copying the delegate to a local first means a handler removed after the null check
            // cannot turn the call into a null invocation; the other Raise methods follow the same
            // pattern.
            EventHandler handler = ClosePageEvent;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseWebNext()
        {
            EventHandler handler = WebNext;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseWebPrevious()
        {
            EventHandler handler = WebPrevious;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseWebHome()
        {
            EventHandler handler = WebHome;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseWebRefresh()
        {
            EventHandler handler = WebRefresh;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds the page's control to the container. It auto-selects only when select is true and
        /// Pages holds exactly one page, so later pages are added without changing the selection.
        /// </summary>
        internal void AddPageControl(tbTabPanelPage page, bool select = true)
        {
            mBar.ShowOnlyOnePage = true;
            mPanelContainer.Controls.Add(page.PageFrom);
            // A browser is shifted 3 pixels up and left and made 6 pixels larger than the
            // container, which keeps its 3-pixel edge outside the visible area. An 800x600
            // container gives an 806x606 browser at (-3,-3), and the anchors keep it stretched as
            // the container resizes.
            if (page.PageFrom is WebBrowser)
            {
                int border = 3;
                Control browser = page.PageFrom;
                browser.Dock = DockStyle.None;
                browser.Location = new Point(-border, -border);
                browser.Size = new Size(mPanelContainer.Width + border * 2, mPanelContainer.Height + border * 2);
                browser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                browser = null;
            }
            else
            {
                page.PageFrom.Dock = DockStyle.Fill;
            }

            if (select && Pages != null && Pages.Count == 1)
            {
                SetSelectedIndex(0);
            }
            mBar.RefreshLayout();
        }

        /// <summary>
        /// The only gate on the index range before SelectPage; out-of-range values leave
        /// mSelectedIndex unchanged.
        /// </summary>
        internal void SetSelectedIndex(int index)
        {
            if (index < 0 || index >= Pages.Count)
            {
                return;
            }
            mSelectedIndex = index;
            SelectPage(Pages[index]);
        }

        internal void SelectPage(tbTabPanelPage page)
        {
            if (page == null)
            {
                return;
            }
            // A page whose control is not in the container is ignored, so no flags, history or
            // events change.
            if (!Contains(page.PageFrom))
            {
                return;
            }

            // Clears every page's Selected flag before setting it on the new page, so at most one
            // page is marked at a time.
            foreach (tbTabPanelPage item in mPages)
            {
                item.Selected = false;
            }
            page.Selected = true;

            // Recorded on every selection, including reselecting the same page. Once the history
            // passes ten entries the oldest is removed.
            mSelectedHistory.Add(page.Name);
            if (mSelectedHistory.Count > 10)
            {
                mSelectedHistory.RemoveAt(0);
            }

            // Only the selected page's control is resized, shown and brought to front; the other
            // controls stay where they are, covered by it.
            mPanelContainer.SuspendLayout();
            foreach (Control ctl in mPanelContainer.Controls)
            {
                if (ctl == null || ctl.Disposing)
                {
                    continue;
                }
                if (ctl != page.PageFrom)
                {
                    continue;
                }

                int border = 3;
                // Browsers keep the 6-pixel oversize used in AddPageControl, while any other
                // control is matched to the container's client size.
                if (ctl is WebBrowser)
                {
                    Size size = new Size(mPanelContainer.ClientRectangle.Width + border * 2, mPanelContainer.ClientRectangle.Height + border * 2);
                    if (ctl.Size != size)
                    {
                        ctl.Size = size;
                    }
                }
                else if (ctl.Size != mPanelContainer.ClientRectangle.Size)
                {
                    ctl.Size = mPanelContainer.ClientRectangle.Size;
                }

                if (!ctl.Visible)
                {
                    // A hidden form is shown at an off-screen spot, and the location step below
                    // then moves it to (0,0) in the same pass.
                    if (ctl is Form)
                    {
                        ctl.Location = new Point(-2000, -2000);
                        ctl.Show();
                    }
                    else
                    {
                        ctl.Visible = true;
                    }
                }

                // Browsers are put back at (-3,-3) to hide their edge, and every other control
                // returns to the container's origin.
                if (ctl is WebBrowser)
                {
                    Point location = new Point(-border, -border);
                    if (ctl.Location != location)
                    {
                        ctl.Location = location;
                    }
                }
                else if (!ctl.Location.IsEmpty)
                {
                    ctl.Location = new Point(0, 0);
                }
                ctl.BringToFront();
            }
            mPanelContainer.ResumeLayout();

            // The bar is refreshed and the change event raised only after the container layout has
            // resumed.
            mBar.RefreshLayout();
            EventHandler handler = SelectIndexChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Finds the first page with the same Name and repaints only that tab on the bar; if no
        /// name matches, nothing is repainted.
        /// </summary>
        internal void LocatePage(tbTabPanelPage page)
        {
            int count = Pages.Count - 1;
            for (int i = 0; i <= count; i++)
            {
                if (Pages[i].Name == page.Name)
                {
                    mBar.InvalidatePage(i);
                    break;
                }
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(tbTabPanel));
            this.SuspendLayout();
            this.Margin = new Padding(0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Cleanup runs only if a window handle was created: hosted tbBaseForm controls release
        /// their resources first, then Pages, the bar and the container are disposed when disposing
        /// is true. Exceptions are swallowed so that base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (this.IsHandleCreated)
                {
                    foreach (Control ctl in mPanelContainer.Controls)
                    {
                        if (ctl is tbBaseForm)
                        {
                            ((tbBaseForm)ctl).DisposeResources();
                        }
                    }
                    if (disposing)
                    {
                        Pages.Clear();
                        mBar.Dispose();
                        mPanelContainer.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With no background image the default painting is used; otherwise the image is drawn
            // over the whole client area with bicubic interpolation, using the split structure.
            if (mBackgroundImage == null)
            {
                base.OnPaint(e);
                return;
            }
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            GuiHelper.DrawImage(e.Graphics, this.ClientRectangle, mBackgroundImageSplit, mBackgroundImage);
        }
    }
}
