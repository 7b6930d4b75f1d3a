/*
 * Decides which resize and move handles the Windows Forms designer shows for a control. If the
 * component has a "disableUnsupportedSelectionRules" property, its value picks between height-only
 * sizing and full sizing. Without that property, the base designer's rules are kept.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components.Design;

internal class tbControlDesigner : ControlDesigner
{
	public override SelectionRules SelectionRules
	{
		get
		{
			SelectionRules result = base.SelectionRules;
			PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(Component)["disableUnsupportedSelectionRules"];
			if (propertyDescriptor == null)
			{
				return result;
			}
			if (Conversions.ToBoolean(propertyDescriptor.GetValue(Component)))
			{
				// A true value drops LeftSizeable and RightSizeable, so the width cannot be
				// dragged in the designer.
				return SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable;
			}
			return SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
		}
	}
}
