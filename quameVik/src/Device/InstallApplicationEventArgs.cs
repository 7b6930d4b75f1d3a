namespace quameVik.Device
{
	/// <summary>
	/// Uses the sender-plus-args shape, unlike the single-argument handlers beside it.
	/// </summary>
	public delegate void InstallApplicationEventHandler(object sender,InstallApplicationEventArgs e);
	
}
