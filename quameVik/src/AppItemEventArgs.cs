/*
 * Event data holding an item's SKU and display name, both settable.
 */
using System;

namespace quameVik
{
    public class AppItemEventArgs : EventArgs
    {
        public string SKU { get; set; }
        public string DisplayName { get; set; }
    }
}
