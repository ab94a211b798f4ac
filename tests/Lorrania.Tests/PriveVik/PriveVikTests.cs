/*
 * Checks round trips and bad-input results of the PriveVik crypto helpers, and the city/state/zip,
 * integer and fixed-digit formatting helpers.
 */
using System;
using PriveVik;
using Xunit;

namespace Lorrania.Tests.PriveVik
{
    public class MCryptoUtilsTests
    {
        [Fact]
        public void DesBase64RoundTripAndWrongInput()
        {
            string cipher = MCryptoUtils.EncryptAndBase64("Company=ACME;Users=5", "Ab3dEf7h");
            Assert.NotEqual("Company=ACME;Users=5", cipher);
            Assert.Equal("Company=ACME;Users=5", MCryptoUtils.DecryptBase64ToString(cipher, "Ab3dEf7h"));
            // Input that is not base64 returns a fixed message string instead of throwing.
            Assert.Equal("Error when parsing the input!", MCryptoUtils.DecryptBase64ToString("not base64!", "Ab3dEf7h"));
        }

        [Fact]
        public void AesPasswordRoundTrip()
        {
            string cipher = MCryptoUtils.Encrypt("licence text", "secret");
            Assert.Equal("licence text", MCryptoUtils.Decrypt(cipher, "secret"));
            // Decrypting with a different password throws.
            Assert.ThrowsAny<Exception>(() => MCryptoUtils.Decrypt(cipher, "other"));
        }

        [Fact]
        public void Base64Helpers()
        {
            Assert.Equal("TG9ycmFuaWE=", MCryptoUtils.EncodeTo64("Lorrania"));
            Assert.Equal("Lorrania", MCryptoUtils.DecodeFrom64("TG9ycmFuaWE="));
        }
    }

    public class MFormatUtilsTests
    {
        [Fact]
        public void ParseQBCityStateZip()
        {
            // Splits at the comma and the space, and trims the surrounding blanks.
            Assert.Equal(new[] { "San Jose", "CA", "95112-1234" }, MFormatUtils.ParseQBCityStateZip(" San Jose,  CA 95112-1234 "));
            // Text with no comma or no zip, and empty text, all give null.
            Assert.Null(MFormatUtils.ParseQBCityStateZip("PO BOX 12"));
            Assert.Null(MFormatUtils.ParseQBCityStateZip("Springfield IL"));
            Assert.Null(MFormatUtils.ParseQBCityStateZip(""));
        }

        [Fact]
        public void IntParseGivesMinValueOnBadText()
        {
            Assert.Equal(42, MFormatUtils.IntParse("42"));
            // Unparsable text gives int.MinValue rather than an exception.
            Assert.Equal(int.MinValue, MFormatUtils.IntParse("4x2"));
            // Pads with leading zeros to the given width.
            Assert.Equal("007", MFormatUtils.ToFixedDigits(7, 3));
        }
    }
}
