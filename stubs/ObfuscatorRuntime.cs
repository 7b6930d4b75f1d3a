// Stand-in for the obfuscator's runtime start-up call that the first commit's constructors make
// (ArrayEnumerator, My.MyProject, iPhoneHelper) but whose class it does not hold. This build
// carries no obfuscator runtime, so there is nothing to start.
namespace Wmbpf70q24UtaICYn9W
{
    public static class WovcgG0mrxmmxYG9TW6
    {
        public static void f0b4AnbzNeuph() { }
    }
}
