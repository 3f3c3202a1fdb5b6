/*
 * Protects strings with Windows DPAPI for the current user and returns Base64, and reverses it;
 * both directions pass the same Entropy bytes, so only the same user with the same entropy can
 * read the text back.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ObtaNo.Utilities
{
    public static class DataProtectorHelper
    {
        private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("ENTROPY_PLACEHOLDER");
        public static string Encrypt(string plainText)
        {
            var bytes = Encoding.UTF8.GetBytes(plainText);
            var protectedData = ProtectedData.Protect(bytes, Entropy, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(protectedData);
        }

        public static string Decrypt(string encryptedText)
        {
            // FromBase64String throws on text that is not valid Base64.
            var bytes = Convert.FromBase64String(encryptedText);
            var unprotectedData = ProtectedData.Unprotect(bytes, Entropy, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(unprotectedData);
        }
    }
}
