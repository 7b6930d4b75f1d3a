using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace quameVik.Components
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class tbVolumeControl : UserControl
	{
		//UserControl 重写 Dispose，以清理组件列表。
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Windows 窗体设计器所必需的
		private System.ComponentModel.IContainer components;

		//注意: 以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器修改它。
		//不要使用代码编辑器修改它。
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.VolumeMax = new PictureBox();
			this.VolumeMin = new PictureBox();
			this.SliderPin = new tbButton();
			this.TbSlider = new tbPictureBox();
			((ISupportInitialize)this.VolumeMax).BeginInit();
			((ISupportInitialize)this.VolumeMin).BeginInit();
			((ISupportInitialize)this.TbSlider).BeginInit();
			this.SuspendLayout();
			//
			//VolumeMax
			//
			this.VolumeMax.Image = global::quameVik.Components.My.Resources.Resources.volume_high;
			this.VolumeMax.Location = new System.Drawing.Point(124, 17);
			this.VolumeMax.Name = "VolumeMax";
			this.VolumeMax.Size = new System.Drawing.Size(13, 13);
			this.VolumeMax.SizeMode = PictureBoxSizeMode.AutoSize;
			this.VolumeMax.TabIndex = 1;
			this.VolumeMax.TabStop = false;
			//
			//VolumeMin
			//
			this.VolumeMin.Image = global::quameVik.Components.My.Resources.Resources.volume_low;
			this.VolumeMin.Location = new System.Drawing.Point(14, 12);
			this.VolumeMin.Name = "VolumeMin";
			this.VolumeMin.Size = new System.Drawing.Size(6, 11);
			this.VolumeMin.SizeMode = PictureBoxSizeMode.AutoSize;
			this.VolumeMin.TabIndex = 0;
			this.VolumeMin.TabStop = false;
			//
			//SliderPin
			//
			this.SliderPin.BackColor = Color.Transparent;
			this.SliderPin.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			this.SliderPin.Location = new System.Drawing.Point(14, 26);
			this.SliderPin.Name = "SliderPin";
			this.SliderPin.Size = new System.Drawing.Size(12, 12);
			this.SliderPin.TabIndex = 3;
			this.SliderPin.TabStop = false;
			this.SliderPin.tbAdriftIconWhenHover = false;
			this.SliderPin.tbAutoSize = true;
			this.SliderPin.tbIconHoldPlace = true;
			this.SliderPin.tbIconImage = null;
			this.SliderPin.tbIconImageAlign = ContentAlignment.MiddleCenter;
			this.SliderPin.tbIconMore = false;
			this.SliderPin.tbImageMouseDown = global::quameVik.Components.My.Resources.Resources.volume_slider_blue;
			this.SliderPin.tbImageMouseHover = global::quameVik.Components.My.Resources.Resources.volume_slider_normal;
			this.SliderPin.tbImageMouseLeave = global::quameVik.Components.My.Resources.Resources.volume_slider_normal;
			this.SliderPin.tbShadow = false;
			this.SliderPin.tbShadowColor = Color.FromArgb(22, 74, 160);
			this.SliderPin.tbShadowOffset = new Point(1, 1);
			this.SliderPin.tbShowToolTipOnButton = false;
			this.SliderPin.tbSplit = "|";
			this.SliderPin.tbText = "";
			this.SliderPin.tbTextAlign = ContentAlignment.MiddleCenter;
			this.SliderPin.tbTextColor = Color.White;
			this.SliderPin.tbToolTip = "";
			this.SliderPin.tbToolTipColor = Color.FromArgb(122, 117, 117);
			this.SliderPin.tbToolTipFont = new Font("微软雅黑", 9f);
			//
			//TbSlider
			//
			this.TbSlider.Location = new System.Drawing.Point(35, 17);
			this.TbSlider.Margin = new Padding(0);
			this.TbSlider.Name = "TbSlider";
			this.TbSlider.Size = new System.Drawing.Size(74, 6);
			this.TbSlider.SizeMode = PictureBoxSizeMode.StretchImage;
			this.TbSlider.TabIndex = 2;
			this.TbSlider.TabStop = false;
			this.TbSlider.tbAutoSize = false;
			this.TbSlider.tbBackgroundImage = global::quameVik.Components.My.Resources.Resources.volume_bg;
			this.TbSlider.tbSplit = "|";
			//
			//tbVolumeControl
			//
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.SliderPin);
			this.Controls.Add(this.TbSlider);
			this.Controls.Add(this.VolumeMax);
			this.Controls.Add(this.VolumeMin);
			this.Name = "tbVolumeControl";
			this.Size = new Size(165, 40);
			((ISupportInitialize)this.VolumeMax).EndInit();
			((ISupportInitialize)this.VolumeMin).EndInit();
			((ISupportInitialize)this.TbSlider).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		[AccessedThroughProperty("VolumeMin")]
		private PictureBox _VolumeMin;
		[AccessedThroughProperty("VolumeMax")]
		private PictureBox _VolumeMax;
		[AccessedThroughProperty("TbSlider")]
		private tbPictureBox _TbSlider;
		[AccessedThroughProperty("SliderPin")]
		private tbButton _SliderPin;

		internal virtual PictureBox VolumeMin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode()]
			get
			{
				return this._VolumeMin;
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				if (this._VolumeMin != null)
				{
					this._VolumeMin.Click -= new EventHandler(this.VolumeMin_Click);
				}
				this._VolumeMin = value;
				if (this._VolumeMin != null)
				{
					this._VolumeMin.Click += new EventHandler(this.VolumeMin_Click);
				}
			}
		}

		internal virtual PictureBox VolumeMax
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode()]
			get
			{
				return this._VolumeMax;
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				if (this._VolumeMax != null)
				{
					this._VolumeMax.Click -= new EventHandler(this.VolumeMax_Click);
				}
				this._VolumeMax = value;
				if (this._VolumeMax != null)
				{
					this._VolumeMax.Click += new EventHandler(this.VolumeMax_Click);
				}
			}
		}

		internal virtual tbPictureBox TbSlider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode()]
			get
			{
				return this._TbSlider;
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				this._TbSlider = value;
			}
		}

		internal virtual tbButton SliderPin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode()]
			get
			{
				return this._SliderPin;
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				if (this._SliderPin != null)
				{
					this._SliderPin.MouseMove -= new MouseEventHandler(this.SliderPin_MouseMove);
					this._SliderPin.MouseDown -= new MouseEventHandler(this.SliderPin_MouseDown);
				}
				this._SliderPin = value;
				if (this._SliderPin != null)
				{
					this._SliderPin.MouseMove += new MouseEventHandler(this.SliderPin_MouseMove);
					this._SliderPin.MouseDown += new MouseEventHandler(this.SliderPin_MouseDown);
				}
			}
		}
	}
}
