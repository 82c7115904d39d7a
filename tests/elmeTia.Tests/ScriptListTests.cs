using Xunit;

namespace elmeTia.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Placeholder() { Assert.True(true); }
    }
}
