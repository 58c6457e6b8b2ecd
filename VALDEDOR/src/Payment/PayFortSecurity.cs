/*
 * Produces a request signature: sign takes a parameter map, builds a string from the fields named
 * in its signed_field_names entry, and returns the lowercase hex SHA-1 of that string's UTF-8
 * bytes. The only entry point is protected, so signing is reached through a derived class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace VALDEDOR.Payment
{
    /**
 * \brief Security class
 *
 * This class signs parameters by hashing them with the secret key
 */
    public class PayFortSecurity
    {
        /**
         * \brief Make signature with SHA1
         *
         * \param[in] paramsArray       array of parameters that will sign.
         */
        protected string sign(IDictionary<string, string> paramsArray)
        {
            return sign(this.buildDataToSign(paramsArray));
        }
        /**
        * \brief Sign the data
        *
        * \param[in] data         string will sign.
        */
        private string sign(string data)
        {
            byte[] buf = Encoding.UTF8.GetBytes(data);
            HashAlgorithm sha = SHA1.Create();
            // SHA-1 yields 20 bytes, so the signature is always 40 lowercase hex characters.
            byte[] result = sha.ComputeHash(buf);
            HexStringFromBytes(result);
            return HexStringFromBytes(result);
        }
        /**
         * \brief Convert bytes to a hex string
         *
         * \param[in] bytes         The array of bytes.
         */
        private string HexStringFromBytes(byte[] bytes)
        {
            var sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                // "x2" pads each byte to two lowercase digits, so 10 becomes 0a and the output
                // length stays fixed.
                var hex = b.ToString("x2");
                sb.Append(hex);
            }
            return sb.ToString();
        }

        /**
         * \brief Build string to sign
         *
         * \param[in] paramsArray       array of parameters that will sign.
         */
        private string buildDataToSign(IDictionary<string, string> paramsArray)
        {
            // signed_field_names must be present, and every name it lists must be a key in
            // paramsArray; otherwise the indexer throws KeyNotFoundException. Empty names from
            // stray commas, as in "a,,b", are skipped.
            string[] signedFieldNames = paramsArray["signed_field_names"].Split(',');
            IList<string> dataToSign = new List<string>();
            foreach (string signedFieldName in signedFieldNames)
            {
                if (signedFieldName != "")
                {
                    // Each part is name=value followed by the Payfort_SecretKey setting, in the
                    // order given by signed_field_names. For a=1 and b=2 the string is "a=1", the
                    // key, "b=2", then the key again.
                    dataToSign.Add(signedFieldName + "=" + paramsArray[signedFieldName] + ObbeMex.Shared.Value("Payfort_SecretKey"));
                }
            }
            return PayFortSecurity.EqualSeparate(dataToSign);
        }
        /**
         * \brief Concat the strings
         *
         * \param[in] dataToSign       The strings that will concatenate.
         */
        private static string EqualSeparate(IList<string> dataToSign)
        {
            // The parts are concatenated with no separator between them.
            return string.Join("", dataToSign);
        }

    }
}
