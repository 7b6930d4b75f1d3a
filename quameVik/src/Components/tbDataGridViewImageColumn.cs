/*
 * Defines a grid column whose cell values are Image objects drawn centred at their natural size.
 * The column also carries an Image property of its own, which Clone passes on to the copy; the
 * cells paint only the image held in their value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
	public class tbDataGridViewImageColumn : tbDataGridViewColumn
	{
		public tbDataGridViewImageColumn()
			: base(new tbDataGridViewImageCell())
		{
		}

		/// <summary>
		/// 以指定的单元格作为新行的模板
		/// </summary>
		protected tbDataGridViewImageColumn(DataGridViewCell cellTemplate)
			: base(cellTemplate)
		{
		}

		private System.Drawing.Image mImage;
		public Image Image
		{
			get
			{
				return mImage;
			}
			set
			{
				mImage = value;
			}
		}

		public override object Clone()
		{
			tbDataGridViewImageColumn col = null;
			col = new tbDataGridViewImageColumn();
			tbClone(col);
			// Assigning the property shares the same Image instance between the original and the
			// clone rather than copying the bitmap.
			col.Image = Image;
			return col;
		}
	}

	public class tbDataGridViewImageCell : tbDataGridViewCell
	{
		#region Constructor
		public tbDataGridViewImageCell()
			: base()
		{
		}
		#endregion

		#region Public
		public override object DefaultNewRowValue
		{
			get
			{
				// New rows hold no image, so Paint draws nothing for them.
				return null;
			}
		}

		public override Type ValueType
		{
			get
			{
				return typeof(System.Drawing.Image);
			}
			set
			{
				// Nothing;
			}
		}
		#endregion

		#region Function
		public override object Clone()
		{
			var cell = new tbDataGridViewImageCell();
			tbClone(cell);
			return cell;
		}
		#endregion

		#region Events
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
				int rowIndex, DataGridViewElementStates elementState, object value,
				object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
				DataGridViewAdvancedBorderStyle advancedBorderStyle,
				DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
				formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			// The value must be null or an Image; anything else makes this cast throw.
			var img = (Image)value;
			if (img != null)
			{
				// Integer division truncates the offset: a 21-pixel image in a 50-pixel cell
				// starts 14 pixels in.
				var imgRect = new Rectangle(cellBounds.Left + (cellBounds.Width - img.Width) / 2,
					cellBounds.Top + (cellBounds.Height - img.Height) / 2, img.Width, img.Height);
				graphics.DrawImage(img, imgRect, new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
			}
		}
		#endregion
	}


}
