/*
 * Defines a grid column type whose Clone override returns a new instance of this same type after
 * passing it to tbClone.
 */
using quameVik.Components;

namespace quameVik
{
    public class tbDataGridViewMediaColumn : tbDataGridViewColumn
    {
        public override object Clone()
        {
            tbDataGridViewMediaColumn tbDataGridViewMediaColumn = new tbDataGridViewMediaColumn();
            tbClone(tbDataGridViewMediaColumn);
            return tbDataGridViewMediaColumn;
        }
    }
}
