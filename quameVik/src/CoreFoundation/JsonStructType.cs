using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// None is 0 and is the default when the value is neither an array nor an object.
    /// </summary>
    [Serializable]
    public enum JsonStructType
    {
        None,
        Array,
        Object
    }
}
