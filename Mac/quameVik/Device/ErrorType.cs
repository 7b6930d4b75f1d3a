/*
 * Error kinds; only Unknown is set explicitly, so DiskIsFull is 1 and OpenFileFail is 2.
 */
namespace quameVik.Device
{
	public enum ErrorType
    {
        Unknown = 0,
        DiskIsFull,
        OpenFileFail
    }
}
