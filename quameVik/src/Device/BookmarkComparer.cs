/*
 * Orders bookmarks by Position, highest first: positions 10 and 4 give -6, so 10 comes first.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace quameVik.Device
{
    public class BookmarkComparer : IComparer<Bookmark>
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(Bookmark objX, Bookmark objY)
		{
			return checked(-(objX.Position - objY.Position));
		}
    }
}
