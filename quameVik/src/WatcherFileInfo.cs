namespace quameVik
{
    /// <summary>
    /// A device file opened as a copy on the computer: where it is on each side.
    /// </summary>
    public class WatcherFileInfo
    {
        public string FileOniPhone { get; set; }
        public string FileInComputer { get; set; }
    }
}
