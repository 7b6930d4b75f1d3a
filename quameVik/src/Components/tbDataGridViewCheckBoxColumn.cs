/*
 * Defines a grid column whose cells hold a bool and draw it as a checkbox image instead of text.
 * Each cell lets the base paint first, then overlays the checked or unchecked resource image
 * centred in the cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quameVik.Components
{
	public class tbDataGridViewCheckBoxColumn : tbDataGridViewColumn
	{
		public tbDataGridViewCheckBoxColumn()
			: base(new tbDataGridViewCheckBoxCell())
		{
		}

		public override object Clone()
		{
			var col = new tbDataGridViewCheckBoxColumn();
			tbClone(col);
			return col;
		}
	}

	public class tbDataGridViewCheckBoxCell : tbDataGridViewCell
	{
		#region Constructor
		public tbDataGridViewCheckBoxCell()
			: base()
		{
		}
		#endregion

		#region Public
		public override object DefaultNewRowValue
		{
			get
			{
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
			var cell = new tbDataGridViewCheckBoxCell();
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
			Image img = null;
			// DBNull is tested first because Convert.ToBoolean throws on it; a null value converts
			// to false and so shows the unchecked image.
			if (!(value is DBNull) && Convert.ToBoolean(value))
			{
				img = quameVik.Components.My.Resources.Resources.chk_4_true;
			}
			else
			{
				img = quameVik.Components.My.Resources.Resources.chk_4_false;
			}
			if (null != img)
			{
				// Only a quarter of the image width is used as the frame size, matching the
				// four-frame strip passed as ImageState.FourState; for a 100-pixel cell and a
				// 64-pixel image the frame is 16 wide and starts 42 pixels in.
				var rect = new Rectangle((int)Math.Round((double)cellBounds.X + (double)(cellBounds.Width - img.Width / 4.0) / 2),
							(int)Math.Round((double)cellBounds.Y + (double)(cellBounds.Height - img.Height) / 2),
							(int)Math.Round((double)(img.Width / 4.0)), (img.Height));
				GuiHelper.DrawImage(graphics, rect, tbSplitStructure.Empty, img, true, MouseStates.MouseLeave, ImageState.FourState);
			}

		}
		#endregion
	}

}
