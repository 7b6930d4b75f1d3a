/*
 * Connection change events use the standard sender-plus-arguments pattern.
 */
namespace quameVik.Device
{
	public delegate void ConnectionChangedEventHandler(object sender, ConnectionChangedEventArgs e);
}
