/*
 * Wraps a late-bound object and forwards each property and method to it by name through
 * Type.InvokeMember, so no compile-time interface is needed. Arguments that are themselves
 * wrappers, such as WMPMedia or another WMPPlaylist, are unwrapped to their inner objects before
 * the call. Results from the item call are wrapped again in a new WMPMedia. The calls that change
 * membership or order (appendItem, clear, insertItem, moveItem, removeItem) then raise
 * OnInvalidate. The name setter and setItemInfo do not raise it.
 */
using System;

namespace quameVik.Components
{
	public class WMPPlaylist
    {
        /// <summary>
        /// Handlers receive this wrapper as sender and an empty EventArgs; they run synchronously
        /// after the underlying call returns.
        /// </summary>
        internal event EventHandler OnInvalidate;

        /// <summary>
        /// The wrapped object, assigned only in the constructor and non-null once construction
        /// succeeds.
        /// </summary>
        private object ObjectPlaylist;

        public object ObjectPlayList
        {
            get 
            {
                return ObjectPlaylist;
            }
        }

        internal WMPPlaylist (object objPlaylist)
        {
            GC.SuppressFinalize (this);
            ObjectPlaylist = null;
            // A null argument throws a plain Exception rather than ArgumentNullException, so
            // callers catching by type must catch Exception.
            if (objPlaylist == null)
            {
                throw new Exception ("objPlaylist is null");
            }
            ObjectPlaylist = objPlaylist;
        }

		public int attributeCount
        {
            get
            {
                // The result is unboxed straight to int, so a return of any other type raises
                // InvalidCastException.
                return (int) ObjectPlaylist.GetType().InvokeMember("attributeCount", System.Reflection.BindingFlags.GetProperty, null, ObjectPlaylist, new object[]{});
            }
        }

        /// <summary>
        /// IndexerName changes the compiled name of this indexer to attributeName, and the getter
        /// forwards the index as an argument to the attributeName method.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("attributeName")]
        public string this[int Index]
        {
            get
            {
                return (string) ObjectPlaylist.GetType().InvokeMember("attributeName", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, new object[] {
                                Index});
            }
        }
        public int count
        {
            get
            {
                return (int) ObjectPlaylist.GetType().InvokeMember("count", System.Reflection.BindingFlags.GetProperty, null, ObjectPlaylist, new object[]{});
            }
        }
        public bool get_isIdentical (WMPPlaylist playlist)
        {
            // Passes the other wrapper's inner object; a null playlist throws
            // NullReferenceException before the call is made.
            return (bool) ObjectPlaylist.GetType().InvokeMember("isIdentical", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, new object[] {
                            playlist.ObjectPlayList});
        }
        public WMPMedia get_Item (int Index)
        {
            // Each call builds a new WMPMedia, so two calls for the same index return distinct
            // wrapper instances.
            return new WMPMedia (ObjectPlaylist.GetType().InvokeMember("item", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, new object[] {
                                Index}));

        }
        public string name
        {
            get
            {
                return (string) ObjectPlaylist.GetType().InvokeMember("name", System.Reflection.BindingFlags.GetProperty, null, ObjectPlaylist, new object[]{});
            }
            set
            {
                ObjectPlaylist.GetType().InvokeMember("name", System.Reflection.BindingFlags.SetProperty, null, ObjectPlaylist, new object[]{value});
            }
        }		
        public string getItemInfo(string bstrName)
        {
            return (string) ObjectPlaylist.GetType().InvokeMember("getItemInfo", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, new object[] {
                                bstrName});
        }
        public void appendItem(WMPMedia media)
        {
            ObjectPlaylist.GetType().InvokeMember("appendItem", System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, new object[] {
                        media.ObjectMedia});
            if (OnInvalidate != null)
            {
                OnInvalidate (this, new EventArgs());
            }
        }
        public void clear()
        {			
            ObjectPlaylist.GetType().InvokeMember("clear", System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, new object[]{});
			// Removes whatever the clear call left, starting from the last index; e.g. with 3
			// items left it removes indexes 2, 1, 0, firing OnInvalidate three times before the
			// final one below. The loop ends only if each removeItem lowers count.
			while (this.count > 0)
			{
				this.removeItem((WMPMedia)this.get_Item (this.count - 1));						
			}
			if (OnInvalidate != null)
			{
				OnInvalidate (this, new EventArgs());
			}
        }
        public void insertItem(int Index, WMPMedia media)
        {
            // Index is boxed into the argument array, and the array is kept in a variable so its
            // entries can be read after the call.
            object[] parms = new object[] {Index, media.ObjectMedia};
            ObjectPlaylist.GetType().InvokeMember("insertItem", System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, parms);
            Index = (int) parms[0];
            if (OnInvalidate != null)
            {
                OnInvalidate (this, new EventArgs());
            }
        }
        public void moveItem(int IndexOld, int IndexNew)
        {
            object[] parms = new object[] {IndexOld, IndexNew};
            // Both indexes are passed to the inner object as given, with no range check.
            ObjectPlaylist.GetType().InvokeMember("moveItem", System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, parms);
            IndexOld = (int) parms[0];
            IndexNew = (int) parms[1];
            if (OnInvalidate != null)
            {
                OnInvalidate (this, new EventArgs());
            }
        }
        public void removeItem(WMPMedia media)
        {
            ObjectPlaylist.GetType().InvokeMember("removeItem", System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, new object[] {
                        media.ObjectMedia});
			if (OnInvalidate != null)
			{
				OnInvalidate (this, new EventArgs());
			}
        }
        public void setItemInfo(string bstrName, string bstrValue)
        {
            object[] parms = new object[] {bstrName, bstrValue};
            // Neither value is checked for null before the call.
            ObjectPlaylist.GetType().InvokeMember("setItemInfo", System.Reflection.BindingFlags.InvokeMethod, null, ObjectPlaylist, parms);
            bstrName = (string) parms[0];
            bstrValue = (string) parms[1];
        }
    }
}
