using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Explicit values; None is 0 and is the default before any token.
    /// </summary>
    [Serializable]
    public enum JsonTokenType
    {
        None = 0,
        BeginArray = 1,
        EndArray = 2,
        BeginObject = 3,
        EndObject = 4,
        Name = 5,
        Value = 6,
    }
}
