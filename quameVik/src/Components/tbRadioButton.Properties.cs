using System.Drawing;

namespace quameVik.Components
{
	public partial class tbRadioButton
	{
		private bool mShowToolTip;
		private bool mHideImage;
		private Color mBadgeNumberForeColor = Color.White;

		public RadioButtonActions tbAction { get; set; }
		public object tbActionParams { get; set; }
		public tbCommon.DisplayModes tbDisplayMode { get; set; }
		public string tbGroupFlag { get; set; }
		public string tbPath { get; set; }
		public SimpleLabel.ES_ShadowDirection tbShadowDirection { get; set; }
		public int tbShadowIntensity { get; set; }

		/// <summary>气泡的底色、边框和高度：气泡由气泡图绘制，这三项不参与绘制</summary>
		public Color tbBadgeNumberBackgroundColor { get; set; }
		public Color tbBadgeNumberBorderColor { get; set; }
		public int tbBadgeNumberRecHeight { get; set; }

		/// <summary>鼠标按下时图标的效果：Scale 时图标四边各缩进 1 像素</summary>
		public ImageState tbImageMouseDownState { get; set; }

		/// <summary>鼠标悬停时图标的效果：Brightness 时图标变亮</summary>
		public ImageState tbImageMouseEnterState { get; set; }

		/// <summary>气泡数字的颜色</summary>
		public Color tbBadgeNumberForeColor
		{
			get { return this.mBadgeNumberForeColor; }
			set { this.mBadgeNumberForeColor = value; this.Invalidate(); }
		}

		/// <summary>是否隐藏图标（连同气泡数字）</summary>
		public bool tbHideImage
		{
			get { return this.mHideImage; }
			set { this.mHideImage = value; this.Invalidate(); }
		}

		/// <summary>是否启用 tbToolTip 的提示框</summary>
		public bool tbShowToolTip
		{
			get { return this.mShowToolTip; }
			set
			{
				this.mShowToolTip = value;
				if (this.mToolTip != null)
				{
					this.mToolTip.Active = value;
				}
			}
		}

		/// <summary>悬停且 tbImageMouseEnterState 为 Brightness 时取变亮的图标</summary>
		private Image GetStateIcon(Image icon)
		{
			if (icon != null && this.mMouseState == MouseStates.MouseHover && this.tbImageMouseEnterState == ImageState.Brightness)
			{
				return GuiHelper.GetCacheImageBrightness(icon);
			}
			return icon;
		}
	}
}
