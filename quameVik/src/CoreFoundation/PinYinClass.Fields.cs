/*
 * Declares the static read-only arrays of the partial class, which can be assigned only during
 * type initialization.
 */
namespace quameVik.CoreFoundation
{
	public static partial class PinYinClass
	{
		
		private static readonly string[] pinYinNames;
		
		private static readonly int[,] pinYinCodes;
		
		private static readonly string[] extraCharacters;
		
		private static readonly string[] extraPinYins;
	}
}
