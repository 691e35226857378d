/*
 * Checks that the generated strings class returns text from the embedded resources, including a
 * format string whose placeholder takes a URL.
 */
using MelnoTia.LiveProject.Localization;
using Xunit;

namespace Tests.Libraries
{
    public class LocalizationTests
    {
        [Fact]
        public void StringsResolveFromTheEmbeddedResources()
        {
            Assert.Equal("LiveProject", strings.ApplicationName);
            Assert.Equal("Yes", strings.buttonYes);
            Assert.Equal("Wish to launch url http://x?", string.Format(strings.questionWishToLaunchUrl, "http://x"));
        }
    }
}
