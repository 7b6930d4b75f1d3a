using System;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Numbers are held as double, so integers above 2^53 (9007199254740992) lose precision.
    /// </summary>
    public interface IJsonNumber : IEquatable<IJsonNumber>, IComparable<IJsonNumber>, IJsonType, IFormattable, IEquatable<double>, IComparable<double>
    {
        double Value { get; }
    }
}
