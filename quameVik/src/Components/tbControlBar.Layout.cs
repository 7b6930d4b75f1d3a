namespace quameVik.Components
{
	public partial class tbControlBar
	{
		public tbControlBar()
		{
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer | System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
			mPlayMax = 100;
			mDownMax = 100;
			mDotImageState = ImageState.OneState;
			mCanDragValue = true;
			CalculateLayout();
		}

		/// <summary>
		/// The bar is the client area inside the padding. The download part grows from the start
		/// of the bar (left, or bottom when vertical) in proportion to tbDownValue.
		/// </summary>
		private void CalculateLayout()
		{
			System.Drawing.Rectangle client = ClientRectangle;
			mBarRect = new System.Drawing.Rectangle(client.Left + Padding.Left, client.Top + Padding.Top, System.Math.Max(client.Width - Padding.Horizontal, 0), System.Math.Max(client.Height - Padding.Vertical, 0));
			if (mDirection == tbBarDirection.Horizontal) {
				int width = ScaleToBar(mDownValue - mDownMin, mDownMax - mDownMin, mBarRect.Width);
				mDownloadRect = new System.Drawing.Rectangle(mBarRect.Left, mBarRect.Top, width, mBarRect.Height);
			}
			else {
				int height = ScaleToBar(mDownValue - mDownMin, mDownMax - mDownMin, mBarRect.Height);
				mDownloadRect = new System.Drawing.Rectangle(mBarRect.Left, mBarRect.Bottom - height, mBarRect.Width, height);
			}
			UpdateDotBounds();
		}

		/// <summary>
		/// The play part and the knob follow the play value, or the drag value while the knob is
		/// dragged. The knob is centred on the end of the play part.
		/// </summary>
		private void UpdateDotBounds()
		{
			int value = mIsDragging ? mDragValue : mPlayValue;
			if (mDirection == tbBarDirection.Horizontal) {
				int width = ScaleToBar(value - mPlayMin, mPlayMax - mPlayMin, mBarRect.Width);
				mPlayRect = new System.Drawing.Rectangle(mBarRect.Left, mBarRect.Top, width, mBarRect.Height);
				mDotRect = new System.Drawing.Rectangle(mPlayRect.Right - mDotSize.Width / 2, mBarRect.Top + (mBarRect.Height - mDotSize.Height) / 2, mDotSize.Width, mDotSize.Height);
			}
			else {
				int height = ScaleToBar(value - mPlayMin, mPlayMax - mPlayMin, mBarRect.Height);
				mPlayRect = new System.Drawing.Rectangle(mBarRect.Left, mBarRect.Bottom - height, mBarRect.Width, height);
				mDotRect = new System.Drawing.Rectangle(mBarRect.Left + (mBarRect.Width - mDotSize.Width) / 2, mPlayRect.Top - mDotSize.Height / 2, mDotSize.Width, mDotSize.Height);
			}
		}

		private static int ScaleToBar(int value, int range, int length)
		{
			if (range <= 0) {
				return 0;
			}
			return checked((int)System.Math.Round((double)value / (double)range * length));
		}
	}
}
