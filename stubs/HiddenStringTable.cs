// Stand-in for the obfuscator's hidden-string table that the device file functions read as
// Strings._NNNNN (DeviceFunction.iPhone.cs) but whose class the first commit does not hold.
// Like the other hidden-string lookups, every entry answers an empty string; nothing is decoded.
namespace StringLookup
{
    public static class Strings
    {
        public static readonly string _43281 = string.Empty;
        public static readonly string _43292 = string.Empty;
        public static readonly string _43298 = string.Empty;
        public static readonly string _43302 = string.Empty;
        public static readonly string _43309 = string.Empty;
        public static readonly string _43322 = string.Empty;
        public static readonly string _43354 = string.Empty;
        public static readonly string _43360 = string.Empty;
        public static readonly string _43368 = string.Empty;
        public static readonly string _43384 = string.Empty;
        public static readonly string _43391 = string.Empty;
        public static readonly string _43422 = string.Empty;
    }
}
