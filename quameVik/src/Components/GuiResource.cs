using System.Drawing;

namespace quameVik.Components
{
	/// <summary>
	/// 控件共用的图片资源
	/// </summary>
	public class GuiResource
	{
		/// <summary>
		/// 等待动画的一帧（aero_working001 至 aero_working010）；帧号超过 10 时回到 1。
		/// </summary>
		public static Image GetWaitingImageFromValue(ref int frame)
		{
			if (frame < 1 || frame > 10)
			{
				frame = 1;
			}
			return (Image)My.Resources.Resources.ResourceManager.GetObject("aero_working" + frame.ToString().PadLeft(3, '0'));
		}
	}
}
