/*
 * Checks that the resource texts follow Resources.Culture, giving German for "de" and English for
 * "en".
 */
using System.Globalization;
using TaldeVan.Language.Properties;
using Xunit;

namespace TaldeVan.Tests.Language
{
    public class ResourcesTests
    {
        [Fact]
        public void Texts_FollowTheCulture_GermanNeutralAndEnglishSatellite()
        {
            try
            {
                Resources.Culture = new CultureInfo("de");
                Assert.Equal("Präzisions-Sonderfertigung", Resources.PraezisionsSonderfertigung);
                Resources.Culture = new CultureInfo("en");
                Assert.Equal("Special precision production", Resources.PraezisionsSonderfertigung);
            }
            finally
            {
                // Culture is static and shared by every user of Resources, so it is reset even
                // when an assertion fails.
                Resources.Culture = null;
            }
        }
    }
}
