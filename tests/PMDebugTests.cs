using propertiesManagerWPF;
using Xunit;

namespace propertiesManager.Tests
{
    public class PMDebugTests
    {
        [Fact]
        public void AssertReturnsTheCondition()
        {
            Assert.True(PMDebug.assert(true, "good"));
            Assert.False(PMDebug.assert(false, "bad"));
        }
    }
}
