using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
	public partial class tbDeviceCapacity
	{
		public tbDeviceCapacity()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			canRedraw = true;
			backgroundSplit = new tbSplitStructure(5, 0, 5, 0);
			totalCapacity = NewItem(DeviceCapacityType.TotalDataCapacity);
			audioCapacity = NewItem(DeviceCapacityType.AudioCapacity);
			videoCapacity = NewItem(DeviceCapacityType.VideoCapacity);
			cameraCapacity = NewItem(DeviceCapacityType.CameraCapacity);
			appCapacity = NewItem(DeviceCapacityType.MobileApplicationUsage);
			ebookCapacity = NewItem(DeviceCapacityType.EBookCapacity);
			otherCapacity = NewItem(DeviceCapacityType.OtherCapacity);
			availableCapacity = NewItem(DeviceCapacityType.TotalDataAvailable);
			LayoutRectangles();
		}

		/// <summary>
		/// A category with a blank placeholder bar image (the repository holds no images).
		/// </summary>
		private CapacityItem NewItem(DeviceCapacityType type)
		{
			return new CapacityItem(null, new Bitmap(20, 12), type, -1L, string.Empty, Item_Invalidated, Item_CapacityChanged);
		}

		/// <summary>
		/// The total sits in a 120 px column on the left. The bar runs along the top of the rest,
		/// and the seven category texts share the width below it in bar order.
		/// </summary>
		private void LayoutRectangles()
		{
			Rectangle client = ClientRectangle;
			leftRect = new Rectangle(client.X, client.Y, Math.Min(120, client.Width), client.Height);
			rightRect = Rectangle.FromLTRB(leftRect.Right, client.Y, client.Right, client.Bottom);
			totalTextRect = leftRect;
			barRect = new Rectangle(rightRect.X, rightRect.Y + 4, rightRect.Width, 12);
			Rectangle[] texts = new Rectangle[7];
			int width = rightRect.Width / texts.Length;
			for (int index = 0; index < texts.Length; index++)
			{
				texts[index] = Rectangle.FromLTRB(rightRect.X + index * width, barRect.Bottom + 6, rightRect.X + (index + 1) * width, rightRect.Bottom);
			}
			audioTextRect = texts[0];
			videoTextRect = texts[1];
			cameraTextRect = texts[2];
			appTextRect = texts[3];
			ebookTextRect = texts[4];
			otherTextRect = texts[5];
			availableTextRect = texts[6];
			UpdateBarRectangles();
		}

		/// <summary>
		/// The category segments follow each other from the bar's left edge, each GetBarWidth wide;
		/// the free space takes what is left.
		/// </summary>
		private void UpdateBarRectangles()
		{
			capacityChanged = false;
			int left = barRect.Left;
			audioBarRect = NextBarRect(ref left, audioCapacity);
			videoBarRect = NextBarRect(ref left, videoCapacity);
			cameraBarRect = NextBarRect(ref left, cameraCapacity);
			appBarRect = NextBarRect(ref left, appCapacity);
			ebookBarRect = NextBarRect(ref left, ebookCapacity);
			otherBarRect = NextBarRect(ref left, otherCapacity);
			availableBarRect = Rectangle.FromLTRB(Math.Min(left, barRect.Right), barRect.Top, barRect.Right, barRect.Bottom);
		}

		private Rectangle NextBarRect(ref int left, CapacityItem item)
		{
			Rectangle rect = new Rectangle(left, barRect.Top, GetBarWidth(Math.Max(item.Capacity, 0L)), barRect.Height);
			left = rect.Right;
			return rect;
		}
	}
}
