/*
 * String constants: tree view label keys in dotted form plus two more key strings. Being
 * compile-time constants, their values are embedded into the code of every assembly that
 * references them when that code is built.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;
namespace quameVik.CoreFoundation
{
	public class ConstClass
	{
		public const string TREEVIEW_LABEL_MUSIC = "label.music";
		public const string TREEVIEW_LABEL_DATA = "label.data";
		public const string TREEVIEW_LABEL_DEVICE = "label.device";
		public const string TREEVIEW_LABEL_RADIO = "label.radio";
		public const string TREEVIEW_LABEL_WEBSITE = "label.website";
		public const string TREEVIEW_LABEL_FAMILYSTORE = "label.familystore";
		public const string TREEVIEW_LABEL_NAVIGATION = "label.navigation";
		public const string KEYOFDOWNLOADUMENG = "mobmore.com";
		public const string KEYOFTONGBUTUI = "com.welmero.tbtui";
		public ConstClass()
		{
		}
	}
}
