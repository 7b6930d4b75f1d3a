using quameVik.CoreFoundation;
using Xunit;

namespace Tests
{
    public class VersionCompareTests
    {
        [Fact]
        public void NewerVersionWins()
        {
            Assert.Equal("2.10.1", VersionCompare.CompareVersion("2.9.5", "2.10.1"));
            Assert.Equal("", VersionCompare.CompareVersion("1.0", "1.0"));
        }
    }
}
