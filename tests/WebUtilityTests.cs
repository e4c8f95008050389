/*
 * Checks that EscapeString percent-encodes space, slash and UTF-8 "ü", and that UnescapeString
 * restores the text exactly.
 */
using StarFishing;
using Xunit;

namespace UnityGameMain.Tests
{
    public class WebUtilityTests
    {
        [Fact]
        public void EscapesAndUnescapesBack()
        {
            string escaped = WebUtility.EscapeString("a b/ü");
            Assert.Equal("a%20b%2F%C3%BC", escaped);
            Assert.Equal("a b/ü", WebUtility.UnescapeString(escaped));
        }
    }
}
