/*
 * Two connection kinds; default(ConnectMode) is 0, which matches neither member.
 */
namespace quameVik.Device
{
	public enum ConnectMode
    {
        USB = 1,
        WIFI = 2
    }
}
