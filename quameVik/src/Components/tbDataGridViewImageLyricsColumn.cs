/*
 * Defines a grid column whose cells hold a LyricsState and show an icon for it. Each cell paints
 * the base content, maps the state to a resource image, and draws that image centred at its
 * natural size. Only the LRC and IOS states have icons; None, ALL and any other value leave the
 * cell as the base drew it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace quameVik.Components
{
	public class tbDataGridViewImageLyricsColumn : tbDataGridViewColumn
	{
		public tbDataGridViewImageLyricsColumn()
			: base(new tbDataGridViewImageLyricsCell())
		{
		}

		public override object Clone()
		{
			var col = new tbDataGridViewImageLyricsColumn();
			tbClone(col);
			return col;
		}
	}

	public class tbDataGridViewImageLyricsCell : tbDataGridViewCell
	{
		#region Constructor
		public tbDataGridViewImageLyricsCell()
			: base()
		{
		}
		#endregion

		#region Public
		public override object DefaultNewRowValue
		{
			get
			{
				// New rows start with no lyrics, which draws no icon.
				return LyricsState.None;
			}
		}

		public override Type ValueType
		{
			get
			{
				return typeof(LyricsState);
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
			var cell = new tbDataGridViewImageLyricsCell();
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
			Image Img = null;
			// Going through Convert.ToInt32 accepts a stored value that is either the enum itself
			// or a plain integer before casting to LyricsState.
			LyricsState lrcstate = (LyricsState)Convert.ToInt32(value);
			switch (lrcstate)
			{
				case LyricsState.None:
					break;
				case LyricsState.LRC:
					Img = quameVik.Components.My.Resources.Resources.dgv_LRC;
					break;
                case LyricsState.IOS:
                    Img = quameVik.Components.My.Resources.Resources.dgv_IOS;
					break;
				case LyricsState.ALL:
					break;
				default:
					break;
			}
			// Img stays null for every state without an icon, so this check is what skips drawing.
			if (Img != null)
			{
				int width = Img.Width;
				Rectangle rect = new Rectangle((int)Math.Round((double)cellBounds.X + (double)(cellBounds.Width - width) / 2),
					(int)Math.Round((double)cellBounds.Y + (double)(cellBounds.Height - Img.Height) / 2), width, Img.Height);
				graphics.DrawImage(Img, rect, new Rectangle(0, 0, width, Img.Height), GraphicsUnit.Pixel);
			}

		}
		#endregion
	}
}
