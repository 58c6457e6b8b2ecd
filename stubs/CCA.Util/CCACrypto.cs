// Stands in for the CCAvenue kit's CCA.Util.CCACrypto: decrypts the gateway's encResp, which is
// hex text of AES-128-CBC ciphertext under the MD5 of the merchant's working key.
using System.Security.Cryptography;
using System.Text;

namespace CCA.Util
{
    public class CCACrypto
    {
        private static readonly byte[] InitVector = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };

        public string Decrypt(string encryptedText, string workingKey)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = MD5.HashData(Encoding.ASCII.GetBytes(workingKey));
                byte[] plain = aes.DecryptCbc(Convert.FromHexString(encryptedText), InitVector, PaddingMode.PKCS7);
                return Encoding.ASCII.GetString(plain);
            }
        }
    }
}
