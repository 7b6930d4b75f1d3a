using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// String is 0, so an unset JsonTypeCode reads as String, not Null.
    /// </summary>
    [Serializable]
    public enum JsonTypeCode
    {
        String = 0,
        Number = 1,
        Boolean = 2,
        Null = 3,
        Object = 4,
        Array = 5
    }
}
