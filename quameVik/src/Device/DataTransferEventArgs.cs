namespace quameVik.Device
{
	/// <summary>
	/// The handler gets only the event data; no sender argument is passed.
	/// </summary>
	public delegate void DataTransferEventHandler(DataTransferEventArgs e);
}
