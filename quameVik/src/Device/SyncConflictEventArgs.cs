namespace quameVik.Device
{
	/// <summary>
	/// Takes only the event data, with no sender argument.
	/// </summary>
	public delegate void SyncConflictEventHandler(SyncConflictEventArgs e);
}
