namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Uses sender plus args, unlike TaskChangedHandler, which passes the item alone.
	/// </summary>
	public delegate void MultiThreadDownloadCompletedHandler(object sender, MultiThreadDownloadCompletedEventArgs e);
}
