using System;
using System.Security.Cryptography;
using System.Text;

namespace MidaVo.Core.Helpers
{
    /// <summary>
    /// Password encryption for the Users table.
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// AES with a key and IV derived from the given key, so the same text and key always give
        /// the same Base64 result, which a stored password can be compared with.
        /// </summary>
        public static string getEncriptedString(string text, string key)
        {
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                byte[] keyHash = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.Key = keyHash;
                byte[] iv = new byte[16];
                Array.Copy(sha.ComputeHash(keyHash), iv, 16);
                aes.IV = iv;
                using (var encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }
    }
}
