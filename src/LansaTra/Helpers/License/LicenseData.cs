using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace LansaTra.Helpers.License
{
    /// <summary>
    /// A product licence. The key is the base32 text (RFC 4648 alphabet A-Z, 2-7, no padding;
    /// dashes, blanks and case are ignored) of 260 bytes: the expiry date (year as two bytes,
    /// high first, then month and day) followed by a 2048-bit RSA signature (PKCS#1 v1.5,
    /// SHA-256) over the UTF-8 text "productCode\nclientID\nlicensee\nyyyyMMdd", with the client
    /// ID and licensee trimmed. Only the public key is held here.
    /// </summary>
    public class LicenseData
    {
        private const string PublicModulus =
            "p7+1I5mrLA4vRgon2Y4rJ/+KYO1JjKDpKfxp+XPX9MLUyTaDRdfq29ifD1deIa488ImppADpBFL0Umg2ZTtjL/94Qj1d" +
            "io3vs37QBysSjE5ZRUX/zLR9UjoDMhwE5FJ/09Xntc8i3yWKeil5of7zhqoW6ixXBNnQLWAbgKetDvE29YwVFvwHXQ32" +
            "stdcd2eQQH5JDIaC5YDDKww0KXrW44X7X+Y6LeS3MpMIeMlgw/Eoru5ZCCC5JhaHyqKPiMKc8TyD8AIBPYUaHiQdhMyJ" +
            "ibLnBv3sdfrbZWkotOEtAaOwDgPJZL3zQM+F/a9Ijm2A2SvAZZXZ7APtJGh9LpOt0w==";
        private const string PublicExponent = "AQAB";
        private const string Base32Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
        private const int SignatureLength = 256;

        private readonly string _productCode;

        public LicenseData(string productCode)
        {
            _productCode = productCode;
        }

        public string Licensee { get; set; }
        public string ClientID { get; set; }
        public string LicenseKey { get; set; }

        /// <summary>
        /// The key without dashes or blanks, in upper case, in groups of eight joined by dashes.
        /// </summary>
        public string FormattedLicenseKey
        {
            get
            {
                string key = NormalizedKey;
                var sb = new StringBuilder();
                for (int i = 0; i < key.Length; i += 8)
                {
                    if (i > 0) sb.Append('-');
                    sb.Append(key, i, Math.Min(8, key.Length - i));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// True only when the key decodes and its signature verifies with the public key for
        /// this product code, client ID, licensee and the expiry date the key carries.
        /// </summary>
        public bool Activated()
        {
            byte[] key = DecodeBase32(NormalizedKey);
            DateTime? expiry = CarriedExpiry(key);
            if (!expiry.HasValue) return false;

            string message = string.Join("\n", _productCode, (ClientID ?? string.Empty).Trim(), (Licensee ?? string.Empty).Trim(),
                expiry.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            byte[] signature = new byte[SignatureLength];
            Array.Copy(key, 4, signature, 0, SignatureLength);

            using (RSA rsa = RSA.Create())
            {
                rsa.ImportParameters(new RSAParameters
                {
                    Modulus = Convert.FromBase64String(PublicModulus),
                    Exponent = Convert.FromBase64String(PublicExponent)
                });
                return rsa.VerifyData(Encoding.UTF8.GetBytes(message), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>
        /// True when the key carries no expiry date or its expiry date falls before today plus
        /// days: Expired(0) means the last valid day has passed.
        /// </summary>
        public bool Expired(int days)
        {
            return Expired(days, out _);
        }

        /// <summary>
        /// As Expired(days); daysToExpire is the number of days from today to the expiry date
        /// (0 when it expires today, or when the key carries no expiry date).
        /// </summary>
        public bool Expired(int days, out int daysToExpire)
        {
            DateTime? expiry = CarriedExpiry(DecodeBase32(NormalizedKey));
            if (!expiry.HasValue)
            {
                daysToExpire = 0;
                return true;
            }
            daysToExpire = (expiry.Value - DateTime.Today).Days;
            return expiry.Value < DateTime.Today.AddDays(days);
        }

        private string NormalizedKey
        {
            get
            {
                var sb = new StringBuilder();
                foreach (char c in LicenseKey ?? string.Empty)
                {
                    if (c != '-' && !char.IsWhiteSpace(c)) sb.Append(char.ToUpperInvariant(c));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The expiry date in the first four bytes of a key of the right length, whether or not
        /// its signature verifies.
        /// </summary>
        private static DateTime? CarriedExpiry(byte[] key)
        {
            if (key == null || key.Length != 4 + SignatureLength) return null;
            try
            {
                return new DateTime(key[0] << 8 | key[1], key[2], key[3]);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for a character outside the alphabet or a length that no whole number of
        /// bytes gives.
        /// </summary>
        private static byte[] DecodeBase32(string text)
        {
            if (text.Length * 5 % 8 >= 5) return null;
            byte[] bytes = new byte[text.Length * 5 / 8];
            int buffer = 0, bits = 0, index = 0;
            foreach (char c in text)
            {
                int value = Base32Alphabet.IndexOf(c);
                if (value < 0) return null;
                buffer = (buffer << 5) | value;
                bits += 5;
                if (bits >= 8)
                {
                    bits -= 8;
                    bytes[index++] = (byte)(buffer >> bits);
                    buffer &= (1 << bits) - 1;
                }
            }
            return bytes;
        }
    }
}
