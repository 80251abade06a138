/*
 * Checks how SettingsHelper reads key=value pairs separated by semicolons: keys and values are
 * trimmed and lower-cased, malformed strings raise ArgumentException, and GetParameter returns
 * null when a key is absent or has no value.
 */
using System;
using OBLEMEX.Interfaces.Common;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// The init-string rules every device and the framework rest on.
    /// </summary>
    public class SettingsHelperTests
    {
        [Fact]
        public void MakeDictionaryLowerCasesAndTrimsKeysAndValues()
        {
            // Spaces around keys and values are trimmed and case is lowered, so COM4 comes back as
            // com4.
            var d = SettingsHelper.MakeDictionary(" Type = LIR915 ;Port=COM4");
            Assert.Equal("lir915", d["type"]);
            Assert.Equal("com4", d["port"]);
            Assert.Equal(2, d.Count);
        }

        [Theory]
        [InlineData("type=lir915;port")]
        [InlineData("type=lir915;")]
        [InlineData("type=lir915;Type=lir530")]
        public void MakeDictionaryRejectsABadString(string input)
        {
            Assert.Throws<ArgumentException>(() => SettingsHelper.MakeDictionary(input));
        }

        [Fact]
        public void GetParameterFindsAValueOrReturnsNull()
        {
            Assert.Equal("5", SettingsHelper.GetParameter("address", "type=x;address=5;baud=9600"));
            Assert.Equal("9600", SettingsHelper.GetParameter("baud", "type=x;address=5;baud=9600"));
            // A key present without a value gives null, like a missing key.
            Assert.Null(SettingsHelper.GetParameter("address", "type=x;address"));
            Assert.Null(SettingsHelper.GetParameter("port", "type=x"));
        }
    }
}
