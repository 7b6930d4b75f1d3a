namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Table names of the download database.
    /// </summary>
    public class DBInfoClass
    {
        public class DBInfo
        {
            public const string TableName = "DB_INFO";
        }
    }

    public class DBFileInfo
    {
        public class InstallTask
        {
            public const string TableName = "INSTALL_TASK";
        }
    }
}
