/*
 * Encrypts and decrypts a connection string with AES-CBC and PKCS7 padding, using a hex key and IV
 * read from ConfigurationAccessor on every call. EncryptAndStoreIfNeeded compares the stored
 * value's prefix with the switch. It rewrites the settings file through UpdateJsonConfig only when
 * the two disagree, so running it again on a converted file changes nothing.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Security.Cryptography;

namespace ZentaVik
{
/// <summary>
/// Stores the STPEntities connection string in the JSON settings file, either as plain text or
/// as "ENC:" followed by Base64 AES-CBC ciphertext. The switch is
/// AppSettings:IsEncryptConnectionStrings. The key and IV, as hex, are the settings
/// AppSettings:ConnectionString_AES_Key and AppSettings:ConnectionString_AES_IV, which
/// MELTAFEN's DecryptConnectionString reads too.
/// </summary>
public class ConnectionStringProtector
{
    /// <summary>
    /// Read on every access, so Configure must have run first, and a null value makes
    /// HexStringToByteArray throw. A 32-character hex key gives a 16-byte AES-128 key and 64
    /// characters give a 32-byte AES-256 key.
    /// </summary>
    public static string Key => ConfigurationAccessor.Configurations?["AppSettings:ConnectionString_AES_Key"];
    /// <summary>
    /// Must be 32 hex characters (16 bytes), or the Aes IV setter throws.
    /// </summary>
    public static string IV => ConfigurationAccessor.Configurations?["AppSettings:ConnectionString_AES_IV"];
    private const string EncryptionPrefix = "ENC:";

    public static string Encrypt(string plainText)
    {
        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.Key = HexStringToByteArray(Key);
            aesAlg.IV = HexStringToByteArray(IV);
            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Padding = PaddingMode.PKCS7;

            ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                {
                    swEncrypt.Write(plainText);
                }
                // The writer's using block has closed by this point, which flushed the final
                // padded block into msEncrypt, so ToArray sees the full ciphertext. The Base64
                // result carries no prefix; EncryptAndStoreIfNeeded adds it.
                return Convert.ToBase64String(msEncrypt.ToArray());
            }
        }
    }

    public static string Decrypt(string cipherText)
    {
        // Input without the prefix is returned unchanged, so plain connection strings pass
        // through. A null input throws here.
        if (!cipherText.StartsWith(EncryptionPrefix))
            return cipherText; // Не е криптиран

        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.Key = HexStringToByteArray(Key);
            aesAlg.IV = HexStringToByteArray(IV);
            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Padding = PaddingMode.PKCS7;

            ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            // Strips the prefix before Base64 decoding. A wrong key or IV, or damaged text,
            // typically surfaces as a CryptographicException while reading.
            using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(cipherText.Substring(EncryptionPrefix.Length))))
            using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
            {
                return srDecrypt.ReadToEnd();
            }
        }
    }

    public static void EncryptAndStoreIfNeeded(string filePath, IConfiguration configuration)
    {
        string key = "ConnectionStrings:OBVATOEntities";
        var connStr = configuration.GetSection(key).Value;

        // Convert.ToBoolean treats a missing setting (null) as false and accepts "true" or "false"
        // in any case. Any other text throws FormatException.
        if (Convert.ToBoolean(configuration.GetSection(@"AppSettings:IsEncryptConnectionStrings").Value))
        {
            // Only a non-empty, unprefixed value is encrypted, so an already protected file is
            // left as it is.
            if (!string.IsNullOrEmpty(connStr) && !connStr.StartsWith(EncryptionPrefix))
            {
                string encryptedConnStr = EncryptionPrefix + Encrypt(connStr);
                UpdateJsonConfig(filePath, key, encryptedConnStr);
            }
        }
        else
        { 
            if (!string.IsNullOrEmpty(connStr) && connStr.StartsWith(EncryptionPrefix))
            {
                // Декриптиране на текущия стринг и обновяване на конфигурацията
                string decryptedConnStr = Decrypt(connStr);
                UpdateJsonConfig(filePath, key, decryptedConnStr);
            }
          
        }
    }

    private static void UpdateJsonConfig(string filePath, string key, string newValue)
    {
        var json = JObject.Parse(File.ReadAllText(filePath));
        // A file without a ConnectionStrings object throws here. The whole file is rewritten from
        // the parsed tree, so other settings are kept but re-serialized in Json.NET's indented
        // layout.
        json["ConnectionStrings"]["OBVATOEntities"] = newValue;
        File.WriteAllText(filePath, json.ToString());
    }

    public static byte[] HexStringToByteArray(string hex)
    {
        if (hex.Length % 2 != 0)
            throw new ArgumentException("Invalid hex string length");
        byte[] bytes = new byte[hex.Length / 2];
        for (int i = 0; i < bytes.Length; i++)
        {
            // Each pair of characters becomes one base-16 byte, e.g. "0aFF" gives {0x0A, 0xFF}. A
            // non-hex character throws FormatException.
            bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
        }
        return bytes;
    }

}
}
