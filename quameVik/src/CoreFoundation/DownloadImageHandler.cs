namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Receives one int progress value and no sender.
	/// </summary>
	public delegate void DownloadImageHandler(int persent);
}
