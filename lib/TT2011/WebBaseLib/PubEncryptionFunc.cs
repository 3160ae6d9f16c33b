using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TT2011.WebBaseLib
{
    /// <summary>
    /// Reversible encryption of values put into URLs and cookies: AES keyed from the appSetting
    /// "EncryptKey", written as lower-case hex so the result is safe in a path or a cookie and never
    /// holds '-' or '|'. PublicEncrypts uses a second key derived from the same setting.
    /// </summary>
    public static class PubEncryptionFunc
    {
        public static string PublicEncrypt(string s) { return Encrypt(s, ""); }
        public static string PublicDecrypt(string s) { return Decrypt(s, ""); }
        public static string PublicEncrypts(string s) { return Encrypt(s, "s"); }
        public static string PublicDecrypts(string s) { return Decrypt(s, "s"); }

        private static Aes Create(string variant)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                byte[] key = sha.ComputeHash(Encoding.UTF8.GetBytes((ConfigurationManager.AppSettings["EncryptKey"] ?? "") + variant));
                aes.Key = key;
                byte[] iv = new byte[16];
                Array.Copy(sha.ComputeHash(key), iv, 16);
                aes.IV = iv;
            }
            return aes;
        }

        private static string Encrypt(string s, string variant)
        {
            using (Aes aes = Create(variant))
            using (ICryptoTransform t = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(s ?? "");
                byte[] enc = t.TransformFinalBlock(data, 0, data.Length);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in enc) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>Returns "" for a value that was not made by the matching Encrypt.</summary>
        private static string Decrypt(string s, string variant)
        {
            try
            {
                if (string.IsNullOrEmpty(s) || s.Length % 32 != 0) return "";
                byte[] data = new byte[s.Length / 2];
                for (int i = 0; i < data.Length; i++)
                    data[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
                using (Aes aes = Create(variant))
                using (ICryptoTransform t = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
