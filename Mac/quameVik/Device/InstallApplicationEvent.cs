/*
 * Install notifications follow the standard sender-plus-arguments event pattern.
 */
namespace quameVik.Device
{
	public delegate void InstallApplicationEventHandler(object sender, InstallApplicationEventArgs e);
}
