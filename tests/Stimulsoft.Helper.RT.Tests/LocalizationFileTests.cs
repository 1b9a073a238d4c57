using System.Xml;
using Xunit;

namespace Stimulsoft.Helper.RT.Tests
{
    public class LocalizationFileTests
    {
        // StiLocalizationsPage.BuildAsync reads three nodes and takes the description and culture from the third.
        [Fact]
        public void ShippedFileCarriesDescriptionAndCultureOnItsThirdNode()
        {
            using (var reader = XmlReader.Create("StimulsoftResources/Localizations/de.xml"))
            {
                reader.Read();
                reader.Read();
                reader.Read();

                Assert.Equal("Deutsch", reader.GetAttribute("description"));
                Assert.Equal("de", reader.GetAttribute("cultureName"));
            }
        }
    }
}
