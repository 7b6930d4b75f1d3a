/*
 * After base setup, the form's back colour becomes transparent.
 */
using System;
using System.Windows.Forms;
namespace quameVik.Components
{
	public class PNGControlForm : PNGControlBase
	{
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.TransparencyKey = this.BackColor;
		}
	}
}
