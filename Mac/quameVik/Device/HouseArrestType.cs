/*
 * Container kinds valued 0 to 5; default(HouseArrestType) is App, not None.
 */
namespace quameVik.Device
{
	public enum HouseArrestType
    {
        App = 0,
        Video = 1,
        Document = 2,
        FileSystem = 3,
        Internal = 4,
        None = 5,
    }
}
