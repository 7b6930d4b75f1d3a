/*
 * Recovery connection changes use the standard sender-plus-arguments pattern.
 */
namespace quameVik.Device
{
	public delegate void RecoveryConnectionChangedEventHandler(object sender, RecoveryConnectionChangedEventArgs e);
}
