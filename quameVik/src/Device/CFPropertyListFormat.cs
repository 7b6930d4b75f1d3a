/*
 * Property list serialization format codes as CoreFoundation defines them.
 */
namespace quameVik.Device
{
	enum CFPropertyListFormat {
		kCFPropertyListOpenStepFormat = 1,
		kCFPropertyListXMLFormat_v1_0 = 100,
		kCFPropertyListBinaryFormat_v1_0 = 200
	};
}
