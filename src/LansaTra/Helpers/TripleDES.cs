using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace LansaTra.Helpers
{
    public static class TripleDES
    {
        // Secret key of 24 bytes (placeholder, replace with the real key)
        private static readonly byte[] Key = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };

        // Initialization vector of 8 bytes (placeholder, replace with the real vector)
        private static readonly byte[] Iv = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

        public static string Encrypt(string plainText)
        {
            // Format the data to ready for bytes encryption
            var utfEncoder = new UTF8Encoding();
            byte[] bytesData = utfEncoder.GetBytes(plainText);

            // Create TripleDES service provider
            var tdesProviderService = new TripleDESCryptoServiceProvider();

            // Create Encryptor from the service provider (with data and key)
            ICryptoTransform encryptor = tdesProviderService.CreateEncryptor(Key, Iv);

            // Create memory stream that contains the encrypted data
            var memoryStream = new MemoryStream();

            // Crate a secure stream that is linked with the memory stream
            var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // Write the encrypted bytes to the cryptoStream
            cryptoStream.Write(bytesData, 0, bytesData.Length);
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();

            return Convert.ToBase64String(memoryStream.ToArray());
        }

        public static string Decrypt(string encryptedText)
        {
            try
            {
                // Create TripleDES service provider
                var tdesProviderService = new TripleDESCryptoServiceProvider();

                // Format the data to ready for bytes decryption
                byte[] bytesData = Convert.FromBase64String(encryptedText);

                // Create Decryptor from the service provider 
                ICryptoTransform decryptor = tdesProviderService.CreateDecryptor(Key, Iv);

                // Create memory stream
                var memoryStream = new MemoryStream();

                // Crate a secure stream that is linked with the memory stream
                var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);

                cryptoStream.Write(bytesData, 0, bytesData.Length);
                cryptoStream.FlushFinalBlock();
                cryptoStream.Close();

                // Format the decrypted bytes to the original string
                var utfEncoder = new UTF8Encoding();
                return utfEncoder.GetString(memoryStream.ToArray());
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
