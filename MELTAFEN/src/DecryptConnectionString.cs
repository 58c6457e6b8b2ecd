using System;
using System.IO;
using System.Security.Cryptography;
namespace MELTAFEN
{
    /// <summary>
    /// Turns "ENC:"-prefixed Base64 AES-CBC ciphertext back into plain text; any other string is
    /// returned unchanged. The key and IV, as hex, are the settings AppSettings:ConnectionString_AES_Key
    /// and AppSettings:ConnectionString_AES_IV. The IV stays one fixed value: the stored ENC: values
    /// were made with it.
    /// </summary>
    public class DecryptConnectionString
    {
        public static string Key => STPConfigurationAccessor.Configurations?["AppSettings:ConnectionString_AES_Key"];
        public static string IV => STPConfigurationAccessor.Configurations?["AppSettings:ConnectionString_AES_IV"];
        private const string EncryptionPrefix = "ENC:";
        /// <summary>
        /// The prefix match is case-sensitive, so "enc:" is not decrypted. A null argument throws
        /// before any check.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (!cipherText.StartsWith(EncryptionPrefix))
            {
                // Return the value as-is if it doesn't start with the prefix
                return cipherText;
            }
            // Implementation of AES decryption
            using Aes aesAlg = Aes.Create();
            // Key must decode to 16, 24 or 32 bytes and IV to 16 bytes, or these setters throw; an unset one throws too.
            aesAlg.Key = HexStringToByteArray(Key);
            aesAlg.IV = HexStringToByteArray(IV);
            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Padding = PaddingMode.PKCS7;
            // A wrong key, mode or padding makes reading throw or return garbled text.
            ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
            using MemoryStream msDecrypt = new(Convert.FromBase64String(cipherText[EncryptionPrefix.Length..]));
            using CryptoStream csDecrypt = new(msDecrypt, decryptor, CryptoStreamMode.Read);
            using StreamReader srDecrypt = new(csDecrypt);
            return srDecrypt.ReadToEnd();
        }

        /// <summary>
        /// Two hex digits make one byte, e.g. "0AFF" gives { 0x0A, 0xFF }; non-hex pairs throw
        /// FormatException.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            // An odd length would leave half a byte over.
            if (hex.Length % 2 != 0)
            {
                throw new ArgumentException("Invalid hex string length");
            }

            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
