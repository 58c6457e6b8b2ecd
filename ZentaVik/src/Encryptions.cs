using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZentaVik
{
    /// <summary>
    /// AES helpers for stored secrets (key and IV: settings AppSettings:AES_Key, 64 hex, and
    /// AppSettings:AES_IV, 32 hex) and for the partner formats that name their own key.
    /// </summary>
    public static class Encryptions
    {
        public static string Encrypt_AESString(string plainText)
        {
            using (Aes aes = StoredKey())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Reverse of Encrypt_AESString; the zero padding may leave '\0' at the end.
        /// </summary>
        public static string Decrypt_AESString(string cipherText)
        {
            using (Aes aes = StoredKey())
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// AES-GCM: Base64 of 12-byte nonce, cipher text and 16-byte tag; key is the UTF-8 secret.
        /// </summary>
        public static string DecryptUsingGCM(string cipherText, string key)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] nonce = data[..12];
            byte[] tag = data[^16..];
            byte[] cipher = data[12..^16];
            byte[] plain = new byte[cipher.Length];
            using (AesGcm gcm = new AesGcm(Encoding.UTF8.GetBytes(key), 16))
            {
                gcm.Decrypt(nonce, cipher, tag, plain);
            }
            return Encoding.UTF8.GetString(plain);
        }

        /// <summary>
        /// AES-ECB with PKCS7 under the UTF-8 key, as Base64.
        /// </summary>
        public static string Apiso_EncryptAES(string key, string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(aes.EncryptEcb(data, PaddingMode.PKCS7));
            }
        }

        /// <summary>
        /// Reverse of the pages' CryptoJS.AES.encrypt: AES-CBC with PKCS7, the key and IV the UTF-8
        /// of passPhrase and salt, the cipher text Base64.
        /// </summary>
        public static string DecryptStringAES(string passPhrase, string salt, string cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(passPhrase);
                aes.IV = Encoding.UTF8.GetBytes(salt);
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes StoredKey()
        {
            Aes aes = Aes.Create();
            aes.Key = ConnectionStringProtector.HexStringToByteArray(ConfigurationAccessor.Configurations["AppSettings:AES_Key"]);
            aes.IV = ConnectionStringProtector.HexStringToByteArray(ConfigurationAccessor.Configurations["AppSettings:AES_IV"]);
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.Zeros;
            return aes;
        }
    }
}
