namespace quameVik.Device
{
	/// <summary>
	/// None is 4, not 0, so an unset ChangeType reads as Add.
	/// </summary>
	public enum ChangeType
	{
		Add = 0,

		Mod = 1,

		Del = 2,

		Backup = 3,

		None = 4
	}
}
