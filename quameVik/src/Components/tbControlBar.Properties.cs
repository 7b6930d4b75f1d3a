namespace quameVik.Components
{
	public partial class tbControlBar
	{
		public enum tbLayoutAlignment
		{
			Center
		}

		public enum tbState
		{
			Normal
		}

		private string mText = string.Empty;
		private bool mShadow;
		private System.Drawing.Color mTextColor = System.Drawing.Color.Black;
		private bool mHideBg;
		private bool mShowProgress = true;
		private System.Drawing.Image mMouseDownBgImage;

		public bool OpenBySelf { get; set; }
		public BtnExpandState tbBtnExpandState { get; set; }
		public tbLayoutAlignment tbControlAlignment { get; set; }
		public tbState TbControlState { get; set; }
		public System.Drawing.Size tbControlBarFileSize { get; set; }
		public System.Drawing.Size tbControlBarImageSize { get; set; }

		/// <summary>tbShowText 时显示的文字，为空时显示百分比</summary>
		public string tbText {
			get { return mText; }
			set {
				mText = value ?? string.Empty;
				Invalidate();
			}
		}

		/// <summary>文字是否带白色阴影（向右下偏移 1 像素）</summary>
		public bool tbShadow {
			get { return mShadow; }
			set {
				mShadow = value;
				Invalidate();
			}
		}

		public System.Drawing.Color tbTextColor {
			get { return mTextColor; }
			set {
				mTextColor = value;
				Invalidate();
			}
		}

		/// <summary>是否不绘制背景图</summary>
		public bool tbHideBg {
			get { return mHideBg; }
			set {
				mHideBg = value;
				Invalidate();
			}
		}

		/// <summary>是否绘制下载和播放进度</summary>
		public bool tbShowProgress {
			get { return mShowProgress; }
			set {
				mShowProgress = value;
				Invalidate();
			}
		}

		/// <summary>拖动（按下）时代替背景图绘制的图片</summary>
		public System.Drawing.Image tbMouseDownBgImage {
			get { return mMouseDownBgImage; }
			set {
				mMouseDownBgImage = value;
				Invalidate();
			}
		}
	}
}
