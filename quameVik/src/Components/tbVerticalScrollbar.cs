/*
 * Draws a skinned vertical scrollbar from a background image and a thumb image, and turns mouse
 * input into a scroll value. The thumb's pixel top (mThumbTop) and the stored value (mValue) are
 * kept in step by proportion. The Value setter maps a value to a thumb position. Dragging
 * (MouseMove to MakeVerticalScroll) and clicking the track (MouseDown to MouseDownScroll, repeated
 * by the timer) map a thumb position back to a value and raise ValueChanged, then Scroll. MouseUp
 * ends both the drag and the timer-driven paging, and GetThumbHeight sizes the thumb for painting,
 * hit testing and both mappings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{

/// <summary>
/// 表格的滚动条
/// </summary>
[DesignerGenerated()]
[Designer(typeof(Design.tbControlDesigner))]
public class tbVerticalScrollbar : UserControl
{

	#region Component Designer generated code
	
	[DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		// The components container owns tmrMain, so disposing it also disposes the timer.
		if (disposing && ((components != null))) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	public tbVerticalScrollbar()
	{
		this.InitializeComponent();
		// Double buffering with user painting keeps the two-image redraw from flickering, and
		// ResizeRedraw repaints whenever the height, and so the thumb height, changes.
		this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		this.mChannelColor = Color.FromArgb(230, 230, 230);
		this.mMaximum = 100;
		this.mLargeChange = 10;
		this.mSmallChange = 1;
		// Mouse handlers are wired here rather than in InitializeComponent; all three feed the
		// drag and paging logic below.
		this.MouseDown += new MouseEventHandler(this.tbVerticalScrollbar_MouseDown);
		this.MouseUp += new MouseEventHandler(this.tbVerticalScrollbar_MouseUp);
		this.MouseMove += new MouseEventHandler(this.tbVerticalScrollbar_MouseMove);
	}

	//Required by the Component Designer
	private System.ComponentModel.IContainer components;
	
	[AccessedThroughProperty("tmrMain")]
	private System.Windows.Forms.Timer _tmrMain;
	
	[DebuggerStepThrough()]
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.tmrMain = new System.Windows.Forms.Timer(components);
		this.SuspendLayout();
		this.Name = "VerticalScrollbar";
		this.ResumeLayout(false);
	}
	
	internal virtual System.Windows.Forms.Timer tmrMain {
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerNonUserCode()]
		get {
			return _tmrMain;
		}
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[DebuggerNonUserCode()]
		set {
			// Moving the Tick handler from the old timer to the new one keeps exactly one timer
			// driving tmrMain_Tick.
			if (_tmrMain != null) {
				_tmrMain.Tick -= tmrMain_Tick;
			}
			
			_tmrMain = value;
			if (_tmrMain != null) {
				_tmrMain.Tick += tmrMain_Tick;
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// 表格的滚动事件
	/// </summary>
	#region Events
	
	private EventHandler ScrollEvent;
	private EventHandler ValueChangedEvent;
	
	/// <summary>
	/// This hides the base Scroll event; it is raised only from the drag and track-click paths,
	/// right after ValueChanged.
	/// </summary>
	public new event EventHandler Scroll {
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[DebuggerNonUserCode()]
		add {
			ScrollEvent = (EventHandler)System.Delegate.Combine(ScrollEvent, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[DebuggerNonUserCode()]
		remove {
			ScrollEvent = (EventHandler)System.Delegate.Remove(ScrollEvent, value);
		}
	}
	public event EventHandler ValueChanged {
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[DebuggerNonUserCode()]
		add {
			ValueChangedEvent = (EventHandler)System.Delegate.Combine(ValueChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[DebuggerNonUserCode()]
		remove {
			ValueChangedEvent = (EventHandler)System.Delegate.Remove(ValueChangedEvent, value);
		}
	}
	
	#endregion

	#region 属性

	protected Color mChannelColor;
	private Image mBackgroundImage;
	private Image mThumbImage;
	private tbSplitStructure mThumbSplit;
	private tbSplitStructure mBackgroundSplit;
	
	[Category("Behavior")]
	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[Description("LargeChange")]
	[DefaultValue(false)]
	public int LargeChange {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return mLargeChange;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			mLargeChange = value;
			this.Invalidate();
		}
	}
	
	[Category("Behavior")]
	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[Description("SmallChange")]
	[DefaultValue(false)]
	public int SmallChange {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return mSmallChange;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			mSmallChange = value;
			this.Invalidate();
		}
	}
	
	[Category("Behavior")]
	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[Description("Minimum")]
	[DefaultValue(false)]
	public int Minimum {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return mMinimum;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			mMinimum = value;
			this.Invalidate();
		}
	}
	
	[Category("Behavior")]
	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[Description("Maximum")]
	[DefaultValue(false)]
	public int Maximum {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return mMaximum;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			mMaximum = value;
			this.Invalidate();
		}
	}
	
	[Category("Behavior")]
	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[Description("Value")]
	[DefaultValue(false)]
	public int Value {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return mValue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			//任何地方修改Value属性时都要注意是否已经到底了，到底了就更新value的值
			int maxValue = Maximum - Minimum - LargeChange;
			if (value < 0) {
				value = 0;
			} else {
				if(value > maxValue){
					value = maxValue;
				}
			}
			
			// Returning early on an unchanged value skips the thumb recalculation and the repaint;
			// this setter never raises ValueChanged or Scroll.
			if (mValue == value) {
				return;
			}
			
			int validHeight = this.Height - GetThumbHeight();
			Single propotion = 0.0f;
			if (maxValue != 0) {
                propotion = (Single)value / maxValue;
            }
            // Worked example: Height 200 with a thumb of 20 leaves 180 pixels of travel, so value
            // 45 of 90 gives proportion 0.5 and a thumb top of 90.
            Single yPos = propotion * validHeight;
			mThumbTop = (int)(Math.Round(Math.Truncate(yPos)));
			
			mValue = value;
			Invalidate();
		}
	}
	
	[Category("Skin")]
	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[Description("Channel Color")]
	[DefaultValue(false)]
	public Color ChannelColor {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return mChannelColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			mChannelColor = value;
		}
	}
	
	public override bool AutoSize {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return base.AutoSize;
		}
		// Turning AutoSize on fits the control's width to the thumb image, which must already be
		// set.
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			base.AutoSize = value;
			if ((this.AutoSize)) {
				this.Width = mThumbImage.Width;
			}
		}
	}
	
	protected bool mAutoSize;
	
	public Image tbBackgroundImage {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return mBackgroundImage;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			mBackgroundImage = value;
			Invalidate();
		}
	}
	#endregion

	/// <summary>
	/// 重绘垂直滚动条
	/// </summary>
	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics g = e.Graphics;
		g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
		
		Rectangle rectBg = new Rectangle(0, 0, this.Width, this.Height);
		// The background fills the whole client area, and the thumb is drawn over it at mThumbTop
		// using the current thumb height.
		GuiHelper.DrawImage(g, rectBg, mBackgroundSplit, tbBackgroundImage);
		
		Rectangle rectThumb = new Rectangle(0, mThumbTop, this.Width, GetThumbHeight());
		GuiHelper.DrawImage(g, rectThumb, mThumbSplit, mThumbImage);
	}
	
	#region private 方法
	
	protected int mThumbTop;
	private int mDragOffset;
	private int mLastMouseY;
	private int mMinHeight;
	private bool mDragging;
	private bool mMoving;
	
	/// <summary>
	/// 拖动时实时设置垂直滚动条的位置。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void MakeVerticalScroll(int scrollHeight)
	{
		//计算应该滚动的大小
		Int64 max = Maximum - Minimum;
		
		int yy = mDragOffset;
		int thumbValidHeight = this.Height - GetThumbHeight();
		// Nothing moves unless a drag began on the thumb and there is both a value range and room
		// for the thumb to travel.
		if (!mDragging || max <= 0 || thumbValidHeight <= 0) {
			return;
		}
		
		//鼠标按下时，滚动计算方法如下
		Int32 diff = scrollHeight - yy;
		if (diff < 0) {
			mThumbTop = InlineAssignHelper(ref diff, 0);
		} else if (diff > thumbValidHeight) {
			mThumbTop = InlineAssignHelper(ref diff, thumbValidHeight);
		} else {
			mThumbTop = scrollHeight - yy;
		}
		
		Single propotion = (Single)mThumbTop / thumbValidHeight;
		// Worked example: a thumb top of 90 over 180 pixels of travel with Maximum 100 and
		// LargeChange 10 gives 0.5 × 90 = 45.
		Single newValueF = propotion * (Maximum - LargeChange);
		
		//如果新值与旧值相等的话，就无需赋值，故无需刷新表格
		Int32 newValue = (Int32)Math.Round(Math.Truncate(newValueF));
		// The value changes, and the events fire, only once the pointer is more than 5 pixels
		// from where the drag began, so the listeners always hold the stored value.
		if (mValue != newValue && Math.Abs(scrollHeight - mLastMouseY) > 5) {
			mValue = newValue;
			ValueChangedEvent?.Invoke(this, new EventArgs());
			ScrollEvent?.Invoke(this, new EventArgs());
		}
		
		// The thumb is repainted on every move even while the value is held back.
		Invalidate();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void tbVerticalScrollbar_MouseDown(object sender, MouseEventArgs e)
	{
		// Passing true lets a track click start the repeat timer; timer ticks call back with false
		// so they do not restart it.
		MouseDownScroll(true);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void tbVerticalScrollbar_MouseUp(object sender, MouseEventArgs e)
	{
		if ((mDragging)) {
			mDragging = false;
		}
		mMoving = false;
		tmrMain.Stop();
		// Resetting the last pointer position to -1 clears the drag origin used by the movement
		// threshold.
		mLastMouseY = -1;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static T InlineAssignHelper<T>(ref T a, T value) {
		a = value;
		return value;
	}
	
	/// <summary>
	/// 鼠标单击时对垂直滚动条的处理
	/// </summary>
	/// <param name="autoScroll"></param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void MouseDownScroll(bool autoScroll)
	{
		Point vPos = this.PointToClient(Cursor.Position);
		
		int thumbHeight = GetThumbHeight();
		
		int tTop = mThumbTop;
		
		Rectangle rectThumb = new Rectangle(new Point(0, tTop), new Size(mThumbImage.Width, thumbHeight));
		
		// A press on the thumb only records the drag state; the value then changes through
		// MouseMove, not here.
		if (rectThumb.Contains(vPos)) {
			mDragOffset = vPos.Y - tTop;
			mDragging = true;
			mLastMouseY = vPos.Y;
			return;
		}
		
		Rectangle rectWholeValid = this.ClientRectangle;
		if (!rectWholeValid.Contains(vPos)) {
			return;
		}
		if (autoScroll) {
			tmrMain.Start();
		}
		
		int maxValue = Maximum - Minimum - LargeChange;
		int maxChange = this.Height - thumbHeight;
		// With no value range or no room for the thumb to travel, the press keeps the timer
		// running but does nothing else.
		if (maxValue <= 0 || maxChange == 0) {
			return;
		}
		
		// Clicking above the thumb moves it up and below moves it down, by LargeChange pixels
		// rather than value units, clamped to the track.
		if (vPos.Y < rectThumb.Y) {
			if (mThumbTop - LargeChange < 0) {
				mThumbTop = 0;
			} else {
				mThumbTop = mThumbTop - LargeChange;
			}
		} else {
			if (mThumbTop + LargeChange > maxChange ) {
				mThumbTop = maxChange;
			} else {
				mThumbTop = mThumbTop + LargeChange;
			}
		}
		
		Single propotion = (Single)mThumbTop / maxChange;
		// Worked example: a thumb at 90 clicked below with LargeChange 10 and 180 pixels of travel
		// moves to 100, so 100 / 180 × 90 truncates to 50.
		Single exactValue = propotion * maxValue;

		int newValue = (int)Math.Round(Math.Truncate(exactValue));
		if (mValue != newValue) {
			mValue = newValue;
			ValueChangedEvent?.Invoke(this, new EventArgs());
			ScrollEvent?.Invoke(this, new EventArgs());
		}
		
		Invalidate();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void tmrMain_Tick(object sender, EventArgs e)
	{
		// Each tick repeats the track click at the current cursor position, so holding the button
		// pages until the thumb reaches the pointer or MouseUp stops the timer.
		MouseDownScroll(false);
	}

	#endregion
	
	#region 额外方法
	
	protected int mLargeChange;
	protected int mSmallChange;
	protected int mMinimum;
	protected int mMaximum;
	protected int mValue;
	
	/// <summary>
	/// 计算滚动条的高度
	/// </summary>
	/// <remarks>
	/// 滚动条上的块的高度由 LargeChange/Maximum 确定
	/// </remarks>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private int GetThumbHeight()
	{
		// The thumb is the page's share of the height, e.g. LargeChange 10 of Maximum 100 on a
		// 200-pixel control gives 20 pixels.
		Single scrollValue = (Single)LargeChange / Maximum * this.Height;
		int scrollHeight = (Int32)Math.Round(Math.Truncate(scrollValue));
		// The thumb is capped at the full height when LargeChange exceeds Maximum.
		if (scrollHeight > this.Height) {
			scrollHeight = this.Height;
		}

		//处理滚动条太小的情况
		if (scrollHeight < mMinHeight) {
			scrollHeight = mMinHeight;
		}

		return scrollHeight;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void tbVerticalScrollbar_MouseMove(object sender, MouseEventArgs e)
	{
		if (mDragging)
		{
			// Once a drag has started, mMoving stays true until MouseUp, so later moves keep
			// reaching MakeVerticalScroll, which checks mDragging again.
			mMoving = true;
		}
		if (!mMoving)
		{
			return;
		}

		MakeVerticalScroll(e.Y);
	}

	#endregion

}
}
