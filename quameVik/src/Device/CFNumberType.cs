/*
 * Number type codes in the CoreFoundation numbering, passed to native calls by value.
 */
namespace quameVik.Device
{
	enum CFNumberType
    {
        kCFNumberSInt8Type = 1,
        kCFNumberSInt16Type = 2,
        kCFNumberSInt32Type = 3,
        kCFNumberSInt64Type = 4,
        kCFNumberFloat32Type = 5,
        kCFNumberFloat64Type = 6,
        kCFNumberCharType = 7,
        kCFNumberShortType = 8,
        kCFNumberIntType = 9,
        kCFNumberLongType = 10,
        kCFNumberLongLongType = 11,
        kCFNumberFloatType = 12,
        kCFNumberDoubleType = 13,
        kCFNumberCFIndexType = 14,
        kCFNumberNSIntegerType = 15,
        kCFNumberCGFloatType = 16,
        /// <summary>
        /// kCFNumberMaxType reuses 16, the value of kCFNumberCGFloatType, so ToString or
        /// Enum.GetName on 16 may return either name.
        /// </summary>
        kCFNumberMaxType = 16
    }
}
