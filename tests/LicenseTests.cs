/*
 * Checks licence keys built by KeyExpiring: blank or malformed keys are neither activated nor
 * current, a well-formed but unsigned key is not activated, and Expired counts days from the date
 * bytes alone.
 */
using System;
using LansaTra.Helpers.License;
using Xunit;

namespace FastClearHistory.Tests
{
    public class LicenseTests
    {
        /// <summary>A key in the licence's format that carries the given expiry and an unsigned signature.</summary>
        private static string KeyExpiring(DateTime expiry, byte fill = 0)
        {
            var bytes = new byte[260];
            // Only bytes 4 onward take fill; the first four hold the big-endian year, then month
            // and day, and nothing signs them.
            for (int i = 4; i < bytes.Length; i++) bytes[i] = fill;
            bytes[0] = (byte)(expiry.Year >> 8);
            bytes[1] = (byte)expiry.Year;
            bytes[2] = (byte)expiry.Month;
            bytes[3] = (byte)expiry.Day;
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            var text = new System.Text.StringBuilder();
            // Base32 over the RFC 4648 alphabet without padding: 260 bytes are 2080 bits, exactly
            // 416 characters, so no partial group is left over.
            int buffer = 0, bits = 0;
            foreach (byte b in bytes)
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                // Each character is the top five pending bits; only the low bits are ever read, so
                // bits shifted out of buffer do not matter.
                while (bits >= 5)
                {
                    bits -= 5;
                    text.Append(alphabet[(buffer >> bits) & 31]);
                }
            }
            return text.ToString();
        }

        private static LicenseData Licence(string key)
        {
            return new LicenseData("100047") { Licensee = "Sample Company Ltd.", ClientID = "40017251", LicenseKey = key };
        }

        [Theory]
        [InlineData("")]
        [InlineData("ABCD-EFGH-1234")]
        [InlineData("not a key!")]
        public void BlankOrGarbledKeysAreRefusedAndCountAsExpired(string key)
        {
            var licence = Licence(key);
            Assert.False(licence.Activated());
            Assert.True(licence.Expired(0, out int days));
            Assert.Equal(0, days);
        }

        [Fact]
        public void AWellFormedKeyWithoutAValidSignatureIsRefused()
        {
            string key = KeyExpiring(DateTime.Today.AddYears(1), 0x5A);
            Assert.False(Licence(key).Activated());
            Assert.False(Licence(key.ToLowerInvariant()).Activated());
            Assert.False(Licence(key.Substring(1) + "A").Activated());
        }

        [Fact]
        public void ExpiryIsCountedFromTheDateTheKeyCarries()
        {
            var inTenDays = Licence(KeyExpiring(DateTime.Today.AddDays(10)));
            Assert.False(inTenDays.Expired(0));
            // With 10 days left, Expired(30) is true and Expired(10) false, so expiry is reported
            // when the days left fall below the window; today counts as 0 days left, and yesterday
            // as expired.
            Assert.True(inTenDays.Expired(30, out int days));
            Assert.Equal(10, days);
            Assert.False(inTenDays.Expired(10));

            var today = Licence(KeyExpiring(DateTime.Today));
            Assert.False(today.Expired(0, out days));
            Assert.Equal(0, days);

            Assert.True(Licence(KeyExpiring(DateTime.Today.AddDays(-1))).Expired(0));
        }
    }
}
