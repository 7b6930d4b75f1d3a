/*
 * Gets a file's DNA string by building a MediaInfo for that path.
 */
using System.Runtime.CompilerServices;
using quameVik.CoreFoundation;

namespace quameVik.CoreFoundation
{
	public class Mp3Helper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDNA(string mp3File)

		{
			// Each call builds a new MediaInfo, and nothing is stored between calls.
			return new MediaInfo(mp3File, false).DNA;
		}
	}
}
