/*
 * Colour variations; Default (0) and Unknown (3) are separate values.
 */
namespace quameVik.Device
{
	public enum PHBDeviceColorVariation
    {
        Default = 0,
        Black   = 1,
        White   = 2,
        Unknown = 3
    }
}
