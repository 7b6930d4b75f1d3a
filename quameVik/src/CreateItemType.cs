namespace quameVik
{
    /// <summary>
    /// What the list's label edit of the file screen does: nothing pending, a new folder, a rename.
    /// </summary>
    public enum CreateItemType
    {
        Null,
        NewFolder,
        Rename
    }
}
