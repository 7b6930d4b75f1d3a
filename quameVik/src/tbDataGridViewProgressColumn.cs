/*
 * Defines a column type derived from tbDataGridViewProgressColumnBase whose Clone returns a fresh
 * instance of this type after tbClone runs on it.
 */
using quameVik.Components;

namespace quameVik
{
    public class tbDataGridViewProgressColumn : tbDataGridViewProgressColumnBase
    {
        public override object Clone()
        {
            // Building this subclass rather than the base keeps the copy's runtime type the same
            // as the original's.
            tbDataGridViewProgressColumn tbDataGridViewProgressColumn = new tbDataGridViewProgressColumn();
            tbClone(tbDataGridViewProgressColumn);
            return tbDataGridViewProgressColumn;
        }
    }
}
