using System;
using System.Text;
using System.Security.Cryptography;

namespace CrystalReportsTool.Helpers
{
    /// <summary>
    /// Helper class used to encrypt and decrypt a string
    /// </summary>
    public static class CryptHelper
    {
        #region Fields (1) 

        private static string CryptKey = "CRYPT_KEY_PLACEHOLDER";

        #endregion Fields 

        #region Methods (2) 

        // Public Methods (2) 

        /// <summary>
        /// Decrypts an encrypted string
        /// </summary>
        /// <param name="encrypted">Encrypted string passed</param>
        /// <returns>
        /// Returns decrypted string
        /// </returns>
        public static string Decrypt(string encrypted)
        {
            MD5CryptoServiceProvider MD5Hasher =
                new MD5CryptoServiceProvider();
            byte[] SecretKey = MD5Hasher.ComputeHash(Encoding.Default.GetBytes(
                    CryptKey));
            TripleDESCryptoServiceProvider TripleDES =
                new TripleDESCryptoServiceProvider();
            TripleDES.Key = SecretKey;
            TripleDES.Mode = CipherMode.ECB;
            byte[] encryptedBytes = Convert.FromBase64String(encrypted);
            return Encoding.Default.GetString(TripleDES.CreateDecryptor().
                TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length));
        }

        /// <summary>
        /// Encrypts a string.
        /// </summary>
        /// <param name="original">Original string</param>
        /// <returns>
        /// Returns the encrypted string
        /// </returns>
        public static string Encrypt(string original)
        {
            MD5CryptoServiceProvider MD5Hasher =
                new MD5CryptoServiceProvider();
            byte[] SecretKey = MD5Hasher.ComputeHash(Encoding.Default.GetBytes(
                    CryptKey));
            TripleDESCryptoServiceProvider TripleDES =
                new TripleDESCryptoServiceProvider();
            TripleDES.Key = SecretKey;
            TripleDES.Mode = CipherMode.ECB;
            byte[] clearText = Encoding.Default.GetBytes(original);
            return Convert.ToBase64String(TripleDES.CreateEncryptor().
                TransformFinalBlock(clearText, 0, clearText.Length));
        }

        #endregion Methods 
    }
}
