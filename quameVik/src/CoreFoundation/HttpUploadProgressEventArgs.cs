namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Takes only the event data, with no sender argument.
    /// </summary>
    public delegate void HttpUploadProgressHandler(HttpUploadProgressEventArgs e);
}
