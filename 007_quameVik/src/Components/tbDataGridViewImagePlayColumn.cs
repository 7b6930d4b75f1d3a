using System.Windows.Forms;

namespace quameVik.Components
{
	public class tbDataGridViewImagePlayColumn : tbDataGridViewColumn
    {
        public tbDataGridViewImagePlayColumn()
            : base(new tbDataGridViewImagePlayCell())
        {
        }

        public new tbDataGridViewImagePlayCell CellTemplate
        {
            get
            {
                // The cast throws if the base template is some other cell type.
                return (tbDataGridViewImagePlayCell)base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }
        /// <summary>
        /// Unlike the other columns, this clone does not call tbClone, so nothing is copied from
        /// the source column, including its cell template.
        /// </summary>
        public override object Clone()
		{
			var col = new tbDataGridViewImagePlayColumn();
			return col;
		}
	}

	

}
