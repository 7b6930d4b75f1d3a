/*
 * A volume slider that mirrors a draggable pin on a track to the system volume through
 * VolumeControl. On a resize, a Padding change or a ButtonSpace change, RelocateControls lays out
 * the two icons and the track, then reads the current volume and places the pin to match. A
 * left-button press records where the pin was grabbed; each left-button move slides the pin inside
 * the track and turns its offset into a 0–100 volume. Clicking the icons jumps to 0 or 100.
 * SetSliderPosition is the shared volume-to-location mapping and clamps its argument in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace quameVik.Components
{
	public partial class tbVolumeControl : UserControl
	{
		/// <summary>
		/// Gap in pixels between each icon and the track, counted twice in the track width; set to
		/// 5 in the constructor.
		/// </summary>
		private int m_ButtonSpace;
		/// <summary>
		/// Cursor X inside the pin at the left-button press, so a drag keeps the same grab point
		/// instead of snapping the pin's edge to the cursor.
		/// </summary>
		private int m_MouseDownX;

		public tbVolumeControl()
		{
			this.InitializeComponent();
			this.m_ButtonSpace = 5;
			this.SliderPin.MouseDown += new MouseEventHandler(this.SliderPin_MouseDown);
			this.SliderPin.MouseMove += new MouseEventHandler(this.SliderPin_MouseMove);
			this.VolumeMin.Click += new EventHandler(this.VolumeMin_Click);
			this.VolumeMax.Click += new EventHandler(this.VolumeMax_Click);
			this.Resize += new EventHandler(this.tbVolumeControl_Resize);
			this.PaddingChanged += new EventHandler(this.tbVolumeControl_PaddingChanged);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("获取或设置音量的大小，最小值为0，最大值为100")]
		public int VolumeValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads the live volume, not the pin position, so changes made outside this
				// control show up here.
				return quameVik.CoreFoundation.VolumeControl.GetVolume();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Clamps value to 0–100 in place before it reaches SetVolume, so setting 150 moves
				// the pin to the right end and sets the volume to 100.
				this.SetSliderPosition(ref value);
				quameVik.CoreFoundation.VolumeControl.SetVolume(value);
			}
		}

		[Description("获取或设置按钮之间的距离")]
		public int ButtonSpace
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_ButtonSpace;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_ButtonSpace = value;
				this.RelocateControls();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbVolumeControl_PaddingChanged(object sender, EventArgs e)
		{
			this.RelocateControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbVolumeControl_Resize(object sender, EventArgs e)
		{
			this.RelocateControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SliderPin_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.m_MouseDownX = e.X;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SliderPin_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			// Moves the pin by the cursor's shift from its grab point, then clamps it so it stays
			// between the track's left edge and TbSlider.Right minus the pin width.
			int left = checked(this.SliderPin.Left + e.Location.X - this.m_MouseDownX);
			if (left < this.TbSlider.Left)
			{
				left = this.TbSlider.Left;
			}
			else if (left > checked(this.TbSlider.Right - this.SliderPin.Width))
			{
				left = checked(this.TbSlider.Right - this.SliderPin.Width);
			}

			this.SliderPin.Left = left;
			this.UpdateVolumeFromSlider();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VolumeMin_Click(object sender, EventArgs e)
		{
			int value = 0;
			this.SetSliderPosition(ref value);
			quameVik.CoreFoundation.VolumeControl.SetVolume(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VolumeMax_Click(object sender, EventArgs e)
		{
			int value = 100;
			this.SetSliderPosition(ref value);
			quameVik.CoreFoundation.VolumeControl.SetVolume(100);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RelocateControls()
		{
			Rectangle clientRectangle = this.ClientRectangle;
			Padding padding = this.Padding;

			// Math.Round rounds halves to even here: an 11-pixel icon in a 40-pixel control gives
			// 14.5 and is placed at 14.
			this.VolumeMin.Location = new Point(padding.Left, checked((int)Math.Round((clientRectangle.Height - this.VolumeMin.Height) / 2d)));

			this.TbSlider.Location = new Point(checked(this.VolumeMin.Left + this.VolumeMin.Width + this.ButtonSpace), checked((int)Math.Round((clientRectangle.Height - this.TbSlider.Height) / 2d)));
			// The track takes what the padding, both icons and two gaps leave: 165 wide, no
			// padding, icon widths 6 and 13 and a gap of 5 give 136.
			this.TbSlider.Width = checked(clientRectangle.Width - padding.Left - padding.Right - this.VolumeMin.Width - this.VolumeMax.Width - this.ButtonSpace * 2);

			this.VolumeMax.Location = new Point(checked(clientRectangle.Width - padding.Right - this.VolumeMax.Width), checked((int)Math.Round((clientRectangle.Height - this.VolumeMax.Height) / 2d)));

			// Reads the volume and writes it back so the pin lands at the matching spot on the
			// resized track.
			int value = this.VolumeValue;
			this.SetSliderPosition(ref value);
			this.VolumeValue = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int UpdateVolumeFromSlider()
		{
			// Pin offset as a share of its travel, the track width minus the pin width: with 136
			// and 12 the travel is 124, so an offset of 62 gives 50.
			int num = checked((int)Math.Round((double)(this.SliderPin.Left - this.TbSlider.Left) / (double)(this.TbSlider.Width - this.SliderPin.Width) * 100d));
			quameVik.CoreFoundation.VolumeControl.SetVolume(num);
			return num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSliderPosition(ref int value)
		{
			if (value < 0)
			{
				value = 0;
			}
			else if (value > 100)
			{
				value = 100;
			}

			// Inverse of UpdateVolumeFromSlider: 50 on a 124-pixel travel puts the pin 62 pixels
			// right of the track start, and the pin is centred vertically on the track.
			int left = checked((int)Math.Round(this.TbSlider.Left + (this.TbSlider.Width - this.SliderPin.Width) * value / 100d));
			this.SliderPin.Location = new Point(left, checked((int)Math.Round(this.TbSlider.Top + (this.TbSlider.Height - this.SliderPin.Height) / 2d)));
		}
	}
}
