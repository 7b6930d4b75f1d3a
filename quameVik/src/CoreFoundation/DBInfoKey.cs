namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Explicit numbers 0 to 4 keep keys stable even if members are reordered.
	/// </summary>
	public enum DBInfoKey
	{
		key_Version = 0,
		key_isShowGuidForm = 1,
		key_WeatherCityName = 2,
		key_iTunesDllOffset = 3,
		key_iTunesGuidOffset = 4,
	}
}
