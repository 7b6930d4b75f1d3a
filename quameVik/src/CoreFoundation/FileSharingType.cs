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

        UserVideo=256,

        Picture = 512,

        MyMusic = 1024,

        Archives = 2048,

        iPhone = 4096,

        iPod = 8192,

        iPhone4 = 16384,

        iPod4 = 32768,

        iPhone5 = 65536,

        iPad = 131072
    }
}
