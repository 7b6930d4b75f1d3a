/*
 * Defines a grid column for a bool flag that is shown as an album marker image. Each cell lets the
 * base draw its background, then draws the marker centred at its natural size only when the value
 * converts to true; false leaves the cell as the base drew it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
	public class tbDataGridViewImageAlbumColumn : tbDataGridViewColumn
	{
		public tbDataGridViewImageAlbumColumn()
			: base(new tbDataGridViewImageAlbumCell())
		{
		}

		public override object Clone()
		{
			var col = new tbDataGridViewImageAlbumColumn();
			tbClone(col);
			return col;
		}
	}

	public class tbDataGridViewImageAlbumCell : tbDataGridViewCell
	{
		#region Constructor
		public tbDataGridViewImageAlbumCell()
			: base()
		{
		}
		#endregion

		#region Public
		public override object DefaultNewRowValue
		{
			get
			{
				// New rows start unmarked.
				return false;
			}
		}

		public override Type ValueType
		{
			get
			{
				return typeof(bool);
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
			var cell = new tbDataGridViewImageAlbumCell();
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
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			// This reads the value parameter passed to Paint rather than the cell's Value
			// property. Null converts to false, so no marker is drawn.
			bool flag = Convert.ToBoolean(value);
			Image img = null;
			if (flag)
			{
				img = quameVik.Components.My.Resources.Resources.dgv_album;
			}
			if (img != null)
			{
				// Centring works in doubles and rounds with Math.Round, which rounds halves to
				// even: a 16-pixel image in an 81-pixel cell at X 0 gives 32.5, placed at 32.
				Rectangle rect = new Rectangle((int)Math.Round((double)cellBounds.X + (double)(cellBounds.Width - img.Width) / 2),
					(int)Math.Round((double)cellBounds.Y + (double)(cellBounds.Height - img.Height) / 2), img.Width, img.Height);
				// The source rectangle covers the whole image, so it is drawn unscaled.
				graphics.DrawImage(img, rect, new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
			}
		}
		#endregion
	}

}
