/*
 * Wraps a late-bound playlist collection object and turns what it returns into WMPPlaylist
 * wrappers. Every call goes through NewLateBinding, with the member name fetched by GetString from
 * a numeric id, so nothing is checked until run time. Methods that take a WMPPlaylist unwrap it
 * through ObjectPlayList before passing it on. Methods that return playlists wrap each returned
 * object in a new WMPPlaylist. The wrapped collection is set once in the constructor and shared by
 * all calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
    public class WMPPlaylistCollection
    {
        /// <summary>
        /// The late-bound collection that every method calls into; assigned only by the constructor
        /// and non-null once construction succeeds.
        /// </summary>
        private object mPlaylistCollection;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal WMPPlaylistCollection(object objPlaylistCollection)
        {
            mPlaylistCollection = null;
            // Rejecting null here means no later late-bound call runs against a null target; the
            // message text also comes from GetString.
            if (objPlaylistCollection == null)
            {
                throw new Exception(GetString(118380));
            }
            mPlaylistCollection = RuntimeHelpers.GetObjectValue(objPlaylistCollection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMPPlaylist newPlaylist(string bstrName)
        {
            // The name is the only argument, and whatever object comes back is wrapped as a new
            // WMPPlaylist.
            object playlist = NewLateBinding.LateGet(mPlaylistCollection, null, GetString(118468), new object[] { bstrName }, null, null, null);
            return new WMPPlaylist(RuntimeHelpers.GetObjectValue(playlist));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<WMPPlaylist> getAll()
        {
            List<WMPPlaylist> result = new List<WMPPlaylist>();
            // First fetches an indexable list from the collection, then walks it by position.
            object playlists = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(mPlaylistCollection, null, GetString(118494), new object[0], null, null, null));
            // The count read from the list minus one gives the last index, with SubtractObject
            // doing the subtraction late-bound before conversion to int. A count of 3 gives last =
            // 2 and indices 0, 1, 2; a count of 0 gives -1, so the loop is skipped and an empty
            // list is returned.
            int last = Conversions.ToInteger(Operators.SubtractObject(NewLateBinding.LateGet(playlists, null, GetString(118510), new object[0], null, null, null), 1));
            // The checked increment throws OverflowException instead of wrapping around if index
            // ever passes int.MaxValue.
            for (int index = 0; index <= last; index = checked(index + 1))
            {
                object item = NewLateBinding.LateGet(playlists, null, GetString(118524), new object[] { index }, null, null, null);
                result.Add(new WMPPlaylist(RuntimeHelpers.GetObjectValue(item)));
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<WMPPlaylist> getByName(string bstrName)
        {
            List<WMPPlaylist> result = new List<WMPPlaylist>();
            // Same walk as getAll, but the list comes from a lookup that takes the name, so the
            // result holds zero or more matches in the order the list gives them.
            object playlists = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(mPlaylistCollection, null, GetString(118536), new object[] { bstrName }, null, null, null));
            int last = Conversions.ToInteger(Operators.SubtractObject(NewLateBinding.LateGet(playlists, null, GetString(118558), new object[0], null, null, null), 1));
            for (int index = 0; index <= last; index = checked(index + 1))
            {
                object item = NewLateBinding.LateGet(playlists, null, GetString(118572), new object[] { index }, null, null, null);
                result.Add(new WMPPlaylist(RuntimeHelpers.GetObjectValue(item)));
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void @remove(WMPPlaylist pItem)
        {
            object[] args = new object[] { RuntimeHelpers.GetObjectValue(pItem.ObjectPlayList) };
            // The final true tells the late binder to discard any return value.
            NewLateBinding.LateCall(mPlaylistCollection, null, GetString(118584), args, null, null, null, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setDeleted(WMPPlaylist pItem, bool varfIsDeleted)
        {
            object[] args = new object[] { RuntimeHelpers.GetObjectValue(pItem.ObjectPlayList), varfIsDeleted };
            // The arguments go as the unwrapped playlist first, then the flag.
            NewLateBinding.LateCall(mPlaylistCollection, null, GetString(118600), args, null, null, null, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool isDeleted(WMPPlaylist pItem)
        {
            object[] args = new object[] { RuntimeHelpers.GetObjectValue(pItem.ObjectPlayList) };
            return Conversions.ToBoolean(NewLateBinding.LateGet(mPlaylistCollection, null, GetString(118624), args, null, null, null));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMPPlaylist importPlaylist(WMPPlaylist pItem)
        {
            object[] args = new object[] { RuntimeHelpers.GetObjectValue(pItem.ObjectPlayList) };
            // The argument is unwrapped and the returned object is wrapped anew, so the result is
            // a different WMPPlaylist instance from pItem even if both hold the same underlying
            // object.
            object playlist = NewLateBinding.LateGet(mPlaylistCollection, null, GetString(118646), args, null, null, null);
            return new WMPPlaylist(RuntimeHelpers.GetObjectValue(playlist));
        }

        /// <summary>
        /// Maps a numeric id to a string through f.JtMidv0XUB6QW9I6gvS.WVBxsgea6; every member name
        /// and error message in this class comes from here.
        /// </summary>
        private static string GetString(int id)
        {
            return f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(id);
        }
    }
}
