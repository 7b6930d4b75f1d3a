/*
 * Clone builds a new instance of this column type and hands it to the base tbClone.
 */
using quameVik.Components;

namespace quameVik
{
    public class tbDataGridViewCollectColumn : tbDataGridViewColumn
    {
        public override object Clone()
        {
            // Building this exact type keeps copies of this subclass.
            tbDataGridViewCollectColumn col = new tbDataGridViewCollectColumn();
            base.tbClone(col);

            return col;
        }
    }
}
