namespace quameVik.Device
{
	/// <summary>
	/// Open modes passed to AFCFileRefOpen: 1 opens for reading, 3 creates or truncates for
	/// writing.
	/// </summary>
	public enum iPhoneFileMode
	{
		ReadOnly = 1,

		WriteOnly = 3
	}
}
