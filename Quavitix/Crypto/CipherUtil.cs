using System;
using System.Security.Cryptography;
using System.Text;

namespace Quavitix.Crypto
{
    /// <summary>
    /// Encrypts the passwords the programs store (site credentials, the mail password) so they are
    /// not kept as plain text. AES with a key and IV derived from a fixed passphrase and salt, so
    /// what one run encrypts the next one decrypts.
    /// </summary>
    public static class CipherUtil
    {
        private const string PASSPHRASE = "Quavitix stored passwords";
        private static readonly byte[] SALT = Encoding.UTF8.GetBytes("Quavitix.Crypto.CipherUtil");

        /// <summary>
        /// Encrypts text and gives the result as base64 text.
        /// </summary>
        public static string EncryptString(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (SymmetricAlgorithm aes = CreateAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Decrypts base64 text made by EncryptString.
        /// </summary>
        public static string DecryptString(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (SymmetricAlgorithm aes = CreateAes())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static SymmetricAlgorithm CreateAes()
        {
            Rfc2898DeriveBytes keyMaker = new Rfc2898DeriveBytes(PASSPHRASE, SALT);
            SymmetricAlgorithm aes = Aes.Create();
            aes.Key = keyMaker.GetBytes(32);
            aes.IV = keyMaker.GetBytes(16);
            return aes;
        }
    }
}
