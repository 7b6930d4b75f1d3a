/*
 * Base item extended with a LabelType value, which is stored and returned as given with no checks.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace quameVik.Device
{
	public class LabelItem : BaseItem
	{

		private LabelType mLabelType;

		public LabelType LabelType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mLabelType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.mLabelType = value;
			}
		}
	}
}
