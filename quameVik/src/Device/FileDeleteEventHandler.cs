namespace quameVik.Device{
    /// <summary>
    /// Takes a single argument, with no sender, unlike the EventHandler pattern.
    /// </summary>
    public delegate void FileDeleteHandler(FileDeleteEventArgs e);
}
