namespace quameVik.Device
{
	/// <summary>
	/// Unknown is 0, so an unset MediaKind reads as Unknown.
	/// </summary>
	public enum MediaKind
	{
		Unknown=0,
		Audio=1,
		Video=2,
		Ringtone=3
	}
}
