using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Can be compared for equality with other JSON booleans and with a plain bool.
    /// </summary>
    public interface IJsonBoolean : IJsonType, IEquatable<IJsonBoolean>, IEquatable<bool>
    {
        bool Value { get; }
    }
}
