/*
 * Handler that receives only the event arguments, with no sender parameter.
 */
namespace quameVik.Device
{
	public delegate void DataTransferEventHandler(DataTransferEventArgs e);
}
