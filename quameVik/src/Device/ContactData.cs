using System;

namespace quameVik.Device
{
    /// <summary>
    /// Contact item that contains a label and value
    /// </summary>
    public class ContactItem : LabelItem
    {
        /// <summary>
        /// Holds the contact's value; the label comes from LabelItem.
        /// </summary>
        private string itemValue;
        public string Value { get { return itemValue; } set {
 itemValue = value;
 } }
    }

    /// <summary>
    /// Event args for contact changed event
    /// Contains the new ID, and the old ID
    /// </summary>
    public class ContactEventArgs : EventArgs
    {
        /// <summary>
        /// New ID
        /// </summary>
        private string newContactID = string.Empty;
        /// <summary>
        /// The setter does no checking, so null is stored as passed.
        /// </summary>
        public string NewID { get { return newContactID; } set {
 newContactID = value;
 } }
        /// <summary>
        /// Old ID
        /// </summary>
        private string oldContactID = string.Empty;
        public string OldID { get { return oldContactID; } set {
 oldContactID = value;
 } }

        // Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="newID"></param>
        /// <param name="oldID"></param>
        public ContactEventArgs(string newID, string oldID)
        {
            // Both IDs are stored as passed, so a null argument replaces the empty-string defaults
            // and either property may then return null.
            this.newContactID = newID;
            this.oldContactID = oldID;
        }
    }
}
