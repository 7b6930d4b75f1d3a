namespace quameVik.CoreFoundation
{
	public delegate void MultiThreadDownloadHandler(object sender, MultiThreadDownloadEventArgs e);
	/// <summary>
	/// Passes the item alone, with no sender and no event data.
	/// </summary>
	public delegate void MultiThreadDownloadItemHandler(MultiThreadDownloadItem item);
}
