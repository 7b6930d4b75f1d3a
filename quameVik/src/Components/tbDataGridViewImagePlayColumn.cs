/*
 * Defines a grid column built on a tbDataGridViewImagePlayCell template and exposes that template
 * with its own type.
 */
using System.Windows.Forms;

namespace quameVik.Components
{
	public class tbDataGridViewImagePlayColumn : tbDataGridViewColumn
    {
        public tbDataGridViewImagePlayColumn()
            : base(new tbDataGridViewImagePlayCell())
        {
        }

        /// <summary>
        /// This hides the base property: the getter casts the base template, so it throws if
        /// another cell type was set through the base.
        /// </summary>
        public new tbDataGridViewImagePlayCell CellTemplate
        {
            get
            {
                return (tbDataGridViewImagePlayCell)base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }
        /// <summary>
        /// Like the other columns, this clone copies the column settings through tbClone.
        /// </summary>
        public override object Clone()
		{
			var col = new tbDataGridViewImagePlayColumn();
			tbClone(col);
			return col;
		}
	}

	

}
