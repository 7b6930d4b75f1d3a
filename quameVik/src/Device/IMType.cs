namespace quameVik.Device
{
	/// <summary>
	/// Explicit numbers 0 to 10 keep values stable even if members are reordered.
	/// </summary>
	public enum IMType
	{
		AIM=0,
		GoogleTalk=1,
		Yahoo=2,
		MSN=3,
		ICQ=4,
		Jabber=5,
		Skype=6,
		QQ=7,
		Facebook=8,
		GaduGadu=9,
		Custom=10
	}
}
