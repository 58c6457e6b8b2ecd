/*
 * Computes the gateway signature as a lowercase hex SHA-256 of the Qpay_SecretKey setting followed
 * by every value of the given dictionary, in the dictionary's key order.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using ObbeMex;

namespace VALDEDOR.Payment
{
    public class SecureHash
    {
        public string GenrateSecureHash(SortedDictionary<string, string> dictionary)
        {
            //Gen Hash Code Of Request
            var appSettings_Secret_key = Shared.Value("Qpay_SecretKey").ToString().Trim();
            SortedDictionary<string, string>.Enumerator sd_enum;
            KeyValuePair<string, string> keyValuePair;
            StringBuilder hashString = null;
            hashString = new StringBuilder(appSettings_Secret_key);
            sd_enum = dictionary.GetEnumerator();
            while ((sd_enum.MoveNext()))
            {
                keyValuePair = sd_enum.Current;
                // Only values are appended, with no keys or separators: values "12" and "3" add
                // "123" after the secret.
                hashString.Append(keyValuePair.Value);
            }
            Byte[] hashByte = System.Text.Encoding.UTF8.GetBytes(hashString.ToString());
            Byte[] hashcode = SHA256.Create().ComputeHash(hashByte);
            string hashValue = string.Empty;
            foreach (var item in hashcode)
            {
                // Each byte becomes two lowercase hex digits, so the result is always 64
                // characters.
                hashValue += System.String.Format("{0:x2}", item);
            }
            return hashValue;
        }
    }
}
