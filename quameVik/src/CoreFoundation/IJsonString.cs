using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Can be compared and ordered against plain strings as well as other JSON strings.
    /// </summary>
    public interface IJsonString : IEquatable<IJsonString>, IJsonType, IEquatable<string>, IComparable<string>, IComparable<IJsonString>
    {
        string Value { get; }
    }
}
