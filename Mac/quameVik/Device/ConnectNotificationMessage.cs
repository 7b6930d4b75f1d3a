/*
 * Notification kinds, also the type of a field in a marshaled notification struct.
 */
namespace quameVik.Device
{
	public enum ConnectNotificationMessage {
		Connected = 1,
		Disconnected = 2,
		Unknown=3
	}
}
