using System;

namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Flags combine; for example, FirstCharacterOnly|KeepExceptAsciiChar is 5, and Default is 0.
	/// </summary>
	[Flags]
	public enum PinYinOptions
	{
		Default = 0,
		FirstCharacterOnly=1,
		UnknowChineseToQuestion=2,
		KeepExceptAsciiChar=4
	}
}
