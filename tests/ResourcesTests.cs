/*
 * Asks for the invariant-culture resource set without trying parent cultures, so it must exist for
 * that culture itself.
 */
using System.Globalization;
using Xunit;

namespace WindowsApplication1.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void ResourceManagerFindsTheProgramsResourceSet()
        {
            Assert.NotNull(My.Resources.Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, false));
        }
    }
}
