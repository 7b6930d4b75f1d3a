/*
 * Event data that carries a single ClickType value telling where a click came from; it can be set
 * after construction.
 */
using System;

namespace quameVik.Components
{
    public class ClickEventArgs : EventArgs
    {
        private ClickType eventFrom;

        public ClickType EventFrom
        {
            get
            {
                return this.eventFrom;
            }
            set
            {
                this.eventFrom = value;
            }
        }
    }
}
