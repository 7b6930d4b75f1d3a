/*
 * Makes a selectable tree node out of a radio button whose Checked state marks selection. Each
 * node keeps its logical parent link, its child collection and its expanded state. Property
 * setters store a value and repaint the node. Two child buttons are laid out inside the node: a
 * plus/minus toggle that calls Toggle, and a discharge button that raises DischargeButtonClick.
 * Clicks and StartEdit open a lazily created text box, and EndEdit then raises the validating,
 * text-changed and after-edited events. A 200 ms timer steps the sync animation frames, and Expand
 * and Collapse walk the subtree, showing or hiding child nodes and recording each node's earlier
 * expanded state.
 */
#pragma warning disable CS1591
#pragma warning disable CS8618

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
    [System.ComponentModel.ToolboxItem(false)]
    [DefaultMember("NodeText")]
    public partial class tbTreeNode : RadioButton
    {
        /// <summary>
        /// Cached tree view. Other code in the assembly may assign it directly; otherwise the
        /// TreeView getter fills it on first use from FindTreeView, which reads only the root
        /// node's copy.
        /// </summary>
        internal tbTreeView mTreeView;
        /// <summary>
        /// 挂接此节点的父节点标识
        /// </summary>
        internal tbTreeNode mParent;

        /// <summary>
        /// 子节点集合
        /// </summary>
        private tbTreeNodeCollection mChildNodes;

        /// <summary>
        /// 点击的时辰
        /// </summary>
        private int mLastClickTime;

        /// <summary>
        /// 用户是否定制高度
        /// </summary>
        private bool mUserDefineHeight;

        /// <summary>
        /// 是否自动显示工具帮助文字提示，专门为长字符串准备的
        /// </summary>
        private bool mAutoToolTip;

        /// <summary>
        /// TreeNode item's text's tooltip object
        /// </summary>
        private ToolTip mToolTip;

        /// <summary>
        /// The plus / minus (expand status) control of the treenode
        /// </summary>
        private tbButton mPlusMinusButton;

        /// <summary>
        /// 一个用于在线 / 编辑 时输入的文本框
        /// </summary>
        private tbTextBox mEditBox;

        /// <summary>
        /// 是否允许重命名!
        /// </summary>
        private bool mRenameEnable;

        /// <summary>
        /// Left edge of the text area before GetTextRectangle adds the plus/minus width and one
        /// icon frame width.
        /// </summary>
        private int mTextLeft;

        /// <summary>
        /// Progress image height in pixels, set to 6 by the constructor alongside the 40-pixel
        /// mProgressWidth.
        /// </summary>
        private int mProgressHeight;

        /// <summary>
        /// 节点图片
        /// </summary>
        private Image mNodeIcon;

        /// <summary>
        /// 节点图片状态（PNG 有 3 种状态）
        /// </summary>
        private ImageState mNodeIconState;

        /// <summary>
        /// 节点上的文本
        /// </summary>
        private string mNodeText;

        /// <summary>
        /// 文字下面阴影部分的颜色
        /// </summary>
        private Color mNodeTextShadow;

        /// <summary>
        /// 节点状态图片
        /// </summary>
        private Image mNodeStateImage;

        /// <summary>
        /// 节点上计数器的文本
        /// </summary>
        private string mNodeCountNumber;

        /// <summary>
        /// 节点上计数器的背景图
        /// </summary>
        private Image mNodeCountBackground;

        /// <summary>
        /// When greater than zero, the hover tool tip appends it in parentheses after the node
        /// text.
        /// </summary>
        private int mNodeNumber;

        /// <summary>
        /// 表示当节点处于正常状态下的文本字体
        /// </summary>
        private Font mNormalFont;

        /// <summary>
        /// 表示当节点处于选中状态时的文本字体
        /// </summary>
        private Font mSelectedFont;

        private Color mNormalForeColor;

        /// <summary>
        /// 进度值
        /// </summary>
        private int mProgressValue;

        /// <summary>
        /// 进度条图片宽度
        /// </summary>
        private int mProgressWidth;

        private Color mSyncBackColor;

        private Color mSelectedBackColor;

        /// <summary>
        /// Only its Right value is read: RelayoutButtons moves the discharge button left by that
        /// many pixels from the node's right padding edge.
        /// </summary>
        private Padding mDischargePadding;

        /// <summary>
        /// 排出风格
        /// </summary>
        private DischargeStyle mDischargeStyle;

        /// <summary>
        /// 节点排出按钮
        /// </summary>
        private tbButton mDischargeButton;

        /// <summary>
        /// True while the sync animation runs; the InSync setter keeps mSyncTimer.Enabled equal to
        /// it.
        /// </summary>
        private bool mInSync;

        /// <summary>
        /// 同步动画效果的背景图
        /// </summary>
        private Image mInSyncImage;

        /// <summary>
        /// 需要绘制的动画效果的区域
        /// </summary>
        private Rectangle mInSyncRect;

        /// <summary>
        /// Number of frames laid side by side in the sync image. GetTextRectangle divides the image
        /// width by it, and SyncTimer_Elapsed wraps the frame index at it.
        /// </summary>
        private int mInSyncImageCount;

        /// <summary>
        /// Current sync animation frame. Each timer tick advances it, and it goes back to 0 once it
        /// passes NodeInSyncImageCount - 1.
        /// </summary>
        private int mInSyncFrameIndex;

        /// <summary>
        /// 定时器
        /// </summary>
        private System.Timers.Timer mSyncTimer;

        /// <summary>
        /// Backing field for IsLabel; its setter also switches AutoCheck, Enabled and the fore
        /// color.
        /// </summary>
        private bool mIsLabel;

        /// <summary>
        /// 文本字体
        /// </summary>
        private Font mLabelFont;

        /// <summary>
        /// 文字下面阴影部分的颜色
        /// </summary>
        private Color mShadowColor;

        /// <summary>
        /// 文字阴影偏移量
        /// </summary>
        private Point mShadowOffset;

        /// <summary>
        /// 显示文字的阴影
        /// </summary>
        private bool mShadow;

        /// <summary>
        /// 定义是否展开
        /// </summary>
        private bool mIsExpanded;

        /// <summary>
        /// Copy of mIsExpanded taken by CollapseNodes just before a collapse. ExpandNodes reads it
        /// in its onlyChildren mode to decide whether a child's subtree is reopened.
        /// </summary>
        internal bool mWasExpanded;

        /// <summary>
        /// 拖放操作时的目标节点
        /// </summary>
        private tbTreeNode mDropTargetNode;
        /// <summary>
        /// Drag handlers kept per node behind the internal properties below; this class only stores
        /// them.
        /// </summary>
        private DragEventHandler mDragEnterHandler;
        private DragEventHandler mDragDropHandler;
        private EventHandler mDragEndHandler;

        /// <summary>
        /// Drawn behind the node by OnPaintBackground, but only while the node is selected.
        /// </summary>
        private Image mSelectedBackground;
        /// <summary>
        /// GetPlusMinusImage picks one of these four images by the combination of expanded and
        /// selected state.
        /// </summary>
        private Image mExpandedImage;
        private Image mExpandedSelectedImage;
        private Image mCollapsedImage;
        private Image mCollapsedSelectedImage;
        /// <summary>
        /// Backing delegates for the four public events. Their accessors combine and remove
        /// handlers, and the raising code copies each one to a local before testing it for null.
        /// </summary>
        private DischargeButtonClickEventHandler mDischargeButtonClick;
        private EventHandler<tbTreeNodeCancelEventArgs> mTreeNodeTextValidating;
        private EventHandler mTreeNodeTextChanged;
        private EventHandler<tbTreeView_DischargeButtonClick_EventArgs> mTreeNodeAfterEdited;

        /// <summary>
        /// Starts false, so a LostFocus ends nothing until Validating has run once.
        /// EditBox_Validating clears it while EndEdit runs so that a focus change inside that call
        /// does not run EndEdit a second time.
        /// </summary>
        private bool mEndEditOnLostFocus;

        /// <summary>
        /// Discharge_Click raises this with the cached mTreeView as sender, not with the node.
        /// </summary>
        public delegate void DischargeButtonClickEventHandler(object sender, tbTreeView_DischargeButtonClick_EventArgs e);

        /// <summary>
        /// RefreshDischargeButton gives the first three values a three-state image each; None, or
        /// any other value, clears the button image.
        /// </summary>
        public enum DischargeStyle : int
        {
            Discharge = 0,
            Delete = 1,
            New = 2,
            None = 3,
        }

        #region Events
        /// <summary>
        /// 排出按钮点钮事件
        /// </summary>
        /// <remarks></remarks>
        public event DischargeButtonClickEventHandler DischargeButtonClick
        {
            // Synchronized makes add and remove lock on the instance, so two threads subscribing
            // at once cannot lose one of the Delegate.Combine read-modify-write updates.
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            add
            {
                // Delegate.Combine returns value itself when the field is still null, so the first
                // subscriber needs no special case.
                mDischargeButtonClick = (DischargeButtonClickEventHandler)Delegate.Combine(mDischargeButtonClick, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            remove
            {
                // Delegate.Remove removes the last matching entry and yields null once no handlers
                // are left, which is the case the raising code tests for.
                mDischargeButtonClick = (DischargeButtonClickEventHandler)Delegate.Remove(mDischargeButtonClick, value);
            }
        }

        /// <summary>
        /// 即将发生重命名时执行确认验证
        /// </summary>
        public event EventHandler<tbTreeNodeCancelEventArgs> TreeNodeTextValidating
        {
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            add
            {
                // Handlers may set Cancel on the args to reject a rename; EndEdit reads that flag
                // after they have all run.
                mTreeNodeTextValidating = (EventHandler<tbTreeNodeCancelEventArgs>)Delegate.Combine(mTreeNodeTextValidating, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            remove
            {
                mTreeNodeTextValidating = (EventHandler<tbTreeNodeCancelEventArgs>)Delegate.Remove(mTreeNodeTextValidating, value);
            }
        }

        /// <summary>
        /// 节点的 NODE 文本已经发生改变
        /// </summary>
        public event EventHandler TreeNodeTextChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            add
            {
                // Raised by EndEdit only after the new text has been stored and the edit box
                // hidden.
                mTreeNodeTextChanged = (EventHandler)Delegate.Combine(mTreeNodeTextChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            remove
            {
                mTreeNodeTextChanged = (EventHandler)Delegate.Remove(mTreeNodeTextChanged, value);
            }
        }

        /// <summary>
        /// 节点的文本编辑已经结束
        /// </summary>
        public event EventHandler<tbTreeView_DischargeButtonClick_EventArgs> TreeNodeAfterEdited
        {
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            add
            {
                // EndEdit raises this at the end of every call, whether the edit was empty,
                // unchanged, cancelled or accepted.
                mTreeNodeAfterEdited = (EventHandler<tbTreeView_DischargeButtonClick_EventArgs>)Delegate.Combine(mTreeNodeAfterEdited, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            remove
            {
                mTreeNodeAfterEdited = (EventHandler<tbTreeView_DischargeButtonClick_EventArgs>)Delegate.Remove(mTreeNodeAfterEdited, value);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode(string key, string text, Color foreColor) : this(key, text, foreColor, false, false)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode(string key, string text, Color foreColor, bool isLabel) : this(key, text, foreColor, isLabel, false)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode(string text, Color foreColor) : this("", text, foreColor, false, false)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode(string text, Color foreColor, bool isLabel) : this("", text, foreColor, isLabel, false)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode(string text, Color foreColor, bool isLabel, bool showPlusMinus) : this("", text, foreColor, isLabel, showPlusMinus)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode(string key, string text) : this(key, text, Color.Black, false, false)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode(string key, string text, Color foreColor, bool isLabel, bool showPlusMinus)
        {
            // The collection is created first and given this node as its owner, because later
            // setup and the property setters can read ChildNodes.
            this.mChildNodes = new tbTreeNodeCollection(this);
            this.mPlusMinusButton = new tbButton();
            this.mDischargeButton = new tbButton();
            this.mNodeCountNumber = string.Empty;
            this.mNodeIconState = ImageState.OneState;
            // -1 is the "no progress" value: GetTextRectangle reserves progress space only for 0
            // to 100.
            this.mProgressValue = -1;
            this.mProgressWidth = 40;
            this.mProgressHeight = 6;
            this.mAutoToolTip = true;
            this.mShadowOffset = new Point(1, 1);
            // Sets the fonts, appearance, child buttons and timer before the property setters
            // below run; ShowPlusMinus and the Invalidate calls expect that setup to be done.
            this.InitializeNode();
            this.Name = key;
            this.NodeText = text;
            this.IsLabel = isLabel;
            // Set after IsLabel on purpose: the IsLabel setter picks its own fore color, and this
            // replaces it with the caller's color.
            this.ForeColor = foreColor;
            // Runs after IsLabel because the ShowPlusMinus setter hides the button for label nodes
            // whatever value is passed.
            this.ShowPlusMinus = showPlusMinus;
        }

        /// <summary>
        /// 需要载入的子项
        /// </summary>
        /// <remarks></remarks>
        private void InitializeNode()
        {
            // Bold 8-point font used by GetTextRectangle to measure the counter text.
            this.mNormalFont = quameVik.CoreFoundation.Common.CreateFont("宋体", 8f, FontStyle.Bold);
            this.LabelFont = quameVik.CoreFoundation.Common.CreateFont("宋体", 9f, FontStyle.Regular);
            // The node font; OnRename copies its family and size for the edit box.
            this.Font = quameVik.CoreFoundation.Common.CreateFont("宋体", 9f, FontStyle.Bold);
            this.Padding = new Padding(5, 0, 5, 0);
            this.Margin = new Padding(0, 0, 0, 0);
            // Button appearance draws the radio button without its round check mark. Turning
            // AutoSize off leaves the node's size to the layout code.
            this.HiddenAppearance = System.Windows.Forms.Appearance.Button;
            this.HiddenAutoSize = false;

            // Configures the button through a local alias and then drops the alias; the field
            // still holds the button.
            tbButton plusMinusButton = this.mPlusMinusButton;
            plusMinusButton.Name = "iUlnxndPe";
            plusMinusButton.BackColor = Color.Transparent;
            // Uses the state at construction time: not expanded and not selected, so the collapsed
            // image.
            plusMinusButton.tbBackgroundImage = this.GetPlusMinusImage();
            plusMinusButton.tbBackgroundImageState = ImageState.ThreeState;
            plusMinusButton.tbAutoSize = true;
            plusMinusButton.tbText = string.Empty;
            plusMinusButton.tbToolTip = string.Empty;
            // At this point ShowPlusMinus reads the button's own Visible value; the constructor
            // sets the real value later.
            plusMinusButton.Visible = this.ShowPlusMinus;
            plusMinusButton = null;
            // The -= before += keeps the click wired exactly once, even if this setup runs again.
            this.mPlusMinusButton.Click -= new EventHandler(this.PlusMinus_Click);
            this.mPlusMinusButton.Click += new EventHandler(this.PlusMinus_Click);

            tbButton dischargeButton = this.mDischargeButton;
            dischargeButton.Name = "hfo8G0S5s";
            dischargeButton.BackColor = Color.Transparent;
            dischargeButton.tbAutoSize = true;
            dischargeButton.tbText = string.Empty;
            dischargeButton.tbToolTip = string.Empty;
            // Hidden until ShowDischarge is set to true.
            dischargeButton.Visible = false;
            dischargeButton = null;
            this.mDischargeButton.Click -= new EventHandler(this.Discharge_Click);
            this.mDischargeButton.Click += new EventHandler(this.Discharge_Click);

            // The timer starts disabled and is switched only by InSync. Making the node its
            // SynchronizingObject marshals Elapsed onto the UI thread, where Invalidate may be
            // called.
            this.mSyncTimer = new System.Timers.Timer();
            this.mSyncTimer.Enabled = false;
            this.mSyncTimer.Interval = 200.0;
            this.mSyncTimer.SynchronizingObject = this;
            // The -= before += keeps a single Elapsed subscription.
            this.mSyncTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.SyncTimer_Elapsed);
            this.mSyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.SyncTimer_Elapsed);

            // Both buttons become child controls so that they paint and take clicks inside the
            // node; RelayoutButtons positions them.
            this.Controls.Add(this.mPlusMinusButton);
            this.Controls.Add(this.mDischargeButton);
            // Goes through the property so that RefreshDischargeButton loads the image for the
            // Discharge style.
            this.NodeDischargeStyle = tbTreeNode.DischargeStyle.Discharge;
        }

        /// <summary>
        /// 析构节点对象
        /// </summary>
        /// <remarks></remarks>
        protected override void Dispose(bool disposing)
        {
            // Base disposal comes first, then the tool tip and timer this node created itself;
            // either may still be null if it was never made.
            base.Dispose(disposing);
            if (this.mToolTip != null)
            {
                this.mToolTip.Dispose();
            }
            if (this.mSyncTimer != null)
            {
                this.mSyncTimer.Dispose();
            }
        }
        #endregion

        #region Public specific properties

        /// <summary>
        /// 是否显示 - +
        /// </summary>
        /// <remarks></remarks>
        public bool ShowPlusMinus
        {
            get
            {
                // Control.Visible reads false whenever a parent control is hidden, so this can
                // return false while the node itself is not shown.
                return this.mPlusMinusButton.Visible;
            }
            set
            {
                // Label nodes never show the toggle button.
                if (this.IsLabel)
                {
                    this.mPlusMinusButton.Visible = false;
                }
                else
                {
                    this.mPlusMinusButton.Visible = value;
                }
            }
        }

        /// <summary>
        /// 允许用户自由定制高度
        /// </summary>
        /// <remarks></remarks>
        public bool UserDefineHeight
        {
            get
            {
                return this.mUserDefineHeight;
            }
            set
            {
                this.mUserDefineHeight = value;
            }
        }

        /// <summary>
        /// 节点的图标
        /// </summary>
        /// <remarks></remarks>
        public Image NodeIcon
        {
            get
            {
                return this.mNodeIcon;
            }
            set
            {
                // Every visual setter in this region repaints. Some skip the repaint when the
                // value cannot show in the current state, such as selected-only or label-only
                // values.
                this.mNodeIcon = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 节点的图标状态
        /// </summary>
        /// <remarks></remarks>
        public ImageState NodeIconState
        {
            get
            {
                return this.mNodeIconState;
            }
            set
            {
                this.mNodeIconState = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 节点的标签文本
        /// </summary>
        /// <remarks></remarks>
        public new string Text
        {
            // Hides the base Text with NodeText. Code that reaches the node through a RadioButton
            // or Control reference reads the base Text, which these setters do not update.
            get
            {
                return this.NodeText;
            }
            set
            {
                this.NodeText = value;
            }
        }

        /// <summary>
        /// 节点的标签文本
        /// </summary>
        /// <remarks></remarks>
        public string NodeText
        {
            get
            {
                return this.mNodeText;
            }
            set
            {
                // A null value is stored as given; OnMouseEnter reads Text.Length, so a null text
                // is not guarded there.
                this.mNodeText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 文字阴影部分文本的颜色
        /// </summary>
        /// <remarks></remarks>
        public Color NodeTextShadow
        {
            get
            {
                return this.mNodeTextShadow;
            }
            set
            {
                this.mNodeTextShadow = value;
                // The shadow color is repainted only while the node is selected.
                if (this.IsSelected)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 节点状态图像（叠加在节点图标左上方的图片，比如锁，分享等信息！）
        /// </summary>
        /// <remarks></remarks>
        public Image NodeStateImage
        {
            get
            {
                return this.mNodeStateImage;
            }
            set
            {
                this.mNodeStateImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 节点的同步图像（一般用于表示同步状态）
        /// </summary>
        /// <remarks></remarks>
        public Image NodeInSyncImage
        {
            get
            {
                return this.mInSyncImage;
            }
            set
            {
                this.mInSyncImage = value;
                // Changing the image repaints only while the animation runs; otherwise it waits
                // for the next paint.
                if (this.InSync)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取节点同步动画的帧数
        /// </summary>
        public int NodeInSyncImageCount
        {
            get
            {
                return this.mInSyncImageCount;
            }
            set
            {
                // No repaint; the new count takes effect on the next tick or layout.
                this.mInSyncImageCount = value;
            }
        }

        /// <summary>
        /// 节点号
        /// </summary>
        /// <remarks></remarks>
        public int NodeNumber
        {
            get
            {
                return this.mNodeNumber;
            }
            set
            {
                this.mNodeNumber = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 节点计数数字（在节点图像右边显示）
        /// </summary>
        /// <remarks></remarks>
        public string NodeCountNumber
        {
            get
            {
                return this.mNodeCountNumber;
            }
            set
            {
                this.mNodeCountNumber = value;
                // Invalidate(false) repaints the node surface without invalidating its child
                // buttons or edit box.
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 节点上计数器的背景图
        /// </summary>
        /// <remarks>
        /// 要求将未选中状态的效果图和选中状态的效果图上下叠放成一张图传入！
        /// </remarks>
        [System.ComponentModel.Description("TreeNode 上计数器的背景图，要求将未选中状态的效果图和选中状态的效果图上下叠放成一张图传入！")]
        public Image NodeCountBackground
        {
            get
            {
                return this.mNodeCountBackground;
            }
            // The stored image is not sliced here; the description above sets the stacked layout
            // it is expected to have.
            set
            {
                this.mNodeCountBackground = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否显示主动排出命令
        /// </summary>
        /// <remarks></remarks>
        public bool ShowDischarge
        {
            get
            {
                return this.mDischargeButton.Visible;
            }
            set
            {
                // Shows or hides the discharge button. GetTextRectangle reads this visibility to
                // decide where the text area ends on the right.
                this.mDischargeButton.Visible = value;
            }
        }

        /// <summary>
        /// 排出命令按钮的风格
        /// </summary>
        /// <remarks></remarks>
        public DischargeStyle NodeDischargeStyle
        {
            get
            {
                return this.mDischargeStyle;
            }
            set
            {
                this.mDischargeStyle = value;
                // Setting the style replaces the button image at once through
                // RefreshDischargeButton.
                this.RefreshDischargeButton();
            }
        }

        /// <summary>
        /// 节点排出时的普通状态的图像
        /// </summary>
        /// <remarks></remarks>
        public Image NodeDischarge
        {
            get
            {
                // These image properties read and write straight through to the discharge button,
                // so the node keeps no copy of them.
                return this.mDischargeButton.tbImageMouseLeave;
            }
            set
            {
                this.mDischargeButton.tbImageMouseLeave = value;
            }
        }

        /// <summary>
        /// 节点排出按钮的背景状态
        /// </summary>
        /// <remarks></remarks>
        public ImageState NodeDischargeState
        {
            get
            {
                return this.mDischargeButton.tbBackgroundImageState;
            }
            set
            {
                this.mDischargeButton.tbBackgroundImageState = value;
            }
        }

        /// <summary>
        /// 节点中对齐排出按钮的范围
        /// </summary>
        /// <remarks></remarks>
        public Padding NodeDischargePadding
        {
            get
            {
                return this.mDischargePadding;
            }
            set
            {
                this.mDischargePadding = value;
                // The button must be moved before the repaint, since its x position depends on
                // this padding.
                this.RelayoutButtons();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 排出命令按钮在鼠标按下时的图像状态
        /// </summary>
        /// <remarks></remarks>
        public Image NodeDischargeMouseDown
        {
            get
            {
                return this.mDischargeButton.tbImageMouseDown;
            }
            set
            {
                this.mDischargeButton.tbImageMouseDown = value;
            }
        }

        /// <summary>
        /// 排出命令按钮在鼠标滑过时的图像状态
        /// </summary>
        /// <remarks></remarks>
        public Image NodeDischargeMouseHover
        {
            get
            {
                return this.mDischargeButton.tbImageMouseHover;
            }
            set
            {
                this.mDischargeButton.tbImageMouseHover = value;
            }
        }

        /// <summary>
        /// 节点上排出命令的工具提示语
        /// </summary>
        public string NodeDischargeToolTip
        {
            get
            {
                return this.mDischargeButton.tbToolTip;
            }
            set
            {
                this.mDischargeButton.tbToolTip = value;
            }
        }

        /// <summary>
        /// 节点被选中时的背景图
        /// </summary>
        /// <remarks>
        /// 如果不需要背景图则将 NodeSelectedBackground 设置为  null(nothing)
        /// </remarks>
        public Image NodeSelectedBackground
        {
            get
            {
                return this.mSelectedBackground;
            }
            set
            {
                this.mSelectedBackground = value;
                if (this.IsSelected)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 进度值
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Description("显示进度百分比，数值为 0 - 100，设为 -1 的时候隐藏进度图片")]
        public int ProgressValue
        {
            get
            {
                return this.mProgressValue;
            }
            set
            {
                // Values outside -1 to 100 become -1, so 150 or -5 hides the progress image
                // instead of clamping it.
                if (value < -1 || value > 100)
                {
                    value = -1;
                }
                // An unchanged value returns early and does not repaint.
                if (this.mProgressValue == value)
                {
                    return;
                }
                this.mProgressValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否为仅仅一个标签
        /// </summary>
        /// <remarks></remarks>
        public bool IsLabel
        {
            get
            {
                return this.mIsLabel;
            }
            set
            {
                // A label node cannot be checked by clicking and is disabled, so it takes no input
                // and never becomes selected through the UI.
                this.mIsLabel = value;
                this.AutoCheck = !value;
                this.Enabled = !value;
                if (value)
                {
                    // The setter picks a default color here; ForeColor's own setter repaints as
                    // well.
                    this.ForeColor = Color.FromArgb(119, 143, 178);
                }
                else
                {
                    this.ForeColor = Color.FromArgb(64, 64, 64);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// 用于显示节点标签文本的文字的字体（仅对标题节点有用）
        /// </summary>
        /// <remarks></remarks>
        public Font LabelFont
        {
            get
            {
                return this.mLabelFont;
            }
            set
            {
                this.mLabelFont = value;
                // The label font, shadow color, offset and flag repaint only label nodes.
                if (this.IsLabel)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 文字阴影的颜色
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("文字阴影的颜色")]
        public Color ShadowColor
        {
            get
            {
                return this.mShadowColor;
            }
            set
            {
                this.mShadowColor = value;
                if (this.IsLabel)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 文字阴影偏移距离
        /// </summary>
        /// <remarks></remarks>
        public Point ShadowOffset
        {
            get
            {
                return this.mShadowOffset;
            }
            set
            {
                this.mShadowOffset = value;
                if (this.IsLabel)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 显示节点标签文本的阴影部分的文本
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("是否显示文字阴影")]
        public bool Shadow
        {
            get
            {
                return this.mShadow;
            }
            set
            {
                this.mShadow = value;
                if (this.IsLabel)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 节点是否被同步
        /// </summary>
        /// <remarks></remarks>
        public bool InSync
        {
            get
            {
                return this.mInSync;
            }
            set
            {
                // Setting the current value again is a no-op, which keeps the timer and frame
                // index unchanged.
                if (this.mInSync == value)
                {
                    return;
                }
                this.mInSync = value;
                this.mSyncTimer.Enabled = value;
                // Calling the tick handler directly advances one frame and repaints right away,
                // both when the animation starts and when it stops.
                this.SyncTimer_Elapsed(null, null);
            }
        }

        /// <summary>
        /// 获取当前的节点的状态（是否被选中）
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Browsable(false)]
        public bool IsSelected
        {
            get
            {
                // Selection is the radio button's Checked state. With AutoCheck, checking one node
                // unchecks its sibling radio buttons in the same container.
                return this.Checked;
            }
        }

        /// <summary>
        /// 返回展开状态
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Browsable(false)]
        public bool IsExpanded
        {
            get
            {
                return this.mIsExpanded;
            }
        }

        /// <summary>
        /// 获取离根节点的嵌套级别
        /// </summary>
        /// <remarks></remarks>
        public int Level
        {
            get
            {
                // A node without a logical parent is at level -1, so the root's children are at 0
                // and its grandchildren at 1.
                if ((this.Parent == null))
                {
                    return -1;
                }
                // checked makes a level too deep to fit in an int throw instead of wrapping.
                return checked(this.Parent.Level + 1);
            }
        }

        /// <summary>
        /// 返回指定当前树节点的父节点
        /// </summary>
        /// <remarks></remarks>
        public tbTreeNode Parent
        {
            get
            {
                // Returns the logical tree parent kept in mParent, not the control that contains
                // this node.
                return this.mParent;
            }
        }

        /// <summary>
        /// 节点中的显示文本
        /// </summary>
        /// <remarks></remarks>
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取此树节点的子节点
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ListBindable(false)]
        public tbTreeNodeCollection ChildNodes
        {
            get
            {
                return this.mChildNodes;
            }
        }

        /// <summary>
        /// 获取树视图控件中的第一个子树节点
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Browsable(false)]
        public tbTreeNode FirstNode
        {
            get
            {
                // Returns null for a leaf instead of letting the indexer fail.
                if (this.ChildNodes.Count == 0)
                {
                    return null;
                }
                return this.ChildNodes[0];
            }
        }

        /// <summary>
        /// 获取从根节点到此节点的完整路径
        /// </summary>
        /// <remarks></remarks>
        [System.ComponentModel.Browsable(false)]
        public string FullPath
        {
            get
            {
                // A node with no resolvable tree view has no separator to use, so the path cannot
                // be built.
                if (this.TreeView == null)
                {
                    throw new System.InvalidOperationException("此节点不再嵌入 TreeView。");
                }
                StringBuilder path = new StringBuilder();
                // BuildPath fills the builder recursively from the top ancestor down.
                this.BuildPath(path, this.TreeView.PathSeparator);
                return path.ToString();
            }
        }

        /// <summary>
        /// 返回或设定是否允许重命名。
        /// </summary>
        /// <remarks></remarks>
        public bool RenameEnable
        {
            get
            {
                return this.mRenameEnable;
            }
            set
            {
                this.mRenameEnable = value;
            }
        }

        /// <summary>
        /// 节点所在的树视图控件
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public tbTreeView TreeView
        {
            get
            {
                // Resolved once and cached; a null result is looked up again on the next read.
                if (this.mTreeView == null)
                {
                    this.mTreeView = this.FindTreeView();
                }
                return this.mTreeView;
            }
        }

        /// <summary>
        /// Private wrappers over base Appearance and AutoSize; InitializeNode uses them to set the
        /// button appearance and turn AutoSize off.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        private System.Windows.Forms.Appearance HiddenAppearance
        {
            get
            {
                return base.Appearance;
            }
            set
            {
                base.Appearance = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        private bool HiddenAutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// 拖放操作时的目标节点
        /// </summary>
        internal tbTreeNode DropTargetNode
        {
            // Stored for drag-and-drop code elsewhere; nothing in this class reads it.
            get
            {
                return this.mDropTargetNode;
            }
            set
            {
                this.mDropTargetNode = value;
            }
        }

        /// <summary>
        /// Internal accessors for the drag handler fields; this class only stores the values.
        /// </summary>
        internal DragEventHandler DragEnterHandler
        {
            get
            {
                return this.mDragEnterHandler;
            }
            set
            {
                this.mDragEnterHandler = value;
            }
        }

        internal DragEventHandler DragDropHandler
        {
            get
            {
                return this.mDragDropHandler;
            }
            set
            {
                this.mDragDropHandler = value;
            }
        }

        internal EventHandler DragEndHandler
        {
            get
            {
                return this.mDragEndHandler;
            }
            set
            {
                this.mDragEndHandler = value;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// 展开节点
        /// </summary>
        /// <remarks></remarks>
        public void Expand()
        {
            // onlyChildren = true reopens children with children only if they were expanded before
            // their last collapse; ExpandAll passes false and opens the whole subtree.
            this.ExpandNodes(true);
        }

        /// <summary>
        /// 由指定树节点开始展开所有树节点
        /// </summary>
        /// <remarks></remarks>
        public void ExpandAll()
        {
            this.ExpandNodes(false);
        }

        /// <summary>
        /// 收缩节点
        /// </summary>
        /// <remarks></remarks>
        public void Collapse()
        {
            // CollapseNodes recurses into every child that has children whatever the flag, and
            // passes the flag down unchanged.
            this.CollapseNodes(false);
        }

        /// <summary>
        /// 折叠节点下的所有子节点
        /// </summary>
        /// <remarks></remarks>
        public void CollapseAll()
        {
            this.CollapseNodes(true);
        }

        /// <summary>
        ///展开或折叠节点
        /// </summary>
        /// <remarks></remarks>
        public void Toggle()
        {
            // Picks the direction from mIsExpanded; the plus/minus button and double-clicks
            // without rename both end up here.
            if ((this.IsExpanded))
            {
                this.Collapse();
            }
            else
            {
                this.Expand();
            }
        }

        /// <summary>
        /// 内部移除节点
        /// </summary>
        /// <remarks></remarks>
        internal void RemoveInternal(ref bool wasSelected)
        {
            // Records whether any node in the removed subtree was selected, so Remove knows
            // whether to clear the tree view's selection.
            if (this.Checked)
            {
                wasSelected = true;
            }
            foreach (tbTreeNode child in this.ChildNodes)
            {
                // Children are removed depth-first before this node. Each removal also takes the
                // child out of the tree view's Controls, since nodes are direct controls of the
                // view and not of their parent node.
                child.RemoveInternal(ref wasSelected);
            }
            // Parent must be set; a root node has no parent collection to leave.
            this.Parent.ChildNodes.RemoveNode(this);
            this.TreeView.Controls.Remove(this);
        }

        /// <summary>
        /// 从树视图控件的树节点集合中移除此树节点
        /// </summary>
        /// <remarks></remarks>
        public void Remove()
        {
            // Clears the view's selection only when the selected node was in the removed subtree,
            // e.g. removing a folder whose grandchild is selected.
            bool wasSelected = false;
            this.RemoveInternal(ref wasSelected);
            if (wasSelected)
            {
                this.TreeView.SelectedNode = null;
            }
        }

        /// <summary>
        /// 显示提示信息。
        /// </summary>
        /// <param name="text">提示文本。</param>
        /// <param name="x">将 tbTextBox 的左边缘定位到客户区域 x 坐标。</param>
        /// <param name="y">将 tbTextBox 的上边缘定位到客户区域 y 坐标。</param>
        /// <param name="duration">以毫秒为单位指定工具提示在显示状态下持续的时间</param>
        /// <remarks></remarks>
        public void ShowToolTip(string text, int x, int y, int duration)
        {
            // Created on first use with a 100 ms delay and balloon style. OnMouseEnter may also
            // create it without these settings.
            if (this.mToolTip == null)
            {
                this.mToolTip = new System.Windows.Forms.ToolTip();
                this.mToolTip.InitialDelay = 100;
                this.mToolTip.IsBalloon = true;
            }
            // A binary comparison; if the same text is already set, the call returns without
            // showing the tip again.
            if (Operators.CompareString(this.mToolTip.GetToolTip(this), text, false) == 0)
            {
                return;
            }
            this.mToolTip.SetToolTip(this, text);
            // x and y are client coordinates of this node, and duration is in milliseconds.
            this.mToolTip.Show(text, this, x, y, duration);
        }

        /// <summary>
        /// 编辑节点的文本，调用此方法相当于双击了节点的标签区域！
        /// </summary>
        /// <remarks></remarks>
        public void StartEdit()
        {
            // Does nothing unless renaming is enabled, the same condition the click path checks.
            if ((this.mRenameEnable))
            {
                this.OnRename();
            }
        }
        #endregion

        #region Console

        /// <summary>
        /// 获得节点的文本区域。
        /// </summary>
        /// <remarks></remarks>
        private Rectangle GetTextRectangle()
        {
            // Works out the free horizontal space for the text. Left starts at mTextLeft plus the
            // plus/minus width with a 3-pixel gap plus one icon frame. Right starts at the inner
            // right edge and gives back the width of each visible extra plus a 3-pixel gap.
            // Example: width 200 and right padding 5 give 195; a counter measuring 14 takes 14+6+3
            // and leaves 172; progress takes 40+3 and leaves 129.
            int plusMinusWidth = 0;
            int countPadding = 0;
            Font countFont = null;
            SizeF countSize;

            int left = this.mTextLeft;
            int right = checked(this.ClientRectangle.Width - this.Padding.Right);

            if (this.ShowPlusMinus)
            {
                plusMinusWidth = checked(this.mPlusMinusButton.Width + 3);
            }
            left = checked(left + plusMinusWidth);
            if (this.NodeIcon != null)
            {
                // NodeIconState is cast to int and used as the number of frames side by side in
                // the icon strip. A value of 0 divides by zero. The text starts after the icon.
                left = checked(left + this.NodeIcon.Width / (int)this.NodeIconState);
            }
            // With the discharge button shown, right is measured from Width instead of
            // ClientRectangle.Width.
            if (this.mDischargeButton.Visible)
            {
                right = checked(this.Width - this.Padding.Right);
            }

            // The Graphics is only needed to measure the counter string and is disposed before
            // returning.
            Graphics g = this.CreateGraphics();
            // A counter that is empty or only spaces reserves no room.
            if (this.NodeCountNumber.Trim().Length > 0)
            {
                // 节点上计数器字符串补充的左右间距
                countPadding = 3;
                countFont = this.mNormalFont;
                countSize = g.MeasureString(this.NodeCountNumber, countFont);
                // Adds 3 pixels of padding on each side of the measured counter text.
                countSize = new SizeF(countSize.Width + checked(countPadding * 2), countSize.Height);
                right = checked((int)Math.Round((double)(right - countSize.Width)));
                right = checked(right - 3);
            }
            if (this.ProgressValue > -1 && this.ProgressValue <= 100)
            {
                right = checked(right - this.mProgressWidth);
                right = checked(right - 3);
            }
            if (this.NodeStateImage != null)
            {
                right = checked(right - this.NodeStateImage.Width);
                right = checked(right - 3);
            }
            if (this.InSync && this.NodeInSyncImage != null)
            {
                // One sync frame's width: image width divided by the frame count, rounded; e.g. 64
                // / 4 gives 16.
                int syncWidth = checked((int)Math.Round((double)this.NodeInSyncImage.Width / (double)this.NodeInSyncImageCount));
                right = checked(right - syncWidth);
                right = checked(right - 3);
            }
            g.Dispose();
            // The rectangle covers the node's full height, so callers center things against
            // Height.
            return new Rectangle(left, 0, checked(right - left), this.Height);
        }

        /// <summary>
        /// 调整加减号按钮、排出按钮和文本框的位置
        /// </summary>
        /// <remarks></remarks>
        private void RelayoutButtons()
        {
            // The toggle sits at the left padding, vertically centered; e.g. height 24 and button
            // height 16 give y = 4.
            Point location = new Point(this.Padding.Left, checked((int)Math.Round((double)checked(this.ClientRectangle.Height - this.mPlusMinusButton.Height) / 2d)));
            // Location is set only when it changes, so repeated layouts cause no extra moves.
            if (this.mPlusMinusButton.Location != location)
            {
                this.mPlusMinusButton.Location = location;
            }

            // The discharge button's right edge sits at the right padding minus the discharge
            // padding; e.g. 200 - 5 - 4 - 16 gives x = 175, with the same vertical centering as
            // the toggle.
            location = new Point(checked(this.ClientRectangle.Width - this.Padding.Right - this.mDischargePadding.Right - this.mDischargeButton.Width), checked((int)Math.Round((double)checked(this.ClientRectangle.Height - this.mDischargeButton.Height) / 2d)));
            if (this.mDischargeButton.Location != location)
            {
                this.mDischargeButton.Location = location;
            }

            // An open edit box is resized to follow the text area's width whenever the layout
            // changes.
            if (this.mEditBox != null)
            {
                this.mEditBox.Size = new Size(this.GetTextRectangle().Width, this.mEditBox.Height);
            }
        }

        /// <summary>
        /// 显示重命名用的文本框
        /// </summary>
        /// <remarks></remarks>
        protected void OnRename()
        {
            // The edit box is created and wired once, then reused by every later rename.
            if (this.mEditBox == null)
            {
                this.mEditBox = new tbTextBox();
                tbTextBox newBox = this.mEditBox;
                newBox.ForeColor = Color.Black;
                newBox.BackColor = Color.White;
                newBox.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
                newBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                newBox.TextAlign = HorizontalAlignment.Left;
                newBox = null;
                // Handlers are removed before being added so each fires once per event.
                this.mEditBox.Validating -= new tbTextBase.ValidatingEventHandler(this.EditBox_Validating);
                this.mEditBox.LostFocus -= new tbTextBase.LostFocusEventHandler(this.EditBox_LostFocus);
                this.mEditBox.Validating += new tbTextBase.ValidatingEventHandler(this.EditBox_Validating);
                this.mEditBox.LostFocus += new tbTextBase.LostFocusEventHandler(this.EditBox_LostFocus);
                // Added as a child control so that it sits over the node's text area.
                this.Controls.Add(this.mEditBox);
            }

            tbTextBox editBox = this.mEditBox;
            Rectangle textRect = this.GetTextRectangle();
            editBox.Size = new Size(textRect.Width, this.Height);
            // Left aligns with the text area, and y centers the box against the text rectangle
            // height, which is the node height.
            editBox.Location = new Point(textRect.Left, checked(textRect.Height - this.mEditBox.Height) / 2);
            // Starts from the current NodeText, so an unchanged edit is recognised by EndEdit.
            editBox.Text = this.Text;
            editBox.Visible = true;
            editBox = null;
            // Brought in front of the buttons and focused, so typing goes into it and leaving it
            // fires the Validating and LostFocus handlers.
            this.mEditBox.BringToFront();
            this.mEditBox.Focus();
            this.Invalidate();
        }

        /// <summary>
        /// 当控件的 Padding 属性发生更改时
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            // Button positions depend on Padding, so they are moved again whenever it changes.
            this.RelayoutButtons();
        }

        /// <summary>
        /// 发生 Click 事件时
        /// </summary>
        /// <remarks></remarks>
        protected override void OnClick(EventArgs e)
        {
            // Environment.TickCount is in milliseconds. A click within
            // SystemInformation.DoubleClickTime of the previous one counts as a double click; e.g.
            // clicks at 1000 and 1300 with a 500 ms setting are 300 apart, so a double click.
            double now = Environment.TickCount;
            if (now - this.mLastClickTime <= SystemInformation.DoubleClickTime)
            {
                // 双击
                if (this.mRenameEnable)
                {
                    this.OnRename();
                }
                else
                {
                    // Without renaming, a double click toggles the node the way the plus/minus
                    // button does.
                    this.PlusMinus_Click(this, e);
                }
            }
            else if (this.Checked && this.mRenameEnable)
            {
                this.OnRename();
            }
            // Stores the time even after a double click, so a third quick click counts as another
            // double click.
            this.mLastClickTime = checked((int)Math.Round(now));
            base.OnClick(e);
        }

        /// <summary>
        /// 当鼠标指针进入控件时
        /// </summary>
        /// <param name="eventargs"></param>
        /// <remarks></remarks>
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            // Nothing is shown in the designer or when automatic tool tips are off.
            if (this.DesignMode || !this.mAutoToolTip)
            {
                return;
            }
            if (this.mToolTip == null)
            {
                this.mToolTip = new System.Windows.Forms.ToolTip();
            }
            // An empty text shows no tip, though the tool tip object has still been created.
            if (this.Text.Length <= 0)
            {
                return;
            }
            // tooltip
            string tip = string.Empty;
            // A node number above zero is added to the tip; e.g. text "Inbox" and number 12 show
            // "Inbox (12)".
            if (this.mNodeNumber > 0)
            {
                tip = string.Format("{0} ({1})", this.NodeText, this.mNodeNumber);
            }
            else
            {
                tip = this.NodeText;
            }
            // Shown at the node's left edge just below it, since y equals the node height.
            this.mToolTip.Show(tip, this, 0, this.Height);
        }

        /// <summary>
        /// 当鼠标指针离开控件时
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!this.DesignMode && this.mAutoToolTip)
            {
                if (this.mToolTip != null)
                {
                    // Hides the tip shown on enter; nothing to hide if no tip was ever created.
                    this.mToolTip.Hide(this);
                }
            }
        }

        /// <summary>
        /// 当调整节点大小时
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the buttons and edit box in place when the node is resized.
            this.RelayoutButtons();
        }

        /// <summary>
        /// 绘制节点的背景
        /// </summary>
        /// <remarks></remarks>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Image background = this.GetSelectedBackground();
            // Unselected nodes, and nodes whose edit box has focus, fall back to the default
            // background.
            if (background == null || (this.mEditBox != null && this.mEditBox.Focused))
            {
                base.OnPaintBackground(pevent);
                return;
            }

            // Clears to BackColor first so the areas the image does not cover are not left with
            // old pixels.
            g.Clear(this.BackColor);
            Rectangle rect = new Rectangle(checked(this.ClientRectangle.Left + this.Padding.Left), checked(this.ClientRectangle.Y + this.Padding.Top), checked(this.ClientRectangle.Width - this.Padding.Horizontal), checked(this.ClientRectangle.Height - this.Padding.Vertical));
            // Draws the selected image stretched over the client area inside Padding, using
            // GuiHelper.DrawImage with a fixed split structure.
            GuiHelper.DrawImage(g, rect, new tbSplitStructure(10, 10, 9, 11), this.GetSelectedBackground());
        }

        /// <summary>
        /// 使文本框有效
        /// </summary>
        /// <remarks></remarks>
        private bool EndEdit(bool restoreText = false)
        {
            // Returns true only when a validating handler cancelled the rename; EditBox_Validating
            // uses that to keep focus in the box.
            bool cancel = false;
            tbTextBox editBox = this.mEditBox;
            string newText = editBox.Text.Trim();

            // Text that is blank after trimming, or equal to the current text, closes the box
            // without raising the validating or changed events; e.g. "   " or the unchanged name.
            if (newText.Length <= 0 || Operators.CompareString(newText, this.Text, false) == 0)
            {
                editBox.Visible = false;
                this.Refresh();
            }
            else
            {
                // Handlers receive the untrimmed box text as the new value and the current
                // NodeText as the old one.
                tbTreeNodeCancelEventArgs args = new tbTreeNodeCancelEventArgs(editBox.Text, this.Text, this);
                // Copied to a local so the null test and the call use the same delegate even if
                // handlers change in between.
                EventHandler<tbTreeNodeCancelEventArgs> validating = this.mTreeNodeTextValidating;
                if (validating != null)
                {
                    validating(this, args);
                }

                if (args.Cancel)
                {
                    cancel = true;
                    // restoreText comes from the lost-focus path: the box text goes back to the
                    // old name and the box stays visible. On the validating path the box is
                    // focused again instead.
                    if (restoreText)
                    {
                        editBox.Text = this.Text;
                    }
                    else
                    {
                        editBox.Focus();
                    }
                }
                else
                {
                    // Stores the untrimmed box text, so "  abc " keeps its spaces even though the
                    // trimmed text decided whether this branch runs.
                    this.Text = editBox.Text;
                    editBox.Visible = false;
                    this.Refresh();
                    EventHandler textChanged = this.mTreeNodeTextChanged;
                    if (textChanged != null)
                    {
                        textChanged(this, EventArgs.Empty);
                    }
                }
            }

            // Raised on every path, cancelled or not, with args that wrap this node.
            EventHandler<tbTreeView_DischargeButtonClick_EventArgs> afterEdited = this.mTreeNodeAfterEdited;
            if (afterEdited != null)
            {
                afterEdited(this, new tbTreeView_DischargeButtonClick_EventArgs(this));
            }
            return cancel;
        }

        private void EditBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Blocks the LostFocus path while EndEdit runs, then turns it back on for later focus
            // changes.
            this.mEndEditOnLostFocus = false;
            // Setting Cancel to true makes WinForms validation keep focus in the edit box after a
            // rejected rename.
            e.Cancel = this.EndEdit(false);
            this.mEndEditOnLostFocus = true;
        }

        /// <summary>
        /// 关闭文本框
        /// </summary>
        private void EditBox_LostFocus(object sender, System.EventArgs e)
        {
            // Skipped while Validating is already running EndEdit, and until Validating has run
            // once.
            if (!this.mEndEditOnLostFocus)
            {
                return;
            }
            // Lost focus ends the edit with restoreText set, so a rejected name is reset in the
            // box instead of taking focus back.
            this.EndEdit(true);
        }
        #endregion

        #region Events

        private void Node_Toggle(object sender, EventArgs e)
        {
            // Forwards to the same toggle path as the plus/minus button.
            this.PlusMinus_Click(sender, e);
        }

        private void PlusMinus_Click(object sender, EventArgs e)
        {
            // The single place the toggle button's clicks reach expand and collapse.
            this.Toggle();
        }

        /// <summary>
        /// 触发排出命令按钮的事件
        /// </summary>
        /// <remarks></remarks>
        private void Discharge_Click(object sender, EventArgs e)
        {
            DischargeButtonClickEventHandler handler = this.mDischargeButtonClick;
            if (handler != null)
            {
                // Passes the cached mTreeView field, not the TreeView property, so no lookup
                // happens and the sender is whatever the field holds.
                handler(this.mTreeView, new tbTreeView_DischargeButtonClick_EventArgs(this));
            }
        }

        /// <summary>
        /// 更改同步图像的索引
        /// </summary>
        /// <remarks></remarks>
        private void SyncTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer raises this through the node as its synchronizing object. It does
            // nothing in the designer.
            if (this.DesignMode)
            {
                return;
            }
            // Steps through the frames in a loop; with a count of 4 the index runs 1, 2, 3, 0, 1
            // and so on. With a count of 0 or 1 it is reset to 0 on every tick.
            this.mInSyncFrameIndex = checked(this.mInSyncFrameIndex + 1);
            if (this.mInSyncFrameIndex > checked(this.NodeInSyncImageCount - 1))
            {
                this.mInSyncFrameIndex = 0;
            }
            // When an animation area is known only that rectangle is repainted; otherwise the
            // whole node is, without its child controls.
            if (this.mInSyncRect != Rectangle.Empty)
            {
                this.Invalidate(this.mInSyncRect);
            }
            else
            {
                this.Invalidate(false);
            }
        }
        #endregion

        #region Public specific methods

        /// <summary>
        /// 根据排出风格设置排出按钮的图像
        /// </summary>
        /// <remarks></remarks>
        private void RefreshDischargeButton()
        {
            tbButton dischargeButton = this.mDischargeButton;
            // Each drawn style uses a three-state image; the default branch clears the image and
            // leaves the state unchanged.
            switch (this.mDischargeStyle)
            {
                case tbTreeNode.DischargeStyle.Discharge:
                    dischargeButton.tbBackgroundImage = quameVik.Components.My.Resources.Resources.tvw_node_discharge;
                    dischargeButton.tbBackgroundImageState = ImageState.ThreeState;
                    break;
                case tbTreeNode.DischargeStyle.Delete:
                    dischargeButton.tbBackgroundImage = quameVik.Components.My.Resources.Resources.btn_3_clear;
                    dischargeButton.tbBackgroundImageState = ImageState.ThreeState;
                    break;
                case tbTreeNode.DischargeStyle.New:
                    dischargeButton.tbBackgroundImage = quameVik.Components.My.Resources.Resources.tvw_node_new;
                    dischargeButton.tbBackgroundImageState = ImageState.ThreeState;
                    break;
                default:
                    dischargeButton.tbBackgroundImage = null;
                    break;
            }
            // Drops the local alias only; the field still holds the button.
            dischargeButton = null;
        }

        /// <summary>
        /// 获取节点加减号状态图像
        /// </summary>
        /// <remarks></remarks>
        private Image GetPlusMinusImage()
        {
            // Picks one of four images by expanded and selected state, e.g. expanded and selected
            // gives mExpandedSelectedImage.
            if (this.IsExpanded)
            {
                if (this.IsSelected)
                {
                    return this.mExpandedSelectedImage;
                }
                return this.mExpandedImage;
            }
            if (this.IsSelected)
            {
                return this.mCollapsedSelectedImage;
            }
            return this.mCollapsedImage;
        }

        /// <summary>
        /// 获取节点状态背景图
        /// </summary>
        /// <remarks></remarks>
        private Image GetSelectedBackground()
        {
            if (this.IsSelected)
            {
                // Only selected nodes have a background image; OnPaintBackground takes null as
                // "draw the default".
                return this.mSelectedBackground;
            }
            return null;
        }

        /// <summary>
        /// 生成节点的路径
        /// </summary>
        /// <remarks></remarks>
        private void BuildPath(StringBuilder path, string separator)
        {
            // The root adds nothing, so paths start at its children and the root's text never
            // appears.
            if (this.Parent == null)
            {
                return;
            }
            this.Parent.BuildPath(path, separator);
            // A separator goes in only after a non-root ancestor; e.g. root → "A" → "B" with "\"
            // gives "A\B", with no leading separator.
            if (this.Parent.Parent != null)
            {
                path.Append(separator);
            }
            path.Append(this.Text);
        }

        /// <summary>
        /// 刷新加减号状态（节点的扩展状态）
        /// </summary>
        /// <remarks></remarks>
        public void RefreshPlusMinusStatus()
        {
            // Resets the toggle image from the current state; ExpandNodes and CollapseNodes call
            // it after changing mIsExpanded.
            this.mPlusMinusButton.tbBackgroundImage = this.GetPlusMinusImage();
            this.mPlusMinusButton.tbBackgroundImageState = ImageState.ThreeState;
        }

        /// <summary>
        /// 展开 tbTreeNode 中所有的节点 <param name="onlyChildren"></param> True 仅仅展开节点的子内容，不展开子节点 反之则是全部节点都展开
        /// </summary>
        /// <remarks></remarks>
        private void ExpandNodes(bool onlyChildren)
        {
            // Children are walked only if this node was collapsed; expanding an expanded node just
            // refreshes its image.
            if (!this.IsExpanded)
            {
                foreach (tbTreeNode child in this.ChildNodes)
                {
                    // A leaf child is marked expanded, so a later Toggle on it takes the collapse
                    // path.
                    if (child.ChildNodes.Count <= 0)
                    {
                        child.mIsExpanded = true;
                    }
                    else if (!onlyChildren || child.mWasExpanded)
                    {
                        child.ExpandNodes(onlyChildren);
                    }
                    else
                    {
                        child.mIsExpanded = false;
                    }
                    // Every direct child is shown, whichever branch was taken for its own subtree.
                    child.Visible = true;
                }
            }
            // Set after the children are handled, and also when the node was already expanded.
            this.mIsExpanded = true;
            this.RefreshPlusMinusStatus();
        }

        /// <summary>
        /// 收缩节点的子内容，并记住收缩前的展开状态
        /// </summary>
        /// <remarks></remarks>
        private void CollapseNodes(bool all)
        {
            // Keeps the state from before this collapse so that a later Expand can reopen the same
            // branches.
            this.mWasExpanded = this.mIsExpanded;
            if (this.IsExpanded)
            {
                foreach (tbTreeNode child in this.ChildNodes)
                {
                    // A child with children is collapsed first, which records its state and hides
                    // its descendants before the child itself is hidden.
                    if (child.ChildNodes.Count > 0)
                    {
                        child.CollapseNodes(all);
                    }
                    child.Visible = false;
                }
            }
            // Marked collapsed even if it already was, and the toggle image is refreshed to match.
            this.mIsExpanded = false;
            this.RefreshPlusMinusStatus();
        }

        /// <summary>
        /// 查找节点所在的树视图控件
        /// </summary>
        internal tbTreeView FindTreeView()
        {
            // Walks up mParent to the root and returns the root's cached tree view, which is null
            // when the root has none set.
            tbTreeNode root = this;
            // Follows logical parent links, not container controls, up to the node whose mParent
            // is null.
            while (root.mParent != null)
            {
                root = root.mParent;
            }
            return root.mTreeView;
        }
        #endregion
    }
}
