namespace quameVik.Device
{
	/// <summary>
	/// Values are implicit, from Main as 0 to None as 10.
	/// </summary>
	public enum ItemType
	{
		Main,
		Address,
		IM,
		Email,
		PhoneNumber,
		URL,
		Birthday,
		Date,
		Note,
		Related,
		None
	}
}
