/*
 * Paints a grid cell holding a media player play state as an integer, drawing the normal cell and
 * then a centered state icon. New rows default to the Ready state, which draws no icon, and Clone
 * copies the value before handing the new cell to tbClone.
 */
using System;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;


using quameVik.Components.My.Resources;
namespace quameVik.Components
{
	public class tbDataGridViewImagePlayCell : tbDataGridViewCell
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerNonUserCode]
		public tbDataGridViewImagePlayCell()
		{
		}

		public override object DefaultNewRowValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return WMPPlayState.wmppsReady;
			}
		}

		/// <summary>
		/// The setter discards assignments, so the value type always reports int.
		/// </summary>
		public override Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return typeof(int);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			tbDataGridViewImagePlayCell cell = new tbDataGridViewImagePlayCell();
			// Copies the value only for a cell detached from a grid or on a real row; a cell in a
			// shared row (index -1) keeps its default value.
			if (DataGridView == null || RowIndex >= 0)
			{
				cell.Value = RuntimeHelpers.GetObjectValue(Value);
			}
			tbClone(cell);
			return cell;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, RuntimeHelpers.GetObjectValue(value), RuntimeHelpers.GetObjectValue(formattedValue), errorText, cellStyle, advancedBorderStyle, paintParts);
			Image image = null;
			// A null value converts to 0, which matches none of the checked states, so nothing is
			// drawn over the base cell.
			WMPPlayState wMPPlayState = (WMPPlayState)Conversions.ToInteger(RuntimeHelpers.GetObjectValue(value));
			if (wMPPlayState == WMPPlayState.wmppsPaused)
			{
				image = My.Resources.Resources.dgv_playing;
			}
			else if (wMPPlayState == WMPPlayState.wmppsPlaying || wMPPlayState == WMPPlayState.wmppsTransitioning)
			{
				image = My.Resources.Resources.dgv_playing_leave;
			}
			if (image != null)
			{
				// Centers the icon at its natural size; for example, a 101-pixel-wide cell and a
				// 16-pixel icon give an offset of 42.5, which Math.Round turns into 42.
				Rectangle destRect = new Rectangle((int)Math.Round(cellBounds.X + (double)(cellBounds.Width - image.Width) / 2.0), (int)Math.Round(cellBounds.Y + (double)(cellBounds.Height - image.Height) / 2.0), image.Width, image.Height);
				graphics.DrawImage(image, destRect, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
			}
		}
	}
}
