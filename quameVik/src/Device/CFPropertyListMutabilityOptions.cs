/*
 * Mutability options for CoreFoundation property list parsing, valued 0 to 2.
 */
namespace quameVik.Device
{
	enum CFPropertyListMutabilityOptions {
		kCFPropertyListImmutable = 0,
		kCFPropertyListMutableContainers = 1,
		kCFPropertyListMutableContainersAndLeaves = 2,
	}
}
