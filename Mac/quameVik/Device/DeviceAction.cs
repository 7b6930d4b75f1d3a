/*
 * Device events, with implicit values 0, 1 and 2 in declaration order.
 */
namespace quameVik.Device
{
	public enum DeviceAction
    {
        kConnected,
        kDisConnected,
        kNotifcationStopped
    }
}
