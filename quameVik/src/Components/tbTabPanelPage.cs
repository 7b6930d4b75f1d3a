/*
 * Models one tab of a tbTabPanel. It wraps a content control (PageFrom) and holds the tab's
 * caption, icon, close button and progress-circle settings, and it computes where each part is
 * drawn. Width reports the tab's horizontal size and also resets mPadding; assigning Bounds then
 * splits the tab's area into icon, text and close rectangles using that padding, so Width should
 * be read first. Visibility changes make the panel reload its bar, caption changes invalidate the
 * bar, and progress or circle style changes raise PageInvalidate. A text change on the content
 * control is re-raised as this page's TextChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace quameVik.Components
{
    [DefaultMember("Text"), ToolboxItem(false)]
    public partial class tbTabPanelPage : IDisposable
    {
        /// <summary>
        /// Owning panel. While it is null the page is detached, so Close, Visible and Text only
        /// update local state.
        /// </summary>
        internal tbTabPanel mTabPanel;
        private string mText;
        private bool mCanClose;
        private Control mPageFrom;
        private bool mSelected;
        /// <summary>
        /// -1 hides the progress; any other value is 0 to 100, which the ProgressValue setter
        /// enforces.
        /// </summary>
        private int mProgressValue;
        private int mCircleRadius;
        private Color mCircleColor;
        private Color mCircleColorSelect;
        private Rectangle mBounds;
        private Rectangle mIconRectangle;
        private Rectangle mTextRectangle;
        private Rectangle mCloseRectangle;
        private bool mVisible;
        /// <summary>
        /// Not fixed. Width rewrites it to 15 or 5 depending on the panel's web-button mode, and
        /// LayoutRectangles uses whatever value is left here.
        /// </summary>
        private int mPadding;
        private int mSpacing;
        private Image mIconImage;
        private Image mCloseImage;
        private Image mCloseImageSelected;
        /// <summary>
        /// Its integer value divides the close image's width to give the width of one close box.
        /// </summary>
        private ImageState mCloseImageState;

        public delegate void PageInvalidateEventHandler(object sender, EventArgs e);
        public event PageInvalidateEventHandler PageInvalidate;
        public delegate void TextChangedEventHandler(object sender, EventArgs e);
        public event TextChangedEventHandler TextChanged;

        /// <summary>
        /// Uses the key as the caption and, through the next overload, a new empty Panel as the
        /// content.
        /// </summary>
        public tbTabPanelPage(string key)
            : this(key, key)
        {
        }

        public tbTabPanelPage(string key, string text)
            : this(key, text, new Panel())
        {
        }

        /// <summary>
        /// The key becomes the control's Name, so Name and key share storage. Text is assigned
        /// before the TextChanged hookup, so the initial caption does not raise this page's
        /// TextChanged. With no panel attached yet, the refresh inside Text does nothing.
        /// </summary>
        public tbTabPanelPage(string key, string text, Control targetControl, bool canClose, Image icon)
        {
            mPageFrom = targetControl;
            mPageFrom.Name = key;
            mCanClose = canClose;
            mIconImage = icon;
            mProgressValue = -1;
            mPadding = 5;
            mSpacing = 4;
            mCircleRadius = 16;
            mCircleColor = Color.Gray;
            mCircleColorSelect = Color.SteelBlue;
            mCloseImage = My.Resources.Resources.btn_3_clear;
            mCloseImageSelected = My.Resources.Resources.btn_3_clear;
            mCloseImageState = ImageState.ThreeState;
            Text = text;
            mPageFrom.TextChanged += PageFrom_TextChanged;
        }

        public tbTabPanelPage(string key, string text, Control targetControl)
            : this(key, text, targetControl, false, null)
        {
        }

        public tbTabPanelPage(string key, string text, Control targetControl, Image icon)
            : this(key, text, targetControl, false, icon)
        {
        }

        public tbTabPanelPage(string key, string text, Control targetControl, bool canClose)
            : this(key, text, targetControl, canClose, null)
        {
        }

        /// <summary>
        /// A detached page has no panel to remove it from, so the call is ignored.
        /// </summary>
        public void Close()
        {
            if (mTabPanel != null)
            {
                mTabPanel.ClosePage(this);
            }
        }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                // Only a real change asks the panel to reload its bar.
                if (mVisible != value)
                {
                    mVisible = value;
                    UpdateTabPanelLayout();
                }
            }
        }

        public string Text
        {
            get { return mText; }
            set
            {
                // Leaves early on an equal caption, null included, which skips both the control
                // update and the bar repaint.
                if (object.Equals(value, mText))
                {
                    return;
                }

                mText = value;
                try
                {
                    // Browser controls keep their own text. For any other control the caption is
                    // mirrored into PageFrom.Text, which raises this page's TextChanged through
                    // PageFrom_TextChanged when the control's text changes.
                    if (!(PageFrom is WebBrowser) && !(PageFrom is tbWebBrowserEx) && !(PageFrom is tbWebBrowser))
                    {
                        PageFrom.Text = value;
                    }
                    RefreshTabPanel();
                }
                catch (Exception)
                {
                }
            }
        }

        public string Name
        {
            get { return PageFrom.Name; }
            set { PageFrom.Name = value; }
        }

        public bool CanClose
        {
            get { return mCanClose; }
            set { mCanClose = value; }
        }

        public Control PageFrom
        {
            get { return mPageFrom; }
            set { mPageFrom = value; }
        }

        [Description("显示进度百分比，数值为 0 - 100，设为 -1 的时候隐藏进度图片")]
        public int ProgressValue
        {
            get { return mProgressValue; }
            set
            {
                // Values outside -1 to 100 become -1 instead of being clamped, so both 150 and -5
                // hide the progress.
                if (value < -1 || value > 100)
                {
                    value = -1;
                }

                // PageInvalidate fires only when the stored value actually changes. The circle
                // properties below follow the same pattern.
                if (mProgressValue != value)
                {
                    mProgressValue = value;
                    PageInvalidateEventHandler handler = PageInvalidate;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public int CircleRadius
        {
            get { return mCircleRadius; }
            set
            {
                if (mCircleRadius != value)
                {
                    mCircleRadius = value;
                    PageInvalidateEventHandler handler = PageInvalidate;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Color CircleColorSelect
        {
            get { return mCircleColorSelect; }
            set
            {
                if (mCircleColorSelect != value)
                {
                    mCircleColorSelect = value;
                    PageInvalidateEventHandler handler = PageInvalidate;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Color CircleColor
        {
            get { return mCircleColor; }
            set
            {
                if (mCircleColor != value)
                {
                    mCircleColor = value;
                    PageInvalidateEventHandler handler = PageInvalidate;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Image IconImage
        {
            get { return mIconImage; }
            set { mIconImage = value; }
        }

        internal Image CloseImage
        {
            // Interaction.IIf evaluates both images and returns the selected variant while
            // mSelected is true.
            get { return (Image)Interaction.IIf(mSelected, mCloseImageSelected, mCloseImage); }
        }

        internal ImageState CloseImageState
        {
            get { return mCloseImageState; }
        }

        internal bool Selected
        {
            get { return mSelected; }
            set { mSelected = value; }
        }

        internal Rectangle Bounds
        {
            get { return mBounds; }
            set
            {
                // Every assignment recomputes the icon, text and close rectangles from the new
                // area and the current mPadding.
                mBounds = value;
                LayoutRectangles();
            }
        }

        internal Rectangle IconRectangle
        {
            get { return mIconRectangle; }
        }

        internal Rectangle TextRectangle
        {
            get { return mTextRectangle; }
        }

        internal Rectangle CloseRectangle
        {
            get { return mCloseRectangle; }
        }

        internal int Width
        {
            get
            {
                // With web buttons hidden, the fixed part is padding only: 15 * 2 = 30.
                if (mTabPanel != null && !mTabPanel.tbBarShowWebButtons)
                {
                    mPadding = 15;
                    return checked(mPadding * 2);
                }

                // Example with a close box 16 wide after the division and the default spacing of 4
                // and radius of 16: 5*2 + 4*2 + 16 + 16 = 50. The checked context throws on
                // overflow instead of wrapping.
                mPadding = 5;
                return checked(mPadding * 2 + mSpacing * 2 + mCloseImage.Width / (int)mCloseImageState + mCircleRadius);
            }
        }

        /// <summary>
        /// Re-raises the content control's change with this page as the sender and the original
        /// EventArgs.
        /// </summary>
        private void PageFrom_TextChanged(object sender, EventArgs e)
        {
            TextChangedEventHandler handler = TextChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void Dispose()
        {
            try
            {
                // The content control is disposed only when its handle exists and it is not
                // already disposed. The close images are never disposed here.
                if (mPageFrom != null && !mPageFrom.IsDisposed && mPageFrom.IsHandleCreated)
                {
                    mPageFrom.Dispose();
                }

                if (IconImage != null)
                {
                    IconImage.Dispose();
                }
                // The icon is cleared so that a later Dispose call does not dispose it again.
                IconImage = null;
            }
            catch (Exception)
            {
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Splits Bounds the way Width measures it: with the web buttons hidden only the padding
        /// is kept around the text; otherwise the icon (CircleRadius wide) sits left and the close
        /// box right of the text, each Spacing away from it.
        /// </summary>
        private void LayoutRectangles()
        {
            // Hidden-button mode empties the icon and close rectangles; Rectangle.Empty contains
            // no point, so no click can land on them.
            if (mTabPanel != null && !mTabPanel.tbBarShowWebButtons)
            {
                mIconRectangle = Rectangle.Empty;
                mCloseRectangle = Rectangle.Empty;
                mTextRectangle = Rectangle.FromLTRB(mBounds.Left + mPadding, mBounds.Top, mBounds.Right - mPadding, mBounds.Bottom);
                return;
            }
            int closeWidth = mCloseImage.Width / (int)mCloseImageState;
            // Example: with Bounds (0,0,100,24), padding 5, radius 16 and a 16x16 close box, the
            // icon is at (5,4,16,16), the close box at (79,4,16,16), and the text spans x 25 to
            // 75.
            mIconRectangle = new Rectangle(mBounds.Left + mPadding, mBounds.Top + (mBounds.Height - mCircleRadius) / 2, mCircleRadius, mCircleRadius);
            mCloseRectangle = new Rectangle(mBounds.Right - mPadding - closeWidth, mBounds.Top + (mBounds.Height - mCloseImage.Height) / 2, closeWidth, mCloseImage.Height);
            mTextRectangle = Rectangle.FromLTRB(mIconRectangle.Right + mSpacing, mBounds.Top, mCloseRectangle.Left - mSpacing, mBounds.Bottom);
        }

        private void UpdateTabPanelLayout()
        {
            // A page that is not attached to a panel has no bar to reload.
            if (mTabPanel != null)
            {
                mTabPanel.ReloadBar();
            }
        }

        private void RefreshTabPanel()
        {
            // Repaints the bar without reloading its layout, which is enough for a caption change.
            if (mTabPanel != null)
            {
                mTabPanel.InvalidateBar();
            }
        }
    }
}
