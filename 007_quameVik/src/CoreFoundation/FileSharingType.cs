namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Values are powers of two, so they combine; for example, MyWord|MyPDF is 3.
    /// </summary>
    public enum FileSharingType
    {
        MyWord =1,

        MyPDF = 2,

        MyTXT = 4,

        MyPPT = 8,

        MyExcel = 16,

        MyVideo = 32,

        MyCartoonBook = 64,

        tbTui = 128,

        UserVideo=256
    }
}
