using System.Xml.Linq;
using Lorlarex.Win.Forms.Lursoft;
using Xunit;

namespace Security.Tests
{
    public class LursoftExtensionMethodsTests
    {
        [Fact]
        public void TryGetElementValue_ReadsChildOrFallsBack()
        {
            var el = XElement.Parse("<person><name>SIA Koks</name></person>");
            Assert.Equal("SIA Koks", el.TryGetElementValue("name"));
            Assert.Equal("", el.TryGetElementValue("regcode"));
            Assert.Equal("-", el.TryGetElementValue("regcode", "-"));
        }
    }
}
