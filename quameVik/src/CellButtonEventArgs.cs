/*
 * Carries event data for a grid cell button: the button style, the cell it belongs to, and a
 * writable IsCollect flag.
 */
using System;

namespace quameVik
{
    public class CellButtonEventArgs : EventArgs
    {
        private CellButtonStyle myBtn = CellButtonStyle.None;
        private Components.tbDataGridViewCell myCell = null;
        /// <summary>
        /// Starts false, and neither constructor sets it, so only the property changes it.
        /// </summary>
        private Boolean myIsCollect = false;
        public Components.tbDataGridViewCell Cell
        {
            get { return myCell; }
            set { myCell = value; }
        }
        public CellButtonStyle CellButton
        {
            get { return myBtn; }
            set { myBtn = value; }
        }
        public Boolean IsCollect
        {
            get { return myIsCollect; }
            set { myIsCollect = value; }
        }
        /// <summary>
        /// Passes a null cell to the two-argument constructor, so Cell stays null until assigned.
        /// </summary>
        public CellButtonEventArgs(CellButtonStyle btn)
            : this(btn, null)
        {

        }
        public CellButtonEventArgs(CellButtonStyle btn, Components.tbDataGridViewCell cell)
        {
            myCell = cell;
            myBtn = btn;
        }
    }
}
