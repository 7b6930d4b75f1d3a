/*
 * A custom progress and seek bar control that paints a background, a download fill, a play fill, a
 * draggable knob, optional percentage text and, in waiting mode, an animated image instead.
 * Property setters check and store values, then refresh the layout or knob rectangles and repaint.
 * OnPaint reads those shared rectangles and images. A mouse press starts a drag and maps the
 * pointer to a candidate value, moves raise ProgressChanging, and release raises ProgressChanged
 * and commits the value unless a handler cancels it. While a drag is active, assignments to
 * tbPlayValue are ignored so that the pointer keeps control.
 */
namespace quameVik.Components
{

	[System.ComponentModel.DefaultEvent("ProgressChanged")]
	public partial class tbControlBar : System.Windows.Forms.Control
	{
		private System.Drawing.Image mBackgroundImage;
		private System.Drawing.Image mDownloadImage;
		private System.Drawing.Image mPlayImage;

		/// <summary>
		/// Painting and knob hit tests read these rectangles; the setters, resize and padding
		/// handlers recompute them, so none of them is calculated inside OnPaint.
		/// </summary>
		private System.Drawing.Rectangle mBarRect;
		private System.Drawing.Rectangle mPlayRect;
		private System.Drawing.Rectangle mDownloadRect;
		private System.Drawing.Rectangle mDotRect;
		private System.Drawing.Size mDotSize;

		private System.Drawing.Image mDotMouseLeave;
		private System.Drawing.Image mDotMouseDown;
		private System.Drawing.Image mDotMouseHover;
		private System.Drawing.Image mDotImage;

		/// <summary>
		/// Divisor applied to the width of mDotImage to get the size of one knob frame.
		/// </summary>
		private Components.ImageState mDotImageState;
		private bool mShowDot;
		private Components.MouseStates mMouseState;
		private bool mIsDragging;
		private bool mIsDotHover;
		/// <summary>
		/// Value under the pointer while it is pressed; it is written to mPlayValue only on
		/// release, and only if the release is not cancelled.
		/// </summary>
		private int mDragValue;
		/// <summary>
		/// Play and download use two separate ranges, so the two fills can show different progress
		/// on the same bar.
		/// </summary>
		private int mPlayMax;
		private int mPlayValue;
		private int mPlayMin;

		private tbBarDirection mDirection;
		private int mDownMax;
		private int mDownValue;
		private int mDownMin;
		private Components.tbSplitStructure mSplit;

		private bool mShowText;
		private bool mIsWaiting;
		private System.Timers.Timer mWaitingTimer;
		private int mWaitingFrame;
		private System.Drawing.Image mWaitingImage;

		private bool mCanDragValue;

		/// <summary>
		/// Raised on mouse release with the new value; setting Cancel keeps the old play value.
		/// </summary>
		public event System.EventHandler<ProgressEventArgs> ProgressChanged;

		/// <summary>
		/// Raised on each move during a press with the tentative value and the top centre of the
		/// knob in screen coordinates; nothing here reads Cancel.
		/// </summary>
		public event System.EventHandler<ProgressEventArgs> ProgressChanging;

		public enum tbBarDirection
		{
			Horizontal = 0,
			Vertical = 1,
		}

		// 对于方向的修改
		public tbBarDirection tbDirection {
			get { return mDirection; }
			set {
				mDirection = value;
				CalculateLayout();
				Invalidate();
			}
		}

		/// <summary>
		/// Min and max setters silently reject a bound that would not stay strictly beyond the
		/// other one, so min &lt; max holds after any accepted change; the current value is not
		/// clamped.
		/// </summary>
		public int tbPlayMax {
			get { return mPlayMax; }
			set {
				if (value > mPlayMin) {
					mPlayMax = value;
					Invalidate();
				}
			}
		}

		public int tbPlayMin {
			get { return mPlayMin; }
			set {
				if (value < mPlayMax) {
					mPlayMin = value;
					Invalidate();
				}
			}
		}

		public int tbPlayValue {
			get { return mPlayValue; }
			set {
				// Updates from outside, such as playback ticks, would otherwise fight the user's
				// drag and make the knob jump.
				if (mIsDragging) {
					return;
				}
				// Out-of-range values are dropped rather than clamped.
				if (value < mPlayMin || value > mPlayMax) {
					return;
				}
				mPlayValue = value;
				UpdateDotBounds();
				Invalidate();
			}
		}

		public int tbDownMax {
			get { return mDownMax; }
			set {
				if (value > mDownMin) {
					mDownMax = value;
					Invalidate();
				}
			}
		}

		public int tbDownMin {
			get { return mDownMin; }
			set {
				if (value < mDownMax) {
					mDownMin = value;
					Invalidate();
				}
			}
		}

		public int tbDownValue {
			get { return mDownValue; }
			set {
				if (value < mDownMin || value > mDownMax) {
					return;
				}
				mDownValue = value;
				CalculateLayout();
				Invalidate();
			}
		}

		public System.Drawing.Image tbDotMouseLeave {
			get { return mDotMouseLeave; }
			set {
				mDotMouseLeave = value;
				if (value != null) {
					// The last non-null knob image assigned sets the knob size, whichever of the
					// four setters assigned it.
					mDotSize = value.Size;
					UpdateDotBounds();
				}
				Invalidate();
			}
		}

		public System.Drawing.Image tbDotMouseHover {
			get { return mDotMouseHover; }
			set {
				mDotMouseHover = value;
				if (value != null) {
					mDotSize = value.Size;
					UpdateDotBounds();
				}
				Invalidate();
			}
		}

		public System.Drawing.Image tbDotMouseDown {
			get { return mDotMouseDown; }
			set {
				mDotMouseDown = value;
				if (value != null) {
					mDotSize = value.Size;
					UpdateDotBounds();
				}
				Invalidate();
			}
		}

		public System.Drawing.Image tbDotImage {
			get { return mDotImage; }
			set {
				mDotImage = value;
				if (value != null) {
					// Example: a 90-pixel-wide image with a state value of 3 gives a knob 30
					// pixels wide at the full image height.
					mDotSize = new System.Drawing.Size(value.Width / (int)mDotImageState, value.Height);
					UpdateDotBounds();
				}
				Invalidate();
			}
		}

		public Components.ImageState tbDotImageState {
			get { return mDotImageState; }
			set {
				mDotImageState = value;
				if (mDotImage != null) {
					mDotSize = new System.Drawing.Size(mDotImage.Width / (int)mDotImageState, mDotImage.Height);
					UpdateDotBounds();
				}
				Invalidate();
			}
		}

		public System.Drawing.Image tbBackgroundImage {
			get { return mBackgroundImage; }
			set {
				mBackgroundImage = value;
				Invalidate();
			}
		}

		public System.Drawing.Image tbPlayImage {
			get { return mPlayImage; }
			set {
				mPlayImage = value;
				Invalidate();
			}
		}

		public System.Drawing.Image tbDownloadImage {
			get { return mDownloadImage; }
			set {
				mDownloadImage = value;
				Invalidate();
			}
		}

		public string tbSplit {
			get { return mSplit.GetString; }
			// Replaced as a whole on each assignment, and no repaint is requested.
			set { mSplit = new Components.tbSplitStructure(value); }
		}

		public bool tbShowDot {
			get { return mShowDot; }
			set {
				mShowDot = value;
				UpdateDotBounds();
				Invalidate();
			}
		}

		public bool tbShowText {
			get { return mShowText; }
			set {
				mShowText = value;
				Invalidate();
			}
		}

		public bool tbIsWaiting {
			get { return mIsWaiting; }
			set {
				mIsWaiting = value;
				if (mIsWaiting) {
					// The timer is created once and kept after a stop, so later starts reuse it.
					// SynchronizingObject marshals Elapsed onto the control's UI thread, and
					// removing the handler before adding it keeps it subscribed only once.
					if (mWaitingTimer == null) {
						mWaitingTimer = new System.Timers.Timer();
						mWaitingTimer.Interval = 100d;
						mWaitingTimer.SynchronizingObject = this;
						mWaitingTimer.Elapsed -= OnWaitingTimerElapsed;
						mWaitingTimer.Elapsed += OnWaitingTimerElapsed;
					}
					// Passed by reference, so the resource call may rewrite this local.
					int frame = 1;
					mWaitingImage = Components.GuiResource.GetWaitingImageFromValue(ref frame);
					mWaitingTimer.Start();
				}
				else {
					if (mWaitingTimer != null) {
						mWaitingTimer.Stop();
					}
					mWaitingImage = null;
				}
				Invalidate();
			}
		}

		public bool tbCanDragValue {
			get { return mCanDragValue; }
			set { mCanDragValue = value; }
		}

		private void OnWaitingTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// The counter is passed by reference, so GetWaitingImageFromValue can rewrite it.
			// checked makes an overflow throw instead of wrapping.
			mWaitingFrame = checked(mWaitingFrame + 1);
			mWaitingImage = Components.GuiResource.GetWaitingImageFromValue(ref mWaitingFrame);
			Invalidate();
		}

		/// <summary>
		/// Clamps the pointer to the bar and maps it linearly onto the play range. Example: Left
		/// 10, Width 200, range 0 to 100 and X 60 give (60−10)/200×100 = 25, while X 5 clamps to 10
		/// and gives 0.
		/// </summary>
		private void CalculateDragValue(System.Windows.Forms.MouseEventArgs e)
		{
			int num;
			if (mDirection == tbControlBar.tbBarDirection.Horizontal) {
				num = e.X;
				if (num < mBarRect.Left) {
					num = mBarRect.Left;
				}
				else if (num > mBarRect.Right) {
					num = mBarRect.Right;
				}

				mDragValue = checked((int)System.Math.Round((double)(num - mBarRect.Left) / (double)mBarRect.Width * (mPlayMax - mPlayMin) + mPlayMin));
			}
			else {
				num = e.Y;
				if (num < mBarRect.Top) {
					num = mBarRect.Top;
				}
				else if (num > mBarRect.Bottom) {
					num = mBarRect.Bottom;
				}

				// The vertical axis is inverted so that the bottom is the minimum. Example: Bottom
				// 110, Height 100 and Y 30 give (110−30)/100×100 = 80.
				mDragValue = checked((int)System.Math.Round((double)(mBarRect.Bottom - num) / (double)mBarRect.Height * (mPlayMax - mPlayMin) + mPlayMin));
			}
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			CalculateLayout();
		}

		protected override void OnPaddingChanged(System.EventArgs e)
		{
			base.OnPaddingChanged(e);
			CalculateLayout();
			Invalidate();
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
			if (mMouseState != Components.MouseStates.MouseEnter) {
				mMouseState = Components.MouseStates.MouseEnter;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			// During a drag the hover flag is kept, so the knob stays in its pressed look when the
			// pointer leaves the control.
			if (!mIsDragging && mIsDotHover) {
				mIsDotHover = false;
				Invalidate();
			}
			if (mMouseState != Components.MouseStates.MouseLeave) {
				mMouseState = Components.MouseStates.MouseLeave;
				Invalidate();
			}
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A press anywhere on the control, not only on the knob, moves the knob to the pointer
			// at once.
			if (tbCanDragValue) {
				mIsDragging = true;
				CalculateDragValue(e);
				UpdateDotBounds();
				Invalidate();
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!tbCanDragValue) {
				return;
			}

			// The release position, not the last move, decides the final value.
			mIsDragging = false;
			CalculateDragValue(e);
			ProgressEventArgs args = new ProgressEventArgs(mDragValue);
			System.EventHandler<ProgressEventArgs> handler = ProgressChanged;
			if (handler != null) {
				handler(this, args);
			}
			if (!args.Cancel) {
				mPlayValue = mDragValue;
			}

			UpdateDotBounds();
			Invalidate();
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// While the pointer is over the knob, or a press continues after it was, every move
			// recomputes the drag value and moves the knob, but ProgressChanging is raised only during a press.
			if (mIsDotHover && !mIsDragging && !mDotRect.Contains(e.Location)) {
				// The pointer has left the knob without a press, so only the hover look is
				// cleared.
				mIsDotHover = false;
				Invalidate();
			}
			else if (mIsDotHover) {
				CalculateDragValue(e);
				UpdateDotBounds();
				Invalidate();
				if (mIsDragging) {
					ProgressEventArgs args = new ProgressEventArgs(mDragValue);
					// Example: a knob with Left 40, Width 16 and Top 2 anchors at client point
					// (48, 2) before conversion to screen coordinates.
					System.Drawing.Point point = new System.Drawing.Point(checked(mDotRect.Left + mDotRect.Width / 2), mDotRect.Top);
					args.Position = PointToScreen(point);
					System.EventHandler<ProgressEventArgs> handler = ProgressChanging;
					if (handler != null) {
						handler(this, args);
					}
				}
			}
			else if (mDotRect.Contains(e.Location)) {
				// The pointer has entered the knob, which starts the tracking in the branch above
				// from the next move.
				mIsDotHover = true;
				Invalidate();
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			System.Drawing.Graphics g = e.Graphics;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			// The waiting animation replaces the entire bar, and the early return skips the fills,
			// the knob and the text.
			if (mIsWaiting && mWaitingImage != null) {
				Components.GuiHelper.DrawImage(g, mBarRect, Components.tbSplitStructure.Empty, mWaitingImage, true, Components.MouseStates.MouseLeave, Components.ImageState.OneState, Components.ImageLayout.Horizontal);
				return;
			}

			if (!mHideBg) {
				// While a drag is active, the pressed background is used when it is set; otherwise
				// the normal background is drawn.
				Components.GuiHelper.DrawImage(g, mBarRect, mSplit, mIsDragging && mMouseDownBgImage != null ? mMouseDownBgImage : mBackgroundImage);
			}
			if (mShowProgress && mDownloadRect.Width > 0) {
				Components.GuiHelper.DrawImage(g, mDownloadRect, mSplit, mDownloadImage);
			}
			// The play fill is skipped when its rectangle has no width, or when no drag is active
			// and the value sits at the minimum. During a drag it is drawn even at the minimum.
			if (mShowProgress && !(!mIsDragging && checked(mPlayValue - mPlayMin) <= 0 || mPlayRect.Width <= 0)) {
				Components.GuiHelper.DrawImage(g, mPlayRect, mSplit, mPlayImage);
			}

			if (mShowDot) {
				// Knob image priority: the pressed image (only while dragging over the knob), then
				// the hover image, then the normal image, and last the multi-state mDotImage drawn
				// with a state chosen from the same flags.
				if (mIsDragging && mIsDotHover && mDotMouseDown != null) {
					Components.GuiHelper.DrawImage(g, mDotRect, Components.tbSplitStructure.Empty, mDotMouseDown, Enabled, Components.MouseStates.MouseDown, Components.ImageState.OneState);
				}
				else if (mIsDotHover && mDotMouseHover != null) {
					Components.GuiHelper.DrawImage(g, mDotRect, Components.tbSplitStructure.Empty, mDotMouseHover, Enabled, Components.MouseStates.MouseHover, Components.ImageState.OneState);
				}
				else if (mDotMouseLeave != null) {
					Components.GuiHelper.DrawImage(g, mDotRect, Components.tbSplitStructure.Empty, mDotMouseLeave, Enabled, Components.MouseStates.MouseLeave, Components.ImageState.OneState);
				}
				else if (mDotImage != null) {
					Components.MouseStates state = Components.MouseStates.MouseLeave;
					if (mIsDragging) {
						state = Components.MouseStates.MouseDown;
					}
					else if (mIsDotHover) {
						state = Components.MouseStates.MouseHover;
					}
					Components.GuiHelper.DrawImage(g, mDotRect, Components.tbSplitStructure.Empty, mDotImage, Enabled, state, mDotImageState);
				}
			}

			if (mShowText) {
				// The percentage of the play range, rounded. Example: value 30 in a range of 0 to
				// 120 gives 25.
				int num = checked((int)System.Math.Round((double)(tbPlayValue - tbPlayMin) / (double)(tbPlayMax - tbPlayMin) * 100d));
				// Text set on the control takes precedence; otherwise the percentage is placed
				// into a format string.
				string text = mText.Length > 0 ? mText : string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(35576), num);
				if (mShadow) {
					System.Drawing.Rectangle shadowRect = mBarRect;
					// The white copy, offset by one pixel right and down, is drawn first so that
					// the main text lies on top of it as a shadow.
					shadowRect.Offset(1, 1);
					Components.GuiHelper.DrawString(g, text, Font, shadowRect, System.Drawing.Color.White, System.Drawing.ContentAlignment.MiddleCenter);
				}
				Components.GuiHelper.DrawString(g, text, Font, mBarRect, mTextColor, System.Drawing.ContentAlignment.MiddleCenter);
			}
		}

	}
}
