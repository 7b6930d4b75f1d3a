/*
 * Orders notes by DateModified, newest first: a later x gives -1, an earlier x gives 1, and equal
 * times give 0.
 */
using System.Runtime.CompilerServices;

namespace quameVik.Device
{
    public class NoteComparer : System.Collections.Generic.IComparer<Note>
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(Note objX, Note objY)
		{
			int result = 0;
			long num = checked(objX.DateModified.Ticks - objY.DateModified.Ticks);
			if (num > 0L)
			{
				result = -1;
			}
			else if (num < 0L)
			{
				result = 1;
			}
			return result;
		}
    }
}
