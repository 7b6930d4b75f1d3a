/*
 * Numeric keys for capacity figures; though listed out of order, the eight members take each value
 * from 70 through 77 exactly once.
 */
namespace quameVik.Device
{
	public enum CapacityInfoKey
	{
		AmountDataAvailable = 76,
		AmountDataReserved = 75,
		MobileApplicationUsage = 0x4D,
		TotalDataAvailable = 70,
		TotalDataCapacity = 0x47,
		TotalDiskCapacity = 0x48,
		TotalSystemAvailable = 0x49,
		TotalSystemCapacity = 0x4a
	}
}
