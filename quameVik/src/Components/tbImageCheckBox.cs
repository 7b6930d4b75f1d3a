/*
 * A clickable Windows Forms control that flips a checked flag on each click, raises CheckedChanged
 * after the flip, and draws itself from one of three images. OnPaint chooses the image and passes
 * it to GuiHelper.DrawImage along with the split structure. The checked flag is passed on as a
 * mouse state. Setting Checked or any image invalidates the control so it redraws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
	[DefaultEvent("CheckedChanged")]
	public class tbImageCheckBox : Control
	{
		private bool _Checked = false;
		/// <summary>
		/// Set in the constructor from its isdefault argument and replaced whole whenever tbSplit
		/// is assigned.
		/// </summary>
		private tbSplitStructure _tbSplit;
		//状态为DEFAULT时显示的图片 或状态为ONESTATE且_Checked为true时
		private Image _tbCheckedImage = null;
		//状态为ONESTATE且_Checked为false时显示的图片
		private Image _tbUnCheckImage = null;
		//状态为TWOSTATE时显示的图片
		private Image _tbTwoStateImage = null;
		/// <summary>
		/// 选中状态改变时发生
		/// </summary>
		public event EventHandler CheckedChanged;
		/// <summary>
		/// 分割字符
		/// </summary>
		public string tbSplit
		{
			get
			{
				return _tbSplit.GetString;
			}
			set
			{
				_tbSplit = new tbSplitStructure(value);
			}
		}
		/// <summary>
		/// 选中状态
		/// </summary>
		public bool Checked
		{
			get
			{
				return _Checked;
			}

			set
			{
				_Checked = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 状态为DEFAULT时显示的图片 或状态为ONESTATE且_Checked为true时
		/// </summary>
		public Image tbCheckedImage
		{
			get
			{
				return _tbCheckedImage;
			}
			set
			{
				_tbCheckedImage = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 状态为ONESTATE且_Checked为false时显示的图片
		/// </summary>
		public Image tbUnCheckImage
		{
			get
			{
				return _tbUnCheckImage;
			}
			set
			{
				_tbUnCheckImage = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 状态为TWOSTATE时显示的图片
		/// </summary>
		public Image tbTwoStateImage
		{
			get
			{
				return _tbTwoStateImage;
			}
			set
			{
				if (_tbTwoStateImage != value)
				{
					_tbTwoStateImage = value;
				}
				this.Invalidate();
			}
		}

		public tbImageCheckBox()
			: this(true) { }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// The flip happens before handlers run, so they read the new value. Setting Checked
			// from code raises no event.
			Checked = !Checked;
			EventHandler handler = this.CheckedChanged;
			if (handler != null)
				handler(this, new EventArgs());
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graph;
			Image image = null;
			graph = e.Graphics;
			graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			// When set, the two-state image wins even if the checked and unchecked images are also
			// set. With no usable image, base painting is used instead.
			if (_tbTwoStateImage != null)
			{
				image = _tbTwoStateImage;
			}
			else
			{
				if (this.Checked)
				{
					image = _tbCheckedImage;
				}
				else
				{
					image = _tbUnCheckImage;
				}
			}
			if (image != null)
			{
				// Checked maps to MouseHover and unchecked to MouseLeave.
				GuiHelper.DrawImage(graph, this.ClientRectangle, _tbSplit, image, this.Enabled, this.Checked ? MouseStates.MouseHover : MouseStates.MouseLeave, ImageState.TwoState);
			}
			else
			{
				base.OnPaint(e);
			}
		}

		public tbImageCheckBox(bool isdefault)
		{

			// UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint. ResizeRedraw
			// repaints after every resize.
			this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.Opaque | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			// The parameterless constructor passes true, giving 2 as the last argument.
			_tbSplit = new tbSplitStructure(1, 3, 0, isdefault ? 2 : 1);
		}
	}
}
