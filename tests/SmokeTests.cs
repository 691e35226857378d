using Xunit;

namespace Tests
{
    public class SmokeTests
    {
        [Fact]
        public void GlobalConstantsLoad()
        {
            Assert.NotNull(typeof(GlobalConstants.LPConstants).Assembly);
        }
    }
}
