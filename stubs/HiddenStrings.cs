// Stand-in for the obfuscator's hidden-string lookups that the first commit calls but does
// not hold. The project's own strings stay hidden: every lookup answers an empty string
// (and the boolean lookup its default, false). No decoding is done here.
namespace f
{
    public static class JtMidv0XUB6QW9I6gvS
    {
        public static string WVBxsgea6(int n) => string.Empty;

        public static bool RjJeEhjwm(int n) => false;
    }
}

namespace StringLookup
{
    public static class Strings2
    {
        public static string e3u2EZYMB(int n) => string.Empty;
    }
}

namespace quameVik.CoreFoundation
{
    public static class StringResource
    {
        public static string GetMessage(int n) => string.Empty;
    }
}
