/*
 * Handler for file deletion that takes only its argument object, with no sender.
 */
namespace quameVik.Device
{
	public delegate void FileDeleteHandler(FileDeleteEventArgs e);
}
