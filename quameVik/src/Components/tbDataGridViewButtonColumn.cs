/*
 * Defines a grid column whose cell template is a tbDataGridViewButtonCell; Clone constructs a
 * fresh column and copies this column's settings onto it through tbClone.
 */
using System.Windows.Forms;
namespace quameVik.Components
{
    public class tbDataGridViewButtonColumn : tbDataGridViewColumn
    {
        public tbDataGridViewButtonColumn()
            : base(new tbDataGridViewButtonCell())
        {
        }

        public override object Clone()
        {
            tbDataGridViewButtonColumn result = new tbDataGridViewButtonColumn();
            base.tbClone(result);
            return result;
        }
    }
}
